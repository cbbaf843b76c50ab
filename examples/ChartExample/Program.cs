// Example: loads a mesh file (the shipped sample.mesh unless a path is given) into a chart, builds a
// land and water palette from its values and prints what the library reports.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using LANNOLOR.Generic.MikeZero.MzChart;

// With no argument the mesh comes from sample.mesh beside the executable, not from the working
// directory.
string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "sample.mesh");

using MzChartWrapper chart = new MzChartWrapper();
// The second argument is the item number that ItemNo reports; a missing file throws
// FileNotFoundException here.
DfsuFileLayer mesh = new DfsuFileLayer(path, 1);
chart.AddLayer(mesh);
GeoGridLayer grid = new GeoGridLayer();
chart.AddLayer(grid);
grid.SetNYCRotation(30);
grid.EnableUtmGrid(true);
grid.EnableLonLatGrid(true);

float[] raw = mesh.GetRawData();
// Min and Max throw on an empty array, so a mesh with no nodes stops here.
Console.WriteLine($"Raw data: count {raw.Length}, minimum {raw.Min()}, maximum {raw.Max()}");

using MzPalette palette = new MzPalette();
palette.PaletteType = MzPalette.MzPaletteType.LAND_WATER_AUTO;
palette.ColorCount = 4;
palette[0] = Color.Navy;
palette[1] = Color.Blue;
palette[2] = Color.LightBlue;
palette[3] = Color.White;
palette.LandValue = 0;
// Values at or above LandValue 0 count as land.
palette.LandAbove = true;
palette.LandColor = Color.Green;
// Max comes before min; four colours give three class limits between them.
palette.GenerateValuesIfAutoScaled(raw.Max(), raw.Min());

foreach (float value in raw)
{
	Console.WriteLine($"IsLandValue({value}): {palette.IsLandValue(value)}");
}

Dictionary<string, string> section = new Dictionary<string, string>();
// The section handle is a GCHandle to this dictionary; freeing it after the write leaves the
// dictionary readable.
GCHandle handle = GCHandle.Alloc(section);
palette.WritePaletteToPfs(GCHandle.ToIntPtr(handle));
handle.Free();
foreach (KeyValuePair<string, string> keyword in section)
{
	Console.WriteLine($"{keyword.Key} = {keyword.Value}");
}

using MzRectangle rectangle = new MzRectangle(0, 0, 640, 480);
Console.WriteLine($"Rectangle: width {rectangle.Width}, height {rectangle.Height}");
