using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using Xunit;

// One ArcMap for the whole run: the add-in keeps the application it was first handed (ArcMap.Application)
// and its control panel keeps the document's layers in static fields, as it does in ArcMap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ENASGIPS.Tests
{
    /// <summary>ArcMap's stand-in with the add-in loaded from its Config.esaddin and a copy of the sample document open.</summary>
    internal static class Host
    {
        private static ArcMapApplication _app;

        /// <summary>The folder of the copy of the sample document.</summary>
        public static string Folder { get; private set; }

        public static ArcMapApplication App
        {
            get
            {
                if (_app == null)
                {
                    Folder = Path.Combine(Path.GetTempPath(), "enasgips-tests-" + Guid.NewGuid().ToString("N"));
                    CopyFolder(Path.Combine(RepositoryFolder(), "data"), Folder);
                    AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(Folder, true);
                    _app = ArcMapApplication.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.esaddin"),
                                                   Path.Combine(Folder, "ENASGIPS.mxd"));
                }
                return _app;
            }
        }

        private static string RepositoryFolder()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "data", "ENASGIPS.mxd")))
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            return folder;
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(from))
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        public static void Click(string id)
        {
            App.Command("HC_ENASGIPSV13a_" + id).Click();
        }

        /// <summary>Runs the action and answers the texts of the message boxes it showed, each closed at once.</summary>
        public static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    texts.Add((string)text.GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        /// <summary>Runs the action and answers what it asked stubs/bin's browser and document opener to open.</summary>
        public static List<string> Opened(Action action)
        {
            string log = Path.Combine(Folder ?? Path.GetTempPath(), "opened-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("OPENED_LOG", log);
            try { action(); }
            finally { Environment.SetEnvironmentVariable("OPENED_LOG", null); }
            for (int wait = 0; wait < 100 && !File.Exists(log); wait++)
                Thread.Sleep(50);
            return File.Exists(log) ? File.ReadAllLines(log).ToList() : new List<string>();
        }
    }
}
