// Plain stand-in for the Gigasoft ProEssentials chart controls (a renderer that is not rebuilt),
// written from this project's callers. Each chart is a Control whose property groups keep what
// the code sets. It paints a background, the main title and each subset's Y values as a plain
// polyline; ConvPixelToGraph and PngToFile use that same picture. The float arrays handed over
// through Api.PEvset are kept per chart, and the heatmaps' and spectrogram's (2135, 2140, 2900)
// are painted as one coloured cell per point. No axes, legends, contour colour tables, zoom, 3-D,
// dialogs or export are rebuilt.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>
    /// What the four chart controls share: the common property groups, the painting, the
    /// pixel/graph scale, the horizontal scroll bar and the mouse tracking. It is public only
    /// because the public chart classes derive from it; its constructor is internal.
    /// </summary>
    public abstract class PeChartControl : Control
    {
        private static int s_lastHObject;

        private static readonly Dictionary<int, PeChartControl> s_charts = new Dictionary<int, PeChartControl>();

        private static readonly Color[] s_cellColors =
        {
            Color.Black, Color.Blue, Color.Lime, Color.Yellow, Color.Red
        };

        /// <summary>The arrays given to Api.PEvset, by property number.</summary>
        private readonly Dictionary<int, float[]> m_vsetData = new Dictionary<int, float[]>();

        private static readonly Color[] s_defaultSubsetColors =
        {
            Color.FromArgb(0, 198, 255), Color.FromArgb(255, 198, 0), Color.FromArgb(0, 255, 96),
            Color.FromArgb(255, 64, 64), Color.FromArgb(198, 96, 255), Color.FromArgb(255, 255, 255),
            Color.FromArgb(255, 128, 192), Color.FromArgb(128, 255, 255)
        };

        private readonly HScrollBar m_horzScrollBar;

        internal PeChartControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);

            PeData = new PeData();
            PeString = new PeString();
            PeGrid = new PeGrid();
            PeColor = new PeColor();
            PeUserInterface = new PeUserInterface(this);
            PeFunction = new PeFunction(this);
            PeLegend = new PeLegend();
            PeConfigure = new PeConfigure();
            PeSpecial = new PeSpecial(Interlocked.Increment(ref s_lastHObject));
            PeFont = new PeFont();
            lock (s_charts)
            {
                s_charts[PeSpecial.HObject] = this;
            }

            m_horzScrollBar = new HScrollBar();
            m_horzScrollBar.Dock = DockStyle.Bottom;
            m_horzScrollBar.Visible = false;
            m_horzScrollBar.Minimum = 0;
            m_horzScrollBar.Maximum = 0;
            m_horzScrollBar.SmallChange = 1;
            m_horzScrollBar.LargeChange = 1;
            m_horzScrollBar.Scroll += OnHorzScrollBarScroll;
            Controls.Add(m_horzScrollBar);
        }

        public PeData PeData { get; private set; }
        public PeString PeString { get; private set; }
        public PeGrid PeGrid { get; private set; }
        public PeColor PeColor { get; private set; }
        public PeUserInterface PeUserInterface { get; private set; }
        public PeFunction PeFunction { get; private set; }
        public PeLegend PeLegend { get; private set; }
        public PeConfigure PeConfigure { get; private set; }
        public PeSpecial PeSpecial { get; private set; }
        public PeFont PeFont { get; private set; }

        /// <summary>
        /// True where graph X is the 1-based point number (Pego); otherwise X comes from
        /// PeData.X (or PeData.Xii when UsingXDataii is set).
        /// </summary>
        internal virtual bool XIsPointNumber
        {
            get { return false; }
        }

        /// <summary>
        /// The property of the array that places a cell vertically, and of the one that colours it.
        /// A flat chart's Y data (2140) is its vertical position and its Z data (2900) the value.
        /// </summary>
        internal virtual int CellRowProperty
        {
            get { return 2140; }
        }

        internal virtual int CellValueProperty
        {
            get { return 2900; }
        }

        internal static PeChartControl FromHObject(int hObject)
        {
            PeChartControl chart;
            lock (s_charts)
            {
                s_charts.TryGetValue(hObject, out chart);
            }
            return chart;
        }

        /// <summary>Keeps a copy of the first count values, as the chart does with the array it is given.</summary>
        internal void KeepArray(int property, float[] data, int count)
        {
            float[] kept = new float[Math.Max(0, Math.Min(count, data.Length))];
            Array.Copy(data, kept, kept.Length);
            lock (m_vsetData)
            {
                m_vsetData[property] = kept;
            }
            Repaint();
        }

        protected override void Dispose(bool disposing)
        {
            lock (s_charts)
            {
                s_charts.Remove(PeSpecial.HObject);
            }
            base.Dispose(disposing);
        }

        /// <summary>Raises the chart's own PeHorzScroll event, where it has one.</summary>
        internal virtual void RaisePeHorzScroll()
        {
        }

        // ---- repainting ------------------------------------------------------------------

        internal void Repaint()
        {
            if (IsDisposed)
            {
                return;
            }
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Repaint));
                return;
            }
            SyncScrollBar();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics, ClientSize, ScrollBarReserve());
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            PeUserInterface.Cursor.LastMouseMove = e.Location;
            base.OnMouseMove(e);
        }

        /// <summary>Paints background, main title and one polyline per subset into size.</summary>
        internal void Render(Graphics g, Size size, int bottomReserve)
        {
            Rectangle bounds = new Rectangle(Point.Empty, size);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            Color back = PaintBackground(g, bounds);
            Color text = back.GetBrightness() < 0.5f ? Color.White : Color.Black;

            string title = PeString.MainTitle;
            if (!string.IsNullOrEmpty(title))
            {
                using (Brush brush = new SolidBrush(text))
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Center;
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    g.DrawString(title, Font, brush, new RectangleF(0, 4, size.Width, Font.Height + 2), format);
                }
            }

            PeScale scale = ComputeScale(size, bottomReserve);
            RectangleF plot = scale.Plot;
            if (plot.Width < 1 || plot.Height < 1)
            {
                return;
            }
            using (Pen frame = new Pen(Color.FromArgb(128, text)))
            {
                g.DrawRectangle(frame, plot.X, plot.Y, plot.Width, plot.Height);
            }
            PaintCells(g, plot);

            int subsets = Math.Max(0, PeData.Subsets);
            int points = Math.Max(0, PeData.Points);
            if (points == 0)
            {
                return;
            }

            GraphicsState state = g.Save();
            g.SetClip(plot);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            PointF[] line = new PointF[points];
            for (int s = 0; s < subsets; s++)
            {
                for (int p = 0; p < points; p++)
                {
                    line[p] = new PointF(scale.PixelX(PointX(s, p, scale.XIsPointNumber)), scale.PixelY(PeData.Y[s, p]));
                }
                Color color = PeColor.SubsetColors[s];
                if (color.IsEmpty)
                {
                    color = s_defaultSubsetColors[s % s_defaultSubsetColors.Length];
                }
                if (points == 1)
                {
                    using (Brush dot = new SolidBrush(color))
                    {
                        g.FillEllipse(dot, line[0].X - 2, line[0].Y - 2, 4, 4);
                    }
                }
                else
                {
                    using (Pen pen = new Pen(color, 1.5f))
                    {
                        g.DrawLines(pen, line);
                    }
                }
            }
            g.Restore(state);
        }

        /// <summary>
        /// Paints one cell per point kept from Api.PEvset: X (2135) and the row array place it,
        /// the value array colours it, each scaled to its own range. The positions are whole
        /// numbers (columns, sweeps, channels), one cell per step.
        /// </summary>
        private void PaintCells(Graphics g, RectangleF plot)
        {
            float[] xs, rows, values;
            lock (m_vsetData)
            {
                if (!m_vsetData.TryGetValue(2135, out xs) || !m_vsetData.TryGetValue(CellRowProperty, out rows)
                    || !m_vsetData.TryGetValue(CellValueProperty, out values))
                {
                    return;
                }
            }
            int n = Math.Min(xs.Length, Math.Min(rows.Length, values.Length));
            if (n == 0)
            {
                return;
            }
            double xMin, xMax, rowMin, rowMax, valueMin, valueMax;
            ArrayRange(xs, n, out xMin, out xMax);
            ArrayRange(rows, n, out rowMin, out rowMax);
            ArrayRange(values, n, out valueMin, out valueMax);
            float cellWidth = (float)(plot.Width / (xMax - xMin + 1));
            float cellHeight = (float)(plot.Height / (rowMax - rowMin + 1));

            GraphicsState state = g.Save();
            g.SetClip(plot);
            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                for (int i = 0; i < n; i++)
                {
                    brush.Color = CellColor(valueMax > valueMin ? (values[i] - valueMin) / (valueMax - valueMin) : 0);
                    g.FillRectangle(brush, plot.Left + (float)(xs[i] - xMin) * cellWidth,
                        plot.Bottom - (float)(rows[i] - rowMin + 1) * cellHeight, cellWidth, cellHeight);
                }
            }
            g.Restore(state);
        }

        private static void ArrayRange(float[] data, int n, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            for (int i = 0; i < n; i++)
            {
                Widen(data[i], ref min, ref max);
            }
        }

        /// <summary>Black, blue, green, yellow, red for 0 to 1.</summary>
        private static Color CellColor(double t)
        {
            double position = Math.Max(0, Math.Min(1, t)) * (s_cellColors.Length - 1);
            int stop = Math.Min((int)position, s_cellColors.Length - 2);
            double f = position - stop;
            Color from = s_cellColors[stop], to = s_cellColors[stop + 1];
            return Color.FromArgb((int)(from.R + (to.R - from.R) * f), (int)(from.G + (to.G - from.G) * f), (int)(from.B + (to.B - from.B) * f));
        }

        private Color PaintBackground(Graphics g, Rectangle bounds)
        {
            PeColor c = PeColor;
            if (c.BitmapGradientMode && !c.DeskGradientStart.IsEmpty && !c.DeskGradientEnd.IsEmpty)
            {
                using (Brush brush = new LinearGradientBrush(bounds, c.DeskGradientStart, c.DeskGradientEnd, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, bounds);
                }
                return c.DeskGradientStart;
            }
            Color back;
            if (!c.Desk.IsEmpty)
            {
                back = c.Desk;
            }
            else if (c.QuickStyle == QuickStyle.DarkNoBorder)
            {
                back = Color.Black;
            }
            else
            {
                back = BackColor;
            }
            using (Brush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, bounds);
            }
            return back;
        }

        // ---- scale -----------------------------------------------------------------------

        private double PointX(int subset, int point, bool xIsPointNumber)
        {
            if (xIsPointNumber)
            {
                return point + 1;
            }
            return PeData.UsingXDataii ? PeData.Xii[subset, point] : PeData.X[subset, point];
        }

        /// <summary>
        /// The one scale used for painting and for ConvPixelToGraph: X and Y run from the data's
        /// minimum to maximum, replaced at either end by PeGrid.Configure's manual values where
        /// ManualScaleControlX / ManualScaleControlY ask for it.
        /// </summary>
        internal PeScale ComputeScale(Size size, int bottomReserve)
        {
            int titleHeight = string.IsNullOrEmpty(PeString.MainTitle) ? 8 : Font.Height + 10;
            RectangleF plot = new RectangleF(8, titleHeight,
                Math.Max(1, size.Width - 16), Math.Max(1, size.Height - titleHeight - 8 - bottomReserve));

            int subsets = Math.Max(0, PeData.Subsets);
            int points = Math.Max(0, PeData.Points);

            bool xIsPointNumber = XIsPointNumber;
            double xMin = double.MaxValue, xMax = double.MinValue;
            double yMin = double.MaxValue, yMax = double.MinValue;
            if (!xIsPointNumber)
            {
                for (int s = 0; s < subsets; s++)
                {
                    for (int p = 0; p < points; p++)
                    {
                        Widen(PointX(s, p, false), ref xMin, ref xMax);
                    }
                }
                // X data that is all alike (e.g. never set) is drawn by point number instead.
                xIsPointNumber = !(xMax > xMin);
            }
            if (xIsPointNumber)
            {
                xMin = 1;
                xMax = points;
            }
            for (int s = 0; s < subsets; s++)
            {
                for (int p = 0; p < points; p++)
                {
                    Widen(PeData.Y[s, p], ref yMin, ref yMax);
                }
            }

            PeGridConfigure manual = PeGrid.Configure;
            ApplyManual(manual.ManualScaleControlX, manual.ManualMinX, manual.ManualMaxX, ref xMin, ref xMax);
            ApplyManual(manual.ManualScaleControlY, manual.ManualMinY, manual.ManualMaxY, ref yMin, ref yMax);
            FixRange(ref xMin, ref xMax);
            FixRange(ref yMin, ref yMax);

            return new PeScale(plot, xMin, xMax, yMin, yMax, xIsPointNumber);
        }

        private static void Widen(double value, ref double min, ref double max)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return;
            }
            if (value < min)
            {
                min = value;
            }
            if (value > max)
            {
                max = value;
            }
        }

        private static void ApplyManual(ManualScaleControl control, double manualMin, double manualMax, ref double min, ref double max)
        {
            if (control == ManualScaleControl.Min || control == ManualScaleControl.MinMax)
            {
                min = manualMin;
            }
            if (control == ManualScaleControl.Max || control == ManualScaleControl.MinMax)
            {
                max = manualMax;
            }
        }

        private static void FixRange(ref double min, ref double max)
        {
            bool minOk = !double.IsNaN(min) && !double.IsInfinity(min) && min != double.MaxValue;
            bool maxOk = !double.IsNaN(max) && !double.IsInfinity(max) && max != double.MinValue;
            if (!minOk && !maxOk)
            {
                min = 0;
                max = 1;
            }
            else if (!minOk)
            {
                min = max - 1;
            }
            else if (!maxOk)
            {
                max = min + 1;
            }
            if (!(max > min))
            {
                double middle = min;
                min = middle - 0.5;
                max = middle + 0.5;
            }
        }

        // ---- horizontal scroll bar -------------------------------------------------------

        internal int ScrollBarReserve()
        {
            return m_horzScrollBar.Visible ? m_horzScrollBar.Height : 0;
        }

        /// <summary>Shows or hides the bar per Scrollbar.HorzScrollBar / PointsToGraph and moves it to HorzScrollPos.</summary>
        internal void SyncScrollBar()
        {
            if (IsDisposed)
            {
                return;
            }
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(SyncScrollBar));
                return;
            }
            PeUserInterfaceScrollbar bar = PeUserInterface.Scrollbar;
            int max = Math.Max(0, PeData.Points - 1);
            if (m_horzScrollBar.Maximum != max)
            {
                m_horzScrollBar.Value = Math.Min(m_horzScrollBar.Value, max);
                m_horzScrollBar.Maximum = max;
            }
            m_horzScrollBar.Value = Math.Max(0, Math.Min(bar.HorzScrollPos, max));
            // Also shown where the chart is set to graph fewer points than it holds.
            bool bShow = bar.HorzScrollBar || (bar.PointsToGraph > 0 && bar.PointsToGraph < PeData.Points);
            if (m_horzScrollBar.Visible != bShow)
            {
                m_horzScrollBar.Visible = bShow;
                Invalidate();
            }
        }

        private void OnHorzScrollBarScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            PeUserInterfaceScrollbar bar = PeUserInterface.Scrollbar;
            if (e.NewValue == bar.HorzScrollPos)
            {
                return;
            }
            bar.SetHorzScrollPosFromBar(e.NewValue);
            RaisePeHorzScroll();
            Invalidate();
        }
    }

    /// <summary>Scatter chart (X and Y data per point).</summary>
    public class Pesgo : PeChartControl
    {
        public delegate void HorzScrollEventHandler(object sender, EventArg.ScrollEventArgs e);

        public Pesgo()
        {
            PePlot = new PePlot<SGraphPlottingMethod>();
            PeAnnotation = new PeAnnotation<SGraphTALocation, SGraphTAAxisLocation>();
        }

        public PePlot<SGraphPlottingMethod> PePlot { get; private set; }
        public PeAnnotation<SGraphTALocation, SGraphTAAxisLocation> PeAnnotation { get; private set; }

        /// <summary>Raised when the user moves the horizontal scroll bar.</summary>
        public event HorzScrollEventHandler PeHorzScroll;

        internal override void RaisePeHorzScroll()
        {
            HorzScrollEventHandler handler = PeHorzScroll;
            if (handler != null)
            {
                handler(this, new EventArg.ScrollEventArgs());
            }
        }
    }

    /// <summary>Graph chart: Y data per point, X is the 1-based point number.</summary>
    public class Pego : PeChartControl
    {
        public delegate void HorzScrollEventHandler(object sender, EventArg.ScrollEventArgs e);

        public Pego()
        {
            PePlot = new PePlot<GraphPlottingMethod>();
            PeAnnotation = new PeAnnotation<GraphTALocation, GraphTAAxisLocation>();
        }

        public PePlot<GraphPlottingMethod> PePlot { get; private set; }
        public PeAnnotation<GraphTALocation, GraphTAAxisLocation> PeAnnotation { get; private set; }

        /// <summary>Raised when the user moves the horizontal scroll bar.</summary>
        public event HorzScrollEventHandler PeHorzScroll;

        internal override bool XIsPointNumber
        {
            get { return true; }
        }

        internal override void RaisePeHorzScroll()
        {
            HorzScrollEventHandler handler = PeHorzScroll;
            if (handler != null)
            {
                handler(this, new EventArg.ScrollEventArgs());
            }
        }
    }

    /// <summary>3-D chart; this stand-in paints its Y data as lines like the others, and its PEvset
    /// data seen from above: Z (2900) places a cell, the height Y (2140) colours it.</summary>
    public class Pe3do : PeChartControl
    {
        internal override int CellRowProperty
        {
            get { return 2900; }
        }

        internal override int CellValueProperty
        {
            get { return 2140; }
        }

        public Pe3do()
        {
            PePlot = new PePlot<ThreeDGraphPlottingMethod>();
            PeAnnotation = new PeAnnotation();
        }

        public PePlot<ThreeDGraphPlottingMethod> PePlot { get; private set; }
        public PeAnnotation PeAnnotation { get; private set; }
    }

    /// <summary>Pie chart; named by PeCommon, painted like the others.</summary>
    public class Pepco : PeChartControl
    {
        public Pepco()
        {
            PePlot = new PePlot();
        }

        public PePlot PePlot { get; private set; }
    }

    /// <summary>The low-level calls. PEvset keeps a float array for the chart it names; the other
    /// data it is given (appended timecourse points, a time label) and PElaunchexport do nothing.</summary>
    public static class Api
    {
        public static void PEvset(int hObject, int property, object data, int count)
        {
            PeChartControl chart = PeChartControl.FromHObject(hObject);
            float[] values = data as float[];
            if (chart != null && values != null)
            {
                chart.KeepArray(property, values, count);
            }
        }

        public static void PElaunchexport(int hObject)
        {
        }
    }

    /// <summary>Maps between graph values and pixels of the plot area.</summary>
    internal sealed class PeScale
    {
        private const double PixelLimit = 1e6;

        internal PeScale(RectangleF plot, double xMin, double xMax, double yMin, double yMax, bool xIsPointNumber)
        {
            Plot = plot;
            XMin = xMin;
            XMax = xMax;
            YMin = yMin;
            YMax = yMax;
            XIsPointNumber = xIsPointNumber;
        }

        internal RectangleF Plot { get; private set; }
        internal double XMin { get; private set; }
        internal double XMax { get; private set; }
        internal double YMin { get; private set; }
        internal double YMax { get; private set; }
        internal bool XIsPointNumber { get; private set; }

        internal float PixelX(double x)
        {
            return Clamp(Plot.Left + (x - XMin) / (XMax - XMin) * Plot.Width);
        }

        internal float PixelY(double y)
        {
            return Clamp(Plot.Bottom - (y - YMin) / (YMax - YMin) * Plot.Height);
        }

        internal double GraphX(double pixelX)
        {
            return XMin + (pixelX - Plot.Left) / Plot.Width * (XMax - XMin);
        }

        internal double GraphY(double pixelY)
        {
            return YMin + (Plot.Bottom - pixelY) / Plot.Height * (YMax - YMin);
        }

        private static float Clamp(double pixel)
        {
            if (double.IsNaN(pixel))
            {
                return 0;
            }
            return (float)Math.Max(-PixelLimit, Math.Min(PixelLimit, pixel));
        }
    }
}

namespace Gigasoft.ProEssentials.EventArg
{
    /// <summary>Passed with PeHorzScroll; the handlers read the new position from the chart.</summary>
    public class ScrollEventArgs : EventArgs
    {
    }
}
