/*
 * Exposes geographic grid settings of a layer by treating its native layer as geographic grid data
 * and forwarding each setter to the native module.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public class GeoGridLayer : MzLayerBase
	{
		public unsafe void SetNYCRotation(double dNYCRotation)
		{
			// NativeLayer stays null until something assigns it, for example
			// MzChartWrapper.AddLayer, and the cast passes that null unchanged.
			Module1.SetNYCRotation((NativeGeoGridData*)this.NativeLayer, dNYCRotation);
		}

		public unsafe void EnableUtmGrid([param: MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			// The flag crosses to native code as 1 or 0.
			Module1.EnableUtmGrid((NativeGeoGridData*)this.NativeLayer, bEnable ? 1 : 0);
		}

		public unsafe void EnableLonLatGrid([param: MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			Module1.EnableLonLatGrid((NativeGeoGridData*)this.NativeLayer, bEnable ? 1 : 0);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
