/*
 * A base dialog with a fixed-size message label and either a Yes/No pair or a single OK button.
 * Subclasses only pass a title, a text and a button choice to the constructor. Each button's
 * DialogResult closes a modal instance and becomes the value that ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// A small dialog with a message and OK, or Yes / No, buttons. ShowDialog returns the button
    /// pressed. The error and question dialogs of both programs derive from it.
    /// </summary>
    public class frmMessage : Form
    {
        public frmMessage(string strTitle, string strMessage, MessageBoxButtons eButtons)
        {
            Text = strTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);

            Label lblMessage = new Label();
            lblMessage.Text = strMessage;
            lblMessage.SetBounds(15, 15, 390, 85);
            Controls.Add(lblMessage);

            // Any value other than YesNo, such as OKCancel, gets only the OK button.
            if (eButtons == MessageBoxButtons.YesNo)
            {
                Button btnYes = AddButton("&Yes", DialogResult.Yes, 230);
                Button btnNo = AddButton("&No", DialogResult.No, 320);
                // Enter answers Yes and Esc answers No.
                AcceptButton = btnYes;
                CancelButton = btnNo;
            }
            else
            {
                // The lone OK button serves as both the accept and the cancel button, so both
                // Enter and Esc close the dialog with OK.
                AcceptButton = CancelButton = AddButton("OK", DialogResult.OK, 320);
            }
        }


        private Button AddButton(string strText, DialogResult eResult, int iLeft)
        {
            Button btn = new Button();
            btn.Text = strText;
            btn.DialogResult = eResult;
            // All buttons share the row at y = 110, below the label; iLeft spaces them, with 230
            // and 320 used for Yes and No.
            btn.SetBounds(iLeft, 110, 85, 27);
            Controls.Add(btn);
            return btn;
        }
    }


    public class frmErrorNoAdapter : frmMessage
    {
        public frmErrorNoAdapter()
            : base("No 802.11 Adapter", "No usable 802.11 (wireless) network adapter was found on this computer.", MessageBoxButtons.OK)
        {
        }
    }


    public class frmErrorNoAdapter_DemoMode : frmMessage
    {
        /// <summary>
        /// With YesNo, the caller's ShowDialog result tells whether the user accepted demo mode.
        /// </summary>
        public frmErrorNoAdapter_DemoMode()
            : base("No 802.11 Adapter", "No usable 802.11 (wireless) network adapter was found on this computer.\n\n" +
                   "Would you like to run in demo mode, with simulated access points?", MessageBoxButtons.YesNo)
        {
        }
    }


    public class frmError80211a_DemoMode : frmMessage
    {
        public frmError80211a_DemoMode()
            : base("802.11a Adapter", "The selected adapter is using an 802.11a (5 GHz) network, which is not supported.\n\n" +
                   "Would you like to run in demo mode, with simulated access points?", MessageBoxButtons.YesNo)
        {
        }
    }
}
