using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BelsaTra.App
{
    /// <summary>
    /// Runs a .sdam script against the current form, a step a line: "Name" clicks the control, menu
    /// item or tool button of that name, and "Name=text" types the text into a control and leaves
    /// it, so its checks run. Blank lines and lines starting with ';' are skipped. Each step is
    /// posted behind the work the one before posted, and waits while the form is disabled.
    /// </summary>
    public class MacroEngine
    {
        static readonly MacroEngine instance = new MacroEngine();
        Form currentForm;
        string[] lines;
        int next;
        bool autoExecStarted;

        public static bool IsActive { get; set; }

        /// <summary>
        /// The script that starts when the attached form is first shown.
        /// </summary>
        public static string AutoExec { get; set; }

        public static MacroEngine Instance
        {
            get { return instance; }
        }

        public void SetCurrentForm(Form form)
        {
            currentForm = form;
        }

        internal void StartAutoExec()
        {
            if (AutoExec != null && !autoExecStarted)
            {
                autoExecStarted = true;
                lines = File.ReadAllLines(AutoExec);
                next = 0;
                currentForm.BeginInvoke(new MethodInvoker(Step));
            }
        }

        void Step()
        {
            if (lines == null)
            {
                return;
            }
            if (!currentForm.Enabled)
            {
                Timer wait = new Timer { Interval = 100 };
                wait.Tick += delegate { wait.Dispose(); Step(); };
                wait.Start();
                return;
            }
            while (next < lines.Length)
            {
                string line = lines[next++].Trim();
                if (line.Length > 0 && !line.StartsWith(";"))
                {
                    if (Execute(line))
                    {
                        currentForm.BeginInvoke(new MethodInvoker(Step));
                    }
                    else
                    {
                        lines = null;
                        MessageBox.Show(currentForm, string.Format("The macro stopped at line {0}: \"{1}\" was not found.", next, line),
                            Application.Instance.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
            }
            lines = null;
        }

        bool Execute(string line)
        {
            int equals = line.IndexOf('=');
            string name = (equals < 0 ? line : line.Substring(0, equals)).Trim();
            Control[] controls = currentForm.Controls.Find(name, true);
            if (controls.Length > 0 && equals >= 0)
            {
                controls[0].Text = line.Substring(equals + 1);
                Raise(controls[0], "OnValidating", new CancelEventArgs());
                Raise(controls[0], "OnValidated", EventArgs.Empty);
            }
            else if (controls.Length > 0 && controls[0] is TabPage)
            {
                ((TabControl)controls[0].Parent).SelectedTab = (TabPage)controls[0];
            }
            else if (controls.Length > 0)
            {
                Raise(controls[0], "OnClick", EventArgs.Empty);
            }
            else
            {
                ToolStripItem item = equals < 0 ? FindItem(currentForm, name) : null;
                if (item == null)
                {
                    return false;
                }
                item.PerformClick();
            }
            return true;
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        static ToolStripItem FindItem(Control parent, string name)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                ToolStripItem[] items = strip != null ? strip.Items.Find(name, true) : new ToolStripItem[0];
                ToolStripItem item = items.Length > 0 ? items[0] : FindItem(control, name);
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// While a script still runs, asks whether to stop it.
        /// </summary>
        public void OfferExit()
        {
            if (lines != null && MessageBox.Show("A macro is still running. Stop it?", Application.Instance.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                lines = null;
            }
        }
    }

    public static class MacroForm
    {
        /// <summary>
        /// In macro mode, makes the form the one the scripts run against and starts the AutoExec
        /// script when it is first shown.
        /// </summary>
        public static void Attach(Form form)
        {
            if (MacroEngine.IsActive)
            {
                MacroEngine.Instance.SetCurrentForm(form);
                form.Shown += delegate { MacroEngine.Instance.StartAutoExec(); };
            }
        }
    }
}
