namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class MzZLayerBase : MzLayerBase
	{
		/// <summary>
		/// Reads and writes go to the native object returned by NativeZLayer on every access.
		/// </summary>
		public unsafe float TransparencyIntensity
		{
			get
			{
				return Module1.GetTransparencyIntensity(this.NativeZLayer());
			}
			set
			{
				Module1.SetTransparencyIntensity(this.NativeZLayer(), value);
			}
		}

		public MzZLayerBase()
		{
		}

		private unsafe NativeZLayerData* NativeZLayer()
		{
			return (NativeZLayerData*)this.NativeLayer;
		}
	}
}
