// Stand-in for the vendor's PDF engine (SolidFramework), which can't be had here: the plain types,
// enumerations and helpers the program calls. It does no real PDF/A conversion or OCR.
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SolidFramework
{
    /// <summary>
    /// Keeps the registration details it is given and grants nothing.
    /// </summary>
    public static class License
    {
        static string[] details;

        public static void Import(string product, string email, string company, string key)
        {
            details = new string[] { product, email, company, key };
        }
    }
}

namespace SolidFramework.Plumbing
{
    public enum ValidationMode
    {
        TrialHybrid,
        PdfA1A,
        PdfA1B,
        PdfA2A,
        PdfA2B,
        PdfA2U,
        PdfA3A,
        PdfA3B,
        PdfA3U
    }

    public static class Utilities
    {
        /// <summary>
        /// "PdfA2B" reads "PDF/A-2b"; TrialHybrid reads "Trial Hybrid".
        /// </summary>
        public static string ValidationModeToString(ValidationMode mode)
        {
            string name = mode.ToString();
            if (mode == ValidationMode.TrialHybrid)
            {
                return "Trial Hybrid";
            }
            return "PDF/A-" + name.Substring(4, 1) + name.Substring(5).ToLowerInvariant();
        }

        /// <summary>
        /// Fills each [ProductName] tag in the text with the product's name.
        /// </summary>
        public static string ProcessResourceTags(string text, string productName)
        {
            return text.Replace("[ProductName]", productName);
        }

        public static void FileDelete(string path)
        {
            File.Delete(path);
        }
    }
}

namespace SolidFramework.Conversion
{
    public enum PdfAConversionStatus
    {
        Success,
        NoConversion,
        NotValid
    }
}

namespace SolidFramework.Converters.Plumbing
{
    public enum ReconstructionMode
    {
        AlwaysSameLayout,
        Flowing,
        Exact,
        Continuous
    }

    public class TextWatermark
    {
        public int Angle { get; set; }
        public Color Color { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
        public bool Stroke { get; set; }
        public float LineWeight { get; set; }
        public bool SerifFont { get; set; }
        public bool Background { get; set; }

        /// <summary>
        /// A job's report shows the watermark by its text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}

namespace SolidFramework.Imaging
{
    public static class Ocr
    {
        /// <summary>
        /// The OCR languages, as culture names.
        /// </summary>
        public static ICollection<string> Languages
        {
            get { return new string[] { "en", "de", "fr", "es", "it", "nl", "pt", "sv", "da", "fi", "pl", "cs", "ru" }; }
        }
    }
}

namespace SolidFramework.Imaging.Plumbing
{
    public enum ImageCompression
    {
        None,
        LZW
    }
}
