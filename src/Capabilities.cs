/*
 * Overrides every feature flag of the base capabilities class with a fixed value: batch
 * processing, PDF/A conversion and validation, TIFF insertion, searchable PDF output, and Word and
 * PowerPoint to PDF are enabled, and the other conversions, extraction and editing features are
 * disabled. Program.Main creates one instance, builds its mutex name from the SolidApplication
 * value and hands the instance to the support form.
 */
using System;
using BelsaTra.App;

namespace BelsaTra.Program
{
    /// <summary>
    /// Implement delcared functionality of Capabilities code
    /// </summary>
    class Capabilities : BelsaTra.App.Capabilities
    {
        public override Boolean PDFtoWord { get { return false; } }
        public override Boolean PDFtoPowerPoint { get { return false; } }
        public override Boolean PDFtoExcel { get { return false; } }
        public override Boolean PDFtoHTML { get { return false; } }
        public override Boolean PDFtoText { get { return false; } }
        public override Boolean ExtractData { get { return false; } }
        public override Boolean ExtractImages { get { return false; } }
        public override Boolean MultiFileList { get { return false; } }
        public override Boolean BatchApplication { get { return true; } }
        public override Boolean PDFtoPDFA { get { return true; } }
        public override Boolean ValidatePDFA { get { return true; } }
        public override Boolean InsertPDF { get { return false; } }
        public override Boolean InsertTiff { get { return true; } }
        public override Boolean ScantoPDF { get { return false; } }
        public override Boolean PDFtoSearchablePDF { get { return true; } }	
        public override Boolean ScantoWordAddin { get { return false; } }
        public override Boolean PdfViewerEditable { get { return false; } }
        public override Boolean WordtoPDF { get { return true; } }
        public override Boolean PowerPointtoPDF { get { return true; } }
        public override Boolean SolidPDFCreator { get { return false; } }
        public override Boolean Combine { get { return false; } }
        /// <summary>
        /// Program concatenates this value with " Mutex", so the ProWord identity yields the name
        /// "ProWord Mutex"; changing it changes the mutex name.
        /// </summary>
        public override SolidApplication SolidApplication { get { return SolidApplication.ProWord; } }
        public override string GetLorumIpsum() { return "XXXX-XXXXX-XXXXX-XXXXX"; }
    }            
 }
