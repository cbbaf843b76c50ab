// Stand-in for the native chart library: the real library can't be had here, so this C# code keeps
// each native object in unmanaged memory of its declared struct's size and does the work that the
// wrapper asks of it. It draws nothing. Two outside pieces are replaced as well: a PFS section handle
// is GCHandle.ToIntPtr of an IDictionary<string, string> of keywords and their text, and a mesh file
// is read in one plain text layout (see ReadMesh).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

internal static unsafe class Module1
{
	private struct Palette
	{
		public NativePaletteData.PaletteType type;
		public int count;
		public uint* colors;
		public float* values;
		public uint landColor;
		public float landValue;
		public int landAbove;
		public uint deleteColor;
		public int niceValues;
		public int locked;
		public int topmostShown;
	}

	private struct Layer
	{
		public float transparencyIntensity;
		public float transparency;
		public NativeZLayerData.DrawColorType shadingColorType;
		public double nycRotation;
		public int utmGrid;
		public int lonLatGrid;
	}

	private struct Rectangle
	{
		public double left;
		public double top;
		public double right;
		public double bottom;
	}

	private struct Mesh
	{
		public int count;
		public float* values;
	}

	private struct Flags
	{
		public int flag;
		public ulong value;
	}

	private static T* Alloc<T>() where T : unmanaged
	{
		return (T*)NativeMemory.AllocZeroed((nuint)sizeof(T));
	}

	/// <summary>Returns a zeroed block of newLength items holding the first items of block, and frees block.</summary>
	private static T* Resize<T>(T* block, int oldLength, int newLength) where T : unmanaged
	{
		T* resized = newLength > 0 ? (T*)NativeMemory.AllocZeroed((nuint)newLength, (nuint)sizeof(T)) : null;
		Buffer.MemoryCopy(block, resized, (long)newLength * sizeof(T), (long)Math.Min(oldLength, newLength) * sizeof(T));
		NativeMemory.Free(block);
		return resized;
	}

	/// <summary>Creates a native chart.</summary>
	internal static NativeChartData* CreateChart()
	{
		return Alloc<NativeChartData>();
	}

	/// <summary>Creates a native layer, one block that each layer cast lands in.</summary>
	internal static NativeLayerData* CreateLayer()
	{
		return (NativeLayerData*)Alloc<NativeGridData>();
	}

	/// <summary>Creates a native palette.</summary>
	internal static NativePaletteData* CreatePalette()
	{
		return Alloc<NativePaletteData>();
	}

	/// <summary>Creates a native rectangle holding the four sides.</summary>
	internal static NativeRectangleData* CreateRectangle(double left, double top, double right, double bottom)
	{
		Rectangle* rectangle = (Rectangle*)Alloc<NativeRectangleData>();
		*rectangle = new Rectangle { left = left, top = top, right = right, bottom = bottom };
		return (NativeRectangleData*)rectangle;
	}

	/// <summary>Frees a native object that holds no blocks of its own; null is ignored.</summary>
	internal static void Delete(void* native)
	{
		NativeMemory.Free(native);
	}

	/// <summary>Frees a native palette with its colour and value blocks.</summary>
	internal static void Delete(NativePaletteData* p)
	{
		if (p != null)
		{
			DeleteContents(p);
		}
		NativeMemory.Free(p);
	}

	/// <summary>Frees native mesh data with its values.</summary>
	internal static void Delete(NativeMeshFileData* mesh)
	{
		if (mesh != null)
		{
			NativeMemory.Free(((Mesh*)mesh)->values);
		}
		NativeMemory.Free(mesh);
	}

