/*
 * Five enum values, numbered 0 to 4 in order; default(ProcessType) is ValidatePDFA.
 */
namespace BelsaTra.Program
{
    public enum ProcessType
    {
        ValidatePDFA,
        ConvertToPDFA,
        SearchablePDF,
        ExtractText,
        ConvertToWord
    }
}
