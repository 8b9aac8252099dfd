// Stand-in for the maker's licence server, which can't be reached from here: it refuses every key,
// so the program stays in trial.
namespace LicenseService
{
    public static class LicenseServer
    {
        /// <summary>
        /// Asks the server whether the key unlocks the product. This stand-in always refuses.
        /// </summary>
        public static bool Check(string product, string key, out string message)
        {
            message = "The licence server did not accept this key for " + product + ".";
            return false;
        }
    }
}