	/// <summary>Reads a mesh file in the text layout (node count first, then "id x y z [code]" a node); the z values are its values.</summary>
	internal static NativeMeshFileData* ReadMesh(string filePath)
	{
		string[] lines = File.ReadAllLines(filePath);
		float[] z = new float[int.Parse(Fields(lines[0])[0], CultureInfo.InvariantCulture)];
		for (int i = 0; i < z.Length; i++)
		{
			z[i] = float.Parse(Fields(lines[1 + i])[3], CultureInfo.InvariantCulture);
		}
		Mesh* mesh = (Mesh*)Alloc<NativeMeshFileData>();
		mesh->count = z.Length;
		mesh->values = Resize<float>(null, 0, z.Length);
		z.CopyTo(new Span<float>(mesh->values, z.Length));
		return (NativeMeshFileData*)mesh;
	}

	/// <summary>Returns the mesh's values and their count.</summary>
	internal static float* GetMeshValues(NativeMeshFileData* mesh, out int count)
	{
		count = ((Mesh*)mesh)->count;
		return ((Mesh*)mesh)->values;
	}

	private static string[] Fields(string line)
	{
		return line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
	}

	internal static float GetTransparencyIntensity(NativeZLayerData* layer)
	{
		return ((Layer*)layer)->transparencyIntensity;
	}

	internal static void SetTransparencyIntensity(NativeZLayerData* layer, float value)
	{
		((Layer*)layer)->transparencyIntensity = value;
	}

	internal static float GetTransparency(NativeGridData* layer)
	{
		return ((Layer*)layer)->transparency;
	}

	internal static void SetTransparency(NativeGridData* layer, float value)
	{
		((Layer*)layer)->transparency = value;
	}

	internal static NativeZLayerData.DrawColorType GetShadingColorType(NativeGridData* layer)
	{
		return ((Layer*)layer)->shadingColorType;
	}

	internal static void SetShadingColorType(NativeGridData* layer, NativeZLayerData.DrawColorType value)
	{
		((Layer*)layer)->shadingColorType = value;
	}

	internal static void SetNYCRotation(NativeGeoGridData* layer, double nycRotation)
	{
		((Layer*)layer)->nycRotation = nycRotation;
	}

	internal static void EnableUtmGrid(NativeGeoGridData* layer, int enable)
	{
		((Layer*)layer)->utmGrid = enable;
	}

	internal static void EnableLonLatGrid(NativeGeoGridData* layer, int enable)
	{
		((Layer*)layer)->lonLatGrid = enable;
	}

	internal static double GetWidth(NativeRectangleData* rectangle)
	{
		return ((Rectangle*)rectangle)->right - ((Rectangle*)rectangle)->left;
	}

	internal static double GetHeight(NativeRectangleData* rectangle)
	{
		return ((Rectangle*)rectangle)->bottom - ((Rectangle*)rectangle)->top;
	}

	internal static void InitializeFlags(NativeFlagBlock* block, bool flag, ulong value)
	{
		((Flags*)block)->flag = flag ? 1 : 0;
		((Flags*)block)->value = value;
	}

	internal static uint* GetColorSlot(NativePaletteData* p, int index)
	{
		return ((Palette*)p)->colors + index;
	}

	internal static NativePaletteData.PaletteType GetPaletteType(NativePaletteData* p)
	{
		return ((Palette*)p)->type;
	}

	internal static void SetPaletteType(NativePaletteData* p, NativePaletteData.PaletteType type)
	{
		((Palette*)p)->type = type;
	}

	internal static int GetColorCount(NativePaletteData* p)
	{
		return ((Palette*)p)->count;
	}

	/// <summary>
	/// Sets the colour count: the colour block keeps the colours that fit and new slots are black;
	/// the value block follows with one class limit fewer.
	/// </summary>
	internal static void SetColorCount(NativePaletteData* p, int count)
	{
		Palette* palette = (Palette*)p;
		palette->colors = Resize(palette->colors, palette->count, count);
		palette->values = Resize(palette->values, ValueCount(palette->count), ValueCount(count));
		palette->count = count;
	}

	private static int ValueCount(int colorCount)
	{
		return Math.Max(colorCount - 1, 0);
	}

