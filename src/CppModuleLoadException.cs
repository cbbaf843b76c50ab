/*
 * Defines two serializable exceptions for a C++ module that fails to load. CppModuleLoadException
 * carries a message and an optional inner exception. NestedCppModuleLoadException adds a second,
 * nested exception raised after the primary one and keeps it in its own field. It writes that
 * field into serialization data under the key "NestedException" and reads it back from the same
 * key. Its ToString lays the primary and nested exceptions out in separate marked sections.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

[Serializable]
internal class CppModuleLoadException : Exception
{
	/// <summary>
	/// Public text that callers can use as the message for a nested load failure; nothing in these
	/// classes applies it automatically.
	/// </summary>
	public const string NestedExceptionMessage = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

	/// <summary>
	/// Serialization constructor; the base restores the message and the inner exception.
	/// </summary>
	protected CppModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}

	public CppModuleLoadException(string message, Exception innerException) : base(message, innerException)
	{
	}

	public CppModuleLoadException(string message) : base(message)
	{
	}
}
[Serializable]
internal class NestedCppModuleLoadException : CppModuleLoadException
{
	/// <summary>
	/// The second exception, while the primary one lives in InnerException; null when none was
	/// given.
	/// </summary>
	private Exception nestedException;

	/// <summary>
	/// Placeholders: {0} is the exception type, {1} the message, {2} the primary (inner) exception
	/// text and {3} the nested exception text.
	/// </summary>
	private const string NestedExceptionFormat = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

	protected NestedCppModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
		// SerializationInfo.GetValue throws when the key is absent, so this key must match the one
		// GetObjectData writes.
		this.nestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
	}

	public NestedCppModuleLoadException(string message, Exception innerException, Exception nested) : base(message, innerException)
	{
		this.nestedException = nested;
	}

	public Exception NestedException
	{
		get
		{
			return this.nestedException;
		}
		set
		{
			this.nestedException = value;
		}
	}

	public override string ToString()
	{
		string text;
		// A missing inner or nested exception becomes an empty section, not an error; with both
		// null the output still has all four start and end markers, with nothing between them.
		if (base.InnerException != null)
		{
			text = base.InnerException.ToString();
		}
		else
		{
			text = string.Empty;
		}

		string text2;
		if (this.nestedException != null)
		{
			text2 = this.nestedException.ToString();
		}
		else
		{
			text2 = string.Empty;
		}

		object[] array = new object[4];
		// GetType returns the runtime type, so a derived exception shows its own type name in {0}.
		array[0] = base.GetType();
		string text3;
		if (base.Message != null)
		{
			text3 = base.Message;
		}
		else
		{
			text3 = string.Empty;
		}
		array[1] = text3;
		string text4;
		if (text != null)
		{
			text4 = text;
		}
		else
		{
			text4 = string.Empty;
		}
		array[2] = text4;
		string text5;
		if (text2 != null)
		{
			text5 = text2;
		}
		else
		{
			text5 = string.Empty;
		}
		array[3] = text5;
		return string.Format(NestedCppModuleLoadException.NestedExceptionFormat, array);
	}

	[SecurityCritical]
	public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		base.GetObjectData(info, context);
		// Stored with the declared type Exception, so any derived exception type round-trips
		// through the serialization constructor.
		info.AddValue("NestedException", this.NestedException, typeof(Exception));
	}
}
