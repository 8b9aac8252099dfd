using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelsaTra.App;
using BelsaTra.App.Options;
using BelsaTra.Program;
using Xunit;
using Timer = System.Windows.Forms.Timer;

// The program's forms share one display, one user folder and static settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with the user folder set up and ends with the program's windows closed.
/// </summary>
public abstract class ProgramTest : IDisposable
{
    protected ProgramTest()
    {
        Ui.Prepare();
    }

    public void Dispose()
    {
        foreach (BatchMainForm form in System.Windows.Forms.Application.OpenForms.OfType<BatchMainForm>().ToList())
        {
            Ui.Quit(form);
        }
    }
}

/// <summary>
/// Drives the program as a user does: clicks, typing and answers to its dialogs.
/// </summary>
static class Ui
{
    public const string PdfA = "<rdf:Description pdfaid:part=\"2\" pdfaid:conformance=\"B\"/>";

    static Ui()
    {
        // The program keeps its settings and log in a user folder of the tests' own.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
        new UnPacker().Run();
    }

    /// <summary>
    /// Sets the user folder up before the program's first use; the static constructor does the work.
    /// </summary>
    public static void Prepare()
    {
    }

    public static BelsaTra.App.Application App
    {
        get { return BelsaTra.App.Application.Instance; }
    }

    public static string NewFolder(params string[] subfolders)
    {
        string path = Path.Combine(Path.GetTempPath(), "BelsaTra.Tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        foreach (string subfolder in subfolders)
        {
            Directory.CreateDirectory(Path.Combine(path, subfolder));
        }
        return path;
    }

    public static void Pdf(string path, string body = "BT (Hello) Tj ET")
    {
        File.WriteAllText(path, "%PDF-1.4\n" + body + "\n%%EOF\n");
    }

    public static string ProcessFile(string folder, ProcessType type, string source, string output, string error)
    {
        ProcessModel model = new ProcessModel { ProcessType = type, SourceFolder = source, OutputFolder = output, ErrorFolder = error };
        model.Path = Path.Combine(folder, type + ".eltatra");
        model.Save();
        return model.Path;
    }

    /// <summary>
    /// Opens the main window as Program.Main does and continues past the splash.
    /// </summary>
    public static BatchMainForm Start(params string[] args)
    {
        BatchMainForm form = new BatchMainForm(args);
        form.Show();
        Click(System.Windows.Forms.Application.OpenForms.OfType<Splash>().Single(), "buttonContinue");
        return form;
    }

    public static void RunProgram(params string[] args)
    {
        typeof(BatchMainForm).Assembly.GetType("BelsaTra.Program.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
    }

    public static void Quit(Form form)
    {
        using (Answer(Reply(DialogResult.No)))
        {
            form.Close();
            Pump();
        }
    }

    /// <summary>
    /// Reads the settings again from the user folder, as a new start of the program does.
    /// </summary>
    public static void Reload()
    {
        foreach (Type storage in new[] { typeof(AppDataStorage), typeof(OptionsStorage) })
        {
            storage.GetField("current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }

    /// <summary>
    /// A designer field of the form, or else the control of that name on it.
    /// </summary>
    public static T Get<T>(Control form, string name) where T : class
    {
        FieldInfo field = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        return field != null ? (T)field.GetValue(form) : form.Controls.Find(name, true).FirstOrDefault() as T;
    }

    public static void Press(Control form, string name)
    {
        object target = Get<object>(form, name);
        if (target is ToolStripItem)
        {
            ((ToolStripItem)target).PerformClick();
        }
        else
        {
            ((Control)target).Focus();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { EventArgs.Empty });
        }
    }

    public static void Click(Control form, string name)
    {
        Press(form, name);
        Pump();
    }

    /// <summary>
    /// Types the text into the field and leaves it, so its checks run.
    /// </summary>
    public static void Type(Control form, string name, string text)
    {
        Control field = Get<Control>(form, name);
        field.Text = text;
        typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(field, new object[] { new CancelEventArgs() });
        Pump();
    }

    /// <summary>
    /// Types the folders src, out and err under the root into the Folders tab.
    /// </summary>
    public static void TypeFolders(BatchMainForm form, string root)
    {
        Type(form, "SourceFolderText", Path.Combine(root, "src"));
        Type(form, "OutputFolderText", Path.Combine(root, "out"));
        Type(form, "ErrorFolderText", Path.Combine(root, "err"));
    }

    public static string[] TabNames(BatchMainForm form)
    {
        return Get<TabControl>(form, "tabControl1").TabPages.Cast<TabPage>().Select(page => page.Name).ToArray();
    }

    public static void Pump(int milliseconds = 300)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (DateTime.Now < end)
        {
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static void Until(Func<bool> done, string what)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!done())
        {
            if (DateTime.Now > end)
            {
                throw new TimeoutException(what);
            }
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Answers the forms that open next, other than the main window, one handler a form in order.
    /// </summary>
    public static IDisposable Answer(params Action<Form>[] handlers)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
        HashSet<Form> answered = new HashSet<Form>();
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>()
                .LastOrDefault(f => f.Visible && !(f is BatchMainForm) && !answered.Contains(f));
            if (form != null && queue.Count > 0)
            {
                answered.Add(form);
                queue.Dequeue()(form);
            }
        };
        timer.Start();
        return timer;
    }

    public static Action<Form> Reply(DialogResult result)
    {
        return form => form.DialogResult = result;
    }

    /// <summary>
    /// Types the path into a file dialog and accepts it.
    /// </summary>
    public static Action<Form> FileName(string path)
    {
        return dialog =>
        {
            All(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(dialog).OfType<Button>().First(button => button.Text.Contains("Save") || button.Text.Contains("Open")).PerformClick();
        };
    }

    /// <summary>
    /// The text a message box holds.
    /// </summary>
    public static string Said(Form box)
    {
        return string.Join("\n", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(field => field.FieldType == typeof(string)).Select(field => (string)field.GetValue(box)));
    }

    static IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));
    }
}
