/*
 * Three color tables for WinForms tool and menu strips, each overriding a few
 * ProfessionalColorTable properties so that a ToolStripProfessionalRenderer paints fixed colors
 * instead of the defaults. Helper.ToolStrip_ChangeColors, ToolStrip_NormalColors and
 * ToolStrip_DarkColors each build one of these tables and give it to new renderers for a ToolStrip
 * and a MenuStrip. Properties that are not overridden fall through to the base table, so any
 * element other than the listed gradients, borders and separators keeps its stock color.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PECharts
{
    /// <summary>
    /// Multicolor scheme: the tool strip gradient runs through three distinct colors and the menu
    /// strip gradient through two warm ones, while the tool strip border and the separators are
    /// left to the base table.
    /// </summary>
    class CustomProfessionalColors : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.BlueViolet;
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.CadetBlue;
            }
        }


        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.CornflowerBlue;
            }
        }

        public override Color MenuStripGradientBegin
        {
            get
            {
                return Color.Salmon;
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return Color.OrangeRed;
            }
        }
    }

    /// <summary>
    /// Flat light scheme: every gradient stop and the tool strip border share one color, so the
    /// strips render as a solid band with no visible edge.
    /// </summary>
    class CustomProfessionalColors_Normal : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.LightSteelBlue;
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.LightSteelBlue;
            }
        }


        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.LightSteelBlue;
            }
        }

        public override Color ToolStripBorder
        {
            get
            {
                return Color.LightSteelBlue;
            }
        }

        public override Color MenuStripGradientBegin
        {
            get
            {
                return Color.LightSteelBlue;
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return Color.LightSteelBlue;
            }
        }

        /// <summary>
        /// Transparent separators, used here and in the dark table, hide the separator lines that
        /// the professional renderer draws between items.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                return Color.Transparent;
            }
        }
        
        public override Color SeparatorLight
        {
            get
            {
                return Color.Transparent;
            }
        }
    }

    /// <summary>
    /// Flat dark scheme that mirrors the light one with black fills; ToolStrip_DarkColors pairs it
    /// with white text so the items stay readable.
    /// </summary>
    class CustomProfessionalColors_Dark : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.Black;
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.Black;
            }
        }


        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.Black;
            }
        }

        public override Color ToolStripBorder
        {
            get
            {
                return Color.Black;
            }
        }

        public override Color MenuStripGradientBegin
        {
            get
            {
                return Color.Black;
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return Color.Black;
            }
        }

        public override Color SeparatorDark
        {
            get
            {
                return Color.Transparent;
            }
        }

        public override Color SeparatorLight
        {
            get
            {
                return Color.Transparent;
            }
        }
    }
}
