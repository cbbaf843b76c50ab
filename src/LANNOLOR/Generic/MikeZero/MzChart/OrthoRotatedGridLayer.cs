/*
 * A rotated grid layer that holds a native grid pointer, a GCHandle and a raw float array. Called
 * through Dispose(), disposal frees the handle and the grid. From the finalizer, only the grid is
 * deleted. In both cases the base class then releases the native layer.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class OrthoRotatedGridLayer : MzZLayerBase
	{
		private unsafe NativeRotatedGridData* nativeGrid;

		private float[] rawData;

		internal unsafe NativeRotatedGridData* Data
		{
			get
			{
				return this.nativeGrid;
			}
		}

		public bool HasData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Always true, whether or not any grid or raw data is held.
				return true;
			}
		}

		public float[] GetRawData()
		{
			return this.rawData;
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				if (disposing)
				{
					this.ReleaseResources();
				}
				else
				{
					// Finalizer path: only the native grid is deleted, and the GCHandle is left
					// alone.
					this.ReleaseNativeGrid();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private NativeMeshData.NativeMeshRangeData dataRange;

		private NativeMeshData.NativeMeshHeaderData dataHeader;

		private bool dataLoaded;

		private GCHandle dataHandle;

		private void ReleaseResources()
		{
			// Freeing a GCHandle that is not allocated throws InvalidOperationException, so the
			// IsAllocated check guards the call.
			if (this.dataHandle.IsAllocated)
			{
				this.dataHandle.Free();
			}
			this.ReleaseNativeGrid();
		}

		private unsafe void ReleaseNativeGrid()
		{
			if (this.nativeGrid != null)
			{
				Module1.Delete(this.nativeGrid);
				this.nativeGrid = null;
			}
		}
	}
}
