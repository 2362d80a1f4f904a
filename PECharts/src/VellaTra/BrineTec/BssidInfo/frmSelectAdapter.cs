/*
 * Lets the user pick one adapter from the list given to Prepare, which may hold Rawether
 * BindingName objects or native WlanInterface objects. List box rows are added in the same order
 * as m_aoAdapters, so the selected index maps straight back to the source object. After
 * ShowDialog, the caller uses the GetResult overload for its adapter type. Each overload leaves
 * its ref argument unchanged and returns false unless the dialog ended with OK, a row is selected
 * and the chosen object is of that type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace VellaTra.BrineTec.BssidInfo
{
    /// <summary>
    /// Lists the adapters that Prepare is given (NDIS binding names or native Wi-Fi interfaces);
    /// after OK, GetResult hands back the one chosen.
    /// </summary>
    public class frmSelectAdapter : Form
    {
        private ArrayList m_aoAdapters = new ArrayList();
        private ListBox m_lstAdapters = new ListBox();

        public frmSelectAdapter()
        {
            Text = "Select An 802.11 Adapter";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 200);

            m_lstAdapters.SetBounds(12, 12, 436, 140);
            // A double click sets DialogResult to OK, which closes the modal dialog just as the OK
            // button does.
            m_lstAdapters.DoubleClick += delegate(object sender, EventArgs e) { DialogResult = DialogResult.OK; };
            Controls.Add(m_lstAdapters);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(272, 162, 85, 27);
            Controls.Add(btnOK);

            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(363, 162, 85, 27);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }


        public void Prepare(ArrayList aoAdapters)
        {
            // Keeps the caller's list object itself, and SelectedAdapter later indexes into it by
            // row number.
            m_aoAdapters = aoAdapters;
            m_lstAdapters.Items.Clear();
            foreach (object oAdapter in aoAdapters)
            {
                VellaTra.Rawether.BindingName oBindingName = oAdapter as VellaTra.Rawether.BindingName;
                // A BindingName row shows its InstanceName; any other object shows its ToString
                // text.
                m_lstAdapters.Items.Add(oBindingName != null ? oBindingName.InstanceName : oAdapter.ToString());
            }
            if (m_lstAdapters.Items.Count > 0)
            {
                // Preselects the first row so OK works without a click; an empty list leaves
                // SelectedIndex at -1, and GetResult then returns false.
                m_lstAdapters.SelectedIndex = 0;
            }
        }


        private object SelectedAdapter()
        {
            // The dialog needs to have ended with OK; Cancel or closing the window yields null
            // here.
            if (DialogResult != DialogResult.OK || m_lstAdapters.SelectedIndex < 0)
                return null;
            return m_aoAdapters[m_lstAdapters.SelectedIndex];
        }


        public bool GetResult(ref VellaTra.Rawether.BindingName oBindingName)
        {
            VellaTra.Rawether.BindingName oSelected = SelectedAdapter() as VellaTra.Rawether.BindingName;
            if (oSelected == null)
                return false;
            oBindingName = oSelected;
            return true;
        }


        public bool GetResult(ref NativeWrapper.WlanInterface oWlanInterface)
        {
            NativeWrapper.WlanInterface oSelected = SelectedAdapter() as NativeWrapper.WlanInterface;
            if (oSelected == null)
                return false;
            oWlanInterface = oSelected;
            return true;
        }
    }
}
