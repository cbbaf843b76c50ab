/*
 * More opaque, fixed-size native value types, used only through pointers; in each, the single
 * private field sets the alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// MzRectangle keeps a pointer of this type in its NativeHandle field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct NativeRectangleData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBoundsData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct NativeIntData
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 36), UnsafeValueType, NativeCppClass]
internal struct NativeTextData
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct NativeSizeData
{
	private int data;
}
/// <summary>
/// Size = 35 is used exactly as declared, even though the long field gives the type 8-byte
/// alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 35), UnsafeValueType, NativeCppClass]
internal struct NativeTimeData
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass]
internal struct NativeOffsetData
{
	private int data;
}
