/*
 * The tests drive the program's main window, its dialogs and its licence settings through the Ui
 * helpers, and check what a user would see. Each test derives from ProgramTest, so the user folder
 * is ready beforehand and any main window left open is closed afterwards. Dialogs are answered by
 * handlers queued with Ui.Answer before the click that opens them, in the order the dialogs
 * appear. Settings are static and shared, so a test that changes them puts them back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelsaTra.App;
using BelsaTra.Program;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the folder checks, the process files, the save prompts, the
/// licence check and the support screen alone.
/// </summary>
public class RuleTests : ProgramTest
{
    [Fact]
    public void EachFolderCheckNamesItsFailure()
    {
        // NewFolder creates root, root/a and root/a/inside, so the second case below uses real
        // folders, one nested in the other.
        string root = Ui.NewFolder("a/inside");
        string a = Path.Combine(root, "a");

        // A missing folder, one that can't be written to (even by root), and none at all.
        BatchMainForm form = Ui.Start(Ui.ProcessFile(root, ProcessType.ValidatePDFA, Path.Combine(root, "gone"), "/sys", ""));
        // The folders come from the process file given to Start, so the checks run without any
        // typing.
        Assert.Equal("tabPageFolders", Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
        Assert.Equal("Folder must exist.", Ui.Get<Label>(form, "SourceFolderError").Text);
        Assert.Equal("Folder must not be readonly.", Ui.Get<Label>(form, "OutputFolderError").Text);
        Assert.Equal("Need to set the folder first.", Ui.Get<Label>(form, "ErrorFolderError").Text);
        Assert.False(Ui.Get<Button>(form, "buttonPlay").Enabled);
        Ui.Quit(form);

        // The same folder twice, and one inside another.
        form = Ui.Start(Ui.ProcessFile(root, ProcessType.ValidatePDFA, a, a, Path.Combine(a, "inside")));
        Assert.Equal("Folder is set to the same as the existing source folder.", Ui.Get<Label>(form, "SourceFolderError").Text);
        Assert.Equal("Folder is set to the same as the existing source folder.", Ui.Get<Label>(form, "OutputFolderError").Text);
        Assert.Equal("Folder is set to be inside source folder.", Ui.Get<Label>(form, "ErrorFolderError").Text);
    }

    [Fact]
    public void OpenRefusesAProcessThisBuildHides()
    {
        string root = Ui.NewFolder();
        string said = null;
        BatchMainForm form = Ui.Start();
        // The first handler types the path of an ExtractText process file into the Open dialog.
        // The second handler records the text of the message box that follows and accepts it.
        using (Ui.Answer(Ui.FileName(Ui.ProcessFile(root, ProcessType.ExtractText, root, root, root)),
            message => { said = Ui.Said(message); message.DialogResult = DialogResult.OK; }))
        {
            Ui.Click(form, "openToolStripMenuItem");
        }

        Assert.Contains("Word conversion requires the text in the PDF to be converted to PDFA first", said);
        // Only the process tab remains, which shows no process was opened.
        Assert.Equal(new[] { "tabPageProcess" }, Ui.TabNames(form));
    }

    [Fact]
    public void UnsavedChangesAreOfferedBeforeNewCloseAndExit()
    {
        BatchMainForm form = Ui.Start();
        Ui.Click(form, "buttonValidate");
        Ui.Get<CheckBox>(form, "checkBoxVerifyOnly").Checked = true;

        // There are two Cancel replies, one for the prompt raised by New and one for the prompt
        // raised by Exit. Cancelling both keeps the window open and the options tab in place.
        using (Ui.Answer(Ui.Reply(DialogResult.Cancel), Ui.Reply(DialogResult.Cancel)))
        {
            Ui.Click(form, "newToolStripMenuItem");
            Ui.Click(form, "exitToolStripMenuItem");
        }
        Assert.True(form.Visible);
        Assert.Contains("tabPageOptions", Ui.TabNames(form));

        // Answering No discards the changes, so Close goes ahead.
        using (Ui.Answer(Ui.Reply(DialogResult.No)))
        {
            Ui.Click(form, "closeToolStripMenuItem");
        }
        Assert.Equal(new[] { "tabPageProcess" }, Ui.TabNames(form));
    }

    [Fact]
    public void TheLicenceCheckStaysClosed()
    {
        UserInput unlock = new UserInput(Ui.App);
        unlock.Show();
        Ui.Click(unlock, "buttonUnlock");
        Assert.Equal("Please enter a licence key.", Ui.Get<Label>(unlock, "labelAnswer").Text);
        unlock.Close();

        // A key written into the settings by hand is asked about again, and refused.
        Ui.App.AppData.LicenseKey = "ABCD-EFGH-1234";
        // The finally block clears the key even if the assertion fails, because later tests share
        // these settings.
        try
        {
            Assert.False(Ui.App.VerifyUser());
        }
        finally
        {
            Ui.App.AppData.LicenseKey = null;
        }
    }

    [Fact]
    public void TheHelpFlagOpensTheSupportScreenAlone()
    {
        string text = null;
        bool mainWindow = true;
        using (Ui.Answer(support =>
        {
            text = Ui.Get<TextBox>(support, "textBoxSupport").Text;
            // This check runs while the support screen is still open.
            mainWindow = System.Windows.Forms.Application.OpenForms.OfType<BatchMainForm>().Any(form => form.Visible);
            support.Close();
        }))
        {
            // Main is not public, so RunProgram invokes it by reflection. The support screen that
            // Main opens is answered by the handler set up above.
            Ui.RunProgram("/h");
        }

        Assert.Contains("Licence: trial", text);
        Assert.False(mainWindow);
    }
}
