/*
 * Serializable exception for failures in native calls, with the usual message, message-plus-inner
 * and serialization constructors.
 */
using System;
using System.Security;
using System.Security.Permissions;

[Serializable]
internal class NativeCallException : Exception
{
	protected NativeCallException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}

	public NativeCallException(string message, Exception innerException) : base(message, innerException)
	{
	}

	public NativeCallException(string message) : base(message)
	{
	}
}
