/*
 * Wraps a native palette that the constructor creates and that disposal or finalization deletes.
 * Each property and method forwards to the native module together with the palette pointer.
 * Colours cross as packed unsigned integers through Color and ToNativeColor. Booleans cross as
 * integers, where nonzero means true. PFS read and write take raw handles as IntPtr, and ToPointer
 * hands out the palette pointer itself.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class MzPalette : IDisposable
	{
		/// <summary>
		/// Values are cast straight to the native palette type, so each number here must match the
		/// native one.
		/// </summary>
		public enum MzPaletteType
		{
			LINEAR_AUTO = 0,
			FIXED = 1,
			LAND_WATER_AUTO = 2,
			LAND_WATER_FIXED = 3,
			ANGLE_FIXED = 4
		}

		private unsafe NativePaletteData* nativePalette;

		public unsafe MzPalette()
		{
			this.nativePalette = Module1.CreatePalette();
		}

		~MzPalette()
		{
			this.Dispose(false);
		}

		public unsafe Color this[int index]
		{
			get
			{
				// GetColorSlot returns a pointer to the stored packed colour; the getter reads
				// through it and the setter writes the converted colour into the same slot. The
				// index reaches native code with no range check here.
				return MzPalette.Color(*Module1.GetColorSlot(this.nativePalette, index));
			}
			set
			{
				*Module1.GetColorSlot(this.nativePalette, index) = MzPalette.ToNativeColor(value);
			}
		}

		public unsafe MzPalette.MzPaletteType PaletteType
		{
			get
			{
				return (MzPalette.MzPaletteType)Module1.GetPaletteType(this.nativePalette);
			}
			set
			{
				Module1.SetPaletteType(this.nativePalette, (NativePaletteData.PaletteType)value);
			}
		}

		public unsafe int ColorCount
		{
			get
			{
				return Module1.GetColorCount(this.nativePalette);
			}
			set
			{
				Module1.SetColorCount(this.nativePalette, value);
			}
		}

		public unsafe Color LandColor
		{
			get
			{
				return MzPalette.Color(Module1.GetLandColor(this.nativePalette));
			}
			set
			{
				Module1.SetLandColor(this.nativePalette, MzPalette.ToNativeColor(value));
			}
		}

		public unsafe float LandValue
		{
			get
			{
				return Module1.GetLandValue(this.nativePalette);
			}
			set
			{
				Module1.SetLandValue(this.nativePalette, value);
			}
		}

		public unsafe bool LandAbove
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.GetLandAbove(this.nativePalette) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.SetLandAbove(this.nativePalette, value ? 1 : 0);
			}
		}

		public unsafe Color DeleteColor
		{
			get
			{
				return MzPalette.Color(Module1.GetDeleteColor(this.nativePalette));
			}
			set
			{
				Module1.SetDeleteColor(this.nativePalette, MzPalette.ToNativeColor(value));
			}
		}

		public unsafe bool IsNiceAutoScaleValues
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.GetNiceAutoScaleValues(this.nativePalette) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.SetNiceAutoScaleValues(this.nativePalette, value ? 1 : 0);
			}
		}

		public unsafe bool IsAutoScaled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.IsAutoScaled(this.nativePalette) != 0;
			}
		}

		public unsafe bool IsLandIncluded
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.IsLandIncluded(this.nativePalette) != 0;
			}
		}

		public unsafe bool IsLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.GetLocked(this.nativePalette) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.SetLocked(this.nativePalette, value ? 1 : 0);
			}
		}

		public unsafe bool IsTopmostValueShown
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.GetTopmostValueShown(this.nativePalette) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.SetTopmostValueShown(this.nativePalette, value ? 1 : 0);
			}
		}

		/// <summary>
		/// Takes red from bits 0-7, green from bits 8-15 and blue from bits 16-23; bits 24-31 are
		/// dropped and the result is fully opaque. Example: 1971210 gives red 10, green 20, blue
		/// 30.
		/// </summary>
		private static Color Color(uint colorRef)
		{
			int red = (byte)(colorRef & 255u);
			int green = (byte)(colorRef >> 8 & 255u);
			int blue = (byte)(colorRef >> 16);
			return System.Drawing.Color.FromArgb(red, green, blue);
		}

		private static uint ToNativeColor(Color color)
		{
			// Packs the same layout and drops alpha: red 10, green 20 and blue 30 give 10 + 20*256
			// + 30*65536 = 1971210.
			return color.R | (uint)color.G << 8 | (uint)color.B << 16;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ReadPaletteFromPfs(IntPtr Section)
		{
			// Returns true when the native call returns nonzero.
			return Module1.ReadPaletteFromPfs(this.nativePalette, (void*)Section) != 0;
		}

		public unsafe void WritePaletteToPfs(IntPtr hPfs)
		{
			Module1.WritePaletteToPfs(this.nativePalette, (void*)hPfs);
		}

		public unsafe void DeleteContents()
		{
			Module1.DeleteContents(this.nativePalette);
		}

		public unsafe void GenerateValuesIfAutoScaled(double max, double min)
		{
			// The bounds are passed in max, min order.
			Module1.GenerateValuesIfAutoScaled(this.nativePalette, max, min);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsLandValue(float fValue)
		{
			return Module1.IsLandValue(this.nativePalette, fValue) != 0;
		}

		public unsafe void* ToPointer()
		{
			// After Dispose this returns null, and copies of the pointer taken earlier refer to
			// deleted memory.
			return (void*)this.nativePalette;
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Runs whether or not disposing is set, because the only resource is the native
			// palette.
			this.ReleaseResources();
		}

		private void ReleaseResources()
		{
			this.ReleaseNativePalette();
		}

		private unsafe void ReleaseNativePalette()
		{
			Module1.Delete(this.nativePalette);
			this.nativePalette = null;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
