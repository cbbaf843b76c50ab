namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class MzZLayerBase : MzLayerBase
	{
		/// <summary>
		/// Reads and writes go to the native object returned by eby on every access.
		/// </summary>
		public unsafe float TransparencyIntensity
		{
			get
			{
				return Module1.GetTransparencyIntensity(this.eby());
			}
			set
			{
				Module1.SetTransparencyIntensity(this.eby(), value);
			}
		}

		public MzZLayerBase()
		{
		}

		private unsafe NativeZLayerData* eby()
		{
			return (NativeZLayerData*)this.NativeLayer;
		}
	}
}
