using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using System.Windows.Forms;


namespace ENASGIPS
{
    public class ShowNAEcoregions : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public ShowNAEcoregions()
        {
        }

        /// <summary>
        /// Flips the visibility of the layer held by ControlPanel, so that layer must be loaded
        /// before the click.
        /// </summary>
        protected override void OnClick()
        {
            if (ControlPanel.NAEcoregionsLayer.Visible == false)
            {
                ControlPanel.NAEcoregionsLayer.Visible = true;
            }
            else
            {
                ControlPanel.NAEcoregionsLayer.Visible = false;
            }

            IMxDocument pMxDoc = ArcMap.Document;
            IActiveView pActiveview = pMxDoc.ActiveView;

            // Redraws the view so the change in visibility shows at once.
            pActiveview.Refresh();
        }
    }
}
