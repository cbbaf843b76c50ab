// Stand-in for the native chart library's types: the real library can't be had here, so these
// opaque structs only reserve the byte size that the stand-in in Module1.cs lays its own data into.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeChartData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeGeoGridData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
public struct NativeMeshFileData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeRotatedGridData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeZLayerData
{
	private long data;

	/// <summary>
	/// Colour drawing types, in step with EnumDrawColorType.
	/// </summary>
	public enum DrawColorType
	{
		E_COPY_COLORS = 0,
		E_COPY_COLORS_WITH_TRANSPARENCY = 1,
		E_BLEND_COLORS = 2
	}
}
internal partial struct NativePaletteData
{
	/// <summary>
	/// Palette types, in step with MzPalette.MzPaletteType.
	/// </summary>
	public enum PaletteType
	{
		LINEAR_AUTO = 0,
		FIXED = 1,
		LAND_WATER_AUTO = 2,
		LAND_WATER_FIXED = 3,
		ANGLE_FIXED = 4
	}
}
internal partial struct NativeMeshData
{
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
	internal struct NativeMeshRangeData
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
	internal struct NativeMeshHeaderData
	{
		private long data;
	}
}
