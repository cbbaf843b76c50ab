/*
 * Defines integer-backed option sets for chart drawing: color copying or blending, isoline labels
 * and smoothing, contour shading, and the axis kind of a plot.
 */
namespace LANNOLOR.Generic.MikeZero.MzChart {
    public enum EnumDrawColorType : int {
        E_COPY_COLORS = 0,
        E_COPY_COLORS_WITH_TRANSPARENCY = 1,
        E_BLEND_COLORS = 2,
    }
    public enum EnumIsolineLabelType : int {
        E_TRANSPARENT_LABEL = 0,
        E_OPAQUE_LABEL = 1,
        E_FRAME_OPAQUE_LABEL = 2,
    }
    public enum EnumIsolineType : int {
        E_NO_ISOLINE = 0,
        E_ISOLINE_SMOOTH = 1,
        E_ISOLINE_SMOOTH_WITH_LAND = 2,
    }
    public enum EnumShadingType : int {
        E_NO_SHADING = 0,
        E_BOX_CONTOUR = 1,
        E_SHADED_CONTOUR = 2,
        E_SHADED_CONTOUR_WITH_LAND = 3,
        E_BOX_CONTOUR_TRANSPARENT = 4,
    }
    /// <summary>
    /// Numbering starts at 1, so default(MzPlotType), which is also the value of an unset field of
    /// this type, is 0 and matches no named member.
    /// </summary>
    public enum MzPlotType : int {
        E_TIME_SERIES_PLOT = 1,
        E_XY_PLOT = 2,
        E_MAP_PLOT = 3,
        E_XLOGY_PLOT = 4,
        E_LOGXLOGY_PLOT = 5,
        E_TIME_SERIES_LOGY_PLOT = 6
    }
}
