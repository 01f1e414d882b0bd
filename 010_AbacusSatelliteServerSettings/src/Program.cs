using System;
using System.Windows.Forms;

namespace AbacusSatelliteServerSettings
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: the tray application's settings form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrm());
        }
    }
}
