using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;

using System.Windows.Forms; 


namespace ENASGIPS
{
    public class ShowDocs : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public ShowDocs()
        {
        }

        protected override void OnClick()
        {
            string MXDPath, MXDRootPath;


            ITemplates pTemplates = ArcMap.Application.Templates;
            // Uses the same base folder as ShowMatrix: the folder of the last template entry.
            MXDPath = pTemplates[pTemplates.Count - 1];
            int ind = MXDPath.LastIndexOf("\\");
            MXDRootPath = MXDPath.Remove(ind);
            string strPath = MXDRootPath+"\\"+MyContants.USERGUIDE;
            // Opens the file with its default handler; a missing file is reported, as ShowMatrix
            // does.
            if (System.IO.File.Exists(strPath))
            {
                System.Diagnostics.Process.Start(strPath);
            }
            else
            {
                MessageBox.Show("The ENASGIPSV3.0_Arc10x_User_Guide.pdf file was not found.");
            }
        }
    }
}
