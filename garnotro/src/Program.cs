/*
 * Starts the desktop application and opens the main window. Before that window appears, it
 * registers the error handlers, loads the local settings and the recent documents, starts the
 * licence decision and installs the custom flat look-and-feel painters. The first command-line
 * argument, if any, goes to MainForm; with no argument it gets null.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel.Helpers;
using garnotro.Controls;
using garnotro.Forms;
using garnotro.Helper;
using garnotro.Lic;
using garnotro.Util;

namespace garnotro
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Before the first window, so every unhandled exception reaches the error dialog.
            ReportingUtils.RegisterErrorHandlers();
            MulticoreJitUtils.Initialize();
            Globals.LocalSettings = SettingsHelper.LoadLocalSettings();
            RecentDocumentsHelper.LoadRecentDocuments();
            // The decision runs on a pool thread while start-up goes on; reading
            // LicenseManager.State later blocks until it is done.
            LicenseManager.Decide();
            LookAndFeelPainterHelper.UltraFlatPaintersFactory = owner => new MyUltraFlatLookAndFeelPainters(owner);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
