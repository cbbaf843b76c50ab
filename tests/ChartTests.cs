/*
 * Checks that a chart gives each added layer a native layer, that layer settings read back, and
 * that disposing the chart clears the native layers and mesh data of the layers it holds.
 */
using System.IO;
using LANNOLOR.Generic.MikeZero.MzChart;
using Xunit;

public unsafe class ChartTests
{
	[Fact]
	public void AddedLayersGetNativeLayersAndAreDisposedWithTheChart()
	{
		MzChartWrapper chart = new MzChartWrapper();
		GeoGridLayer grid = new GeoGridLayer();
		Dfs2FileLayer dfs2 = new Dfs2FileLayer();
		chart.AddLayer(grid);
		chart.AddLayer(dfs2);
		Assert.True(grid.NativeLayer != null && dfs2.NativeLayer != null);
		grid.SetNYCRotation(12.5);
		grid.EnableUtmGrid(true);
		dfs2.TransparencyIntensity = 0.25f;
		Assert.Equal(0.25f, dfs2.TransparencyIntensity);

		chart.Dispose();
		Assert.True(grid.NativeLayer == null && dfs2.NativeLayer == null);
	}

	[Fact]
	public void DfsuFileLayerLoadsTheMeshAndFreesItOnDispose()
	{
		string path = Path.GetTempFileName();
		// The header's first field, 3, is the node count; each node line's fourth field becomes a
		// raw value, so the last line is never read.
		File.WriteAllLines(path, new[] { "3 1000 2 UTM", "1 0 0 -1.5 0", "2 1 0 2.25", "3 0 1 7 1", "1 3 1 2 3" });
		DfsuFileLayer layer = new DfsuFileLayer(path, 3);
		File.Delete(path);
		Assert.Equal(3, layer.ItemNo);
		Assert.Equal(new[] { -1.5f, 2.25f, 7f }, layer.GetRawData());
		layer.Transparency = 0.5f;
		layer.ShadingColorType = EnumDrawColorType.E_BLEND_COLORS;
		Assert.Equal(0.5f, layer.Transparency);
		Assert.Equal(EnumDrawColorType.E_BLEND_COLORS, layer.ShadingColorType);

		using (MzChartWrapper chart = new MzChartWrapper())
		{
			NativeLayerData* own = layer.NativeLayer;
			chart.AddLayer(layer);
			// A layer that already owns a native layer keeps that same one when added.
			Assert.True(own == layer.NativeLayer);
		}
		Assert.True(layer.Data == null && layer.NativeLayer == null);
	}

	[Fact]
	public void MissingMeshFileThrows()
	{
		Assert.Throws<FileNotFoundException>(() => new DfsuFileLayer(Path.Combine(Path.GetTempPath(), "no-such.mesh"), 1));
	}
}
