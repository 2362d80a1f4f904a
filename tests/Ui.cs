using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VellaTra.BrineTec.BssidInfo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs test code on one UI thread named as the programs name theirs ("Thread_MainUI"), pumps
    /// its messages, and answers the programs' dialogs as a user would.
    /// </summary>
    public static class Ui
    {
        private static readonly Queue<Action> s_queue = new Queue<Action>();
        private static Thread s_thread;

        /// <summary>The button that the next question dialogs are answered with.</summary>
        public static DialogResult Answer = DialogResult.Yes;

        public static T Run<T>(Func<T> work)
        {
            lock (s_queue)
            {
                if (s_thread == null)
                {
                    s_thread = new Thread(Loop);
                    s_thread.Name = "Thread_MainUI";
                    s_thread.IsBackground = true;
                    s_thread.SetApartmentState(ApartmentState.STA);
                    s_thread.Start();
                }
            }

            T result = default(T);
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            lock (s_queue)
            {
                s_queue.Enqueue(delegate
                {
                    try { result = work(); }
                    catch (Exception e) { error = e; }
                    done.Set();
                });
            }
            done.WaitOne();
            if (error != null)
                throw new Exception(error.Message, error);
            return result;
        }

        public static void Run(Action work)
        {
            Run(delegate { work(); return 0; });
        }

        private static void Loop()
        {
            System.Windows.Forms.Timer timerAnswer = new System.Windows.Forms.Timer();
            timerAnswer.Interval = 100;
            timerAnswer.Tick += delegate { AnswerDialogs(); };
            timerAnswer.Start();
            while (!Environment.HasShutdownStarted)
            {
                Action work = null;
                lock (s_queue)
                {
                    if (s_queue.Count > 0)
                        work = s_queue.Dequeue();
                }
                if (work != null)
                    work();
                else
                    Pump(10);
            }
        }

        /// <summary>The file name that the next file dialog is answered with (null: cancel).</summary>
        public static string FileName = null;

        /// <summary>The texts of the last message dialog answered.</summary>
        private static string s_strDialogText = "";

        private static void AnswerDialogs()
        {
            foreach (Form form in new List<Form>(OpenForms()))
            {
                if (form.Modal && form is frmSelectAdapter)
                    form.DialogResult = DialogResult.OK;
                else if (form.Modal && form is frmMessage)
                {
                    s_strDialogText = form.Text;
                    foreach (Control control in form.Controls)
                        s_strDialogText += "\n" + control.Text;
                    form.DialogResult = form.AcceptButton == form.CancelButton ? DialogResult.OK : Answer;
                }
                else if (form.Modal && form.GetType().Assembly != typeof(Form).Assembly && form.GetType().Name != "frmReadingDataFile")
                {
                    // Another dialog of the programs': what it shows is kept, and it is closed.
                    s_strDialogText = Texts(form);
                    form.DialogResult = DialogResult.OK;
                }
                else if (form.Modal && form.GetType().Assembly == typeof(Form).Assembly)
                {
                    // A file dialog: the name is typed into its file name box and Open / Save pressed.
                    ComboBox boxName = FindNameBox(form);
                    Button btnAccept = (Button)form.AcceptButton;
                    if (FileName == null || boxName == null || btnAccept == null)
                    {
                        if (boxName == null)
                            s_strDialogText = Texts(form);      // a message box: its caption is kept
                        form.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    boxName.Text = FileName;
                    FileName = null;
                    btnAccept.PerformClick();
                }
            }
        }

        private static string Texts(Control parent)
        {
            string strTexts = parent.Text;
            foreach (Control control in parent.Controls)
                strTexts += "\n" + Texts(control);
            return strTexts;
        }

        private static ComboBox FindNameBox(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                ComboBox box = control as ComboBox;
                if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
                    return box;
                box = FindNameBox(control);
                if (box != null)
                    return box;
            }
            return null;
        }

        /// <summary>Runs a step that shows a message dialog, and gives back what the dialog showed.</summary>
        public static string ShownText(Action step)
        {
            s_strDialogText = "";
            step();
            return s_strDialogText;
        }

        /// <summary>Calls a handler of the form's own, as its menu or control would.</summary>
        public static object Call(object target, string strMethod, params object[] args)
        {
            return target.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static object Field(object target, string strField)
        {
            return target.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        public static void Pump(int iMilliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Application.RaiseIdle(EventArgs.Empty);     // as the message loop does when it runs dry
                Thread.Sleep(5);
            } while (watch.ElapsedMilliseconds < iMilliseconds);
        }

        /// <summary>On the UI thread: pumps messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int iMilliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > iMilliseconds)
                    return false;
                Pump(20);
            }
            return true;
        }

        /// <summary>Clicks the form's menu or toolbar item of that name, as a user would.</summary>
        public static void Click(Form form, string strItemName)
        {
            ToolStripItem item = FindItem(form, strItemName);
            Assert.True(item != null, strItemName);
            item.PerformClick();
        }

        public static ToolStripItem FindItem(Control parent, string strItemName)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                if (strip != null)
                {
                    ToolStripItem item = FindItem(strip.Items, strItemName);
                    if (item != null)
                        return item;
                }
                ToolStripItem inner = FindItem(control, strItemName);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static ToolStripItem FindItem(ToolStripItemCollection items, string strItemName)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == strItemName)
                    return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                {
                    ToolStripItem inner = FindItem(dropDown.DropDownItems, strItemName);
                    if (inner != null)
                        return inner;
                }
            }
            return null;
        }
    }
}
