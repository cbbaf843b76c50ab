/*
 * Checks rectangle width and height, and that NestedCppModuleLoadException keeps its nested
 * exception in ToString and through serialization.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using LANNOLOR.Generic.MikeZero.MzChart;
using Xunit;

public class RuntimeTests
{
	[Fact]
	public void RectangleWidthAndHeight()
	{
		using MzRectangle rectangle = new MzRectangle(1, 2, 11, 7);
		// Built from left 1, top 2, right 11, bottom 7: 11 - 1 = 10 and 7 - 2 = 5.
		Assert.Equal(10, rectangle.Width);
		Assert.Equal(5, rectangle.Height);
	}

	[Fact]
	public void NestedExceptionToStringHoldsEveryPart()
	{
		string text = new NestedCppModuleLoadException("load failed", new InvalidOperationException("primary"), new ArgumentException("nested")).ToString();
		Assert.Contains("load failed", text);
		Assert.Contains("primary", text);
		Assert.Contains("nested", text);
		// With both inner exceptions null, ToString must not print the word null in any case.
		Assert.DoesNotContain("null", new NestedCppModuleLoadException("load failed", null, null).ToString(), StringComparison.OrdinalIgnoreCase);
	}

	[Fact]
	public void SerializationKeepsNestedException()
	{
		NestedCppModuleLoadException original = new NestedCppModuleLoadException("load failed", null, new ArgumentException("nested"));
		SerializationInfo info = new SerializationInfo(typeof(NestedCppModuleLoadException), new FormatterConverter());
		original.GetObjectData(info, default);
		// The serialization constructor is non-public, so reflection calls it with the filled
		// SerializationInfo.
		NestedCppModuleLoadException copy = (NestedCppModuleLoadException)Activator.CreateInstance(typeof(NestedCppModuleLoadException),
			BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { info, default(StreamingContext) }, null);
		Assert.Equal("nested", copy.NestedException.Message);
	}
}
