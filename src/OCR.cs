using SolidFramework.Conversion;
using SolidFramework.Plumbing;

namespace BelsaTra.Program
{
    /// <summary>
    /// OcrComboItem is simply a data holder that is used to
    /// populate the OCR combo box.
    /// </summary>

    public class OcrComboItem
    {
        public string Name
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }
    }

    /// <summary>
    /// PdfAComplianceComboItem is a data holder that is used to populate the PDF/A
    /// Validation Mode combo box.
    /// </summary>

    public class PdfAComplianceComboItem
    {
        /// <summary>
        /// Name comes from the framework's own text for the mode, so the combo box shows the
        /// library's wording rather than a local string.
        /// </summary>
        public PdfAComplianceComboItem(ValidationMode mode)
        {
            Name = SolidFramework.Plumbing.Utilities.ValidationModeToString(mode);
            Mode = mode;
        }

        public string Name
        {
            get;
            set;
        }

        public ValidationMode Mode
        { 
            get;
            set;
        }
    }
}
