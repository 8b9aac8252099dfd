/*
 * Holds the settings of one batch process and stores them as XML in the file at Path. Modified,
 * Untitled and Path describe the open file rather than the settings, so XmlIgnore keeps them out
 * of the XML. Load sets those three after reading, and Save clears Modified. Every other public
 * property is written and read back by XmlSerializer.
 */
using System.Xml.Serialization;
using SolidFramework.Conversion;
using System.IO;
using SolidFramework.Converters.Plumbing;

namespace BelsaTra.Program
{
    public class ProcessModel
    {
        [XmlIgnore]
        public bool Modified { get; set; }

        [XmlIgnore]
        public bool Untitled { get; set; }

        [XmlIgnore]
        public string Path { get; set; }

        public ProcessType ProcessType { get; set; }
        public string SourceFolder { get; set; }
        public string OutputFolder { get; set; }
        public string ErrorFolder { get; set; }
        public bool PDFASearchable { get; set; }
        public bool OptimizeSize { get; set; }
        public string OCRLanguage { get; set; }
        public ReconstructionMode ReconstructionMode { get; set; }
        public SolidFramework.Plumbing.ValidationMode PDFACompliance { get; set; }
        public bool VerifyOnly { get; set; }

        /// <summary>
        /// XmlSerializer also runs this constructor before filling in values from a file, so a
        /// setting missing from an older file keeps the default given here.
        /// </summary>
        public ProcessModel()
        {
            PDFASearchable = true;
            VerifyOnly = false;
            OptimizeSize = false;
            OCRLanguage = "en";
            ReconstructionMode = ReconstructionMode.AlwaysSameLayout;
            PDFACompliance = SolidFramework.Plumbing.ValidationMode.TrialHybrid;
        }

        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            // StreamWriter creates or overwrites the file at Path. Path must already be set, as
            // Load does, and an exception here leaves Modified unchanged.
            using (StreamWriter writer = new StreamWriter(Path))
            {
                serializer.Serialize(writer, this);
            }
            Modified = false;
        }

        public static ProcessModel Load(string path)
        {
            ProcessModel model = null;
            XmlSerializer serializer = new XmlSerializer(typeof(ProcessModel));
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {                
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader( fileStream );
                // With no resolver, the reader does not fetch external resources, such as DTDs,
                // that the file refers to.
                reader.XmlResolver = null;
                model = (ProcessModel)serializer.Deserialize(reader);
            }
            model.Modified = false;
            model.Untitled = false;
            model.Path = path;
            return model;
        }
    }
}
