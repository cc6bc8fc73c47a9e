// Stand-in for the add-in base classes of ArcMap's add-in framework (ArcMap is a host program, not
// rebuilt), written from the add-in's calls. The host (Host.cs) calls their protected members.
using System;
using System.Windows.Forms;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    public abstract class AddInEntryPoint
    {
        protected internal virtual bool Initialize(object hook)
        {
            return true;
        }

        protected internal virtual void Shutdown()
        {
        }
    }

    public abstract class Button
    {
        private bool _enabled = true;

        public bool Enabled { get { return _enabled; } set { _enabled = value; } }

        protected internal virtual void OnClick()
        {
        }

        protected internal virtual void OnUpdate()
        {
        }
    }

    public abstract class Tool
    {
        private bool _enabled = true;

        public bool Enabled { get { return _enabled; } set { _enabled = value; } }

        protected internal virtual void OnActivate()
        {
        }

        protected internal virtual void OnUpdate()
        {
        }

        protected internal virtual void OnMouseDown(MouseEventArgs arg)
        {
        }
    }

    public abstract class DockableWindow : IDisposable
    {
        protected internal object Hook { get; internal set; }

        protected internal virtual IntPtr OnCreateChild()
        {
            return IntPtr.Zero;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
