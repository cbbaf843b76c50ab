/*
 * Exercises the palette through its public members: settings and colours read back, palette type
 * decides auto-scaling and land handling, class limits are generated, land values are classified,
 * and a palette round-trips through a PFS section. Write and Read pass a GCHandle to a plain
 * dictionary as the section handle and free it once the call returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using LANNOLOR.Generic.MikeZero.MzChart;
using Xunit;

public class PaletteTests
{
	private static Dictionary<string, string> Write(MzPalette palette)
	{
		Dictionary<string, string> section = new Dictionary<string, string>();
		GCHandle handle = GCHandle.Alloc(section);
		palette.WritePaletteToPfs(GCHandle.ToIntPtr(handle));
		handle.Free();
		return section;
	}

	private static bool Read(MzPalette palette, Dictionary<string, string> section)
	{
		GCHandle handle = GCHandle.Alloc(section);
		bool read = palette.ReadPaletteFromPfs(GCHandle.ToIntPtr(handle));
		handle.Free();
		return read;
	}

	/// <summary>
	/// Sample sets every setting except the class limits, so read-backs and round trips cover
	/// nearly each keyword.
	/// </summary>
	private static MzPalette Sample()
	{
		MzPalette palette = new MzPalette();
		palette.PaletteType = MzPalette.MzPaletteType.LAND_WATER_FIXED;
		palette.ColorCount = 2;
		palette[0] = Color.FromArgb(10, 20, 30);
		palette[1] = Color.FromArgb(40, 50, 60);
		palette.LandColor = Color.FromArgb(1, 2, 3);
		palette.LandValue = 1.5f;
		palette.LandAbove = true;
		palette.DeleteColor = Color.FromArgb(4, 5, 6);
		palette.IsNiceAutoScaleValues = true;
		palette.IsLocked = true;
		palette.IsTopmostValueShown = true;
		return palette;
	}

	[Fact]
	public void SettingsAndColoursReadBackWhatWasSet()
	{
		using MzPalette palette = Sample();
		Assert.Equal(MzPalette.MzPaletteType.LAND_WATER_FIXED, palette.PaletteType);
		Assert.Equal(Color.FromArgb(40, 50, 60), palette[1]);
		Assert.Equal(Color.FromArgb(1, 2, 3), palette.LandColor);
		Assert.Equal(1.5f, palette.LandValue);
		Assert.Equal(Color.FromArgb(4, 5, 6), palette.DeleteColor);
		Assert.True(palette.LandAbove && palette.IsNiceAutoScaleValues && palette.IsLocked && palette.IsTopmostValueShown);

		// Growing to three colours keeps the first two and adds a black third slot.
		palette.ColorCount = 3;
		Assert.Equal(Color.FromArgb(10, 20, 30), palette[0]);
		Assert.Equal(Color.FromArgb(0, 0, 0), palette[2]);

		// DeleteContents empties only the colours and limits; land settings stay.
		palette.DeleteContents();
		Assert.Equal(0, palette.ColorCount);
		Assert.Equal(1.5f, palette.LandValue);
	}

	[Theory]
	[InlineData(MzPalette.MzPaletteType.LINEAR_AUTO, true, false)]
	[InlineData(MzPalette.MzPaletteType.FIXED, false, false)]
	[InlineData(MzPalette.MzPaletteType.LAND_WATER_AUTO, true, true)]
	[InlineData(MzPalette.MzPaletteType.LAND_WATER_FIXED, false, true)]
	[InlineData(MzPalette.MzPaletteType.ANGLE_FIXED, false, false)]
	public void AutoScaledAndLandIncludedFollowPaletteType(MzPalette.MzPaletteType type, bool autoScaled, bool landIncluded)
	{
		using MzPalette palette = new MzPalette { PaletteType = type };
		Assert.Equal(autoScaled, palette.IsAutoScaled);
		Assert.Equal(landIncluded, palette.IsLandIncluded);
	}

	/// <summary>
	/// Five colours give four limits. Unlocked LINEAR_AUTO over 0 to 10 steps by 10/5 = 2, giving 2
	/// 4 6 8; FIXED isn't auto-scaled and a locked palette is left alone, so both keep zeros; with
	/// nice values 12/5 = 2.4 rounds up to 5 and the limits are the multiples of 5 after 1.
	/// </summary>
	[Theory]
	[InlineData(MzPalette.MzPaletteType.LINEAR_AUTO, false, false, 10, 0, "2 4 6 8")]
	[InlineData(MzPalette.MzPaletteType.FIXED, false, false, 10, 0, "0 0 0 0")]
	[InlineData(MzPalette.MzPaletteType.LAND_WATER_AUTO, true, false, 10, 0, "0 0 0 0")]
	[InlineData(MzPalette.MzPaletteType.LINEAR_AUTO, false, true, 13, 1, "5 10 15 20")]
	public void GenerateValuesIfAutoScaled(MzPalette.MzPaletteType type, bool locked, bool nice, double max, double min, string values)
	{
		using MzPalette palette = new MzPalette { PaletteType = type, ColorCount = 5, IsLocked = locked, IsNiceAutoScaleValues = nice };
		palette.GenerateValuesIfAutoScaled(max, min);
		Assert.Equal(values, Write(palette)["Values"]);
	}

	/// <summary>
	/// With LandAbove, land is at or above LandValue, otherwise at or below it; the cases rely on
	/// the starting LandValue lying between -2 and 2, and LINEAR_AUTO never has land.
	/// </summary>
	[Theory]
	[InlineData(MzPalette.MzPaletteType.LAND_WATER_AUTO, true, 2f, true)]
	[InlineData(MzPalette.MzPaletteType.LAND_WATER_AUTO, true, -2f, false)]
	[InlineData(MzPalette.MzPaletteType.LAND_WATER_AUTO, false, -2f, true)]
	[InlineData(MzPalette.MzPaletteType.LAND_WATER_AUTO, false, 2f, false)]
	[InlineData(MzPalette.MzPaletteType.LINEAR_AUTO, true, 2f, false)]
	public void IsLandValue(MzPalette.MzPaletteType type, bool landAbove, float value, bool land)
	{
		using MzPalette palette = new MzPalette { PaletteType = type, LandAbove = landAbove };
		Assert.Equal(land, palette.IsLandValue(value));
	}

	[Fact]
	public void PfsRoundTripGivesTheSamePalette()
	{
		using MzPalette first = Sample();
		first.PaletteType = MzPalette.MzPaletteType.LINEAR_AUTO;
		first.IsLocked = false;
		// Unlocked LINEAR_AUTO lets the single limit be generated: step 1/2 = 0.5 stays 0.5 as a
		// nice value, so Values is 0.5.
		first.GenerateValuesIfAutoScaled(1, 0);
		Dictionary<string, string> section = Write(first);
		using MzPalette second = new MzPalette();
		Assert.True(Read(second, section));
		Assert.Equal(section, Write(second));
	}

	[Fact]
	public void ReadingAnEmptyOrZeroSectionFailsAndChangesNothing()
	{
		using MzPalette palette = Sample();
		Dictionary<string, string> before = Write(palette);
		Assert.False(Read(palette, new Dictionary<string, string>()));
		Assert.False(palette.ReadPaletteFromPfs(IntPtr.Zero));
		// ColorCount 3 no longer matches the two colours listed, so the read is refused.
		Dictionary<string, string> unreadable = new Dictionary<string, string>(before) { ["ColorCount"] = "3" };
		Assert.False(Read(palette, unreadable));
		// Each failed read left the palette as it was.
		Assert.Equal(before, Write(palette));
	}
}
