/*
 * Maps the heatmap's scaling factor onto an integer track bar in tenths. The constructor reads
 * HeatmapSliderScalingFactor, and ShowScale echoes the slider value as a factor with one decimal.
 * Only the OK click writes the factor back to the ChannelHeatmap, so Cancel leaves the heatmap as
 * it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Rescale Heatmap...: a slider for the heatmap's scaling factor (0.1 to 5.0). OK applies it;
    /// the player, whose heatmap shows a recorded file, redraws it at once, while the scanner's
    /// heatmap takes it with the next scan.
    /// </summary>
    public class frmHeatmapScale : Form
    {
        private PECharts.ChannelHeatmap m_oHeatmap;
        private TrackBar m_trackScale = new TrackBar();
        private Label m_lblScale = new Label();

        public frmHeatmapScale(PECharts.ChannelHeatmap oHeatmap)
        {
            m_oHeatmap = oHeatmap;

            Text = "Rescale Heatmap";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 130);

            m_trackScale.SetBounds(12, 12, 336, 45);
            m_trackScale.Minimum = 1;
            m_trackScale.Maximum = 50;
            m_trackScale.TickFrequency = 5;
            // Multiplies the factor by 10, rounds it and clamps it to the bar's 1–50 range; for
            // example, 1.25 gives 12.5, which Math.Round turns into 12 (half to even), and 7.0
            // gives 70, which is clamped to 50.
            m_trackScale.Value = Math.Max(1, Math.Min(50, (int)Math.Round(oHeatmap.HeatmapSliderScalingFactor * 10)));
            m_trackScale.ValueChanged += delegate(object sender, EventArgs e) { ShowScale(); };
            Controls.Add(m_trackScale);

            m_lblScale.SetBounds(12, 62, 336, 20);
            Controls.Add(m_lblScale);
            ShowScale();

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(172, 92, 85, 27);
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnOK);

            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(263, 92, 85, 27);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }


        private void ShowScale()
        {
            // A slider value of 12 shows as "1.2".
            m_lblScale.Text = "Scaling factor: " + (m_trackScale.Value / 10.0f).ToString("0.0");
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            // The button's DialogResult closes the dialog once this handler returns.
            m_oHeatmap.HeatmapSliderScalingFactor = m_trackScale.Value / 10.0f;
            // For any program other than NetSurveyor, redraws at once over (NCHANNELS + 1) ×
            // POINTS_PER_CHANNEL points.
            if (PECharts.PEChartGlobals.ThisApp != PECharts.WhichAppIsThis.NetSurveyor)
            {
                m_oHeatmap.UpdateData((PECharts.ChannelHeatmap.NCHANNELS + 1) * PECharts.ChannelHeatmap.POINTS_PER_CHANNEL, PECharts.ContourData.RescaleDataFile);
            }
        }
    }
}
