namespace ENASGIPS
{
    #region Namespaces

    using System;
    using System.IO;
    using System.Windows.Forms;

    using ESRI.ArcGIS.ArcMapUI;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;

    #endregion Namespaces

    /// <summary>
    /// This is the user control displayed in the ControlPanel.
    /// </summary>
    public partial class ControlPanel : UserControl
    {
        private void ckboxUseTopsoilPHLT_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the topsoil phlt value box only if the user has selected the checkbox
            if (!ckboxUseTopsoilPHLT.Checked)
            {
                this.TopsoilPHLT.Enabled = false;
            }
            else
            {
                this.TopsoilPHLT.Enabled = true;
            }
        }

        private void ckboxUseSubsoilPHLT_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the subsoil phlt value box only if the user has selected the checkbox
            if (!ckboxUseSubsoilPHLT.Checked)
            {
                this.SubsoilPHLT.Enabled = false;
            }
            else
            {
                this.SubsoilPHLT.Enabled = true;
            }
        }

        private void ckboxUseTempLT_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the temperature long term value box only if the user has selected the checkbox
            if (!ckboxUseTempLT.Checked)
            {
                this.TempLT.Enabled = false;
            }
            else
            {
                this.TempLT.Enabled = true;
            }
        }

        private void ckboxUsePrecipLT_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the precipitation long term value box only if the user has selected the checkbox
            if (!ckboxUsePrecipLT.Checked)
            {
                this.PrecipLT.Enabled = false;
            }
            else
            {
                this.PrecipLT.Enabled = true;
            }
        }

        private void ckboxUseCEC_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the CEC value box only if the user has selected the checkbox
            if (!ckboxUseCEC.Checked)
            {
                this.CEC.Enabled = false;
            }
            else
            {
                this.CEC.Enabled = true;
            }
        }

        private void ckboxUseCECLT_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the CECLT value box only if the user has selected the checkbox
            if (!ckboxUseCECLT.Checked)
            {
                this.CECLT.Enabled = false;
            }
            else
            {
                this.CECLT.Enabled = true;
            }
        }

        private void ckboxUseCECSoil_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the CECSoil value box only if the user has selected the checkbox
            if (!ckboxUseCECSoil.Checked)
            {
                this.CECSoil.Enabled = false;
            }
            else
            {
                this.CECSoil.Enabled = true;
            }
        }

        private void ckboxUseCECSoilLT_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the CECSoilLT value box only if the user has selected the checkbox
            if (!ckboxUseCECSoilLT.Checked)
            {
                this.CECSoilLT.Enabled = false;
            }
            else
            {
                this.CECSoilLT.Enabled = true;
            }
        }

        private void ckboxUseBD_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the BD value box only if the user has selected the checkbox
            if (!ckboxUseBD.Checked)
            {
                this.BD.Enabled = false;
            }
            else
            {
                this.BD.Enabled = true;
            }
        }

        private void ckboxUseBDLT_CheckedChanged_1(object sender, EventArgs e)
        {
            // Enable the BDLT value box only if the user has selected the checkbox
            if (!ckboxUseBDLT.Checked)
            {
                this.BDLT.Enabled = false;
            }
            else
            {
                this.BDLT.Enabled = true;
            }
        }

        /// <summary>
        /// Same effect as ckboxUseCECSoil_CheckedChanged, so whichever handler is wired, the box's
        /// enabled state always follows the checkbox.
        /// </summary>
        private void ckboxUseCECSoil_CheckedChanged_1(object sender, EventArgs e)
        {
            // Enable the CECSoil value box only if the user has selected the checkbox
            if (!ckboxUseCECSoil.Checked)
            {
                this.CECSoil.Enabled = false;
            }
            else
            {
                this.CECSoil.Enabled = true;
            }
        }

        /// <summary>
        /// Same effect as ckboxUseCECLT_CheckedChanged.
        /// </summary>
        private void ckboxUseCECLT_CheckedChanged_1(object sender, EventArgs e)
        {
            // Enable the CECLT value box only if the user has selected the checkbox
            if (!ckboxUseCECLT.Checked)
            {
                this.CECLT.Enabled = false;
            }
            else
            {
                this.CECLT.Enabled = true;
            }
        }

        /// <summary>
        /// Same effect as ckboxUseCECSoilLT_CheckedChanged.
        /// </summary>
        private void ckboxUseCECSoilLT_CheckedChanged_1(object sender, EventArgs e)
        {
            // Enable the CECSoilLT value box only if the user has selected the checkbox
            if (!ckboxUseCECSoilLT.Checked)
            {
                this.CECSoilLT.Enabled = false;
            }
            else
            {
                this.CECSoilLT.Enabled = true;
            }
        }

        private void TopsoilOC_TextChanged(object sender, EventArgs e)
        {
        }

        private void ShowResultsWOE_Click(object sender, EventArgs e)
        {
            // The WOE button shares the same behaviour as ShowResults.
            ShowResults_Click(sender, e);
        }

        private void ShowResults_Click(object sender, EventArgs e)
        {
            // Change the focus back to ArcMap.
            ArcMap.Application.CurrentTool = null;

            // Access the ResultsView window
            IDockableWindow pResultsWindow = null;
            UID resultsDockWindowID = new UIDClass();
            resultsDockWindowID.Value = ENASGIPS.ThisAddIn.IDs.ResultsView;
            // The window is looked up by the add-in ID for ResultsView.
            pResultsWindow = ArcMap.DockableWindowManager.GetDockableWindow(resultsDockWindowID);

            // The following ensures the ResultsView window is in focus.
            pResultsWindow = null;
            pResultsWindow = ArcMap.DockableWindowManager.GetDockableWindow(resultsDockWindowID);
            // If the window is not registered, the click does nothing, with no message.
            if (pResultsWindow == null)
            {
                return;
            }

            // Hiding and then showing the window brings it to the front even when it is already
            // open.
            pResultsWindow.Show(false);
            pResultsWindow.Show(true);
        }

        private void CrankMatrixReport_Click_1(object sender, EventArgs e)
        {
            // This message box is modal, so the report is not built until it is dismissed.
            MessageBox.Show("staring matrix");

            // Get the MXD file path
            int SlashLocation;
            ITemplates openedTemplates = ArcMap.Application.Templates;
            // The last entry in the Templates collection is taken as the open map document path.
            // Cutting at the last backslash leaves its folder. A path with no backslash makes
            // LastIndexOf return -1, and Remove then throws.
            MXDPath = openedTemplates[openedTemplates.Count - 1];
            SlashLocation = MXDPath.LastIndexOf("\\");
            MXDRootPath = MXDPath.Remove((SlashLocation));
            string filepath = MXDRootPath + "\\DOCUMENTS\\SimilarityMatrix.html";

            //Get the SimilarityWeights
            string weights="2020202020";
            // Each weight is two digits of weights divided by 100, read in order temperature,
            // precipitation, organic carbon, pH, texture. "2020202020" gives five weights of 0.20
            // that sum to 1.00. With scores in 0..100, the weighted sum also stays in 0..100.
            decimal tempWeight = Convert.ToDecimal(weights.Substring(0,2))/100; 
            decimal precWeight = Convert.ToDecimal(weights.Substring(2,2))/100; 
            decimal ocWeight = Convert.ToDecimal(weights.Substring(4,2))/100; 
            decimal phWeight = Convert.ToDecimal(weights.Substring(6,2))/100; 
            decimal txWeight = Convert.ToDecimal(weights.Substring(8,2))/100; 

            //Report Header
            string contents_string = "<html><head><style>body{font-family: 'Trebuchet MS', Helvetica, sans-serif} table, td, th {border: 1px solid black;; padding: 8; size: 5} th {background-color: 	#C0C0C0;}</style></head>";
            contents_string = contents_string + "<a name='TOP'></a> ";
            contents_string = contents_string + "<h1 align='center'>SIMILARITY MATRIX REPORT</h1>";
            contents_string = contents_string + "<h3 align='left'>This report has been generated using ENASGIPS 3.0.0 (Europe &#45 North America Soil Geographic Information for Pesticide Studies). This report lists all Ecoregions, and the Ecoregions similar to each of the root ecoregions.</h3></br>";
        
            //Set up filters and cursors
            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.SubFields = "*";
            // ORDER BY rides inside the where clause. Both TableEcoSum searches use this same
            // filter, so the index at the top and the sections below come in the same code order.
            queryFilter.WhereClause = "ECO_CODE <> 'Rock and Ice'  ORDER BY Eco_Code ASC";
            ICursor sortedMatrixCursor = TableMatrix.Search(queryFilter, false);
            ICursor sortedEcoSumCursor = TableEcoSum.Search(queryFilter, false);
            IRow sortedEcoSumRow = null;
            String ecoCode = "";

            //Make an ecoregion list at the top of HTML report
            while ((sortedEcoSumRow = sortedEcoSumCursor.NextRow()) != null)
            {
                ecoCode=Convert.ToString(sortedEcoSumRow.get_Value(sortedEcoSumCursor.FindField("eco_code")));
                // The href target must equal the anchor name written for the same eco_code in the
                // section loop. Both come from the same field, so the links resolve.
                contents_string =contents_string + "<a href='#"+ecoCode+"'>"+ ecoCode +"</a> - "+Convert.ToString(sortedEcoSumRow.get_Value(sortedEcoSumCursor.FindField("FIRST_ECO_NAME")))+" - ("+sortedEcoSumRow.get_Value(sortedEcoSumCursor.FindField("RegionsList"))+")</BR>";
            }

            contents_string= contents_string + "<br/><br/>";
			            
            // Locate each ecoregion and its similar ecoregions.
            sortedEcoSumCursor = TableEcoSum.Search(queryFilter, false);
            sortedEcoSumRow = null;
            ecoCode = "";

            
            while ((sortedEcoSumRow = sortedEcoSumCursor.NextRow()) != null)
            {
                ecoCode=Convert.ToString(sortedEcoSumRow.get_Value(sortedEcoSumCursor.FindField("eco_code")));
                contents_string = contents_string+"<a name='" + ecoCode +"'>"+ ecoCode + "</a> "+Convert.ToString(sortedEcoSumRow.get_Value(sortedEcoSumCursor.FindField("FIRST_ECO_NAME")))+" - ("+sortedEcoSumRow.get_Value(sortedEcoSumCursor.FindField("RegionsList"))+")</BR>";
    
                bool fullReport = false;
                if (fullReport == true)
                {
                    // With country info, the report goes to a separate file, so the plain
                    // SimilarityMatrix.html is not overwritten.
                    filepath = MXDRootPath + "\\DOCUMENTS\\SimilarityMatrixCountries.html";
                    //Add the country info ( or not) for each ecoregion in the report
                    contents_string = contents_string + "( ";

                    //HACK FOR OVERLAPPING COUNTRIES
                    //Do this so that countries are alphabetized across larger ecoregioens
                    queryFilter.WhereClause = "eco_code = '" + ecoCode.Replace("'", "''") + "' ORDER BY Country ASC";

                    // A recycling cursor reuses one row object. Each Country value is read before
                    // the next NextFeature call, so the reuse does no harm here.
                    IFeatureCursor featCursor = EcoregionsCountriesLayer.Search(queryFilter, true);
                    IRow row = null;
                    String countriesString = "";

                    while ((row = featCursor.NextFeature()) != null)
                    {
                        string country = Convert.ToString(row.get_Value(featCursor.FindField("Country")));

                        // Empty country values are skipped, so no double commas appear.
                        if (country != "")
                        {
                            countriesString = countriesString + country + ",";
                        }
                    }
                
                    // Only the trailing comma left by the loop is removed. If no country is found,
                    // the result is an empty string.
                    char[] charsToTrim = { ',' };
                    contents_string = contents_string + countriesString.TrimEnd(charsToTrim);
                    ////End hack

                    contents_string = contents_string + ")<br /> ";
                }

                if (fullReport == true)
                {
                    contents_string = contents_string + "<table><tr><th>Eco_Code</th><th width='450'>Similar Ecoregion</th><th width='100'>Similarity Score</th><th width='100'>Countries that overlap Ecoregion</th></tr>";
                }
                else
                {
                    contents_string = contents_string + "<table><tr><th>Eco_Code</th><th width='450'>Similar Ecoregion</th><th width='100'>Similarity Score</th></tr>";
                }
                ecoCode=Convert.ToString(sortedEcoSumRow.get_Value(sortedEcoSumCursor.FindField("eco_code")));
                string eco_name = "unknown";
                // Doubling single quotes keeps an eco_code that contains an apostrophe a valid
                // string literal in the where clause.
                string whereClause = "RootEco = '" + ecoCode.Replace("'", "''") + "' ORDER BY eco_code ASC";
                // queryFilter is shared. Every later query overwrites the clause, and the outer
                // cursor is unaffected because it was opened earlier.
                queryFilter.WhereClause = whereClause;
                sortedMatrixCursor = TableMatrix.Search(queryFilter, false);
                IRow sortedMatrixRow = null;
                IRow ecoRow = null;

                while ((sortedMatrixRow = sortedMatrixCursor.NextRow()) != null)
                {
                    try
                    {
                        queryFilter.WhereClause = "eco_code = '" + Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                        ICursor eco_Cursor = TableEcoSum.Search(queryFilter, false);
                        ecoRow = eco_Cursor.NextRow();
                        // If no TableEcoSum row matches, ecoRow is null and the read throws. The
                        // catch then names the ecoregion "unknown".
                        eco_name = Convert.ToString(ecoRow.get_Value(TableEcoSum.FindField("First_Eco_name")));
                    }
                    catch
                    {   
                        eco_name = "unknown";
                    }
                    
                    // Calculate similarity score.

                    int simScoreInt = 0;
                    try
                    {
                        // A stored fraction becomes a whole percentage and the decimals are
                        // dropped, so 0.876 gives 87. The value passes through a string, so
                        // parsing follows the current culture's decimal separator. A null, empty
                        // or non-numeric field throws here and lands in the catch below.
                        decimal temp_score = Decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("TEMP_SCORE")))) * 100);
                        decimal prec_score = Decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("PREC_SCORE")))) * 100);
                        decimal oc_score = Decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("OC_SCORE")))) * 100);
                        decimal ph_score = Decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("PH_SCORE")))) * 100);
                        decimal tx_score = Decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("TX_SCORE")))) * 100);


                        // With all weights at 0.20, the scores 90, 85, 80, 70 and 100 give 18 + 17
                        // + 16 + 14 + 20 = 85.
                        decimal simScore = ((temp_score * tempWeight) + (prec_score * precWeight) +(oc_score * ocWeight) +(ph_score * phWeight) +(tx_score * txWeight));
                        // The fraction is truncated before narrowing, so 84.99 is reported as 84.
                        // The value must fit in Int16.
                        simScoreInt = Convert.ToInt16(Decimal.Truncate(simScore));
                    }
                    catch
                    {
                        // -1 is below the 80 threshold, so a row whose scores cannot be read is
                        // left out of the report.
                        simScoreInt = -1;
                    }

                    // Only pairs scoring 80 or more are listed. The root ecoregion is skipped even
                    // though the matrix pairs it with itself.
                    if (simScoreInt >= 80 && Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("eco_code"))) != ecoCode)
                    {
                        string similarEco_Code = Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("eco_code")));
                        contents_string = contents_string + "<tr>";
                        contents_string = contents_string + "<td>";
                        contents_string = contents_string + similarEco_Code;
                        contents_string = contents_string + "</td>";
                        contents_string = contents_string + "<td>";
                        contents_string = contents_string + eco_name;

                        queryFilter.WhereClause = "eco_code = '" + Convert.ToString(sortedMatrixRow.get_Value(TableMatrix.FindField("eco_code"))).Replace("'", "''") + "'";
                        ICursor tableRegionsListCursor = TableRegionsList.Search(queryFilter, false);
                        IRow regionsListRow = null;
                        regionsListRow = tableRegionsListCursor.NextRow();
                        // A match with no regions list row is listed by its name alone.
                        if (regionsListRow != null)
                            contents_string = contents_string + " - ("+regionsListRow.get_Value(tableRegionsListCursor.FindField("RegionsList"))+")";
                        contents_string = contents_string + "</td>";
                        contents_string = contents_string + "<td>";
                        contents_string = contents_string + simScoreInt; //string
                        contents_string = contents_string + "</td>"; //string

                        if (fullReport == true)
                        {
                            //Do this so that countries are alphabetized across larger ecoregioens
                            filepath = MXDRootPath + "\\DOCUMENTS\\SimilarityMatrixCountries.html";

                            //HACK FOR OVERLAPPING COUNTRIES
                            queryFilter.WhereClause = "eco_code = '" + similarEco_Code.Replace("'", "''") + "' ORDER BY Country ASC";

                            IFeatureCursor featCursor = EcoregionsCountriesLayer.Search(queryFilter, true);
                            IRow row = null;
                            String countriesString = "";

                            while ((row = featCursor.NextFeature()) != null)
                            {
                                string country = Convert.ToString(row.get_Value(featCursor.FindField("Country")));

                                if (country != "")
                                {
                                    countriesString = countriesString + country + ",";
                                }
                            }

                            char[] charsToTrim = { ',' };
                            contents_string = contents_string + "<td> ";
                            contents_string = contents_string + countriesString.TrimEnd(charsToTrim);
                            contents_string = contents_string + "</td> ";
                            ////End hack
                        }
                    
                        contents_string = contents_string + "</tr>";
                    }
                }
                // Each root ecoregion gets its own table, closed here, with a link back to the TOP
                // anchor written in the header.
                contents_string = contents_string + "</table><a href='#TOP'>return to TOP</a></br></br>";
            }

            contents_string = contents_string + "</table></body></html>";

            // Save completed contents_string to the file.
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Delete(filepath);
            }
                
            using (System.IO.StreamWriter outputFile = new System.IO.StreamWriter(filepath, true))
            {
                outputFile.WriteLine(contents_string);
            }

            // Open the matrix report
            if (System.IO.File.Exists(filepath))
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // The report path is handed to Internet Explorer as its command-line argument, in
                // quotes so that a folder name with spaces stays one argument.
                process.StartInfo.FileName = "iexplore.exe";
                process.StartInfo.Arguments = "\"" + filepath + "\"";
                process.Start();
            }
            else
            {
                MessageBox.Show("The Report.html does not exist. Try generating it first");
            }
        }

        private void GenerateHTMLReportWOE_Click(object sender, EventArgs e)
        {
            // The WOE button runs the same report code as GenerateHTMLReport.
            GenerateHTMLReport_Click(sender, e);
        }

    }
}
