using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;

using System.Windows.Forms;
using System.IO;
using System.Diagnostics;


namespace ENASGIPS
{
    public class ShowMatrix : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public ShowMatrix()
        {
        }

        protected override void OnClick()
        {

            string MXDPath, MXDRootPath;


            ITemplates pTemplates = ArcMap.Application.Templates;
            // The folder of the last entry in the template list is the base folder. For example,
            // C:\Data\Project.mxd gives C:\Data\SimilarityMatrix.html.
            MXDPath = pTemplates[pTemplates.Count - 1];
            // If the entry has no backslash this returns -1, and Remove then throws
            // ArgumentOutOfRangeException.
            int ind = MXDPath.LastIndexOf("\\");
            MXDRootPath = MXDPath.Remove(ind);

            string strPath = MXDRootPath + "\\SimilarityMatrix.html";
            if (System.IO.File.Exists(strPath))
            {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                // Opens the file in Internet Explorer by name, not in the default browser, so
                // Start fails where iexplore.exe cannot be found.
                proc.StartInfo.FileName = "iexplore.exe";
                proc.StartInfo.Arguments = "\"" + strPath + "\"";
                proc.Start();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("The SimilarityMatrix.html file was not found.");
            }
        }
    }
}
