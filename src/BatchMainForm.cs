/*
 * Drives batch jobs: the user picks one of five process types, sets source, output and error
 * folders and per-type options, then runs or pauses a ProcessQueue that works on them. Two fields
 * carry the open job. processModel is the definition that is saved to and loaded from a file, and
 * processQueue is the runner built on that model; both are null when no job is open. Nearly every
 * menu, toolbar and button handler posts a Do* method with BeginInvoke; that method changes the
 * model and then calls UpdateUI, which rebuilds the title, tabs, option panels and run buttons
 * from the model. Each way of starting or opening a job runs the same order: OfferSave,
 * WaitForStop(true), a new model and queue, UpdateUI, then MacroEngine.SetCurrentForm. The result
 * of the folder checks is cached in FoldersWereValidated, and any edit to a folder text clears it.
 */
using BelsaTra.App;
using BelsaTra.App.Options;
using SolidFramework;
using SolidFramework.Converters.Plumbing;
using SolidFramework.Forms;
using SolidFramework.Imaging;
using SolidFramework.Plumbing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BelsaTra.Program
{
    public partial class BatchMainForm : Form
    {
        /// <summary>
        /// Application singleton, assigned partway through the constructor. Used for logging
        /// settings, the product name and the support and about dialogs.
        /// </summary>
        private BelsaTra.App.Application app;
        /// <summary>
        /// Feature flags for this build. PDFtoText and PDFtoWord decide which Process-tab buttons
        /// are shown and which saved job types DoOpen refuses.
        /// </summary>
        private Capabilities capabilities;
        /// <summary>
        /// UI language code captured in BatchMainForm_Load. ShowOptions compares it with the stored
        /// code to detect a language change that needs a restart.
        /// </summary>
        private string myLanguage;
        /// <summary>
        /// The open job. Null means no job, and UpdateUI then shows only the Process tab and
        /// disables Save, Save As and Close.
        /// </summary>
        private ProcessModel processModel;
        /// <summary>
        /// Runner for processModel, always created together with it. WaitForStop(true) closes it
        /// and sets it to null; WaitForStop(false) only stops it so Play can reuse it.
        /// </summary>
        private ProcessQueue processQueue;
        /// <summary>
        /// Last folder-check result shown to the user. UpdateUI resets it to false and recomputes
        /// it only when a model exists, and tabControl1_DrawItem paints the Folders tab red while
        /// it is false.
        /// </summary>
        private bool foldersValidated;

        #region Form inits
        /// <summary>
        /// Startup order matters: show the splash and keep this form disabled, build Capabilities
        /// and import the license before InitializeComponent, fill the combos, restore the window
        /// placement, set up logging, handle a job file given on the command line, hide features
        /// that are not owned, and finally refresh everything through UpdateUI.
        /// </summary>
        public BatchMainForm(string[] args)
        {
            MacroForm.Attach(this);

            // Disable the form until the splash form is finished
            Enabled = false;

            // The splash gets the application instance, the icon and a product page address built
            // from the product name.
            BelsaTra.App.Splash splashScreen = new BelsaTra.App.Splash(BelsaTra.App.Application.Instance, Properties.Resource.appicon,
                "www.vendor.example",
                "http://www.vendor.example/products.htm?product=" + BelsaTra.App.Application.Instance.Product);
            // The splash is shown modeless and owned by this form. ExitEvent is hooked before
            // Show, and the splash's result later decides between enabling this form and exiting.
            splashScreen.Owner = this;
            splashScreen.ExitEvent += new BelsaTra.App.Splash.ExitHandler(splash_ExitEvent);
            splashScreen.Show(this);
            // Paints the splash at once, because the rest of the constructor keeps the UI thread
            // busy until it returns.
            splashScreen.Update();

            // The Capabilities object has to happen early in the sequence
            // because some of the file dialogs physically query it (late-binding)
            capabilities = new Capabilities();

            // if the license supports it, check the type of license
            SolidApplication id = capabilities.SolidApplication;

            // Both identifying arguments come from the SolidApplication value: its name as is, and
            // its lower-cased name inside the second string.
            SolidFramework.License.Import(id.ToString(), id.ToString().ToLower() + "@vendor.example", "Example Vendor",
                capabilities.GetLorumIpsum());

            InitializeComponent();

            // Attached again now that InitializeComponent has created the controls; the first call
            // ran before any existed.
            MacroForm.Attach(this);

            // Sizes the two statistics columns before the first SizeChanged, sharing the width by
            // the 75 and 25 weights held in the column Tags.
            this.ResizeListView(this.listViewStatistics);

            // Load the possible OCR languages
            LoadOCRCombo(this.comboBoxOCRLanguage);
            // Each of the four OCR combos gets its own item list built from the same language set,
            // so that each can hold its own selection; UpdateUI then selects the same code in all
            // of them.
            LoadOCRCombo(this.comboBoxOCRLanguage2);
            LoadOCRCombo(this.comboBoxOCRLanguage3);
            LoadOCRCombo(this.comboBoxOCRLanguage4);

            // Load the possible PDF/A Compliance Levels
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA1A));
            // Items are PdfAComplianceComboItem objects. SelectComplianceCombo finds one by Mode,
            // not by index, so the order here only sets what the user sees.
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA1B));
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA2A));
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA2B));
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA2U));
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA3A));
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA3B));
            this.comboBoxCompliance.Items.Add(new PdfAComplianceComboItem(ValidationMode.PdfA3U));
            
            // The combo shows each item's Name, while Mode identifies the compliance level.
            this.comboBoxCompliance.DisplayMember = "Name";
            this.comboBoxCompliance.ValueMember = "Mode";

            // Set the icon for the application
            this.Icon = Properties.Resource.appicon;

            // Remember where we were last placed
            Rectangle placement = AppDataStorage.Current.AppPlacement;
            // The saved rectangle encodes the window state. A positive size means a normal window
            // of that size, and its position is restored only when X and Y are both positive. For
            // example (100, 50, 800, 600) opens 800x600 at 100,50, while (0, 50, 800, 600) keeps
            // the size but centres the window. A size of -1 by -1 is the marker
            // MoveAndResizeUserUpdate writes for a maximized window.
            if (placement.Width > 0 && placement.Height > 0)
            {
                this.Size = new Size(placement.Width, placement.Height);
                if (placement.X > 0 && placement.Y > 0)
                {
                    this.Location = new Point(placement.X, placement.Y);
                    this.StartPosition = FormStartPosition.Manual;
                }
                else
                {
                    this.StartPosition = FormStartPosition.CenterParent;
                }
            }
            else if (placement.Width == -1 && placement.Height == -1)
            {
                // For a maximized window the position is restored before maximizing, again only
                // when X and Y are both positive.
                if (placement.X > 0 && placement.Y > 0)
                {
                    this.Location = new Point(placement.X, placement.Y);
                    this.StartPosition = FormStartPosition.Manual;
                }
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // Any other rectangle, such as an empty one, leaves the placement to Windows.
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            // Check if the current configured location matches any available screen or not
            if (!SystemInformation.VirtualScreen.IntersectsWith(placement))
            {
                // A rectangle that no longer touches any screen of the virtual desktop falls back
                // to Windows placement, whichever branch ran above.
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            // Taken here, although the splash already used Application.Instance directly.
            app = BelsaTra.App.Application.Instance;

            // Logging may be enabled
            app.UpdateLogging();

            // Update the menu if logging is enabled and post it to the log file
            this.checkBoxLoggingOn.Visible = app.AppData.EnableLogging;
            // The logging checkbox is shown only while logging is on, and then it is checked;
            // checkBoxLoggingOn_Click is the way to switch it off.
            this.checkBoxLoggingOn.Checked = app.AppData.EnableLogging;
            if (app.AppData.EnableLogging)
            {
                // Generate the support data
                Support NewSupport = new Support(ref app, false, capabilities);
                // Gathering the support data finishes while messages are pumped, so this loop
                // blocks the constructor but keeps the splash responsive until SupportLoaded turns
                // true.
                while (!NewSupport.SupportLoaded)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                // Each support line is trimmed and indented by 18 spaces under a "Support Info:"
                // header, and a blank line closes the block.
                string[] support = NewSupport.SupportText.ToString().Split('\n');
                StringBuilder supportText = new StringBuilder();
                supportText.AppendLine("Support Info:");
                foreach (String i in support)
                {
                    supportText.AppendLine("                  " + i.Trim());
                }
                supportText.AppendLine();
                string logText = supportText.ToString();
                // log file write function with verbosity control
                logText = logText.Replace("\r\n", "\n");
                Logging.Instance.WriteLine(logText);
            }

            // Stays null unless a job file is opened here. UpdateUI then picks the Process tab,
            // because no model exists.
            TabPage activeTab = null;
            // Exactly one argument is accepted. It must be an existing file whose extension is
            // ".eltatra" in any case. Such a file is loaded and run at once when its folders are
            // valid; otherwise the Folders tab opens instead.
            if (args.Count() == 1)
            {
                String Arg = args[0];
                if (!string.IsNullOrEmpty(Arg) && File.Exists(Arg) && Path.GetExtension(Arg).ToUpperInvariant() == ".ELTATRA")
                {
                    // The loaded model gets its own queue. LoadFolders(true) fills the folder
                    // boxes and clears the cached check, so FoldersValidated really tests the
                    // folders before the queue is started.
                    processModel = ProcessModel.Load(Arg);
                    processQueue = new ProcessQueue(processModel, app, this);
                    LoadFolders(true);
                    // The Status tab is chosen first and replaced by Folders only when validation
                    // fails, so the user lands where the problem can be fixed.
                    activeTab = tabPageStatus;
                    foldersValidated = FoldersValidated();
                    if (foldersValidated)
                    {
                        processQueue.Run();
                    }
                    else
                    {
                        activeTab = tabPageFolders;
                    }
                }
            }

            // Hide the buttons for the features that were not purchased
            bool buttonText = capabilities.PDFtoText;
            // Feature flags for the two optional process types; the other three buttons are always
            // shown.
            bool buttonWord = capabilities.PDFtoWord;

            // topAdjust adds up the vertical gaps left by hidden buttons. If Extract Text sits 60
            // pixels below Validate and Convert Word 60 below Extract Text, hiding both gives 120.
            // The Top values are read before any button moves, so each gap is measured on the
            // designer layout.
            int topAdjust = 0;
            // Hide the Extract Text button if they don't own it
            this.buttonExtractText.Visible = buttonText;
            this.ExtractTextDetails.Visible = buttonText;
            if (!buttonText)
            {
                // The gap is measured from Validate to Extract Text, taken from the designer
                // positions.
                topAdjust += buttonExtractText.Top - buttonValidate.Top;
            }
            // Hide the Convert to Word button if they don't own it
            this.buttonConvertWord.Visible = buttonWord;
            this.ConvertWordDetails.Visible = buttonWord;
            if (!buttonWord)
            {
                // The gap is measured from Extract Text to Convert Word; Extract Text has not
                // moved yet, so this is still the designer gap.
                topAdjust += buttonConvertWord.Top - buttonExtractText.Top;
            }
            if (topAdjust != 0)
            {
                // Compensate for the disappearing buttons for the features
                // that were not purchased
                this.buttonConvertPDFA.Top += topAdjust;
                // All five buttons and all five detail labels move by the same amount, hidden ones
                // included, so the visible ones keep their spacing.
                this.buttonConvertWord.Top += topAdjust;
                this.buttonExtractText.Top += topAdjust;
                this.buttonSearchablePDF.Top += topAdjust;
                this.buttonValidate.Top += topAdjust;

                this.ConvertPDFADetails.Top += topAdjust;
                this.ConvertWordDetails.Top += topAdjust;
                this.ValidateDetails.Top += topAdjust;
                this.ExtractTextDetails.Top += topAdjust;
                this.SearchableDetails.Top += topAdjust;
            }

            // activeTab is null, Status or Folders at this point. Without a model UpdateUI ignores
            // it and shows the Process tab.
            UpdateUI(activeTab);
        }
        /// <summary>
        /// Only OK enables the main form. Any other result ends the message loop, so the disabled
        /// main form is never used.
        /// </summary>
        private void splash_ExitEvent(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                // allowing the main form to launch
                this.Enabled = true;
            }
            else
            {
                // aborting because the main form will not show
                System.Windows.Forms.Application.Exit();
            }
        }
        #endregion

        /// <summary>
        /// Closes the current job and returns to the Process tab. The New menu item, the New
        /// toolbar button and the Close menu item all lead here. A Cancel in the save prompt leaves
        /// everything as it was.
        /// </summary>
        private void DoNew()
        {
            // Offer the option to save changes
            if (OfferSave(false) == DialogResult.Cancel)
            {
                return;
            }

            // Ensure everything has stopped
            this.WaitForStop(true);

            // Force validation of the 3 folders
            this.FoldersWereValidated = false;

            // Start fresh
            processModel = null;
            processQueue = null;
            // With processModel null, UpdateUI forces the Process tab anyway, so the argument only
            // matches what it would choose.
            UpdateUI(tabPageProcess);

            // Flip macro button states
            MacroEngine.Instance.SetCurrentForm(this);
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Posted with BeginInvoke, so DoNew runs on the UI thread after this click handler has
            // returned. The other menu and button handlers in this form follow the same pattern.
            this.BeginInvoke(new MethodNoArguments(this.DoNew));
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close behaves exactly like New: it offers to save, stops the queue and drops the
            // job.
            this.BeginInvoke(new MethodNoArguments(this.DoNew));
        }

        /// <summary>
        /// The tab control is owner-drawn with fixed-size tabs, so this handler paints every
        /// caption. Text is drawn bold in the dialog font, left-inset by one text height and
        /// centred vertically.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            System.Windows.Forms.TabControl tabControl1 = sender as System.Windows.Forms.TabControl;

            System.Drawing.Graphics g = e.Graphics;
            string text = tabControl1.TabPages[e.Index].Text;
            SizeF textSize = g.MeasureString(text, tabControl1.Font);

            // Worked example: bounds at Left 0, Top 2, Height 24 and a text height of 14 give a
            // left of 14 and a top of 2 + (24 - 14) / 2 = 7.
            int textLeft = (int)(e.Bounds.Left + textSize.Height);
            int textTop = (int)(e.Bounds.Top + (e.Bounds.Height - textSize.Height) / 2);
            // A new bold font is created on each draw and disposed after DrawString.
            Font boldFont = new Font(SystemFonts.DialogFont, FontStyle.Bold);

            Brush brush = SystemBrushes.ControlText;
            // The page is matched by reference against tabPageFolders, so only that caption can
            // turn red.
            if (!foldersValidated && tabControl1.TabPages[e.Index] == tabPageFolders)
            {
                brush = Brushes.Red;
            }
            g.DrawString(text, boldFont, brush, textLeft, textTop);
            boldFont.Dispose();
        }

        #region Form Event Handlers
        /// <summary>
        /// Both the end of a resize drag and every move store the placement.
        /// </summary>
        private void BatchMainForm_ResizeEnd(object sender, EventArgs e)
        {
            this.MoveAndResizeUserUpdate();
        }

        private void BatchMainForm_Move(object sender, EventArgs e)
        {
            this.MoveAndResizeUserUpdate();
        }
        #endregion

        /// <summary>
        /// Stores the window rectangle that the constructor reads back. A normal window saves its
        /// location and size. A maximized one saves its location with a -1 by -1 size marker. A
        /// minimized window writes nothing, so the last normal or maximized value survives.
        /// </summary>
        private void MoveAndResizeUserUpdate()
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                Rectangle rectPlacement = new Rectangle(Location, Size);
                AppDataStorage.Current.AppPlacement = rectPlacement;
            }
            else if (this.WindowState == FormWindowState.Maximized)
            {
                Rectangle rectPlacement = new Rectangle(Location, new Size(-1, -1));
                AppDataStorage.Current.AppPlacement = rectPlacement;
            }
        }

        /// <summary>
        /// Logging is refreshed again once the form is loading, and the UI language at this point
        /// becomes the baseline ShowOptions compares against.
        /// </summary>
        private void BatchMainForm_Load(object sender, EventArgs e)
        {
            app.UpdateLogging();
            myLanguage = BelsaTra.App.Options.OptionsStorage.Current.LanguageCode;
        }

        /// <summary>
        /// Shows the modal About form for help, support and documentation. Logging is refreshed
        /// only when the dialog switched EnableLogging, and UpdateUI then shows or hides the
        /// logging checkbox to match.
        /// </summary>
        private void DoHelp()
        {
            bool beforeEnableLogging = app.AppData.EnableLogging;

            // Create and show the help dialog
            BelsaTra.App.About aboutForm =
                new BelsaTra.App.About(app, capabilities,
                "www.vendor.example",
                "http://www.vendor.example/products.htm?product=" + capabilities.SolidApplication.ToString(),
                "http://www.vendor.example/documentation.htm?product=" + capabilities.SolidApplication.ToString());
            aboutForm.ShowDialog(this);

            bool afterEnableLogging = app.AppData.EnableLogging;

            // if logging was turned on, launch the Support
            if (beforeEnableLogging != afterEnableLogging)
            {
                // Logging may be enabled post 'Support Download'
                app.UpdateLogging();
            }

            UpdateUI();
        }

        /// <summary>
        /// Single refresh point for the title, menus, tabs, option panels, status texts and run
        /// buttons. The title reads "&lt;AppTitle&gt; - name.eltatra", followed by the running mark
        /// and " *" when modified. Untitled models get neither mark.
        /// </summary>
        public void UpdateUI(TabPage selectedTab = null)
        {
            // Batches the many visibility and text changes below. It is paired with ResumeLayout
            // at the end of the method.
            this.SuspendLayout();

            // Update the Form's title
            string title = Properties.Resource.AppTitle;
            // Without a model the title is AppTitle alone.
            if (processModel != null)
            {
                if (processModel.Untitled)
                {
                    title = title + " - " + SharedResources.UntitledTitle;
                }
                else
                {
                    title = title + " - " + Path.GetFileName(processModel.Path);
                    if (processQueue != null && processQueue.Running)
                    {
                        title = title + " " + SharedResources.RunningTitle;
                    }
                    if (processModel.Modified)
                    {
                        title += " *";
                    }
                }
            }
            this.Text = title;

            // Update the menu if logging is enabled and post it to the log file
            this.checkBoxLoggingOn.Visible = app.AppData.EnableLogging;
            this.checkBoxLoggingOn.Checked = app.AppData.EnableLogging;

            // Update Save button enabled states
            this.saveAsToolStripMenuItem.Enabled = (processModel != null);
            // Save needs unsaved changes, while Save As only needs an open job. The toolbar Save
            // button mirrors the menu item.
            this.saveToolStripMenuItem.Enabled = ((processModel != null) && processModel.Modified);
            this.toolStripButtonSave.Enabled = this.saveToolStripMenuItem.Enabled;

            // Update the Close button enabled state
            this.closeToolStripMenuItem.Enabled = (processModel != null);

            // We can only show the process tab if it is a new, setup process
            if (processModel == null)
            {
                // Whatever the caller asked for, a session without a job always ends on the
                // Process tab.
                selectedTab = tabPageProcess;
            }

            // Time to revise which tabs are visible
            if (selectedTab != null)
            {
                // Focus leaves the pages first: Mono repaints an emptied tab control, and fails, when
                // the focused control goes with its page.
                tabControl1.Focus();
                // Pages are rebuilt only when a tab is requested. Without a model only the Process
                // page comes back; with one, the next block adds the three job pages instead.
                tabControl1.TabPages.Clear();
                if (processModel == null)
                {
                    tabControl1.TabPages.Add(this.tabPageProcess);
                }
            }

            // Check if we can add any tabs
            if (processModel != null && tabControl1.TabPages.Count <= 1)
            {
                // A model with at most one page, such as right after the clear above, gets
                // Folders, Options and Status. When the three pages are already present the count
                // is 3 and nothing is added.
                tabControl1.TabPages.Add(this.tabPageFolders);
                tabControl1.TabPages.Add(this.tabPageOptions);
                tabControl1.TabPages.Add(this.tabPageStatus);
            }

            // If we have tab to select, then select it
            if (selectedTab != null && tabControl1.TabPages.Contains(selectedTab))
            {
                // A requested page is selected only if it is actually in the control, so asking
                // for Folders with no model stays on Process.
                tabControl1.SelectedTab = selectedTab;
            }

            // Update the folders
            this.foldersValidated = false;
            // Reset first, so that without a model the Folders caption reads as not validated.
            if (processModel != null)
            {
                // Each process type shows exactly one option group and hides the other four. The
                // two PDF/A types use one image on the output browse button, and the other three
                // types use another.
                switch (processModel.ProcessType)
                {
                    case ProcessType.ConvertToPDFA:
                        this.buttonBrowseOutput.Image = SharedResources.folder_open_ok;
                        this.groupBoxPDFAOptions.Visible = true;
                        this.groupBoxSearchablePDF.Visible = false;
                        this.groupBoxToText.Visible = false;
                        this.groupBoxValidation.Visible = false;
                        this.groupBoxToWord.Visible = false;
                        break;
                    case ProcessType.ValidatePDFA:
                        this.buttonBrowseOutput.Image = SharedResources.folder_open_ok;
                        this.groupBoxPDFAOptions.Visible = false;
                        this.groupBoxSearchablePDF.Visible = false;
                        this.groupBoxToText.Visible = false;
                        this.groupBoxValidation.Visible = true;
                        this.groupBoxToWord.Visible = false;
                        break;
                    case ProcessType.ExtractText:
                        this.buttonBrowseOutput.Image = SharedResources.folder_open_find;
                        this.groupBoxPDFAOptions.Visible = false;
                        this.groupBoxSearchablePDF.Visible = false;
                        this.groupBoxToText.Visible = true;
                        this.groupBoxValidation.Visible = false;
                        this.groupBoxToWord.Visible = false;
                        break;
                    case ProcessType.ConvertToWord:
                        this.buttonBrowseOutput.Image = SharedResources.folder_open_find;
                        this.groupBoxPDFAOptions.Visible = false;
                        this.groupBoxSearchablePDF.Visible = false;
                        this.groupBoxToText.Visible = false;
                        this.groupBoxValidation.Visible = false;
                        this.groupBoxToWord.Visible = true;
                        break;
                    case ProcessType.SearchablePDF:
                        this.buttonBrowseOutput.Image = SharedResources.folder_open_find;
                        this.groupBoxPDFAOptions.Visible = false;
                        this.groupBoxSearchablePDF.Visible = true;
                        this.groupBoxToText.Visible = false;
                        this.groupBoxValidation.Visible = false;
                        this.groupBoxToWord.Visible = false;
                        break;
                }
                // Refills the folder boxes from the model without clearing the cache directly. A
                // box whose text actually changes still raises TextChanged, and that clears
                // FoldersWereValidated, so a changed folder is always checked again.
                LoadFolders(false);
                foldersValidated = FoldersValidated();

                // if the queue is running but our folders are not valid then time to stop it!
                if (!foldersValidated && (processQueue != null && processQueue.Running))
                {
                    // Stop all related threads cleanly
                    WaitForStop(false);
                }

                // Load the option states
                this.checkBoxVerifyOnly.Checked = this.processModel.VerifyOnly;
                this.checkBoxSearchableText.Checked = this.processModel.PDFASearchable;
                // The OCR language combo of the PDF/A group is visible only while searchable text
                // is on.
                this.comboBoxOCRLanguage.Visible = this.processModel.PDFASearchable;
                // Two checkboxes share the single OptimizeSize setting, so both are set from it.
                this.checkBoxOptimizeSize.Checked = this.processModel.OptimizeSize;
                this.checkBoxOptimizeSize2.Checked = this.processModel.OptimizeSize;

                // Index order 0 Flowing, 1 Exact, 2 Continuous must match the combo's items and
                // the reverse mapping in comboBoxReconstruction_SelectedIndexChanged.
                switch (this.processModel.ReconstructionMode)
                {
                    case ReconstructionMode.Flowing:
                        this.comboBoxReconstruction.SelectedIndex = 0;
                        break;
                    case ReconstructionMode.Exact:
                        this.comboBoxReconstruction.SelectedIndex = 1;
                        break;
                    case ReconstructionMode.Continuous:
                        this.comboBoxReconstruction.SelectedIndex = 2;
                        break;
                }

                // One OCR language is shared by all process types, so every combo shows the same
                // code. A code missing from a combo leaves that combo's selection as it was.
                SelectOCRCombo(this.comboBoxOCRLanguage, this.processModel.OCRLanguage);
                SelectOCRCombo(this.comboBoxOCRLanguage2, this.processModel.OCRLanguage);
                SelectOCRCombo(this.comboBoxOCRLanguage3, this.processModel.OCRLanguage);
                SelectOCRCombo(this.comboBoxOCRLanguage4, this.processModel.OCRLanguage);

                SelectComplianceCombo(this.comboBoxCompliance, this.processModel.PDFACompliance);
            }

            // canRun chooses Play or Pause visibility, canRunState enables Play, and stopState
            // enables Pause. With a job whose folders are valid and whose queue is idle, Play is
            // visible and enabled and Pause is hidden. With a running queue, Pause is visible and
            // enabled only while the folders stay valid.
            bool canRun = ((processModel == null) || (processQueue == null) || !processQueue.Running);
            bool canRunState = ((processModel != null) && (foldersValidated == true));
            bool stopState = ((processModel != null) && foldersValidated && (processQueue != null) && processQueue.Running);

            // Update the status page
            if (processModel != null)
            {
                // These read-only Status-tab boxes echo the model's path and its three folders.
                this.textBoxProcessPath.Text = processModel.Path;
                this.textBoxSourceFolder.Text = processModel.SourceFolder;
                this.textBoxOutputFolder.Text = processModel.OutputFolder;
                this.textBoxErrorFolder.Text = processModel.ErrorFolder;
                
                string description = string.Empty;
                switch (processModel.ProcessType)
                {
                    case ProcessType.ValidatePDFA:
                        if (processModel.VerifyOnly)
                        {
                            description = SharedResources.FastPDFAVerification;
                        }
                        else
                        {
                            description = SharedResources.FullPDFAValidation;
                        }
                        break;
                    case ProcessType.ConvertToPDFA:
                        // Only the B levels get an ISO part number. PdfA2B, for example, becomes
                        // its mode name plus " (ISO 19005-2)", while PdfA2A and PdfA2U keep the
                        // bare name.
                        string complianceLevel = Utilities.ValidationModeToString(processModel.PDFACompliance);
                        switch (processModel.PDFACompliance)
                        {
                            case ValidationMode.PdfA1B:
                                complianceLevel += " (ISO 19005-1)";
                                break;
                            case ValidationMode.PdfA2B:
                                complianceLevel += " (ISO 19005-2)";
                                break;
                            case ValidationMode.PdfA3B:
                                complianceLevel += " (ISO 19005-3)";
                                break;
                        }
                        // The PDF/A description is built in three parts: target level, then
                        // searchable text with its OCR language or none, then the optimization
                        // kind.
                        description = string.Format(SharedResources.ConvertingToX, complianceLevel);
                        if (processModel.PDFASearchable)
                        {
                            description += " " + string.Format(SharedResources.AddingSearchableText, GetLanguageNameFromCode(processModel.OCRLanguage));
                        }
                        else
                        {
                            description = description + " " + SharedResources.NoSearchableText;
                        }

                        if (processModel.OptimizeSize)
                        {
                            description = description + " " + SharedResources.SegmentationOptimization;
                        }
                        else
                        {
                            description = description + " " + SharedResources.LosslessOptimization;
                        }
                        break;
                    case ProcessType.SearchablePDF:
                        // SearchablePDF starts from the empty string and always names the OCR
                        // language, followed by the optimization kind.
                        description += string.Format(SharedResources.AddingSearchableText, GetLanguageNameFromCode(processModel.OCRLanguage));
                        if (processModel.OptimizeSize)
                        {
                            description = description + " " + SharedResources.SegmentationOptimization;
                        }
                        else
                        {
                            description = description + " " + SharedResources.LosslessOptimization;
                        }
                        break;
                    case ProcessType.ExtractText:
                        description += string.Format(SharedResources.ExtractTextUsingOCR, GetLanguageNameFromCode(processModel.OCRLanguage));
                        break;
                    case ProcessType.ConvertToWord:
                        // Word conversion names both the OCR language and the reconstruction mode,
                        // both taken from resources.
                        description += string.Format(SharedResources.ConvertToWordUsingOCRandReconstruction, GetLanguageNameFromCode(processModel.OCRLanguage),
                            GetReconstructionModeName(processModel.ReconstructionMode));
                        break;
                }
                this.labelOptionsChosen.Text = description;
            }

            // Finally, update the run state
            this.toolStripButtonPlay.Visible = canRun;
            // Play and Pause sit in the same place: exactly one of them is visible, in the toolbar
            // and on the Status tab alike.
            this.toolStripButtonPlay.Enabled = canRunState;
            this.toolStripButtonPause.Visible = !canRun;
            this.toolStripButtonPause.Enabled = stopState;

            this.buttonPlay.Visible = canRun;
            this.buttonPlay.Enabled = canRunState;
            this.buttonPause.Visible = !canRun;
            this.buttonPause.Enabled = stopState;

            this.ResumeLayout();
        }

        #region Folder Handling
        /// <summary>
        /// Copies the model's three folders into the Folders-tab boxes, so processModel must not be
        /// null. CausesValidation is switched off around each assignment and restored afterwards.
        /// revalidateFolders true clears the cached result so the next FoldersValidated call checks
        /// all three again.
        /// </summary>
        private void LoadFolders(bool revalidateFolders)
        {
            if (revalidateFolders)
            {
                FoldersWereValidated = false;
            }

            SourceFolderText.CausesValidation = false;
            SourceFolderText.Text = this.processModel.SourceFolder;
            SourceFolderText.CausesValidation = true;
            OutputFolderText.CausesValidation = false;
            OutputFolderText.Text = this.processModel.OutputFolder;
            OutputFolderText.CausesValidation = true;
            ErrorFolderText.CausesValidation = false;
            ErrorFolderText.Text = this.processModel.ErrorFolder;
            ErrorFolderText.CausesValidation = true;
        }
        /// <summary>
        /// Cached result of a full folder check. It becomes true only after all three folders pass,
        /// and it is cleared by any folder text change, LoadFolders(true), DoNew and DoOpen.
        /// </summary>
        internal bool FoldersWereValidated { get; set; }
        /// <summary>
        /// Returns the cached pass when there is one. Otherwise each folder is checked against the
        /// other two, and the result is cached. The &amp;= operator does not short-circuit, so all
        /// three checks always run and each error label shows its own message, even when the source
        /// folder has already failed.
        /// </summary>
        private bool FoldersValidated()
        {
            bool result = FoldersWereValidated;

            if (!result)
            {
                result = ValidateFolder(SourceFolderError, SourceFolderText.Text, SourceFolder.Text,
                    OutputFolderText.Text, OutputFolder.Text, ErrorFolderText.Text, ErrorFolder.Text);
                result &= ValidateFolder(OutputFolderError, OutputFolderText.Text, OutputFolder.Text,
                    SourceFolderText.Text, SourceFolder.Text, ErrorFolderText.Text, ErrorFolder.Text);
                result &= ValidateFolder(ErrorFolderError, ErrorFolderText.Text, ErrorFolder.Text,
                    OutputFolderText.Text, OutputFolder.Text, SourceFolderText.Text, SourceFolder.Text);
                FoldersWereValidated = result;
            }

            return result;
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: blank, missing, not writable, equal
        /// to one of the other two, nested under one of them. A failure shows a formatted message
        /// in the folder's error label and returns false. A pass hides the label.
        /// </summary>
        private bool ValidateFolder(System.Windows.Forms.Label label, string path, string name,
            string otherPath1, string otherName1, string otherPath2, string otherName2)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                label.Visible = true;
                label.Text = string.Format(SharedResources.FolderMustBeSet, name);
                return false;
            }

            if (!Directory.Exists(path))
            {
                label.Visible = true;
                label.Text = string.Format(SharedResources.FolderMustExist, name, path);
                return false;
            }

            // Writability is tested by actually writing this fixed file name into the folder.
            string testPath = Path.Combine(path, "testfile42random424242.4242");
            try
            {
                try
                {
                    // Only UnauthorizedAccessException becomes the read-only message. Any other
                    // exception from the write passes the finally block and reaches the caller of
                    // FoldersValidated.
                    File.WriteAllText(testPath, "test");
                }
                catch (UnauthorizedAccessException)
                {
                    label.Visible = true;
                    label.Text = string.Format(SharedResources.FolderMustNotBeReadonly, name, path);
                    return false;
                }
            }
            finally
            {
                // The probe file is removed on success and on failure alike, so a folder check
                // leaves the folder unchanged.
                if (File.Exists(testPath))
                {
                    File.Delete(testPath);
                }
            }
            // Comparisons ignore case but are plain text comparisons, so "C:\Out" and "c:\out"
            // count as the same, while "C:\Out\" and "C:\Out" do not.
            string myPath = path.ToUpperInvariant();
            if (myPath == otherPath1.ToUpperInvariant())
            {
                label.Visible = true;
                label.Text = string.Format(SharedResources.FolderMustNotBeSame, name, otherName1);
                return false;
            }
            else if (myPath == otherPath2.ToUpperInvariant())
            {
                label.Visible = true;
                label.Text = string.Format(SharedResources.FolderMustNotBeSame, name, otherName2);
                return false;
            }
            else if (!string.IsNullOrEmpty(myPath) && !string.IsNullOrEmpty(otherPath1) &&
                    myPath.StartsWith(otherPath1.ToUpperInvariant() + Path.DirectorySeparatorChar))
            {
                label.Visible = true;
                label.Text = string.Format(SharedResources.FolderMustNotBeUnder, name, otherName1);
                return false;
            }
            else if (!string.IsNullOrEmpty(myPath) && !string.IsNullOrEmpty(otherPath2) &&
                     myPath.StartsWith(otherPath2.ToUpperInvariant() + Path.DirectorySeparatorChar))
            {
                label.Visible = true;
                label.Text = string.Format(SharedResources.FolderMustNotBeUnder, name, otherName2);
                return false;
            }

            label.Visible = false;
            return true;
        }
        #endregion

        /// <summary>
        /// Shows the options dialog, optionally on a given panel and with some panels hidden. When
        /// OK is pressed with a changed UI language, the stored OCR language ID is set to "**", the
        /// user is warned, a new instance of this executable is started with "/r", and this one
        /// exits.
        /// </summary>
        private DialogResult ShowOptions(OptionPanels defaultPanel = OptionPanels.None,
            OptionPanels visiblePanels = OptionPanels.All)
        {
            // The installed OCR language codes are passed to the options dialog.
            ICollection<string> ocrLanguages = SolidFramework.Imaging.Ocr.Languages;

            BelsaTra.App.Options.OptionsForm optionForm =
                OptionsForm.Create(capabilities, defaultPanel, visiblePanels, Properties.Resource.options_feature_image, ocrLanguages);
            DialogResult result = optionForm.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                if (myLanguage != BelsaTra.App.Options.OptionsStorage.Current.LanguageCode)
                {
                    OptionsStorage.Current.OcrLanguageID = "**";
                    OptionsStorage.Current.IsModified = true;

                    SolidMessageBox.Show(this, SharedResources.RestartWarning, app.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // refresh the application in case the language changes
                    string curExe = System.Windows.Forms.Application.ExecutablePath;
                    Process newProcess = new Process();
                    newProcess.StartInfo.FileName = curExe;
                    newProcess.StartInfo.Arguments = "/r";
                    newProcess.Start();
                    // Application.Exit only posts the shutdown, so UpdateUI below still runs
                    // before the form closes.
                    System.Windows.Forms.Application.Exit();
                }
                UpdateUI();
            }

            return result;
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoHelp));
        }
        private void DoUnlock()
        {
            // The unlock input form is shown modally, with no owner passed.
            BelsaTra.App.UserInput inputForm = new BelsaTra.App.UserInput(app);
            inputForm.ShowDialog();
        }
        private void unlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoUnlock));
        }
        private void DoShowOptions()
        {
            ShowOptions();
        }
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoShowOptions));
        }

        private void aboutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoHelp));
        }

        private void DoSupport()
        {
            // The support form is built like the one in the constructor, shown and then displayed
            // modally. UpdateUI then refreshes the logging checkbox, which the dialog may have
            // changed.
            BelsaTra.App.Support HelpForm = new BelsaTra.App.Support(ref app, false, capabilities);
            HelpForm.ShowSupport();
            HelpForm.ShowDialog(this);
            UpdateUI();
        }
        private void supportToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoSupport));
        }

        /// <summary>
        /// Asks for a file name when forced or when an untitled model has changes. Cancelling there
        /// returns Cancel and saves nothing. Otherwise the model is saved to its path and UpdateUI
        /// clears the " *" mark and the Save buttons.
        /// </summary>
        private DialogResult Save(bool forceDialog)
        {
            if (forceDialog || (processModel.Untitled && processModel.Modified))
            {
                SolidFramework.Forms.SolidSaveFileDialog saveFileDialog1 = new SolidFramework.Forms.SolidSaveFileDialog(this);
                saveFileDialog1.Filter = SharedResources.ELTATRAFilter;
                if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    return DialogResult.Cancel;
                }
                processModel.Path = saveFileDialog1.FileName;
                processModel.Untitled = false;
            }

            processModel.Save();

            UpdateUI();
            return DialogResult.OK;
        }

        /// <summary>
        /// Callers abort only on Cancel. Nothing to save gives OK at once. Yes or OK saves through
        /// Save(false), and No goes on without saving. With insist the only choices are OK and
        /// Cancel, so No cannot come back; DoPlay uses this because a job is saved before it runs.
        /// </summary>
        private DialogResult OfferSave(bool insist = false)
        {
            if (processModel == null)
            {
                return DialogResult.OK;
            }

            if (!processModel.Modified)
            {
                return DialogResult.OK;
            }

            // Name shown in the prompt for a model that has never been saved.
            string filename = "<Untitled>";
            if (!processModel.Untitled)
            {
                filename = Path.GetFileName(processModel.Path);
            }
            MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
            string text = string.Format(SharedResources.ModifiedSaveChanges, filename);
            if (insist)
            {
                buttons = MessageBoxButtons.OKCancel;
                text = string.Format(SharedResources.ModifiedSaveChangesInsist, filename);
            }

            DialogResult result = SolidMessageBox.Show(this, text,
                Properties.Resource.AppTitle,
                buttons,
                MessageBoxIcon.Warning);

            // Cancel aborts and No skips saving; Yes, or OK in insist mode, falls through to Save.
            if (result != DialogResult.Cancel) 
            {
                if (result == DialogResult.No)
                { 
                    return DialogResult.No;
                }

            } 
            else 
            { 
                return DialogResult.Cancel; 
            }
            return Save(false);
        }

        /// <summary>
        /// Stops a running queue. close true also closes it and drops it, which every switch to
        /// another job needs. close false keeps the queue, so Pause and the folder check in
        /// UpdateUI can start it again later.
        /// </summary>
        private void WaitForStop(bool close)
        {
            if (processQueue == null)
            {
                return;
            }

            if (processQueue.Running)
            {
                processQueue.Stop();
            }

            if (close) 
            { 
                processQueue.Close();
                processQueue = null;
            }
        }

        /// <summary>
        /// Opens a saved job file after offering to save the current one. The licence check below
        /// runs before the current queue is stopped, so a refused file leaves the running job
        /// untouched.
        /// </summary>
        private void DoOpen()
        {
            // Offer the option to save changes
            if (OfferSave(false) == DialogResult.Cancel)
            {
                return;
            }

            SolidFramework.Forms.SolidOpenFileDialog openFileDialog1 = new SolidFramework.Forms.SolidOpenFileDialog(this);
            openFileDialog1.Filter = SharedResources.ELTATRAFilter;
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // Peek at the XML text to detect the process type
            string doc = File.ReadAllText(openFileDialog1.FileName);
            // The feature check is a plain substring search for the ProcessType element in the raw
            // text, made before the file is loaded as a model.
            if (!capabilities.PDFtoText && doc.Contains("<ProcessType>ExtractText</ProcessType>"))
            {
                // we can't do text extraction with this build
                // Tell the user that the document requires the PDFtoText feature
                SolidMessageBox.Show(this, 
                    string.Format(SharedResources.AutomatorCannotDoText, Path.GetFileName(openFileDialog1.FileName)),
                    app.ProductName, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                return;
            }
            if (!capabilities.PDFtoWord && doc.Contains("<ProcessType>ConvertToWord</ProcessType>"))
            {
                // we can't do Word conversion with this build
                // Tell the user that the document requires the PDFtoWord feature
                SolidMessageBox.Show(this, 
                    string.Format(SharedResources.AutomatorCannotDoWord, Path.GetFileName(openFileDialog1.FileName)),
                    app.ProductName, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                return;
            }

            // Ensure everything has stopped
            this.WaitForStop(true);

            // The loaded model gets a fresh queue. Clearing the cache and LoadFolders(true) make
            // sure the new folders are checked now instead of trusting the previous job's result.
            processModel = ProcessModel.Load(openFileDialog1.FileName);

            processQueue = new ProcessQueue(processModel, app, this);

            // Force validation of the 3 folders
            this.FoldersWereValidated = false;
            LoadFolders(true);
            foldersValidated = FoldersValidated();

            // A job with valid folders opens on Status and one without opens on Folders, matching
            // the command-line path in the constructor.
            UpdateUI(foldersValidated ? tabPageStatus : tabPageFolders);

            // Flip macro button states
            MacroEngine.Instance.SetCurrentForm(this);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoOpen));
        }

        /// <summary>
        /// Untitled models always get the file dialog; titled ones are written back to their own
        /// path.
        /// </summary>
        private void DoSave()
        {
            // Save the process model
            this.Save(processModel.Untitled);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoSave));
        }

        private void DoSaveAs()
        {
            // Save the process model
            this.Save(true);
        }
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoSaveAs));
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close is posted, so the closing work runs in BatchMainForm_FormClosing after this
            // click handler returns.
            this.BeginInvoke(new MethodNoArguments(this.Close));
        }

        /// <summary>
        /// Closing is cancelled only when the user cancels the save prompt. Otherwise the queue is
        /// stopped and closed before the form goes away, and in macro mode the macro engine is
        /// offered the chance to exit as well.
        /// </summary>
        private void BatchMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save before closing
            if (OfferSave(false) == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            // Cancel anything still running
            this.WaitForStop(true);

            // if we are in macro mode then offer the option to exit
            if (MacroEngine.IsActive)
            {
                MacroEngine.Instance.OfferExit();
            }
        }

        /// <summary>
        /// Starts a new untitled validation job and opens the Folders tab. DoConvertPDFA,
        /// DoSearchablePDF, DoExtractText and DoConvertWord follow the same steps and differ only
        /// in the ProcessType they set.
        /// </summary>
        private void DoValidate()
        {
            // Offer the option to save changes
            if (OfferSave(false) == DialogResult.Cancel)
            {
                return;
            }

            // Ensure everything has stopped
            this.WaitForStop(true);

            // Start fresh with our model
            processModel = new ProcessModel();
            processModel.Untitled = true;
            processModel.ProcessType = ProcessType.ValidatePDFA;
            // The new queue wraps the new model. The old queue was already closed by
            // WaitForStop(true), so only one queue exists at a time.
            processQueue = new ProcessQueue(processModel, app, this);
            UpdateUI(tabPageFolders);

            // Flip macro button states
            MacroEngine.Instance.SetCurrentForm(this);
        }

        private void buttonValidate_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoValidate));
        }

        private void DoConvertPDFA()
        {
            // Offer the option to save changes
            if (OfferSave(false) == DialogResult.Cancel)
            {
                return;
            }

            // Ensure everything has stopped
            this.WaitForStop(true);

            // Start fresh with our model
            processModel = new ProcessModel();
            processModel.Untitled = true;
            processModel.ProcessType = ProcessType.ConvertToPDFA;
            // Same steps as DoValidate, with the PDF/A conversion type.
            processQueue = new ProcessQueue(processModel, app, this);
            UpdateUI(tabPageFolders);

            // Flip macro button states
            MacroEngine.Instance.SetCurrentForm(this);
        }

        private void buttonConvertPDFA_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoConvertPDFA));
        }

        private void DoSearchablePDF()
        {

            // Offer the option to save changes
            if (OfferSave(false) == DialogResult.Cancel)
            {
                return;
            }

            // Ensure everything has stopped
            this.WaitForStop(true);

            // Start fresh with our model
            processModel = new ProcessModel();
            processModel.Untitled = true;
            processModel.ProcessType = ProcessType.SearchablePDF;
            // Same steps as DoValidate, with the searchable PDF type.
            processQueue = new ProcessQueue(processModel, app, this);
            UpdateUI(tabPageFolders);

            // Flip macro button states
            MacroEngine.Instance.SetCurrentForm(this);
        }

        private void buttonSearchablePDF_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoSearchablePDF));
        }
        private void DoExtractText()
        {
            // Offer the option to save changes
            if (OfferSave(false) == DialogResult.Cancel)
            {
                return;
            }

            // Ensure everything has stopped
            this.WaitForStop(true);

            // Start fresh with our model
            processModel = new ProcessModel();
            processModel.Untitled = true;
            processModel.ProcessType = ProcessType.ExtractText;
            // Same steps as DoValidate, with the text extraction type.
            processQueue = new ProcessQueue(processModel, app, this);
            UpdateUI(tabPageFolders);

            // Flip macro button states
            MacroEngine.Instance.SetCurrentForm(this);
        }

        private void DoConvertWord()
        {
            // Offer the option to save changes
            if (OfferSave(false) == DialogResult.Cancel)
            {
                return;
            }

            // Ensure everything has stopped
            this.WaitForStop(true);

            // Start fresh with our model
            processModel = new ProcessModel();
            processModel.Untitled = true;
            processModel.ProcessType = ProcessType.ConvertToWord;
            // Same steps as DoValidate, with the Word conversion type.
            processQueue = new ProcessQueue(processModel, app, this);
            UpdateUI(tabPageFolders);

            // Flip macro button states
            MacroEngine.Instance.SetCurrentForm(this);
        }

        private void buttonExtractText_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoExtractText));
        }

        private void buttonConvertWord_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoConvertWord));
        }

        /// <summary>
        /// Opens the folder browser at the current source folder when it still exists. A trimmed
        /// choice is accepted only if it exists and differs from the model. It then marks the job
        /// modified, and UpdateUI refills the box and checks the folders again. DoBrowseOutput and
        /// DoBrowseError work the same way on their folders.
        /// </summary>
        private void DoBrowseSource()
        {
            SolidFolderBrowserDialog folderBrowserDialog1 = new SolidFolderBrowserDialog(this);
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = SharedResources.SourceFolder;
            if (Directory.Exists(processModel.SourceFolder))
            {
                folderBrowserDialog1.SelectedPath = processModel.SourceFolder;
            }
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // Picking the same folder again changes nothing, so the job is not marked modified.
            if (Directory.Exists(folderBrowserDialog1.SelectedPath.Trim()) && (processModel.SourceFolder != folderBrowserDialog1.SelectedPath.Trim()))
            {
                processModel.SourceFolder = folderBrowserDialog1.SelectedPath.Trim();
                processModel.Modified = true;
                UpdateUI();
            }
        }

        private void buttonBrowseSource_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoBrowseSource));
        }
        private void DoBrowseOutput()
        {
            SolidFolderBrowserDialog folderBrowserDialog1 = new SolidFolderBrowserDialog(this);
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = SharedResources.OutputFolder;
            if (Directory.Exists(processModel.OutputFolder))
            {
                folderBrowserDialog1.SelectedPath = processModel.OutputFolder;
            }
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            if (Directory.Exists(folderBrowserDialog1.SelectedPath.Trim()) && (processModel.OutputFolder != folderBrowserDialog1.SelectedPath.Trim()))
            {
                // Same rule as the source folder: it must exist and differ from the model before
                // it counts as a change.
                processModel.OutputFolder = folderBrowserDialog1.SelectedPath.Trim();
                processModel.Modified = true;
                UpdateUI();
            }
        }

        private void buttonBrowseOutput_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoBrowseOutput));
        }
        private void DoBrowseError()
        {
            SolidFolderBrowserDialog folderBrowserDialog1 = new SolidFolderBrowserDialog(this);
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = SharedResources.ErrorFolder;
            if (Directory.Exists(processModel.ErrorFolder))
            {
                folderBrowserDialog1.SelectedPath = processModel.ErrorFolder;
            }
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            if (Directory.Exists(folderBrowserDialog1.SelectedPath.Trim()) && (processModel.ErrorFolder != folderBrowserDialog1.SelectedPath.Trim()))
            {
                // Same rule again, for the error folder.
                processModel.ErrorFolder = folderBrowserDialog1.SelectedPath.Trim();
                processModel.Modified = true;
                UpdateUI();
            }
        }

        private void buttonBrowseError_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoBrowseError));
        }
        /// <summary>
        /// Runs when focus leaves the source box. An existing, trimmed path different from the
        /// model is stored and the job marked modified. Anything else puts the model's value back,
        /// with a beep unless the box was blank. e.Cancel is never set, so focus always moves on.
        /// </summary>
        private void SourceFolderText_Validating(object sender, CancelEventArgs e)
        {
            if (Directory.Exists(SourceFolderText.Text.Trim()))
            {
                if (processModel.SourceFolder != SourceFolderText.Text.Trim())
                {
                    processModel.SourceFolder = SourceFolderText.Text.Trim();
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
            else
            {
                if (SourceFolderText.Text.Trim().Length > 0)
                {
                    System.Media.SystemSounds.Beep.Play();
                }
                SourceFolderText.CausesValidation = false;
                SourceFolderText.Text = processModel.SourceFolder;
                SourceFolderText.CausesValidation = true;
            }
        }

        /// <summary>
        /// Same logic as SourceFolderText_Validating, for the output folder.
        /// </summary>
        private void OutputFolderText_Validating(object sender, CancelEventArgs e)
        {
            if (Directory.Exists(OutputFolderText.Text.Trim()))
            {
                if (processModel.OutputFolder != OutputFolderText.Text.Trim())
                {
                    processModel.OutputFolder = OutputFolderText.Text.Trim();
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
            else
            {
                if (OutputFolderText.Text.Trim().Length > 0)
                {
                    System.Media.SystemSounds.Beep.Play();
                }
                OutputFolderText.CausesValidation = false;
                OutputFolderText.Text = processModel.OutputFolder;
                OutputFolderText.CausesValidation = true;
            }
        }

        /// <summary>
        /// Same logic as SourceFolderText_Validating, for the error folder.
        /// </summary>
        private void ErrorFolderText_Validating(object sender, CancelEventArgs e)
        {
            if (Directory.Exists(ErrorFolderText.Text.Trim()))
            {
                if (processModel.ErrorFolder != ErrorFolderText.Text.Trim())
                {
                    processModel.ErrorFolder = ErrorFolderText.Text.Trim();
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
            else
            {
                if (ErrorFolderText.Text.Trim().Length > 0)
                {
                    System.Media.SystemSounds.Beep.Play();
                }
                ErrorFolderText.CausesValidation = false;
                ErrorFolderText.Text = processModel.ErrorFolder;
                ErrorFolderText.CausesValidation = true;
            }
        }
        #region Run/Stop logic

        /// <summary>
        /// Runs the job. Saving is required first through OfferSave(true). The output-folder
        /// warning appears unless the user turned it off. Play is disabled and repainted before
        /// Run, the Status tab is shown, and UpdateUI then swaps Play for Pause.
        /// </summary>
        private void DoPlay()
        {
            // Offer the option to save changes
            if (OfferSave(true) == DialogResult.Cancel)
            {
                return;
            }

            if (OptionsStorage.Current.WarnOutputFolder)
            {
                SolidMessageBox msgbox = new SolidMessageBox(this);
                msgbox.Content = SharedResources.DeletedFolderWarning.Replace("{n}", System.Environment.NewLine);
                msgbox.Text = app.ProductName;
                msgbox.Buttons = MessageBoxButtons.OKCancel;
                msgbox.MessageIcon = MessageBoxIcon.Warning;
                msgbox.CheckBoxText = SharedResources.DontShowMeAgain;
                DialogResult result = msgbox.Execute();
                // Ticking the checkbox turns the warning off even if the user then cancels the
                // run.
                if (msgbox.CheckBoxChecked)
                {
                    OptionsStorage.Current.WarnOutputFolder = false;
                    OptionsStorage.Current.IsModified = true;
                }
                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            this.buttonPlay.Enabled = false;
            this.toolStripButtonPlay.Enabled = false;
            this.Update();

            tabControl1.SelectedTab = tabPageStatus;
            processQueue.Run();
            UpdateUI();
        }

        private void DoPause()
        {
            // Pause is disabled and repainted first, then the queue is stopped but kept, so the
            // next Play reuses it along with its statistics.
            this.buttonPause.Enabled = false;
            this.toolStripButtonPause.Enabled = false;
            this.Update();

            WaitForStop(false);

            tabControl1.SelectedTab = tabPageStatus;
            UpdateUI();
        }

        private void toolStripButtonPlay_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoPlay));
        }
        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodNoArguments(this.DoPause));
        }
        #endregion

        #region Generics
        /// <summary>
        /// The enum name is the resource key, so a mode with no matching resource yields null.
        /// </summary>
        private string GetReconstructionModeName(ReconstructionMode mode)
        {
            return SharedResources.ResourceManager.GetString(mode.ToString());
        }
        /// <summary>
        /// Builds a CultureInfo from the code, an unknown code throws, and looks up its English
        /// name as a resource key. A found resource is cut at its first "(", so a value "Name
        /// (Region)" becomes "Name". When there is no resource, the English name is returned as it
        /// is, parentheses included.
        /// </summary>
        private string GetLanguageNameFromCode(string code)
        {
            CultureInfo englishCultureInfo = new CultureInfo(code, false);
            string name = englishCultureInfo.EnglishName;
            string lang = SharedResources.ResourceManager.GetString(name);
            if (lang != null)
            {
                int par = lang.IndexOf("(");
                if (par != -1)
                {
                    lang = lang.Substring(0, par).Trim();
                }
                name = lang;
            }
            return name;
        }

        /// <summary>
        /// Signature shared by all the Do* methods posted through BeginInvoke.
        /// </summary>
        public delegate void MethodNoArguments();
        #endregion

        #region Options pages

        /// <summary>
        /// Rebuilds the combo with one OcrComboItem for each installed OCR language, keeping the
        /// code and a name formatted from the language. The combo shows the name.
        /// </summary>
        private void LoadOCRCombo(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            ICollection<string> ocrLanguages = SolidFramework.Imaging.Ocr.Languages;
            foreach (string code in ocrLanguages)
            {
                // Add the code to the combo item
                OcrComboItem item = new OcrComboItem();
                item.Code = code;
                item.Name = string.Format(SharedResources.OCRInLanguage, GetLanguageNameFromCode(code));
                comboBox.Items.Add(item);
            }

            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Code";
        }

        /// <summary>
        /// Selects the first item whose code matches. With no match the selection stays as it was.
        /// </summary>
        void SelectOCRCombo(ComboBox comboBox, string code)
        {
            foreach (object i in comboBox.Items)
            {
                OcrComboItem item = i as OcrComboItem;
                if (item.Code == code) 
                { 
                    comboBox.SelectedItem = i; 
                    break; 
                }
            }
        }

        /// <summary>
        /// Selects the first item with a matching mode; with no match the selection stays as it
        /// was.
        /// </summary>
        void SelectComplianceCombo(ComboBox comboBox, ValidationMode mode)
        {
            foreach (object i in comboBox.Items)
            {
                PdfAComplianceComboItem item = i as PdfAComplianceComboItem;
                if ( item.Mode == mode ) 
                { 
                    comboBox.SelectedItem = i; 
                    break; 
                }
            }
        }

        /// <summary>
        /// Shared by all four OCR combos. A change in any one updates the model, and UpdateUI then
        /// moves the other three to the same code; their own events see no difference and stop
        /// there.
        /// </summary>
        private void comboBoxOCRLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox source = sender as ComboBox;
            if (processModel != null && (source.SelectedItem!=null))
            {
                if (processModel.OCRLanguage != (source.SelectedItem as OcrComboItem).Code)
                {
                    processModel.OCRLanguage = (source.SelectedItem as OcrComboItem).Code;
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// Both optimize checkboxes write the same model flag, and UpdateUI copies it back into the
        /// other one.
        /// </summary>
        private void checkBoxOptimizeSize_CheckedChanged(object sender, EventArgs e)
        {
            if (processModel != null)
            {
                if (processModel.OptimizeSize != checkBoxOptimizeSize.Checked)
                {
                    processModel.OptimizeSize = checkBoxOptimizeSize.Checked;
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
        }

        private void checkBoxOptimizeSize2_CheckedChanged(object sender, EventArgs e)
        {
            if (processModel != null)
            {
                if (processModel.OptimizeSize != checkBoxOptimizeSize2.Checked)
                {
                    processModel.OptimizeSize = checkBoxOptimizeSize2.Checked;
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
        }


        /// <summary>
        /// Changing this flag also shows or hides the PDF/A OCR language combo through UpdateUI.
        /// </summary>
        private void checkBoxSearchableText_CheckedChanged(object sender, EventArgs e)
        {
            if (processModel != null)
            {
                if (processModel.PDFASearchable != checkBoxSearchableText.Checked)
                {
                    processModel.PDFASearchable = checkBoxSearchableText.Checked;
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// VerifyOnly only changes which description UpdateUI writes for a validation job.
        /// </summary>
        private void checkBoxVerifyOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (processModel != null)
            {
                if (processModel.VerifyOnly != checkBoxVerifyOnly.Checked)
                {
                    processModel.VerifyOnly = checkBoxVerifyOnly.Checked;
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// The compliance level is read from the selected item's Mode, so the combo's order is not
        /// involved.
        /// </summary>
        private void comboBoxCompliance_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (processModel != null && (comboBoxCompliance.SelectedItem != null))
            {
                if (processModel.PDFACompliance != (comboBoxCompliance.SelectedItem as PdfAComplianceComboItem).Mode)
                {
                    processModel.PDFACompliance = (comboBoxCompliance.SelectedItem as PdfAComplianceComboItem).Mode;
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
        }
        #endregion

        /// <summary>
        /// The checkbox can only turn logging off: it is shown only while logging is on, so a click
        /// that unchecks it disables logging and hides it.
        /// </summary>
        private void checkBoxLoggingOn_Click(object sender, EventArgs e)
        {
            if (!this.checkBoxLoggingOn.Checked)
            {
                // Disable logging
                app.AppData.EnableLogging = false;
                app.UpdateLogging();

                // Hide the menu item
                this.checkBoxLoggingOn.Visible = false;
            }
        }

        /// <summary>
        /// Clears the queue's counters and the graph together so that both start from zero. This
        /// expects processQueue to exist.
        /// </summary>
        private void buttonResetStats_Click(object sender, EventArgs e)
        {
            processQueue.ResetStatistics();
            this.StatsGraph.Reset();
        }

        /// <summary>
        /// Re-entrancy guard: while column widths are being set, a nested call returns at once.
        /// </summary>
        private int listViewResizing = 0;
        private void ResizeListView(ListView listView)
        {
            if (listViewResizing == 0)
            {
                listViewResizing++;
                // make sure all columns fit on the list panel client area
                if (listView != null)
                {
                    // Each column's Tag must be a numeric string. With weights 75 and 25 the total
                    // is 100, and a 400-pixel client area gives widths of 300 and 100.
                    float totalWeight = 0.0f;
                    for (int i = 0; i < listView.Columns.Count; i++)
                    {
                        totalWeight += System.Convert.ToInt32((string)listView.Columns[i].Tag);
                    }
                    for (int i = 0; i < listView.Columns.Count; i++)
                    {
                        float share = System.Convert.ToInt32((string)listView.Columns[i].Tag) / totalWeight;
                        listView.Columns[i].Width = (int)(share * listView.ClientRectangle.Width);
                    }
                }
                listViewResizing--;
            }
            return;
        }

        private void listViewStatistics_SizeChanged(object sender, EventArgs e)
        {
            this.ResizeListView(sender as ListView);
        }

        /// <summary>
        /// Index 0, 1 or 2 maps to Flowing, Exact or Continuous, the reverse of UpdateUI. Any other
        /// index, such as -1, keeps the model's mode, so nothing is marked modified.
        /// </summary>
        private void comboBoxReconstruction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (processModel != null)
            {
                ReconstructionMode mode = processModel.ReconstructionMode;
                switch (this.comboBoxReconstruction.SelectedIndex)
                {
                    case 0:
                        mode = ReconstructionMode.Flowing;
                        break;
                    case 1:
                        mode = ReconstructionMode.Exact;
                        break;
                    case 2:
                        mode = ReconstructionMode.Continuous;
                        break;
                }
                if (processModel.ReconstructionMode != mode)
                {
                    processModel.ReconstructionMode = mode;
                    processModel.Modified = true;
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// Every keystroke in a folder box drops the cached check, so the next FoldersValidated
        /// call tests the folders again.
        /// </summary>
        private void SourceFolderText_TextChanged(object sender, EventArgs e)
        {
            FoldersWereValidated = false;
        }

        /// <summary>
        /// Same as the source folder: any edit drops the cached folder check.
        /// </summary>
        private void OutputFolderText_TextChanged(object sender, EventArgs e)
        {
            FoldersWereValidated = false;
        }

        /// <summary>
        /// Same as the source folder: any edit drops the cached folder check.
        /// </summary>
        private void ErrorFolderText_TextChanged(object sender, EventArgs e)
        {
            FoldersWereValidated = false;
        }
    }
}
