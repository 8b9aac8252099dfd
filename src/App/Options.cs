/*
 * Holds the user's options and the dialog that edits them. OptionsStorage loads once from
 * Options.xml in the user folder and falls back to its constructor defaults when the file or an
 * element is missing; it writes only when IsModified is set to true. OptionsForm builds the panels
 * chosen by OptionPanels flags and fills each from OptionsStorage.Current. On OK it copies back
 * only the visible panels' choices and saves them. The language list comes from satellite resource
 * folders beside the program, and the OCR list from the codes the caller passes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BelsaTra.App.Options
{
    /// <summary>
    /// Flag values, so panels can be combined; All is 7, all three bits together.
    /// </summary>
    [Flags]
    public enum OptionPanels
    {
        None = 0,
        Language = 1,
        OcrLanguage = 2,
        Warnings = 4,
        All = Language | OcrLanguage | Warnings
    }

    /// <summary>
    /// The user's options, kept as XML in the user folder.
    /// </summary>
    public class OptionsStorage
    {
        const string FileName = "Options.xml";
        static OptionsStorage current;

        /// <summary>
        /// Loaded on first use and then shared; a missing file gives a new instance with the
        /// defaults below.
        /// </summary>
        public static OptionsStorage Current
        {
            get { return current ?? (current = XmlStorage.Load<OptionsStorage>(FileName)); }
        }

        /// <summary>
        /// XmlSerializer builds through this constructor before it reads, so these defaults stay
        /// for any element the file lacks.
        /// </summary>
        public OptionsStorage()
        {
            LanguageCode = "en";
            // OptionsForm resolves "**" to the two-letter code of the user interface language.
            OcrLanguageID = "**";
            WarnOutputFolder = true;
        }

        /// <summary>
        /// The culture name of the user interface.
        /// </summary>
        public string LanguageCode { get; set; }

        /// <summary>
        /// The default OCR language; "**" follows the user interface language.
        /// </summary>
        public string OcrLanguageID { get; set; }

        public bool WarnOutputFolder { get; set; }

        /// <summary>
        /// Setting it writes the options at once, so a restart that follows reads them; nothing
        /// stays unwritten afterwards.
        /// </summary>
        [XmlIgnore]
        public bool IsModified
        {
            // Always false; XmlIgnore keeps it out of the file, and setting false does nothing.
            get { return false; }
            set
            {
                if (value)
                {
                    XmlStorage.Save(FileName, this);
                }
            }
        }
    }

    public class OptionsForm : Form
    {
        /// <summary>
        /// The names let macro scripts reach these controls.
        /// </summary>
        readonly ComboBox language = new ComboBox { Name = "comboBoxLanguage", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox ocrLanguage = new ComboBox { Name = "comboBoxOcrLanguage", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckBox warnOutputFolder = new CheckBox { Name = "checkBoxWarnOutputFolder", Text = "Show the output folder warning before a run" };
        readonly OptionPanels visiblePanels;

        /// <summary>
        /// Hands the panel choices, the picture and the OCR codes to the private constructor.
        /// </summary>
        public static OptionsForm Create(Capabilities capabilities, OptionPanels defaultPanel, OptionPanels visiblePanels,
            Image featureImage, ICollection<string> ocrLanguages)
        {
            return new OptionsForm(defaultPanel, visiblePanels, featureImage, ocrLanguages);
        }

        OptionsForm(OptionPanels defaultPanel, OptionPanels visiblePanels, Image featureImage, ICollection<string> ocrLanguages)
        {
            this.visiblePanels = visiblePanels;
            OptionsStorage options = OptionsStorage.Current;
            FormLayout.Dialog(this, "Options", 460, 250);
            FormLayout.Add(this, new PictureBox { Image = featureImage, SizeMode = PictureBoxSizeMode.Zoom }, 12, 12, 96, 96, null);

            // English and each culture the program ships its text for, in a satellite folder.
            Assembly assembly = typeof(OptionsForm).Assembly;
            // English always comes first, so index 0 is the fallback when LanguageCode matches no
            // listed culture.
            language.Items.Add(new CultureInfo("en"));
            foreach (string folder in Directory.GetDirectories(Path.GetDirectoryName(assembly.Location)))
            {
                if (File.Exists(Path.Combine(folder, assembly.GetName().Name + ".resources.dll")))
                {
                    // The folder name is taken as the culture name, so a folder "de" that holds
                    // the resources assembly adds German.
                    language.Items.Add(new CultureInfo(Path.GetFileName(folder)));
                }
            }
            language.DisplayMember = "NativeName";
            // English is selected first; the loop below then selects any item whose Name equals
            // the stored code.
            language.SelectedIndex = 0;
            foreach (CultureInfo culture in language.Items)
            {
                if (culture.Name == options.LanguageCode)
                {
                    language.SelectedItem = culture;
                }
            }

            // With "**" the UI language is followed, so a UI culture of de-DE makes the wanted OCR
            // code "de".
            string ocrCode = options.OcrLanguageID == "**" ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName : options.OcrLanguageID;
            ocrLanguage.DisplayMember = "Value";
            foreach (string code in ocrLanguages)
            {
                // Each item pairs a code with its English name; DisplayMember shows the Value, and
                // Store reads back the Key.
                ocrLanguage.Items.Add(new KeyValuePair<string, string>(code, new CultureInfo(code).EnglishName));
                // The first item is selected as a fallback and a later matching code replaces it:
                // with codes en, de, fr and "de" wanted, the index goes 0 and then 1. An empty
                // collection leaves nothing selected, which Store allows for.
                if (code == ocrCode || ocrLanguage.Items.Count == 1)
                {
                    ocrLanguage.SelectedIndex = ocrLanguage.Items.Count - 1;
                }
            }

            warnOutputFolder.Checked = options.WarnOutputFolder;

            // Visible panels stack from y 12 in steps of 66, a 60-high group plus a gap of 6; with
            // all three shown they sit at 12, 78 and 144 and end at 204, above the buttons at 214.
            int top = 12;
            AddPanel(OptionPanels.Language, "User interface language", language, defaultPanel, ref top);
            AddPanel(OptionPanels.OcrLanguage, "Default OCR language", ocrLanguage, defaultPanel, ref top);
            AddPanel(OptionPanels.Warnings, "Warnings", warnOutputFolder, defaultPanel, ref top);

            Button ok = FormLayout.Add(this, new Button { Name = "buttonOK" }, 272, 214, 84, 26, "OK");
            // The OK button has no DialogResult of its own; Store sets one after saving, and that
            // closes the form.
            ok.Click += delegate { Store(); };
            CancelButton = FormLayout.Add(this, new Button { DialogResult = DialogResult.Cancel }, 364, 214, 84, 26, "Cancel");
            AcceptButton = ok;
        }

        /// <summary>
        /// A hidden panel is not added, so its control stays off the form. Only an exact match with
        /// defaultPanel takes the focus, so a combined value such as All focuses no panel.
        /// </summary>
        void AddPanel(OptionPanels panel, string title, Control control, OptionPanels defaultPanel, ref int top)
        {
            if ((visiblePanels & panel) != 0)
            {
                GroupBox group = FormLayout.Add(this, new GroupBox(), 120, top, 328, 60, title);
                // Text is null, so the check box keeps the text given in its initializer.
                FormLayout.Add(group, control, 12, 22, 304, 26, null);
                if (panel == defaultPanel)
                {
                    ActiveControl = control;
                }
                top += 66;
            }
        }

        /// <summary>
        /// Keeps the choices of the panels shown.
        /// </summary>
        void Store()
        {
            // Only visible panels are copied back, so a hidden panel's stored value is kept even
            // though its control was filled.
            OptionsStorage options = OptionsStorage.Current;
            if ((visiblePanels & OptionPanels.Language) != 0)
            {
                // SelectedIndex was set to at least 0 in the constructor, so a culture is selected
                // here.
                options.LanguageCode = ((CultureInfo)language.SelectedItem).Name;
            }
            if ((visiblePanels & OptionPanels.OcrLanguage) != 0 && ocrLanguage.SelectedItem != null)
            {
                options.OcrLanguageID = ((KeyValuePair<string, string>)ocrLanguage.SelectedItem).Key;
            }
            if ((visiblePanels & OptionPanels.Warnings) != 0)
            {
                options.WarnOutputFolder = warnOutputFolder.Checked;
            }
            // Writes Options.xml at once; the new LanguageCode takes effect when
            // SetupApplicationLanguage next reads it.
            options.IsModified = true;
            DialogResult = DialogResult.OK;
        }
    }
}
