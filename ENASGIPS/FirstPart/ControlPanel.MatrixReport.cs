/*
 * Event handlers for the control panel. One brings the results dockable window back into view.
 * Another builds an HTML similarity-matrix report from the TableEcoSum, TableMatrix and
 * TableRegionsList tables and opens it in Internet Explorer. The third forwards to another report
 * handler. The report handler sets the shared MXDPath and MXDRootPath fields, so the report folder
 * always follows the most recently listed template.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

// ArcGIS dependencies
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;

namespace ENASGIPS
{
    public partial class ControlPanel : UserControl
    {
        /// <summary>
        /// Clears the active map tool, then looks up the results window by its add-in UID. It
        /// returns quietly when the dockable window manager finds no such window.
        /// </summary>
        private void ShowResults_Click(object sender, EventArgs e)
        {
            ArcMap.Application.CurrentTool = null;
            IDockableWindow pWin = null;
            UID id = new UIDClass();
            id.Value = ThisAddIn.IDs.ResultsView;
            pWin = ArcMap.DockableWindowManager.GetDockableWindow(id);
            pWin = null;
            if (pWin == null)
                pWin = ArcMap.DockableWindowManager.GetDockableWindow(id);
            if (pWin == null)
                return;
            // Hiding before showing makes the window display again even when it is already open.
            pWin.Show(false);
            pWin.Show(true);
        }

        private void CrankMatrixReport_Click_1(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("staring matrix");
            ITemplates openedTemplates = ArcMap.Application.Templates;

            // The last entry in the Templates collection is taken as the map document path. Its
            // folder is the text before the final backslash. A path with no backslash makes
            // LastIndexOf return -1, and Remove then throws.
            MXDPath = openedTemplates[openedTemplates.Count - 1];
            int SlashLocation = MXDPath.LastIndexOf(@"\");
            MXDRootPath = MXDPath.Remove(SlashLocation);

            string path = MXDRootPath + @"\DOCUMENTS\SimilarityMatrix.html";
            // Five two-digit pairs, each divided by 100, give the weights for temperature,
            // precipitation, organic carbon, pH and texture. "20" five times gives 0.20 each,
            // which sum to 1.00.
            string weights = "2020202020";
            decimal tempWeight = Convert.ToDecimal(weights.Substring(0, 2)) / 100;
            decimal precWeight = Convert.ToDecimal(weights.Substring(2, 2)) / 100;
            decimal ocWeight = Convert.ToDecimal(weights.Substring(4, 2)) / 100;
            decimal phWeight = Convert.ToDecimal(weights.Substring(6, 2)) / 100;
            decimal txWeight = Convert.ToDecimal(weights.Substring(8, 2)) / 100;
            string body = "<html><head><style>";
            body += "body{font-family: 'Trebuchet MS', Helvetica, sans-serif} ";
            body += "table, td, th {border: 1px solid black;; padding: 8; size: 5} " ;
            body += "th {background-color: \t#C0C0C0;}</style></head>";
            body += "<a name='TOP'></a> ";
            body += "<h1 align='center'>SIMILARITY MATRIX REPORT</h1>";
            body += "<h3 align='left'>This report has been generated using ENASGIPS 3.0.0 (Europe &#45 North America Soil Geographic Information for Pesticide Studies). This report lists all Ecoregions, and the Ecoregions similar to each of the root ecoregions.</h3></br>";

            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.SubFields = "*";
            // The ORDER BY is appended to the where clause so rows come back sorted by eco code.
            // Rock and Ice is left out of both the index and the sections.
            pQueryFilter.WhereClause = "ECO_CODE <> 'Rock and Ice'" + " " + " ORDER BY Eco_Code ASC";
            ICursor pCursor = TableMatrix.Search(pQueryFilter, false);
            ICursor pCursorSum = TableEcoSum.Search(pQueryFilter, false);
            IRow pRow = null;
            string ecoCode = "";

            // First pass over the summary table writes the index. Each line is a link to the
            // section anchor for that eco code, with its name and regions list.
            while ((pRow = pCursorSum.NextRow()) != null)
            {
                ecoCode = Convert.ToString(pRow.get_Value(pCursorSum.FindField("eco_code")));
                body += "<a href='#" + ecoCode + "'>" + ecoCode + "</a> - " + Convert.ToString(pRow.get_Value(pCursorSum.FindField("FIRST_ECO_NAME"))) + " - (" + pRow.get_Value(pCursorSum.FindField("RegionsList")) + ")</BR>";
            }
body += "<br/><br/>";

            // The first cursor is used up, so a new search starts the second pass. This cursor is
            // built before the filter is changed inside the loop, so those later changes do not
            // affect it.
            pCursorSum = TableEcoSum.Search(pQueryFilter, false);
            pRow = null;
            ecoCode = "";
            while ((pRow = pCursorSum.NextRow()) != null)
            {
                ecoCode = Convert.ToString(pRow.get_Value(pCursorSum.FindField("eco_code")));

                body += "<a name='" + ecoCode + "'>" + ecoCode + "</a> "+ Convert.ToString(pRow.get_Value(pCursorSum.FindField("FIRST_ECO_NAME"))) + " - (" + pRow.get_Value(pCursorSum.FindField("RegionsList")) + ")</BR>";


                // When this flag is set, the report goes to a separate file, and the overlapping
                // countries are listed after the heading and in an extra column.
                bool overlapCountries = false;
                if (overlapCountries)
                {
            path = MXDRootPath + @"\DOCUMENTS\SimilarityMatrixCountries.html";
                    
                    body += "( ";
                    pQueryFilter.WhereClause = "eco_code = '" + ecoCode.Replace("'", "''") + "'"+ " ORDER BY Country ASC";
            IFeatureCursor featCursor = EcoregionsCountriesLayer.Search(pQueryFilter, true);
            IRow rowCountries = null;
            string countriesString = "";
                while ((rowCountries = featCursor.NextFeature()) != null)
            {
                string country = Convert.ToString(rowCountries.get_Value(featCursor.FindField("Country")));
                    if (country != "")
                        countriesString = countriesString + country + ",";
           }
						char[] charsToTrim = {',' };
						body += countriesString.TrimEnd(charsToTrim);
						body += ")<br /> ";
                }
					if (overlapCountries) {
						body += "<table><tr><th>Eco_Code</th><th width='450'>Similar Ecoregion</th><th width='100'>Similarity Score</th><th width='100'>Countries that overlap Ecoregion</th></tr>";
					} else {
						body += "<table><tr><th>Eco_Code</th><th width='450'>Similar Ecoregion</th><th width='100'>Similarity Score</th></tr>";
					}
					ecoCode = Convert.ToString (pRow.get_Value (pCursorSum.FindField ("eco_code")));
				    string sEcoName = "unknown";
                // Selects the matrix rows whose RootEco is the current section's eco code. Each
                // row holds one candidate ecoregion's component scores. Doubling single quotes
                // keeps a quote inside a code from ending the SQL literal.
                string whereClause = "RootEco = '" + ecoCode.Replace("'", "''") + "'" + " ORDER BY eco_code ASC";
                pQueryFilter.WhereClause = whereClause;
                pCursor = TableMatrix.Search(pQueryFilter, false);
                IRow pRow3 = null;
                while ((pRow = pCursor.NextRow()) != null)
                {

                try
                {
                    // Looks up the candidate's name in the summary table. If no row matches,
                    // NextRow returns null, the get_Value call throws, and the catch sets the name
                    // to "unknown".
                    pQueryFilter.WhereClause = "eco_code" + " = '" + Convert.ToString(pRow.get_Value(TableMatrix.FindField("eco_code"))).Replace("'", "''") + "'" + " ORDER BY eco_code ASC";
                    ICursor eco_Cursor = TableEcoSum.Search(pQueryFilter, false);
                    pRow3 = eco_Cursor.NextRow();
                        sEcoName = Convert.ToString(pRow3.get_Value(TableEcoSum.FindField("First_Eco_name")));

                    }
                    catch
                    {
                        sEcoName = "unknown";
                    }
                    int score = 0;
                    try
                    {
                    // Each component score is read as text, converted to a float, scaled by 100
                    // and truncated. For example, 0.857 becomes 85.
                    decimal temp = decimal.Truncate((decimal) Convert.ToSingle(Convert.ToString(pRow.get_Value(TableMatrix.FindField("TEMP_SCORE")))) * 100);
                    decimal prec = decimal.Truncate((decimal) Convert.ToSingle(Convert.ToString(pRow.get_Value(TableMatrix.FindField("PREC_SCORE")))) * 100);
                    decimal oc = decimal.Truncate((decimal) Convert.ToSingle(Convert.ToString(pRow.get_Value(TableMatrix.FindField("OC_SCORE")))) * 100);
                    decimal ph = decimal.Truncate((decimal) Convert.ToSingle(Convert.ToString(pRow.get_Value(TableMatrix.FindField("PH_SCORE")))) * 100);
                    decimal tx = decimal.Truncate((decimal) Convert.ToSingle(Convert.ToString(pRow.get_Value(TableMatrix.FindField("TX_SCORE")))) * 100);
                    // The weighted sum is truncated to a short. With every component at 90 and all
                    // weights at 0.20, the score is 90. A failed conversion or an overflow of the
                    // short gives -1.
                    decimal sim = (temp * tempWeight + prec * precWeight + oc * ocWeight + ph * phWeight + tx * txWeight);
                    score = Convert.ToInt16(decimal.Truncate(sim));
                    }
                    catch
                    {
                        score = -1;
                    }
						// Only matches scoring 80 or more are listed, so a score of -1 is always
						// left out. The root ecoregion is skipped even though it appears among its
						// own rows.
						if (score >= 80 && Convert.ToString (pRow.get_Value (TableMatrix.FindField ("eco_code"))) != ecoCode) {
							string sEco = Convert.ToString (pRow.get_Value (TableMatrix.FindField ("eco_code")));
							body += "<tr>";
							body += "<td>";
							body += sEco;
							body += "</td>";
							body += "<td>";

							body += sEcoName;
							// Adds the candidate's regions list from TableRegionsList. Only the
							// first matching row is used.
							pQueryFilter.WhereClause = "eco_code" + " = '" + Convert.ToString (pRow.get_Value (TableMatrix.FindField ("eco_code"))).Replace ("'", "''") + "'";
							ICursor tableRegionsListCursor = TableRegionsList.Search (pQueryFilter, false);
							pRow3 = tableRegionsListCursor.NextRow ();

							// A match with no regions list row is listed by its name alone.
							if (pRow3 != null)
								body += " - (" + pRow3.get_Value(tableRegionsListCursor.FindField("RegionsList")) + ")";
							body += "</td>";
							body += "<td>";
							body += score;
							body += "</td>";
							if (overlapCountries) {
								
							// Builds a comma-separated list of the candidate's countries, ordered
							// by name. Empty country values are skipped, and the trailing comma is
							// trimmed.
							path = MXDRootPath + @"\DOCUMENTS\SimilarityMatrixCountries.html";
							pQueryFilter.WhereClause = "eco_code = '" + sEco.Replace ("'", "''") + "'"+ " ORDER BY Country ASC";
							IFeatureCursor featCursor = EcoregionsCountriesLayer.Search (pQueryFilter, true);
							IRow rowCountries = null;
							string countriesString = "";
						while ((rowCountries = featCursor.NextFeature ()) != null) {
								string country = Convert.ToString (rowCountries.get_Value (featCursor.FindField ("Country")));
								if (country != "")
									countriesString = countriesString + country + ",";
						}
						char [] charsToTrim = { ',' };
						body += "<td> ";
						body += countriesString.TrimEnd (charsToTrim);
						body += "</td> ";
							}
							body += "</tr>";
						}
                    }
					// Each section closes its own table and ends with a link back to the TOP
					// anchor at the head of the page.
					body += "</table><a href='#TOP'>return to TOP</a></br></br>";

                }

                body += "</table></body></html>";
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                // The old report is deleted first. Because of that, the StreamWriter opened in
                // append mode always starts from an empty file.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true))
                {
                    sw.WriteLine(body);
                }

                if (System.IO.File.Exists(path))
                {
                    proc.StartInfo.FileName = "iexplore.exe";

                    // The path is quoted so folders with spaces reach Internet Explorer as a
                    // single argument.
                    proc.StartInfo.Arguments = "\"" + path + "\"";
                    proc.Start();
                }
                else
                {
                    MessageBox.Show("The Report.html does not exist. Try generating it first");
                }
            }




        private void GenerateHTMLReportWOE_Click(object sender, EventArgs e)
        {
// Calls the GenerateHTMLReport_Click handler with the same sender and arguments.
GenerateHTMLReport_Click(sender, e);
        }
    }
}
