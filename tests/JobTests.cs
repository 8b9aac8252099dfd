/*
 * Drives the main window, its dialogs and command-line starts with one test per job, and checks
 * the results on screen, in the stored options and on disk. The conversions underneath come from
 * the stubbed job envelopes, so each expected file and text follows from them: errors and reports
 * carry the stub's texts, validation rests on the pdfaid:part marker, and Word output is RTF built
 * from the PDF's literal strings. Tests that check persistence call Quit and Reload between two
 * starts, then read OptionsStorage.Current or the new window.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelsaTra.App;
using BelsaTra.App.Options;
using BelsaTra.Program;
using Xunit;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// One test a job of ../shared/JOBS.md, through the program's own classes as it joins them.
/// </summary>
public class JobTests : ProgramTest
{
    /// <summary>
    /// Expects the main window to be disabled behind a splash whose text begins with Trial version,
    /// and enabled only after Continue. The start offers just the Process tab, with three of the
    /// five process buttons visible and text extraction and Word conversion hidden.
    /// </summary>
    [Fact]
    public void J1_StartShowsTheTrialSplashThenTheProcessChoice()
    {
        BatchMainForm form = new BatchMainForm(new string[0]);
        form.Show();
        Splash splash = System.Windows.Forms.Application.OpenForms.OfType<Splash>().Single();
        Assert.False(form.Enabled);
        Assert.Contains(splash.Controls.Cast<Control>(), control => control.Text.StartsWith("Trial version"));

        Ui.Click(splash, "buttonContinue");

        Assert.True(form.Enabled);
        Assert.Equal(new[] { "tabPageProcess" }, Ui.TabNames(form));
        Assert.Equal(new[] { true, true, true, false, false },
            new[] { "buttonValidate", "buttonConvertPDFA", "buttonSearchablePDF", "buttonExtractText", "buttonConvertWord" }
            .Select(name => Ui.Get<Button>(form, name).Visible));
    }

    /// <summary>
    /// Choosing a process replaces the lone Process tab with Folders, Options and Status, selects
    /// Folders and titles the window Untitled. With no folders entered yet, the foldersValidated
    /// member stays false.
    /// </summary>
    [Fact]
    public void J2_AProcessButtonMakesAnUntitledModelOnTheFoldersTab()
    {
        BatchMainForm form = Ui.Start();

        Ui.Click(form, "buttonConvertPDFA");

        Assert.Equal(new[] { "tabPageFolders", "tabPageOptions", "tabPageStatus" }, Ui.TabNames(form));
        Assert.Equal("tabPageFolders", Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
        Assert.Equal("BelsaTra Automator - Untitled", form.Text);
        Assert.False((bool)Ui.Get<object>(form, "foldersValidated"));
    }

    /// <summary>
    /// Play is disabled until TypeFolders has filled in three existing folders. After that, the
    /// source error label is hidden and the output box holds the out folder under root.
    /// </summary>
    [Fact]
    public void J3_ValidFoldersEnableRun()
    {
        string root = Ui.NewFolder("src", "out", "err");
        BatchMainForm form = Ui.Start();
        Ui.Click(form, "buttonValidate");
        Assert.False(Ui.Get<Button>(form, "buttonPlay").Enabled);

        Ui.TypeFolders(form, root);

        Assert.True(Ui.Get<Button>(form, "buttonPlay").Enabled);
        Assert.False(Ui.Get<Label>(form, "SourceFolderError").Visible);
        Assert.Equal(Path.Combine(root, "out"), Ui.Get<TextBox>(form, "textBoxOutputFolder").Text);
    }

    /// <summary>
    /// The compliance list has eight entries here. With entry 3 chosen, searchable text off and
    /// size optimisation on, the status label must begin with the PDF/A-2b text followed by Unable
    /// to extract text and must name Segmentation optimization. The OCR language box must also be
    /// hidden.
    /// </summary>
    [Fact]
    public void J4_TheStatusDescriptionFollowsTheOptions()
    {
        BatchMainForm form = Ui.Start();
        Ui.Click(form, "buttonConvertPDFA");
        ComboBox compliance = Ui.Get<ComboBox>(form, "comboBoxCompliance");
        Assert.Equal(8, compliance.Items.Count);

        compliance.SelectedIndex = 3;
        Ui.Get<CheckBox>(form, "checkBoxSearchableText").Checked = false;
        Ui.Get<CheckBox>(form, "checkBoxOptimizeSize").Checked = true;
        Ui.Pump();

        string description = Ui.Get<Label>(form, "labelOptionsChosen").Text;
        Assert.StartsWith("Converting to PDF/A-2b (ISO 19005-2)... Unable to extract text", description);
        Assert.Contains("Segmentation optimization", description);
        Assert.False(Ui.Get<ComboBox>(form, "comboBoxOCRLanguage").Visible);
    }

    /// <summary>
    /// Save As names the window after the file, a change adds the asterisk and Save removes it. New
    /// goes back to the Process tab. Opening the same file restores the process, opens on the
    /// Status tab and keeps the changed checkbox ticked. The saved text holds a ProcessType
    /// element.
    /// </summary>
    [Fact]
    public void J5_SaveAsSaveAndOpenKeepTheProcessFile()
    {
        string root = Ui.NewFolder("src", "out", "err");
        string file = Path.Combine(root, "scan.eltatra");
        BatchMainForm form = Ui.Start();
        Ui.Click(form, "buttonSearchablePDF");
        Ui.TypeFolders(form, root);

        using (Ui.Answer(Ui.FileName(file)))
        {
            Ui.Click(form, "saveAsToolStripMenuItem");
        }
        Assert.Equal("BelsaTra Automator - scan.eltatra", form.Text);
        Ui.Get<CheckBox>(form, "checkBoxOptimizeSize2").Checked = true;
        Assert.Equal("BelsaTra Automator - scan.eltatra *", form.Text);
        Ui.Click(form, "saveToolStripMenuItem");
        Assert.Equal("BelsaTra Automator - scan.eltatra", form.Text);

        Ui.Click(form, "newToolStripMenuItem");
        Assert.Equal(new[] { "tabPageProcess" }, Ui.TabNames(form));
        using (Ui.Answer(Ui.FileName(file)))
        {
            Ui.Click(form, "openToolStripMenuItem");
        }

        Assert.Equal("BelsaTra Automator - scan.eltatra", form.Text);
        Assert.Equal("tabPageStatus", Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
        Assert.True(Ui.Get<CheckBox>(form, "checkBoxOptimizeSize2").Checked);
        Assert.Contains("<ProcessType>SearchablePDF</ProcessType>", File.ReadAllText(file));
    }

    /// <summary>
    /// Builds a source tree with a plain PDF, a PDF/A, a nested PDF and a text file, runs a PDF/A
    /// conversion, and checks where each file lands and what the statistics, pause and reset show.
    /// </summary>
    [Fact]
    public void J6_RunProcessesTheSourceTreeUntilPaused()
    {
        string root = Ui.NewFolder("src/sub", "out", "err");
        string src = Path.Combine(root, "src"), output = Path.Combine(root, "out"), error = Path.Combine(root, "err");
        Ui.Pdf(Path.Combine(src, "plain.pdf"));
        Ui.Pdf(Path.Combine(src, "archive.pdf"), Ui.PdfA);
        Ui.Pdf(Path.Combine(src, "sub", "nested.pdf"));
        File.WriteAllText(Path.Combine(src, "notes.txt"), "no PDF at all");
        OptionsStorage.Current.WarnOutputFolder = true;
        BatchMainForm form = Ui.Start();
        Ui.Click(form, "buttonConvertPDFA");
        Ui.TypeFolders(form, root);

        // Play insists on a saved file, then warns once about the output folder.
        using (Ui.Answer(Ui.Reply(DialogResult.OK), Ui.FileName(Path.Combine(root, "run.eltatra")),
            warning => { Ui.Get<CheckBox>(warning, "checkBox").Checked = true; warning.DialogResult = DialogResult.OK; }))
        {
            // Ticking the warning's checkbox before OK is what must leave WarnOutputFolder false
            // afterwards. It was set true above, so this run shows the warning.
            Ui.Click(form, "buttonPlay");
        }
        // Waits for one result of each kind. notes.txt fails in the stub's Run, which rejects any
        // source without a %PDF- header starting at or before index 1024, and that error message
        // carries the not a PDF text checked below.
        Ui.Until(() => File.Exists(Path.Combine(error, "notes.log")) && File.Exists(Path.Combine(output, "sub", "nested.pdf")) &&
            File.Exists(Path.Combine(output, "plain.xml")) && File.Exists(Path.Combine(output, "archive.pdf")), "the source tree");
        // dropped.pdf arrives after the first files are done, so it becomes output only if the run
        // keeps watching the source tree.
        Ui.Pdf(Path.Combine(src, "dropped.pdf"));
        Ui.Until(() => File.Exists(Path.Combine(output, "dropped.pdf")), "a file dropped while running");

        // WriteReport writes the source, each option property declared below JobEnvelope by its
        // string form (a TextWatermark by its Text) and the findings. PDF output jobs add no
        // findings, so this text reaches plain.xml only through an option the job received.
        Assert.Contains("SDK v8: evaluation copy", File.ReadAllText(Path.Combine(output, "plain.xml")));
        // Stub PDF output jobs write both a .pdf and a .xml for every source, so the missing
        // archive report is a choice made above the stub.
        Assert.False(File.Exists(Path.Combine(output, "archive.xml")));
        Assert.Contains("not a PDF", File.ReadAllText(Path.Combine(error, "notes.log")));
        Assert.True(File.Exists(Path.Combine(error, "notes.txt")));
        // Every file has left the source tree, including the failed text file, which is checked
        // for in the error folder.
        Assert.Empty(Directory.GetFiles(src, "*", SearchOption.AllDirectories));
        Assert.False(OptionsStorage.Current.WarnOutputFolder);
        Assert.StartsWith("BelsaTra Automator - run.eltatra The BelsaTra Automator is running.", form.Text);
        Label statistics = Ui.Get<Label>(form, "QueueLengthField");
        // Five jobs have run by now: plain, archive, nested, notes.txt and dropped. notes.txt
        // counts because JobProcessor increments JobsProcessed after every Run, whatever its
        // status.
        Ui.Until(() => statistics.Text.Contains(" 5 Jobs in "), "the statistics");
        // The elapsed time is given in seconds or minutes, followed by a rate with one decimal.
        Assert.Matches(@"Jobs in [\d.]+ (Seconds|Minutes) \d+\.\d Jobs/Min$", statistics.Text);

        // After Pause, a file dropped into the source must still be there after the 1500 wait, so
        // no new job may start while paused.
        Ui.Click(form, "buttonPause");
        Ui.Pdf(Path.Combine(src, "waiting.pdf"));
        Ui.Pump(1500);
        Assert.True(File.Exists(Path.Combine(src, "waiting.pdf")));
        Ui.Click(form, "buttonResetStats");
        // Checked at once, before any new job can add to the count. The number is padded to four
        // characters, so zero reads as three spaces and 0.
        Assert.StartsWith("   0 Jobs in", statistics.Text);

        // An empty file in the source tree is waited for, then left for a later run; Run goes on.
        // (Its content arrives late, so a run that waits for ever takes it in and fails here.)
        string empty = Path.Combine(src, "empty.pdf");
        File.WriteAllText(empty, "");
        // Disposing a System.Threading.Timer cancels its pending callback. The late content is
        // therefore written only if Play is still inside the click after 25 seconds, that is, only
        // if the run waits on the empty file without a bound.
        using (new System.Threading.Timer(delegate { Ui.Pdf(empty); }, null, 25000, System.Threading.Timeout.Infinite))
        {
            Ui.Click(form, "buttonPlay");
        }
        Ui.Until(() => File.Exists(Path.Combine(output, "waiting.pdf")), "the resumed run");
        // The file is still empty after the resumed run, and no output was made for it.
        Assert.Equal(0, new FileInfo(empty).Length);
        Assert.False(File.Exists(Path.Combine(output, "empty.pdf")));
    }

    /// <summary>
    /// A process file given at start runs without a click and opens on the Status tab. plain.pdf
    /// lacks pdfaid:part, so it gets the stub's NotValid finding, while archive.pdf passes.
    /// </summary>
    [Fact]
    public void J7_AProcessFileOnTheCommandLineRunsAtOnce()
    {
        string root = Ui.NewFolder("src", "out", "err");
        string src = Path.Combine(root, "src"), output = Path.Combine(root, "out"), error = Path.Combine(root, "err");
        Ui.Pdf(Path.Combine(src, "plain.pdf"));
        Ui.Pdf(Path.Combine(src, "archive.pdf"), Ui.PdfA);

        BatchMainForm form = Ui.Start(Ui.ProcessFile(root, ProcessType.ValidatePDFA, src, output, error));

        // A validation that fails goes to the error folder with its report.
        Ui.Until(() => File.Exists(Path.Combine(error, "plain.xml")) && File.Exists(Path.Combine(output, "archive.pdf")), "the validation");
        // The stub's validation job writes only an .xml report, so the .pdf files in the error and
        // output folders are the sources themselves, not job outputs.
        Assert.True(File.Exists(Path.Combine(error, "plain.pdf")));
        Assert.Contains("declares no PDF/A conformance", File.ReadAllText(Path.Combine(error, "plain.xml")));
        // A passing validation leaves no report beside its file.
        Assert.False(File.Exists(Path.Combine(output, "archive.xml")));
        Assert.Equal("tabPageStatus", Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
    }

    [Fact]
    public void J8_AMacroFileRunsItsStepsAgainstTheMainWindow()
    {
        string root = Ui.NewFolder("src", "out", "err");
        string script = Path.Combine(root, "setup.sdam");
        File.WriteAllLines(script, new[] { "; a process and its folders", "buttonValidate", "",
            "SourceFolderText=" + Path.Combine(root, "src"), "OutputFolderText=" + Path.Combine(root, "out"),
            "ErrorFolderText=" + Path.Combine(root, "err"), "tabPageStatus", "NoSuchControl", "tabPageOptions" });
        string stopped = null, tab = null, source = null;
        try
        {
            // The message handler samples the selected tab and the source box while the stop
            // message is still open, before the window is closed.
            using (Ui.Answer(splash => Ui.Press(splash, "buttonContinue"), message =>
            {
                BatchMainForm form = System.Windows.Forms.Application.OpenForms.OfType<BatchMainForm>().Last();
                stopped = Ui.Said(message);
                tab = Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Name;
                source = Ui.Get<TextBox>(form, "textBoxSourceFolder").Text;
                message.DialogResult = DialogResult.OK;
                // The user closes the window once the message has gone.
                Timer later = new Timer { Interval = 300 };
                // The tick disposes the timer before closing, so the window is closed only once.
                later.Tick += delegate { later.Dispose(); form.Close(); };
                later.Start();
            }, Ui.Reply(DialogResult.No)))
            {
                Ui.RunProgram(script);
            }
        }
        finally
        {
            // IsActive is set through the type, so it is static; resetting it in finally keeps a
            // failed run from leaving it set for later tests in the same process.
            MacroEngine.IsActive = false;
        }

        Assert.Contains("line 8: \"NoSuchControl\" was not found", stopped);
        Assert.Equal("tabPageStatus", tab);
        Assert.Equal(Path.Combine(root, "src"), source);
    }

    /// <summary>
    /// The LicenseServer stub refuses every key with a message containing did not accept, so the
    /// unlock dialog shows that answer and VerifyUser stays false.
    /// </summary>
    [Fact]
    public void J9_UnlockIsRefusedAndWordOutputKeepsTheWatermarkImage()
    {
        string answer = null;
        BatchMainForm form = Ui.Start();
        using (Ui.Answer(unlock =>
        {
            Ui.Get<TextBox>(unlock, "textBoxKey").Text = "ABCD-EFGH-1234";
            Ui.Press(unlock, "buttonUnlock");
            answer = Ui.Get<Label>(unlock, "labelAnswer").Text;
            unlock.DialogResult = DialogResult.Cancel;
        }))
        {
            Ui.Click(form, "unlockToolStripMenuItem");
        }
        Ui.Quit(form);
        Assert.Contains("did not accept", answer);
        Assert.False(Ui.App.VerifyUser());

        // A Word process file, a type this build hides, still runs from the command line.
        string root = Ui.NewFolder("src", "out", "err");
        // ExtractText keeps this parenthesised literal, and its plain ASCII passes the RTF
        // escaping unchanged, so Dear reader appears verbatim in letter.rtf.
        Ui.Pdf(Path.Combine(root, "src", "letter.pdf"), "BT (Dear reader) Tj ET");
        form = Ui.Start(Ui.ProcessFile(root, ProcessType.ConvertToWord, Path.Combine(root, "src"), Path.Combine(root, "out"), Path.Combine(root, "err")));
        string rtf = Path.Combine(root, "out", "letter.rtf");
        Ui.Until(() => File.Exists(rtf), "the Word output");
        // PdfToWordJobEnvelope writes the pict group only when ImageWatermarkPath is set, so this
        // run must have been given a watermark image.
        Assert.Contains(@"{\pict\pngblip ", File.ReadAllText(rtf));
        Assert.Contains("Dear reader", File.ReadAllText(rtf));
    }

    /// <summary>
    /// Logging turned on in About shows as Logging: on in the support text. After a restart, the
    /// Status tab's logging box is visible, and clicking it turns logging off and hides the box.
    /// </summary>
    [Fact]
    public void J10_AboutTurnsLoggingOnAndTheStatusBoxTurnsItOff()
    {
        string support = null;
        BatchMainForm form = Ui.Start();
        using (Ui.Answer(about => { Ui.Get<CheckBox>(about, "checkBoxLogging").Checked = true; about.DialogResult = DialogResult.OK; }))
        {
            Ui.Click(form, "aboutToolStripMenuItem");
        }
        using (Ui.Answer(help => { support = Ui.Get<TextBox>(help, "textBoxSupport").Text; help.Close(); }))
        {
            Ui.Click(form, "supportToolStripMenuItem1");
        }
        Ui.Quit(form);
        Assert.Contains("Logging: on", support);

        // A start with logging on writes the support text to the log.
        form = Ui.Start();
        // Each log line starts with a timestamp to the millisecond, then a tab.
        Assert.Matches(@"\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}\tSupport Info:", File.ReadAllText(Path.Combine(Ui.App.UserPath, "BelsaTra.log")));
        Ui.Click(form, "buttonValidate");
        Ui.Get<TabControl>(form, "tabControl1").SelectedTab = Ui.Get<TabPage>(form, "tabPageStatus");
        Assert.True(Ui.Get<CheckBox>(form, "checkBoxLoggingOn").Visible);
        Ui.Click(form, "checkBoxLoggingOn");
        Assert.False(Ui.App.AppData.EnableLogging);
        Assert.False(Ui.Get<CheckBox>(form, "checkBoxLoggingOn").Visible);
    }

    /// <summary>
    /// An OCR language picked by its key de and the output folder warning turned off both survive a
    /// quit and reload. LanguageCode, left alone, stays en.
    /// </summary>
    [Fact]
    public void J11_ToolsOptionsAreKeptAcrossRestarts()
    {
        BatchMainForm form = Ui.Start();
        using (Ui.Answer(options =>
        {
            ComboBox ocr = Ui.Get<ComboBox>(options, "comboBoxOcrLanguage");
            // The items are key/value pairs, so the entry is chosen by its key rather than by its
            // displayed text.
            ocr.SelectedItem = ocr.Items.Cast<KeyValuePair<string, string>>().First(item => item.Key == "de");
            Ui.Get<CheckBox>(options, "checkBoxWarnOutputFolder").Checked = false;
            Ui.Press(options, "buttonOK");
        }))
        {
            Ui.Click(form, "optionsToolStripMenuItem");
        }
        Ui.Quit(form);

        Ui.Reload();
        Assert.Equal("de", OptionsStorage.Current.OcrLanguageID);
        Assert.False(OptionsStorage.Current.WarnOutputFolder);
        Assert.Equal("en", OptionsStorage.Current.LanguageCode);
    }

    /// <summary>
    /// The window's location survives a restart, and its size comes back unchanged.
    /// </summary>
    [Fact]
    public void J12_TheWindowPlaceIsKept()
    {
        BatchMainForm form = Ui.Start();
        form.Location = new Point(60, 40);
        Size size = form.Size;
        Ui.Quit(form);

        Ui.Reload();
        form = Ui.Start();
        Assert.Equal(new Rectangle(60, 40, size.Width, size.Height), form.Bounds);
    }
}
