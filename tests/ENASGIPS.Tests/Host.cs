using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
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
                    _app.ShowInitialWindows();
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

        /// <summary>Copies the folder as it is, symbolic links included (DOCUMENTS is Documents).</summary>
        private static void CopyFolder(string from, string to)
        {
            using (var copy = Process.Start("cp", "-a \"" + from + "\" \"" + to + "\""))
                copy.WaitForExit();
        }

        public static void Click(string id)
        {
            App.Command("HC_ENASGIPSV13a_" + id).Click();
        }

        /// <summary>The control panel, created by its dockable window on first use.</summary>
        public static ControlPanel Panel
        {
            get { return (ControlPanel)Window("ControlPanel").Child; }
        }

        public static AddInDockableWindow Window(string id)
        {
            return (AddInDockableWindow)App.GetDockableWindow(new ESRI.ArcGIS.esriSystem.UIDClass { Value = "HC_ENASGIPSV13a_" + id });
        }

        /// <summary>A control of the panel (or any field of an object) by its name.</summary>
        public static T Field<T>(string name, object owner = null)
        {
            owner = owner ?? Panel;
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Clicks the panel's button of that name, as a user does.</summary>
        public static void Press(string button, object owner = null)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(button, owner), new object[] { EventArgs.Empty });
        }

        public static void Tick(string checkBox, bool ticked = true)
        {
            Field<CheckBox>(checkBox).Checked = ticked;
        }

        /// <summary>
        /// Runs the action with the document's database changed by the SQL (its values as @p0,
        /// @p1, ...), then undoes the change.
        /// </summary>
        public static void WithData(Action action, string sql, params object[] values)
        {
            var connection = Field<IDbConnection>("Connection", App.Doc.Map.Tables[0].Table);
            Execute(connection, "BEGIN");
            try
            {
                Execute(connection, sql, values);
                action();
            }
            finally
            {
                Execute(connection, "ROLLBACK");
            }
        }

        private static void Execute(IDbConnection connection, string sql, params object[] values)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The pixel of the map view at the map point x, y.</summary>
        public static System.Drawing.Point PixelOf(double x, double y)
        {
            var extent = App.Doc.Map.Extent;
            var size = ((ESRI.ArcGIS.Display.ScreenDisplay)App.Doc.Map.ScreenDisplay).DeviceSize;
            return new System.Drawing.Point((int)((x - extent.XMin) * size.Width / extent.Width), (int)((extent.YMax - y) * size.Height / extent.Height));
        }

        /// <summary>Runs the action and answers the text of the identify windows it opened, each closed.</summary>
        public static string Identified(Action action)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            action();
            var opened = Application.OpenForms.Cast<Form>().Where(f => f.Text == "Identify" && !before.Contains(f)).ToList();
            string text = string.Join("\n", opened.Select(f => f.Controls["Results"].Text));
            opened.ForEach(f => f.Close());
            return text;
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
