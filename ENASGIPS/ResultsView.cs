/*
 * Builds the dockable results window that compares one root ecoregion with its matching
 * ecoregions, one view at a time: overall similarity score, temperature, precipitation, organic
 * carbon, pH or texture. Each Show method calls ClearLists, then searches the ecoregion summary
 * table once for the root row and twice for the matches, filling the chart, the shared row lists
 * and the grid in one left-to-right column order. Each match's percentage comes from the matrix
 * table row keyed by the root code and the match code. The root code, match list, continent and
 * weight string come from Globalvar and both tables from ControlPanel, so these must be set before
 * any view is built.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

using System.Collections;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Display;
using ENASGIPS;
using ESRI.ArcGIS.Framework;


namespace ENASGIPS
{
    public partial class ResultsView : UserControl
    {
        /// <summary>
        /// ArcMap add-in wrapper that hosts a ResultsView inside a dockable window. The framework
        /// asks it for a child window through OnCreateChild, and it answers with the handle of a
        /// new ResultsView.
        /// </summary>
        public class AddinImpl : ESRI.ArcGIS.Desktop.AddIns.DockableWindow
        {
            /// <summary>
            /// The hosted control. It stays null until OnCreateChild runs, and Dispose checks for
            /// that.
            /// </summary>
            private ResultsView m_windowUI;

            /// <summary>
            /// Lets other add-in code reach the hosted control. It returns null if read before the
            /// window has created its child.
            /// </summary>
            internal ResultsView UI
            {
                get { return m_windowUI; }
            }

            public AddinImpl()
            {
            }

            /// <summary>
            /// Builds the control with this window's Hook and returns its native handle. Reading
            /// Handle creates the Win32 window if it does not exist yet. The ResultsView
            /// constructor already builds the temperature view, so the tables and Globalvar values
            /// must be ready at this point.
            /// </summary>
            protected override IntPtr OnCreateChild()
            {
                // A new control is created on each call, and it replaces any earlier one held in
                // m_windowUI.
                m_windowUI = new ResultsView(this.Hook);
                return m_windowUI.Handle;
            }

            /// <summary>
            /// Disposes the hosted control before the base window. The null check covers a window
            /// whose child was never created.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (m_windowUI != null)
                    m_windowUI.Dispose(disposing);

                base.Dispose(disposing);
            }
        }

        private string MXDPath;
        private string MXDRootPath;
        /// <summary>
        /// Current cursor row, shared by every cursor loop in the Show methods. Each loop assigns
        /// it through NextRow and sets it back to null when finished.
        /// </summary>
        private IRow row;
        private List<string> theEcoregion = new List<string>();
        /// <summary>
        /// Text for the "% match" grid row. Its first entry is "Root Ecoregion", and each later
        /// entry is one match's score in column order. ClearLists empties it.
        /// </summary>
        private List<string> thePercentage = new List<string>();

        /// <summary>
        /// The annual and monthly grid row text for whichever view is active: temperature,
        /// precipitation, organic carbon, pH or texture.
        /// </summary>
        private List<string> theAnnual = new List<string>();
        private List<string> theJan = new List<string>();
        private List<string> theFeb = new List<string>();
        private List<string> theMar = new List<string>();
        private List<string> theApr = new List<string>();
        private List<string> theMay = new List<string>();
        private List<string> theJun = new List<string>();
        private List<string> theJul = new List<string>();
        private List<string> theAug = new List<string>();
        private List<string> theSep = new List<string>();
        private List<string> theOct = new List<string>();
        private List<string> theNov = new List<string>();
        private List<string> theDec = new List<string>();

        private List<string> theJanT = new List<string>();
        private List<string> theFebT = new List<string>();
        private List<string> theMarT = new List<string>();
        private List<string> theAprT = new List<string>();
        private List<string> theMayT = new List<string>();
        private List<string> theJunT = new List<string>();
        private List<string> theJulT = new List<string>();
        private List<string> theAugT = new List<string>();
        private List<string> theSepT = new List<string>();
        private List<string> theOctT = new List<string>();
        private List<string> theNovT = new List<string>();
        private List<string> theDecT = new List<string>();

        private List<string> the1TexPercentage = new List<string>();
        private List<string> the2TexPercentage = new List<string>();
        private List<string> the3TexPercentage = new List<string>();

        private List<string> theTOCAvg = new List<string>();
        private List<string> theSOCAvg = new List<string>();
        private List<string> theTpHAvg = new List<string>();
        private List<string> theSpHAvg = new List<string>();
 

        private Stack<string> parsedData = new Stack<string>();
        
        /// <summary>
        /// Creates the controls, then builds the temperature view at once, so the window always
        /// opens on temperatures. Hook is stored only afterwards, which works because no Show
        /// method reads Hook.
        /// </summary>
        public ResultsView(object hook)
        {
            InitializeComponent();
            ShowTemp();
            Hook = hook;
        }

        /// <summary>
        /// Host object passed in by the add-in framework. It is set once, by the constructor, and
        /// kept for the control's lifetime.
        /// </summary>
        private object Hook
        {
            get;
            set;
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling every quote, so a'b becomes
        /// a''b and the literal cannot end early. A null value is returned as null.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Each view button only rebuilds its view. The Show method sets the button styles, so the
        /// pressed button is the flat one.
        /// </summary>
        private void Temp_Click(object sender, EventArgs e)
        {
            ShowTemp();
        }

        private void Precip_Click(object sender, EventArgs e)
        {
            ShowPrecip();
        }

        private void OrganicCarbon_Click(object sender, EventArgs e)
        {
            ShowOC();
        }

        private void Ph_Click(object sender, EventArgs e)
        {
            ShowPH();
        }

        private void Texture_Click(object sender, EventArgs e)
        {
            ShowTEX();
        }

        /// <summary>
        /// After ClearLists resets every button to Standard, ShowSimScore sets only its own button
        /// to Flat.
        /// </summary>
        private void SimScore_Click_1(object sender, EventArgs e)
        {
            ShowSimScore();
        }

        /// <summary>
        /// Resets the shared chart, grid and row lists before a view is rebuilt. Only thePercentage
        /// and theAnnual through theDec are emptied. The organic carbon, pH and texture views rely
        /// on this, because they reuse theJan and theApr for their single value row. Every view
        /// button is also returned to the Standard style.
        /// </summary>
        public void ClearLists()
        {
            
            // Series, titles and legends are removed so the next view starts from an empty chart.
            // The first call also removes the sample series placed by the designer.
            chart1.Series.Clear();
            chart1.Titles.Clear();
            chart1.Legends.Clear();
            

            thePercentage.Clear();
            theAnnual.Clear();
            theJan.Clear();
            theFeb.Clear();
            theMar.Clear();
            theApr.Clear();
            theMay.Clear();
            theJun.Clear();
            theJul.Clear();
            theAug.Clear();
            theSep.Clear();
            theOct.Clear();
            theNov.Clear();
            theDec.Clear();


            // Only the rows are removed here. The columns stay, and the next view resizes them
            // through ColumnCount.
            dataGridView1.Rows.Clear();
            dataGridView1.ColumnHeadersVisible = true;
            dataGridView1.RowHeadersVisible = false;

            Precipitation.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Temperature.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            OrganicCarbon.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Ph.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Texture.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            SimScore.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
        }

        /// <summary>
        /// Builds the overall score view, a single "% match" row. Each match's score is a weighted
        /// sum of its five matrix scores, with the weights read from Globalvar.SimilarityMode. The
        /// chart gets one single-point series per match, and the root is not charted. With more
        /// than ten matches, the chart is hidden and the notice label is shown instead.
        /// </summary>
        public void ShowSimScore()
        {
            // ClearLists returns every view button to Standard, so only the SimScore button needs
            // setting afterwards.
            ClearLists();

            // The match loop replaces this title with the holistic or weighted title. This text
            // stays only when the search finds no matches.
            ChartTitle.Text = "Comparison of SimScore";
            SimScore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            int i = 0;
            // Both tables come from ControlPanel and are not opened here, so they must be open
            // before any view is built.
            ITable tableMatrix = ControlPanel.TableMatrix;
            ITable tableEcosum = ControlPanel.TableEcoSum;
            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.SubFields = "*";

            ICursor findRecords = tableMatrix.Search(queryFilter, true);

            queryFilter.SubFields = "*";

            // Starts with two columns: row labels at index 0 and the root at index 1. The count is
            // raised once the number of matches is known.
            this.dataGridView1.ColumnCount = 2;

            // The root row is found by its code, with any quote doubled by QuoteValue.
            queryFilter.WhereClause = "ECO_CODE ='" + QuoteValue(Globalvar.GEco_code) + "'";
            ICursor rootEco = tableEcosum.Search(queryFilter, true);

            // Root pass. The column count of 2 leaves room for one root row. i counts the value
            // columns filled so far, so after this loop the first match goes into column 2.
            while ((row = rootEco.NextRow()) != null)
            {
                thePercentage.Add("Root Ecoregion");
                theAnnual.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnTemp")))));
                // The header joins code, name and region list. A code X with name Y and list Z
                // gives "X -Y - (Z)" here, while the other views put " - " after the code.
                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " -" + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

            }
            row = null;
            rootEco = null;

            // Matches are every code listed in MatchingEcoRegions except the root.
            // MatchingEcoRegions is inserted as is, so it must already be a comma-separated list
            // of SQL values.
            queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            // A non-empty target continent adds a CONTINENT condition and keeps the root
            // exclusion. Otherwise the first clause stands.
            if (Globalvar.GtargetContinent != "")
            {
                queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + QuoteValue(Globalvar.GtargetContinent) + "') and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            }
            rootEco = tableEcosum.Search(queryFilter, true);

            int matchCount = 0;

            // Counting pass. An ArcObjects cursor only moves forward, so it is walked once to size
            // the grid, and a fresh cursor with the same filter is opened for the fill pass.
            while ((row = rootEco.NextRow()) != null)
            {
                matchCount++;
            }

            // One column per match, plus the label and root columns. For example, 7 matches give 9
            // columns, indexes 0 to 8. The count must be set before the fill loop names Columns[i
            // + 1].
            this.dataGridView1.ColumnCount = matchCount + 2;
            row = null;
            rootEco = null;
            // The same filter is used again, so the fill pass meets the rows the counting pass
            // counted, in the same order, as long as the table is not changed between the two
            // searches.
            rootEco = tableEcosum.Search(queryFilter, true);


            while ((row = rootEco.NextRow()) != null)
            {

                // Names the match's column before i moves on, so match k (counting from 1) gets
                // column k + 1.
                this.dataGridView1.Columns[i + 1].Name = Convert.ToString((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")");
                i++;
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Matrix lookup for this root and match pair. The shared filter object is reused,
                // so the match clause is replaced here, after the rootEco cursor has already been
                // opened with it.
                string whereClause = "RootEco = '" + QuoteValue(Globalvar.GEco_code) + "' and eco_code = '" + QuoteValue(Convert.ToString(row.get_Value(tableEcosum.FindField("eco_code")))) + "' ORDER BY eco_code ASC";
                queryFilter.WhereClause = whereClause;
                findRecords = tableMatrix.Search(queryFilter, true);
                row = null;
                // Only the first matrix row is read. One must exist for every pair, because its
                // fields are read with no null check.
                IRow rowValue = findRecords.NextRow();
                string similarityMode = Convert.ToString(Globalvar.SimilarityMode);
                // Only a weight string of exactly 2020202020, all five weights equal, gets the
                // holistic title. Any other string gets the weighted title. The same title is set
                // again on every match.
                if (Globalvar.SimilarityMode == "2020202020")
                {
                    ChartTitle.Text = "Holistic Similarity Scores";
                }
                else
                {
                    ChartTitle.Text = "Weighted Similarity Scores";
                }

                // SimilarityMode holds five two-digit weights in this order: temperature,
                // precipitation, organic carbon, pH, texture. It must be at least ten characters
                // long, or Substring throws. Two digits cannot hold 100, so 99 is read as 100 for
                // each weight.
                string tValue = similarityMode.Substring(0, 2);
                if (tValue == "99")
                {
                    tValue = "100";
                }

                string pValue = similarityMode.Substring(2, 2);
                if (pValue == "99")
                {
                    pValue = "100";
                }

                string OCValue = similarityMode.Substring(4, 2);
                if (OCValue == "99")
                {
                    OCValue = "100";
                }

                string pHValue = similarityMode.Substring(6, 2);
                if (pHValue == "99")
                {
                    pHValue = "100";
                }

                string tXValue = similarityMode.Substring(8, 2);
                if (tXValue == "99")
                {
                    tXValue = "100";
                }

                // Turns the weights into fractions. For example, 20 gives 0.20, and 99 mapped to
                // 100 gives 1.00. Nothing here checks that the five weights add up to 1.
                decimal weightTemp = Convert.ToDecimal(tValue) / 100;
                decimal weightPrec = Convert.ToDecimal(pValue) / 100;
                decimal weightOC = Convert.ToDecimal(OCValue) / 100;
                decimal weightPH = Convert.ToDecimal(pHValue) / 100;
                decimal weightTX = Convert.ToDecimal(tXValue) / 100;

                // Each score is read as text, parsed as a float with the current culture, and
                // scaled to a whole percent by truncation. For example, 0.857 gives 85.7, then 85,
                // and 0.999 gives 99, never 100.
                decimal temp = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("TEMP_SCORE")))) * 100);
                decimal prec = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("PREC_SCORE")))) * 100);
                decimal oc = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("OC_SCORE")))) * 100);
                decimal ph = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("PH_SCORE")))) * 100);
                decimal tx = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("TX_SCORE")))) * 100);


                // Weighted sum of the truncated percents. With all weights at 0.20 and scores of
                // 85, 70, 60, 90 and 40, it is 17 + 14 + 12 + 18 + 8 = 69.00.
                decimal simCalc = (temp * weightTemp) + (prec * weightPrec) + (oc * weightOC) + (ph * weightPH) + (tx * weightTX);

                // Convert.ToInt16 rounds a decimal to the nearest whole number, with halves going
                // to the even neighbour. So 68.5 shows as 68 and 69.5 as 70 in the grid.
                int simScoreInt = Convert.ToInt16(simCalc);
                thePercentage.Add(Convert.ToString(simScoreInt));

                
                 // One series per match, so each match gets its own colour and its own legend
                 // entry.
                 Series eco = new Series();
                 // A new Legend is added for each series. Every series points at Legend1, and only
                 // Legends[0] is docked at the bottom.
                 System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                 this.chart1.Legends.Add(legend);
                 eco.Legend = "Legend1";
                 this.chart1.Legends[0].Docking = Docking.Bottom;
                 
                 // The series is named after the match code read from the matrix row, and that
                 // name appears in the legend.
                 eco.Name = Convert.ToString(rowValue.get_Value(tableMatrix.FindField("Eco_Code")));
                 // The chart is given simCalc before rounding, so a bar can read 68.5 while the
                 // grid shows 68.
                 DataPoint point1 = new DataPoint(1, Convert.ToString(simCalc));
                 eco.Points.Add(point1);
                 this.chart1.Series.Add(eco);
                 // Series[0] is the first match here, because this view does not chart the root.
                 // The label is written again on every pass with the same text.
                 this.chart1.Series[0].Points[0].AxisLabel = "HOLISTIC SIMILARITY SCORE";
                 eco = null;
                 
                

            }

            // Blank header over the label column. The root column is frozen so it stays next to
            // the labels while the grid scrolls sideways, and its header is tan.
            this.dataGridView1.Columns[0].Name = " ";
            this.dataGridView1.Columns[1].Frozen = true;
            this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.Tan;
            this.dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // The row lists its cells in column order: the label, "Root Ecoregion", then one score
            // per match.
            var matchRow = new List<string> { "% match" };
            matchRow.AddRange(thePercentage.ToArray());
            this.dataGridView1.Rows.Add(matchRow.ToArray());

            // ResetAutoValues clears the automatic axis settings left by the previous series, so
            // the axes rescale to the new values.
            this.chart1.ResetAutoValues();
            this.chart1.Update();

            // The chart is shown and the notice hidden first, then they are swapped when there are
            // more than ten matches. Ten matches keep the chart, and eleven hide it.
            this.chart1.Show();
            tooManyMatchesLabel.Visible = false;

            if (matchCount > 10)
            {
                chart1.Hide();
                tooManyMatchesLabel.Visible = true;
            }

        }

        /// <summary>
        /// Shows the root and each match with the annual mean and the twelve monthly mean
        /// temperatures from the ecoregion summary table. TEMP_SCORE from the matrix table is used
        /// as the match percentage. The values go into theAnnual through theDec, the row lists
        /// shared by every view.
        /// </summary>
        public void ShowTemp()
        {
            ClearLists();
            ChartTitle.Text = "Comparison of Mean Temperatures (C)";
            // Only the Temperature button is flat. The SimScore button keeps the Standard style
            // ClearLists gave it.
            Precipitation.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Temperature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            OrganicCarbon.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Ph.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Texture.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            int i = 0;
            ITable tableMatrix = ControlPanel.TableMatrix;
            ITable tableEcosum = ControlPanel.TableEcoSum;
            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.SubFields = "*";

            ICursor findRecords = tableMatrix.Search(queryFilter, true);

            queryFilter.SubFields = "*";

            // Label column and root column only, as in ShowSimScore. The count grows after the
            // matches are counted.
            this.dataGridView1.ColumnCount = 2;
            
            queryFilter.WhereClause = "ECO_CODE ='" + QuoteValue(Globalvar.GEco_code) + "'";
            ICursor rootEco = tableEcosum.Search(queryFilter, true);

            // Root pass. It builds one series of 13 points: x 1 is the annual mean and x 2 to 13
            // are January to December. The same order fills theAnnual through theDec.
            while ((row = rootEco.NextRow()) != null)
            {
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;
                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                // Y values are passed as text, and the DataPoint constructor parses them, so a
                // field that is not numeric fails when the point is built.
                DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnTemp"))));
                eco.Points.Add(point1);
                DataPoint point2 = new DataPoint(2, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJanTemp"))));
                eco.Points.Add(point2);
                DataPoint point3 = new DataPoint(3, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanFebTemp"))));
                eco.Points.Add(point3);
                DataPoint point4 = new DataPoint(4, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMarTemp"))));
                eco.Points.Add(point4);
                DataPoint point5 = new DataPoint(5, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAprTemp"))));
                eco.Points.Add(point5);
                DataPoint point6 = new DataPoint(6, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMayTemp"))));
                eco.Points.Add(point6);
                DataPoint point7 = new DataPoint(7, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJunTemp"))));
                eco.Points.Add(point7);
                DataPoint point8 = new DataPoint(8, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJulTemp"))));
                eco.Points.Add(point8);
                DataPoint point9 = new DataPoint(9, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAugTemp"))));
                eco.Points.Add(point9);
                DataPoint point10 = new DataPoint(10, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanSeptTemp"))));
                eco.Points.Add(point10);
                DataPoint point11 = new DataPoint(11, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanOctTemp"))));
                eco.Points.Add(point11);
                DataPoint point12 = new DataPoint(12, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanNovTemp"))));
                eco.Points.Add(point12);
                DataPoint point13 = new DataPoint(13, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanDecTemp"))));
                eco.Points.Add(point13);
                this.chart1.Series.Add(eco);
                // Axis labels are written on Series[0]. That is the root series when a root row
                // exists, or else the first match, and the labels are rewritten for every series
                // with the same text.
                this.chart1.Series[0].Points[0].AxisLabel = "Mean Annual";
                this.chart1.Series[0].Points[1].AxisLabel = "Jan";
                this.chart1.Series[0].Points[2].AxisLabel = "Feb";
                this.chart1.Series[0].Points[3].AxisLabel = "Mar";
                this.chart1.Series[0].Points[4].AxisLabel = "Apr";
                this.chart1.Series[0].Points[5].AxisLabel = "May";
                this.chart1.Series[0].Points[6].AxisLabel = "Jun";
                this.chart1.Series[0].Points[7].AxisLabel = "Jul";
                this.chart1.Series[0].Points[8].AxisLabel = "Aug";
                this.chart1.Series[0].Points[9].AxisLabel = "Sep";
                this.chart1.Series[0].Points[10].AxisLabel = "Oct";
                this.chart1.Series[0].Points[11].AxisLabel = "Nov";
                this.chart1.Series[0].Points[12].AxisLabel = "Dec";
                eco = null;
                // The root column shows "Root Ecoregion" in the % match row instead of a score.
                thePercentage.Add("Root Ecoregion");
                // CutToFive keeps the first five characters and cuts rather than rounds, so
                // "12.3456" shows as "12.34"; shorter text is shown whole, as ShowOC and ShowPH do.
                theAnnual.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnTemp")))));
                theJan.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJanTemp")))));
                theFeb.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanFebTemp")))));
                theMar.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMarTemp")))));
                theApr.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAprTemp")))));
                theMay.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMayTemp")))));
                theJun.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJunTemp")))));
                theJul.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJulTemp")))));
                theAug.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAugTemp")))));
                theSep.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanSeptTemp")))));
                theOct.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanOctTemp")))));
                theNov.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanNovTemp")))));
                theDec.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanDecTemp")))));
                // The root header puts " - " between each part, unlike ShowSimScore's " -" after
                // the code.
                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            row = null;
            rootEco = null;

            // Same match filter and optional continent condition as in ShowSimScore.
            queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            if (Globalvar.GtargetContinent != "")
            {
                queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + QuoteValue(Globalvar.GtargetContinent) + "') and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            }
            rootEco = tableEcosum.Search(queryFilter, true);

            int matchCount = 0;

            // Counts the matches so the grid can be sized before the fill pass. A second search
            // follows because the cursor cannot go back.
            while ((row = rootEco.NextRow()) != null)
            {
                matchCount++;
            }

            // For example, 3 matches give 5 columns: label, root and three matches.
            this.dataGridView1.ColumnCount = matchCount + 2;
            row = null;
            rootEco = null;
            rootEco = tableEcosum.Search(queryFilter, true);


            while ((row = rootEco.NextRow()) != null)
            {
                // Each match series is built like the root series, so every ecoregion has 13
                // points at the same x values and the bars line up by month.
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;
                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnTemp"))));
                eco.Points.Add(point1);
                DataPoint point2 = new DataPoint(2, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJanTemp"))));
                eco.Points.Add(point2);
                DataPoint point3 = new DataPoint(3, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanFebTemp"))));
                eco.Points.Add(point3);
                DataPoint point4 = new DataPoint(4, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMarTemp"))));
                eco.Points.Add(point4);
                DataPoint point5 = new DataPoint(5, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAprTemp"))));
                eco.Points.Add(point5);
                DataPoint point6 = new DataPoint(6, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMayTemp"))));
                eco.Points.Add(point6);
                DataPoint point7 = new DataPoint(7, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJunTemp"))));
                eco.Points.Add(point7);
                DataPoint point8 = new DataPoint(8, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJulTemp"))));
                eco.Points.Add(point8);
                DataPoint point9 = new DataPoint(9, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAugTemp"))));
                eco.Points.Add(point9);
                DataPoint point10 = new DataPoint(10, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanSeptTemp"))));
                eco.Points.Add(point10);
                DataPoint point11 = new DataPoint(11, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanOctTemp"))));
                eco.Points.Add(point11);
                DataPoint point12 = new DataPoint(12, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanNovTemp"))));
                eco.Points.Add(point12);
                DataPoint point13 = new DataPoint(13, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanDecTemp"))));
                eco.Points.Add(point13);
                this.chart1.Series.Add(eco);
                this.chart1.Series[0].Points[0].AxisLabel = "Mean Annual";
                this.chart1.Series[0].Points[1].AxisLabel = "Jan";
                this.chart1.Series[0].Points[2].AxisLabel = "Feb";
                this.chart1.Series[0].Points[3].AxisLabel = "Mar";
                this.chart1.Series[0].Points[4].AxisLabel = "Apr";
                this.chart1.Series[0].Points[5].AxisLabel = "May";
                this.chart1.Series[0].Points[6].AxisLabel = "Jun";
                this.chart1.Series[0].Points[7].AxisLabel = "Jul";
                this.chart1.Series[0].Points[8].AxisLabel = "Aug";
                this.chart1.Series[0].Points[9].AxisLabel = "Sep";
                this.chart1.Series[0].Points[10].AxisLabel = "Oct";
                this.chart1.Series[0].Points[11].AxisLabel = "Nov";
                this.chart1.Series[0].Points[12].AxisLabel = "Dec";
                eco = null;

                // Match values are added after the root's. Index 0 of each list is the root and
                // index k is the k-th match, which lines each value up with column index + 1.
                theAnnual.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnTemp")))));
                theJan.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJanTemp")))));
                theFeb.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanFebTemp")))));
                theMar.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMarTemp")))));
                theApr.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAprTemp")))));
                theMay.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanMayTemp")))));
                theJun.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJunTemp")))));
                theJul.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanJulTemp")))));
                theAug.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAugTemp")))));
                theSep.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanSeptTemp")))));
                theOct.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanOctTemp")))));
                theNov.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanNovTemp")))));
                theDec.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanDecTemp")))));
                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                // The code read here is used to look up this match's row in the matrix table.
                string ecoCode = Convert.ToString(row.get_Value(tableEcosum.FindField("eco_code")));
                string whereClause = "RootEco = '" + QuoteValue(Globalvar.GEco_code) + "' and eco_code = '" + QuoteValue(ecoCode) + "' ORDER BY eco_code ASC";
                queryFilter.WhereClause = whereClause;
                findRecords = tableMatrix.Search(queryFilter, true);
                // The loop no longer needs row, and it is set back by NextRow on the next pass.
                row = null;
                IRow rowValue = findRecords.NextRow();
                // TEMP_SCORE as a truncated whole percent. For example, 0.734 gives 73.
                decimal MeasureScore = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("TEMP_SCORE")))) * 100);
                thePercentage.Add(Convert.ToString(MeasureScore));

            }
            this.dataGridView1.Columns[0].Name = " ";
            this.dataGridView1.Columns[1].Frozen = true;
            this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.Tan;
            this.dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Fourteen rows: % match, Annual, and one for each month. Each row is its label
            // followed by the values in column order.
            var matchRow = new List<string> { "% match" };
            matchRow.AddRange(thePercentage.ToArray());
            this.dataGridView1.Rows.Add(matchRow.ToArray());

            var annualRow = new List<string> { "Annual" };
            annualRow.AddRange(theAnnual.ToArray());
            this.dataGridView1.Rows.Add(annualRow.ToArray());

            var janRow = new List<string> { "January" };
            janRow.AddRange(theJan.ToArray());
            this.dataGridView1.Rows.Add(janRow.ToArray());

            var febRow = new List<string> { "February" };
            febRow.AddRange(theFeb.ToArray());
            this.dataGridView1.Rows.Add(febRow.ToArray());

            var marRow = new List<string> { "March" };
            marRow.AddRange(theMar.ToArray());
            this.dataGridView1.Rows.Add(marRow.ToArray());

            var aprRow = new List<string> { "April" };
            aprRow.AddRange(theApr.ToArray());
            this.dataGridView1.Rows.Add(aprRow.ToArray());

            var mayRow = new List<string> { "May" };
            mayRow.AddRange(theMay.ToArray());
            this.dataGridView1.Rows.Add(mayRow.ToArray());

            var junRow = new List<string> { "June" };
            junRow.AddRange(theJun.ToArray());
            this.dataGridView1.Rows.Add(junRow.ToArray());

            var julRow = new List<string> { "July" };
            julRow.AddRange(theJul.ToArray());
            this.dataGridView1.Rows.Add(julRow.ToArray());

            var augRow = new List<string> { "August" };
            augRow.AddRange(theAug.ToArray());
            this.dataGridView1.Rows.Add(augRow.ToArray());

            var sepRow = new List<string> { "September" };
            sepRow.AddRange(theSep.ToArray());
            this.dataGridView1.Rows.Add(sepRow.ToArray());

            var octRow = new List<string> { "October" };
            octRow.AddRange(theOct.ToArray());
            this.dataGridView1.Rows.Add(octRow.ToArray());

            var novRow = new List<string> { "November" };
            novRow.AddRange(theNov.ToArray());
            this.dataGridView1.Rows.Add(novRow.ToArray());

            var decRow = new List<string> { "December" };
            decRow.AddRange(theDec.ToArray());
            this.dataGridView1.Rows.Add(decRow.ToArray());



            // reset the chart to the new values just set
            this.chart1.ResetAutoValues();

            this.chart1.Update();

            this.chart1.Show();
            tooManyMatchesLabel.Visible = false;

            if (matchCount > 10)
            {
                chart1.Hide();
                tooManyMatchesLabel.Visible = true;
            }



        }

        /// <summary>
        /// Runs the same two passes as ShowTemp over the monthly precipitation fields, with
        /// PREC_SCORE as the match percentage. It ends after Update and does not set the chart or
        /// the notice visibility, so both keep the state the previous view left them in.
        /// </summary>
        public void ShowPrecip()
        {
            ClearLists();
            ChartTitle.Text = "Comparison of Mean Precipitation (MM)";
            Precipitation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Temperature.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            OrganicCarbon.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Ph.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Texture.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            int i = 0;
            ITable tableMatrix = ControlPanel.TableMatrix;
            ITable tableEcosum = ControlPanel.TableEcoSum;
            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.SubFields = "*";

            ICursor findRecords = tableMatrix.Search(queryFilter, true);

            queryFilter.SubFields = "*";

            // Room for the label column and the root column until the matches are counted.
            this.dataGridView1.ColumnCount = 2;

            queryFilter.WhereClause = "ECO_CODE ='" + QuoteValue(Globalvar.GEco_code) + "'";
            ICursor rootEco = tableEcosum.Search(queryFilter, true);
            
            // Root pass. It builds 13 points, with the annual mean at x 1 and the months at x 2 to
            // 13, and fills the root column with the same values.
            while ((row = rootEco.NextRow()) != null)
            {
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;
                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnPrec"))));
                eco.Points.Add(point1);
                DataPoint point2 = new DataPoint(2, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJanPrec"))));
                eco.Points.Add(point2);
                DataPoint point3 = new DataPoint(3, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanFebPrec"))));
                eco.Points.Add(point3);
                DataPoint point4 = new DataPoint(4, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMarPrec"))));
                eco.Points.Add(point4);
                DataPoint point5 = new DataPoint(5, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAprPrec"))));
                eco.Points.Add(point5);
                DataPoint point6 = new DataPoint(6, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMayPrec"))));
                eco.Points.Add(point6);
                DataPoint point7 = new DataPoint(7, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJunPrec"))));
                eco.Points.Add(point7);
                DataPoint point8 = new DataPoint(8, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJulPrec"))));
                eco.Points.Add(point8);
                DataPoint point9 = new DataPoint(9, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAugPrec"))));
                eco.Points.Add(point9);
                DataPoint point10 = new DataPoint(10, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanSepPrec"))));
                eco.Points.Add(point10);
                DataPoint point11 = new DataPoint(11, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanOctPrec"))));
                eco.Points.Add(point11);
                DataPoint point12 = new DataPoint(12, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanNovPrec"))));
                eco.Points.Add(point12);
                DataPoint point13 = new DataPoint(13, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanDecPrec"))));
                eco.Points.Add(point13);

                this.chart1.Series.Add(eco);
                this.chart1.Series[0].Points[0].AxisLabel = "Annual Mean";
                this.chart1.Series[0].Points[1].AxisLabel = "Jan";
                this.chart1.Series[0].Points[2].AxisLabel = "Feb";
                this.chart1.Series[0].Points[3].AxisLabel = "Mar";
                this.chart1.Series[0].Points[4].AxisLabel = "Apr";
                this.chart1.Series[0].Points[5].AxisLabel = "May";
                this.chart1.Series[0].Points[6].AxisLabel = "Jun";
                this.chart1.Series[0].Points[7].AxisLabel = "Jul";
                this.chart1.Series[0].Points[8].AxisLabel = "Aug";
                this.chart1.Series[0].Points[9].AxisLabel = "Sep";
                this.chart1.Series[0].Points[10].AxisLabel = "Oct";
                this.chart1.Series[0].Points[11].AxisLabel = "Nov";
                this.chart1.Series[0].Points[12].AxisLabel = "Dec";
                eco = null;

                // The root column gets "Root Ecoregion" in the % match row.
                thePercentage.Add("Root Ecoregion");
                // Cut to five characters as in ShowTemp.
                theAnnual.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnPrec")))));
                theJan.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJanPrec")))));
                theFeb.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanFebPrec")))));
                theMar.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMarPrec")))));
                theApr.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAprPrec")))));
                theMay.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMayPrec")))));
                theJun.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJunPrec")))));
                theJul.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJulPrec")))));
                theAug.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAugPrec")))));
                theSep.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanSepPrec")))));
                theOct.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanOctPrec")))));
                theNov.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanNovPrec")))));
                theDec.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanDecPrec")))));

                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
                
            }
            row = null;
            rootEco = null;

            // Match filter as in the other views. The continent condition applies only when a
            // target continent is set.
            queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            if (Globalvar.GtargetContinent != "")
            {
                queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + QuoteValue(Globalvar.GtargetContinent) + "') and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            }
            rootEco = tableEcosum.Search(queryFilter, true);

            int matchCount = 0;

            // Counting pass. A fresh cursor follows because the first one is used up.
            while ((row = rootEco.NextRow()) != null)
            {
                matchCount++;
            }

            // Sized before the fill pass, which names Columns[i + 1] for each match.
            this.dataGridView1.ColumnCount = matchCount + 2;
            row = null;
            rootEco = null;
            rootEco = tableEcosum.Search(queryFilter, true);


            // Each match adds a series and its values in the same shape as the root, so index k of
            // every list belongs to column k + 1.
            while ((row = rootEco.NextRow()) != null)
            {
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;
                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnPrec"))));
                eco.Points.Add(point1);
                DataPoint point2 = new DataPoint(2, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJanPrec"))));
                eco.Points.Add(point2);
                DataPoint point3 = new DataPoint(3, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanFebPrec"))));
                eco.Points.Add(point3);
                DataPoint point4 = new DataPoint(4, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMarPrec"))));
                eco.Points.Add(point4);
                DataPoint point5 = new DataPoint(5, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAprPrec"))));
                eco.Points.Add(point5);
                DataPoint point6 = new DataPoint(6, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMayPrec"))));
                eco.Points.Add(point6);
                DataPoint point7 = new DataPoint(7, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJunPrec"))));
                eco.Points.Add(point7);
                DataPoint point8 = new DataPoint(8, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJulPrec"))));
                eco.Points.Add(point8);
                DataPoint point9 = new DataPoint(9, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAugPrec"))));
                eco.Points.Add(point9);
                DataPoint point10 = new DataPoint(10, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanSepPrec"))));
                eco.Points.Add(point10);
                DataPoint point11 = new DataPoint(11, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanOctPrec"))));
                eco.Points.Add(point11);
                DataPoint point12 = new DataPoint(12, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanNovPrec"))));
                eco.Points.Add(point12);
                DataPoint point13 = new DataPoint(13, Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanDecPrec"))));
                eco.Points.Add(point13);

                this.chart1.Series.Add(eco);
                this.chart1.Series[0].Points[0].AxisLabel = "Annual Mean";
                this.chart1.Series[0].Points[1].AxisLabel = "Jan";
                this.chart1.Series[0].Points[2].AxisLabel = "Feb";
                this.chart1.Series[0].Points[3].AxisLabel = "Mar";
                this.chart1.Series[0].Points[4].AxisLabel = "Apr";
                this.chart1.Series[0].Points[5].AxisLabel = "May";
                this.chart1.Series[0].Points[6].AxisLabel = "Jun";
                this.chart1.Series[0].Points[7].AxisLabel = "Jul";
                this.chart1.Series[0].Points[8].AxisLabel = "Aug";
                this.chart1.Series[0].Points[9].AxisLabel = "Sep";
                this.chart1.Series[0].Points[10].AxisLabel = "Oct";
                this.chart1.Series[0].Points[11].AxisLabel = "Nov";
                this.chart1.Series[0].Points[12].AxisLabel = "Dec";
                eco = null;

                theAnnual.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_MeanAnnPrec")))));
                theJan.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJanPrec")))));
                theFeb.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanFebPrec")))));
                theMar.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMarPrec")))));
                theApr.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAprPrec")))));
                theMay.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanMayPrec")))));
                theJun.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJunPrec")))));
                theJul.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanJulPrec")))));
                theAug.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanAugPrec")))));
                theSep.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanSepPrec")))));
                theOct.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanOctPrec")))));
                theNov.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanNovPrec")))));
                theDec.Add(ControlPanel.CutToFive(Convert.ToString(row.get_Value(tableEcosum.FindField("MEAN_meanDecPrec")))));
                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                string ecoCode = Convert.ToString(row.get_Value(tableEcosum.FindField("eco_code")));
                // Matrix lookup for this root and match pair. The filter now holds this clause,
                // after the rootEco cursor has been opened.
                string whereClause = "RootEco = '" + QuoteValue(Globalvar.GEco_code) + "' and eco_code = '" + QuoteValue(ecoCode) + "' ORDER BY eco_code ASC";
                queryFilter.WhereClause = whereClause;
                findRecords = tableMatrix.Search(queryFilter, true);
                row = null;
                IRow rowValue = findRecords.NextRow();
                // PREC_SCORE as a truncated whole percent. For example, 0.666 gives 66.
                decimal MeasureScore = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("PREC_SCORE")))) * 100);
                thePercentage.Add(Convert.ToString(MeasureScore));

            }
            this.dataGridView1.Columns[0].Name = " ";
            this.dataGridView1.Columns[1].Frozen = true;
            this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.Tan;

            // Same fourteen rows as ShowTemp: % match, Annual and the twelve months.
            var matchRow = new List<string> { "% match" };
            matchRow.AddRange(thePercentage.ToArray());
            this.dataGridView1.Rows.Add(matchRow.ToArray());

            var annualRow = new List<string> { "Annual" };
            annualRow.AddRange(theAnnual.ToArray());
            this.dataGridView1.Rows.Add(annualRow.ToArray());

            var janRow = new List<string> { "January" };
            janRow.AddRange(theJan.ToArray());
            this.dataGridView1.Rows.Add(janRow.ToArray());

            var febRow = new List<string> { "February" };
            febRow.AddRange(theFeb.ToArray());
            this.dataGridView1.Rows.Add(febRow.ToArray());

            var marRow = new List<string> { "March" };
            marRow.AddRange(theMar.ToArray());
            this.dataGridView1.Rows.Add(marRow.ToArray());

            var aprRow = new List<string> { "April" };
            aprRow.AddRange(theApr.ToArray());
            this.dataGridView1.Rows.Add(aprRow.ToArray());

            var mayRow = new List<string> { "May" };
            mayRow.AddRange(theMay.ToArray());
            this.dataGridView1.Rows.Add(mayRow.ToArray());

            var junRow = new List<string> { "June" };
            junRow.AddRange(theJun.ToArray());
            this.dataGridView1.Rows.Add(junRow.ToArray());

            var julRow = new List<string> { "July" };
            julRow.AddRange(theJul.ToArray());
            this.dataGridView1.Rows.Add(julRow.ToArray());

            var augRow = new List<string> { "August" };
            augRow.AddRange(theAug.ToArray());
            this.dataGridView1.Rows.Add(augRow.ToArray());

            var sepRow = new List<string> { "September" };
            sepRow.AddRange(theSep.ToArray());
            this.dataGridView1.Rows.Add(sepRow.ToArray());

            var octRow = new List<string> { "October" };
            octRow.AddRange(theOct.ToArray());
            this.dataGridView1.Rows.Add(octRow.ToArray());

            var novRow = new List<string> { "November" };
            novRow.AddRange(theNov.ToArray());
            this.dataGridView1.Rows.Add(novRow.ToArray());

            var decRow = new List<string> { "December" };
            decRow.AddRange(theDec.ToArray());
            this.dataGridView1.Rows.Add(decRow.ToArray());



            // reset the chart to the new values just set
            this.chart1.ResetAutoValues();

            this.chart1.Update();
        }



        /// <summary>
        /// One value per ecoregion, mean_T_OC, with OC_SCORE as the match percentage. The single
        /// value row reuses theJan, which ClearLists empties.
        /// </summary>
        private void ShowOC()
        {
            // ClearLists empties theJan, which this view fills with one value per ecoregion.
            ClearLists();
            ChartTitle.Text = "Comparison of Organic Carbon (%)";
            Precipitation.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Temperature.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            OrganicCarbon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ph.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Texture.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            int i = 0;
            
            ITable tableMatrix = ControlPanel.TableMatrix;
            ITable tableEcosum = ControlPanel.TableEcoSum;
            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.SubFields = "*";

            ICursor findRecords = tableMatrix.Search(queryFilter, true);

            queryFilter.SubFields = "*";

            // Label column and root column, grown after the matches are counted.
            this.dataGridView1.ColumnCount = 2;

            queryFilter.WhereClause = "ECO_CODE ='" + QuoteValue(Globalvar.GEco_code) + "'";
            ICursor rootEco = tableEcosum.Search(queryFilter, true);

            // Root pass. It charts a single point at x 1 from mean_T_OC.
            while ((row = rootEco.NextRow()) != null)
            {
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;

                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                
                DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))));
                eco.Points.Add(point1);

                this.chart1.Series.Add(eco);
                // The root sets the label to "OC". Each match then rewrites the same Series[0]
                // label as "Organic Carbon", so that text shows whenever there is at least one
                // match.
                this.chart1.Series[0].Points[0].AxisLabel = "OC";

                eco = null;

                thePercentage.Add("Root Ecoregion");
                // Values longer than five characters are cut, not rounded, so 1.23456 becomes
                // 1.234.
                if (Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))).Length > 5)
                {
                    theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))).Remove(5));
                }
                else
                {
                    theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))));
                }
                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
            }
                row = null;
                rootEco = null;

                // Same match filter as the other views, narrowed by continent when one is set.
                queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
                if (Globalvar.GtargetContinent != "")
                {
                    queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + QuoteValue(Globalvar.GtargetContinent) + "') and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
                }
                rootEco = tableEcosum.Search(queryFilter, true);

                int matchCount = 0;

                // The count sizes the grid, then a second search gives a cursor for the fill pass.
                while ((row = rootEco.NextRow()) != null)
                {
                    matchCount++;
                }

                // One column per match, plus the label and root columns.
                this.dataGridView1.ColumnCount = matchCount + 2;
                row = null;
                rootEco = null;
                rootEco = tableEcosum.Search(queryFilter, true);


                // Match pass. Each match gets one single-point series, one grid column and its
                // OC_SCORE.
                while ((row = rootEco.NextRow()) != null)
                {
                    Series eco = new Series();
                    System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                    this.chart1.Legends.Add(legend);
                    eco.Legend = "Legend1";
                    this.chart1.Legends[0].Docking = Docking.Bottom;

                    eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                    DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))));
                    eco.Points.Add(point1);

                    this.chart1.Series.Add(eco);
                    this.chart1.Series[0].Points[0].AxisLabel = "Organic Carbon";

                    eco = null;

                    // Same five-character cut as for the root, so every cell uses the same format.
                    if (Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))).Length > 5)
                    {
                        theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))).Remove(5));
                    }
                    else
                    {
                        theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_OC"))));
                    }
                    this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                    i++;
                    this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    string ecoCode = Convert.ToString(row.get_Value(tableEcosum.FindField("eco_code")));
                    string whereClause = "RootEco = '" + QuoteValue(Globalvar.GEco_code) + "' and eco_code = '" + QuoteValue(ecoCode) + "' ORDER BY eco_code ASC";
                    queryFilter.WhereClause = whereClause;
                    findRecords = tableMatrix.Search(queryFilter, true);
                    row = null;
                    IRow rowValue = findRecords.NextRow();
                    // OC_SCORE as a truncated whole percent. For example, 0.915 gives 91.
                    decimal MeasureScore = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("OC_SCORE")))) * 100);
                    thePercentage.Add(Convert.ToString(MeasureScore));
                }
                this.dataGridView1.Columns[0].Name = " ";
                this.dataGridView1.Columns[1].Frozen = true;
                this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.Tan;
                this.dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                var matchRow = new List<string> { "% match" };
                matchRow.AddRange(thePercentage.ToArray());
                this.dataGridView1.Rows.Add(matchRow.ToArray());

                // Only two rows: % match, and the organic carbon values taken from theJan in
                // column order.
                var ocRow = new List<string> { "Organic Carbon" };
                ocRow.AddRange(theJan.ToArray());
                this.dataGridView1.Rows.Add(ocRow.ToArray());

                // reset the chart to the new values just set
                this.chart1.ResetAutoValues();

                // Like ShowPrecip, this view sets neither the chart nor the notice visibility, so
                // both stay as the previous view left them.
                this.chart1.Update();
        }

        /// <summary>
        /// One value per ecoregion, mean_T_PH_H2O, with PH_SCORE as the match percentage. The value
        /// row reuses theJan, as in ShowOC.
        /// </summary>
        private void ShowPH()
        {
            // ClearLists empties theJan, which holds this view's single row of pH values.
            ClearLists();
            ChartTitle.Text = "Comparison of pH";
            Precipitation.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Temperature.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            OrganicCarbon.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Ph.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Texture.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            int i = 0;

            ITable tableMatrix = ControlPanel.TableMatrix;
            ITable tableEcosum = ControlPanel.TableEcoSum;
            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.SubFields = "*";

            ICursor findRecords = tableMatrix.Search(queryFilter, true);

            queryFilter.SubFields = "*";

            this.dataGridView1.ColumnCount = 2;

            queryFilter.WhereClause = "ECO_CODE ='" + QuoteValue(Globalvar.GEco_code) + "'";
            ICursor rootEco = tableEcosum.Search(queryFilter, true);
            
            // Root pass. It charts a single point at x 1 from mean_T_PH_H2O.
            while ((row = rootEco.NextRow()) != null)
            {
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;

                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))));
                eco.Points.Add(point1);

                this.chart1.Series.Add(eco);
                this.chart1.Series[0].Points[0].AxisLabel = "pH";

                eco = null;

                thePercentage.Add("Root Ecoregion");
                // pH text longer than five characters is cut, not rounded, so 6.54321 becomes
                // 6.543.
                if (Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))).Length > 5)
                {
                    theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))).Remove(5));
                }
                else
                {
                    theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))));
                }
                
                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
            }
                row = null;
                rootEco = null;

                // Same match filter and optional continent condition as the other views.
                queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
                if (Globalvar.GtargetContinent != "")
                {
                    queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + QuoteValue(Globalvar.GtargetContinent) + "') and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
                }
                rootEco = tableEcosum.Search(queryFilter, true);

                int matchCount = 0;

                // Counting pass used to size the grid, followed by a second search for the fill
                // pass.
                while ((row = rootEco.NextRow()) != null)
                {
                    matchCount++;
                }

                this.dataGridView1.ColumnCount = matchCount + 2;
                row = null;
                rootEco = null;
                rootEco = tableEcosum.Search(queryFilter, true);


                // Match pass. It builds one single-point series, one column and one PH_SCORE per
                // match.
                while ((row = rootEco.NextRow()) != null)
                {
                    Series eco = new Series();
                    System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                    this.chart1.Legends.Add(legend);
                    eco.Legend = "Legend1";
                    this.chart1.Legends[0].Docking = Docking.Bottom;

                    eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                    DataPoint point1 = new DataPoint(1, Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))));
                    eco.Points.Add(point1);

                    this.chart1.Series.Add(eco);
                    // Root and matches both use "pH", so the axis label is the same whether or not
                    // a match exists.
                    this.chart1.Series[0].Points[0].AxisLabel = "pH";

                    eco = null;

                    if (Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))).Length > 5)
                    {
                        theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))).Remove(5));
                    }
                    else
                    {
                        theJan.Add(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_T_PH_H2O"))));
                    }
                    this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                    i++;
                    this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    string ecoCode = Convert.ToString(row.get_Value(tableEcosum.FindField("eco_code")));
                    string whereClause = "RootEco = '" + QuoteValue(Globalvar.GEco_code) + "' and eco_code = '" + QuoteValue(ecoCode) + "' ORDER BY eco_code ASC";
                    queryFilter.WhereClause = whereClause;
                    findRecords = tableMatrix.Search(queryFilter, true);
                    row = null;
                    IRow rowValue = findRecords.NextRow();
                    // PH_SCORE as a truncated whole percent. For example, 0.58 gives 58.
                    decimal MeasureScore = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("PH_SCORE")))) * 100);
                    thePercentage.Add(Convert.ToString(MeasureScore));
                }

                this.dataGridView1.Columns[0].Name = " ";
                this.dataGridView1.Columns[1].Frozen = true;
                this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.Tan;
                this.dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                var matchRow = new List<string> { "% match" };
                matchRow.AddRange(thePercentage.ToArray());
                this.dataGridView1.Rows.Add(matchRow.ToArray());

                // Two rows: % match, and the pH values taken from theJan in column order.
                var phRow = new List<string> { "pH" };
                phRow.AddRange(theJan.ToArray());
                this.dataGridView1.Rows.Add(phRow.ToArray());

                // reset the chart to the new values just set
                this.chart1.ResetAutoValues();

                this.chart1.Update();
        }

        /// <summary>
        /// Texture rank per ecoregion, truncated to a whole number, with TX_SCORE as the match
        /// percentage. The value row reuses theApr, which ClearLists empties.
        /// </summary>
        private void ShowTEX()
        {
            // ClearLists empties theApr, which this view uses for its texture rank row.
            ClearLists();
            ChartTitle.Text = "Comparison of USDA Texture Rank";
            Precipitation.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Temperature.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            OrganicCarbon.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Ph.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            Texture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            int i = 0;
            ITable tableMatrix = ControlPanel.TableMatrix;
            ITable tableEcosum = ControlPanel.TableEcoSum;
            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.SubFields = "*";

            ICursor findRecords = tableMatrix.Search(queryFilter, true);

            queryFilter.SubFields = "*";

            this.dataGridView1.ColumnCount = 2;

            queryFilter.WhereClause = "ECO_CODE ='" + QuoteValue(Globalvar.GEco_code) + "'";
            ICursor rootEco = tableEcosum.Search(queryFilter, true);

            while ((row = rootEco.NextRow()) != null)
            {
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;

                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
       
                // mean_TEXTURERANK is parsed from text as a float and truncated to a whole rank,
                // so 3.8 becomes 3. The chart and the grid show the same truncated value.
                decimal textureRank = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_TEXTURERANK")))));
                DataPoint point1 = new DataPoint(1, Convert.ToString(textureRank));
                eco.Points.Add(point1);

                this.chart1.Series.Add(eco);
                // The root sets this label, and each match then rewrites the same Series[0] label
                // as "AVG USDA Texture".
                this.chart1.Series[0].Points[0].AxisLabel = "AVG USDA Texture Rank";

                eco = null;

                thePercentage.Add("Root Ecoregion");
                // The root rank goes into theApr at index 0, in the root column.
                theApr.Add(Convert.ToString(textureRank));


                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
                // Unlike ShowOC and ShowPH, the root column's sort mode is also set inside this
                // loop.
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

            }
            row = null;
            rootEco = null;

            // Same match filter as the other views, with the continent condition when one is set.
            queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            if (Globalvar.GtargetContinent != "")
            {
                queryFilter.WhereClause = "ECO_CODE IN ( " + Globalvar.MatchingEcoRegions + ") and (CONTINENT = '" + QuoteValue(Globalvar.GtargetContinent) + "') and (ECO_CODE  <> '" + QuoteValue(Globalvar.GEco_code) + "')";
            }
            rootEco = tableEcosum.Search(queryFilter, true);

            int matchCount = 0;

            // Counting pass. The cursor is used up here, so a new one is opened below.
            while ((row = rootEco.NextRow()) != null)
            {
                matchCount++;
            }

            // One column per match, plus the label and root columns.
            this.dataGridView1.ColumnCount = matchCount + 2;
            row = null;
            rootEco = null;
            rootEco = tableEcosum.Search(queryFilter, true);


            // Match pass. Each match's truncated rank is charted and added to theApr, so list
            // index k lines up with column k + 1.
            while ((row = rootEco.NextRow()) != null)
            {
                Series eco = new Series();
                System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
                this.chart1.Legends.Add(legend);
                eco.Legend = "Legend1";
                this.chart1.Legends[0].Docking = Docking.Bottom;

                eco.Name = Convert.ToString(row.get_Value(tableEcosum.FindField("Eco_Code")));
                decimal textureRank = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(row.get_Value(tableEcosum.FindField("mean_TEXTURERANK")))));
                DataPoint point1 = new DataPoint(1, Convert.ToString(textureRank));
                eco.Points.Add(point1);

                this.chart1.Series.Add(eco);
                this.chart1.Series[0].Points[0].AxisLabel = "AVG USDA Texture";

                eco = null;

                theApr.Add(Convert.ToString(textureRank));

                this.dataGridView1.Columns[i + 1].Name = System.Convert.ToString(((row.get_Value(tableEcosum.FindField("Eco_Code"))) + " - " + (row.get_Value(tableEcosum.FindField("First_Eco_name"))) + " - (" + (row.get_Value(tableEcosum.FindField("RegionsList"))) + ")"));
                i++;
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                string ecoCode = Convert.ToString(row.get_Value(tableEcosum.FindField("eco_code")));
                string whereClause = "RootEco = '" + QuoteValue(Globalvar.GEco_code) + "' and eco_code = '" + QuoteValue(ecoCode) + "' ORDER BY eco_code ASC";
                queryFilter.WhereClause = whereClause;
                findRecords = tableMatrix.Search(queryFilter, true);
                row = null;
                IRow rowValue = findRecords.NextRow();
                // TX_SCORE as a truncated whole percent. For example, 0.449 gives 44.
                decimal MeasureScore = decimal.Truncate((decimal)Convert.ToSingle(Convert.ToString(rowValue.get_Value(tableMatrix.FindField("TX_SCORE")))) * 100);
                thePercentage.Add(Convert.ToString(MeasureScore));

            }
            this.dataGridView1.Columns[0].Name = " ";
            this.dataGridView1.Columns[1].Frozen = true;
            this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.Tan;
            this.dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            var matchRow = new List<string> { "% match" };
            matchRow.AddRange(thePercentage.ToArray());
            this.dataGridView1.Rows.Add(matchRow.ToArray());

            // Two rows: % match, and the average texture rank taken from theApr in column order.
            var textureRow = new List<string> { "Average Texture Rank" };
            textureRow.AddRange(theApr.ToArray());
            this.dataGridView1.Rows.Add(textureRow.ToArray());

            // reset the chart to the new values just set
            this.chart1.ResetAutoValues();

            this.chart1.Update();
        }

        /// <summary>
        /// The designer creates the Refresh button hidden. Its handler rebuilds the temperature
        /// view.
        /// </summary>
        public void button1_Click_1(object sender, EventArgs e)
        {
            ShowTemp();
            
        }

        private void ResultsView_Load(object sender, EventArgs e)
        {
           
        }

        private void ResultsView_VisibilityChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to VisibleChanged, so both showing and hiding the control rebuild the temperature
        /// view and drop whichever view was chosen before.
        /// </summary>
        private void ResultsView_DockVisibilityChanged(object sender, EventArgs e)
        {
            
            ShowTemp();
        }

        /// <summary>
        /// Clears the active ArcMap tool, finds this add-in's dockable window by its add-in ID,
        /// hides it with Show(false), then rebuilds the temperature view.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            ArcMap.Application.CurrentTool = null;

            IDockableWindow pDockWin = null;
            ESRI.ArcGIS.esriSystem.UID windowID = new ESRI.ArcGIS.esriSystem.UIDClass();
            windowID.Value = ENASGIPS.ThisAddIn.IDs.ResultsView; //dockable window add-in id

            //Get the dockable window
            pDockWin = ArcMap.DockableWindowManager.GetDockableWindow(windowID);
            pDockWin = null;
            pDockWin = ArcMap.DockableWindowManager.GetDockableWindow(windowID);
            // If the window manager has no window for that ID, the method returns before hiding
            // anything or rebuilding the view.
            if (pDockWin == null)
                return;
            pDockWin.Show(false);

            ShowTemp();
        }

    }
}
