using ESRI.ArcGIS.Desktop.AddIns;

using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.CartoUI;
using System.Windows.Forms;


namespace ENASGIPS
{
    // *********************Button to access dockable control panel window*******************************************
    public class ButtonToolBarCMD : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public ButtonToolBarCMD()
        {
        }

        /// <summary>
        /// Toggles the control panel: hides it when shown, shows it when hidden.
        /// </summary>
        protected override void OnClick()
        {
            // Cancel any tool selection

            ArcMap.Application.CurrentTool = null;

            IDockableWindow pDW;
            UID windowID = new UIDClass();
            windowID.Value = ThisAddIn.IDs.ControlPanel;
            pDW = ArcMap.DockableWindowManager.GetDockableWindow(windowID);
            // Does nothing when no window is registered under the ControlPanel ID.
            if (pDW == null) return;
            pDW.Show(!pDW.IsVisible());
        }

        protected override void OnUpdate()
        {
            // Enabled only while the application hook is available.
            Enabled = ArcMap.Application != null;
        }
    }

   
}
