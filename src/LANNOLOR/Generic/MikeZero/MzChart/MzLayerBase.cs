/*
 * Base for chart layers that own a native layer pointer and delete it on disposal or finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class MzLayerBase : IDisposable
	{
		/// <summary>
		/// Null until a subclass or MzChartWrapper.AddLayer assigns it; subclasses cast it to their
		/// own native types.
		/// </summary>
		internal unsafe NativeLayerData* NativeLayer;

		public unsafe MzLayerBase()
		{
			this.NativeLayer = null;
		}

		~MzLayerBase()
		{
			this.Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.ReleaseResources();
		}

		private void ReleaseResources()
		{
			this.ReleaseNativeLayer();
		}

		private unsafe void ReleaseNativeLayer()
		{
			// Reset to null after the delete, so a repeated Dispose skips it.
			if (this.NativeLayer != null)
			{
				Module1.Delete(this.NativeLayer);
				this.NativeLayer = null;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
