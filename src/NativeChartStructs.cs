/*
 * Declares opaque value types for native C++ chart objects. Each struct fixes its byte size
 * through StructLayout and declares a single private field, which only sets alignment. Managed
 * code never reads the contents and uses these types only through pointers passed to and from the
 * native module. The Size values set the managed size of each type, so sizeof and any pointer step
 * over these structs use exactly these byte counts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Size = 16 reserves 16 bytes: the long covers the first 8 and sets 8-byte alignment, and the
/// remaining 8 are unnamed.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeHandleData
{
	private long data;
}
/// <summary>
/// MzLayerBase.NativeLayer points to this type, and subclasses cast that pointer to their own
/// native layer types.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 120), UnsafeValueType, NativeCppClass]
internal struct NativeLayerData
{
	private long data;

	/// <summary>
	/// The nested types are separate opaque blocks scoped under NativeLayerData; their sizes add
	/// nothing to the outer 120 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false), NativeCppClass]
	public struct NativeLayerHeaderData
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 40), CLSCompliant(false), NativeCppClass]
	public struct NativeLayerStyleData
	{
		private long data;
	}

	/// <summary>
	/// An int field gives 4-byte alignment, and the declared 8 bytes leave 4 beyond it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8), CLSCompliant(false), NativeCppClass]
	public struct NativeLayerFlagData
	{
		private int data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass]
internal partial struct NativePaletteData
{
	private long data;
}
/// <summary>
/// MeshFileLayer's transparency and shading members cast the native layer pointer to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 224), NativeCppClass, UnsafeValueType]
internal struct NativeGridData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeLevelData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeRangeData
{
	private long data;
}
/// <summary>
/// Dfs2FileLayer holds a pointer of this type and deletes it on disposal.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 168), NativeCppClass]
internal struct NativeSeriesData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 320), UnsafeValueType, NativeCppClass]
internal partial struct NativeMeshData
{
	/// <summary>
	/// The nested node, element, face and layer types are distinct opaque types; the 320 bytes here
	/// do not include them.
	/// </summary>
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass, UnsafeValueType]
	internal struct NativeMeshNodeData
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
	internal struct NativeMeshElementData
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, UnsafeValueType]
	internal struct NativeMeshFaceData
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 104), UnsafeValueType, NativeCppClass]
	internal struct NativeMeshLayerData
	{
		private long data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeColorData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeStyleData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeTickData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeLabelData
{
	private long data;
}
/// <summary>
/// The int field gives 4-byte alignment, and 44 bytes is a whole multiple of it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44), UnsafeValueType, NativeCppClass]
internal struct NativeCellData
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeContourData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeGridLineData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeAxisData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeTextStyleData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeSymbolData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeMarkerData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeVectorData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeArrowData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeLegendData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeTitleData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeScaleData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeProjectionData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeFontData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBorderData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeFillData
{
	private long data;
}
/// <summary>
/// In these small blocks a float or int field gives 4-byte alignment, and only the first 4 bytes
/// are named; for example, Size = 8 leaves 4 bytes unnamed.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeFloatPairData
{
	private float data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeIntPairData
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeRealData
{
	private float data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeIndexData
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeCoordData
{
	private float data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeWeightData
{
	private int data;
}
/// <summary>
/// Size 4 equals the int exactly, so this type has no unnamed bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct NativeCountData
{
	private int data;
}
