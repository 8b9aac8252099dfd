using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using BelsaTra.App.Options;
using LicenseService;

namespace BelsaTra.App
{
    /// <summary>
    /// The products of the shared application; each build names its own in its Capabilities.
    /// </summary>
    public enum SolidApplication
    {
        ProWord
    }

    /// <summary>
    /// The features of the shared application; each build turns them on or off.
    /// </summary>
    public abstract class Capabilities
    {
        public abstract Boolean PDFtoWord { get; }
        public abstract Boolean PDFtoPowerPoint { get; }
        public abstract Boolean PDFtoExcel { get; }
        public abstract Boolean PDFtoHTML { get; }
        public abstract Boolean PDFtoText { get; }
        public abstract Boolean ExtractData { get; }
        public abstract Boolean ExtractImages { get; }
        public abstract Boolean MultiFileList { get; }
        public abstract Boolean BatchApplication { get; }
        public abstract Boolean PDFtoPDFA { get; }
        public abstract Boolean ValidatePDFA { get; }
        public abstract Boolean InsertPDF { get; }
        public abstract Boolean InsertTiff { get; }
        public abstract Boolean ScantoPDF { get; }
        public abstract Boolean PDFtoSearchablePDF { get; }
        public abstract Boolean ScantoWordAddin { get; }
        public abstract Boolean PdfViewerEditable { get; }
        public abstract Boolean WordtoPDF { get; }
        public abstract Boolean PowerPointtoPDF { get; }
        public abstract Boolean SolidPDFCreator { get; }
        public abstract Boolean Combine { get; }
        public abstract SolidApplication SolidApplication { get; }
        public abstract string GetLorumIpsum();
    }

    public class Application
    {
        static Application instance;

        public static Application Instance
        {
            get { return instance ?? (instance = new Application()); }
        }

        Application()
        {
            Assembly assembly = typeof(Application).Assembly;
            ProductName = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            Product = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
            UserPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Product);
        }

        public string ProductName { get; private set; }
        public string Product { get; private set; }

        /// <summary>
        /// The per-user folder that holds the settings, the log and the program's own files.
        /// </summary>
        public string UserPath { get; private set; }

        public AppDataStorage AppData
        {
            get { return AppDataStorage.Current; }
        }

        public void SetupApplicationLanguage()
        {
            CultureInfo culture = new CultureInfo(OptionsStorage.Current.LanguageCode);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        public void UpdateLogging()
        {
            Logging.Instance.Enabled = AppData.EnableLogging;
        }

        /// <summary>
        /// True only for a stored key that the licence server accepts.
        /// </summary>
        public bool VerifyUser()
        {
            string message;
            return !string.IsNullOrEmpty(AppData.LicenseKey) && LicenseServer.Check(Product, AppData.LicenseKey, out message);
        }
    }

    public class UnPacker
    {
        /// <summary>
        /// Prepares the user folder the program writes into.
        /// </summary>
        public void Run()
        {
            Directory.CreateDirectory(Application.Instance.UserPath);
        }
    }

    public class Logging
    {
        public static readonly Logging Instance = new Logging();

        internal bool Enabled { get; set; }

        /// <summary>
        /// Appends a timestamped line to the log in the user folder while logging is on.
        /// </summary>
        public void WriteLine(string text)
        {
            if (Enabled)
            {
                lock (this)
                {
                    File.AppendAllText(Path.Combine(Application.Instance.UserPath, Application.Instance.Product + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + text + Environment.NewLine);
                }
            }
        }
    }

    /// <summary>
    /// Reads and writes a settings class as XML in the user folder.
    /// </summary>
    static class XmlStorage
    {
        public static T Load<T>(string name) where T : new()
        {
            string path = Path.Combine(Application.Instance.UserPath, name);
            if (!File.Exists(path))
            {
                return new T();
            }
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void Save<T>(string name, T settings)
        {
            using (StreamWriter writer = new StreamWriter(Path.Combine(Application.Instance.UserPath, name)))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, settings);
            }
        }
    }

    /// <summary>
    /// The application's own per-user data; each change is written at once.
    /// </summary>
    public class AppDataStorage
    {
        const string FileName = "AppData.xml";
        static AppDataStorage current;
        bool enableLogging;
        Rectangle appPlacement;
        string licenseKey;

        public static AppDataStorage Current
        {
            get { return current ?? (current = XmlStorage.Load<AppDataStorage>(FileName)); }
        }

        public bool EnableLogging
        {
            get { return enableLogging; }
            set { enableLogging = value; Save(); }
        }

        public Rectangle AppPlacement
        {
            get { return appPlacement; }
            set { appPlacement = value; Save(); }
        }

        /// <summary>
        /// The key the licence server accepted, if any.
        /// </summary>
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; Save(); }
        }

        /// <summary>
        /// Nothing is written while the file itself is being read.
        /// </summary>
        void Save()
        {
            if (this == current)
            {
                XmlStorage.Save(FileName, this);
            }
        }
    }
}
