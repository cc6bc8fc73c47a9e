using System.Timers;

using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using System.Windows.Forms;
using System.Windows;      // added after toolbox/addin creation 

using ENASGIPS;


namespace ENASGIPS
{
    /// <summary>
    /// Toggles the visibility of ControlPanel.NAEcoregionsLayer on each click, then redraws the
    /// view.
    /// </summary>
    public class ShowNAEcoregions : ESRI.ArcGIS.Desktop.AddIns.Button
    {
   
        public ShowNAEcoregions()
        {
        }

        protected override void OnClick()
        {           
            // Each click flips the current state, so two clicks return the layer to where it
            // started.
            if (ControlPanel.NAEcoregionsLayer.Visible == false)
            {
                ControlPanel.NAEcoregionsLayer.Visible = true;   // Make the ecoregions map visible
            }

            else
            {
                ControlPanel.NAEcoregionsLayer.Visible = false;   // Turn off the ecoregions map
            }

            // then, refresh the view so the change is drawn
            IMxDocument mxDocument = ArcMap.Document;
            IActiveView activeView = mxDocument.ActiveView;
            // Setting Visible alone does not redraw the map, so without this refresh the change
            // would not show.
            activeView.Refresh();
        }
    }
}
