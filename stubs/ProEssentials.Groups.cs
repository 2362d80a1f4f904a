// Plain stand-in for the Gigasoft ProEssentials chart controls (a renderer that is not rebuilt),
// written from this project's callers. These are the property groups of a chart: each keeps
// what the code sets and gives it back when read; lists and [subset, point] tables grow as
// they are written and read back 0 / default for cells never set.

using System;
using System.Drawing;
using System.IO;
using System.Text;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>A list indexed from 0 that grows when written; unset items read as default.</summary>
    public sealed class PeList<T>
    {
        private T[] m_items = new T[0];

        internal PeList()
        {
        }

        /// <summary>Negative indexes read as default and are not stored.</summary>
        public T this[int index]
        {
            get
            {
                T[] items = m_items;
                return index >= 0 && index < items.Length ? items[index] : default(T);
            }
            set
            {
                if (index < 0)
                {
                    return;
                }
                if (index >= m_items.Length)
                {
                    Array.Resize(ref m_items, Math.Max(index + 1, m_items.Length * 2));
                }
                m_items[index] = value;
            }
        }

        public void Clear()
        {
            m_items = new T[0];
        }
    }

    /// <summary>A table indexed [row, column] (e.g. [subset, point]) that grows when written.</summary>
    public sealed class PeTable<T>
    {
        private T[,] m_cells = new T[0, 0];

        internal PeTable()
        {
        }

        /// <summary>Negative indexes read as default and are not stored.</summary>
        public T this[int row, int column]
        {
            get
            {
                T[,] cells = m_cells;
                if (row < 0 || column < 0 || row >= cells.GetLength(0) || column >= cells.GetLength(1))
                {
                    return default(T);
                }
                return cells[row, column];
            }
            set
            {
                if (row < 0 || column < 0)
                {
                    return;
                }
                int rows = m_cells.GetLength(0);
                int columns = m_cells.GetLength(1);
                if (row >= rows || column >= columns)
                {
                    int newRows = row < rows ? rows : Math.Max(row + 1, rows * 2);
                    int newColumns = column < columns ? columns : Math.Max(column + 1, columns * 2);
                    T[,] grown = new T[newRows, newColumns];
                    for (int r = 0; r < rows; r++)
                    {
                        for (int c = 0; c < columns; c++)
                        {
                            grown[r, c] = m_cells[r, c];
                        }
                    }
                    m_cells = grown;
                }
                m_cells[row, column] = value;
            }
        }
    }

    // ---- PeData ------------------------------------------------------------------------------

    public sealed class PeData
    {
        internal PeData()
        {
            X = new PeTable<double>();
            Y = new PeTable<double>();
            Xii = new PeTable<double>();
        }

        /// <summary>Number of subsets (lines) painted.</summary>
        public int Subsets { get; set; }
        /// <summary>Number of points per subset painted.</summary>
        public int Points { get; set; }
        /// <summary>X value of [subset, point] (Pesgo, Pe3do; Pego paints by point number).</summary>
        public PeTable<double> X { get; private set; }
        /// <summary>Y value of [subset, point]; this is what is painted.</summary>
        public PeTable<double> Y { get; private set; }
        /// <summary>Second X table, painted instead of X when UsingXDataii is set.</summary>
        public PeTable<double> Xii { get; private set; }
        public bool DateTimeMode { get; set; }
        public bool UsingXDataii { get; set; }
        public DataPrecision Precision { get; set; }
    }

    // ---- PeString ----------------------------------------------------------------------------

    public sealed class PeString
    {
        internal PeString()
        {
            MainTitle = "";
            SubTitle = "";
            XAxisLabel = "";
            YAxisLabel = "";
            ZAxisLabel = "";
            SubsetLabels = new PeList<string>();
            PointLabels = new PeList<string>();
            MultiBottomTitles = new PeList<string>();
            ContourLabels = new PeList<string>();
        }

        /// <summary>Painted at the top of the chart.</summary>
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }
        public string ZAxisLabel { get; set; }
        public PeList<string> SubsetLabels { get; private set; }
        public PeList<string> PointLabels { get; private set; }
        public PeList<string> MultiBottomTitles { get; private set; }
        public PeList<string> ContourLabels { get; private set; }
    }

    // ---- PeGrid ------------------------------------------------------------------------------

    public sealed class PeGrid
    {
        internal PeGrid()
        {
            Configure = new PeGridConfigure();
            Option = new PeGridOption();
            Zoom = new PeGridZoom();
        }

        public PeGridConfigure Configure { get; private set; }
        public PeGridOption Option { get; private set; }
        public PeGridZoom Zoom { get; private set; }
        public bool InFront { get; set; }
        public GridLineControl LineControl { get; set; }
        public int WorkingAxis { get; set; }
    }

    public sealed class PeGridConfigure
    {
        internal PeGridConfigure()
        {
        }

        /// <summary>Which ends of the painted X range come from ManualMinX / ManualMaxX.</summary>
        public ManualScaleControl ManualScaleControlX { get; set; }
        /// <summary>Which ends of the painted Y range come from ManualMinY / ManualMaxY.</summary>
        public ManualScaleControl ManualScaleControlY { get; set; }
        public ManualScaleControl ManualScaleControlZ { get; set; }
        public double ManualMinX { get; set; }
        public double ManualMaxX { get; set; }
        public double ManualMinY { get; set; }
        public double ManualMaxY { get; set; }
        public double ManualMinZ { get; set; }
        public double ManualMaxZ { get; set; }
        public string ManualMaxDataString { get; set; }
        public string ManualMaxPointLabel { get; set; }
        public int AutoMinMaxPadding { get; set; }
        public bool ManualXAxisTicknLine { get; set; }
        public double ManualXAxisLine { get; set; }
        public double ManualXAxisTick { get; set; }
        public double ManualZAxisLine { get; set; }
    }

    public sealed class PeGridOption
    {
        internal PeGridOption()
        {
        }

        public bool CustomGridNumbersX { get; set; }
        public bool InvertedYAxis { get; set; }
        public ShowAxis ShowXAxis { get; set; }
        public bool YAxisLongTicks { get; set; }
    }

    public sealed class PeGridZoom
    {
        internal PeGridZoom()
        {
        }

        public double MinX { get; set; }
        public double MaxX { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }
        public bool Mode { get; set; }
    }

    // ---- PeColor -----------------------------------------------------------------------------

    public sealed class PeColor
    {
        internal PeColor()
        {
            SubsetColors = new PeList<Color>();
        }

        /// <summary>With BitmapGradientMode the background is the DeskGradientStart..End gradient.</summary>
        public bool BitmapGradientMode { get; set; }
        /// <summary>Solid background when not empty (and no gradient applies).</summary>
        public Color Desk { get; set; }
        public Color DeskGradientStart { get; set; }
        public Color DeskGradientEnd { get; set; }
        public GradientStyle DeskGradientStyle { get; set; }
        /// <summary>DarkNoBorder paints a black background when Desk is empty.</summary>
        public QuickStyle QuickStyle { get; set; }
        /// <summary>Line colour of each subset; unset ones use a built-in palette.</summary>
        public PeList<Color> SubsetColors { get; private set; }
        public Color XAxis { get; set; }
        public Color YAxis { get; set; }
    }

    // ---- PePlot ------------------------------------------------------------------------------

    public class PePlot
    {
        internal PePlot()
        {
            Allow = new PePlotAllow();
            Option = new PePlotOption();
        }

        public PePlotAllow Allow { get; private set; }
        public PePlotOption Option { get; private set; }
        public DataShadows DataShadows { get; set; }
        public PointSize PointSize { get; set; }
        public PolyMode PolyMode { get; set; }
    }

    /// <summary>PePlot with the chart's own kind of plotting method.</summary>
    public sealed class PePlot<TMethod> : PePlot
    {
        internal PePlot()
        {
        }

        public TMethod Method { get; set; }
    }

    public sealed class PePlotAllow
    {
        internal PePlotAllow()
        {
        }

        public bool Area { get; set; }
        public bool Bar { get; set; }
        public bool BestFitCurve { get; set; }
        public bool BestFitLine { get; set; }
        public bool ContourColors { get; set; }
        public bool ContourLines { get; set; }
        public bool Histogram { get; set; }
        public bool HorzBarStacked { get; set; }
        public bool Line { get; set; }
        public bool Point { get; set; }
        public bool PointsPlusLine { get; set; }
        public bool PointsPlusSpline { get; set; }
        public bool Ribbon { get; set; }
        public bool Spline { get; set; }
        public bool StackedData { get; set; }
        public bool Stick { get; set; }
    }

    public sealed class PePlotOption
    {
        internal PePlotOption()
        {
        }

        public int GradientBars { get; set; }
        public bool GraphDataLabels { get; set; }
        public bool LineShadows { get; set; }
    }

    // ---- PeUserInterface ---------------------------------------------------------------------

    public sealed class PeUserInterface
    {
        internal PeUserInterface(PeChartControl owner)
        {
            Allow = new PeUserInterfaceAllow();
            Cursor = new PeUserInterfaceCursor();
            Dialog = new PeUserInterfaceDialog();
            HotSpot = new PeUserInterfaceHotSpot();
            Menu = new PeUserInterfaceMenu();
            Scrollbar = new PeUserInterfaceScrollbar(owner);
        }

        public PeUserInterfaceAllow Allow { get; private set; }
        public PeUserInterfaceCursor Cursor { get; private set; }
        public PeUserInterfaceDialog Dialog { get; private set; }
        public PeUserInterfaceHotSpot HotSpot { get; private set; }
        public PeUserInterfaceMenu Menu { get; private set; }
        public PeUserInterfaceScrollbar Scrollbar { get; private set; }
        public RotationDetail RotationDetail { get; set; }
        public RotationIncrement RotationIncrement { get; set; }
    }

    public sealed class PeUserInterfaceAllow
    {
        internal PeUserInterfaceAllow()
        {
        }

        public bool CoordinatePrompting { get; set; }
        public bool Customization { get; set; }
        public bool Exporting { get; set; }
        public bool FocalRect { get; set; }
        public bool Maximization { get; set; }
        public bool Popup { get; set; }
        public AllowUserInterface UserInterface { get; set; }
        public ZoomInterfaceOnly ZoomInterfaceOnly { get; set; }
        public ZoomStyle ZoomStyle { get; set; }
        public AllowZooming Zooming { get; set; }
    }

    public sealed class PeUserInterfaceCursor
    {
        internal PeUserInterfaceCursor()
        {
        }

        /// <summary>Where the mouse last moved over the chart, in the chart's client pixels.</summary>
        public Point LastMouseMove { get; internal set; }
        public CursorPromptLocation PromptLocation { get; set; }
        public CursorPromptStyle PromptStyle { get; set; }
        public bool PromptTracking { get; set; }
    }

    public sealed class PeUserInterfaceDialog
    {
        internal PeUserInterfaceDialog()
        {
        }

        public bool Axis { get; set; }
        public bool PointsToGraph { get; set; }
        public bool RandomPointsToExport { get; set; }
        public bool Style { get; set; }
        public bool Subsets { get; set; }
    }

    public sealed class PeUserInterfaceHotSpot
    {
        internal PeUserInterfaceHotSpot()
        {
        }

        public bool Graph { get; set; }
        public HotSpotSize Size { get; set; }
    }

    public sealed class PeUserInterfaceMenu
    {
        internal PeUserInterfaceMenu()
        {
        }

        public bool AnnotationControl { get; set; }
    }

    public sealed class PeUserInterfaceScrollbar
    {
        private readonly PeChartControl m_owner;
        private bool m_horzScrollBar;
        private int m_horzScrollPos;
        private int m_pointsToGraph;

        internal PeUserInterfaceScrollbar(PeChartControl owner)
        {
            m_owner = owner;
        }

        /// <summary>Shows a horizontal scroll bar (0 .. Points - 1) along the bottom of the chart.</summary>
        public bool HorzScrollBar
        {
            get { return m_horzScrollBar; }
            set
            {
                m_horzScrollBar = value;
                m_owner.SyncScrollBar();
            }
        }

        /// <summary>
        /// Position of the horizontal scroll bar. Setting it from code moves the bar without
        /// raising PeHorzScroll; the user moving the bar sets it and raises PeHorzScroll.
        /// </summary>
        public int HorzScrollPos
        {
            get { return m_horzScrollPos; }
            set
            {
                m_horzScrollPos = value;
                m_owner.SyncScrollBar();
            }
        }

        public bool VertScrollBar { get; set; }
        public int DegreeOfRotation { get; set; }
        public int ViewingHeight { get; set; }
        public int PointsToGraph
        {
            get { return m_pointsToGraph; }
            set
            {
                m_pointsToGraph = value;
                m_owner.SyncScrollBar();
            }
        }

        public PointsToGraphInit PointsToGraphInit { get; set; }
        public bool ScrollingHorzZoom { get; set; }
        public bool ScrollingVertZoom { get; set; }

        internal void SetHorzScrollPosFromBar(int position)
        {
            m_horzScrollPos = position;
        }
    }

    // ---- PeFunction --------------------------------------------------------------------------

    public sealed class PeFunction
    {
        private readonly PeChartControl m_owner;

        internal PeFunction(PeChartControl owner)
        {
            m_owner = owner;
            Image = new PeImage(owner);
        }

        public PeImage Image { get; private set; }

        /// <summary>Repaints the chart from what is set now.</summary>
        public void ReinitializeResetImage()
        {
            m_owner.Repaint();
        }

        /// <summary>Repaints the chart from what is set now.</summary>
        public void PartialReinitializeResetImage()
        {
            // Here this is the same full repaint as ReinitializeResetImage; the stub does no
            // partial reinitialization.
            m_owner.Repaint();
        }

        /// <summary>Repaints the chart (tables themselves are not drawn by this stand-in).</summary>
        public void DrawTable(int table)
        {
            m_owner.Repaint();
        }

        /// <summary>
        /// Converts between client pixels and graph values with the scale of the painted lines.
        /// When graphToPixel is false, x / y are read and graphX / graphY written; when it is
        /// true, graphX / graphY are read and x / y written. subset, rightAxis and topAxis are
        /// not used.
        /// </summary>
        public void ConvPixelToGraph(ref int subset, ref int x, ref int y, ref double graphX, ref double graphY,
            bool rightAxis, bool topAxis, bool graphToPixel)
        {
            // The scale is rebuilt from the current client size on every call, so a conversion
            // made before a resize or a data change can differ from one made after it.
            PeScale scale = m_owner.ComputeScale(m_owner.ClientSize, m_owner.ScrollBarReserve());
            if (graphToPixel)
            {
                x = (int)Math.Round(scale.PixelX(graphX));
                y = (int)Math.Round(scale.PixelY(graphY));
            }
            else
            {
                graphX = scale.GraphX(x);
                graphY = scale.GraphY(y);
            }
        }

        /// <summary>Saves the data (Subsets, Points, X, Y, Xii) and the main title.</summary>
        public MemoryStream SaveObjectToStream()
        {
            MemoryStream stream = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                PeData data = m_owner.PeData;
                int subsets = Math.Max(0, data.Subsets);
                int points = Math.Max(0, data.Points);
                writer.Write(subsets);
                writer.Write(points);
                for (int s = 0; s < subsets; s++)
                {
                    for (int p = 0; p < points; p++)
                    {
                        writer.Write(data.X[s, p]);
                        writer.Write(data.Y[s, p]);
                        writer.Write(data.Xii[s, p]);
                    }
                }
                writer.Write(m_owner.PeString.MainTitle ?? "");
            }
            stream.Position = 0;
            return stream;
        }

        /// <summary>Restores what SaveObjectToStream saved; the stream is left open.</summary>
        public void LoadObjectFromStream(Stream stream)
        {
            if (stream == null)
            {
                return;
            }
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                PeData data = m_owner.PeData;
                // The stream is read in the layout that SaveObjectToStream writes here: two Int32
                // counts, then three doubles (X, Y, Xii) for each [subset, point], then the title.
                // A stream in any other layout, such as one the ProEssentials control saved, does
                // not match it, so the counts come out wrong or a read runs past the end.
                int subsets = reader.ReadInt32();
                int points = reader.ReadInt32();
                data.Subsets = subsets;
                data.Points = points;
                for (int s = 0; s < subsets; s++)
                {
                    for (int p = 0; p < points; p++)
                    {
                        data.X[s, p] = reader.ReadDouble();
                        data.Y[s, p] = reader.ReadDouble();
                        data.Xii[s, p] = reader.ReadDouble();
                    }
                }
                m_owner.PeString.MainTitle = reader.ReadString();
            }
        }
    }

    public sealed class PeImage
    {
        private readonly PeChartControl m_owner;

        internal PeImage(PeChartControl owner)
        {
            m_owner = owner;
        }

        /// <summary>Writes the chart's picture, painted at width x height, to a PNG file.</summary>
        public void PngToFile(int width, int height, string path)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    m_owner.Render(g, bitmap.Size, 0);
                }
                // Through a managed stream, so that the path is taken as the caller's file API takes it.
                using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Create))
                {
                    bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }
    }

    // ---- PeAnnotation ------------------------------------------------------------------------

    /// <summary>Annotation lists are kept; this stand-in does not draw them.</summary>
    public class PeAnnotation
    {
        internal PeAnnotation()
        {
            Graph = new PeGraphAnnotation();
            Line = new PeLineAnnotation();
        }

        public bool Show { get; set; }
        public PeGraphAnnotation Graph { get; private set; }
        public PeLineAnnotation Line { get; private set; }
    }

    /// <summary>PeAnnotation with a table whose locations are of the chart's own kinds.</summary>
    public sealed class PeAnnotation<TLocation, TAxisLocation> : PeAnnotation
    {
        internal PeAnnotation()
        {
            Table = new PeTableAnnotation<TLocation, TAxisLocation>();
        }

        public PeTableAnnotation<TLocation, TAxisLocation> Table { get; private set; }
    }

    public sealed class PeGraphAnnotation
    {
        internal PeGraphAnnotation()
        {
            X = new PeList<double>();
            Y = new PeList<double>();
            Type = new PeList<int>();
            Color = new PeList<Color>();
            Text = new PeList<string>();
        }

        public PeList<double> X { get; private set; }
        public PeList<double> Y { get; private set; }
        /// <summary>Annotation kind as an int (callers cast GraphAnnotationType or pass codes).</summary>
        public PeList<int> Type { get; private set; }
        public PeList<Color> Color { get; private set; }
        public PeList<string> Text { get; private set; }
        public int TextSize { get; set; }
    }

    public sealed class PeLineAnnotation
    {
        internal PeLineAnnotation()
        {
            XAxis = new PeList<double>();
            XAxisType = new PeList<LineAnnotationType>();
            XAxisText = new PeList<string>();
            YAxis = new PeList<double>();
            YAxisType = new PeList<LineAnnotationType>();
            YAxisText = new PeList<string>();
            YAxisColor = new PeList<Color>();
            YAxisAxis = new PeList<int>();
        }

        public PeList<double> XAxis { get; private set; }
        public PeList<LineAnnotationType> XAxisType { get; private set; }
        public PeList<string> XAxisText { get; private set; }
        public bool XAxisShow { get; set; }
        public PeList<double> YAxis { get; private set; }
        public PeList<LineAnnotationType> YAxisType { get; private set; }
        public PeList<string> YAxisText { get; private set; }
        public PeList<Color> YAxisColor { get; private set; }
        public PeList<int> YAxisAxis { get; private set; }
        public int TextSize { get; set; }
    }

    /// <summary>
    /// The table annotation selected by Working. This stand-in keeps one set of cells for all
    /// values of Working (the callers only use table 0).
    /// </summary>
    public sealed class PeTableAnnotation<TLocation, TAxisLocation>
    {
        internal PeTableAnnotation()
        {
            Type = new PeTable<LegendAnnotationType>();
            Color = new PeTable<Color>();
            Text = new PeTable<string>();
            ColumnWidth = new PeList<int>();
        }

        public int Working { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public PeTable<LegendAnnotationType> Type { get; private set; }
        public PeTable<Color> Color { get; private set; }
        public PeTable<string> Text { get; private set; }
        public PeList<int> ColumnWidth { get; private set; }
        public bool Show { get; set; }
        public TLocation Location { get; set; }
        public TAxisLocation AxisLocation { get; set; }
        public Color BackColor { get; set; }
        public TABorder Border { get; set; }
    }

    // ---- PeLegend, PeConfigure, PeSpecial, PeFont --------------------------------------------

    public sealed class PeLegend
    {
        internal PeLegend()
        {
            SubsetLineTypes = new PeList<LineType>();
            SubsetPointTypes = new PeList<PointType>();
        }

        public bool ContourStyle { get; set; }
        public LegendLocation Location { get; set; }
        public bool SimpleLine { get; set; }
        public bool SimplePoint { get; set; }
        public LegendStyle Style { get; set; }
        public PeList<LineType> SubsetLineTypes { get; private set; }
        public PeList<PointType> SubsetPointTypes { get; private set; }
    }

    public sealed class PeConfigure
    {
        internal PeConfigure()
        {
        }

        public TABorder BorderTypes { get; set; }
        public bool CacheBmp { get; set; }
        public int ImageAdjustBottom { get; set; }
        public int ImageAdjustLeft { get; set; }
        public int ImageAdjustRight { get; set; }
        public bool PrepareImages { get; set; }
        public TextShadows TextShadows { get; set; }
    }

    public sealed class PeSpecial
    {
        internal PeSpecial(int hObject)
        {
            HObject = hObject;
        }

        /// <summary>A handle of this chart, unique in the process and never -1.</summary>
        public int HObject { get; private set; }
    }

    public sealed class PeFont
    {
        internal PeFont()
        {
            Label = new PeFontItem();
            MainTitle = new PeFontItem();
            SubTitle = new PeFontItem();
        }

        public bool Fixed { get; set; }
        public FontSize FontSize { get; set; }
        public int GraphAnnotationTextSize { get; set; }
        public int LineAnnotationTextSize { get; set; }
        public PeFontItem Label { get; private set; }
        public PeFontItem MainTitle { get; private set; }
        public PeFontItem SubTitle { get; private set; }
        public float SizeAxisLabelCntl { get; set; }
        public float SizeGridNumberCntl { get; set; }
        public float SizeLegendCntl { get; set; }
        public float SizeMultiBottomTitleCntl { get; set; }
        public float SizeMultiSubTitleCntl { get; set; }
        public float SizeTitleCntl { get; set; }
    }

    public sealed class PeFontItem
    {
        internal PeFontItem()
        {
        }

        public bool Bold { get; set; }
        public string Font { get; set; }
    }
}
