using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;

namespace ENASGIPS
{
    /// <summary>
    /// Add-in configuration and extensions
    /// </summary>
    internal static class ThisAddIn
    {
        internal static string Name { get { return "ENASGIPS231_101"; } }
        internal static string AddInID { get { return "{98f5fb28-f792-4485-b3a6-34ffa1252220}"; } }
        internal static string Company { get { return "Under contract to Example Agency"; } }
        internal static string Version { get { return "2.3.1"; } }
        internal static string Description { get { return "ENASGIPS"; } }
        internal static string Author { get { return "Add-in Author"; } }
        internal static string Date { get { return "6/31/2014"; } }

        /// <summary>
        /// Extension helper that wraps a string ID, such as one from IDs, in a new UID for calls
        /// that take a UID rather than a string.
        /// </summary>
        internal static UID ToUID(this string id)
        {
            UID uid = new UIDClass();
            uid.Value = id;
            return uid;
        }

        /// <summary>
        /// Register IDs in document here in order to listen for their events
        /// </summary>
        internal class IDs
        {
           internal static string DoIdentifyECO { get { return "HC_ENASGIPSV13a_DoEcoregionIdentify"; } }
           internal static string DoIdentifyCA { get { return "HC_ENASGIPSV13a_DoCAIdentify"; } }
           internal static string DoIdentifyUS{ get { return "HC_ENASGIPSV13a_DoUSIdentify"; } }
           internal static string DoIdentifyEU { get { return "HC_ENASGIPSV13a_DoEUIdentify"; } }
           internal static string ShowMatrix { get { return "HC_ENASGIPSV13a_ShowMatrix"; } }
           internal static string ShowNAEcoregions { get { return "HC_ENASGIPSV13a_ShowNAEcoregions"; } }
           internal static string Showtaxon { get { return "HC_ENASGIPSV13a_ShowtAXON"; } }
           internal static string ShowDocs { get { return "HC_ENASGIPSV13a_ShowDocs"; } }
           internal static string ControlPanel { get { return "HC_ENASGIPSV13a_ControlPanel"; } }
            internal static string ResultsView { get { return "HC_ENASGIPSV13a_ResultsView"; } }
            internal static string SplashScreen { get { return "HC_ENASGIPSV13a_SplashScreen"; } }
        }
    }

    #region Accessor for global variable
    /// <summary>
    /// Accessor for customized global variables
    /// </summary>
    static class ArcMap
    {
        public static IApplication Application
        {
            // Cached once a lookup succeeds. While no IMxApplication hook is registered, this
            // returns null and tries again on the next call.
            get { if (s_app == null) s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication; return s_app; }
        }
        public static IMxDocument Document
        {
            get
            {
                // Null when no application hook is available, so callers must allow for a null
                // document.
                if (Application != null)
                    return Application.Document as IMxDocument;
                else
                    return null;
            }
        }
        /// <summary>
        /// Each of these is an "as" cast of the same application object, so it yields null where
        /// that object lacks the interface.
        /// </summary>
        public static IMxApplication ThisApplication
        {
            get { return ArcMap.Application as IMxApplication; }
        }
        public static IDockableWindowManager DockableWindowManager
        {
            get { return ArcMap.Application as IDockableWindowManager; }
        }
        private static IDocumentEvents_Event s_docEvent;
        public static IDocumentEvents_Event Events
        {
            get
            {
                // Read again on every call instead of being cached, so callers always get the
                // events of the current document.
                s_docEvent = Document as IDocumentEvents_Event;
                return s_docEvent;
            }           
        }
        private static IApplication s_app = null;
    }
    #endregion
}

namespace ENASGIPS.Internal
{
    /// <summary>
    /// Add-in entry point that keeps the hooks of the hosting application
    /// </summary>
    [DebuggerNonUserCode]
    [StartupObject]
    public sealed class AddInStartupObject : AddInEntryPoint
    {
        private static AddInStartupObject _sAddInHostManager;
        private List<object> m_addinHooks = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddInStartupObject()
        {
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool Initialize(object hook)
        {
            // The first instance to initialize becomes the shared singleton and owns the hook
            // list. Later instances only add hooks the list does not already hold.
            bool createSingleton = _sAddInHostManager == null;
            if (createSingleton)
            {
                _sAddInHostManager = this;
                m_addinHooks = new List<object>();
                m_addinHooks.Add(hook);
            }
            else if (!_sAddInHostManager.m_addinHooks.Contains(hook))
            {
                _sAddInHostManager.m_addinHooks.Add(hook);
            }
            // True only for the instance that created the singleton.
            return createSingleton;
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Shutdown()
        {
            // After this, GetHook returns null until Initialize runs again.
            _sAddInHostManager = null;
            m_addinHooks = null;
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static T GetHook<T>() where T : class
        {
            // Returns the first registered hook of type T, in registration order. Returns null
            // when none matches or before Initialize.
            if (_sAddInHostManager != null)
            {
                foreach (object hook in _sAddInHostManager.m_addinHooks)
                {
                    if (hook is T)
                        return hook as T;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Null before the first Initialize and after Shutdown.
        /// </summary>
        public static AddInStartupObject GetThis()
        {
            return _sAddInHostManager;
        }
    }
}
