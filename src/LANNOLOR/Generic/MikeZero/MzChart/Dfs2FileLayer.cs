/*
 * Owns a pointer to native series data for a layer and deletes it on disposal, before the base
 * class releases the native layer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class Dfs2FileLayer : MzZLayerBase, IDisposable
	{
		/// <summary>
		/// Null when nothing is held; code reading it through Data must not use it after Dispose.
		/// </summary>
		private unsafe NativeSeriesData* nativeData;

		internal unsafe NativeSeriesData* Data
		{
			get
			{
				return this.nativeData;
			}
		}

		/// <summary>
		/// Releases native series data; the finally makes sure base disposal still runs if that
		/// release throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				this.ReleaseResources();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private NativeMeshData.NativeMeshRangeData dataRange;

		private NativeMeshData.NativeMeshHeaderData dataHeader;

		private bool dataLoaded;

		private void ReleaseResources()
		{
			this.ReleaseNativeData();
		}

		private unsafe void ReleaseNativeData()
		{
			// The null check and the reset to null make a repeated Dispose call do nothing.
			if (this.nativeData != null)
			{
				Module1.Delete(this.nativeData);
				this.nativeData = null;
			}
		}
	}
}
