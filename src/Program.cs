/*
 * Starts the program. It opens or creates a named mutex, then sets up the application language and
 * runs the unpacker before any form exists. Next it scans the arguments to switch on the macro
 * engine. Finally it runs the support form when the first argument is /H, or the batch main form
 * otherwise.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using BelsaTra.App;

namespace BelsaTra.Program
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the mutex object stays referenced for the whole process.
        /// </summary>
        static Mutex myMutex;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            // Check to see if another instance of this is running
            Boolean createMutex;

            Capabilities capabilities = new Capabilities();
            String sMutexName = String.Concat(capabilities.SolidApplication, " Mutex");

            // Try to open the named mutex.
            try
            {
                // OpenExisting throws WaitHandleCannotBeOpenedException when no mutex of that name
                // exists, which sends control to the catch that sets createMutex.
                myMutex = Mutex.OpenExisting(sMutexName);
                createMutex = false;
            }
            catch(WaitHandleCannotBeOpenedException)
            {
                createMutex = true;
            }

            if(createMutex)
            {
                // Passing false means this process does not take ownership of the new mutex.
                myMutex = new Mutex(false, sMutexName);
            }

            BelsaTra.App.Application application = BelsaTra.App.Application.Instance;
            application.SetupApplicationLanguage();

            BelsaTra.App.UnPacker unpacker = new BelsaTra.App.UnPacker();
            unpacker.Run();
            
            System.Windows.Forms.Application.EnableVisualStyles();

            // Check for one of the flags
            foreach(String arg in args)
            {
                // The match ignores case. The break stops the scan, so a .SDAM file after /M is
                // not taken as AutoExec.
                if(arg.ToUpperInvariant() == "/M")
                {
                    MacroEngine.IsActive = true;
                    break;
                }
                else if(File.Exists(arg) && Path.GetExtension(arg).ToUpperInvariant() == ".SDAM")
                {
                    // Each existing .SDAM file overwrites AutoExec, so the last one before any /M
                    // wins.
                    MacroEngine.IsActive = true;
                    MacroEngine.AutoExec = arg;
                }
            }

            // /H counts only as the first argument, matched without regard to case.
            if(args.Length > 0 && String.Compare("/H", args[0].ToUpperInvariant()) == 0)
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                BelsaTra.App.Support support = new BelsaTra.App.Support(ref application, true, capabilities);
                support.StartPosition = FormStartPosition.WindowsDefaultLocation;
                support.ShowSupport();

                System.Windows.Forms.Application.Run(support);
            }
            else
            {
                // The main form receives every argument, including /M and macro file paths.
                BatchMainForm mainForm = new BatchMainForm(args);
                System.Windows.Forms.Application.Run(mainForm);
            }
        }
    }
}
