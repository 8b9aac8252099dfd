// Stand-in for the vendor's PDF engine (SolidFramework): its dialogs, thin wrappers on the Windows
// Forms dialogs; the message box with a check box is a small form.
using System.Drawing;
using System.Windows.Forms;

namespace SolidFramework.Forms
{
    public abstract class SolidFileDialog<T> where T : FileDialog, new()
    {
        readonly IWin32Window owner;

        protected SolidFileDialog(IWin32Window owner)
        {
            this.owner = owner;
        }

        public string Filter { get; set; }
        public string FileName { get; set; }

        public DialogResult ShowDialog()
        {
            using (T dialog = new T())
            {
                dialog.Filter = Filter;
                dialog.FileName = FileName;
                DialogResult result = dialog.ShowDialog(owner);
                FileName = dialog.FileName;
                return result;
            }
        }
    }

    public class SolidSaveFileDialog : SolidFileDialog<SaveFileDialog>
    {
        public SolidSaveFileDialog(IWin32Window owner) : base(owner)
        {
        }
    }

    public class SolidOpenFileDialog : SolidFileDialog<OpenFileDialog>
    {
        public SolidOpenFileDialog(IWin32Window owner) : base(owner)
        {
        }
    }

    public class SolidFolderBrowserDialog
    {
        readonly IWin32Window owner;

        public SolidFolderBrowserDialog(IWin32Window owner)
        {
            this.owner = owner;
        }

        public bool ShowNewFolderButton { get; set; }
        public string Description { get; set; }
        public string SelectedPath { get; set; }

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = ShowNewFolderButton;
                dialog.Description = Description;
                dialog.SelectedPath = SelectedPath;
                DialogResult result = dialog.ShowDialog(owner);
                SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }

    /// <summary>
    /// A message box whose instance form adds a check box under the text.
    /// </summary>
    public class SolidMessageBox : Form
    {
        readonly IWin32Window owner;

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public SolidMessageBox(IWin32Window owner)
        {
            this.owner = owner;
        }

        public string Content { get; set; }
        public MessageBoxButtons Buttons { get; set; }
        public MessageBoxIcon MessageIcon { get; set; }
        public string CheckBoxText { get; set; }
        public bool CheckBoxChecked { get; set; }

        public DialogResult Execute()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 170);
            Icon icon = MessageIcon == MessageBoxIcon.Warning ? SystemIcons.Warning : MessageIcon == MessageBoxIcon.Error ? SystemIcons.Error :
                MessageIcon == MessageBoxIcon.Question ? SystemIcons.Question : MessageIcon == MessageBoxIcon.Information ? SystemIcons.Information : null;
            if (icon != null)
            {
                Controls.Add(new PictureBox { Image = icon.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) });
            }
            Controls.Add(new Label { Text = Content, Bounds = new Rectangle(56, 12, 372, 90) });
            CheckBox checkBox = new CheckBox { Name = "checkBox", Text = CheckBoxText, Checked = CheckBoxChecked, Bounds = new Rectangle(56, 104, 372, 24) };
            Controls.Add(checkBox);
            DialogResult[] results = Buttons == MessageBoxButtons.OK ? new[] { DialogResult.OK } :
                Buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel } :
                Buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } :
                Buttons == MessageBoxButtons.YesNoCancel ? new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel } :
                Buttons == MessageBoxButtons.RetryCancel ? new[] { DialogResult.Retry, DialogResult.Cancel } :
                new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
            for (int i = 0; i < results.Length; i++)
            {
                Button button = new Button { Name = "button" + results[i], Text = results[i].ToString(), DialogResult = results[i] };
                button.Bounds = new Rectangle(ClientSize.Width - (results.Length - i) * 92, 134, 84, 26);
                Controls.Add(button);
            }
            DialogResult result = ShowDialog(owner);
            CheckBoxChecked = checkBox.Checked;
            return result;
        }
    }
}
