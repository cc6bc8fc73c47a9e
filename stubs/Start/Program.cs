// Starts ArcMap's stand-in: loads the add-in from the Config.esaddin beside this program, opens the
// document named on the command line (data/ENASGIPS.mxd by default) and shows the main window. An
// exception from an add-in's command, tool or window is shown in a message box; the window stays open.
using System;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.esaddin");
        ArcMapApplication app = ArcMapApplication.Start(config, args.Length > 0 ? args[0] : Path.Combine("data", "ENASGIPS.mxd"));
        Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "ArcMap (stand-in)", MessageBoxButtons.OK, MessageBoxIcon.Error);
        Application.Run(new MainWindow(app));
    }
}
