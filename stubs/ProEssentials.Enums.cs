// Plain stand-in for the Gigasoft ProEssentials chart controls (a renderer that is not rebuilt),
// written from this project's callers. Each enum holds only the members the callers name; the
// numeric values are this stand-in's own and match nothing outside it.

namespace Gigasoft.ProEssentials.Enums
{
    public enum AllowUserInterface { All }
    public enum AllowZooming { None, HorzAndVert }
    public enum CursorPromptLocation { Right }
    public enum CursorPromptStyle { XYValues }
    public enum DataPrecision { OneDecimal, TwoDecimals }
    public enum DataShadows { Shadows }
    public enum FontSize { Medium, Small }
    public enum GradientStyle { Vertical }

    /// <summary>Graph annotation kinds; callers store them as ints in PeAnnotation.Graph.Type.</summary>
    public enum GraphAnnotationType
    {
        NoType = 0,
        CircHollowLo,
        TriangData,
        TriangDataLeft,
        TriangDataRight,
        TopLeft,
        BottomRight,
        RoundRectMedium
    }

    public enum GraphPlottingMethod { Bar, BarStacked, PointsPlusLine }
    public enum GraphTAAxisLocation { TopRight }
    public enum GraphTALocation { InsideAxis }
    public enum GridLineControl { Both, YAxis, None }
    public enum HotSpotSize { Large }
    public enum LegendAnnotationType { SquareSolid }
    public enum LegendLocation { Right }
    public enum LegendStyle { OneLine }
    public enum LineAnnotationType { NoLine, ThinSolid, MediumSolid }
    public enum LineType { ThinSolid, MediumSolid, ExtraThickSolid, Dot }

    /// <summary>Which ends of an axis range are fixed by the ManualMin/ManualMax values.</summary>
    public enum ManualScaleControl { None, Min, Max, MinMax }

    public enum PointSize { Large }

    public enum PointType
    {
        DotSolid,
        UpTriangleSolid,
        SquareSolid,
        DownTriangleSolid,
        Cross,
        Diamond,
        Dot,
        Square,
        UpTriangle,
        DownTriangle,
        DiamondSolid
    }

    public enum PointsToGraphInit { Last }
    public enum PolyMode { ThreeDBar }
    public enum QuickStyle { NoStyle, DarkNoBorder }
    public enum RotationDetail { FullDetail }
    public enum RotationIncrement { IncBy1 }
    public enum SGraphPlottingMethod { ContourColors }
    public enum SGraphTAAxisLocation { TopRight }
    public enum SGraphTALocation { InsideAxis }
    public enum ShowAxis { LabelOnly }
    public enum TABorder { NoBorder, SingleLine }
    public enum TextShadows { NoShadows }
    public enum ThreeDGraphPlottingMethod { Two }
    public enum ZoomInterfaceOnly { Rect }
    public enum ZoomStyle { Ro2Not }
}
