/*
 * Builds an HTML similarity report for the chosen root ecoregion and opens it in Internet
 * Explorer. One click handler exports the active map view to a JPEG and reads the root's summary
 * row from TableEcoSum and TableRegionsList. It then lists the comparison ecoregions returned by
 * the match filter, each with a combined score built from per-factor percentages stored in
 * TableMatrix. Up to five detail sections follow, each shown or hidden by a two-digit weight taken
 * from Globalvar.SimilarityMode, and each re-queries TableEcoSum with the same comparison filter
 * so its header cells and value cells line up column by column. The whole page is gathered in one
 * string, written over any earlier report file and launched, while a single shared QueryFilter is
 * reassigned before each search so that only its latest where clause counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;



using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.GeoDatabaseUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.CartoUI;
using System.Windows.Forms.DataVisualization.Charting;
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
            // Remove(5) drops everything from index 5 onward, so only the characters at indices 0
            // to 4 survive. Empty text, which Convert.ToString gives for a null or DBNull field
            // value, is not longer than five characters, so it passes through unchanged and a
            // missing value shows as an empty cell instead of throwing.
            return text.Length > 5 ? text.Remove(5) : text;
        }

        /// <summary>
        /// Builds the similarity report as one HTML string. It holds a summary table of combined
        /// scores, then one detail section per factor whose weight is not "00", in the order
        /// temperature, precipitation, organic carbon, pH, texture. It expects GEco_code,
        /// MatchingEcoRegions and SimilarityMode in Globalvar to be set and the tables to be open.
        /// A missing row throws partway through. The file is
        /// written only at the end, so after such a failure any earlier report is left as it was.
        /// The map image, though, has already been replaced.
        /// </summary>
        private void GenerateHTMLReport_Click(object sender, EventArgs e)
        {
            // The message box is modal and blocks until the user dismisses it, and only then do
            // the export, the queries and the file write run. All of that runs in this click
            // handler on the form's thread, so the panel does not react to other input until the
            // browser has been launched or an exception ends the handler.
            MessageBox.Show("ENASGIPS will write an HTML report to the Documents folder. This might take a few moments. The report will display in Internet Explorer when completed.");

            ITemplates pTemplates = default(ITemplates);
            pTemplates = ArcMap.Application.Templates;
            // The map document path is taken to be the last entry in the application's template
            // list. An empty list makes Count - 1 equal -1, and get_Item(-1) fails before any file
            // is touched. MXDPath and MXDRootPath are assigned here without being declared, so
            // they are members shared with the rest of ControlPanel, and this handler overwrites
            // whatever they held before.
            MXDPath = pTemplates.get_Item(pTemplates.Count - 1);

            // Splits off the folder part of the path. Example: "C:\Maps\Eco.mxd" gives
            // SlashLocation 7 and MXDRootPath "C:\Maps". A path with no backslash gives
            // SlashLocation -1, and Remove(-1) throws ArgumentOutOfRangeException.
            int SlashLocation = MXDPath.LastIndexOf("\\");
            MXDRootPath = MXDPath.Remove(SlashLocation);
            // DOCUMENTS is a subfolder next to the map document, not the user's own Documents
            // folder. Windows paths ignore case, so it is the same folder as the Documents folder
            // in the image path below. The folder must already exist, because StreamWriter does
            // not create directories and throws DirectoryNotFoundException when the path's folder
            // is missing.
            string filepathReport = MXDRootPath + "\\DOCUMENTS\\Similarity.html";

            IActiveView activeView = mxDoc.ActiveView;
            string filepathImage = MXDRootPath + "\\Documents\\SimilarityMap.jpg";
            // The image is exported before any table is read, and it goes into the same folder as
            // the report. The page refers to it by the bare name SimilarityMap.jpg, and a browser
            // resolves that name relative to the HTML file's own folder, so the two files must
            // stay side by side for the map to appear.
            CreateJPEGFromActiveView(activeView, filepathImage);

            //Start with Matrix

            string ecoCodeSql = (Globalvar.GEco_code ?? "").Replace("'", "''");
            // Doubling each single quote lets a code or continent that contains an apostrophe sit
            // inside the quoted SQL literals below. For example, O'X becomes O''X. The ?? "" turns
            // a null global into empty text before Replace is called, so Replace never runs on
            // null here.
            string continentSql = (Globalvar.GtargetContinent ?? "").Replace("'", "''");

            // qf is a single QueryFilter reused for every TableEcoSum, TableRegionsList and
            // TableMatrix search in this handler. Each Search call takes whatever where clause was
            // assigned most recently. That is why every block below sets qf.WhereClause itself
            // right before it searches, rather than relying on a value left by an earlier block.
            IQueryFilter qf = new QueryFilter();
            qf.SubFields = "*";
            qf.WhereClause = "RootEco = '" + ecoCodeSql + "' and SIMSCORE > 0." + Globalvar.Threshold;
            // This assignment replaces the where clause set on the line above, so the TableMatrix
            // search that follows filters by the matching code list alone. MatchingEcoRegions is
            // pasted in without quoting or escaping, so it must already be a comma-separated list
            // of quoted codes, such as 'A','B', for the IN clause here and in every comparison
            // filter below.
            qf.WhereClause = "ECO_CODE IN (" + Globalvar.MatchingEcoRegions + ") ";

            ICursor matrixCursor = TableMatrix.Search(qf, false);
            int EcoCodeIndex = TableMatrix.FindField("ECO_CODE");

            //Next, Highlight Root Eco

            IFeatureLayer selfeatureLayer = EcoSimilarityLayer;
            IGeoFeatureLayer customGeoFeatureLayer;
            customGeoFeatureLayer = selfeatureLayer as IGeoFeatureLayer;

            // The feature layer is cast to ITable so that the same Search and NextRow calls used
            // on the standalone tables can read its attribute rows. If the layer object does not
            // implement ITable, the as cast gives null and the Search call below throws
            // NullReferenceException.
            ITable TableHighlight = customGeoFeatureLayer as ITable;

            QueryFilter queryfilter = new QueryFilter();
            // This looks up the root ecoregion's own feature on EcoSimilarityLayer by its code.
            // Only the first matching row is fetched into rootrow, and it is null when no feature
            // carries that code.
            queryfilter.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";

            ICursor cursor2 = TableHighlight.Search(queryfilter, false);

            IRow rootrow;

            rootrow = cursor2.NextRow();

            //HTML Buildout

            string tmp = "<html><head><style>body{font-family: " + "'Trebuchet MS', Helvetica, sans-serif" + "}; ";
            // The style block gives the whole page one font, and it gives every table, th and td
            // cell a one-pixel black border with padding. That rule is what draws the grid lines
            // on the summary table and on each factor table below, so changing it restyles all of
            // them at once.
            tmp = tmp + "table, td, th {border: 1px solid black;" + "; padding: 8; size: 5" + "}</style>" + "</head>";
            tmp = tmp + "<h1 align='center'>SIMILARITY REPORT</h1>";
            tmp = tmp + "<h3 align='left'>This report has been generated using ENASGIPS (Europe &#45 North America Soil Geographic Information for Pesticide Studies). This report lists the Root Ecoregion, along with all Ecoregions that have similarity scores above the selected threshold.";
            tmp = tmp + "The report provides information on the paramaters used to assess similarity.</h3>";

            IRow row = null;
            qf.SubFields = "*";
            qf.WhereClause = "ECO_CODE ='" + ecoCodeSql + "'";

            // The searches on these lines all use the root filter set just above, ECO_CODE equal
            // to the root code. The variable cursor is reused for every later TableEcoSum search,
            // and each reuse replaces the previous cursor instead of continuing it.
            ICursor cursor = TableEcoSum.Search(qf, false);
            row = null;
            IRow regionslistrow = null;
            cursor = null;
            cursor = TableEcoSum.Search(qf, false);
            // TableRegionsList is searched with that same root filter, so regionslistrow is the
            // root's entry in that table. Only the first match is read, and a root code missing
            // from TableRegionsList leaves the row null, which makes the heading line below throw.
            ICursor regionslistcursor = TableRegionsList.Search(qf, false);
            regionslistrow = regionslistcursor.NextRow();

            cursor = TableEcoSum.Search(qf, false);

            IRow rootEcoRow = null;
            // Only the first row of the root's TableEcoSum result is read. A root code absent from
            // TableEcoSum leaves rootEcoRow null, so the get_Value call in the heading line throws
            // NullReferenceException. That happens after the map image has been exported but
            // before the report file is deleted or written.
            rootEcoRow = cursor.NextRow();

            tmp = tmp + "<h3>The Root Ecoregion is: " + Globalvar.GEco_code + " " + System.Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + " (" + System.Convert.ToString(regionslistrow.get_Value(TableRegionsList.FindField("RegionsList"))) + ") </h3>";

            // The fixed 800px width scales the exported JPEG to the same display width whatever
            // its pixel size. The bare file name only resolves while the image stays in the same
            // folder as Similarity.html.
            tmp = tmp + "<div align='center'> <img style='border: 8px solid #808080 ;' width = '800px' src='SimilarityMap.jpg' ></div></br>";

            tmp = tmp + "<h3 align='left'>***** Similarity Scores * *****</h3>";
            // The summary table has two columns. Each comparison row holds a label cell and a
            // score cell, while the title row and the two root rows span both columns with colspan
            // 2.
            tmp = tmp + "<table border='1' cellpadding='10' size='5'>";

            tmp = tmp + "<TR><th colspan = 2>";
            // Only the exact text 2020202020, which is five weights of 20 percent each, gets the
            // holistic label, and any other mode gets the weighted label. Only the label changes,
            // because the score formula in the loop below is the same for both.
            if (Globalvar.SimilarityMode == "2020202020")
            {
                tmp = tmp + "Holistic Similarity Scores";
            }
            else
            {
                tmp = tmp + "Weighted Similarity Scores";
            }
            tmp = tmp + "</th></TR>";

            // Both root rows read rootEcoRow again, so the code and name shown here come from the
            // same TableEcoSum record as the page heading above.
            tmp = tmp + "<tr><TD colspan = 2><b>Root Ecoregion Code: " + System.Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("eco_code"))) + "</b></td></tr>";
            tmp = tmp + "<tr><TD colspan = 2><b> Root Ecoregion Name: " + System.Convert.ToString(rootEcoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "</b></td></tr>";

            // Convert.ToString copies the mode and turns a null mode into empty text. For a null
            // or short mode, the Substring calls inside the loop then throw
            // ArgumentOutOfRangeException, but only when at least one comparison row exists,
            // because otherwise the loop body never runs.
            string similarityMode = System.Convert.ToString(Globalvar.SimilarityMode);
            // The colspan of the comparison header cells: the number of regions counted below.
            int RegionsCount;

            // This is the comparison filter: codes in the match list, minus the root itself, so
            // the root is never scored against itself. When a target continent is set, the second
            // form adds a CONTINENT test. A null GtargetContinent is also unequal to "", so it
            // takes the second form too, with continentSql then empty. Each later block repeats
            // this same two-way choice, and the headers and value cells line up only while those
            // clauses stay identical.
            qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')";
            if (Globalvar.GtargetContinent != "")
            {
                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')";
            }
            cursor = TableEcoSum.Search(qf, false);

            // A cursor only moves forward, so the matching rows are counted in one full pass here.
            // A new cursor is then opened by the search after the count to read the same rows
            // again. Zero matches give RegionsCount 0, which is written into every section header
            // as colspan = 0.
            int Counter = 0;

            while ((row = cursor.NextRow()) != null)
            {
                Counter += 1;
            }
            RegionsCount = Counter;

            // This search uses the same filter as the counting pass, so with unchanged table data
            // this loop emits one summary row for each region that was counted.
            cursor = TableEcoSum.Search(qf, false);

            while ((row = cursor.NextRow()) != null)
            {
                // Each comparison gets one summary row, a label cell then a score cell, which fits
                // the two-column layout set by the colspan 2 rows above.
                tmp = tmp + "<tr align='center'>";
                tmp = tmp + "<td>";
                // The label reads as the eco code, a dash, the First_Eco_name, then the
                // RegionsList value in parentheses. Each value is turned into text as it is
                // concatenated, so a null or DBNull field simply contributes nothing between its
                // separators instead of throwing.
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("Eco_Code")) + " - " + row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                tmp = tmp + " (" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("RegionsList"))) + ")";
                tmp = tmp + "</td>";
                
                
                //Need to get the matrix scores.
                qf.WhereClause = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                string WhereClause = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                // The matrix row for one comparison is found by the pair of root code and
                // comparison code, with the comparison code escaped the same way as the root code.
                // Only the first matching row is read, so a duplicated pair is ignored. A missing
                // pair leaves row3 null, and the first get_Value call below then throws
                // NullReferenceException and ends the whole report.
                qf.WhereClause = WhereClause;

                // Passing true asks for a recycling cursor, which reuses one row object on each
                // NextRow call. That is enough here, because row3 is read completely before this
                // cursor is replaced on the next pass of the loop.
                matrixCursor = TableMatrix.Search(qf, true);

                // Clearing row does not end the loop. The while condition assigns the next cursor
                // row to row before it tests, and the comparison code was already copied into the
                // where clause above.
                row = null;

                EcoCodeIndex = TableMatrix.FindField("ECO_CODE");

                IRow row3;
                row3 = matrixCursor.NextRow();
                // SimilarityMode holds five two-digit percentages in this order: temperature,
                // precipitation, organic carbon, pH, texture. This matches the order of the
                // sections below. Example: "3025151515" gives weightTemp 0.30, weightPrec 0.25,
                // weightOC 0.15, weightPH 0.15 and weightTX 0.15. A mode shorter than 10 characters makes Substring throw
                // ArgumentOutOfRangeException. A pair that is not a number makes ToDecimal throw
                // FormatException. The weights are used as given, so the combined score stays
                // within 0 to 100 only when the five pairs add up to 100.
                decimal weightTemp = (Convert.ToDecimal(similarityMode.Substring(0, 2)) / 100);
                decimal weightPrec = (Convert.ToDecimal(similarityMode.Substring(2, 2)) / 100);
                decimal weightOC = (Convert.ToDecimal(similarityMode.Substring(4, 2)) / 100);
                decimal weightPH = (Convert.ToDecimal(similarityMode.Substring(6, 2)) / 100);
                decimal weightTX = (Convert.ToDecimal(similarityMode.Substring(8, 2)) / 100);

                // Each factor score is read as text and parsed back through float before it
                // becomes a decimal, and Convert.ToDecimal(float) keeps at most seven significant
                // digits. For example, a stored 0.8765 becomes 0.8765, then 87.65, and Truncate
                // keeps 87. An empty field gives empty text, which Convert.ToSingle rejects with
                // FormatException.
                decimal scoreTemp = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("TEMP_SCORE"))))) * 100);
                decimal scorePrec = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("PREC_SCORE"))))) * 100);
                decimal scoreOC = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("OC_SCORE"))))) * 100);
                decimal scorePH = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("PH_SCORE"))))) * 100);
                decimal scoreTX = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("TX_SCORE"))))) * 100);

                // This is the weighted sum of the truncated factor percentages. Example with every
                // weight 0.20 and scoreTemp 87, scorePrec 60, scoreOC 45, scorePH 90, scoreTX 70:
                // 17.4 + 12 + 9 + 18 + 14 = 70.4. Each factor is truncated before weighting, so the total can fall slightly
                // below what the raw fractions would give.
                decimal SimScore = scoreTemp * weightTemp + scorePrec * weightPrec + scoreOC * weightOC + scorePH * weightPH + scoreTX * weightTX;

                // Convert.ToInt16 rounds the decimal to the nearest whole number, and a value
                // exactly halfway goes to the even neighbour. So 70.4 gives 70, 70.5 gives 70 and
                // 71.5 gives 72. Only this rounded integer appears in the summary table, while the
                // fractional SimScore is not kept.
                Int16 SimScoreint = System.Convert.ToInt16(SimScore);
                tmp = tmp + "<TD>" + SimScoreint + "</TD>";
                tmp = tmp + "</TR>";

            }
            // qf still holds the last matrix filter from the loop, or the comparison filter if the
            // loop never ran. It is reset to the root code here, and the temperature section's
            // first search depends on this line.
            tmp = tmp + "</table>";
            qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";

            //Tempurature

            string sectionWeight = null;
            // Each section reads its own two-character pair from the mode, and only the exact text
            // 00 hides that section. For example, mode 5050000000 keeps temperature and
            // precipitation and skips the other three. This call is made on
            // Globalvar.SimilarityMode directly, so a null mode throws NullReferenceException here
            // even when the summary loop never ran.
            sectionWeight = Globalvar.SimilarityMode.Substring(0, 2);



            if (sectionWeight != "00")
            {
                //get root data
                cursor = TableEcoSum.Search(qf, false);
                // The root's TableEcoSum row feeds both the section heading and the root column
                // header. A missing row throws at the first get_Value call, after the summary
                // table has been built but before anything is written to disk.
                row = cursor.NextRow();
                tmp = tmp + "<br/><h3 align='left'>***** TEMPERATURE (C) ******</h3>";
                tmp = tmp + "<h4>[ Root Ecoregion Code: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                tmp = tmp + "<br>[ Root Ecoregion Name: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // CutToFive keeps the first five characters of the formatted number and cuts the
                // rest without rounding. Examples: "12.3456" shows as "12.34", "-12.345" as
                // "-12.3", and "1234.56" as "1234." with a trailing point. Text of five characters
                // or fewer, such as "12.5", is shown whole.
                tmp = tmp + "<br>[ Root Ecoregion Annual Temp MEAN: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("Mean_meanAnnTemp")))) + " ]";
                tmp = tmp + "<br>[ Root Ecoregion Annual Temp STD: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("STD_meanAnnTemp")))) + "   ]</h4>";


                // The first header row has an empty corner cell, one Root Ecoregion cell and a
                // Comparison Ecoregions cell spanning RegionsCount columns. The next row names
                // each column, with the root first and then one cell for each comparison.
                tmp = tmp + "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + RegionsCount + ">Comparison Ecoregions</th>";
                tmp = tmp + "<tr align='center'><th> </th>";
                tmp = tmp + " <th>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                tmp = tmp + "</th>";





                // The same ORDER BY Eco_Code ASC text is appended here and in every value-row
                // query of this section. Because of that, the header cells and each row's value
                // cells are read from the same filter in the same order, which keeps column n tied
                // to one comparison. The summary table's query carries no sort clause.
                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                cursor = TableEcoSum.Search(qf, false);

                // One th cell is added for each comparison row, showing the code, the name and the
                // RegionsList. The number of cells matches the colspan above because both come
                // from the same comparison filter and the globals do not change during the
                // handler.
                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <th>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                    tmp = tmp + " (" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("RegionsList"))) + ")";
                    tmp = tmp + "</th>";


                }
                tmp = tmp + "</tr>";


                //row for score
                tmp = tmp + "<tr align='center'><td>Percent Match</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";

                cursor = TableEcoSum.Search(qf, false);

                row = cursor.NextRow();
                tmp = tmp + " <td>";

                // The root column of the Percent Match row holds a dash, because the root is not
                // compared with itself. The cells that follow hold one truncated temperature
                // percentage for each comparison, in the header's column order.
                tmp = tmp + " - ";

                tmp = tmp + "</td>";

                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, false);

                while ((row = cursor.NextRow()) != null)
                {
                    //Need to get the matrix scores.
                    qf.WhereClause = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    string WhereClauseSCORE = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    qf.WhereClause = WhereClauseSCORE;

                    // This one passes false for a non-recycling cursor, while the matching loops
                    // in the other sections pass true. Each of these cursors yields a single row
                    // that is read at once, so the choice does not change the output.
                    matrixCursor = TableMatrix.Search(qf, false);

                    row = null;

                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");

                    IRow row3;
                    row3 = matrixCursor.NextRow();
                    // This is the same truncated percentage that fed scoreTemp in the summary score,
                    // so this row and the summary agree for temperature.
                    decimal scoreTemp = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("TEMP_SCORE"))))) * 100);
                    tmp = tmp+" <td>";
                    tmp = tmp + scoreTemp;
                    tmp = tmp + "</td>";


                }

                tmp = tmp + "</tr>";

                //Mean AnnTemp
                tmp = tmp + "<tr align='center'><td>Mean Annual</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                // Each value row repeats one pattern: a label cell, then the root value from a
                // fresh root search, then one cell per comparison from a fresh comparison search.
                // The searches are repeated instead of reusing earlier cursors because each of
                // those cursors has already been read to its end.
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                // Field names are passed to FindField exactly as written. FindField returns -1 for
                // a name the table lacks, and get_Value(-1) then fails and stops the whole report.
                // Because of this, a renamed column in TableEcoSum must be renamed in both the
                // root cell and the comparison cell of its row.
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("Mean_meanAnnTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("Mean_meanAnnTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Jan
                tmp = tmp + "<tr align='center'><td>January</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                // The twelve month rows differ only in their label and field name: MEAN_mean, then
                // the month abbreviation, then Temp. September uses Sept, as in MEAN_meanSeptTemp,
                // whereas the precipitation fields use Sep, so both spellings have to be kept
                // exactly as written.
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJanTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                // The comparison cells use the same filter text as the header loop, including the
                // sort, so the January values fall under the matching column headers. Dropping the
                // continent branch here alone would shift or add cells relative to the header.
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJanTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Feb
                tmp = tmp + "<tr align='center'><td>February</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanFebTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanFebTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //March
                tmp = tmp + "<tr align='center'><td>March</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMarTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMarTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Apr
                tmp = tmp + "<tr align='center'><td>April</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAprTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAprTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //May
                tmp = tmp + "<tr align='center'><td>May</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMayTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMayTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Jun
                tmp = tmp + "<tr align='center'><td>June</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJunTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJunTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //Jul
                tmp = tmp + "<tr align='center'><td>July</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJulTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJulTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Aug
                tmp = tmp + "<tr align='center'><td>August</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAugTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAugTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //Sep
                tmp = tmp + "<tr align='center'><td>September</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                // This is the one temperature field that spells the month with four letters. A
                // comparison value such as 14.876 is cut by CutToFive to 14.87.
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanSeptTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanSeptTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //Oct
                tmp = tmp + "<tr align='center'><td>October</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanOctTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanOctTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Nov
                tmp = tmp + "<tr align='center'><td>November</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanNovTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanNovTemp"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Dec
                tmp = tmp + "<tr align='center'><td>December</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanDecTemp"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanDecTemp"))));
                    tmp = tmp + "</td>";


                }
                // This closes the December row. Each row has one label cell, one root cell and
                // RegionsCount comparison cells, so every row in this table has RegionsCount + 2
                // cells.
                tmp = tmp + "</tr>";



                // This closes the temperature table. The precipitation section then reuses qf,
                // cursor and row, and resets the where clause before its first search.
                tmp = tmp + "</table>";
            }

            //tempurature end

            //Precipitation

            sectionWeight = Globalvar.SimilarityMode.Substring(2, 2);

            // Precipitation uses the same layout as temperature: a heading with the root's annual
            // mean and STD, a two-row header, a Percent Match row, and then annual and monthly
            // value rows.
            if (sectionWeight != "00")
            {
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";

                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();

                tmp = tmp + "<br/><h3 align='left'>***** PRECIPITATION (MM) ******</h3>";
                tmp = tmp + "<h4>[ Root Ecoregion Code: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                tmp = tmp + "<br>[ Root Ecoregion Name: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // Both the precipitation mean and the STD are cut to five characters.
                tmp = tmp + "<br>[ Root Ecoregion Annual Precipitation MEAN: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAnnPrec")))) + " ] <br/>   [ Root Ecoregion Annual Precipitation STD: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("STD_meanAnnPrec")))) + "   ]</h4>";
                // The colspan reuses RegionsCount from the summary count, so it still fits this
                // table only while the comparison filter below matches the one used for counting.
                tmp = tmp + "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + RegionsCount + ">Comparison Ecoregions</th>";
                tmp = tmp + "<tr align='center'><th> </th>";
                tmp = tmp + " <th>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                tmp = tmp + "</th>";

                // The continent test is chosen the same way as in the count, and that is what
                // keeps this header row at RegionsCount cells.
                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "') ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <th>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                    tmp = tmp + " (" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("RegionsList"))) + ")";
                    tmp = tmp + "</th>";


                }
                tmp = tmp + "</tr>";

                //row for score
                tmp = tmp + "<tr align='center'><td>Percent Match</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);

                row = cursor.NextRow();
                tmp = tmp + " <td>";

                tmp = tmp + " - ";

                tmp = tmp + "</td>";

                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    //Need to get the matrix scores.
                    qf.WhereClause = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    string WhereClauseSCORE = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    qf.WhereClause = WhereClauseSCORE;

                    // The matrix row supplies the PREC_SCORE percentage for one comparison. It is
                    // looked up by root code and comparison code exactly as in the summary loop,
                    // so a missing pair throws here as well.
                    matrixCursor = TableMatrix.Search(qf, true);

                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");
                    IRow row3;

                    row3 = matrixCursor.NextRow();
                    // This is the precipitation percentage, the same truncated figure that was
                    // weighted by weightPrec in the summary.
                    decimal scorePrec = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("PREC_SCORE"))))) * 100);
                    tmp = tmp+" <td>";
                    tmp = tmp + scorePrec;
                    tmp = tmp + "</td>";
                   

                }

                tmp = tmp + "</tr>";

                //Mean AnnPrec
                tmp = tmp + "<tr align='center'><td>Mean Annual</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                // The annual precipitation mean is cut to five characters like every value in this
                // table, so for example 987.654 shows as 987.6 and 12345.6 shows as 12345.
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAnnPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAnnPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Jan
                tmp = tmp + "<tr align='center'><td>January</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJanPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJanPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Feb
                tmp = tmp + "<tr align='center'><td>February</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanFebPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanFebPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //March
                tmp = tmp + "<tr align='center'><td>March</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMarPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMarPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Apr
                tmp = tmp + "<tr align='center'><td>April</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAprPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAprPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //May
                tmp = tmp + "<tr align='center'><td>May</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMayPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanMayPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Jun
                tmp = tmp + "<tr align='center'><td>June</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJunPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJunPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //Jul
                tmp = tmp + "<tr align='center'><td>July</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJulPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanJulPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Aug
                tmp = tmp + "<tr align='center'><td>August</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAugPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanAugPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //Sep
                tmp = tmp + "<tr align='center'><td>September</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                // The precipitation September field is spelled with Sep, unlike the temperature
                // field MEAN_meanSeptTemp, and each name has to match its own column in
                // TableEcoSum.
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanSepPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanSepPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";


                //Oct
                tmp = tmp + "<tr align='center'><td>October</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanOctPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanOctPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Nov
                tmp = tmp + "<tr align='center'><td>November</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanNovPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanNovPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //Dec
                tmp = tmp + "<tr align='center'><td>December</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanDecPrec"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_meanDecPrec"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";



                // This closes the precipitation table. The organic carbon section that follows
                // also starts by resetting qf to the root code.
                tmp = tmp + "</table>";
            }

            //Precipitation End

            //Organic Carbon
            sectionWeight = Globalvar.SimilarityMode.Substring(4, 2);


            // The organic carbon section has only two rows below its header: the Percent Match row
            // and a single mean value row, with no monthly breakdown.
            if (sectionWeight != "00")
            {
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";

                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();

                tmp = tmp + "<br/><h3 align='left'>***** ORGANIC CARBON *****</h3>";
                tmp = tmp + "<h4>[ Root Ecoregion Code: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                tmp = tmp + "<br>[ Root Ecoregion Name: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // The heading reads mean_T_OC while the value rows below read MEAN_T_OC. Both
                // names go through FindField, and each must resolve on TableEcoSum or the report
                // stops.
                tmp = tmp + "<br>[ Root Ecoregion Organic Carbon MEAN: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_T_OC")))) + " ]" + "  <br/>   [ Root Ecoregion Organic Carbon STD: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("STD_T_OC")))) + "   ]</h4>";
                tmp = tmp + "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + RegionsCount + ">Comparison Ecoregions</th>";
                tmp = tmp + "<tr align='center'><th> </th>";
                tmp = tmp + " <th>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                tmp = tmp + "</th>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <th>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                    tmp = tmp + " (" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("RegionsList"))) + ")";
                    tmp = tmp + "</th>";


                }
                tmp = tmp + "</tr>";

                //row for score
                tmp = tmp + "<tr align='center'><td>Percent Match</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);

                row = cursor.NextRow();
                tmp = tmp + " <td>";

                tmp = tmp + " - ";

                tmp = tmp + "</td>";

                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    //Need to get the matrix scores.
                    qf.WhereClause = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    string WhereClauseSCORE = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    qf.WhereClause = WhereClauseSCORE;

                    matrixCursor = TableMatrix.Search(qf, true);

                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");

                    IRow row3;
                    row3 = matrixCursor.NextRow();
                    // This is the organic carbon percentage, the same truncated figure that was
                    // weighted by weightOC in the summary.
                    decimal scoreOC = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("OC_SCORE"))))) * 100);
                    tmp = tmp + " <td>";
                    tmp = tmp + scoreOC;
                    tmp = tmp + "</td>";


                }

                tmp = tmp + "</tr>";

                //Organic Carbon
                tmp = tmp + "<tr align='center'><td>Organic Carbon</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                // The root's organic carbon mean is looked up again with a fresh search, because
                // every cursor opened in this section so far has already been read to its end.
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_T_OC"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";

                    // Comparison organic carbon values keep five characters, as the root cell above
                    // does. Example: "1.2345" shows as "1.234" and "12.345" as "12.34".
                    tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_T_OC"))));
                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

         
                //End of OC
                tmp = tmp + "</table>";
            }

            //pH
            sectionWeight = Globalvar.SimilarityMode.Substring(6, 2);

            // The pH section keeps the same layout as organic carbon, but its value row formats
            // numbers differently for the root and for the comparisons.
            if (sectionWeight != "00")
            {
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";

                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();

                tmp = tmp + "<br/><h3 align='left'>***** PH *****</h3>";
                tmp = tmp + "<h4>[ Root Ecoregion Code: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                tmp = tmp + "<br>[ Root Ecoregion Name: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // The length test lets a short pH mean such as "6.5" print whole instead of
                // throwing in Remove(5). The STD value goes through CutToFive in both branches.
                if (System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Length > 5)
                {
                    tmp = tmp + "<br>[ Root Ecoregion PH MEAN: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Remove(5) + " ]  ";
                    tmp = tmp + " <br/>  [ Root Ecoregion PH STD: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("STD_T_PH_H2O")))) + "   ]</h4>";
                }
                else
                {
                    tmp = tmp + "<br>[ Root Ecoregion PH MEAN: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))) + " ]  ";
                    tmp = tmp + " <br/>  [ Root Ecoregion PH STD: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("STD_T_PH_H2O")))) + "   ]</h4>";
                }



                // The header and Percent Match rows here are built exactly as in the earlier
                // sections, so the same alignment rule holds: every query in this section must
                // share the comparison filter and sort.
                tmp = tmp + "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + RegionsCount + ">Comparison Ecoregions</th>";
                tmp = tmp + "<tr align='center'><th> </th>";
                tmp = tmp + " <th>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                tmp = tmp + "</th>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <th>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                    tmp = tmp + " (" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("RegionsList"))) + ")";
                    tmp = tmp + "</th>";


                }
                tmp = tmp + "</tr>";

                //row for score
                tmp = tmp + "<tr align='center'><td>Percent Match</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);

                row = cursor.NextRow();
                tmp = tmp + " <td>";

                tmp = tmp + " - ";

                tmp = tmp + "</td>";

                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    //Need to get the matrix scores.
                    qf.WhereClause = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    string WhereClauseSCORE = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    qf.WhereClause = WhereClauseSCORE;

                    matrixCursor = TableMatrix.Search(qf, true);

                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");

                    IRow row3;
                    row3 = matrixCursor.NextRow();
                    // This is the pH percentage, the same truncated figure that was weighted by
                    // weightPH in the summary.
                    decimal scorePH = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("PH_SCORE"))))) * 100);
                    tmp = tmp + " <td>";
                    tmp = tmp + scorePH;
                    tmp = tmp + "</td>";


                }

                tmp = tmp + "</tr>";

                //PH
                tmp = tmp + "<tr align='center'><td>PH</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";

                // The root pH cell is cut to five characters only when its text is longer than
                // five. For example, 6.5234 shows as 6.523 and 6.5 shows whole.
                if (System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Length > 5)
                {
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_T_PH_H2O"))).Remove(5);
                }
                else
                {
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_T_PH_H2O")));
                }

                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";
                    // Unlike the other sections, each comparison value cell here repeats the
                    // ecoregion code on a line above the pH value.
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                    string StringRead = System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_T_PH_H2O")));
                    // Comparison pH text is cut only when it is longer than seven characters, and
                    // it is then cut to five. So 6.5234 or 6.52341 shows whole, while 6.523412
                    // shows as 6.523, and a root cell with the same 6.5234 would read 6.523.
                    if (StringRead.Length > 7)
                    {
                        tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_T_PH_H2O"))).Remove(5);
                    }
                    else
                    {
                        tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("MEAN_T_PH_H2O")));
                    }

                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //End of PH
                tmp = tmp + "</table>";
            }

            //Texture Class
            sectionWeight = Globalvar.SimilarityMode.Substring(8, 2);


            // Texture class ranking is the last section, and it is driven by the pair at positions
            // 8 and 9 of the mode.
            if (sectionWeight != "00")
            {
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";

                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();

                tmp = tmp + "<br/><h3 align='left'>***** TEXTURE CLASS RANKING *****</h3>";
                tmp = tmp + "<h4>[ Root Ecoregion Code: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "   ]";
                tmp = tmp + "<br>[ Root Ecoregion Name: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name"))) + "   ]";
                // This guard works like the pH one. A short texture mean prints whole, and so does
                // a short STD through CutToFive.
                if (System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_TEXTURERANK"))).Length > 5)
                {
                    tmp = tmp + "<br>[ Root Ecoregion Texture Class Ranking MEAN: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_TEXTURERANK"))).Remove(5) + " ]  ";
                    tmp = tmp + " <br/>  [ Root Ecoregion Texture Class Ranking STD: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("STD_TEXTURERANK")))) + "   ]</h4>";
                }
                else
                {
                    tmp = tmp + "<br>[ Root Ecoregion Texture Class Ranking MEAN: " + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_TEXTURERANK"))) + " ]  ";
                    tmp = tmp + " <br/>  [ Root Ecoregion Texture Class Ranking STD: " + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("STD_TEXTURERANK")))) + "   ]</h4>";
                }



                // As in the sections above, the comparison header cells that follow must be
                // produced by the same filter as the value cells in this table.
                tmp = tmp + "<table border='1' cellpadding='10' size='5'><th> </th><th>Root Ecoregion</th><th colspan = " + RegionsCount + ">Comparison Ecoregions</th>";
                tmp = tmp + "<tr align='center'><th> </th>";
                tmp = tmp + " <th>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                tmp = tmp + "</th>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }

                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <th>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))) + "<br/>";
                    tmp = tmp + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("First_Eco_name")));
                    tmp = tmp + " (" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("RegionsList"))) + ")";
                    tmp = tmp + "</th>";


                }
                tmp = tmp + "</tr>";

                //row for score
                tmp = tmp + "<tr align='center'><td>Percent Match</td>";

                //Need to get the root scores first
                qf.WhereClause = "eco_code = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);

                row = cursor.NextRow();
                tmp = tmp + " <td>";

                tmp = tmp + " - ";

                tmp = tmp + "</td>";

                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    //Need to get the matrix scores.
                    qf.WhereClause = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    string WhereClauseSCORE = "RootEco = '" + ecoCodeSql + "' and eco_code = '" + System.Convert.ToString(row.get_Value(TableEcoSum.FindField("eco_code"))).Replace("'", "''") + "' ORDER BY eco_code ASC";
                    qf.WhereClause = WhereClauseSCORE;

                    matrixCursor = TableMatrix.Search(qf, true);

                    EcoCodeIndex = TableMatrix.FindField("ECO_CODE");

                    IRow row3;
                    row3 = matrixCursor.NextRow();
                    // This is the texture percentage, the same truncated figure that was weighted
                    // by weightTX in the summary.
                    decimal scoreTX = decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(System.Convert.ToString(row3.get_Value(TableMatrix.FindField("TX_SCORE"))))) * 100);
                    tmp = tmp + " <td>";
                    tmp = tmp + scoreTX;
                    tmp = tmp + "</td>";


                }

                tmp = tmp + "</tr>";

                //Texture Class
                tmp = tmp + "<tr align='center'><td>Texture Class Ranking</td>";

                //Need to get the root scores first
                qf.WhereClause = "ECO_CODE = '" + ecoCodeSql + "'";
                cursor = TableEcoSum.Search(qf, true);
                row = cursor.NextRow();
                tmp = tmp + " <td>";
                // This root cell cuts the texture rank to five characters; a shorter one shows
                // whole, as in the section heading.
                tmp = tmp + CutToFive(System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_TEXTURERANK"))));
                tmp = tmp + "</td>";


                qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                if (Globalvar.GtargetContinent != "")
                {
                    qf.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + continentSql + "') and (ECO_CODE  <> '" + ecoCodeSql + "')  ORDER BY Eco_Code ASC";
                }
                cursor = TableEcoSum.Search(qf, true);

                while ((row = cursor.NextRow()) != null)
                {
                    tmp = tmp + " <td>";
                    string StringRead = System.Convert.ToString(row.get_Value(TableEcoSum.FindField("mean_TEXTURERANK")));
                    // This uses the same rule as the pH comparison cells: only text longer than
                    // seven characters is cut to five. For example, 3.1428571 shows as 3.142,
                    // while 3.14285 shows whole. Unlike pH, no eco code is written into these
                    // cells.
                    if (StringRead.Length > 7)
                    {
                        tmp = tmp + StringRead.Remove(5);
                    }

                    else
                    {
                        tmp = tmp + StringRead;
                    }

                    tmp = tmp + "</td>";


                }
                tmp = tmp + "</tr>";

                //End of Texture Class
                tmp = tmp + "</table>";
            }

            //Texture Class Ends





            tmp = tmp + "</body></html>";





            //Delete if Exists
            if (File.Exists(filepathReport))
            {
                // The StreamWriter below is opened with append set to true, so deleting the old
                // file first is what keeps an earlier report from staying in front of the new
                // page. An open or read-only file makes File.Delete throw, which ends the handler
                // and leaves the old report in place.
                File.Delete(filepathReport);
            }

            //Write File
            using (var htmlfile = new StreamWriter(filepathReport, true))
            {
                // The whole page is written in one call, using StreamWriter's default UTF-8
                // encoding. The using block closes the file before the browser is started, so the
                // browser reads a complete file.
                htmlfile.WriteLine(tmp);
            }

            //Open Web View


            if (File.Exists(filepathReport))
            {
                // Launch the report in Internet Explorer
                Process proc = new Process();
                // iexplore.exe is started by its file name, so it must be found on the system's
                // search path or through its registered application path. Otherwise Process.Start
                // throws Win32Exception after the report has already been saved.
                proc.StartInfo.FileName = "iexplore.exe";
                
                // The path is wrapped in double quotes so that a folder name containing spaces
                // reaches the browser as a single argument.
                proc.StartInfo.Arguments = "\"" + filepathReport + "\"";
                proc.Start();

            }
            else
            {
                // This message only appears if the file is missing right after it was written. The
                // report string built above is then lost, and clicking again rebuilds everything,
                // including the map image.
                MessageBox.Show("The Report.html does not exist. Try generating it first");
            }
        }
    
     }
}
