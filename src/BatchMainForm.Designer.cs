using System.ComponentModel;
using System.Windows.Forms;

namespace BelsaTra.Program
{
    partial class BatchMainForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchMainForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageProcess = new System.Windows.Forms.TabPage();
            this.ConvertWordDetails = new System.Windows.Forms.Label();
            this.buttonConvertWord = new System.Windows.Forms.Button();
            this.SearchableDetails = new System.Windows.Forms.Label();
            this.buttonSearchablePDF = new System.Windows.Forms.Button();
            this.StartHereDetails = new System.Windows.Forms.Label();
            this.StartHere = new System.Windows.Forms.Label();
            this.ExtractTextDetails = new System.Windows.Forms.Label();
            this.buttonExtractText = new System.Windows.Forms.Button();
            this.ConvertPDFADetails = new System.Windows.Forms.Label();
            this.buttonConvertPDFA = new System.Windows.Forms.Button();
            this.ValidateDetails = new System.Windows.Forms.Label();
            this.buttonValidate = new System.Windows.Forms.Button();
            this.tabPageFolders = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ErrorFolder = new System.Windows.Forms.GroupBox();
            this.ErrorFolderError = new System.Windows.Forms.Label();
            this.ErrorFolderText = new System.Windows.Forms.TextBox();
            this.buttonBrowseError = new System.Windows.Forms.Button();
            this.OutputFolder = new System.Windows.Forms.GroupBox();
            this.OutputFolderError = new System.Windows.Forms.Label();
            this.OutputFolderText = new System.Windows.Forms.TextBox();
            this.buttonBrowseOutput = new System.Windows.Forms.Button();
            this.SourceFolder = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SourceFolderError = new System.Windows.Forms.Label();
            this.SourceFolderText = new System.Windows.Forms.TextBox();
            this.buttonBrowseSource = new System.Windows.Forms.Button();
            this.FoldersDetail = new System.Windows.Forms.Label();
            this.FoldersTitle = new System.Windows.Forms.Label();
            this.tabPageOptions = new System.Windows.Forms.TabPage();
            this.OptionsDetail = new System.Windows.Forms.Label();
            this.OptionsTitle = new System.Windows.Forms.Label();
            this.groupBoxToWord = new System.Windows.Forms.GroupBox();
            this.comboBoxReconstruction = new System.Windows.Forms.ComboBox();
            this.comboBoxOCRLanguage4 = new System.Windows.Forms.ComboBox();
            this.groupBoxValidation = new System.Windows.Forms.GroupBox();
            this.labelVerifyOnly = new System.Windows.Forms.Label();
            this.checkBoxVerifyOnly = new System.Windows.Forms.CheckBox();
            this.groupBoxPDFAOptions = new System.Windows.Forms.GroupBox();
            this.labelComplianceLevel = new System.Windows.Forms.Label();
            this.comboBoxCompliance = new System.Windows.Forms.ComboBox();
            this.comboBoxOCRLanguage = new System.Windows.Forms.ComboBox();
            this.checkBoxSearchableText = new System.Windows.Forms.CheckBox();
            this.checkBoxOptimizeSize = new System.Windows.Forms.CheckBox();
            this.groupBoxToText = new System.Windows.Forms.GroupBox();
            this.comboBoxOCRLanguage2 = new System.Windows.Forms.ComboBox();
            this.groupBoxSearchablePDF = new System.Windows.Forms.GroupBox();
            this.checkBoxOptimizeSize2 = new System.Windows.Forms.CheckBox();
            this.comboBoxOCRLanguage3 = new System.Windows.Forms.ComboBox();
            this.tabPageStatus = new System.Windows.Forms.TabPage();
            this.StatsGraph = new BelsaTra.Program.PushGraph();
            this.listViewStatistics = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonResetStats = new System.Windows.Forms.Button();
            this.groupBoxOptionDisplay = new System.Windows.Forms.GroupBox();
            this.labelOptionsChosen = new System.Windows.Forms.Label();
            this.textBoxProcessPath = new System.Windows.Forms.TextBox();
            this.labelProcessPath = new System.Windows.Forms.Label();
            this.textBoxErrorFolder = new System.Windows.Forms.TextBox();
            this.labelErrorFolder = new System.Windows.Forms.Label();
            this.textBoxOutputFolder = new System.Windows.Forms.TextBox();
            this.labelOutputFolder = new System.Windows.Forms.Label();
            this.textBoxSourceFolder = new System.Windows.Forms.TextBox();
            this.LabelSourceFolder = new System.Windows.Forms.Label();
            this.labelFileWatcherStatus = new System.Windows.Forms.Label();
            this.checkBoxLoggingOn = new System.Windows.Forms.CheckBox();
            this.QueueLengthField = new System.Windows.Forms.Label();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.tabControl1.SuspendLayout();
            this.tabPageProcess.SuspendLayout();
            this.tabPageFolders.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ErrorFolder.SuspendLayout();
            this.OutputFolder.SuspendLayout();
            this.SourceFolder.SuspendLayout();
            this.tabPageOptions.SuspendLayout();
            this.groupBoxToWord.SuspendLayout();
            this.groupBoxValidation.SuspendLayout();
            this.groupBoxPDFAOptions.SuspendLayout();
            this.groupBoxToText.SuspendLayout();
            this.groupBoxSearchablePDF.SuspendLayout();
            this.tabPageStatus.SuspendLayout();
            this.groupBoxOptionDisplay.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 

            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageProcess);
            this.tabControl1.Controls.Add(this.tabPageFolders);
            this.tabControl1.Controls.Add(this.tabPageOptions);
            this.tabControl1.Controls.Add(this.tabPageStatus);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            // 
            // tabPageProcess
            // 
            this.tabPageProcess.Controls.Add(this.ConvertWordDetails);
            this.tabPageProcess.Controls.Add(this.buttonConvertWord);
            this.tabPageProcess.Controls.Add(this.SearchableDetails);
            this.tabPageProcess.Controls.Add(this.buttonSearchablePDF);
            this.tabPageProcess.Controls.Add(this.StartHereDetails);
            this.tabPageProcess.Controls.Add(this.StartHere);
            this.tabPageProcess.Controls.Add(this.ExtractTextDetails);
            this.tabPageProcess.Controls.Add(this.buttonExtractText);
            this.tabPageProcess.Controls.Add(this.ConvertPDFADetails);
            this.tabPageProcess.Controls.Add(this.buttonConvertPDFA);
            this.tabPageProcess.Controls.Add(this.ValidateDetails);
            this.tabPageProcess.Controls.Add(this.buttonValidate);
            resources.ApplyResources(this.tabPageProcess, "tabPageProcess");
            this.tabPageProcess.Name = "tabPageProcess";
            this.tabPageProcess.UseVisualStyleBackColor = true;
            // 
            // ConvertWordDetails
            // 
            resources.ApplyResources(this.ConvertWordDetails, "ConvertWordDetails");
            this.ConvertWordDetails.Name = "ConvertWordDetails";
            // 
            // buttonConvertWord
            // 
            resources.ApplyResources(this.buttonConvertWord, "buttonConvertWord");
            this.buttonConvertWord.Name = "buttonConvertWord";
            this.buttonConvertWord.UseVisualStyleBackColor = true;
            this.buttonConvertWord.Click += new System.EventHandler(this.buttonConvertWord_Click);
            // 
            // SearchableDetails
            // 
            resources.ApplyResources(this.SearchableDetails, "SearchableDetails");
            this.SearchableDetails.Name = "SearchableDetails";
            // 
            // buttonSearchablePDF
            // 
            resources.ApplyResources(this.buttonSearchablePDF, "buttonSearchablePDF");
            this.buttonSearchablePDF.Name = "buttonSearchablePDF";
            this.buttonSearchablePDF.UseVisualStyleBackColor = true;
            this.buttonSearchablePDF.Click += new System.EventHandler(this.buttonSearchablePDF_Click);
            // 
            // StartHereDetails
            // 
            resources.ApplyResources(this.StartHereDetails, "StartHereDetails");
            this.StartHereDetails.Name = "StartHereDetails";
            // 
            // StartHere
            // 
            resources.ApplyResources(this.StartHere, "StartHere");
            this.StartHere.Name = "StartHere";
            // 
            // ExtractTextDetails
            // 
            resources.ApplyResources(this.ExtractTextDetails, "ExtractTextDetails");
            this.ExtractTextDetails.Name = "ExtractTextDetails";
            // 
            // buttonExtractText
            // 
            resources.ApplyResources(this.buttonExtractText, "buttonExtractText");
            this.buttonExtractText.Name = "buttonExtractText";
            this.buttonExtractText.UseVisualStyleBackColor = true;
            this.buttonExtractText.Click += new System.EventHandler(this.buttonExtractText_Click);
            // 
            // ConvertPDFADetails
            // 
            resources.ApplyResources(this.ConvertPDFADetails, "ConvertPDFADetails");
            this.ConvertPDFADetails.Name = "ConvertPDFADetails";
            // 
            // buttonConvertPDFA
            // 
            resources.ApplyResources(this.buttonConvertPDFA, "buttonConvertPDFA");
            this.buttonConvertPDFA.Name = "buttonConvertPDFA";
            this.buttonConvertPDFA.UseVisualStyleBackColor = true;
            this.buttonConvertPDFA.Click += new System.EventHandler(this.buttonConvertPDFA_Click);
            // 
            // ValidateDetails
            // 
            resources.ApplyResources(this.ValidateDetails, "ValidateDetails");
            this.ValidateDetails.Name = "ValidateDetails";
            // 
            // buttonValidate
            // 
            resources.ApplyResources(this.buttonValidate, "buttonValidate");
            this.buttonValidate.Name = "buttonValidate";
            this.buttonValidate.UseVisualStyleBackColor = true;
            this.buttonValidate.Click += new System.EventHandler(this.buttonValidate_Click);
            // 
            // tabPageFolders
            // 
            this.tabPageFolders.Controls.Add(this.tableLayoutPanel1);
            this.tabPageFolders.Controls.Add(this.FoldersDetail);
            this.tabPageFolders.Controls.Add(this.FoldersTitle);
            resources.ApplyResources(this.tabPageFolders, "tabPageFolders");
            this.tabPageFolders.Name = "tabPageFolders";
            this.tabPageFolders.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ErrorFolder, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.OutputFolder, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.SourceFolder, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ErrorFolder
            // 
            this.ErrorFolder.Controls.Add(this.ErrorFolderError);
            this.ErrorFolder.Controls.Add(this.ErrorFolderText);
            this.ErrorFolder.Controls.Add(this.buttonBrowseError);
            resources.ApplyResources(this.ErrorFolder, "ErrorFolder");
            this.ErrorFolder.Name = "ErrorFolder";
            this.ErrorFolder.TabStop = false;
            // 
            // ErrorFolderError
            // 
            resources.ApplyResources(this.ErrorFolderError, "ErrorFolderError");
            this.ErrorFolderError.ForeColor = System.Drawing.Color.Red;
            this.ErrorFolderError.Name = "ErrorFolderError";
            // 
            // ErrorFolderText
            // 
            resources.ApplyResources(this.ErrorFolderText, "ErrorFolderText");
            this.ErrorFolderText.Name = "ErrorFolderText";
            this.ErrorFolderText.TextChanged += new System.EventHandler(this.ErrorFolderText_TextChanged);
            this.ErrorFolderText.Validating += new System.ComponentModel.CancelEventHandler(this.ErrorFolderText_Validating);
            // 
            // buttonBrowseError
            // 
            resources.ApplyResources(this.buttonBrowseError, "buttonBrowseError");
            this.buttonBrowseError.Name = "buttonBrowseError";
            this.buttonBrowseError.UseVisualStyleBackColor = true;
            this.buttonBrowseError.Click += new System.EventHandler(this.buttonBrowseError_Click);
            // 
            // OutputFolder
            // 
            this.OutputFolder.Controls.Add(this.OutputFolderError);
            this.OutputFolder.Controls.Add(this.OutputFolderText);
            this.OutputFolder.Controls.Add(this.buttonBrowseOutput);
            resources.ApplyResources(this.OutputFolder, "OutputFolder");
            this.OutputFolder.Name = "OutputFolder";
            this.OutputFolder.TabStop = false;
            // 
            // OutputFolderError
            // 
            resources.ApplyResources(this.OutputFolderError, "OutputFolderError");
            this.OutputFolderError.ForeColor = System.Drawing.Color.Red;
            this.OutputFolderError.Name = "OutputFolderError";
            // 
            // OutputFolderText
            // 
            resources.ApplyResources(this.OutputFolderText, "OutputFolderText");
            this.OutputFolderText.Name = "OutputFolderText";
            this.OutputFolderText.TextChanged += new System.EventHandler(this.OutputFolderText_TextChanged);
            this.OutputFolderText.Validating += new System.ComponentModel.CancelEventHandler(this.OutputFolderText_Validating);
            // 
            // buttonBrowseOutput
            // 
            resources.ApplyResources(this.buttonBrowseOutput, "buttonBrowseOutput");
            this.buttonBrowseOutput.Name = "buttonBrowseOutput";
            this.buttonBrowseOutput.UseVisualStyleBackColor = true;
            this.buttonBrowseOutput.Click += new System.EventHandler(this.buttonBrowseOutput_Click);
            // 
            // SourceFolder
            // 
            this.SourceFolder.Controls.Add(this.label1);
            this.SourceFolder.Controls.Add(this.SourceFolderError);
            this.SourceFolder.Controls.Add(this.SourceFolderText);
            this.SourceFolder.Controls.Add(this.buttonBrowseSource);
            resources.ApplyResources(this.SourceFolder, "SourceFolder");
            this.SourceFolder.MinimumSize = new System.Drawing.Size(550, 130);
            this.SourceFolder.Name = "SourceFolder";
            this.SourceFolder.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // SourceFolderError
            // 
            resources.ApplyResources(this.SourceFolderError, "SourceFolderError");
            this.SourceFolderError.ForeColor = System.Drawing.Color.Red;
            this.SourceFolderError.Name = "SourceFolderError";
            // 
            // SourceFolderText
            // 
            resources.ApplyResources(this.SourceFolderText, "SourceFolderText");
            this.SourceFolderText.Name = "SourceFolderText";
            this.SourceFolderText.TextChanged += new System.EventHandler(this.SourceFolderText_TextChanged);
            this.SourceFolderText.Validating += new System.ComponentModel.CancelEventHandler(this.SourceFolderText_Validating);
            // 
            // buttonBrowseSource
            // 
            resources.ApplyResources(this.buttonBrowseSource, "buttonBrowseSource");
            this.buttonBrowseSource.Name = "buttonBrowseSource";
            this.buttonBrowseSource.UseVisualStyleBackColor = true;
            this.buttonBrowseSource.Click += new System.EventHandler(this.buttonBrowseSource_Click);
            // 
            // FoldersDetail
            // 
            resources.ApplyResources(this.FoldersDetail, "FoldersDetail");
            this.FoldersDetail.Name = "FoldersDetail";
            // 
            // FoldersTitle
            // 
            resources.ApplyResources(this.FoldersTitle, "FoldersTitle");
            this.FoldersTitle.Name = "FoldersTitle";
            // 
            // tabPageOptions
            // 
            this.tabPageOptions.Controls.Add(this.OptionsDetail);
            this.tabPageOptions.Controls.Add(this.OptionsTitle);
            this.tabPageOptions.Controls.Add(this.groupBoxToWord);
            this.tabPageOptions.Controls.Add(this.groupBoxValidation);
            this.tabPageOptions.Controls.Add(this.groupBoxPDFAOptions);
            this.tabPageOptions.Controls.Add(this.groupBoxToText);
            this.tabPageOptions.Controls.Add(this.groupBoxSearchablePDF);
            resources.ApplyResources(this.tabPageOptions, "tabPageOptions");
            this.tabPageOptions.Name = "tabPageOptions";
            this.tabPageOptions.UseVisualStyleBackColor = true;
            // 
            // OptionsDetail
            // 
            resources.ApplyResources(this.OptionsDetail, "OptionsDetail");
            this.OptionsDetail.Name = "OptionsDetail";
            // 
            // OptionsTitle
            // 
            resources.ApplyResources(this.OptionsTitle, "OptionsTitle");
            this.OptionsTitle.Name = "OptionsTitle";
            // 
            // groupBoxToWord
            // 
            this.groupBoxToWord.Controls.Add(this.comboBoxReconstruction);
            this.groupBoxToWord.Controls.Add(this.comboBoxOCRLanguage4);
            resources.ApplyResources(this.groupBoxToWord, "groupBoxToWord");
            this.groupBoxToWord.Name = "groupBoxToWord";
            this.groupBoxToWord.TabStop = false;
            // 
            // comboBoxReconstruction
            // 
            this.comboBoxReconstruction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReconstruction.FormattingEnabled = true;
            this.comboBoxReconstruction.Items.AddRange(new object[] {
            resources.GetString("comboBoxReconstruction.Items"),
            resources.GetString("comboBoxReconstruction.Items1"),
            resources.GetString("comboBoxReconstruction.Items2")});
            resources.ApplyResources(this.comboBoxReconstruction, "comboBoxReconstruction");
            this.comboBoxReconstruction.Name = "comboBoxReconstruction";
            this.comboBoxReconstruction.SelectedIndexChanged += new System.EventHandler(this.comboBoxReconstruction_SelectedIndexChanged);
            // 
            // comboBoxOCRLanguage4
            // 
            this.comboBoxOCRLanguage4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOCRLanguage4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOCRLanguage4, "comboBoxOCRLanguage4");
            this.comboBoxOCRLanguage4.Name = "comboBoxOCRLanguage4";
            this.comboBoxOCRLanguage4.SelectedIndexChanged += new System.EventHandler(this.comboBoxOCRLanguage_SelectedIndexChanged);
            // 
            // groupBoxValidation
            // 
            resources.ApplyResources(this.groupBoxValidation, "groupBoxValidation");
            this.groupBoxValidation.Controls.Add(this.labelVerifyOnly);
            this.groupBoxValidation.Controls.Add(this.checkBoxVerifyOnly);
            this.groupBoxValidation.Name = "groupBoxValidation";
            this.groupBoxValidation.TabStop = false;
            // 
            // labelVerifyOnly
            // 
            resources.ApplyResources(this.labelVerifyOnly, "labelVerifyOnly");
            this.labelVerifyOnly.Name = "labelVerifyOnly";
            // 
            // checkBoxVerifyOnly
            // 
            resources.ApplyResources(this.checkBoxVerifyOnly, "checkBoxVerifyOnly");
            this.checkBoxVerifyOnly.Name = "checkBoxVerifyOnly";
            this.checkBoxVerifyOnly.UseVisualStyleBackColor = true;
            this.checkBoxVerifyOnly.CheckedChanged += new System.EventHandler(this.checkBoxVerifyOnly_CheckedChanged);
            // 
            // groupBoxPDFAOptions
            // 
            resources.ApplyResources(this.groupBoxPDFAOptions, "groupBoxPDFAOptions");
            this.groupBoxPDFAOptions.Controls.Add(this.labelComplianceLevel);
            this.groupBoxPDFAOptions.Controls.Add(this.comboBoxCompliance);
            this.groupBoxPDFAOptions.Controls.Add(this.comboBoxOCRLanguage);
            this.groupBoxPDFAOptions.Controls.Add(this.checkBoxSearchableText);
            this.groupBoxPDFAOptions.Controls.Add(this.checkBoxOptimizeSize);
            this.groupBoxPDFAOptions.Name = "groupBoxPDFAOptions";
            this.groupBoxPDFAOptions.TabStop = false;
            // 
            // labelComplianceLevel
            // 
            resources.ApplyResources(this.labelComplianceLevel, "labelComplianceLevel");
            this.labelComplianceLevel.Name = "labelComplianceLevel";
            // 
            // comboBoxCompliance
            // 
            this.comboBoxCompliance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompliance.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCompliance, "comboBoxCompliance");
            this.comboBoxCompliance.Name = "comboBoxCompliance";
            this.comboBoxCompliance.SelectedIndexChanged += new System.EventHandler(this.comboBoxCompliance_SelectedIndexChanged);
            // 
            // comboBoxOCRLanguage
            // 
            this.comboBoxOCRLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOCRLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOCRLanguage, "comboBoxOCRLanguage");
            this.comboBoxOCRLanguage.Name = "comboBoxOCRLanguage";
            this.comboBoxOCRLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxOCRLanguage_SelectedIndexChanged);
            // 
            // checkBoxSearchableText
            // 
            resources.ApplyResources(this.checkBoxSearchableText, "checkBoxSearchableText");
            this.checkBoxSearchableText.Name = "checkBoxSearchableText";
            this.checkBoxSearchableText.UseVisualStyleBackColor = true;
            this.checkBoxSearchableText.CheckedChanged += new System.EventHandler(this.checkBoxSearchableText_CheckedChanged);
            // 
            // checkBoxOptimizeSize
            // 
            resources.ApplyResources(this.checkBoxOptimizeSize, "checkBoxOptimizeSize");
            this.checkBoxOptimizeSize.Name = "checkBoxOptimizeSize";
            this.checkBoxOptimizeSize.UseVisualStyleBackColor = true;
            this.checkBoxOptimizeSize.CheckedChanged += new System.EventHandler(this.checkBoxOptimizeSize_CheckedChanged);
            // 
            // groupBoxToText
            // 
            this.groupBoxToText.Controls.Add(this.comboBoxOCRLanguage2);
            resources.ApplyResources(this.groupBoxToText, "groupBoxToText");
            this.groupBoxToText.Name = "groupBoxToText";
            this.groupBoxToText.TabStop = false;
            // 
            // comboBoxOCRLanguage2
            // 
            this.comboBoxOCRLanguage2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOCRLanguage2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOCRLanguage2, "comboBoxOCRLanguage2");
            this.comboBoxOCRLanguage2.Name = "comboBoxOCRLanguage2";
            this.comboBoxOCRLanguage2.SelectedIndexChanged += new System.EventHandler(this.comboBoxOCRLanguage_SelectedIndexChanged);
            // 
            // groupBoxSearchablePDF
            // 
            this.groupBoxSearchablePDF.Controls.Add(this.checkBoxOptimizeSize2);
            this.groupBoxSearchablePDF.Controls.Add(this.comboBoxOCRLanguage3);
            resources.ApplyResources(this.groupBoxSearchablePDF, "groupBoxSearchablePDF");
            this.groupBoxSearchablePDF.Name = "groupBoxSearchablePDF";
            this.groupBoxSearchablePDF.TabStop = false;
            // 
            // checkBoxOptimizeSize2
            // 
            resources.ApplyResources(this.checkBoxOptimizeSize2, "checkBoxOptimizeSize2");
            this.checkBoxOptimizeSize2.Name = "checkBoxOptimizeSize2";
            this.checkBoxOptimizeSize2.UseVisualStyleBackColor = true;
            this.checkBoxOptimizeSize2.CheckedChanged += new System.EventHandler(this.checkBoxOptimizeSize2_CheckedChanged);
            // 
            // comboBoxOCRLanguage3
            // 
            this.comboBoxOCRLanguage3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOCRLanguage3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOCRLanguage3, "comboBoxOCRLanguage3");
            this.comboBoxOCRLanguage3.Name = "comboBoxOCRLanguage3";
            this.comboBoxOCRLanguage3.SelectedIndexChanged += new System.EventHandler(this.comboBoxOCRLanguage_SelectedIndexChanged);
            // 
            // tabPageStatus
            // 
            this.tabPageStatus.Controls.Add(this.StatsGraph);
            this.tabPageStatus.Controls.Add(this.listViewStatistics);
            this.tabPageStatus.Controls.Add(this.buttonResetStats);
            this.tabPageStatus.Controls.Add(this.groupBoxOptionDisplay);
            this.tabPageStatus.Controls.Add(this.labelFileWatcherStatus);
            this.tabPageStatus.Controls.Add(this.checkBoxLoggingOn);
            this.tabPageStatus.Controls.Add(this.QueueLengthField);
            this.tabPageStatus.Controls.Add(this.buttonPause);
            this.tabPageStatus.Controls.Add(this.buttonPlay);
            resources.ApplyResources(this.tabPageStatus, "tabPageStatus");
            this.tabPageStatus.Name = "tabPageStatus";
            this.tabPageStatus.UseVisualStyleBackColor = true;
            // 
            // StatsGraph
            // 
            resources.ApplyResources(this.StatsGraph, "StatsGraph");
            this.StatsGraph.BackColor = System.Drawing.Color.Black;
            this.StatsGraph.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.StatsGraph.Name = "StatsGraph";
            this.StatsGraph.TabStop = false;
            // 
            // listViewStatistics
            // 
            resources.ApplyResources(this.listViewStatistics, "listViewStatistics");
            this.listViewStatistics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewStatistics.Name = "listViewStatistics";
            this.listViewStatistics.UseCompatibleStateImageBehavior = false;
            this.listViewStatistics.View = System.Windows.Forms.View.Details;
            this.listViewStatistics.SizeChanged += new System.EventHandler(this.listViewStatistics_SizeChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Tag = "75";
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            this.columnHeader2.Tag = "25";
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // buttonResetStats
            // 
            resources.ApplyResources(this.buttonResetStats, "buttonResetStats");
            this.buttonResetStats.Name = "buttonResetStats";
            this.buttonResetStats.UseVisualStyleBackColor = true;
            this.buttonResetStats.Click += new System.EventHandler(this.buttonResetStats_Click);
            // 
            // groupBoxOptionDisplay
            // 
            resources.ApplyResources(this.groupBoxOptionDisplay, "groupBoxOptionDisplay");
            this.groupBoxOptionDisplay.Controls.Add(this.labelOptionsChosen);
            this.groupBoxOptionDisplay.Controls.Add(this.textBoxProcessPath);
            this.groupBoxOptionDisplay.Controls.Add(this.labelProcessPath);
            this.groupBoxOptionDisplay.Controls.Add(this.textBoxErrorFolder);
            this.groupBoxOptionDisplay.Controls.Add(this.labelErrorFolder);
            this.groupBoxOptionDisplay.Controls.Add(this.textBoxOutputFolder);
            this.groupBoxOptionDisplay.Controls.Add(this.labelOutputFolder);
            this.groupBoxOptionDisplay.Controls.Add(this.textBoxSourceFolder);
            this.groupBoxOptionDisplay.Controls.Add(this.LabelSourceFolder);
            this.groupBoxOptionDisplay.Name = "groupBoxOptionDisplay";
            this.groupBoxOptionDisplay.TabStop = false;
            // 
            // labelOptionsChosen
            // 
            resources.ApplyResources(this.labelOptionsChosen, "labelOptionsChosen");
            this.labelOptionsChosen.Name = "labelOptionsChosen";
            // 
            // textBoxProcessPath
            // 
            resources.ApplyResources(this.textBoxProcessPath, "textBoxProcessPath");
            this.textBoxProcessPath.Name = "textBoxProcessPath";
            this.textBoxProcessPath.ReadOnly = true;
            this.textBoxProcessPath.TabStop = false;
            // 
            // labelProcessPath
            // 
            resources.ApplyResources(this.labelProcessPath, "labelProcessPath");
            this.labelProcessPath.Name = "labelProcessPath";
            // 
            // textBoxErrorFolder
            // 
            resources.ApplyResources(this.textBoxErrorFolder, "textBoxErrorFolder");
            this.textBoxErrorFolder.Name = "textBoxErrorFolder";
            this.textBoxErrorFolder.ReadOnly = true;
            this.textBoxErrorFolder.TabStop = false;
            // 
            // labelErrorFolder
            // 
            resources.ApplyResources(this.labelErrorFolder, "labelErrorFolder");
            this.labelErrorFolder.Name = "labelErrorFolder";
            // 
            // textBoxOutputFolder
            // 
            resources.ApplyResources(this.textBoxOutputFolder, "textBoxOutputFolder");
            this.textBoxOutputFolder.Name = "textBoxOutputFolder";
            this.textBoxOutputFolder.ReadOnly = true;
            this.textBoxOutputFolder.TabStop = false;
            // 
            // labelOutputFolder
            // 
            resources.ApplyResources(this.labelOutputFolder, "labelOutputFolder");
            this.labelOutputFolder.Name = "labelOutputFolder";
            // 
            // textBoxSourceFolder
            // 
            resources.ApplyResources(this.textBoxSourceFolder, "textBoxSourceFolder");
            this.textBoxSourceFolder.Name = "textBoxSourceFolder";
            this.textBoxSourceFolder.ReadOnly = true;
            this.textBoxSourceFolder.TabStop = false;
            // 
            // LabelSourceFolder
            // 
            resources.ApplyResources(this.LabelSourceFolder, "LabelSourceFolder");
            this.LabelSourceFolder.Name = "LabelSourceFolder";
            // 
            // labelFileWatcherStatus
            // 
            resources.ApplyResources(this.labelFileWatcherStatus, "labelFileWatcherStatus");
            this.labelFileWatcherStatus.Name = "labelFileWatcherStatus";
            // 
            // checkBoxLoggingOn
            // 
            resources.ApplyResources(this.checkBoxLoggingOn, "checkBoxLoggingOn");
            this.checkBoxLoggingOn.ForeColor = System.Drawing.Color.Red;
            this.checkBoxLoggingOn.Name = "checkBoxLoggingOn";
            this.checkBoxLoggingOn.UseVisualStyleBackColor = true;
            this.checkBoxLoggingOn.Click += new System.EventHandler(this.checkBoxLoggingOn_Click);
            // 
            // QueueLengthField
            // 
            resources.ApplyResources(this.QueueLengthField, "QueueLengthField");
            this.QueueLengthField.Name = "QueueLengthField";
            // 
            // buttonPause
            // 
            resources.ApplyResources(this.buttonPause, "buttonPause");
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // buttonPlay
            // 
            resources.ApplyResources(this.buttonPlay, "buttonPlay");
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.toolStripButtonPlay_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unlockToolStripMenuItem,
            this.supportToolStripMenuItem1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // unlockToolStripMenuItem
            // 
            this.unlockToolStripMenuItem.Name = "unlockToolStripMenuItem";
            resources.ApplyResources(this.unlockToolStripMenuItem, "unlockToolStripMenuItem");
            this.unlockToolStripMenuItem.Click += new System.EventHandler(this.unlockToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem1
            // 
            this.supportToolStripMenuItem1.Name = "supportToolStripMenuItem1";
            resources.ApplyResources(this.supportToolStripMenuItem1, "supportToolStripMenuItem1");
            this.supportToolStripMenuItem1.Click += new System.EventHandler(this.supportToolStripMenuItem1_Click_1);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click_1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonHelp,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator1,
            this.toolStripButtonPlay,
            this.toolStripButtonPause});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNew, "toolStripButtonNew");
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonHelp, "toolStripButtonHelp");
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonOpen, "toolStripButtonOpen");
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonPlay
            // 
            this.toolStripButtonPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPlay, "toolStripButtonPlay");
            this.toolStripButtonPlay.Name = "toolStripButtonPlay";
            this.toolStripButtonPlay.Click += new System.EventHandler(this.toolStripButtonPlay_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPause, "toolStripButtonPause");
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // BatchMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);

            this.MainMenuStrip = this.menuStrip1;
            this.Name = "BatchMainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchMainForm_FormClosing);
            this.Load += new System.EventHandler(this.BatchMainForm_Load);
            this.ResizeEnd += new System.EventHandler(this.BatchMainForm_ResizeEnd);
            this.Move += new System.EventHandler(this.BatchMainForm_Move);
            this.tabControl1.ResumeLayout(false);
            this.tabPageProcess.ResumeLayout(false);
            this.tabPageProcess.PerformLayout();
            this.tabPageFolders.ResumeLayout(false);
            this.tabPageFolders.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ErrorFolder.ResumeLayout(false);
            this.ErrorFolder.PerformLayout();
            this.OutputFolder.ResumeLayout(false);
            this.OutputFolder.PerformLayout();
            this.SourceFolder.ResumeLayout(false);
            this.SourceFolder.PerformLayout();
            this.tabPageOptions.ResumeLayout(false);
            this.tabPageOptions.PerformLayout();
            this.groupBoxToWord.ResumeLayout(false);
            this.groupBoxValidation.ResumeLayout(false);
            this.groupBoxValidation.PerformLayout();
            this.groupBoxPDFAOptions.ResumeLayout(false);
            this.groupBoxPDFAOptions.PerformLayout();
            this.groupBoxToText.ResumeLayout(false);
            this.groupBoxSearchablePDF.ResumeLayout(false);
            this.groupBoxSearchablePDF.PerformLayout();
            this.tabPageStatus.ResumeLayout(false);
            this.tabPageStatus.PerformLayout();
            this.groupBoxOptionDisplay.ResumeLayout(false);
            this.groupBoxOptionDisplay.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageProcess;
        private System.Windows.Forms.TabPage tabPageFolders;
        private System.Windows.Forms.TabPage tabPageOptions;
        private System.Windows.Forms.TabPage tabPageStatus;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlay;
        private System.Windows.Forms.ToolStripButton toolStripButtonPause;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label ValidateDetails;
        private System.Windows.Forms.Button buttonValidate;
        private System.Windows.Forms.Label ExtractTextDetails;
        private System.Windows.Forms.Button buttonExtractText;
        private System.Windows.Forms.Label ConvertPDFADetails;
        private System.Windows.Forms.Button buttonConvertPDFA;
        private System.Windows.Forms.Label StartHereDetails;
        private System.Windows.Forms.Label StartHere;
        private System.Windows.Forms.Label SearchableDetails;
        private System.Windows.Forms.Button buttonSearchablePDF;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.Label FoldersDetail;
        private System.Windows.Forms.Label FoldersTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox SourceFolder;
        private System.Windows.Forms.GroupBox OutputFolder;
        private System.Windows.Forms.GroupBox ErrorFolder;
        private System.Windows.Forms.Button buttonBrowseSource;
        private System.Windows.Forms.Button buttonBrowseOutput;
        private System.Windows.Forms.Button buttonBrowseError;
        private System.Windows.Forms.TextBox ErrorFolderText;
        private System.Windows.Forms.TextBox OutputFolderText;
        private System.Windows.Forms.TextBox SourceFolderText;
        private System.Windows.Forms.Label OptionsDetail;
        private System.Windows.Forms.Label OptionsTitle;
        private System.Windows.Forms.Label ErrorFolderError;
        private System.Windows.Forms.Label OutputFolderError;
        private System.Windows.Forms.Label SourceFolderError;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button buttonPlay;
        public System.Windows.Forms.Label QueueLengthField;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxPDFAOptions;
        private System.Windows.Forms.ComboBox comboBoxOCRLanguage;
        private System.Windows.Forms.CheckBox checkBoxSearchableText;
        private System.Windows.Forms.CheckBox checkBoxOptimizeSize;
        private System.Windows.Forms.Label labelComplianceLevel;
        private System.Windows.Forms.ComboBox comboBoxCompliance;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBoxSearchablePDF;
        private System.Windows.Forms.ComboBox comboBoxOCRLanguage3;
        private System.Windows.Forms.GroupBox groupBoxToText;
        private System.Windows.Forms.ComboBox comboBoxOCRLanguage2;
        private System.Windows.Forms.CheckBox checkBoxLoggingOn;
        public System.Windows.Forms.Label labelFileWatcherStatus;
        private System.Windows.Forms.GroupBox groupBoxValidation;
        private System.Windows.Forms.CheckBox checkBoxVerifyOnly;
        private System.Windows.Forms.Label labelVerifyOnly;
        private System.Windows.Forms.GroupBox groupBoxOptionDisplay;
        private System.Windows.Forms.TextBox textBoxErrorFolder;
        private System.Windows.Forms.Label labelErrorFolder;
        private System.Windows.Forms.TextBox textBoxOutputFolder;
        private System.Windows.Forms.Label labelOutputFolder;
        private System.Windows.Forms.TextBox textBoxSourceFolder;
        private System.Windows.Forms.Label LabelSourceFolder;
        private System.Windows.Forms.TextBox textBoxProcessPath;
        private System.Windows.Forms.Label labelProcessPath;
        private System.Windows.Forms.CheckBox checkBoxOptimizeSize2;
        private System.Windows.Forms.Label labelOptionsChosen;
        private System.Windows.Forms.Button buttonResetStats;
        public System.Windows.Forms.ListView listViewStatistics;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        public PushGraph StatsGraph;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Label ConvertWordDetails;
        private System.Windows.Forms.Button buttonConvertWord;
        private System.Windows.Forms.GroupBox groupBoxToWord;
        private System.Windows.Forms.ComboBox comboBoxOCRLanguage4;
        private System.Windows.Forms.ComboBox comboBoxReconstruction;
    }
}
