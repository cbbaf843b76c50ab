/*
 * Holds a native rectangle created from its left, top, right and bottom edges. It reads width and
 * height back from native code and deletes the rectangle when disposed or finalized.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class MzRectangle : IDisposable
	{
		public unsafe double Width
		{
			get
			{
				return Module1.GetWidth(this.NativeHandle);
			}
		}

		public unsafe double Height
		{
			get
			{
				return Module1.GetHeight(this.NativeHandle);
			}
		}

		/// <summary>
		/// Points to NativeRectangleData; null after disposal.
		/// </summary>
		internal unsafe NativeRectangleData* NativeHandle;

		public unsafe MzRectangle(double left, double top, double right, double bottom)
		{
			this.NativeHandle = Module1.CreateRectangle(left, top, right, bottom);
		}

		~MzRectangle()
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
			this.ReleaseNativeRectangle();
		}

		private unsafe void ReleaseNativeRectangle()
		{
			Module1.Delete(this.NativeHandle);
			this.NativeHandle = null;
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Suppressing finalization keeps the finalizer from deleting the rectangle again.
			GC.SuppressFinalize(this);
		}
	}
}
