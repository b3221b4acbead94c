using System;
using System.Windows.Forms;

namespace Serienjunkies_LinkGrabber
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frm_Main());
        }
    }
}
