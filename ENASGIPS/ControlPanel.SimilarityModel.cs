/*
 * Runs the ecoregion similarity model behind the control panel's two paired tabs: one weighs all
 * five factors equally, and the other weighs only the factors the user ticks. The user first
 * selects a single root ecoregion on the map, which stores its code in Globalvar.GEco_code and
 * turns on the run buttons. RunSimilarityModel then scores that root's rows in TableMatrix against
 * the threshold and an optional continent filter, lists the matches in a grid and limits
 * EcoSimilarityLayer to them. Paired checkboxes and the threshold combos copy their values to each
 * other, so both tabs show the same state. The same class also writes an HTML query report with a
 * JPEG of the map, and holds crop-name-to-field tables for each region.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using System.IO;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Display;
using System.Diagnostics;


namespace ENASGIPS
{
    public partial class ControlPanel : UserControl
    {
        /// <summary>
        /// Hands off to the shared clear handler, so the button on either tab resets both tabs
        /// identically.
        /// </summary>
        private void ClearModelResultsWOE_Click(object sender, EventArgs e)
        {
            ClearModelResults_Click(sender, e);
        }
        /// <summary>
        /// Returns both tabs to their state before a root is chosen. It clears the grids, labels,
        /// layer toggles, buttons and map selection, but leaves the Globalvar values from the last
        /// run in place.
        /// </summary>
        private void ClearModelResults_Click(object sender, EventArgs e)
        {
            RootEcoregion.Text = "Use Select Tool to Choose Root Ecoregion";
            RootEcoregionWOE.Text = "Use Select Tool to Choose Root Ecoregion";
            dataGridViewSelected.Rows.Clear();
            dataGridViewSelected.ColumnHeadersVisible = false;
            dataGridViewSelected.RowHeadersVisible = false;
            // A single column lets the placeholder row stand alone; RunSimilarityModel sets the
            // count back to three on the next run.
            dataGridViewSelected.ColumnCount = 1;
            dataGridViewSelected.Rows.Add("<<< no matching Ecoregions >>>");

            dataGridViewSelectedWOE.Rows.Clear();
            dataGridViewSelectedWOE.ColumnHeadersVisible = false;
            dataGridViewSelectedWOE.RowHeadersVisible = false;
            dataGridViewSelectedWOE.ColumnCount = 1;
            dataGridViewSelectedWOE.Rows.Add("<<< no matching Ecoregions >>>");
            // If the box was checked, unchecking it fires its CheckedChanged handler, which hides
            // EcoSimilarityLayer and unchecks the other tab's box in turn; the next line then
            // finds that box already unchecked.
            ShowEcoregionLayer.Checked = false;
            ShowEcoregionLayerWOE.Checked = false;

            //Disable all buttons
            btnRunSimilarityModelH.Enabled = false;
            ShowResults.Enabled = false;
            GenerateHTMLReport.Enabled = false;
            ClearModelResults.Enabled = false;

            btnRunSimilarityModelWOE.Enabled = false;
            ShowResultsWOE.Enabled = false;
            GenerateHTMLReportWOE.Enabled = false;
            ClearModelResultsWOE.Enabled = false;

            // The slope classes are only reset here; nothing else in this file reads them.
            SlopeClass1.Checked = false;
            SlopeClass2.Checked = false;
            SlopeClass3.Checked = false;
            SlopeClass4.Checked = false;
            SlopeClass5.Checked = false;


            IActiveView pActiveView = mxDoc.ActiveView;
            // Clearing the layer's selection means the next root selection starts from an empty
            // set instead of adding to the old one.
            IFeatureSelection _pFSelect = (IFeatureSelection)EcoregionLayer;
            _pFSelect.Clear();
            pActiveView.Refresh();
        }

        /// <summary>
        /// Both tabs share one selection routine, so the root label and the buttons stay the same
        /// on both.
        /// </summary>
        public void SelectRootEcoregionHolistic_Click(object sender, EventArgs e)
        {

            SelectRootEcoregionWOE_Click(sender, e);
        }
        /// <summary>
        /// Takes the root ecoregion from the current map selection on EcoregionLayer. Only a
        /// selection of exactly one feature is accepted; zero or several features show a message
        /// and leave GEco_code as it was.
        /// </summary>
        public void SelectRootEcoregionWOE_Click(object sender, EventArgs e)
        {

            //Swtich to tab 1
            tabPage1_Click(null, null);
            RootEcoregion.Enabled = true;
            RootEcoregionWOE.Enabled = true;

            // This threshold is provisional, because RunSimilarityModel reads its own tab's combo
            // again before it queries.
            Globalvar.Threshold = ModelThresholdComboWOE.Text;



            IFeatureSelection _pFSelect = (IFeatureSelection)EcoregionLayer;
            ISelectionSet pSelSet = _pFSelect.SelectionSet;

            int iEco_name_fld = EcoregionLayer.FeatureClass.FindField("ECO_NAME"); //Available in native table
            int iEco_code_fld = EcoregionLayer.FeatureClass.FindField("ECO_CODE"); //Available in native table

            ICursor pCursor = null;
            // The cursor is opened before the count is checked; pRow is null when nothing is
            // selected, but it is read only in the branch for exactly one feature.
            pSelSet.Search(null, false, out pCursor);
            IRow pRow = null;
            pRow = pCursor.NextRow();


            int NumSelected = pSelSet.Count;
            // The count comes from the selection set rather than the cursor, so the branch depends
            // on how many features are selected, not on which row came first.
            if (NumSelected == 0)
            {
                MessageBox.Show("No ecoregion selected. Select only 1 ecoregion to serve as the root ecoregion.");
                RootEcoregion.Enabled = false;
            }
            else
            {
                if (pSelSet.Count > 1)
                {
                    MessageBox.Show("More than 1 ecoregion selected. Select only 1 ecoregion to serve as the root ecoregion.");
                    RootEcoregion.Enabled = false;

                }
                else
                {

                    //Populate the ECO_CODE from the shape file

                    RootEcoregion.Text = pRow.get_Value(iEco_code_fld).ToString() + " - " + pRow.get_Value(iEco_name_fld).ToString();
                    RootEcoregionWOE.Text = pRow.get_Value(iEco_code_fld).ToString() + " - " + pRow.get_Value(iEco_name_fld).ToString();

                    // GEco_code is the only link from this selection to RunSimilarityModel, which
                    // filters TableMatrix on RootEco with it.
                    Globalvar.GEco_code = pRow.get_Value(iEco_code_fld).ToString();

                    //Make a query 

                    IQueryFilter filter = new QueryFilterClass();
                    // Doubling single quotes keeps a code that contains an apostrophe a valid SQL
                    // literal; O'X becomes 'O''X'.
                    filter.WhereClause = "ECO_CODE = '" + Globalvar.GEco_code.Replace("'", "''") + "'";
                    // A recycling cursor is enough because only the first row is read, and its
                    // values are used before the cursor advances.
                    ICursor pCursorRegions = TableRegionsList.Search(filter, true);



                    IRow pRowRegions = null;
                    // Only the first matching row of TableRegionsList supplies the regions list
                    // shown in brackets after the name.
                    pRowRegions = pCursorRegions.NextRow();

                    //Puts the regions list into the root ecoregion box and allow the selection to proceed
                    RootEcoregion.Text += " (" + Convert.ToString(pRowRegions.get_Value(TableRegionsList.FindField("RegionsList"))) + ")";
                    RootEcoregionWOE.Text += " (" + Convert.ToString(pRowRegions.get_Value(TableRegionsList.FindField("RegionsList"))) + ")";
                }
            }

            // Clearing becomes available, and running only with exactly one root selected, while
            // results and report stay off until a model is run again.
            btnRunSimilarityModelH.Enabled = NumSelected == 1;
            // Results and report require a completed run, so a new root disables them until the
            // model runs again.
            ShowResults.Enabled = false;
            GenerateHTMLReport.Enabled = false;
            // Clear stays available even after a failed selection, so the user can reset the
            // labels and selection.
            ClearModelResults.Enabled = true;


            // The second tab follows the same rule: it can run only when exactly one root is
            // selected.
            btnRunSimilarityModelWOE.Enabled = NumSelected == 1;
            ShowResultsWOE.Enabled = false;
            GenerateHTMLReportWOE.Enabled = false;
            ClearModelResultsWOE.Enabled = true;
        }

        /// <summary>
        /// Returns a new table on each call that maps crop display names to the Canadian crop-area
        /// field names, so a caller can change it without affecting later calls. Hashtable.Add
        /// throws on a duplicate key, so every key must be unique, but values may repeat.
        /// </summary>
        private static Hashtable GetHashtableCA()
        {
            Hashtable SpecCropAffectAreaHash = new Hashtable();

            SpecCropAffectAreaHash.Add("Alfalfa", "ALFALFA");
            SpecCropAffectAreaHash.Add("Buckwheat", "BUCWHT");
            SpecCropAffectAreaHash.Add("Canola_Mustard", "CANMUST");
            SpecCropAffectAreaHash.Add("Corn_Grain", "CORNGR");
            SpecCropAffectAreaHash.Add("Corn_Silage", "CORNSLG");
            SpecCropAffectAreaHash.Add("ChristmasTrees", "XMSTREEint");
            SpecCropAffectAreaHash.Add("Flaxseed", "FLAXSD");
            SpecCropAffectAreaHash.Add("Forage", "FORAGEint");
            SpecCropAffectAreaHash.Add("Grains_Cereals", "GRNCRL");
            SpecCropAffectAreaHash.Add("Grains_Total", "GRNTOT");
            SpecCropAffectAreaHash.Add("MapleTrees", "MAPLET");
            SpecCropAffectAreaHash.Add("Mushrooms", "MUSHRM");
            SpecCropAffectAreaHash.Add("TameHay_Fodder", "OHAYFD");
            SpecCropAffectAreaHash.Add("OilSeeds", "OILSD");
            SpecCropAffectAreaHash.Add("OtherFieldCrips", "OTHFLD");
            // This key and the one above map to the same field, which Hashtable allows because
            // only keys must be unique.
            SpecCropAffectAreaHash.Add("OtherFieldCrops", "OTHFLD");
            SpecCropAffectAreaHash.Add("Potatoes", "POTATS");
            SpecCropAffectAreaHash.Add("Pulses_Legumes", "PULSES");
            SpecCropAffectAreaHash.Add("Soybeans", "SOYBNS");
            SpecCropAffectAreaHash.Add("SugarBeets", "SUGARB");
            SpecCropAffectAreaHash.Add("TreeNursery", "TNURSRY");
            SpecCropAffectAreaHash.Add("Tobacco", "TOBACO");
            SpecCropAffectAreaHash.Add("HayFieldCrops", "TOFDCP");
            SpecCropAffectAreaHash.Add("Vegetables", "TOTVEG");
            SpecCropAffectAreaHash.Add("GreenhouseArea", "UNGLAS");
            SpecCropAffectAreaHash.Add("FallRye_WinterWheat", "WHTRYE");
            SpecCropAffectAreaHash.Add("SpringWheat", "WHTSPG");
            SpecCropAffectAreaHash.Add("Berries", "FRTBRY");
            SpecCropAffectAreaHash.Add("Grapes", "FRTGRP");
            SpecCropAffectAreaHash.Add("TreeFruit", "FRTTREE");
            SpecCropAffectAreaHash.Add("Wheat", "C_Wheat?");            
            return SpecCropAffectAreaHash;

        }

        /// <summary>
        /// Crop display names mapped to the field names of the US crop-area data; each call builds
        /// a new table.
        /// </summary>
        private static Hashtable GetHashtableUS()
        {

            Hashtable SpecCropAffectAreaHash = new Hashtable();

            SpecCropAffectAreaHash.Add("Alfalfa", "ALFALFA_HA");
            SpecCropAffectAreaHash.Add("Apples", "APPLES");
            SpecCropAffectAreaHash.Add("Apricots", "APRICOTS");
            SpecCropAffectAreaHash.Add("Avocados", "AVOCADOS");
            SpecCropAffectAreaHash.Add("Barley", "BARLEY_GRA");
            SpecCropAffectAreaHash.Add("Beans_Dry", "BEANS_DRY");
            SpecCropAffectAreaHash.Add("Beans_Snap", "BEANS_SNAP");
            SpecCropAffectAreaHash.Add("Blueberries", "BLUEBERRIE");
            SpecCropAffectAreaHash.Add("Canola", "CANOLA");
            SpecCropAffectAreaHash.Add("CherriesTart", "CHERRIES_T");
            SpecCropAffectAreaHash.Add("CherriesSweet", "CHERRIES_S");
            SpecCropAffectAreaHash.Add("Citrus", "CITRUS");
            SpecCropAffectAreaHash.Add("Corn_Grain", "CORN_GRAIN");
            SpecCropAffectAreaHash.Add("Corn_Silage", "CORN_SILAG");
            SpecCropAffectAreaHash.Add("Dates", "DATES");
            SpecCropAffectAreaHash.Add("Figs", "FIGS");
            SpecCropAffectAreaHash.Add("Grapes", "GRAPES");
            SpecCropAffectAreaHash.Add("Hay", "HAY");
            SpecCropAffectAreaHash.Add("Kiwi", "KIWI");
            SpecCropAffectAreaHash.Add("Lima Beans", "LIMA_DRY");
            SpecCropAffectAreaHash.Add("Nectarines", "NECTARINES");
            SpecCropAffectAreaHash.Add("Oats", "OATS_GRAIN");
            SpecCropAffectAreaHash.Add("Olives", "OLIVES");
            SpecCropAffectAreaHash.Add("Peaches", "PEACHES");
            SpecCropAffectAreaHash.Add("Peanuts", "PEANUTS");
            SpecCropAffectAreaHash.Add("Pears", "PEARS");
            SpecCropAffectAreaHash.Add("Plums", "PLUMS");
            SpecCropAffectAreaHash.Add("Pomegranates", "POMEGRANAT");
            SpecCropAffectAreaHash.Add("Potatoes", "POTATOES");
            SpecCropAffectAreaHash.Add("Raspberries", "RASPBERRIE");
            SpecCropAffectAreaHash.Add("Rye", "RYE_GRAIN");
            SpecCropAffectAreaHash.Add("Sod", "SOD");
            SpecCropAffectAreaHash.Add("Sorghum_Grain", "SORGHUM_GR");
            SpecCropAffectAreaHash.Add("Sorghum_Silage", "SORGHUM_SI");
            SpecCropAffectAreaHash.Add("Soybeans", "SOYBEANS");
            SpecCropAffectAreaHash.Add("Strawberries", "STRAWBERRI");
            SpecCropAffectAreaHash.Add("SugarbeetsSeed", "SUGARBEETS");
            SpecCropAffectAreaHash.Add("SugarbeetsSugar", "SUGARBEE_1");
            SpecCropAffectAreaHash.Add("Sunflower", "SUNFLOWER");
            SpecCropAffectAreaHash.Add("Tobacco", "TOBACCO");
            SpecCropAffectAreaHash.Add("Vegetables", "VEGETABLES");
            SpecCropAffectAreaHash.Add("Wheat_Grain", "WHEAT_GRAI");

            return SpecCropAffectAreaHash;
        }

        /// <summary>
        /// Uses the same keys as GetHashtableUS, but several values differ. For example,
        /// Blueberries maps to BLUEBERRIES here and to BLUEBERRIE there, so each table matches only
        /// its own data's field names.
        /// </summary>
        private static Hashtable GetHashtableUSDENSE()
        {

            Hashtable SpecCropAffectAreaHash = new Hashtable();

            SpecCropAffectAreaHash.Add("Alfalfa", "ALFALFA");
            SpecCropAffectAreaHash.Add("Apples", "APPLES");
            SpecCropAffectAreaHash.Add("Apricots", "APRICOTS");
            SpecCropAffectAreaHash.Add("Avocados", "AVACADOS");
            SpecCropAffectAreaHash.Add("Barley", "BARLEY_GRA");
            SpecCropAffectAreaHash.Add("Beans_Dry", "BEANS_DRY");
            SpecCropAffectAreaHash.Add("Beans_Snap", "BEANS_SNAP");
            SpecCropAffectAreaHash.Add("Blueberries", "BLUEBERRIES");
            SpecCropAffectAreaHash.Add("Canola", "CANOLA");
            SpecCropAffectAreaHash.Add("CherriesTart", "CHERRIES_T");
            SpecCropAffectAreaHash.Add("CherriesSweet", "CHERRIES_S");
            SpecCropAffectAreaHash.Add("Citrus", "CITRUS");
            SpecCropAffectAreaHash.Add("Corn_Grain", "CORN_GRAIN");
            SpecCropAffectAreaHash.Add("Corn_Silage", "CORN_SILAG");
            SpecCropAffectAreaHash.Add("Dates", "DATES");
            SpecCropAffectAreaHash.Add("Figs", "FIGS");
            SpecCropAffectAreaHash.Add("Grapes", "GRAPES");
            SpecCropAffectAreaHash.Add("Hay", "HAY");
            SpecCropAffectAreaHash.Add("Kiwi", "KIWI");
            SpecCropAffectAreaHash.Add("Lima Beans", "LIMA_DRY");
            SpecCropAffectAreaHash.Add("Nectarines", "NECTARINES");
            SpecCropAffectAreaHash.Add("Oats", "OATS_GRAIN");
            SpecCropAffectAreaHash.Add("Olives", "OLIVES");
            SpecCropAffectAreaHash.Add("Peaches", "PEACHES");
            SpecCropAffectAreaHash.Add("Peanuts", "PEANUTS");
            SpecCropAffectAreaHash.Add("Pears", "PEARS");
            SpecCropAffectAreaHash.Add("Plums", "PLUMS");
            SpecCropAffectAreaHash.Add("Pomegranates", "POMEGRANATE");
            SpecCropAffectAreaHash.Add("Potatoes", "POTATOES");
            SpecCropAffectAreaHash.Add("Raspberries", "RASPBERRIES");
            SpecCropAffectAreaHash.Add("Rye", "RYE_GRAIN");
            SpecCropAffectAreaHash.Add("Sod", "SOD");
            SpecCropAffectAreaHash.Add("Sorghum_Grain", "SORGHAM_GR");
            SpecCropAffectAreaHash.Add("Sorghum_Silage", "SORGHUM_SI");
            SpecCropAffectAreaHash.Add("Soybeans", "SOYBEANS");
            SpecCropAffectAreaHash.Add("Strawberries", "STRAWBERRIES");
            SpecCropAffectAreaHash.Add("SugarbeetsSeed", "SUGARBEETS");
            SpecCropAffectAreaHash.Add("SugarbeetsSugar", "SUGARBEE_1");
            SpecCropAffectAreaHash.Add("Sunflower", "SUNFLOWER");
            SpecCropAffectAreaHash.Add("Tobacco", "TOBACCO");
            SpecCropAffectAreaHash.Add("Vegetables", "VEGETABLES");
            SpecCropAffectAreaHash.Add("Wheat_Grain", "WHEAT_GRAIN");

            return SpecCropAffectAreaHash;
        }




        /// <summary>
        /// Crop display names mapped to the EU crop-area field names; each call builds a new table.
        /// </summary>
        private static Hashtable GetHashtableEU()
        {
            Hashtable SpecCropAffectAreaHash = new Hashtable();


            SpecCropAffectAreaHash.Add("Barley", "BARL");
            SpecCropAffectAreaHash.Add("Citrus", "CITR");
            SpecCropAffectAreaHash.Add("DurhamWheat", "DWHE");
            SpecCropAffectAreaHash.Add("Fibre_Oleaginous", "LTEXT");
            SpecCropAffectAreaHash.Add("Floriculture", "FLOW");
            SpecCropAffectAreaHash.Add("Fruits_Berries", "LFRUI");
            SpecCropAffectAreaHash.Add("Maize", "LMAIZ");
            SpecCropAffectAreaHash.Add("Oats", "OATS");
            SpecCropAffectAreaHash.Add("Olives", "LOLIV");
            SpecCropAffectAreaHash.Add("Vegetables_Other", "OVEG");
            SpecCropAffectAreaHash.Add("OtherCereals", "OCER");
            SpecCropAffectAreaHash.Add("PermenantGrassGrazing", "GRAS");
            SpecCropAffectAreaHash.Add("Potatoes", "POTA");
            SpecCropAffectAreaHash.Add("Pulses", "PULS");
            SpecCropAffectAreaHash.Add("Rape_TurnipRape", "LRAPE");
            SpecCropAffectAreaHash.Add("Rice", "PARI");
            SpecCropAffectAreaHash.Add("Rye", "RYEM");
            SpecCropAffectAreaHash.Add("Soya", "SOYA");
            SpecCropAffectAreaHash.Add("Sugarbeets", "SUGB");
            SpecCropAffectAreaHash.Add("Sunflower", "SUNF");
            SpecCropAffectAreaHash.Add("Tobacco", "TOBA");
            SpecCropAffectAreaHash.Add("Tomatoes_Vegetables", "TOMA");
            SpecCropAffectAreaHash.Add("TreeNursery", "NURS");
            SpecCropAffectAreaHash.Add("Vineyards", "LTWIN");
            SpecCropAffectAreaHash.Add("WheatCommon", "SWHE");
            return SpecCropAffectAreaHash;
        }

        /// <summary>
        /// Identical to GetHashtableEU except that Maize maps to LMAIZE instead of LMAIZ, so the
        /// two tables cannot be swapped.
        /// </summary>
        private static Hashtable GetHashtableEUDENSE()
        {
            Hashtable SpecCropAffectAreaHash = new Hashtable();


            SpecCropAffectAreaHash.Add("Barley", "BARL");
            SpecCropAffectAreaHash.Add("Citrus", "CITR");
            SpecCropAffectAreaHash.Add("DurhamWheat", "DWHE");
            SpecCropAffectAreaHash.Add("Fibre_Oleaginous", "LTEXT");
            SpecCropAffectAreaHash.Add("Floriculture", "FLOW");
            SpecCropAffectAreaHash.Add("Fruits_Berries", "LFRUI");
            SpecCropAffectAreaHash.Add("Maize", "LMAIZE");
            SpecCropAffectAreaHash.Add("Oats", "OATS");
            SpecCropAffectAreaHash.Add("Olives", "LOLIV");
            SpecCropAffectAreaHash.Add("Vegetables_Other", "OVEG");
            SpecCropAffectAreaHash.Add("OtherCereals", "OCER");
            SpecCropAffectAreaHash.Add("PermenantGrassGrazing", "GRAS");
            SpecCropAffectAreaHash.Add("Potatoes", "POTA");
            SpecCropAffectAreaHash.Add("Pulses", "PULS");
            SpecCropAffectAreaHash.Add("Rape_TurnipRape", "LRAPE");
            SpecCropAffectAreaHash.Add("Rice", "PARI");
            SpecCropAffectAreaHash.Add("Rye", "RYEM");
            SpecCropAffectAreaHash.Add("Soya", "SOYA");
            SpecCropAffectAreaHash.Add("Sugarbeets", "SUGB");
            SpecCropAffectAreaHash.Add("Sunflower", "SUNF");
            SpecCropAffectAreaHash.Add("Tobacco", "TOBA");
            SpecCropAffectAreaHash.Add("Tomatoes_Vegetables", "TOMA");
            SpecCropAffectAreaHash.Add("TreeNursery", "NURS");
            SpecCropAffectAreaHash.Add("Vineyards", "LTWIN");
            SpecCropAffectAreaHash.Add("WheatCommon", "SWHE");
            return SpecCropAffectAreaHash;
        }





        /// <summary>
        /// Writes an HTML page listing the SQL queries of the ticked countries beside a JPEG of the
        /// current map. Both files go into a Documents folder next to the map document, and the
        /// page is then opened in Internet Explorer.
        /// </summary>
        private void GenerateQueryReport_Click(object sender, EventArgs e)
        {
            ITemplates templates = ArcMap.Application.Templates;
            // The last entry in the template list is taken as the path of the open map document.
            MXDPath = templates[templates.Count - 1];
            // For C:\Maps\Site.mxd, the last backslash is at index 7, and Remove(7) leaves
            // C:\Maps, so the report becomes C:\Maps\Documents\QueryReport.htm.
            int Lastindex = MXDPath.LastIndexOf("\\");
            MXDRootPath = MXDPath.Remove(Lastindex);

            //Related 
            string OutputHTMLName = MXDRootPath + "\\Documents\\QueryReport.htm";

            //Output the map to JPEG here
            IActiveView activeView = mxDoc.ActiveView;
            // The JPEG is written into the same folder as the HTML, because the page refers to it
            // by the relative name QueryMap.jpg.
            string outputJPEGfile = MXDRootPath + "\\Documents\\QueryMap.jpg";
            // The path ends in .jpg, so the export guard passes; the bool result is not checked.
            CreateJPEGFromActiveView(activeView, outputJPEGfile);

            //Related to html text
            string HTMLSTRING = "<html><head><style>body{font-family: 'Trebuchet MS', Helvetica, sans-serif}; table, td, th {border: 1px solid black;; padding: 8; size: 5}</style></head>";
            HTMLSTRING = HTMLSTRING + "<body><table>";
            HTMLSTRING = HTMLSTRING + "<tr><td colspan = '2'><h1 align='center'>SITE SELECTION QUERY REPORT</h1></td></tr>";
            // The report shell and heading are the same every time; only the query rows added
            // below vary.
            HTMLSTRING = HTMLSTRING + "<tr><td colspan = '2'><h3 align='center'>This map was generated by ENASGIPS, and shows areas that meet the defined criterial listed below</h3></td></tr>";

            // Only the queries whose country box is checked appear in the report, each on its own
            // row, HTML-encoded so a < or a quote in the query shows as written.
            if (checkBoxQueryCanada.Checked == true)
            {
                HTMLSTRING = HTMLSTRING + "<tr><td align='right'>The query for Canada: </td><td>";
                HTMLSTRING = HTMLSTRING + System.Net.WebUtility.HtmlEncode(textBoxSQLCA.Text) + "</td></tr>";
            }
            if (checkBoxQueryUSA.Checked == true)
            {
                HTMLSTRING = HTMLSTRING + "<tr><td  align='right'>The query for USA: </td><td>";
                HTMLSTRING = HTMLSTRING + System.Net.WebUtility.HtmlEncode(textBoxSQLUS.Text) + "</td></tr>";
            }
            if (checkBoxQueryEU.Checked == true)
            {
                HTMLSTRING = HTMLSTRING + "<tr><td align='right'>The query for EU: </td><td>";
                HTMLSTRING = HTMLSTRING + System.Net.WebUtility.HtmlEncode(textBoxSQLEU.Text) + "</td></tr>";
            }

            // The relative src works only because the image and the page share a folder.
            HTMLSTRING = HTMLSTRING + "<tr><td colspan='2'><div><img style='border: 8px solid #808080 ;' align='center' width = '800px'  src='QueryMap.jpg' ></div></td></tr>";

            HTMLSTRING = HTMLSTRING + "</table></body></html>";
            //Write HTML File
            if (System.IO.File.Exists(OutputHTMLName))
            {
                // Deleting first means the append-mode writer below effectively overwrites the
                // file instead of adding to an old report.
                System.IO.File.Delete(OutputHTMLName); //always delete the file. This is a small file so we are ok
            }
            // Append mode is harmless here, because the file was just removed.
            using (StreamWriter sw = new StreamWriter(OutputHTMLName, true))
            {
                sw.WriteLine(HTMLSTRING);
            }


            //LAUNCH InternetExplorer
            if (System.IO.File.Exists(OutputHTMLName))
            {
                // The path is wrapped in quotes so that a folder name with spaces reaches the
                // browser as one argument.
                Process proc = new Process();
                proc.StartInfo.FileName = "iexplore.exe";

                proc.StartInfo.Arguments = "\"" + OutputHTMLName + "\"";
                proc.Start();

            }
            else
                MessageBox.Show("The Report.html does not exist. Try generating it first");
        }

        /// <summary>
        /// Renders the active view to a JPEG at 96 dpi, with the pixel size of the view's export
        /// frame. It returns false and writes nothing when the view is null or the path does not
        /// end in lowercase .jpg; a path ending in .JPG is also refused.
        /// </summary>
        public bool CreateJPEGFromActiveView(IActiveView activeView, String pathFileName)
        {
            if (null != activeView && pathFileName.EndsWith(".jpg"))
            {
                IExport export = new ExportJPEGClass();
                export.ExportFileName = pathFileName;
                export.Resolution = 96;

                // Output image size is the size of the exportFrame rectangle 
                tagRECT exportRECT = activeView.ExportFrame;
                IEnvelope pixelBoundsEnv = new EnvelopeClass();
                // The pixel bounds copy the view's export frame, so an 800×600 frame gives an
                // 800×600 image.
                pixelBoundsEnv.PutCoords(exportRECT.left, exportRECT.top, exportRECT.right, exportRECT.bottom);
                export.PixelBounds = pixelBoundsEnv;
                // StartExporting returns the device context that Output draws into;
                // FinishExporting writes the file and Cleanup releases the exporter, so the calls
                // must follow this order.
                int hDC = export.StartExporting();

                // The two nulls pass no pixel-bounds override and no cancel tracker, so the whole
                // frame is drawn without interruption.
                activeView.Output(hDC, (int)export.Resolution, ref exportRECT, null, null);
                export.FinishExporting();
                export.Cleanup();
                return true;
            }
            return false;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The checkbox on this tab toggles map layer 6, chosen by its position, so it depends on
        /// the layer order in the map. It mirrors the other tab's checkbox, which toggles
        /// EcoSimilarityLayer. Setting Checked to the value it already has raises no event, so the
        /// pair does not loop. Checking this box shows both layers, and each handler refreshes the
        /// view.
        /// </summary>
        private void ShowEcoregionLayerWOE_CheckedChanged(object sender, EventArgs e)
        {
            IActiveView pActiveView = mxDoc.ActiveView;
            IMap pMap = pActiveView.FocusMap;
            // The index counts from the top of the map's layer list, so adding or reordering
            // layers changes which layer this toggles.
            ILayer pLayer = pMap.get_Layer(6);

            if (ShowEcoregionLayerWOE.Checked)
            {
                pLayer.Visible = true;
                ShowEcoregionLayer.Checked = true;
            }
            else
            {
                pLayer.Visible = false;
                ShowEcoregionLayer.Checked = false;
            }
            pActiveView.Refresh();
        }
        /// <summary>
        /// Toggles EcoSimilarityLayer, which RunSimilarityModel filters to the matches, and mirrors
        /// the state to the other tab's checkbox, whose handler toggles layer 6.
        /// </summary>
        private void ShowEcoregionLayer_CheckedChanged(object sender, EventArgs e)
        {

            if (ShowEcoregionLayer.Checked)
            {
                EcoSimilarityLayer.Visible = true;
                ShowEcoregionLayerWOE.Checked = true;
            }
            else
            {
                EcoSimilarityLayer.Visible = false;
                ShowEcoregionLayerWOE.Checked = false;
            }

            IActiveView pActiveView = mxDoc.ActiveView;
            pActiveView.Refresh();
        }

        private void ckListCropsUS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copying the text to the other combo keeps both tabs on one threshold; RunSimilarityModel
        /// reads the combo of the tab that runs.
        /// </summary>
        private void ModelThresholdCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Globalvar.Threshold = ModelThresholdCombo.Text;
            ModelThresholdComboWOE.Text = Globalvar.Threshold;
        }

        /// <summary>
        /// Keeps the two opposite-continent boxes in step. Unchecking clears the target continent,
        /// although RunSimilarityModel recalculates it on each run anyway.
        /// </summary>
        private void chkboxOppositeContinentWOE_CheckedChanged(object sender, EventArgs e)
        {
            if (chkboxOppositeContinentWOE.Checked)
            {
                chkboxOppositeContinent.Checked = true;
            }
            else
            {
                chkboxOppositeContinent.Checked = false;
                Globalvar.GtargetContinent = "";
            }


        }

        /// <summary>
        /// The mirror of the handler above; setting the other box to its current value raises no
        /// further event.
        /// </summary>
        private void chkboxOppositeContinent_CheckedChanged(object sender, EventArgs e)
        {
            if (chkboxOppositeContinent.Checked)
            {
                chkboxOppositeContinentWOE.Checked = true;
            }
            else
            {
                chkboxOppositeContinentWOE.Checked = false;
                Globalvar.GtargetContinent = "";
            }
        }

        private void btnRunSimilarityModelH_Click(object sender, EventArgs e)
        {
            // The holistic model weighs the five factors alike.
            Globalvar.SimilarityMode = "2020202020";
            // RunSimilarityModel treats this exact string as the signal to filter on SIMSCORE in
            // SQL instead of computing the weighted score.
            RunSimilarityModel(ModelThresholdCombo, chkboxOppositeContinent, dataGridViewSelected, ShowResults, GenerateHTMLReport);
        }

        /// <summary>
        /// Weighs only the factors ticked in SIMGroup, alike: two digits a factor in the order
        /// temperature, precipitation, organic carbon, pH, texture, "99" for one factor alone
        /// (its full weight in two digits) and "00" for an unticked one.
        /// </summary>
        private void btnRunSimilarityModelWOE_Click(object sender, EventArgs e)
        {
            // This order must match scoreFields in WeightedScore, because the position of each
            // weight pair picks its score field.
            CheckBox[] factors = { UseTemperatureSim, UsePrecipitationSim, useOrganicCarbonSIM, usepHSIM, useTextureRankSIM };
            int ticked = factors.Count(f => f.Checked);
            // Equal shares as two digits: two ticked give 100/2 = "50", three give "33", four give
            // "25" and five give "20". One factor gets "99" because 100 needs three digits. With
            // none ticked every pair is "00", all scores are 0 and nothing clears the threshold.
            string weight = ticked == 1 ? "99" : (ticked == 0 ? 0 : 100 / ticked).ToString("00");
            // With all five boxes ticked this builds "2020202020", so the run takes the same SQL
            // path as the holistic model.
            Globalvar.SimilarityMode = string.Concat(factors.Select(f => f.Checked ? weight : "00"));
            // The second tab's controls are passed in, so the results appear on its own grid and
            // buttons.
            RunSimilarityModel(ModelThresholdComboWOE, chkboxOppositeContinentWOE, dataGridViewSelectedWOE, ShowResultsWOE, GenerateHTMLReportWOE);
        }

        /// <summary>
        /// Finds the ecoregions similar to the root (Globalvar.GEco_code): the matrix rows of the
        /// root whose score, weighted by Globalvar.SimilarityMode, is above the threshold (the
        /// holistic model reads SIMSCORE itself), on the other continent than the root's when
        /// oppositeContinent is ticked. It sets MatchingEcoRegions, lists the matches in the
        /// grid and shows them on EcoSimilarityLayer.
        /// </summary>
        private void RunSimilarityModel(ComboBox thresholdCombo, CheckBox oppositeContinent, DataGridView grid, System.Windows.Forms.Button showResults, System.Windows.Forms.Button generateReport)
        {
            // The combo holds the digits after the decimal point: "75" becomes 0.75 and then 75,
            // and "7" becomes 0.7 and then 70, which is the 0 to 100 scale of WeightedScore. The
            // invariant culture ensures that "." is read as the decimal point in any locale.
            Globalvar.Threshold = thresholdCombo.Text;
            // Concatenating with "" turns a null code into an empty string, and the quotes are
            // doubled for the SQL literals below.
            String EcoCodeSql = ("" + Globalvar.GEco_code).Replace("'", "''");
            decimal threshold = Convert.ToDecimal("0." + Globalvar.Threshold, System.Globalization.CultureInfo.InvariantCulture) * 100;

            // The continent is reset on every run so that a target from an earlier run with the
            // box ticked cannot filter this one.
            Globalvar.GtargetContinent = "";
            if (oppositeContinent.Checked)
            {
                IQueryFilter continentFilter = new QueryFilterClass();
                continentFilter.WhereClause = "ECO_CODE = '" + EcoCodeSql + "'";
                // The root's continent comes from its first row in TableEcoSum; if no row is
                // found, the continent is empty.
                IRow rootRow = TableEcoSum.Search(continentFilter, false).NextRow();
                string rootContinent = rootRow == null ? "" : Convert.ToString(rootRow.get_Value(TableEcoSum.FindField("CONTINENT")));
                continentFilter.WhereClause = "CONTINENT <> '" + rootContinent.Replace("'", "''") + "'";
                // The target is the continent of the first row that differs from the root's. When
                // there are more than two continents, only that one continent is kept.
                IRow otherRow = TableEcoSum.Search(continentFilter, false).NextRow();
                Globalvar.GtargetContinent = otherRow == null ? "" : Convert.ToString(otherRow.get_Value(TableEcoSum.FindField("CONTINENT")));
            }

            IQueryFilter matrixFilter = new QueryFilterClass();
            matrixFilter.WhereClause = "RootEco = '" + EcoCodeSql + "'";
            // Holistic runs filter in SQL: with threshold "75" the clause gains "SIMSCORE > 0.75",
            // so only passing rows reach the loop.
            if (Globalvar.SimilarityMode == "2020202020")
            {
                matrixFilter.WhereClause += " and SIMSCORE > 0." + Globalvar.Threshold;
            }
            // The rows come back sorted by ECO_CODE, which sets the order of both the grid and the
            // IN list.
            matrixFilter.WhereClause += " ORDER BY ECO_CODE ASC";

            grid.Rows.Clear();
            // Three named columns are set up on every run, undoing the single placeholder column
            // left by Clear or by a run with no matches.
            grid.ColumnCount = 3;
            grid.Columns[0].Name = "Ecoregion";
            grid.Columns[1].Name = "Name (regions)";
            grid.Columns[2].Name = "Score";
            var matches = new List<string>();
            ICursor matrixCursor = TableMatrix.Search(matrixFilter, false);
            IRow matrixRow;
            while ((matrixRow = matrixCursor.NextRow()) != null)
            {
                string ecoCode = Convert.ToString(matrixRow.get_Value(TableMatrix.FindField("ECO_CODE")));
                // The weighted score is computed for every row, including holistic rows, because
                // the grid shows it; holistic rows have already passed the threshold in SQL.
                decimal score = WeightedScore(matrixRow, Globalvar.SimilarityMode);
                // For weighted runs a match must exceed the threshold strictly, as in the SQL ">"
                // filter: a score of exactly 75 against threshold 75 is dropped.
                if (Globalvar.SimilarityMode != "2020202020" && score <= threshold)
                {
                    continue;
                }
                IQueryFilter ecoFilter = new QueryFilterClass();
                ecoFilter.WhereClause = "ECO_CODE = '" + ecoCode.Replace("'", "''") + "'";
                // The name, regions list and continent come from the first TableEcoSum row for the
                // code.
                IRow ecoRow = TableEcoSum.Search(ecoFilter, false).NextRow();
                // A match is kept only on the target continent, and only when a target was set
                // above.
                if (Globalvar.GtargetContinent != "" && Convert.ToString(ecoRow.get_Value(TableEcoSum.FindField("CONTINENT"))) != Globalvar.GtargetContinent)
                {
                    continue;
                }
                // Each code is stored quoted and escaped, ready to go straight into the SQL IN
                // list.
                matches.Add("'" + ecoCode.Replace("'", "''") + "'");
                // Convert.ToInt16 rounds the decimal score to the nearest whole number, with ties
                // going to the even value, so 72.5 shows as 72 and 73.5 as 74.
                grid.Rows.Add(ecoCode, Convert.ToString(ecoRow.get_Value(TableEcoSum.FindField("First_Eco_name"))) + " (" + Convert.ToString(ecoRow.get_Value(TableEcoSum.FindField("RegionsList"))) + ")", Convert.ToInt16(score));
            }
            // Two matches give 'A1','B2'; with no matches the string is empty.
            Globalvar.MatchingEcoRegions = string.Join(",", matches);

            grid.ColumnHeadersVisible = matches.Count > 0;
            grid.RowHeadersVisible = false;
            // With no matches the grid shows only the placeholder, and the result and report
            // buttons below stay off.
            if (matches.Count == 0)
            {
                grid.ColumnCount = 1;
                grid.Rows.Add("<<< no matching Ecoregions >>>");
            }
            showResults.Enabled = matches.Count > 0;
            generateReport.Enabled = matches.Count > 0;

            ((IFeatureLayerDefinition2)EcoSimilarityLayer).DefinitionExpression = "ECO_CODE IN (" + Globalvar.MatchingEcoRegions + ")";
            // If the box was unchecked, checking it fires the mirrored handlers, which make
            // EcoSimilarityLayer and layer 6 visible.
            ShowEcoregionLayer.Checked = true;
            mxDoc.ActiveView.Refresh();
        }

        /// <summary>
        /// The match's score out of 100: each factor score as a truncated percentage times its two
        /// weight digits over 100, as the similarity report computes it.
        /// </summary>
        private decimal WeightedScore(IRow matrixRow, string similarityMode)
        {
            // Each score field is a fraction that WeightedScore turns into a percentage, so the
            // weighted total stays on a 0 to 100 scale.
            string[] scoreFields = { "TEMP_SCORE", "PREC_SCORE", "OC_SCORE", "PH_SCORE", "TX_SCORE" };
            decimal score = 0;
            for (int i = 0; i < scoreFields.Length; i++)
            {
                // Factor i reads characters 2i and 2i+1; in "5050000000", factors 0 and 1 weigh
                // 0.50 and the rest 0.
                decimal weight = Convert.ToDecimal(similarityMode.Substring(2 * i, 2)) / 100;
                // A score of 0.876 becomes 87.6, is truncated to 87 and, at weight 0.50, adds
                // 43.5. With a single factor at "99", a perfect 1.0 gives 99, not 100.
                score += Decimal.Truncate(Convert.ToDecimal(Convert.ToSingle(Convert.ToString(matrixRow.get_Value(TableMatrix.FindField(scoreFields[i]))))) * 100) * weight;
            }
            return score;
        }
    }
}