	internal static uint GetLandColor(NativePaletteData* p)
	{
		return ((Palette*)p)->landColor;
	}

	internal static void SetLandColor(NativePaletteData* p, uint landColor)
	{
		((Palette*)p)->landColor = landColor;
	}

	internal static float GetLandValue(NativePaletteData* p)
	{
		return ((Palette*)p)->landValue;
	}

	internal static void SetLandValue(NativePaletteData* p, float landValue)
	{
		((Palette*)p)->landValue = landValue;
	}

	internal static int GetLandAbove(NativePaletteData* p)
	{
		return ((Palette*)p)->landAbove;
	}

	internal static void SetLandAbove(NativePaletteData* p, int landAbove)
	{
		((Palette*)p)->landAbove = landAbove;
	}

	internal static uint GetDeleteColor(NativePaletteData* p)
	{
		return ((Palette*)p)->deleteColor;
	}

	internal static void SetDeleteColor(NativePaletteData* p, uint deleteColor)
	{
		((Palette*)p)->deleteColor = deleteColor;
	}

	internal static int GetNiceAutoScaleValues(NativePaletteData* p)
	{
		return ((Palette*)p)->niceValues;
	}

	internal static void SetNiceAutoScaleValues(NativePaletteData* p, int niceValues)
	{
		((Palette*)p)->niceValues = niceValues;
	}

	internal static int GetLocked(NativePaletteData* p)
	{
		return ((Palette*)p)->locked;
	}

	internal static void SetLocked(NativePaletteData* p, int locked)
	{
		((Palette*)p)->locked = locked;
	}

	internal static int GetTopmostValueShown(NativePaletteData* p)
	{
		return ((Palette*)p)->topmostShown;
	}

	internal static void SetTopmostValueShown(NativePaletteData* p, int topmostShown)
	{
		((Palette*)p)->topmostShown = topmostShown;
	}

	internal static int IsAutoScaled(NativePaletteData* p)
	{
		NativePaletteData.PaletteType type = ((Palette*)p)->type;
		return (type == NativePaletteData.PaletteType.LINEAR_AUTO || type == NativePaletteData.PaletteType.LAND_WATER_AUTO) ? 1 : 0;
	}

	internal static int IsLandIncluded(NativePaletteData* p)
	{
		NativePaletteData.PaletteType type = ((Palette*)p)->type;
		return (type == NativePaletteData.PaletteType.LAND_WATER_AUTO || type == NativePaletteData.PaletteType.LAND_WATER_FIXED) ? 1 : 0;
	}

	/// <summary>
	/// Sets ColorCount - 1 class limits evenly between min and max when the palette is auto-scaled and
	/// not locked; with nice values the step is rounded up to 1, 2 or 5 times a power of ten and the
	/// limits are the multiples of that step that follow min.
	/// </summary>
	internal static void GenerateValuesIfAutoScaled(NativePaletteData* p, double max, double min)
	{
		Palette* palette = (Palette*)p;
		if (IsAutoScaled(p) == 0 || palette->locked != 0)
		{
			return;
		}
		double step = (max - min) / palette->count;
		double origin = min;
		double first = 1;
		if (palette->niceValues != 0 && step > 0)
		{
			double power = Math.Pow(10, Math.Floor(Math.Log10(step)));
			double mantissa = step / power;
			step = power * (mantissa <= 1 ? 1 : mantissa <= 2 ? 2 : mantissa <= 5 ? 5 : 10);
			origin = 0;
			first = Math.Floor(min / step) + 1;
		}
		for (int i = 0; i < ValueCount(palette->count); i++)
		{
			palette->values[i] = (float)(origin + (first + i) * step);
		}
	}

	internal static int IsLandValue(NativePaletteData* p, float value)
	{
		Palette* palette = (Palette*)p;
		if (IsLandIncluded(p) == 0)
		{
			return 0;
		}
		return (palette->landAbove != 0 ? value >= palette->landValue : value <= palette->landValue) ? 1 : 0;
	}

