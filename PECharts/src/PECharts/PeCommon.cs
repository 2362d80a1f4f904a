/*
 * Wraps one ProEssentials chart control of one of four kinds (Pesgo, Pego, Pe3do or Pepco) and
 * gives it a shared look and behaviour. Each constructor stores its control in the matching field,
 * leaves the other three null and runs Initialize_I. Every instance method then branches on
 * whichever field is set and writes that kind's library properties, doing less or nothing for
 * kinds whose branch is empty. SetDesk and SetQuickStyle both write QuickStyle and
 * BitmapGradientMode, so whichever of them runs last decides those two settings. The static
 * members take a control as an argument: they convert between pixel and chart coordinates and lay
 * out labelled channel lines as graph annotations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace PECharts
{
	/// <summary>
	/// The wrapped control is the only state. If a constructor is handed null, all four fields stay
	/// null, and every instance method passes through all its branches without changing anything.
	/// </summary>
	public class PeCommon
	{
        /// <summary>
        /// Annotation type codes that DrawChannelLines writes into PeAnnotation.Graph.Type. The
        /// caller's iLineThickness argument goes into the same property, so the line constants
        /// below are values of the kind that argument takes.
        /// </summary>
        public const int PEGAT_ARROW_W = 98;
        public const int PEGAT_THICKSOLIDLINE = 44;
        public const int PEGAT_EXTRATHICKSOLID = 89;
        public const int PEGAT_LINECONTINUE = 45;
        public const int PEGAT_ARROW_E = 94;
        public const int PEGAT_THINSOLIDLINE = 38;
        public const int PEGAT_MEDIUMSOLIDLINE = 43;

        //
        // Generally, plotted data points are scaled to best fit between
        // the minimum and maximum values within the data set.
        //
        // If you wish to override this behavior, and set the minimum
        // and maximum values explicitly, you can use one of these flags.
        //
		public enum AxisScalingMode
		{
			Manual = 101,  // No automatic scaling.  NOT USED YET.
			FixedMax = 102, // Use automatically determined MINIMUM, and override MAX setting with fixed value.
			FixedMin = 103, // Use automatically determined MAXIMUM, and override MIN setting with fixed value.
			FixedMinMax = 104 // Override automatic MIN, MAX calculations with fixed MIN and MAX values.
		};

        /// <summary>
        /// Input to SetQuickStyle. Both members apply the DarkNoBorder quick style; they differ
        /// only in grid lines and long Y ticks, on the controls whose branch writes a grid.
        /// </summary>
        public enum BackgroundStyle
        {
            Chart112 = 101,  // black background with grid lines
            SimpleBars = 102
        };

        /// <summary>
        /// Input to SetUserInterfaceAllow. The members start at 101, so a default ZoomMode value of
        /// 0 matches no case and leaves the zoom and maximization settings as they were.
        /// </summary>
        public enum ZoomMode
        {
            AllowROI = 101,
            AllowFullScreenZoom = 102,
            AllowNone = 103
        };

		/// <summary>
		/// At most one of these four fields is non-null for the object's lifetime. Each constructor
		/// sets one field and clears the rest, and no method reassigns any of them, so the order of
		/// the if/else chains below never changes which branch runs.
		/// </summary>
		private Pesgo m_pesgo;  // custom control
		private Pego m_pego;  // custom control
		private Pe3do m_pe3do;  // custom control
        private Pepco m_pepco;  // custom control

        /// <summary>
        /// All four constructors follow the same steps: store the control, null the other fields,
        /// then call Initialize_I. That call must come last because Initialize_I chooses its branch
        /// from the field just set.
        /// </summary>
        public PeCommon( Gigasoft.ProEssentials.Pesgo pesgo )
		{
			m_pesgo = pesgo;
			m_pego = null;
            m_pe3do = null;
            m_pepco = null;
			Initialize_I();
		}
		public PeCommon(Gigasoft.ProEssentials.Pego pego)
		{
			m_pesgo = null;
			m_pego = pego;
            m_pe3do = null;
            m_pepco = null;
			Initialize_I();
		}
		public PeCommon(Gigasoft.ProEssentials.Pe3do pe3do)
		{
			m_pesgo = null;
			m_pego = null;
            m_pe3do = pe3do;
            m_pepco = null;
			Initialize_I();
		}
        public PeCommon(Gigasoft.ProEssentials.Pepco pepco)
        {
            m_pesgo = null;
            m_pego = null;
            m_pe3do = null;
            m_pepco = pepco;
            Initialize_I();
        }

		/// <summary>
		/// Defaults applied once per wrapper. The three graph kinds get prepared, cached images,
		/// annotations with menu control, and an annotation text size of 120. Pesgo and Pego also
		/// get data shadows, and only Pesgo gets random-point export. The Pepco branch sets just
		/// image caching and data shadows.
		/// </summary>
		private void Initialize_I()
		{
            if (m_pesgo != null)
            {
                m_pesgo.PeConfigure.PrepareImages = true;
                m_pesgo.PeConfigure.CacheBmp = true;
                m_pesgo.PeAnnotation.Show = true;  // allows annotations.
                m_pesgo.PeUserInterface.Dialog.RandomPointsToExport = true;
                m_pesgo.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.Shadows;
                m_pesgo.PeUserInterface.Menu.AnnotationControl = true;
                m_pesgo.PeAnnotation.Show = true;
                m_pesgo.PeFont.GraphAnnotationTextSize = 120;
            }
            else if (m_pe3do != null)
            {
                m_pe3do.PeConfigure.PrepareImages = true;
                m_pe3do.PeConfigure.CacheBmp = true;
                m_pe3do.PeAnnotation.Show = true;  // allows annotations.
                m_pe3do.PeUserInterface.Menu.AnnotationControl = true;
                m_pe3do.PeAnnotation.Show = true;
                m_pe3do.PeFont.GraphAnnotationTextSize = 120;
            }
            else if (m_pego != null)
            {
                m_pego.PeConfigure.PrepareImages = true;
                m_pego.PeConfigure.CacheBmp = true;
                m_pego.PeAnnotation.Show = true;  // allows annotations.
                m_pego.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.Shadows;
                m_pego.PeUserInterface.Menu.AnnotationControl = true;
                m_pego.PeAnnotation.Show = true;
                m_pego.PeFont.GraphAnnotationTextSize = 120;
            }
            else if (m_pepco != null)
            {
                m_pepco.PeConfigure.PrepareImages = true;
                m_pepco.PeConfigure.CacheBmp = true;
                m_pepco.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.Shadows;
            }
		}

		/// <summary>
		/// Allows or forbids bar plotting. When bars are allowed, gradient level 8 is set, and on a
		/// Pego stacked data is allowed and the plotting method is switched to Bar, which changes
		/// what a Pego currently draws. Line shadows are turned on for Pesgo and Pego in both
		/// cases. Pe3do and Pepco are not changed either way.
		/// </summary>
		public void PlotOptions(bool bAllowBarGraphs)
		{
            if (m_pesgo != null)
            {
                // Custom...
                if (false == bAllowBarGraphs)
                {
                    m_pesgo.PePlot.Allow.Bar = false;
                }
                else
                {
                    m_pesgo.PePlot.Allow.Bar = true;
                    // GradientBars is written only when bars are allowed. Turning bars off leaves
                    // the last GradientBars value in place.
                    m_pesgo.PePlot.Option.GradientBars = 8;
                } // *** ENDIF ***
                m_pesgo.PePlot.Option.LineShadows = true;
            }
            else if (m_pe3do != null)
            {
                // Returning here and falling out of the branch have the same effect, because
                // nothing follows the if/else chain.
                if (false == bAllowBarGraphs)
                {
                    // skip for time being.  Nothing allows 3d bar graphs right now.
                    return;
                }
            }
            else if (m_pego != null)
            {
                // Custom...
                if (false == bAllowBarGraphs)
                {
                    // Turning bars off also forbids stacked data but does not change
                    // PePlot.Method, so a Pego already set to Bar keeps that method.
                    m_pego.PePlot.Allow.Bar = false;
                    m_pego.PePlot.Allow.StackedData = false;
                }
                else
                {
                    m_pego.PePlot.Allow.Bar = true;
                    m_pego.PePlot.Allow.StackedData = true;
                    m_pego.PePlot.Option.GradientBars = 8;
                    // Only Pego has its method forced. A Pesgo keeps whatever plotting method it
                    // had, with bars merely allowed.
                    m_pego.PePlot.Method = GraphPlottingMethod.Bar;
                } // *** ENDIF ***
                m_pego.PePlot.Option.LineShadows = true;
            }
            else if (m_pepco != null)
            {
                // Custom...
				// skipping for time being.
            } // *** ENDIF ***
		}

		/// <summary>
		/// The three graph kinds get the same settings: Arial titles, a 1.1 scale on the title,
		/// subtitle and bottom-title controls, a medium overall font, fixed labels, non-bold text,
		/// white X and Y axes and no text shadows. Pepco gets only the text-shadow setting.
		/// </summary>
		public void SetFonts()
		{
            if (m_pesgo != null)
            {
                // Custom...
                m_pesgo.PeFont.MainTitle.Font = "Arial";
                m_pesgo.PeFont.SubTitle.Font = "Arial";
                m_pesgo.PeFont.SizeTitleCntl = 1.1f;
                m_pesgo.PeFont.SizeMultiSubTitleCntl = 1.1f;
                m_pesgo.PeFont.SizeMultiBottomTitleCntl = 1.1f;
                // if data, labels, or legend exceed limits about drawing areas
                m_pesgo.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Medium;
                // the font to display the labels in
                m_pesgo.PeFont.Fixed = true;   // fixed version is way better in this case...
                m_pesgo.PeFont.MainTitle.Bold = false;
                m_pesgo.PeFont.SubTitle.Bold = false;
                m_pesgo.PeFont.Label.Bold = false;  // otherwise it will look crappy.
                // Axis colours are written unconditionally, so any axis colour a caller set before
                // this call is replaced with white.
                m_pesgo.PeColor.XAxis = System.Drawing.Color.White;
                m_pesgo.PeColor.YAxis = System.Drawing.Color.White;
                m_pesgo.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.NoShadows;
            }
            else if (m_pe3do != null)
            {
                // Custom...
                m_pe3do.PeFont.MainTitle.Font = "Arial";
                m_pe3do.PeFont.SubTitle.Font = "Arial";
                m_pe3do.PeFont.SizeTitleCntl = 1.1f;
                m_pe3do.PeFont.SizeMultiSubTitleCntl = 1.1f;
                m_pe3do.PeFont.SizeMultiBottomTitleCntl = 1.1f;
                // if data, labels, or legend exceed limits about drawing areas
                m_pe3do.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Medium;
                // the font to display the labels in
                m_pe3do.PeFont.Fixed = true;   // fixed version is way better in this case...
                m_pe3do.PeFont.MainTitle.Bold = false;
                m_pe3do.PeFont.SubTitle.Bold = false;
                m_pe3do.PeFont.Label.Bold = false;  // otherwise it will look crappy.
                m_pe3do.PeColor.XAxis = System.Drawing.Color.White;
                m_pe3do.PeColor.YAxis = System.Drawing.Color.White;
                m_pe3do.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.NoShadows;
            }
            else if (m_pego != null)
            {
                // Custom...
                m_pego.PeFont.MainTitle.Font = "Arial";
                m_pego.PeFont.SubTitle.Font = "Arial";
                m_pego.PeFont.SizeTitleCntl = 1.1f;
                m_pego.PeFont.SizeMultiSubTitleCntl = 1.1f;
                m_pego.PeFont.SizeMultiBottomTitleCntl = 1.1f;
                // if data, labels, or legend exceed limits about drawing areas
                m_pego.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Medium;
                // the font to display the labels in
                m_pego.PeFont.Fixed = true;   // fixed version is way better in this case...
                m_pego.PeFont.MainTitle.Bold = false;
                m_pego.PeFont.SubTitle.Bold = false;
                m_pego.PeFont.Label.Bold = false;  // otherwise it will look crappy.
                m_pego.PeColor.XAxis = System.Drawing.Color.White;
                m_pego.PeColor.YAxis = System.Drawing.Color.White;
                m_pego.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.NoShadows;
            }
            else if (m_pepco != null)
            {
                // Custom...
                // ignoring this for time being.
                m_pepco.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.NoShadows;
            } // *** ENDIF ***
		}
		
		/// <summary>
		/// Gives the control's desk a vertical gradient between the two colours. QuickStyle is
		/// reset to NoStyle and the solid Desk colour to Color.Empty before the gradient ends are
		/// written. SetQuickStyle later sets BitmapGradientMode back to false and picks
		/// DarkNoBorder, so calling it after this method replaces these settings, and calling this
		/// method after it restores NoStyle.
		/// </summary>
		public void SetDesk(System.Drawing.Color clrStartGradient, System.Drawing.Color clrEndGradient)
		{
            if (m_pesgo != null)
            {
                // Custom...
                m_pesgo.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.NoStyle;
                m_pesgo.PeColor.BitmapGradientMode = true;
                m_pesgo.PeColor.Desk = System.Drawing.Color.Empty;
                m_pesgo.PeColor.DeskGradientStart = clrStartGradient;
                m_pesgo.PeColor.DeskGradientEnd = clrEndGradient;
                m_pesgo.PeColor.DeskGradientStyle = Gigasoft.ProEssentials.Enums.GradientStyle.Vertical;
            }
            else if (m_pe3do != null)
            {
                // Custom...
                m_pe3do.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.NoStyle;
                m_pe3do.PeColor.BitmapGradientMode = true;
                m_pe3do.PeColor.Desk = System.Drawing.Color.Empty;
                m_pe3do.PeColor.DeskGradientStart = clrStartGradient;
                m_pe3do.PeColor.DeskGradientEnd = clrEndGradient;
                m_pe3do.PeColor.DeskGradientStyle = Gigasoft.ProEssentials.Enums.GradientStyle.Vertical;
            }
            else if (m_pego != null)
            {
                // Custom...
                m_pego.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.NoStyle;
                m_pego.PeColor.BitmapGradientMode = true;
                m_pego.PeColor.Desk = System.Drawing.Color.Empty;
                m_pego.PeColor.DeskGradientStart = clrStartGradient;
                m_pego.PeColor.DeskGradientEnd = clrEndGradient;
                m_pego.PeColor.DeskGradientStyle = Gigasoft.ProEssentials.Enums.GradientStyle.Vertical;
            }
            else if (m_pepco != null)
            {
                // Custom...
                m_pepco.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.NoStyle;
                m_pepco.PeColor.BitmapGradientMode = true;
                m_pepco.PeColor.Desk = System.Drawing.Color.Empty;
                m_pepco.PeColor.DeskGradientStart = clrStartGradient;
                m_pepco.PeColor.DeskGradientEnd = clrEndGradient;
                m_pepco.PeColor.DeskGradientStyle = Gigasoft.ProEssentials.Enums.GradientStyle.Vertical;
            } // *** ENDIF ***
		}

		/// <summary>
		/// Both styles apply DarkNoBorder with bitmap gradients off. Chart112 draws grid lines on
		/// both axes with long Y ticks. SimpleBars draws only Y-axis grid lines and turns long
		/// ticks off. Pepco gets only the colour part, and any other enum value matches no case and
		/// changes nothing.
		/// </summary>
		public void SetQuickStyle(BackgroundStyle eWhichChartStyle)
		{
			switch (eWhichChartStyle)
			{
				case BackgroundStyle.Chart112:
                    if (m_pesgo != null)
                    {
                        m_pesgo.PeColor.BitmapGradientMode = false;
                        m_pesgo.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                        m_pesgo.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.Both;
                        m_pesgo.PeGrid.Option.YAxisLongTicks = true;
                    }
                    else if (m_pe3do != null)
                    {
                        m_pe3do.PeColor.BitmapGradientMode = false;
                        m_pe3do.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                        m_pe3do.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.Both;
                        m_pe3do.PeGrid.Option.YAxisLongTicks = true;
                    }
                    else if (m_pego != null)
                    {
                        m_pego.PeColor.BitmapGradientMode = false;
                        m_pego.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                        m_pego.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.Both;
                        m_pego.PeGrid.Option.YAxisLongTicks = true;
                    }
                    else  if (m_pepco != null)
                    {
                        m_pepco.PeColor.BitmapGradientMode = false;
                        m_pepco.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                    } // *** ENDIF ***
					break;
				case BackgroundStyle.SimpleBars:
                    if (m_pesgo != null)
                    {
                        m_pesgo.PeColor.BitmapGradientMode = false;
                        m_pesgo.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                        m_pesgo.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.YAxis;
                        m_pesgo.PeGrid.Option.YAxisLongTicks = false;
                    }
                    else if (m_pe3do != null)
                    {
                        m_pe3do.PeColor.BitmapGradientMode = false;
                        m_pe3do.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                        m_pe3do.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.YAxis;
                        m_pe3do.PeGrid.Option.YAxisLongTicks = false;
                    }
                    else if (m_pego != null)
                    {
                        m_pego.PeColor.BitmapGradientMode = false;
                        m_pego.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                        m_pego.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.YAxis;
                        m_pego.PeGrid.Option.YAxisLongTicks = false;
                    }
                    else if (m_pepco != null)
                    {
                        m_pepco.PeColor.BitmapGradientMode = false;
                        m_pepco.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.DarkNoBorder;
                    } // *** ENDIF ***
					break;
			 }
		}

		/// <summary>
		/// Sets Y-axis manual scaling for Pesgo, Pe3do or Pego. Min writes only ManualMinY and Max
		/// only ManualMaxY, leaving the other stored bound at its earlier value. Both range checks
		/// run before the mode is looked at, so even a request for None is dropped when they fail.
		/// </summary>
		public void SetYScalingMode(
			ManualScaleControl eScaleControl,
			double dMin, double dMax)
		{
			// Example: dMin 0 and dMax 0.5 returns here unchanged, so no manual range lying
			// entirely below 1, such as 0.1 to 0.9, can be set through this method.
			if (dMax < 1.0)
			{
				return;
			} // *** ENDIF ***
			if (dMin >= dMax)
			{	// the second, new range is within the first range.
				return;		// and the scaling doesnt really need changed.
							// and it will keep the axis from flapping up and down costing time to plot.
			} // *** ENDIF ***
            if (m_pesgo != null)
            {
                // Values outside the four named cases fall through the switch and leave the Y
                // scaling as it was.
                switch (eScaleControl)
                {
                    case ManualScaleControl.None:
                        // None only switches the mode off. ManualMinY and ManualMaxY keep whatever
                        // values they held.
                        m_pesgo.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
                        break;
                    case ManualScaleControl.Min:
                        m_pesgo.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
                        m_pesgo.PeGrid.Configure.ManualMinY = dMin;
                        break;
                    case ManualScaleControl.Max:
                        m_pesgo.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Max;
                        m_pesgo.PeGrid.Configure.ManualMaxY = dMax;
                        break;
                    case ManualScaleControl.MinMax:
                        m_pesgo.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                        m_pesgo.PeGrid.Configure.ManualMinY = dMin;
                        m_pesgo.PeGrid.Configure.ManualMaxY = dMax;
                        break;
                } // *** SWEND ***
            }
            else if (m_pe3do != null)
            {
                switch (eScaleControl)
                {
                    case ManualScaleControl.None:
                        m_pe3do.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
                        break;
                    case ManualScaleControl.Min:
                        m_pe3do.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
                        m_pe3do.PeGrid.Configure.ManualMinY = dMin;
                        break;
                    case ManualScaleControl.Max:
                        m_pe3do.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Max;
                        m_pe3do.PeGrid.Configure.ManualMaxY = dMax;
                        break;
                    case ManualScaleControl.MinMax:
                        m_pe3do.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                        m_pe3do.PeGrid.Configure.ManualMinY = dMin;
                        m_pe3do.PeGrid.Configure.ManualMaxY = dMax;
                        break;
                } // *** SWEND ***
            }
            else if (m_pego != null)
            {
                switch (eScaleControl)
                {
                    case ManualScaleControl.None:
                        m_pego.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
                        break;
                    case ManualScaleControl.Min:
                        m_pego.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
                        m_pego.PeGrid.Configure.ManualMinY = dMin;
                        break;
                    case ManualScaleControl.Max:
                        m_pego.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Max;
                        m_pego.PeGrid.Configure.ManualMaxY = dMax;
                        break;
                    case ManualScaleControl.MinMax:
                        m_pego.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                        m_pego.PeGrid.Configure.ManualMinY = dMin;
                        m_pego.PeGrid.Configure.ManualMaxY = dMax;
                        break;
                } // *** SWEND ***
            }
            else if (m_pepco != null)
            {
                // not supported yet.
                switch (eScaleControl)
                {
                    // Every case for Pepco is empty, so for that kind the call has no effect
                    // beyond the two early range checks.
                    case ManualScaleControl.None:
						// not supported yet
                        break;
                    case ManualScaleControl.Min:
						// not supported yet
                        break;
                    case ManualScaleControl.Max:
						// not supported yet
                        break;
                    case ManualScaleControl.MinMax:
						// not supported yet
                        break;
                } // *** SWEND ***
            } // *** ENDIF ***
		}

		/// <summary>
		/// Sets X-axis manual scaling, then rewrites the data itself. For Pesgo and Pe3do, every
		/// point of every subset gets an evenly spaced X starting at dMin and a Y of 0, so existing
		/// Y values are lost. Unlike SetYScalingMode, this method has no range check. Pego and
		/// Pepco are left unchanged.
		/// </summary>
		public void SetXScalingMode(
			ManualScaleControl eScaleControl,
			double dMin, double dMax)
		{
            if (m_pesgo != null)
            {
                // This is kind of nasty but needs to be done...
                // We are trying to set a *non-randomized* chart to a specific xaxis scale.
                // Therefore we need to set the x values of the data.
                // We've already selected nofile sequential data mode while plotting,
                // so this really is random non-changing stuff.  So it is safe to change it.
                double dPieceSize = (dMax - dMin) / m_pesgo.PeData.Points;
                // The step does not depend on eScaleControl, so even None goes on to rewrite every
                // X and Y in the loops below.
                switch (eScaleControl)
                {
                    case ManualScaleControl.None:
                        m_pesgo.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.None;
                        break;
                    case ManualScaleControl.Min:
                        m_pesgo.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Min;
                        m_pesgo.PeGrid.Configure.ManualMinX = dMin;
                        break;
                    case ManualScaleControl.Max:
                        m_pesgo.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Max;
                        m_pesgo.PeGrid.Configure.ManualMaxX = dMax;
                        break;
                    case ManualScaleControl.MinMax:
                        m_pesgo.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
                        m_pesgo.PeGrid.Configure.ManualMinX = dMin;
                        m_pesgo.PeGrid.Configure.ManualMaxX = dMax;
                        break;
                } // *** SWEND ***
                // This is kind of nasty but needs to be done...
                // We are trying to set a *non-randomized* chart to a specific xaxis scale.
                // Therefore we need to set the x values of the data.
                // We've already selected nofile sequential data mode while plotting,
                // so this really is random non-changing stuff.  So it is safe to change it.
                int iS = 0, iP = 0;
                // The loops use the control's current Subsets and Points counts, so only data
                // slots that already exist are rewritten. The step above was computed from the
                // same Points value.
                for (iS = 0; iS < m_pesgo.PeData.Subsets; iS++)
                {
                    // Each pass writes X = dMin + step × iP, then sets Y to zero for the same
                    // slot.
                    for (iP = 0; iP < m_pesgo.PeData.Points; iP++)
                    {
                        // Assume the new values are already saved to the data stream.
                        // Now we need to force the x axis scale and the correct y values.
                        m_pesgo.PeData.X[iS, iP] = (float)(dMin + (dPieceSize
                            * iP));
                        // iP = 0: x = min.
                        // iP = MAXPOINTS-1: x = max!
                        // Assume we are linear and that the x axis is displayed
                        // per the x min and max values given above.
                        // Scale the y values back to where they were at startup.
                        m_pesgo.PeData.Y[iS, iP] = (float)0.00;
                        // Best guess...
                        // Really we actually need to hold on to the initial y
                        // values that were created when all this was started
                        // and assign them back into here.
                    } // *** NEXT iP ***
                } // *** NEXT iS ***
            }
            else if (m_pe3do != null)
            {
                // Uses the same even spacing and Y reset as the Pesgo branch, based on the Pe3do
                // point count.
                double dPieceSize = (dMax - dMin) / m_pe3do.PeData.Points;
                switch (eScaleControl)
                {
                    case ManualScaleControl.None:
                        m_pe3do.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.None;
                        break;
                    case ManualScaleControl.Min:
                        m_pe3do.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Min;
                        m_pe3do.PeGrid.Configure.ManualMinX = dMin;
                        break;
                    case ManualScaleControl.Max:
                        m_pe3do.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Max;
                        m_pe3do.PeGrid.Configure.ManualMaxX = dMax;
                        break;
                    case ManualScaleControl.MinMax:
                        m_pe3do.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
                        m_pe3do.PeGrid.Configure.ManualMinX = dMin;
                        m_pe3do.PeGrid.Configure.ManualMaxX = dMax;
                        break;
                } // *** SWEND ***
                int iS = 0, iP = 0;
                for (iS = 0; iS < m_pe3do.PeData.Subsets; iS++)
                {
                    for (iP = 0; iP < m_pe3do.PeData.Points; iP++)
                    {
                        m_pe3do.PeData.X[iS, iP] = (float)(dMin + (dPieceSize * iP));
                        // Y is cleared here too, so Pe3do data also loses its previous Y values.
                        m_pe3do.PeData.Y[iS, iP] = (float)0.00;
                    } // *** NEXT iP ***
                } // *** NEXT iS ***
            }
            else if (m_pego != null)
            {
                // not yet implemented
            }
            else if (m_pepco != null)
            {
                // not yet implemented
            } // *** ENDIF ***
		}

		/// <summary>
		/// Turns cursor prompt tracking on or off at eLocation. Only Pesgo and Pego are affected;
		/// the other two branches are empty.
		/// </summary>
		public void SetCursorPrompting(bool bEnabled, CursorPromptLocation eLocation)
		{
            if (m_pesgo != null)
            {
                m_pesgo.PeUserInterface.Cursor.PromptTracking = bEnabled;
                // PromptStyle is fixed to XYValues whether prompting is being enabled or disabled.
                m_pesgo.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues;
                m_pesgo.PeUserInterface.Cursor.PromptLocation = eLocation;
            }
            else if (m_pe3do != null)
            {
                // not yet implemented
            }
            else if (m_pego != null)
            {
                m_pego.PeUserInterface.Cursor.PromptTracking = bEnabled;
                m_pego.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues;
                m_pego.PeUserInterface.Cursor.PromptLocation = eLocation;
            }
            else if (m_pepco != null)
            {
                // not yet implemented.
            } // *** ENDIF ***
		}

		/// <summary>
		/// Applies eLegendStyle to Pesgo, Pego and Pepco, and turns on SimplePoint and SimpleLine
		/// legends for all four kinds. The Pe3do branch never reads eLegendStyle, so its legend
		/// style stays as it was.
		/// </summary>
		public void SetLegendStyle(LegendStyle eLegendStyle)
		{
            if (m_pesgo != null)
            {
                m_pesgo.PeLegend.Style = eLegendStyle;
                m_pesgo.PeLegend.SimplePoint = true;    // else single point subsets wont have legends.
                m_pesgo.PeLegend.SimpleLine = true;     // good for stock style charts
            }
            else if (m_pe3do != null)
            {
                m_pe3do.PeLegend.SimplePoint = true;    // else single point subsets wont have legends.
                m_pe3do.PeLegend.SimpleLine = true;
            }
            else if (m_pego != null)
            {
                m_pego.PeLegend.Style = eLegendStyle;
                m_pego.PeLegend.SimplePoint = true;    // else single point subsets wont have legends.
                m_pego.PeLegend.SimpleLine = true;     // good for stock style charts
            }
            else if (m_pepco != null)
            {
                m_pepco.PeLegend.Style = eLegendStyle;
                m_pepco.PeLegend.SimplePoint = true;    // else single point subsets wont have legends.
                m_pepco.PeLegend.SimpleLine = true;     // good for stock style charts
            } // *** ENDIF ***
		}

        /// <summary>
        /// Gives every kind the full user interface and exporting, but turns off the focal
        /// rectangle, the popup menu, customization and the style dialog. It then sets
        /// maximization, plus zooming for Pesgo and Pego, from eZoomMode. Pesgo and Pego also lose
        /// coordinate prompting and the axis and subset dialogs.
        /// </summary>
        public void SetUserInterfaceAllow( ZoomMode eZoomMode )
        {
            if (m_pesgo != null)
            {
                // Custom...
                m_pesgo.PeUserInterface.Allow.CoordinatePrompting = false;
                m_pesgo.PeUserInterface.Allow.Exporting = true;
                m_pesgo.PeUserInterface.Allow.UserInterface = Gigasoft.ProEssentials.Enums.AllowUserInterface.All;
                m_pesgo.PeUserInterface.Dialog.Axis = false;
                m_pesgo.PeUserInterface.Dialog.Style = false;
                m_pesgo.PeUserInterface.Dialog.Subsets = false;
                m_pesgo.PeUserInterface.Allow.FocalRect = false;
                m_pesgo.PeUserInterface.Allow.Popup = false;
                m_pesgo.PeUserInterface.Allow.Customization = false;
                // Each case writes both Maximization and Zooming, so changing mode replaces the
                // previous mode's values for those two, but not the ROI style settings or
                // ScrollingHorzZoom.
                switch (eZoomMode)
                {
                    case ZoomMode.AllowNone:
                        m_pesgo.PeUserInterface.Allow.Maximization = false;
                        m_pesgo.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.None;
                        break;
                    case ZoomMode.AllowFullScreenZoom:
                        m_pesgo.PeUserInterface.Allow.Maximization = true;
                        m_pesgo.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.None;
                        // Only the Pesgo branch sets ScrollingHorzZoom, and no other case resets
                        // it, so once set it stays on after switching to another mode.
                        m_pesgo.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                        break;
                    // ROI mode allows zooming both horizontally and vertically through the Rect
                    // interface only, drawn with the Ro2Not style, with maximization off.
                    case ZoomMode.AllowROI:
                        m_pesgo.PeUserInterface.Allow.Maximization = false;
                        m_pesgo.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.HorzAndVert;
                        m_pesgo.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.Ro2Not;
                        m_pesgo.PeUserInterface.Allow.ZoomInterfaceOnly = Gigasoft.ProEssentials.Enums.ZoomInterfaceOnly.Rect;
                        break;
                } // *** SWEND ***
            }
            else if (m_pe3do != null)
            {
                // Custom...
                m_pe3do.PeUserInterface.Allow.Exporting = true;
                m_pe3do.PeUserInterface.Allow.UserInterface = Gigasoft.ProEssentials.Enums.AllowUserInterface.All;
                m_pe3do.PeUserInterface.Dialog.Style = false;
                m_pe3do.PeUserInterface.Allow.FocalRect = false;
                m_pe3do.PeUserInterface.Allow.Popup = false;
                m_pe3do.PeUserInterface.Allow.Customization = false;
                // No Zooming value is written for Pe3do, so AllowROI and AllowNone give the same
                // result here.
                switch (eZoomMode)
                {
                    case ZoomMode.AllowNone:
                        m_pe3do.PeUserInterface.Allow.Maximization = false;
                        break;
                    case ZoomMode.AllowFullScreenZoom:
                        m_pe3do.PeUserInterface.Allow.Maximization = true;
                        break;
                    case ZoomMode.AllowROI:
                        m_pe3do.PeUserInterface.Allow.Maximization = false;
                        break;
                } // *** SWEND ***
            }
            else if (m_pego != null)
            {
                // Custom...
                m_pego.PeUserInterface.Allow.CoordinatePrompting = false;
                m_pego.PeUserInterface.Allow.Exporting = true;
                m_pego.PeUserInterface.Allow.UserInterface = Gigasoft.ProEssentials.Enums.AllowUserInterface.All;
                m_pego.PeUserInterface.Dialog.Axis = false;
                m_pego.PeUserInterface.Dialog.Style = false;
                m_pego.PeUserInterface.Dialog.Subsets = false;
                m_pego.PeUserInterface.Allow.FocalRect = false;
                m_pego.PeUserInterface.Allow.Popup = false;
                m_pego.PeUserInterface.Allow.Customization = false;
                switch (eZoomMode)
                {
                    case ZoomMode.AllowNone:
                        m_pego.PeUserInterface.Allow.Maximization = false;
                        m_pego.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.None;
                        break;
                    case ZoomMode.AllowFullScreenZoom:
                        m_pego.PeUserInterface.Allow.Maximization = true;
                        m_pego.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.None;
                        break;
                    case ZoomMode.AllowROI:
                        m_pego.PeUserInterface.Allow.Maximization = false;
                        m_pego.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.HorzAndVert;
                        m_pego.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.Ro2Not;
                        m_pego.PeUserInterface.Allow.ZoomInterfaceOnly = Gigasoft.ProEssentials.Enums.ZoomInterfaceOnly.Rect;
                        break;
                } // *** SWEND ***
            }
            else if (m_pepco != null)
            {
                // Custom...
                m_pepco.PeUserInterface.Allow.Exporting = true;
                m_pepco.PeUserInterface.Allow.UserInterface = Gigasoft.ProEssentials.Enums.AllowUserInterface.All;
                m_pepco.PeUserInterface.Dialog.Style = false;
                m_pepco.PeUserInterface.Allow.FocalRect = false;
                m_pepco.PeUserInterface.Allow.Popup = false;
                m_pepco.PeUserInterface.Allow.Customization = false;
                // As with Pe3do, only Maximization varies for Pepco, so AllowROI behaves like
                // AllowNone.
                switch (eZoomMode)
                {
                    case ZoomMode.AllowNone:
                        m_pepco.PeUserInterface.Allow.Maximization = false;
                        break;
                    case ZoomMode.AllowFullScreenZoom:
                        m_pepco.PeUserInterface.Allow.Maximization = true;
                        break;
                    case ZoomMode.AllowROI:
                        m_pepco.PeUserInterface.Allow.Maximization = false;
                        break;
                } // *** SWEND ***
            } // *** ENDIF ***
        }

        /// <summary>
        /// Converts a pixel position on a Pego into chart X and Y through ConvPixelToGraph, using
        /// subset 0. The final false selects the pixel-to-graph direction, the opposite of the true
        /// passed by ConvertCoordinates_GraphToPixel.
        /// </summary>
        public static void ConvertCoordinates_PixelToGraph(
            Gigasoft.ProEssentials.Pego pego,
			System.Drawing.Point mousePt, 
			ref double fChartXPos, ref double fChartYPos)
		{
			// The outputs are zeroed first, so each call starts them at 0 whatever the caller
			// passed in.
			fChartXPos = 0;
			fChartYPos = 0;
			int nSubsetNumber = 0;
			// The Point's X and Y are copied into locals because ConvPixelToGraph takes ref ints,
			// and C# properties cannot be passed by ref.
			int iMouseX = mousePt.X;
			int iMouseY = mousePt.Y;
			pego.PeFunction.ConvPixelToGraph(ref nSubsetNumber, 
				ref iMouseX, 
				ref iMouseY, 
				ref fChartXPos, 
				ref fChartYPos, 
				false, false, false);
		}
		/// <summary>
		/// Converts chart coordinates to a pixel point on a Pego, calling the same ConvPixelToGraph
		/// with the final flag true. The pixel ref arguments start as the chart values truncated
		/// toward zero (12.7 becomes 12, -3.9 becomes -3), and whatever the call leaves in them is
		/// copied into mousePt.
		/// </summary>
		public static void ConvertCoordinates_GraphToPixel(
            Gigasoft.ProEssentials.Pego pego,
			ref System.Drawing.Point mousePt, 
			double fChartXPos, double fChartYPos)
		{
			int nSubsetNumber = 0;
			int iMouseX = (int)fChartXPos;
			int iMouseY = (int)fChartYPos;
			// A hidden Pego returns before the conversion, so the caller gets its own point back
			// unchanged.
			if (false == pego.Visible)
			{
				return;
			} // *** ENDIF ***
			pego.PeFunction.ConvPixelToGraph(ref nSubsetNumber, 
				ref iMouseX, 
				ref iMouseY, 
				ref fChartXPos, 
				ref fChartYPos, 
				false, false, true);	// graph to pixel.  true = TRUE
			// mousePt is a ref to a struct, so these writes change the caller's Point directly.
			mousePt.X = iMouseX;
			mousePt.Y = iMouseY;
		}

        /// <summary>
        /// Pesgo version of the pixel-to-graph conversion, with the same steps as the Pego version
        /// above.
        /// </summary>
        public static void ConvertCoordinates_PixelToGraph(
            Gigasoft.ProEssentials.Pesgo pesgo,
			System.Drawing.Point mousePt, 
			ref double fChartXPos, ref double fChartYPos)
		{
            fChartXPos = 0;
            fChartYPos = 0;
            int nSubsetNumber = 0;
            int iMouseX = mousePt.X;
            int iMouseY = mousePt.Y;
            pesgo.PeFunction.ConvPixelToGraph(ref nSubsetNumber,
                ref iMouseX,
                ref iMouseY,
                ref fChartXPos,
                ref fChartYPos,
                false, false, false);
		}
		/// <summary>
		/// Pesgo version of graph-to-pixel. Unlike the Pego version, it has no visibility check and
		/// always calls the conversion.
		/// </summary>
		public static void ConvertCoordinates_GraphToPixel(
            Gigasoft.ProEssentials.Pesgo pesgo,
			ref System.Drawing.Point mousePt, 
			double fChartXPos, double fChartYPos)
		{
            int nSubsetNumber = 0;
            int iMouseX = (int)fChartXPos;
            int iMouseY = (int)fChartYPos;
            pesgo.PeFunction.ConvPixelToGraph(ref nSubsetNumber,
                ref iMouseX,
                ref iMouseY,
                ref fChartXPos,
                ref fChartYPos,
                false, false, true);	// graph to pixel.  true = TRUE
            mousePt.X = iMouseX;
            mousePt.Y = iMouseY;
        }

        /// <summary>
        /// Builds, for each channel, a horizontal line between a PEGAT_ARROW_W entry and a
        /// PEGAT_ARROW_E entry, with a "Ch n" label above its middle. Each channel uses five
        /// consecutive annotation ids starting at iBeginAnnotationId: channel n uses ids
        /// iBeginAnnotationId + 5n through iBeginAnnotationId + 5n + 4, and any annotation already
        /// in that block is overwritten.
        /// </summary>
        public static void DrawChannelLines(Gigasoft.ProEssentials.Pesgo pesg,
            float dXMin, float dXMax, float dYMin, float dYMax,
            int iBeginAnnotationId, System.Drawing.Color oColor, int iLineThickness)
        {
            int iId = 0;    // annotation number.
            // All lines have the same X length, and each channel starts one offset further right.
            // Example with dXMin 0 and dXMax 72: the length is about 22 and the offset about 5, so
            // channel 0 spans 0 to 22 and channel 10 spans 50 to about 72, ending at roughly
            // dXMax.
            float fBeginX = (dXMax - dXMin) * 0.30555555f;   // length of each channel line in x
            float fBeginXOffset_Deltas = (dXMax - dXMin) * 0.06944445f;   // offsets across x used below.
            // The Y range is split into 11 rows. Example with dYMin 0 and dYMax 11: each row is 1,
            // so channels 0 to 5 sit at Y 1 to 6, and channels 6 to 10 step back down at 5.5, 4.5,
            // 3.5, 2.5 and 1.5, between the earlier rows.
            float fRowSizeInY = (dYMax - dYMin) / 11.0f;
            float fSortOfAssumedX = 0.0f;   // used to step along x axis in offsets listed above
            float fSortOfAssumedLength = 0.0f;   // end of each line in x
            float fSortOfAssumedY = 0.0f;   // calculated y off of index in spectrum...
            float fChannelLabelPlacement = 0.0f;   // center of the line in x
            float fChannelLabelPlacement2 = 0.0f;   // just above the line in y

            // Annotations are switched on for the whole control, so this call alone is enough to
            // make the new entries show.
            pesg.PeAnnotation.Show = true;
            pesg.PeAnnotation.Graph.TextSize = 100;
            iId = iBeginAnnotationId;

            // The loop bound comes from ChannelHeatmap.NCHANNELS, but the switch below places only
            // indexes 0 to 10.
            for (int nCh = 0; nCh < ChannelHeatmap.NCHANNELS; nCh++)
            {
                fSortOfAssumedX = dXMin + nCh * fBeginXOffset_Deltas;
                fSortOfAssumedLength = fSortOfAssumedX + fBeginX;
                switch (nCh)
                {
                    case 0:
                        fSortOfAssumedY = dYMin + 1 * fRowSizeInY;
                        break;
                    case 1:
                        fSortOfAssumedY = dYMin + 2 * fRowSizeInY;
                        break;
                    case 2:
                        fSortOfAssumedY = dYMin + 3 * fRowSizeInY;
                        break;
                    case 3:
                        fSortOfAssumedY = dYMin + 4 * fRowSizeInY;
                        break;
                    case 4:
                        fSortOfAssumedY = dYMin + 5 * fRowSizeInY;
                        break;
                    case 5:
                        fSortOfAssumedY = dYMin + 6 * fRowSizeInY;
                        break;
                    case 6:
                        fSortOfAssumedY = dYMin + (float)5.5 * fRowSizeInY;
                        break;
                    case 7:
                        fSortOfAssumedY = dYMin + (float)4.5 * fRowSizeInY;
                        break;
                    case 8:
                        fSortOfAssumedY = dYMin + (float)3.5 * fRowSizeInY;
                        break;
                    case 9:
                        fSortOfAssumedY = dYMin + (float)2.5 * fRowSizeInY;
                        break;
                    case 10:
                        fSortOfAssumedY = dYMin + (float)1.5 * fRowSizeInY;
                        break;
                    // Returning rather than breaking ends the whole method. Channels already
                    // written keep their annotations, and no annotations are written for this or
                    // any later channel.
                    default:
                        return;
                } // *** SWEND ***

                // First entry of the channel: the PEGAT_ARROW_W entry at the line's start point.
                pesg.PeAnnotation.Graph.X[iId] = fSortOfAssumedX;
                pesg.PeAnnotation.Graph.Y[iId] = fSortOfAssumedY;
                pesg.PeAnnotation.Graph.Type[iId] = PEGAT_ARROW_W;
                pesg.PeAnnotation.Graph.Color[iId] = oColor;
                pesg.PeAnnotation.Graph.X[iId] = fSortOfAssumedX;
                // Text is set to empty on each of the first four entries, replacing any text those
                // ids held from earlier use.
                pesg.PeAnnotation.Graph.Text[iId] = "";
                iId++;
                // Second entry: the caller's iLineThickness as the type, at the same start point.
                // The PEGAT_LINECONTINUE entry with the next id carries it to the end point.
                pesg.PeAnnotation.Graph.X[iId] = fSortOfAssumedX;
                pesg.PeAnnotation.Graph.Y[iId] = fSortOfAssumedY;
                pesg.PeAnnotation.Graph.Type[iId] = iLineThickness;
                pesg.PeAnnotation.Graph.Color[iId] = oColor;
                pesg.PeAnnotation.Graph.X[iId] = fSortOfAssumedX;
                pesg.PeAnnotation.Graph.Text[iId] = "";
                iId++;
                // Third entry: the end point at fSortOfAssumedLength with the same Y, so the line
                // is horizontal.
                pesg.PeAnnotation.Graph.X[iId] = fSortOfAssumedLength;
                pesg.PeAnnotation.Graph.Y[iId] = fSortOfAssumedY;
                pesg.PeAnnotation.Graph.Type[iId] = PEGAT_LINECONTINUE;
                pesg.PeAnnotation.Graph.Color[iId] = oColor;
                pesg.PeAnnotation.Graph.Text[iId] = "";
                iId++;
                // Fourth entry: the PEGAT_ARROW_E entry at the end point.
                pesg.PeAnnotation.Graph.X[iId] = fSortOfAssumedLength;
                pesg.PeAnnotation.Graph.Y[iId] = fSortOfAssumedY;
                pesg.PeAnnotation.Graph.Type[iId] = PEGAT_ARROW_E;
                pesg.PeAnnotation.Graph.Color[iId] = oColor;
                pesg.PeAnnotation.Graph.Text[iId] = "";
                iId++;
                // The label goes at the line's midpoint in X and 1/50 of the Y range above it.
                // With the 0-to-72 and 0-to-11 example, channel 0's label sits at X 11, Y 1.22.
                fChannelLabelPlacement = fSortOfAssumedX + ((fSortOfAssumedLength - fSortOfAssumedX) / 2);
                fChannelLabelPlacement2 = fSortOfAssumedY + ((dYMax - dYMin) / (float)50.0);
                // Labels are numbered from 1, so index 0 shows as "Ch 1". No Type is written for
                // this fifth entry, so it keeps whatever type that id already had.
                String sChannelLabel = "Ch " + (nCh + 1);
                pesg.PeAnnotation.Graph.X[iId] = fChannelLabelPlacement;
                pesg.PeAnnotation.Graph.Y[iId] = fChannelLabelPlacement2;
                pesg.PeAnnotation.Graph.Color[iId] = oColor;
                pesg.PeAnnotation.Graph.Text[iId] = sChannelLabel;
                // After the loop, iId is one past the last id used. It is not returned, so the
                // next free id after a full run is iBeginAnnotationId + 5 × the number of channels
                // drawn.
                iId++;
            }
        }
    }
}
