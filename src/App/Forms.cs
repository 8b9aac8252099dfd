/*
 * Builds the shared application's small dialogs in code: a splash that shows the trial state, an
 * About box with the version, links and logging switch, a support window whose report is gathered
 * on a worker thread, and a licence-key prompt. Every form first calls FormLayout.Dialog and then
 * places its controls through the other FormLayout helpers. Some of those helpers take their
 * widths from the client size that Dialog sets, so they must run after it. The forms read the
 * licence state through Application.VerifyUser and write the user's choices straight into
 * AppDataStorage, whose setters save the file at once. Controls that macro scripts drive are given
 * names so that MacroEngine can find them with Controls.Find.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LicenseService;

namespace BelsaTra.App
{
    /// <summary>
    /// Builds the plain forms of the shared application in code.
    /// </summary>
    static class FormLayout
    {
        /// <summary>
        /// Makes the form a fixed-size dialog centred on its parent, with no minimise or maximise
        /// box and no taskbar entry; forms that want something else, as Splash and Support do,
        /// change the property after this call.
        /// </summary>
        public static void Dialog(Form form, string title, int width, int height)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
            form.ClientSize = new Size(width, height);
        }

        /// <summary>
        /// Sets the control's bounds in client coordinates and its text unless text is null, then
        /// adds it to parent. It returns the same control typed as T, so callers can hook events in
        /// one expression; a null text keeps whatever text the control was built with.
        /// </summary>
        public static T Add<T>(Control parent, T control, int x, int y, int width, int height, string text) where T : Control
        {
            control.Bounds = new Rectangle(x, y, width, height);
            if (text != null)
            {
                control.Text = text;
            }
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// The link is inset by x on both sides, so with x 12 in a 420-wide form it is 396 wide;
        /// the handler captures url and hands it to Process.Start.
        /// </summary>
        public static void Link(Control parent, string url, int x, int y)
        {
            Add(parent, new LinkLabel(), x, y, parent.ClientSize.Width - 2 * x, 20, url).LinkClicked += delegate { Process.Start(url); };
        }

        /// <summary>
        /// Draws the product name in bold 14 point in the parent's font family; like Link, it reads
        /// the parent's client width, so FormLayout.Dialog must have run first.
        /// </summary>
        public static Label Title(Control parent, Application app)
        {
            return Add(parent, new Label { Font = new Font(parent.Font.FontFamily, 14, FontStyle.Bold) }, 12, 12, parent.ClientSize.Width - 24, 30, app.ProductName);
        }

        /// <summary>
        /// Calls VerifyUser each time, so every form that shows this text runs the licence check
        /// again rather than reusing an earlier answer.
        /// </summary>
        public static string Licence(Application app)
        {
            return app.VerifyUser() ? "Licensed." : "Trial version: output carries a watermark until the product is unlocked with Help > Unlock.";
        }
    }

    /// <summary>
    /// Shows the product and its trial state. Continue answers OK; Exit or closing it answers Cancel.
    /// </summary>
    public class Splash : Form
    {
        public delegate void ExitHandler(DialogResult result);

        /// <summary>
        /// Raised after the form has closed, with OK when Continue was pressed and Cancel
        /// otherwise.
        /// </summary>
        public event ExitHandler ExitEvent;

        /// <summary>
        /// Starts as Cancel so that Exit and the close box both report Cancel; only the Continue
        /// handler changes it.
        /// </summary>
        DialogResult result = DialogResult.Cancel;

        public Splash(Application app, Icon icon, string url, string productUrl)
        {
            FormLayout.Dialog(this, app.ProductName, 420, 190);
            // The splash is centred on the screen instead; this must follow the Dialog call, which
            // sets CenterParent.
            StartPosition = FormStartPosition.CenterScreen;
            Icon = icon;
            FormLayout.Title(this, app);
            FormLayout.Add(this, new Label(), 12, 48, 396, 40, FormLayout.Licence(app));
            FormLayout.Link(this, url, 12, 94);
            FormLayout.Link(this, productUrl, 12, 116);
            // The names let macro scripts click these buttons through Controls.Find.
            Button go = FormLayout.Add(this, new Button { Name = "buttonContinue" }, 228, 152, 84, 26, "Continue");
            go.Click += delegate { result = DialogResult.OK; Close(); };
            FormLayout.Add(this, new Button { Name = "buttonExit" }, 324, 152, 84, 26, "Exit").Click += delegate { Close(); };
            AcceptButton = go;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The base call runs first, so FormClosed handlers have already run when ExitEvent
            // reports the result.
            base.OnFormClosed(e);
            if (ExitEvent != null)
            {
                ExitEvent(result);
            }
            // Mono leaves the native window of a main form that was shown disabled disabled when its
            // Enabled turns true again, so the owner's state is handed on to it here.
            Type native = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            // GetType gives null where the Windows Forms assembly has no XplatUI type, and the
            // step is then skipped; the handle check keeps Owner.Handle from creating a window for
            // an owner that has none yet.
            if (native != null && Owner != null && Owner.IsHandleCreated)
            {
                native.GetMethod("EnableWindow", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { Owner.Handle, Owner.Enabled });
            }
        }
    }

    /// <summary>
    /// The product, its version and links, and the logging switch.
    /// </summary>
    public class About : Form
    {
        public About(Application app, Capabilities capabilities, string url, string productUrl, string documentationUrl)
        {
            FormLayout.Dialog(this, "About " + app.ProductName, 420, 240);
            FormLayout.Title(this, app);
            // The assembly version is followed by the name of the build's SolidApplication value,
            // such as ProWord.
            FormLayout.Add(this, new Label(), 12, 44, 396, 20, "Version " + typeof(About).Assembly.GetName().Version + " (" + capabilities.SolidApplication + ")");
            FormLayout.Add(this, new Label(), 12, 66, 396, 36, FormLayout.Licence(app));
            FormLayout.Link(this, url, 12, 104);
            FormLayout.Link(this, productUrl, 12, 126);
            FormLayout.Link(this, documentationUrl, 12, 148);
            // Checked is set in the initializer, before the handler below is attached, so building
            // the form does not write AppData.xml.
            CheckBox logging = FormLayout.Add(this, new CheckBox { Name = "checkBoxLogging", Checked = app.AppData.EnableLogging }, 12, 176, 200, 24, "Enable logging");
            // Each toggle goes through the EnableLogging setter, which saves AppData.xml at once;
            // only the stored flag changes here, and Logging.Instance follows it when
            // UpdateLogging is next called.
            logging.CheckedChanged += delegate { app.AppData.EnableLogging = logging.Checked; };
            // The OK button's DialogResult closes the form when it is shown modally.
            AcceptButton = FormLayout.Add(this, new Button { DialogResult = DialogResult.OK }, 324, 204, 84, 26, "OK");
        }
    }

    /// <summary>
    /// The support text, gathered in the background as soon as the form is made.
    /// </summary>
    public class Support : Form
    {
        readonly TextBox text;
        readonly Thread gather;
        /// <summary>
        /// Written by the gathering thread after SupportText; because it is volatile, a reader that
        /// sees true also sees the finished text.
        /// </summary>
        volatile bool supportLoaded;

        /// <summary>
        /// The ref parameter is copied into a local because a lambda cannot capture a ref
        /// parameter; nothing is ever assigned back to app.
        /// </summary>
        public Support(ref Application app, bool standalone, Capabilities capabilities)
        {
            Application application = app;
            FormLayout.Dialog(this, application.ProductName + " Support", 520, 360);
            // Overrides the false that Dialog set, so a support window opened on its own gets a
            // taskbar entry.
            ShowInTaskbar = standalone;
            // Text is null, so the box stays empty until ShowSupport fills it.
            text = FormLayout.Add(this, new TextBox { Name = "textBoxSupport", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical }, 12, 12, 496, 300, null);
            FormLayout.Add(this, new Button(), 424, 324, 84, 26, "Close").Click += delegate { Close(); };
            gather = new Thread(() => Gather(application, capabilities));
            // A background thread does not keep the process alive if the window is closed before
            // gathering ends.
            gather.IsBackground = true;
            gather.Start();
        }

        public bool SupportLoaded
        {
            get { return supportLoaded; }
        }

        public string SupportText { get; private set; }

        /// <summary>
        /// Runs on the gathering thread and touches no control; it does run the licence check and
        /// read AppData from that thread.
        /// </summary>
        void Gather(Application app, Capabilities capabilities)
        {
            StringBuilder support = new StringBuilder();
            support.AppendLine("Product: " + app.ProductName + " " + typeof(Support).Assembly.GetName().Version + " (" + capabilities.SolidApplication + ")");
            support.AppendLine("Licence: " + (app.VerifyUser() ? "verified" : "trial"));
            support.AppendLine("Operating system: " + Environment.OSVersion);
            support.AppendLine("Runtime: " + Environment.Version + (Type.GetType("Mono.Runtime") != null ? " (Mono)" : string.Empty));
            support.AppendLine("Culture: " + CultureInfo.CurrentCulture.Name + ", user interface: " + CultureInfo.CurrentUICulture.Name);
            support.AppendLine("User folder: " + app.UserPath);
            support.AppendLine("Logging: " + (app.AppData.EnableLogging ? "on" : "off"));
            // Lists each public bool feature by reflection on the abstract type and reads it from
            // the concrete instance, giving lines such as "PDFtoWord: True"; the type check drops
            // the SolidApplication property, which is already printed above.
            foreach (PropertyInfo feature in typeof(Capabilities).GetProperties())
            {
                if (feature.PropertyType == typeof(bool))
                {
                    support.AppendLine(feature.Name + ": " + feature.GetValue(capabilities, null));
                }
            }
            SupportText = support.ToString();
            supportLoaded = true;
        }

        /// <summary>
        /// Join blocks the caller until the report is done, so no SupportLoaded check is needed;
        /// because it then sets the text box, it must be called on the form's UI thread.
        /// </summary>
        public void ShowSupport()
        {
            gather.Join();
            text.Text = SupportText;
        }
    }

    /// <summary>
    /// Takes a licence key and asks the licence server to accept it.
    /// </summary>
    public class UserInput : Form
    {
        public UserInput(Application app)
        {
            FormLayout.Dialog(this, "Unlock " + app.ProductName, 420, 150);
            StartPosition = FormStartPosition.CenterScreen;
            FormLayout.Add(this, new Label(), 12, 12, 396, 20, "Enter your licence key:");
            TextBox key = FormLayout.Add(this, new TextBox { Name = "textBoxKey" }, 12, 36, 396, 24, null);
            Label answer = FormLayout.Add(this, new Label { Name = "labelAnswer", ForeColor = Color.Red }, 12, 66, 396, 40, null);
            Button unlock = FormLayout.Add(this, new Button { Name = "buttonUnlock" }, 232, 114, 84, 26, "Unlock");
            // The key is trimmed before each use, so spaces around a pasted key neither count as
            // input nor reach the licence check.
            unlock.Click += delegate
            {
                string message;
                if (key.Text.Trim().Length == 0)
                {
                    answer.Text = "Please enter a licence key.";
                }
                else if (LicenseServer.Check(app.Product, key.Text.Trim(), out message))
                {
                    // The LicenseKey setter saves AppData.xml at once; setting DialogResult then
                    // closes the modal form with OK.
                    app.AppData.LicenseKey = key.Text.Trim();
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // On a refusal the form stays open and shows, in red, the message that Check
                    // gave back.
                    answer.Text = message;
                }
            };
            AcceptButton = unlock;
            // Cancel closes the form with Cancel and stores nothing; Escape presses it.
            CancelButton = FormLayout.Add(this, new Button { DialogResult = DialogResult.Cancel }, 324, 114, 84, 26, "Cancel");
        }
    }
}
