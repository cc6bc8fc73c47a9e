/*
 * Handles the ecoregion similarity controls on the panel's holistic and WOE tabs. Picking a root
 * ecoregion requires exactly one selected feature in EcoregionLayer; its code and name are written
 * to both tabs, its regions list is looked up in TableRegionsList, and the run buttons are
 * enabled. Clearing reverses this, disables the run buttons and empties the layer selection.
 * Paired checkboxes and combos on the two tabs mirror each other and share values through
 * Globalvar (Threshold, GEco_code, GtargetContinent). The file also writes an HTML query report
 * with a JPEG of the active view, and holds static tables mapping crop labels to code strings for
 * Canada, the US and the EU.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

using System.IO;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System.Diagnostics;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesFile;

using ESRI.ArcGIS.DataSourcesGDB;
using System.Web;


namespace ENASGIPS
{
    public partial class ControlPanel : UserControl
    {
        
        #region ControlPanel

        /// <summary>
        /// The WOE tab has no reset of its own; the shared handler below resets both tabs at once.
        /// </summary>
        private void ClearModelResultsWOE_Click(object sender, EventArgs e)
        {
            ClearModelResults_Click(sender, e);
        }


        /// <summary>
        /// Puts both tabs back to their starting state. All run, results, report and clear buttons
        /// are disabled, so a root ecoregion must be picked again before any model can run.
        /// </summary>
        private void ClearModelResults_Click(object sender, EventArgs e)
        {
            //RESET THE BUTTONS VALUE
            RootEcoregion.Text = "Use Select Tool to Choose Root Ecoregion";
            RootEcoregionWOE.Text = "Use Select Tool to Choose Root Ecoregion";
            dataGridViewSelected.Rows.Clear();

            // With headers hidden and a single column, the placeholder row shows as one bare line
            // of text in the grid.
            dataGridViewSelected.ColumnHeadersVisible = false;
            dataGridViewSelected.RowHeadersVisible = false;
            dataGridViewSelected.ColumnCount = 1;
            dataGridViewSelected.Rows.Add(new Object[] { "<<< no matching Ecoregions >>>" });

            //WOE RESET VALUES
            dataGridViewSelectedWOE.Rows.Clear();
            dataGridViewSelectedWOE.ColumnHeadersVisible = false;
            dataGridViewSelectedWOE.RowHeadersVisible = false;
            dataGridViewSelectedWOE.ColumnCount = 1;
            dataGridViewSelectedWOE.Rows.Add(new Object[] { "<<< no matching Ecoregions >>>" });


            ShowEcoregionLayer.Checked = false;
            ShowEcoregionLayerWOE.Checked = false;

            btnRunSimilarityModelH.Enabled = false;
            ShowResults.Enabled = false;
            GenerateHTMLReport.Enabled = false;
            ClearModelResults.Enabled = false;

            btnRunSimilarityModelWOE.Enabled = false;
            ShowResultsWOE.Enabled = false;
            GenerateHTMLReportWOE.Enabled = false;
            ClearModelResultsWOE.Enabled = false;

            // All five slope class boxes are unchecked along with the model results.
            SlopeClass1.Checked = false;
            SlopeClass2.Checked = false;
            SlopeClass3.Checked = false;
            SlopeClass4.Checked = false;
            SlopeClass5.Checked = false;


            // Emptying the layer's selection means the next root pick starts with nothing
            // selected, so the user must select exactly one feature again.
            IActiveView activeView = mxDoc.ActiveView;
            IFeatureSelection eco_sel = EcoregionLayer as IFeatureSelection;
            //Clear the Ecoregion Selection from the layer...            
            eco_sel.Clear();
            activeView.Refresh();

        }

        /// <summary>
        /// Both select buttons run the same code, so the holistic and WOE tabs always show the same
        /// root ecoregion.
        /// </summary>
        public void SelectRootEcoregionHolistic_Click(object sender, EventArgs e)
        {
            SelectRootEcoregionWOE_Click(sender, e); 
        }
        
        /// <summary>
        /// Reads the current selection on EcoregionLayer and accepts it only if it holds exactly
        /// one feature. For example, ECO_CODE "AB12", ECO_NAME "Foo" and RegionsList "R1,R2" make
        /// both labels read "AB12 - Foo (R1,R2)". With zero or more than one selected, a message is
        /// shown and control jumps to skip, where the run buttons are disabled.
        /// </summary>
        public void SelectRootEcoregionWOE_Click(object sender, EventArgs e)
        {
            this.tabPage1_Click(null, null);  //JUMP TO IMAGE TAB
            RootEcoregion.Enabled = true;
            RootEcoregionWOE.Enabled = true;

            // The threshold is taken from the WOE combo, so both models use the same value.
            Globalvar.Threshold = ModelThresholdComboWOE.Text;

            IFeatureLayer layer = EcoregionLayer;
            IFeatureSelection pSelect = (IFeatureSelection)EcoregionLayer;
            ISelectionSet pSelectset = pSelect.SelectionSet;

            int iEco_name_fld = layer.FeatureClass.FindField("ECO_NAME");
            int iEco_code_fld = layer.FeatureClass.FindField("ECO_CODE");


            ICursor icursor;
            // The cursor is opened before the count checks, but irow is read only after they pass,
            // when it holds the single selected feature.
            pSelectset.Search(null, false, out icursor);           
            IRow irow = icursor.NextRow();

            int NumSelected = pSelectset.Count;

            if (pSelectset.Count == 0)
            {                
                System.Windows.Forms.MessageBox.Show("No ecoregion selected. Select only 1 ecoregion to serve as the root ecoregion.");
                RootEcoregion.Enabled = false;
                goto skip;
            }
            
            if (pSelectset.Count > 1)
            {
                System.Windows.Forms.MessageBox.Show("More than 1 ecoregion selected. Select only 1 ecoregion to serve as the root ecoregion.");
                RootEcoregion.Enabled = false;
                goto skip;
            }

            //We reset the Ecofilter in the buttons..
            RootEcoregion.Text = irow.get_Value(iEco_code_fld) + " - " + irow.get_Value(iEco_name_fld);
            RootEcoregionWOE.Text = irow.get_Value(iEco_code_fld) + " - " + irow.get_Value(iEco_name_fld);
            // The code is stored as a string in Globalvar so it remains available after this
            // handler returns.
            Globalvar.GEco_code = irow.get_Value(iEco_code_fld).ToString();
           
            ///////////// RUN SQL TO GET ALL THE Regions FOR  that eco_code  //////////////       
            //Define Search Criteria
            IQueryFilter queryfilter = new QueryFilterClass();
            // Single quotes are doubled so a code containing an apostrophe stays one SQL string
            // literal, e.g. O'X becomes 'O''X'.
            queryfilter.WhereClause = "ECO_CODE = '" + Globalvar.GEco_code.Replace("'", "''") + "'";
            // Passing true asks for a recycling cursor; only the first row is read, so the reused
            // row object does no harm here.
            ICursor pCursorRegions = TableRegionsList.Search(queryfilter, true);
            //Loop through the features using the row cursor
            IRow pRowRegions = null;
            
            // Only the first row matching the code is used; any further matches are ignored.
            pRowRegions = pCursorRegions.NextRow();       
            
            ///RETURN THE RESULTS TO THE TEXTBOX
            RootEcoregion.Text = RootEcoregion.Text + " (" + (Convert.ToString(pRowRegions.get_Value(TableRegionsList.FindField("RegionsList")))) + ")"; ;            
            RootEcoregionWOE.Text = RootEcoregionWOE.Text + " (" + (Convert.ToString(pRowRegions.get_Value(TableRegionsList.FindField("RegionsList")))) + ")"; ;


        skip: ; //IF THERE IS MORE THAN ONE SELECTED

            // Both the successful pick and the goto jumps from the count checks arrive here. The
            // run buttons are enabled only when exactly one ecoregion was selected.
            btnRunSimilarityModelH.Enabled = pSelectset.Count == 1;
            // Results and report buttons are turned off on every pick, whether it succeeded or
            // not, and Clear is enabled in both cases.
            ShowResults.Enabled = false;
            GenerateHTMLReport.Enabled = false;
            ClearModelResults.Enabled = true;

            btnRunSimilarityModelWOE.Enabled = pSelectset.Count == 1;
            ShowResultsWOE.Enabled = false;
            GenerateHTMLReportWOE.Enabled = false;
            ClearModelResultsWOE.Enabled = true;
        }


        /// <summary>
        /// Maps Canadian crop labels to code strings. Hashtable.Add throws ArgumentException on a
        /// repeated key, so every key must be unique; values may repeat, and here two keys both map
        /// to OTHFLD.
        /// </summary>
        private static Hashtable GetHashtableCA()
        {

            Hashtable ht = new Hashtable();
            ht.Add("Alfalfa", "ALFALFA");
            ht.Add("Buckwheat", "BUCWHT");
            ht.Add("Canola_Mustard", "CANMUST");
            ht.Add("Corn_Grain", "CORNGR");
            ht.Add("Corn_Silage", "CORNSLG");
            ht.Add("ChristmasTrees", "XMSTREEint");
            ht.Add("Flaxseed", "FLAXSD");
            ht.Add("Forage", "FORAGEint");
            ht.Add("Grains_Cereals", "GRNCRL");
            ht.Add("Grains_Total", "GRNTOT");
            ht.Add("MapleTrees", "MAPLET");
            ht.Add("Mushrooms", "MUSHRM");
            ht.Add("TameHay_Fodder", "OHAYFD");
            ht.Add("OilSeeds", "OILSD");
            ht.Add("OtherFieldCrips", "OTHFLD");
            ht.Add("OtherFieldCrops", "OTHFLD");
            ht.Add("Potatoes", "POTATS");
            ht.Add("Pulses_Legumes", "PULSES");
            ht.Add("Soybeans", "SOYBNS");
            ht.Add("SugarBeets", "SUGARB");
            ht.Add("TreeNursery", "TNURSRY");
            ht.Add("Tobacco", "TOBACO");
            ht.Add("HayFieldCrops", "TOFDCP");
            ht.Add("Vegetables", "TOTVEG");
            ht.Add("GreenhouseArea", "UNGLAS");
            ht.Add("FallRye_WinterWheat", "WHTRYE");
            ht.Add("SpringWheat", "WHTSPG");
            ht.Add("Berries", "FRTBRY");
            ht.Add("Grapes", "FRTGRP");
            ht.Add("TreeFruit", "FRTTREE");
            ht.Add("Wheat", "C_Wheat?");
            return ht;
        }


        /// <summary>
        /// Has the same 42 keys as GetHashtableUSDENSE, but some values differ: Alfalfa gives
        /// ALFALFA_HA here and ALFALFA there. Every value in this table is at most ten characters
        /// long.
        /// </summary>
        private static Hashtable GetHashtableUS()
        {

            Hashtable ht = new Hashtable();
            ht.Add("Alfalfa", "ALFALFA_HA");
            ht.Add("Apples", "APPLES");
            ht.Add("Apricots", "APRICOTS");
            ht.Add("Avocados", "AVOCADOS");
            ht.Add("Barley", "BARLEY_GRA");
            ht.Add("Beans_Dry", "BEANS_DRY");
            ht.Add("Beans_Snap", "BEANS_SNAP");
            ht.Add("Blueberries", "BLUEBERRIE");
            ht.Add("Canola", "CANOLA");
            ht.Add("CherriesTart", "CHERRIES_T");
            ht.Add("CherriesSweet", "CHERRIES_S");
            ht.Add("Citrus", "CITRUS");
            ht.Add("Corn_Grain", "CORN_GRAIN");
            ht.Add("Corn_Silage", "CORN_SILAG");
            ht.Add("Dates", "DATES");
            ht.Add("Figs", "FIGS");
            ht.Add("Grapes", "GRAPES");
            ht.Add("Hay", "HAY");
            ht.Add("Kiwi", "KIWI");
            ht.Add("Lima Beans", "LIMA_DRY");
            ht.Add("Nectarines", "NECTARINES");
            ht.Add("Oats", "OATS_GRAIN");
            ht.Add("Olives", "OLIVES");
            ht.Add("Peaches", "PEACHES");
            ht.Add("Peanuts", "PEANUTS");
            ht.Add("Pears", "PEARS");
            ht.Add("Plums", "PLUMS");
            ht.Add("Pomegranates", "POMEGRANAT");
            ht.Add("Potatoes", "POTATOES");
            ht.Add("Raspberries", "RASPBERRIE");
            ht.Add("Rye", "RYE_GRAIN");
            ht.Add("Sod", "SOD");
            ht.Add("Sorghum_Grain", "SORGHUM_GR");
            ht.Add("Sorghum_Silage", "SORGHUM_SI");
            ht.Add("Soybeans", "SOYBEANS");
            ht.Add("Strawberries", "STRAWBERRI");
            ht.Add("SugarbeetsSeed", "SUGARBEETS");
            ht.Add("SugarbeetsSugar", "SUGARBEE_1");
            ht.Add("Sunflower", "SUNFLOWER");

            ht.Add("Tobacco", "TOBACCO");
            ht.Add("Vegetables", "VEGETABLES");
            ht.Add("Wheat_Grain", "WHEAT_GRAI");
            return ht;

        }

        /// <summary>
        /// The dense US table uses the same keys as GetHashtableUS. Several of its values are
        /// longer or spelled differently, e.g. BLUEBERRIES and WHEAT_GRAIN.
        /// </summary>
        private static Hashtable GetHashtableUSDENSE()
        {
            Hashtable ht = new Hashtable();
            ht.Add("Alfalfa", "ALFALFA");
            ht.Add("Apples", "APPLES");
            ht.Add("Apricots", "APRICOTS");
            ht.Add("Avocados", "AVACADOS");
            ht.Add("Barley", "BARLEY_GRA");
            ht.Add("Beans_Dry", "BEANS_DRY");
            ht.Add("Beans_Snap", "BEANS_SNAP");
            ht.Add("Blueberries", "BLUEBERRIES");
            ht.Add("Canola", "CANOLA");
            ht.Add("CherriesTart", "CHERRIES_T");            
            ht.Add("CherriesSweet", "CHERRIES_S");
            ht.Add("Citrus", "CITRUS");            
            ht.Add("Corn_Grain", "CORN_GRAIN");
            ht.Add("Corn_Silage", "CORN_SILAG");
            ht.Add("Dates", "DATES");
            ht.Add("Figs", "FIGS");
            ht.Add("Grapes", "GRAPES");
            ht.Add("Hay", "HAY");
            ht.Add("Kiwi", "KIWI");
            ht.Add("Lima Beans", "LIMA_DRY");       
            ht.Add("Nectarines", "NECTARINES");
            ht.Add("Oats", "OATS_GRAIN");
            ht.Add("Olives", "OLIVES");
            ht.Add("Peaches", "PEACHES");
            ht.Add("Peanuts", "PEANUTS");
            ht.Add("Pears", "PEARS");
            ht.Add("Plums", "PLUMS");
            ht.Add("Pomegranates", "POMEGRANATE");
            ht.Add("Potatoes", "POTATOES");
            ht.Add("Raspberries", "RASPBERRIES");
            ht.Add("Rye", "RYE_GRAIN");
            ht.Add("Sod", "SOD");
            ht.Add("Sorghum_Grain", "SORGHAM_GR");
            ht.Add("Sorghum_Silage", "SORGHUM_SI");
            ht.Add("Soybeans", "SOYBEANS");
            ht.Add("Strawberries", "STRAWBERRIES");
            ht.Add("SugarbeetsSeed", "SUGARBEETS");
            ht.Add("SugarbeetsSugar", "SUGARBEE_1");
            ht.Add("Sunflower", "SUNFLOWER");
            ht.Add("Tobacco", "TOBACCO");
            ht.Add("Vegetables", "VEGETABLES");
            ht.Add("Wheat_Grain", "WHEAT_GRAIN");
            return ht;

        }

        /// <summary>
        /// Has the same keys as GetHashtableEUDENSE, and the values match except Maize, which gives
        /// LMAIZ here and LMAIZE there.
        /// </summary>
        private static Hashtable GetHashtableEU()
        {
            Hashtable ht = new Hashtable();
            ht.Add("Barley", "BARL");
            ht.Add("Citrus", "CITR");            
            ht.Add("DurhamWheat", "DWHE");
            ht.Add("Fibre_Oleaginous", "LTEXT");
            ht.Add("Floriculture", "FLOW");
            ht.Add("Fruits_Berries", "LFRUI");            
            ht.Add("Maize", "LMAIZ");            
            ht.Add("Oats", "OATS");
            ht.Add("Olives", "LOLIV");
            ht.Add("Vegetables_Other", "OVEG");
            ht.Add("OtherCereals", "OCER");
            ht.Add("PermenantGrassGrazing", "GRAS");
            ht.Add("Potatoes", "POTA");
            ht.Add("Pulses", "PULS");
            ht.Add("Rape_TurnipRape", "LRAPE");
            ht.Add("Rice", "PARI");
            ht.Add("Rye", "RYEM");
            ht.Add("Soya", "SOYA");
            ht.Add("Sugarbeets", "SUGB");
            ht.Add("Sunflower", "SUNF");
            ht.Add("Tobacco", "TOBA");
            ht.Add("Tomatoes_Vegetables", "TOMA");
            ht.Add("TreeNursery", "NURS");            
            ht.Add("Vineyards", "LTWIN");
            ht.Add("WheatCommon", "SWHE");
            
            
            return ht;

        }

        private static Hashtable GetHashtableEUDENSE()
        {

            Hashtable ht = new Hashtable();
            ht.Add("Barley", "BARL");
            ht.Add("Citrus", "CITR");
            ht.Add("DurhamWheat", "DWHE");
            ht.Add("Fibre_Oleaginous", "LTEXT");
            ht.Add("Floriculture", "FLOW");
            ht.Add("Fruits_Berries", "LFRUI");
            ht.Add("Maize", "LMAIZE");
            ht.Add("Oats", "OATS");
            ht.Add("Olives", "LOLIV");
            ht.Add("Vegetables_Other", "OVEG");
            ht.Add("OtherCereals", "OCER");
            ht.Add("PermenantGrassGrazing", "GRAS");
            ht.Add("Potatoes", "POTA");
            ht.Add("Pulses", "PULS");
            ht.Add("Rape_TurnipRape", "LRAPE");
            ht.Add("Rice", "PARI");
            ht.Add("Rye", "RYEM");
            ht.Add("Soya", "SOYA");
            ht.Add("Sugarbeets", "SUGB");
            ht.Add("Sunflower", "SUNF");
            ht.Add("Tobacco", "TOBA");
            ht.Add("Tomatoes_Vegetables", "TOMA");
            ht.Add("TreeNursery", "NURS");
            ht.Add("Vineyards", "LTWIN");
            ht.Add("WheatCommon", "SWHE");


            return ht;

        }

        /// <summary>
        /// Builds the report folder from a template path, saves a JPEG of the active view and
        /// writes an HTML page that lists the checked country queries and embeds that image, then
        /// opens the page.
        /// </summary>
        private void GenerateQueryReport_Click(object sender, EventArgs e)
        {
            ITemplates templates = ArcMap.Application.Templates;
            // Takes the last entry of the application's template list and keeps it in the MXDPath
            // field.
            MXDPath = templates[templates.Count - 1];
            // Cutting at the last backslash removes the file name, e.g. C:\a\b\Map.mxd gives
            // C:\a\b. With no backslash, LastIndexOf returns -1 and Remove throws
            // ArgumentOutOfRangeException.
            int iPosition = MXDPath.LastIndexOf("\\");
            MXDRootPath = MXDPath.Remove(iPosition);
            string reportpath = MXDRootPath + "\\Documents\\QueryReport.htm";
            
            
            
            IActiveView activeView = mxDoc.ActiveView;
            string sPicPathFile = MXDRootPath + "\\Documents\\QueryMap.jpg";
            // The return value is not checked. The name ends in .jpg, so the method returns false
            // only when the active view is null.
            CreateJPEGFromActiveView(activeView, sPicPathFile);

            string sHtml = "<html><head><style>body{font-family: 'Trebuchet MS', Helvetica, sans-serif}; table, td, th {border: 1px solid black;; padding: 8; size: 5}</style></head>";
            sHtml += "<body><table>";
            sHtml += "<tr><td colspan = '2'><h1 align='center'>SITE SELECTION QUERY REPORT</h1></td></tr>";
            sHtml += "<tr><td colspan = '2'><h3 align='center'>This map was generated by ENASGIPS, and shows areas that meet the defined criterial listed below</h3></td></tr>";

            

            if (checkBoxQueryCanada.Checked)
            {
                sHtml += "<tr><td align='right'>The query for Canada: </td><td>";
                // Query text is HTML-encoded so characters such as < and & in SQL show as text and
                // do not break the table markup.
                sHtml += System.Net.WebUtility.HtmlEncode(textBoxSQLCA.Text) + "</td></tr>";
            }

            if (checkBoxQueryUSA.Checked)
            {
                sHtml += "<tr><td  align='right'>The query for USA: </td><td>";
                sHtml += System.Net.WebUtility.HtmlEncode(textBoxSQLUS.Text) +  "</td></tr>";
            }

            if (checkBoxQueryEU.Checked)
            {
                sHtml += "<tr><td align='right'>The query for EU: </td><td>";
                sHtml += System.Net.WebUtility.HtmlEncode(textBoxSQLEU.Text) + "</td></tr>";
            }

            // The image is referenced by bare file name, so it resolves only because the JPEG and
            // the .htm are written to the same Documents folder.
            sHtml += "<tr><td colspan='2'><div><img style='border: 8px solid #808080 ;' align='center' width = '800px'  src='QueryMap.jpg' ></div></td></tr>";
            sHtml += "</table></body></html>";

                // The old file is deleted first because the writer below opens in append mode;
                // without the delete, each report would be added to the end of the previous one.
                if (File.Exists(reportpath))
                {
                    File.Delete(reportpath);
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(reportpath, true))
                {
                    sw.WriteLine(sHtml);
                }

                if (File.Exists(reportpath))
                {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();

                proc.StartInfo.FileName = "iexplore.exe";
                // The path is wrapped in quotes so a folder name containing spaces reaches the
                // browser as one argument.
                proc.StartInfo.Arguments = "\"" + reportpath + "\"";
                proc.Start();

            }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The Report.html does not exist. Try generating it first");
                }


        }

        /// <summary>
        /// Renders the active view into a JPEG at 96 dpi sized to the view's export frame. It
        /// returns false without writing anything if the view is null or the name does not end in
        /// ".jpg"; the check is case-sensitive, so ".JPG" is rejected.
        /// </summary>
        public bool CreateJPEGFromActiveView(IActiveView activeView, string pathFileName)
        {
            if (activeView == null || !(pathFileName.EndsWith(".jpg")))
            {
                return false;
            }

            IExport export = new ExportJPEGClass();

            export.ExportFileName = pathFileName;
            export.Resolution = 96;
            // Using the view's own frame for the pixel bounds gives an image the same pixel size
            // as the view on screen.
            tagRECT exportRECT = activeView.ExportFrame;

            IEnvelope pixelBoundEnv = new EnvelopeClass();
            pixelBoundEnv.PutCoords(exportRECT.left, exportRECT.top, exportRECT.right, exportRECT.bottom);
            export.PixelBounds = pixelBoundEnv;

            // The steps must run in this order: StartExporting gives the device context that
            // Output draws into, FinishExporting writes the file, and Cleanup releases the
            // exporter.
            int hDC = export.StartExporting();
            activeView.Output(hDC, (int)export.Resolution, ref exportRECT, null, null);
            export.FinishExporting();
            export.Cleanup();
            return true;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows or hides the focus map's layer at index 6 and mirrors the state onto
        /// ShowEcoregionLayer. Setting that box runs its own handler, which sets this box back to
        /// the value it already has. CheckedChanged fires only on a real change, so the two
        /// handlers do not loop.
        /// </summary>
        private void ShowEcoregionLayerWOE_CheckedChanged(object sender, EventArgs e)
        {
            IActiveView activeView = mxDoc.ActiveView;
            IMap map = activeView.FocusMap;
            ILayer layer = (map.get_Layer(6));

            if (ShowEcoregionLayerWOE.Checked)
            {
                layer.Visible = true;
                ShowEcoregionLayer.Checked = true;
                goto skip;
            }
            else
            {
                layer.Visible = false;
                ShowEcoregionLayer.Checked = false;
            }
        skip:
            activeView.Refresh();
        }

        /// <summary>
        /// The holistic counterpart works on EcoSimilarityLayer rather than layer index 6, and
        /// mirrors its state onto the WOE box.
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
            IActiveView activeView = mxDoc.ActiveView;
            activeView.Refresh();
        }
        
        private void ckListCropsUS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void ModelThresholdCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The holistic combo's value is stored globally and copied to the WOE combo so both
            // tabs show the same threshold.
            Globalvar.Threshold = ModelThresholdCombo.Text;
            ModelThresholdComboWOE.Text = Globalvar.Threshold;
            
        }

        /// <summary>
        /// Unchecking clears GtargetContinent; checking does not set it here. The mirrored box's
        /// handler sets this box back to the same value, which raises no further event.
        /// </summary>
        private void chkboxOppositeContinentWOE_CheckedChanged(object sender, EventArgs e)
        {
            if (chkboxOppositeContinentWOE.Checked) { 
                chkboxOppositeContinent.Checked=true;
            }
            else
            {
                chkboxOppositeContinent.Checked = false;
                Globalvar.GtargetContinent = "";
            }


        }

        /// <summary>
        /// Mirror of the WOE handler: the two opposite-continent boxes always end up with the same
        /// state, and unchecking either one empties GtargetContinent.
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


        #endregion
        
    }
}
