/*
 * A mesh file layer that also remembers which item number to show, defaulting to 1 when built
 * without arguments.
 */
namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public class DfsuFileLayer : MeshFileLayer
	{
		private int m_ItemNo = 1;

		public int ItemNo
		{
			get
			{
				return this.m_ItemNo;
			}
			set
			{
				this.m_ItemNo = value;
			}
		}

		public DfsuFileLayer(string filePath, int itemNo) : base(filePath)
		{
			this.m_ItemNo = itemNo;
		}

		public DfsuFileLayer()
		{
		}
	}
}
