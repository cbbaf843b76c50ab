/*
 * A 32-byte opaque native block whose static InitializeFlags passes its pointer to the native
 * module with the fixed arguments true and 0.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, UnsafeValueType]
internal struct NativeFlagBlock
{
	private long data;

	[SpecialName]
	public unsafe static void InitializeFlags(NativeFlagBlock* block)
	{
		Module1.InitializeFlags(block, true, 0ul);
	}
}
