/*
 * Builds an HTML similarity report for one root ecoregion and opens it in Internet Explorer, using
 * one button handler and one small text-cutting helper. The handler reads values set elsewhere in
 * Globalvar: the root code, a list of matching codes, an optional continent and a ten-digit weight
 * string. It hands the active map view to CreateJPEGFromActiveView, then queries TableEcoSum,
 * TableRegionsList and TableMatrix. From these it appends an overall score table and then one
 * table for each measure whose two-digit weight is not "00". Each measure table walks the
 * comparison regions with the same filter ordered by Eco_Code, so its header row and data rows
 * line up column by column. The text is written to Similarity.html in one step at the end, and the
 * handler also sets the shared fields MXDPath and MXDRootPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using System.Windows.Forms;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Display;

namespace ENASGIPS
{
    public partial class ControlPanel : UserControl
    {
        /// <summary>
        /// The first five characters of a value's text, cut rather than rounded, so 12.3456 shows
        /// as 12.34; text of five characters or fewer, such as 5.5, is shown whole.
        /// </summary>
        internal static string CutToFive(string text)
        {
            // Remove(5) drops everything from index 5 onward, so only indices 0 to 4 are kept, and
            // a sign or decimal point counts toward the five. For example -12.345 keeps -12.3,
            // 1234.56 keeps 1234. and 0.5 stays 0.5 because it is only three characters. A null
            // text throws NullReferenceException at the Length check, since nothing here tests for
            // null.
            return text.Length > 5 ? text.Remove(5) : text;
        }

        /// <summary>
        /// Builds the whole report in memory, then deletes and rewrites Similarity.html and opens
        /// it. It relies on Globalvar.GEco_code, MatchingEcoRegions and SimilarityMode being set
        /// beforehand, and on the root code having rows in TableEcoSum and TableRegionsList.
        /// Nothing here catches exceptions, so a missing row stops the run before the file step and
        /// leaves the previous report on disk.
        /// </summary>
        private void GenerateHTMLReport_Click(object sender, EventArgs e)
        {

            // MessageBox.Show blocks until the user closes it and offers only OK, so every run
            // goes on to build the report once the box is dismissed.
            MessageBox.Show("ENASGIPS will write an HTML report to the Documents folder. This might take a few moments. The report will display in Internet Explorer when completed.");

            //Get the path to the ENASGIPS Master
            ITemplates pTemplates = ArcMap.Application.Templates;
            // The last entry in ArcMap's Templates collection is taken as the path of the master
            // document and kept in the MXDPath field. Every output path in this method is built
            // from the folder derived from it.
            MXDPath = pTemplates[pTemplates.Count - 1];
            // LastIndexOf finds the final backslash, and Remove cuts from that position, which
            // leaves the folder path without a trailing backslash. For example a path ending in
            // \Tools\Master.mxt becomes one ending in \Tools. If the path has no backslash,
            // LastIndexOf returns -1 and Remove(-1) throws ArgumentOutOfRangeException, which ends
            // the handler before anything is written.
            int SlashLocation = MXDPath.LastIndexOf("\\");
            MXDRootPath = MXDPath.Remove(SlashLocation);

            //Set the outfile
            String Outfile = MXDRootPath + @"\DOCUMENTS\Similarity.html";

            //Escape the values used in the query filters
            String EcoCodeSql = ("" + Globalvar.GEco_code).Replace("'", "''");
            // Prefixing "" turns a null global into an empty string instead of a null reference.
            // Doubling each single quote keeps a code such as A'B inside one SQL literal as
            // 'A''B'. These two escaped values are the ones placed between quotes in every where
            // clause below. MatchingEcoRegions is inserted into the IN lists as it stands, so it
            // has to already be valid list syntax, such as quoted codes separated by commas.
            String ContinentSql = ("" + Globalvar.GtargetContinent).Replace("'", "''");

            // The view is read from the mxDoc field. It and the image path are passed to
            // CreateJPEGFromActiveView before any HTML is built. The img tag later names
            // SimilarityMap.jpg by bare file name, and a browser resolves that against the folder
            // of Similarity.html. Both files therefore sit in the Documents folder under
            // MXDRootPath, whose name Windows compares without regard to case.
            IActiveView pactiveView = mxDoc.ActiveView;

            //Create the img name and location 
            String ImageFileName = MXDRootPath + "\\Documents\\" + "SimilarityMap" + ".jpg";

            //Save the map image as a jpg to the Documents folder
            CreateJPEGFromActiveView(pactiveView, ImageFileName);

            //Get the matched ecoregions from the matrix
            IQueryFilter pQFilterMatrix = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
            // SubFields "*" is set once here and stays on pQFilterMatrix through every later
            // matrix search. Those searches only change WhereClause, and they read the TEMP, PREC,
            // OC, PH and TX score fields.
            pQFilterMatrix.SubFields = "*";
            pQFilterMatrix.WhereClause = "RootEco = '" + EcoCodeSql + "' and SIMSCORE > 0." + Globalvar.Threshold;
            pQFilterMatrix.WhereClause = "ECO_CODE IN (" + Globalvar.MatchingEcoRegions + ") ";
            ICursor curMatrix = TableMatrix.Search(pQFilterMatrix, false);
            //Get the Eco_Code field
            int EcoCodeIndex = TableMatrix.FindField("ECO_CODE");

            //Get the root polygon and print out the info
            IFeatureLayer pFeatureLayer = EcoSimilarityLayer;
            IGeoFeatureLayer pGeoFeatureLayer = pFeatureLayer as IGeoFeatureLayer;
            ITable pTable = pGeoFeatureLayer as ITable;

            // pQFilter is one filter object reused for all TableEcoSum and TableRegionsList
            // queries in the method. Each query sets WhereClause just before its Search, so a
            // search picks up whichever clause was set last. Any step added between a set and its
            // search must not change the filter.
            IQueryFilter pQFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
            pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
            //// query the layer
            ICursor curFeature = pTable.Search(pQFilter, false);
            IRow pRow = null;
            // extract recs
            pRow = curFeature.NextRow();

            //Now build the HTML
            String htmlstring;
            // The whole document is built in memory in this one string, and every later step
            // appends to it with + or +=. The style rule sets the page font and the cell borders
            // and padding that the tables below rely on.
            htmlstring = "<html><head><style>body{font-family: 'Trebuchet MS', Helvetica, sans-serif}; table, td, th {border: 1px solid black;; padding: 8; size: 5}</style></head>";

            htmlstring += "<h1 align='center'>SIMILARITY REPORT</h1>";
            // &#45 is the numeric HTML character reference for a hyphen-minus, so the title reads
            // Europe - North America in the browser.
            htmlstring += "<h3 align='left'>This report has been generated using ENASGIPS (Europe &#45 North America Soil Geographic Information for Pesticide Studies). This report lists the Root Ecoregion, along with all Ecoregions that have similarity scores above the selected threshold.";
            htmlstring += "The report provides information on the paramaters used to assess similarity.</h3>";

            //Print the root ecoregion and related info
            pQFilter.SubFields = "*";
            // This clause matches only the root's own row. With SubFields "*" every column comes
            // back, because the heading and the score table read several fields by name through
            // FindField.
            pQFilter.WhereClause = "ECO_CODE ='" + EcoCodeSql + "'";
            ICursor SearchCursor = TableEcoSum.Search(pQFilter, false);
            IRow MyRow = null;
            MyRow = null;
            SearchCursor = null;

            SearchCursor = TableEcoSum.Search(pQFilter, false);

            //Get the Regionslist first
            ICursor regionslistcursor = TableRegionsList.Search(pQFilter, false);
            IRow MyRow2 = null;
            // The same root-only filter runs on TableRegionsList, and the first row returned
            // supplies the RegionsList text shown in brackets in the heading. If that table has no
            // row for the root, NextRow returns null and the get_Value call in the heading throws
            // NullReferenceException. The run then stops with no file written.
            MyRow2 = regionslistcursor.NextRow();

            // This search uses a non-recycling cursor, so rootEcoRow stays a separate row object.
            // It can still be read in the heading and the score table header after later searches
            // reuse SearchCursor.
            SearchCursor = TableEcoSum.Search(pQFilter, false);
            IRow rootEcoRow = null;
            // rootEcoRow is the root's TableEcoSum row. Each measure section reads it again.
            rootEcoRow = SearchCursor.NextRow();

            // The code in the heading comes from Globalvar.GEco_code as entered, while the name
            // comes from the root's TableEcoSum row. The regions list comes from TableRegionsList,
            // giving a heading of the form code name (regions).
            htmlstring = htmlstring + "<h3>The Root Ecoregion is: " + Globalvar.GEco_code + " " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + 
                " (" + Convert.ToString(MyRow2.get_Value(TableRegionsList.FindField("RegionsList"))) + ") </h3>";

            // The picture is shown 800 pixels wide with a grey border. Its src is relative, so the
            // page finds it only while SimilarityMap.jpg sits beside Similarity.html.
            htmlstring += "<div align='center'> <img style='border: 8px solid #808080 ;' width = '800px' src='SimilarityMap.jpg' ></div></br>";

            //Print the similarity scores
            htmlstring += "<h3 align='left'>***** Similarity Scores * *****</h3>";
            // The score table has two columns, one for the region label and one for the score. Its
            // title row and the two root rows below therefore use colspan 2.
            htmlstring += "<table border='1' cellpadding='10' size='5'>";
            htmlstring += "<TR><th colspan = 2>";
            // Only the exact string "2020202020", five equal weights of 20, gets the Holistic
            // title. Any other weight string gets the Weighted title, including another even split
            // such as "1010101010".
            if (Globalvar.SimilarityMode == "2020202020")
            {
                htmlstring += "Holistic Similarity Scores";
            }
            else
            {
                htmlstring += "Weighted Similarity Scores";
            }
            htmlstring += "</th></TR>";
            // The root code and name rows read the root row fetched for the heading, so they show
            // the TableEcoSum values for the root.
            htmlstring += "<tr><TD colspan = 2><b>Root Ecoregion Code: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "</b></td></tr>";
            htmlstring += "<tr><TD colspan = 2><b> Root Ecoregion Name: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "</b></td></tr>";

            //Grab the similarity mode 
            String similarityMode = Convert.ToString(Globalvar.SimilarityMode);
            // NumResults is the number of comparison regions, counted below. It is used only as
            // the colspan of the comparison header cells.
            Int32 NumResults;

            //Get the columns from the matching eco regions
            pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')";

            // The comparison set is every code in MatchingEcoRegions except the root. A non-empty
            // GtargetContinent also requires CONTINENT to equal it. The count below and every
            // comparison loop in the measure sections make the same two-way choice, so the counted
            // regions are the ones that later become columns.
            if (Globalvar.GtargetContinent != "")
            {
                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')";
            }

            // This first pass over the comparison rows only counts them. A cursor cannot be
            // rewound, so the table is searched again before the rows are written out.
            SearchCursor = TableEcoSum.Search(pQFilter, false);

            //Get the number of rows in the result
            Int32 Counter = 0;
            // The loop ends when NextRow returns null. With no matching comparison regions,
            // Counter stays 0 and the score table gets no data rows.
            while ((MyRow = SearchCursor.NextRow()) != null)
            {
                Counter += 1;
            }
            // NumResults becomes the colspan of each measure table's Comparison Ecoregions header.
            // Those tables write one column per comparison row from the same filter, so the header
            // spans exactly the columns beneath it.
            NumResults = Counter;
            // This fresh cursor restarts at the first comparison row for the writing pass. The
            // count and this pass use the same clause without ORDER BY, which is enough here
            // because each region gets its own table row.
            SearchCursor = TableEcoSum.Search(pQFilter, false);


            // Each comparison region becomes one table row holding its label cell and its overall
            // weighted score.
            while ((MyRow = SearchCursor.NextRow()) != null)
            {
                htmlstring = htmlstring + "<tr align='center'>";
                htmlstring += "<td>";
                // The + operators join code, " - " and name before Convert.ToString wraps the
                // result, and the regions list is added in brackets. A region row with code C,
                // name N and list L shows C - N (L).
                htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("Eco_Code")) + " - " + MyRow.get_Value(TableEcoSum.FindField("First_Eco_name")))
                    + " (" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("RegionsList"))) + ")";
                htmlstring += "</td>";

                //Write the overall sim score
                pQFilterMatrix.WhereClause = "RootEco = '" + EcoCodeSql + "' and eco_code = '" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                // The matrix row for the pair is found by RootEco holding the root code and
                // eco_code holding the compared code. The compared code has its quotes doubled
                // like the root's. This cursor recycles its row object, which is enough because
                // all five scores are read from MyRow2 before the next search replaces curMatrix.
                curMatrix = TableMatrix.Search(pQFilterMatrix, true);
                // Setting MyRow to null does not end the loop, because the while condition fetches
                // the next comparison row itself. The label cell has already been built from MyRow
                // by this point.
                MyRow = null;
                //Get the Eco_Code field

                EcoCodeIndex = TableMatrix.FindField("ECO_CODE");
                // Only the first matrix row for the pair is used. If none exists, MyRow2 is null
                // and the score reads below throw NullReferenceException, which stops the whole
                // report with no file written.
                MyRow2 = curMatrix.NextRow();

                //Need to multiply simscore by 100 for the report
                //Recompute the overall similarity only for the rasters selected
                decimal scoreTemp;
                decimal scorePrec;
                decimal scoreOC;
                decimal scorePH;
                decimal scoreTX;

                decimal weightTemp;
                decimal weightPrec;
                decimal weightOC;
                decimal weightPH;
                decimal weightTX;


                // The weight string holds five two-digit percentages, in this order: temperature,
                // precipitation, organic carbon, pH and texture. For example "2520201520" gives
                // 0.25, 0.20, 0.20, 0.15 and 0.20. A string shorter than ten characters makes
                // Substring throw ArgumentOutOfRangeException, and a pair that is not a number
                // makes Convert.ToDecimal throw FormatException.
                weightTemp = Convert.ToDecimal(similarityMode.Substring(0, 2)) / 100;
                weightPrec = Convert.ToDecimal(similarityMode.Substring(2, 2)) / 100;
                weightOC = Convert.ToDecimal(similarityMode.Substring(4, 2)) / 100;
                weightPH = Convert.ToDecimal(similarityMode.Substring(6, 2)) / 100;
                weightTX = Convert.ToDecimal(similarityMode.Substring(8, 2)) / 100;


                //Need to multiply the score * the user weighting and then by 100
                scoreTemp = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("TEMP_SCORE"))))) * 100);
                // Each stored score passes through text, then float, then decimal, is multiplied
                // by 100 and is truncated, never rounded up. A stored 0.857 becomes 85.7 and then
                // 85, and 0.999 becomes 99. Both text conversions use the current culture, so the
                // decimal separator written by Convert.ToString is the one Convert.ToSingle
                // expects.
                scorePrec = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("PREC_SCORE"))))) * 100);
                scoreOC = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("OC_SCORE"))))) * 100);
                scorePH = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("PH_SCORE"))))) * 100);
                scoreTX = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("TX_SCORE"))))) * 100);

                Decimal similarity;

                // With weights 0.20 each and scores 85, 70, 60, 90 and 40, the total is 17 + 14 +
                // 12 + 18 + 8 = 69.0. With "4015151515" and the same scores it is 34 + 10.5 + 9 +
                // 13.5 + 6 = 73.0. A weight pair of 00 removes that measure from the total.
                similarity = (scoreTemp * weightTemp) + (scorePrec * weightPrec) + (scoreOC * weightOC) + (scorePH * weightPH) + (scoreTX * weightTX); //This is the new similarity computation - weighted not averaged
                Int16 SimAsInt16;
                // Convert.ToInt16 rounds a decimal to the nearest whole number and sends exact
                // halves to the even neighbour, so 68.5 becomes 68 and 69.5 becomes 70. A total
                // above 32767 throws OverflowException.
                SimAsInt16 = Convert.ToInt16(similarity);
                // The rounded overall score is the only number in the row. The per-measure tables
                // below show each measure's own truncated percentage, without weights.
                htmlstring += "<TD>" + SimAsInt16 + "</TD>";

                htmlstring += "</TR>";

            }
            //Close the similarity score table
            htmlstring += "</table>";

            //////START OF TEMPERATURE


            //Temperature
            if (similarityMode.Substring(0, 2) != "00")
            {


                //Get the the Root Ecoregion
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                // The temperature section runs only when the first weight pair is not "00". The
                // root row is fetched again here rather than reused, so this section reads the
                // root's row fresh from TableEcoSum. A missing root row would throw at the first
                // get_Value below.
                SearchCursor = TableEcoSum.Search(pQFilter, false);
                rootEcoRow = SearchCursor.NextRow();
                htmlstring += "<br/><h3 align='left'>***** TEMPERATURE (C) ******</h3>";
                // The heading block lists the root code, name, annual mean and standard deviation
                // before the table. The mean and deviation are cut to five characters by
                // CutToFive.
                htmlstring = htmlstring + "<h4>[ Root Ecoregion Code: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                htmlstring = htmlstring + "<br>[ Root Ecoregion Name: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // CutToFive keeps the first five characters and cuts rather than rounds, so
                // 12.3456 shows as 12.34 and -3.2145 as -3.21; a shorter value is shown whole.
                htmlstring = htmlstring + "<br>[ Root Ecoregion Annual Temp MEAN: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("Mean_meanAnnTemp")))) + " ]";
                htmlstring = htmlstring + "<br>[ Root Ecoregion Annual Temp STD: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("STD_meanAnnTemp")))) + "   ]</h4>";
                // The first header row has a blank cell above the row labels, then a Root
                // Ecoregion cell, then one Comparison Ecoregions cell spanning NumResults columns.
                // That span matches the number of comparison columns written below.
                htmlstring += "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + NumResults + ">Comparison Ecoregions</th>";
                // The second header row starts with a blank cell above the row-label column, then
                // the root's code and name. The comparison headers follow in Eco_Code order.
                htmlstring = htmlstring + "<tr align='center'><th> </th>";
                htmlstring += " <th>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "</th>";

                //Get the columns
                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                // From here on the comparison clause adds ORDER BY Eco_Code ASC inside the where
                // clause. Every row of this table loops over the regions in the same order, so
                // each column holds the same region from the header down to December.
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                // Comparison headers show code, name and the regions list in brackets. The root
                // header above shows only code and name.
                SearchCursor = TableEcoSum.Search(pQFilter, false);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <th>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("First_Eco_name")))
                        + " (" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("RegionsList"))) + ")" + "</th>";
                }
                htmlstring += "</tr>";

                // In the Percent Match row the root column shows a dash, since the root is not
                // compared with itself. The root row is still fetched, but none of its values go
                // into this row.
                htmlstring += "<tr align='center'><td>Percent Match</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, false);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += " - ";
                htmlstring += "</td>";


                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, false);
                // For each comparison region in Eco_Code order, the matrix row for the pair
                // supplies the temperature score. The order matches the header, so each percentage
                // lands under its own region.
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    pQFilterMatrix.WhereClause = "RootEco = '" + EcoCodeSql + "' and eco_code = '" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    // This matrix cursor does not recycle rows. Only one value is read from MyRow2
                    // before the next search, so the result would be the same either way.
                    curMatrix = TableMatrix.Search(pQFilterMatrix, false);
                    //Get the Eco_Code field

                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");
                    MyRow2 = curMatrix.NextRow();

                    decimal MeasureScore;
                    // This is the raw temperature score as a truncated percent, for example 0.734
                    // becomes 73. It is not weighted, so it can differ from the overall score,
                    // which mixes all five measures. A missing matrix row leaves MyRow2 null and
                    // throws here.
                    MeasureScore = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("TEMP_SCORE"))))) * 100);
                    htmlstring += " <td>";
                    htmlstring += MeasureScore;
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                // The Mean Annual row and the twelve month rows after it follow the same pattern:
                // the root's value in the first data column, then each comparison region's value
                // in Eco_Code order. In total the section runs thirty TableEcoSum searches, plus
                // one matrix search per comparison region.
                htmlstring += "<tr align='center'><td>Mean Annual</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                // These searches recycle their row object, so each value is read from MyRow before
                // the next NextRow call overwrites it.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // The displayed mean is cut to five characters, not rounded, for example 12.3456
                // shows as 12.34.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("Mean_meanAnnTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                // The comparison cells must follow the same ordered clause as the header row.
                // Dropping the ORDER BY could put a value under another region's heading.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("Mean_meanAnnTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                // January reads MEAN_meanJanTemp for the root and then for each comparison region.
                // Each month row repeats this pair of searches with its own field name.
                htmlstring += "<tr align='center'><td>January</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJanTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJanTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>February</td>";
                // This clause writes the field name as ECO_CODE in capitals, while the January row
                // above uses lower case. It still selects the root's single row.
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanFebTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanFebTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>March</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMarTemp"))));
                htmlstring += "</td>";


                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMarTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>April</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAprTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAprTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                // The May row, like every month row, re-runs the comparison search. A cursor that
                // has reached its end cannot be restarted, so each row needs a new one.
                htmlstring += "<tr align='center'><td>May</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMayTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMayTemp"))));
                    htmlstring += "</td>";
                }
                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>June</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJunTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJunTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>July</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJulTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJulTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>August</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAugTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAugTemp"))));
                    htmlstring += "</td>";
                }


                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>September</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // The September temperature field is MEAN_meanSeptTemp, with a four-letter month.
                // The precipitation section uses MEAN_meanSepPrec, so each name has to match its
                // table column exactly or FindField gives no usable field.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanSeptTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanSeptTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>October</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanOctTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanOctTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>November</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanNovTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanNovTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>December</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // December is the last temperature row. The table is closed right after its
                // comparison cells, before the precipitation section may open a new one.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanDecTemp"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanDecTemp"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "</table>";

            }

            //////END OF TEMPERATURE



            //////START OF PRECIPITATION


            //Precipitation
            if (similarityMode.Substring(2, 2) != "00")
            {


                //Get the the Root Ecoregion
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                // The precipitation section runs only when the second weight pair is not "00". It
                // has the same layout as the temperature section: a heading block, two header
                // rows, Percent Match, Mean Annual and twelve month rows.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                rootEcoRow = SearchCursor.NextRow();
                htmlstring += "<br/><h3 align='left'>***** PRECIPITATION (MM) ******</h3>";
                htmlstring = htmlstring + "<h4>[ Root Ecoregion Code: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                htmlstring = htmlstring + "<br>[ Root Ecoregion Name: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // The annual precipitation mean and standard deviation are both cut by CutToFive.
                // For example 1234.56 shows as 1234., and a short value such as 850 shows whole.
                htmlstring = htmlstring + "<br>[ Root Ecoregion Annual Precipitation MEAN: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("MEAN_meanAnnPrec")))) + " ] <br/>   [ Root Ecoregion Annual Precipitation STD: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("STD_meanAnnPrec")))) + "   ]</h4>";
                // The comparison header spans NumResults columns. That count came from the same
                // comparison filter without the ORDER BY, so it equals the number of region
                // columns written below.
                htmlstring += "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + NumResults + ">Comparison Ecoregions</th>";
                htmlstring = htmlstring + "<tr align='center'><th> </th>";
                htmlstring += " <th>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "</th>";

                //Get the columns
                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                // Precipitation headers come from the same ordered clause as its data rows. A
                // region added to or removed from MatchingEcoRegions appears in or disappears from
                // every row together.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {


                    htmlstring += " <th>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("First_Eco_name")))
                        + " (" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("RegionsList"))) + ")" + "</th>";
                }
                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>Percent Match</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += " - ";
                htmlstring += "</td>";


                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    // The matrix lookup for each region matches the pair exactly as in the score
                    // table, and here only PREC_SCORE is read.
                    pQFilterMatrix.WhereClause = "RootEco = '" + EcoCodeSql + "' and eco_code = '" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    curMatrix = TableMatrix.Search(pQFilterMatrix, true);
                    //Get the Eco_Code field
                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");
                    MyRow2 = curMatrix.NextRow();

                    decimal MeasureScore;
                    // PREC_SCORE is shown as a truncated percent, so 0.6689 becomes 66. A missing
                    // matrix row leaves MyRow2 null and throws here.
                    MeasureScore = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("PREC_SCORE"))))) * 100);
                    htmlstring += " <td>";
                    htmlstring += MeasureScore;
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>Mean Annual</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // The root's annual precipitation fills the first data column. The comparison
                // values follow in Eco_Code order, so they match the header columns.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAnnPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAnnPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>January</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // Precipitation month rows read MEAN_meanJanPrec through MEAN_meanDecPrec. Each
                // month gets one root search and one comparison search, just as in temperature.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJanPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJanPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>February</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanFebPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanFebPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>March</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMarPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMarPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>April</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAprPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAprPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>May</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMayPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanMayPrec"))));
                    htmlstring += "</td>";
                }
                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>June</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJunPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJunPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>July</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJulPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanJulPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>August</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAugPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanAugPrec"))));
                    htmlstring += "</td>";
                }


                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>September</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // September uses MEAN_meanSepPrec, three letters, unlike the temperature field
                // MEAN_meanSeptTemp.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanSepPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanSepPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>October</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanOctPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanOctPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>November</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanNovPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanNovPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>December</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // December closes the month rows. The table end follows, so every precipitation
                // row has exactly one root cell and NumResults comparison cells.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanDecPrec"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_meanDecPrec"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "</table>";

            }
            //////END OF PRECIPITATION


            //////START OF ORGANIC CARBON

            //OC
            if (similarityMode.Substring(4, 2) != "00")
            {


                //Get the the Root Ecoregion
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                // The organic carbon section runs only when the third weight pair is not "00". It
                // has a single value row after Percent Match, with no monthly rows.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                rootEcoRow = SearchCursor.NextRow();
                htmlstring += "<br/><h3 align='left'>***** ORGANIC CARBON *****</h3>";
                htmlstring = htmlstring + "<h4>[ Root Ecoregion Code: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                htmlstring = htmlstring + "<br>[ Root Ecoregion Name: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // The organic carbon mean and STD for the root use the same five-character cut as
                // the climate values.
                htmlstring = htmlstring + "<br>[ Root Ecoregion Organic Carbon MEAN: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("mean_T_OC")))) + " ]  <br/>   [ Root Ecoregion Organic Carbon STD: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("STD_T_OC")))) + "   ]</h4>";
                // The table header follows the same pattern as the climate sections, with the
                // comparison span again set to NumResults.
                htmlstring += "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + NumResults + ">Comparison Ecoregions</th>";
                htmlstring = htmlstring + "<tr align='center'><th> </th>";
                htmlstring += " <th>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "</th>";

                //Get the columns
                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                // Comparison headers use the ordered clause, which keeps the Percent Match and
                // Organic Carbon cells beneath the right region.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <th>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("First_Eco_name")))
                        + " (" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("RegionsList"))) + ")" + "</th>";
                }
                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>Percent Match</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += " - ";
                htmlstring += "</td>";


                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    // The matrix row for the root and this region supplies OC_SCORE. An apostrophe
                    // in the compared code is doubled so that it stays inside the literal.
                    pQFilterMatrix.WhereClause = "RootEco = '" + EcoCodeSql + "' and eco_code = '" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    curMatrix = TableMatrix.Search(pQFilterMatrix, true);
                    //Get the Eco_Code field
                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");
                    MyRow2 = curMatrix.NextRow();

                    decimal MeasureScore;
                    // OC_SCORE becomes a truncated percent, so 0.9999 shows as 99, not 100.
                    MeasureScore = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("OC_SCORE"))))) * 100);
                    htmlstring += " <td>";
                    htmlstring += MeasureScore;
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";


                // The Organic Carbon row reads MEAN_T_OC for the root and then for each comparison
                // region, with the root's value in the first data column.
                htmlstring += "<tr align='center'><td>Organic Carbon</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // The root's organic carbon value is cut to five characters, so 1.2345 shows as
                // 1.234 and 12 shows whole.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_T_OC"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    // Comparison organic carbon values keep five characters, as the root column
                    // does, so 1.2345 shows as 1.234.
                    htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_T_OC"))));
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "</table>";

            }
            //////END OF ORGANIC CARBON


            //////START OF PH



            //PH
            if (similarityMode.Substring(6, 2) != "00")
            {


                //Get the the Root Ecoregion
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                // The pH section runs only when the fourth weight pair is not "00". Its value
                // cells format numbers by length rather than always through CutToFive.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                rootEcoRow = SearchCursor.NextRow();
                htmlstring += "<br/><h3 align='left'>***** PH *****</h3>";
                htmlstring = htmlstring + "<h4>[ Root Ecoregion Code: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                htmlstring = htmlstring + "<br>[ Root Ecoregion Name: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // A pH mean can be short, such as 6.5, so it is cut to five characters only when
                // it is longer than that. The STD is cut by CutToFive, which keeps a short one whole.
                if (Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Length > 5)
                {
                    // With a mean longer than five characters, the first five are kept, so 6.5432
                    // shows as 6.543.
                    htmlstring = htmlstring + "<br>[ Root Ecoregion PH MEAN: " +
                   Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Remove(5)
                   + " ]   <br/>  [ Root Ecoregion PH STD: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("STD_T_PH_H2O")))) + "   ]</h4>";
                }
                else
                {
                    // A mean of five characters or fewer, such as 6.5, is shown as read. The
                    // standard deviation still goes through CutToFive.
                    htmlstring = htmlstring + "<br>[ Root Ecoregion PH MEAN: " +
                   Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("mean_T_PH_H2O")))
                   + " ]   <br/>  [ Root Ecoregion PH STD: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("STD_T_PH_H2O")))) + "   ]</h4>";
                }

                // The table header and its NumResults span follow the same pattern as the sections
                // above.
                htmlstring += "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + NumResults + ">Comparison Ecoregions</th>";
                htmlstring = htmlstring + "<tr align='center'><th> </th>";
                htmlstring += " <th>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "</th>";

                //Get the columns
                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                // Comparison headers come from the ordered clause shared with the pH rows below.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <th>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("First_Eco_name")))
                        + " (" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("RegionsList"))) + ")" + "</th>";
                }
                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>Percent Match</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += " - ";
                htmlstring += "</td>";


                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    // The matrix row for the pair supplies PH_SCORE. The root code and the
                    // compared code are both quote-escaped before they go into the clause.
                    pQFilterMatrix.WhereClause = "RootEco = '" + EcoCodeSql + "' and eco_code = '" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    curMatrix = TableMatrix.Search(pQFilterMatrix, true);
                    //Get the Eco_Code field
                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");
                    MyRow2 = curMatrix.NextRow();

                    decimal MeasureScore;
                    // PH_SCORE is shown as a truncated percent, for example 0.812 becomes 81.
                    MeasureScore = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("PH_SCORE"))))) * 100);
                    htmlstring += " <td>";
                    htmlstring += MeasureScore;
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>PH</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";

                // The root cell applies the same five-character rule as the heading: longer than
                // five is cut to five, otherwise shown whole. This gives the same result as
                // CutToFive.
                if (Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Length > 5)
                {
                    htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Remove(5);
                }
                else
                {
                    htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("mean_T_PH_H2O")));
                }

                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    // Each comparison cell in the pH row starts with the region's code and a line
                    // break, and then the value. The other sections put only the value in their
                    // cells.
                    htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                    string StringRead = Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_T_PH_H2O")));

                    // Comparison pH values are cut only when they run past seven characters, and
                    // then down to five. For example 6.54321 has seven characters and shows whole,
                    // while 6.543219 has eight and shows as 6.543.
                    if (StringRead.Length > 7)
                    {
                        htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_T_PH_H2O"))).Remove(5);
                    }
                    else
                    {
                        htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("MEAN_T_PH_H2O")));
                    }

                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "</table>";

            }

            //////END OF PH



            //////START OF TEXTURE CLASS RANKING




            //Texture Class
            if (similarityMode.Substring(8, 2) != "00")
            {


                //Get the the Root Ecoregion
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                // The texture section runs only when the last weight pair is not "00". It follows
                // the pH layout without the code prefix in its value cells.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                rootEcoRow = SearchCursor.NextRow();
                htmlstring += "<br/><h3 align='left'>***** TEXTURE CLASS RANKING *****</h3>";
                htmlstring = htmlstring + "<h4>[ Root Ecoregion Code: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                htmlstring = htmlstring + "<br>[ Root Ecoregion Name: " + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // The root texture mean and STD are cut to five characters; shorter ones show whole.
                htmlstring = htmlstring + "<br>[ Root Ecoregion Texture Class Ranking MEAN: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("mean_TEXTURERANK")))) + " ]   <br/>  [ Root Ecoregion Texture Class Ranking STD: " + CutToFive(Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("STD_TEXTURERANK")))) + "   ]</h4>";
                // The table header, with the comparison span set to NumResults, matches the other
                // measure tables.
                htmlstring += "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + NumResults + ">Comparison Ecoregions</th>";
                htmlstring = htmlstring + "<tr align='center'><th> </th>";
                htmlstring += " <th>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "</th>";

                //Get the columns
                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                // Headers use the ordered comparison clause, so the Percent Match and ranking
                // cells below follow the same column order.
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {


                    htmlstring += " <th>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("First_Eco_name")))
                        + " (" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("RegionsList"))) + ")" + "</th>";
                }
                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>Percent Match</td>";
                pQFilter.WhereClause = "eco_code = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                htmlstring += " - ";
                htmlstring += "</td>";


                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    // The pair's matrix row supplies TX_SCORE, found by root and compared code as
                    // in every other section.
                    pQFilterMatrix.WhereClause = "RootEco = '" + EcoCodeSql + "' and eco_code = '" + Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    curMatrix = TableMatrix.Search(pQFilterMatrix, true);
                    //Get the Eco_Code field
                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");
                    MyRow2 = curMatrix.NextRow();

                    decimal MeasureScore;
                    // TX_SCORE is shown as a truncated percent, for example 0.455 becomes 45.
                    MeasureScore = Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(MyRow2.get_Value(TableMatrix.FindField("TX_SCORE"))))) * 100);
                    htmlstring += " <td>";
                    htmlstring += MeasureScore;
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "<tr align='center'><td>Texture Class Ranking</td>";
                pQFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                SearchCursor = TableEcoSum.Search(pQFilter, true);
                MyRow = SearchCursor.NextRow();
                htmlstring += " <td>";
                // The root ranking goes through CutToFive, so 2.4567 shows as 2.456.
                htmlstring += CutToFive(Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("mean_TEXTURERANK"))));
                htmlstring += "</td>";

                pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    pQFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + ContinentSql + "') and (ECO_CODE  <> '" + EcoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                SearchCursor = TableEcoSum.Search(pQFilter, true);
                while ((MyRow = SearchCursor.NextRow()) != null)
                {
                    htmlstring += " <td>";
                    string StringRead = Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("mean_TEXTURERANK")));
                    // As with pH, comparison rankings are cut to five characters only past seven.
                    // For example 2.456789 shows as 2.456, while 2.45678 shows whole.
                    if (StringRead.Length > 7)
                    {
                        htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("mean_TEXTURERANK"))).Remove(5);
                    }
                    else
                    {
                        htmlstring += Convert.ToString(MyRow.get_Value(TableEcoSum.FindField("mean_TEXTURERANK")));
                    }
                    htmlstring += "</td>";
                }

                htmlstring += "</tr>";

                htmlstring += "</table>";

            }

            //////END OF TEXTURE CLASS RANKING

            //Add in the stuff needed for open in IE
            htmlstring += "</body></html>";


            //Save the html file
            if (System.IO.File.Exists(Outfile) == true) { System.IO.File.Delete(Outfile); }
            // The existing file was deleted just before, so opening in append mode starts an empty
            // file. StreamWriter writes UTF-8 by default. The using block flushes and closes the
            // file before the existence check and the browser launch, so the browser reads the
            // complete text.
            using (System.IO.StreamWriter htmlfile = new System.IO.StreamWriter(Outfile, true))
            {
                // WriteLine writes the whole document in one call and adds a line break at the
                // end.
                htmlfile.WriteLine(htmlstring);
            }


            //Open the report
            if (System.IO.File.Exists(Outfile) == true)
            {
                // The report path is wrapped in double quotes so that a folder name with spaces
                // reaches the browser as one argument.
                System.Diagnostics.Process SimReport = new System.Diagnostics.Process();
                SimReport.StartInfo.FileName = "iexplore.exe";
                SimReport.StartInfo.Arguments = "\"" + Outfile + "\"";
                SimReport.Start();
            }
            else
            {
                // This message appears only if Similarity.html is missing right after the write,
                // since the write step always runs before this check.
                MessageBox.Show("The Report.html does not exist. Try generating it first");
            }
        }

    }
}
