using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using System.Windows.Forms;

namespace ENASGIPS
{
    public class ChangeDD : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public ChangeDD()
        {
        }

        /// <summary>
        /// Changes only the focus map's distance units. Other data frames in the document keep
        /// their own units.
        /// </summary>
        protected override void OnClick()
        {
            IMxDocument pMxDoc = ArcMap.Document;
            IActiveView pActiveview = pMxDoc.ActiveView;
            IMap pMap;
            //get the selected Map
            pMap = pActiveview.FocusMap;
            //set distance units = decimal degrees
            pMap.DistanceUnits = esriUnits.esriDecimalDegrees;
        }
    }
}