	internal static void DeleteContents(NativePaletteData* p)
	{
		SetColorCount(p, 0);
	}

	/// <summary>Writes every setting, the colours and the values into the section's keywords.</summary>
	internal static void WritePaletteToPfs(NativePaletteData* p, void* hPfs)
	{
		Palette* palette = (Palette*)p;
		IDictionary<string, string> section = Section(hPfs);
		section["Type"] = Text((int)palette->type);
		section["ColorCount"] = Text(palette->count);
		section["Colors"] = Text(new ReadOnlySpan<uint>(palette->colors, palette->count).ToArray());
		section["Values"] = Text(new ReadOnlySpan<float>(palette->values, ValueCount(palette->count)).ToArray());
		section["LandColor"] = Text(palette->landColor);
		section["LandValue"] = Text(palette->landValue);
		section["LandAbove"] = Text(palette->landAbove);
		section["DeleteColor"] = Text(palette->deleteColor);
		section["NiceValues"] = Text(palette->niceValues);
		section["Locked"] = Text(palette->locked);
		section["TopmostValueShown"] = Text(palette->topmostShown);
	}

	/// <summary>
	/// Reads the palette back from the section's keywords; returns 0 and changes nothing when the
	/// handle is zero or a keyword is missing or unreadable.
	/// </summary>
	internal static int ReadPaletteFromPfs(NativePaletteData* p, void* section)
	{
		if (section == null)
		{
			return 0;
		}
		IDictionary<string, string> keywords = Section(section);
		if (!(One(keywords, "Type", out int type) && One(keywords, "ColorCount", out int count)
			&& Read(keywords, "Colors", out uint[] colors) && Read(keywords, "Values", out float[] values)
			&& One(keywords, "LandColor", out uint landColor) && One(keywords, "LandValue", out float landValue)
			&& One(keywords, "LandAbove", out int landAbove) && One(keywords, "DeleteColor", out uint deleteColor)
			&& One(keywords, "NiceValues", out int niceValues) && One(keywords, "Locked", out int locked)
			&& One(keywords, "TopmostValueShown", out int topmostShown)
			&& colors.Length == count && values.Length == ValueCount(count)))
		{
			return 0;
		}
		Palette* palette = (Palette*)p;
		SetColorCount(p, count);
		colors.CopyTo(new Span<uint>(palette->colors, count));
		values.CopyTo(new Span<float>(palette->values, values.Length));
		palette->type = (NativePaletteData.PaletteType)type;
		palette->landColor = landColor;
		palette->landValue = landValue;
		palette->landAbove = landAbove;
		palette->deleteColor = deleteColor;
		palette->niceValues = niceValues;
		palette->locked = locked;
		palette->topmostShown = topmostShown;
		return 1;
	}

	private static IDictionary<string, string> Section(void* handle)
	{
		return (IDictionary<string, string>)GCHandle.FromIntPtr((IntPtr)handle).Target;
	}

	private static string Text<T>(params T[] items) where T : IFormattable
	{
		return string.Join(" ", items.Select(item => item.ToString(null, CultureInfo.InvariantCulture)));
	}

	private static bool Read<T>(IDictionary<string, string> section, string key, out T[] items) where T : IParsable<T>
	{
		items = null;
		if (!section.TryGetValue(key, out string text))
		{
			return false;
		}
		string[] fields = Fields(text);
		items = new T[fields.Length];
		for (int i = 0; i < fields.Length; i++)
		{
			if (!T.TryParse(fields[i], CultureInfo.InvariantCulture, out items[i]))
			{
				return false;
			}
		}
		return true;
	}

	private static bool One<T>(IDictionary<string, string> section, string key, out T item) where T : IParsable<T>
	{
		item = default;
		if (!Read(section, key, out T[] items) || items.Length != 1)
		{
			return false;
		}
		item = items[0];
		return true;
	}
}
