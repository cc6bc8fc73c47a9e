using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geometry;

namespace ENASGIPS
{
    /// <summary>
    /// Using identify, identifies which ecoregion a point falls into. This is not required to save files and the results are not saved.
    /// </summary>
    public class DoIdentifyECO : ESRI.ArcGIS.Desktop.AddIns.Tool
    {
        public DoIdentifyECO()
        {
        }

        protected override void OnActivate()
        {
        }

        protected override void OnUpdate()
        {
            Enabled = ArcMap.Application != null;
        }

        /// <summary>
        /// Each click opens a new identify dialog for the clicked pixel, limited to the ecoregion
        /// layer. Nothing is stored.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs arg)
        {
            IMxDocument pMxDoc = ArcMap.Document;
            IActiveView pActiveview = pMxDoc.ActiveView;
            if (pActiveview == null)
            {
                System.Windows.Forms.MessageBox.Show("Error: unable to access ActiveView");
                return;
            }
            IMap pMap = pActiveview.FocusMap;

            IIdentifyDialog pIdentifyDialog = new IdentifyDialogClass();
            pIdentifyDialog.Map = pMap;
            // Cleared before the layer is added, so the dialog reports results only for the
            // ecoregion layer and not the map's other layers.
            pIdentifyDialog.ClearLayers();
            // The dialog uses this display to turn the pixel position passed below into a map
            // location, so it must be set before AddLayerIdentifyPoint.
            IDisplay pDisplay = pActiveview.ScreenDisplay;
            pIdentifyDialog.Display = pDisplay;

            IIdentifyDialogProps pIdentifyProps = pIdentifyDialog as IIdentifyDialogProps;
            IEnumLayer pLayers = pIdentifyProps.Layers;
            pLayers.Reset();

            // arg.X and arg.Y are screen pixels in the view. The layer is read from ControlPanel
            // at click time, so it must already be loaded there.
            pIdentifyDialog.AddLayerIdentifyPoint(ControlPanel.EcoregionLayer, arg.X, arg.Y);

            pIdentifyDialog.Show();
            return;




        }
    }
    // Identify Tool to Special setions on the Eco layer
    public class DoIdentifyECOCUSTOM : ESRI.ArcGIS.Desktop.AddIns.Tool
    {
        /// <summary>
        /// Runs the same steps as DoIdentifyECO against the same ControlPanel.EcoregionLayer.
        /// </summary>
        public DoIdentifyECOCUSTOM()
        {
        }

        protected override void OnActivate()
        {
        }

        protected override void OnUpdate()
        {
            Enabled = ArcMap.Application != null;
        }

        protected override void OnMouseDown(MouseEventArgs arg)
        {
            IMxDocument pMxDoc = ArcMap.Document;
            IActiveView pActiveview = pMxDoc.ActiveView;
            if (pActiveview == null)
            {
                System.Windows.Forms.MessageBox.Show("Error: unable to access ActiveView");
                return;
            }
            IMap pMap = pActiveview.FocusMap;

            IIdentifyDialog pIdentifyDialog = new IdentifyDialogClass();
            pIdentifyDialog.Map = pMap;
            // Cleared first so only the layer added below reports results.
            pIdentifyDialog.ClearLayers();
            IDisplay pDisplay = pActiveview.ScreenDisplay;
            // Must be set before AddLayerIdentifyPoint, which interprets the pixel coordinates
            // through this display.
            pIdentifyDialog.Display = pDisplay;

            IIdentifyDialogProps pIdentifyProps = pIdentifyDialog as IIdentifyDialogProps;
            IEnumLayer pLayers = pIdentifyProps.Layers;
            pLayers.Reset();

            pIdentifyDialog.AddLayerIdentifyPoint(ControlPanel.EcoregionLayer, arg.X, arg.Y);

            pIdentifyDialog.Show();
            return;




        }
    }
}
