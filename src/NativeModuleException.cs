/*
 * Serializable exception for native module problems. Besides the serialization constructor it has
 * only a parameterless constructor, so its message is the default Exception text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

[Serializable]
internal class NativeModuleException : Exception
{
	protected NativeModuleException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}

	public NativeModuleException()
	{
	}
}
