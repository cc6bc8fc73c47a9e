// Stand-in for ArcMap itself (a host program, not rebuilt): it reads an add-in's Config.esaddin,
// loads the add-in's library, hands the application to the add-in's startup object, creates the
// add-in's commands and tools, opens a document, and creates each dockable window on first use.
// The start program and the tests load the add-in through it the same way.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public class ArcMapApplication : IApplication, IMxApplication, IDockableWindowManager
    {
        public readonly List<AddInCommand> Commands = new List<AddInCommand>();
        private readonly Dictionary<string, XElement> _windowSpecs = new Dictionary<string, XElement>();
        private readonly Dictionary<string, AddInDockableWindow> _windows = new Dictionary<string, AddInDockableWindow>();
        private Assembly _library;
        private string _namespace;

        public MxDocument Doc { get; private set; }
        public IDocument Document { get { return Doc; } }
        public object CurrentTool { get; set; }

        /// <summary>
        /// Where the main window shows the dockable windows, by their InitialPlacement position
        /// (left, bottom); a window with no site here is shown in a window of its own.
        /// </summary>
        public readonly Dictionary<string, Control> DockSites = new Dictionary<string, Control>();

        /// <summary>The document's path, written with backslashes.</summary>
        public ITemplates Templates
        {
            get { return new TemplateList(Doc.Path.Replace('/', '\\')); }
        }

        /// <summary>Loads the add-in that configFile describes, then opens the document.</summary>
        public static ArcMapApplication Start(string configFile, string documentFile)
        {
            var app = new ArcMapApplication();
            app.LoadAddIn(configFile);
            app.Doc = new MxDocument(documentFile);
            return app;
        }

        private static IEnumerable<XElement> Named(XContainer parent, string name)
        {
            return parent.Descendants().Where(e => e.Name.LocalName == name);
        }

        private void LoadAddIn(string configFile)
        {
            XDocument config = XDocument.Load(configFile);
            XElement addIn = Named(config, "AddIn").Single();
            _library = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(configFile)), (string)addIn.Attribute("library")));
            _namespace = (string)addIn.Attribute("namespace");

            foreach (Type type in _library.GetTypes().Where(t => t.GetCustomAttributes(typeof(StartupObjectAttribute), false).Length > 0))
                ((AddInEntryPoint)Activator.CreateInstance(type, true)).Initialize(this);

            foreach (XElement command in Named(addIn, "Commands").Elements())
                Commands.Add(new AddInCommand(this, (string)command.Attribute("id"), (string)command.Attribute("caption"),
                                              Activator.CreateInstance(AddInType(command))));
            foreach (XElement window in Named(addIn, "DockableWindow"))
                _windowSpecs[(string)window.Attribute("id")] = window;
        }

        private Type AddInType(XElement element)
        {
            return _library.GetType(_namespace + "." + (string)element.Attribute("class"), true);
        }

        /// <summary>Shows the dockable windows whose initial placement is not hidden, as ArcMap does at start.</summary>
        public void ShowInitialWindows()
        {
            foreach (KeyValuePair<string, XElement> spec in _windowSpecs)
                if (Placement(spec.Value, "state") != "hidden")
                    GetDockableWindow(new UIDClass { Value = spec.Key }).Show(true);
        }

        /// <summary>An attribute of a dockable window's InitialPlacement, or "" without one.</summary>
        private static string Placement(XElement spec, string attribute)
        {
            XElement placement = Named(spec, "InitialPlacement").FirstOrDefault();
            return placement == null ? "" : (string)placement.Attribute(attribute) ?? "";
        }

        public AddInCommand Command(string id)
        {
            return Commands.Single(c => c.Id == id);
        }

        /// <summary>The add-in's dockable window of that id, created on first use; null for an unknown id.</summary>
        public IDockableWindow GetDockableWindow(UID id)
        {
            string key = (string)id.Value;
            AddInDockableWindow window;
            if (!_windows.TryGetValue(key, out window))
            {
                XElement spec;
                if (!_windowSpecs.TryGetValue(key, out spec))
                    return null;
                var impl = (DockableWindow)Activator.CreateInstance(AddInType(spec));
                impl.Hook = this;
                Control site;
                DockSites.TryGetValue(Placement(spec, "position"), out site);
                window = new AddInDockableWindow((string)spec.Attribute("caption"), site, Control.FromHandle(impl.OnCreateChild()));
                _windows[key] = window;
            }
            return window;
        }

        private class TemplateList : ITemplates
        {
            private readonly string[] _paths;

            public TemplateList(params string[] paths)
            {
                _paths = paths;
            }

            public int Count { get { return _paths.Length; } }
            public string this[int index] { get { return _paths[index]; } }
        }
    }

    /// <summary>A button or tool of the add-in.</summary>
    public class AddInCommand
    {
        private readonly ArcMapApplication _app;
        public readonly string Id;
        public readonly string Caption;
        public readonly object Instance;

        internal AddInCommand(ArcMapApplication app, string id, string caption, object instance)
        {
            _app = app;
            Id = id;
            Caption = caption;
            Instance = instance;
        }

        public bool IsTool { get { return Instance is Tool; } }

        /// <summary>Asks the command to update itself, as the host does before it shows it, and answers Enabled.</summary>
        public bool Update()
        {
            var button = Instance as Desktop.AddIns.Button;
            if (button != null)
            {
                button.OnUpdate();
                return button.Enabled;
            }
            ((Tool)Instance).OnUpdate();
            return ((Tool)Instance).Enabled;
        }

        /// <summary>A button runs; a tool becomes the current tool.</summary>
        public void Click()
        {
            if (!Update())
                return;
            var button = Instance as Desktop.AddIns.Button;
            if (button != null)
            {
                button.OnClick();
                return;
            }
            _app.CurrentTool = this;
            ((Tool)Instance).OnActivate();
        }

        /// <summary>A click on the map at pixel x, y, passed to the tool.</summary>
        public void MouseDown(int x, int y)
        {
            ((Tool)Instance).OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }
    }

    /// <summary>An add-in's dockable window: its control, shown at its dock site or in a window of its own.</summary>
    public class AddInDockableWindow : IDockableWindow
    {
        public readonly Control Child;
        private readonly Control _frame;

        internal AddInDockableWindow(string caption, Control site, Control child)
        {
            Child = child;
            if (site != null)
            {
                site.Controls.Add(Child);
                _frame = site;
            }
            else
            {
                var form = new Form { Text = caption, AutoScroll = true, ClientSize = Child.Size };
                form.Controls.Add(Child);
                form.FormClosing += (s, e) => { e.Cancel = true; form.Hide(); };
                _frame = form;
            }
        }

        public void Show(bool show)
        {
            _frame.Visible = show;
        }

        public bool IsVisible()
        {
            return _frame.Visible;
        }
    }
}
