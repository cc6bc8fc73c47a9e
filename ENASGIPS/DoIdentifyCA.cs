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
    /// Using identify, identifies which province a canadian npoint falls into. This is not required to save files and the results are not saved.
    /// </summary>
    public class DoIdentifyCA : ESRI.ArcGIS.Desktop.AddIns.Tool
    {
        public DoIdentifyCA()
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
        /// Same steps as DoIdentifyECO, but against the Canadian layer. With no active view it
        /// returns silently, with no message.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs arg)
        {

            IMxDocument pMxDoc = ArcMap.Document;
            IActiveView pActiveview = pMxDoc.ActiveView;
            if (pActiveview == null)
            {
                return;
            }
            IMap pMap = pActiveview.FocusMap;

            IIdentifyDialog pIdentifyDialog = new IdentifyDialogClass();
            pIdentifyDialog.Map = pMap;
            // Cleared first so only the Canadian layer reports results.
            pIdentifyDialog.ClearLayers();
            IDisplay pDisplay = pActiveview.ScreenDisplay;
            pIdentifyDialog.Display = pDisplay;

            IIdentifyDialogProps pIdentifyProps = pIdentifyDialog as IIdentifyDialogProps;
            IEnumLayer pLayers = pIdentifyProps.Layers;
            pLayers.Reset();

            // arg.X and arg.Y are screen pixels, read through the display set above. The layer
            // comes from ControlPanel when the click happens.
            pIdentifyDialog.AddLayerIdentifyPoint(ControlPanel.SoilClimateCropsCALayer, arg.X, arg.Y);

            pIdentifyDialog.Show();
            return;



        }
    }
}
