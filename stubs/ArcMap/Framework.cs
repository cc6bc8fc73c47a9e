// Stand-in for ArcObjects' application, document and UID interfaces (ArcMap is a host program, not
// rebuilt), written from the add-in's calls. ArcMapApplication (Host.cs) implements them.
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }
}

namespace ESRI.ArcGIS.Framework
{
    public interface IDocument
    {
    }

    public interface ITemplates
    {
        int Count { get; }
        string this[int index] { get; }
    }

    public interface IApplication
    {
        IDocument Document { get; }
        ITemplates Templates { get; }
        object CurrentTool { get; set; }
    }

    public interface IDockableWindow
    {
        void Show(bool show);
        bool IsVisible();
    }

    public interface IDockableWindowManager
    {
        IDockableWindow GetDockableWindow(UID id);
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    using ESRI.ArcGIS.Framework;

    public interface IMxApplication
    {
    }

    public interface IDocumentEvents_Event
    {
    }

    public interface IMxDocument : IDocument
    {
        IActiveView ActiveView { get; }
        IMap FocusMap { get; }
    }
}
