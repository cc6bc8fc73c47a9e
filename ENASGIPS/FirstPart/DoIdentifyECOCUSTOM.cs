using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Output;  // added after toolbox/addin creation
using System.Windows.Forms;  // added after toolbox/addin creation

using ENASGIPS;

using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesRaster;
using System.Collections.Generic;   // added after toolbox/addin creation

using ESRI.ArcGIS.Desktop.AddIns;   // added after toolbox/addin creation
using ESRI.ArcGIS.Display;          // added after toolbox/addin creation
using ESRI.ArcGIS.DisplayUI;        // added after toolbox/addin creation
using ESRI.ArcGIS.Editor;           // added after toolbox/addin creation
using ESRI.ArcGIS.EditorExt;        // added after toolbox/addin creation
using ESRI.ArcGIS.EditTool;         // added after toolbox/addin creation
using ESRI.ArcGIS.Output;           // added after toolbox/addin creation
using ESRI.ArcGIS.SystemUI;         // added after toolbox/addin creation

using ENASGIPS;   // added after toolbox/addin creation
using System.Runtime.InteropServices;   // added after toolbox/addin creation


using ESRI.ArcGIS.DataSourcesFile;

// added after toolbox/addin creation
using System.Windows.Forms;   // need to initialize the main system form as the parent so the tool can show
using System.Windows;         // need to initialize the main system form as the parent so the tool can show
using ESRI.ArcGIS.CartoUI; // doIdentify code


namespace ENASGIPS
{
    /// <summary> 
    /// A tool that shows an identify dialog for the ecoregion layer
    /// at the point clicked in the active view/focus map.
    /// </summary>
    public class DoIdentifyECOCUSTOM : ESRI.ArcGIS.Desktop.AddIns.Tool
    {

        public DoIdentifyECOCUSTOM()
        {
        }

        protected override void OnActivate()
        {
        }

        protected override void OnUpdate()
        {
            // The tool is enabled only while the ArcMap application is available.
            Enabled = ArcMap.Application != null;
        }


        /// <summary>
        /// Occurs when a mouse button is pressed down.
        /// </summary>
        protected override void OnMouseDown
            (ESRI.ArcGIS.Desktop.AddIns.Tool.MouseEventArgs arg)
        {

            IMxDocument pMxDoc = ArcMap.Document;
            IActiveView pActiveView = pMxDoc.ActiveView;

            // With no active view there is no map or display to identify against, so the click
            // only shows a message and does nothing more.
            if (pActiveView == null)
            {
                System.Windows.Forms.MessageBox.Show(
                    "Error: unable to access ActiveView");
                return;
            }

            // Create an Identify dialog and use the focus map as its map.
            IMap currentMap = pActiveView.FocusMap;
            // A new dialog is created on every click, so each click opens its own identify window.
            IIdentifyDialog pIdentifyDialog = new IdentifyDialogClass();

            pIdentifyDialog.Map = currentMap;
            // The layer list is cleared after the map is assigned, so the dialog lists only the
            // ecoregion layer added below.
            pIdentifyDialog.ClearLayers();
            IDisplay display = pActiveView.ScreenDisplay;
            // The display must be set before the identify call, because arg.X and arg.Y are screen
            // positions that are mapped through this display.
            pIdentifyDialog.Display = display;
            IIdentifyDialogProps pIdentifyProps =
                (IIdentifyDialogProps)pIdentifyDialog;
            IEnumLayer pLayers = pIdentifyProps.Layers;
            pLayers.Reset();

            // Identify the ecoregion layer at the clicked point.
           
           pIdentifyDialog.AddLayerIdentifyPoint
                (ControlPanel.EcoregionLayer, arg.X, arg.Y);
               
            pIdentifyDialog.Show();            
        }
    }
}
