/*
 * Wraps a mesh file read into native memory. The path constructor loads the mesh, copies its
 * values into a managed float array and gives the layer its own native layer. Transparency and
 * shading colour type read and write that native layer as grid data. Disposal deletes the mesh
 * data before the base class deletes the native layer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class MeshFileLayer : MzZLayerBase, IDisposable
	{
		/// <summary>
		/// Null after disposal and for layers made with the parameterless constructor.
		/// </summary>
		protected unsafe NativeMeshFileData* m_pData;

		protected float[] m_RawData;

		/// <summary>
		/// Loads the mesh file into native mesh data, copies its values as raw data and attaches a
		/// native layer of the layer's own.
		/// </summary>
		public unsafe MeshFileLayer(string filePath)
		{
			this.m_pData = Module1.ReadMesh(filePath);
			float* values = Module1.GetMeshValues(this.m_pData, out int count);
			// ToArray copies the values, so the managed array stays valid after the native mesh is
			// deleted; a count of 0 yields an empty array.
			this.m_RawData = new ReadOnlySpan<float>(values, count).ToArray();
			this.NativeLayer = Module1.CreateLayer();
		}

		/// <summary>
		/// Loads nothing: m_pData and m_RawData stay null, so GetRawData returns null.
		/// </summary>
		public MeshFileLayer()
		{
		}

		internal unsafe NativeMeshFileData* Data
		{
			get
			{
				return this.m_pData;
			}
		}

		public unsafe float Transparency
		{
			get
			{
				return Module1.GetTransparency((NativeGridData*)this.NativeLayer);
			}
			set
			{
				Module1.SetTransparency((NativeGridData*)this.NativeLayer, value);
			}
		}

		public unsafe EnumDrawColorType ShadingColorType
		{
			get
			{
				return (EnumDrawColorType)Module1.GetShadingColorType((NativeGridData*)this.NativeLayer);
			}
			set
			{
				// The enum is cast by value, so its numbers must line up with the native draw
				// colour type.
				Module1.SetShadingColorType((NativeGridData*)this.NativeLayer, (NativeZLayerData.DrawColorType)value);
			}
		}

		public float[] GetRawData()
		{
			// Returns the stored array itself, so changes made by the caller alter the layer's
			// copy.
			return this.m_RawData;
		}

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

		private void ReleaseResources()
		{
			this.ReleaseMeshData();
		}

		private unsafe void ReleaseMeshData()
		{
			if (this.m_pData != null)
			{
				Module1.Delete(this.m_pData);
				this.m_pData = null;
			}
		}
	}
}
