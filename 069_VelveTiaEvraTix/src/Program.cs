using System;
using System.Windows.Forms;

namespace VelveTia.EvraTix
{
    static class Program
    {
        /// <summary>Shows the plug-in configuration wizard.</summary>
        [STAThread]
        static void Main()
        {
            // The wizard calls the PrintUsage server on its UI thread; on Mono a WCF call there can
            // wait forever on a continuation posted to that same thread, so none is posted to it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmWizard());
        }
    }
}
