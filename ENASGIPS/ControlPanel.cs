/*
 * Turns the panel's crop, soil taxon, texture, soil chemistry, climate and slope choices into
 * attribute filters for three regional soil-climate-crop layers in ArcMap. The nested add-in
 * wrapper builds the panel when ArcMap asks for the dockable window. The constructor then finds
 * the focus map's layers and tables by exact name, keeps them in static fields and fills the crop
 * lists. ApplyQuery_Click builds the three filters side by side and shows them. It then sets
 * visibility, definition expression and extent for each ticked region and redraws. Other add-in
 * code reads the same layers through the static getters once a panel has been constructed.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Framework;

namespace ENASGIPS
{
    public partial class ControlPanel : UserControl
    {
        /// <summary>
        /// Add-in wrapper that ArcMap uses to host this control as a dockable window. It creates
        /// the control on demand and disposes of it along with itself.
        /// </summary>
        public class AddinImpl : ESRI.ArcGIS.Desktop.AddIns.DockableWindow
        {
            /// <summary>
            /// Holds the panel created in OnCreateChild. It stays null until ArcMap requests the
            /// child window, which is why Dispose checks it before use.
            /// </summary>
            private ControlPanel m_windowUI;

            public AddinImpl()
            {
            }

            /// <summary>
            /// Called by the add-in framework when the dockable window needs its content. The
            /// returned native handle is what ArcMap embeds. Reading Handle makes Windows Forms
            /// create the control's window if it does not exist yet, so the panel is fully built
            /// before ArcMap receives it.
            /// </summary>
            protected override IntPtr OnCreateChild()
            {
                // Passes the wrapper's own Hook to the panel, which stores it in its private Hook
                // property.
                m_windowUI = new ControlPanel(this.Hook);
                return m_windowUI.Handle;
            }

            protected override void Dispose(bool disposing)
            {
                // The panel is disposed with the same disposing flag before the base window is. A
                // wrapper whose child was never requested skips this step because the field is
                // still null.
                if (m_windowUI != null)
                    m_windowUI.Dispose(disposing);

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Finds the document's layers and tables by name for the whole add-in, fills the crop
        /// lists, and starts with no model results.
        /// </summary>
        public ControlPanel(object hook)
        {
            // Creates the child controls first. The crop list boxes filled further down must exist
            // before their Items collections are touched.
            InitializeComponent();
            Hook = hook;

            // Only the focus map at construction time is searched. Layers in another data frame,
            // or layers added after the panel is built, are not picked up until a new panel is
            // constructed.
            mxDoc = ArcMap.Document;
            theMap = mxDoc.FocusMap;
            // Each layer returned by get_Layer is matched against fixed names with a
            // case-sensitive string switch. When two layers share a name, the later one in the
            // loop wins. A name with no matching layer leaves its field unassigned by this
            // constructor.
            for (int i = 0; i < theMap.LayerCount; i++)
            {
                IFeatureLayer layer = theMap.get_Layer(i) as IFeatureLayer;
                // A layer that is not a feature layer casts to null and is switched on the empty
                // string. That matches no case, so the layer is skipped without an exception.
                switch (layer == null ? "" : layer.Name)
                {
                    case "Ecoregions": _EcoregionLayer = layer; break;
                    case "NA Ecoregions": _NAEcoregionsLayer = layer; break;
                    case "Ecoregion Similarity": _EcoSimilarityLayer = layer; break;
                    case "Ecoregions Countries": _EcoregionsCountriesLayer = layer; break;
                    case "Soil Climate Crops CA": _SoilClimateCropsCALayer = layer; break;
                    case "Soil Climate Crops US": _SoilClimateCropsUSLayer = layer; break;
                    case "Soil Climate Crops EU": _SoilClimateCropsEULayer = layer; break;
                    case "Crops CA": _CropCanLayer = layer; break;
                    case "Crops US": _CropUSLayer = layer; break;
                    case "Crops EU": _CropEULayer = layer; break;
                }
            }
            // Standalone tables sit in a separate collection on the map, reached through this
            // cast. They are matched by name in the same way, and the ITable behind each one is
            // what gets kept.
            IStandaloneTableCollection tables = (IStandaloneTableCollection)theMap;
            for (int i = 0; i < tables.StandaloneTableCount; i++)
            {
                IStandaloneTable table = tables.get_StandaloneTable(i);
                switch (table.Name)
                {
                    case "EcoSum": _TableEcoSum = table.Table; break;
                    case "Matrix": _TableMatrix = table.Table; break;
                    case "RegionsList": _TableRegionsList = table.Table; break;
                }
            }

            // Each list shows the keys of its region's crop table, sorted with the default
            // comparer so the order does not depend on hashtable storage. Because the items are
            // the keys themselves, ApplyQuery can look each checked item back up to get its field
            // name. The lists are filled once, here.
            ckListCropsCA.Items.AddRange(GetHashtableCA().Keys.Cast<object>().OrderBy(k => k).ToArray());
            ckListCropsUS.Items.AddRange(GetHashtableUS().Keys.Cast<object>().OrderBy(k => k).ToArray());
            ckListCropsEU.Items.AddRange(GetHashtableEU().Keys.Cast<object>().OrderBy(k => k).ToArray());

            // Calls the ClearModelResults_Click handler directly, with the panel as sender and
            // empty event arguments, so a new panel starts in the state that handler leaves.
            ClearModelResults_Click(this, EventArgs.Empty);
        }

        private object Hook
        {
            get;
            set;
        }

        #region Layers and tables of the document, shared by the add-in's tools and windows
        /// <summary>
        /// These getters read static fields, so every ControlPanel instance and any other add-in
        /// class see the layers found by the most recently constructed panel. Before any panel is
        /// built, they return the fields' initial values.
        /// </summary>
        public static IFeatureLayer EcoregionLayer { get { return _EcoregionLayer; } }
        public static IFeatureLayer NAEcoregionsLayer { get { return _NAEcoregionsLayer; } }
        public static IFeatureLayer EcoSimilarityLayer { get { return _EcoSimilarityLayer; } }
        public static IFeatureLayer SoilClimateCropsCALayer { get { return _SoilClimateCropsCALayer; } }
        public static IFeatureLayer SoilClimateCropsUSLayer { get { return _SoilClimateCropsUSLayer; } }
        public static IFeatureLayer SoilClimateCropsEULayer { get { return _SoilClimateCropsEULayer; } }
        public static IFeatureLayer CropCanLayer { get { return _CropCanLayer; } }
        public static IFeatureLayer CropUSLayer { get { return _CropUSLayer; } }
        public static IFeatureLayer CropEULayer { get { return _CropEULayer; } }
        public static IFeatureLayer EcoregionsCountriesLayer { get { return _EcoregionsCountriesLayer; } }
        public static ITable TableEcoSum { get { return _TableEcoSum; } }
        public static ITable TableMatrix { get { return _TableMatrix; } }
        public static ITable TableRegionsList { get { return _TableRegionsList; } }
        #endregion

        /// <summary>
        /// Brings the similarity tab, which holds both model tabs, to the front.
        /// </summary>
        private void tabPage1_Click(object sender, EventArgs e)
        {
            TabInformation.SelectedTab = tabPage1;
        }


        #region "Create SQS statements an set values for enable controls" 
        
        /// <summary>
        /// Passes the text through only when it parses as an invariant-culture number, so "2,5" or
        /// any other non-number becomes NULL rather than breaking the expression.
        /// NumberStyles.Float allows surrounding spaces, a sign, a decimal point and an exponent,
        /// but no thousands separator. The trimmed text is returned, not the parsed double, so "
        /// 3.50 " yields "3.50". Null or blank text also yields NULL, and an SQL comparison with
        /// NULL is never true, so such a clause matches no features.
        /// </summary>
        private static string SqlNumber(string text)
        {
            double value;
            if (text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return text.Trim();
            }
            // Example: the text "12a" fails the parse, so a clause built from it reads "T_OC >=
            // NULL".
            return "NULL";
        }

        /// <summary>
        /// Builds one WHERE expression per region (Canada, United States, Europe) from the panel
        /// controls. It shows the expressions, applies each one to its region's soil-climate-crop
        /// layer when that region is ticked, then sets the extent and redraws. Clauses are joined
        /// with AND, and the choices inside a crop, taxon or slope group are ORed. bCA, bUS and bEU
        /// are true once that region's filter holds a clause, which tells the next clause whether
        /// it needs a leading AND.
        /// </summary>
        private void ApplyQuery_Click(object sender, EventArgs e)
        {
            // Each filter starts empty. An empty result after all criteria unticks that region
            // further down, so emptiness is the sign that no criterion applied to it.
            string filterCA = "";
            string filterUS = "";
            string filterEU = "";

            bool bCA = false;
            bool bUS = false;
            bool bEU = false;

            // Shared loop index and clause text, reused by the crop and taxon loops below.
            int ndx;
            string sel;

            IActiveView pActiveView;

            // Cast target for setting a layer's definition expression. It is reassigned for each
            // applied region.
            IFeatureLayerDefinition2 pFLDefinition;

            // CROP
            if (ckListCropsCA.CheckedItems.Count > 0)
            {
                // The table is reloaded per region because each region's checked names map to that
                // region's own field names. The looked-up value is used as a column name, and a
                // feature matches when that column is above zero.
                cropHash = GetHashtableCA();

                // The opening parenthesis keeps this region's ORed crop terms together, so clauses
                // ANDed on later apply to the whole crop group rather than only to its last crop.
                filterCA = filterCA + " ( ";

                if (ckListCropsCA.CheckedItems.Count > 0)
                {
                    for (ndx = 0; ndx < ckListCropsCA.CheckedItems.Count; ndx++)
                    {
                        // The first checked crop is written bare and each later one gets an OR
                        // prefix. For two crops whose fields are A and B this gives " ( A > 0 OR B
                        // > 0 ) ".
                        if (bCA == true)
                        {
                            // The checked item is a key of cropHash, and the looked-up value is
                            // written into the SQL unquoted, as a column name.
                            sel = (string)cropHash[ckListCropsCA.CheckedItems[ndx]];
                            filterCA = filterCA + " OR " + sel + " > 0";
                        }
                        else
                        {
                            sel = (string)cropHash[ckListCropsCA.CheckedItems[ndx]];
                            filterCA = filterCA + sel + " > 0";
                            bCA = true;
                        }
                    }

                    filterCA = filterCA + " ) ";
                    // Inside the loop the flag only marks whether an OR is needed. It is cleared
                    // here and set again below from the checked count.
                    bCA = false;
                }
            }

            // Same construction for the United States list with its own table. cropHash is
            // overwritten here, so only the table of the region being built is in use at any one
            // time.
            if (ckListCropsUS.CheckedItems.Count > 0)
            {
                cropHash = GetHashtableUS();

                filterUS = filterUS + " ( ";

                if (ckListCropsUS.CheckedItems.Count > 0)
                {
                    for (ndx = 0; ndx < ckListCropsUS.CheckedItems.Count; ndx++)
                    {
                        if (bUS == true)
                        {
                            sel = (string)cropHash[ckListCropsUS.CheckedItems[ndx]];
                            filterUS = filterUS + " OR " + sel + " > 0";
                        }
                        else
                        {
                            sel = (string)cropHash[ckListCropsUS.CheckedItems[ndx]];
                            filterUS = filterUS + sel + " > 0";
                            bUS = true;
                        }
                    }

                    filterUS = filterUS + " ) ";
                    bUS = false;
                }
            }

            // Same again for Europe. Example: checking one crop whose field is C gives filterEU
            // the text " ( C > 0 ) ".
            if (ckListCropsEU.CheckedItems.Count > 0)
            {
                cropHash = GetHashtableEU();

                filterEU = filterEU + " ( ";

                if (ckListCropsEU.CheckedItems.Count > 0)
                {
                    for (ndx = 0; ndx < ckListCropsEU.CheckedItems.Count; ndx++)
                    {
                        if (bEU == true)
                        {
                            sel = (string)cropHash[ckListCropsEU.CheckedItems[ndx]];
                            filterEU = filterEU + " OR " + sel + " > 0";
                        }
                        else
                        {
                            sel = (string)cropHash[ckListCropsEU.CheckedItems[ndx]];
                            filterEU = filterEU + sel + " > 0";
                            bEU = true;
                        }
                    }

                    filterEU = filterEU + " ) ";
                    bEU = false;
                }
            }

            // Raises each region's flag again after the crop groups so later criteria are joined
            // with AND. The flag stays false for a region with no checked crops, so its next
            // criterion starts the expression without a leading AND.
            if (ckListCropsCA.CheckedItems.Count > 0)
            {
                bCA = true;
            }

            if (ckListCropsUS.CheckedItems.Count > 0)
            {
                bUS = true;
            }

            if (ckListCropsEU.CheckedItems.Count > 0)
            {
                bEU = true;
            }

            // FAO Taxon

            if (checkedListBoxTaxon.CheckedItems.Count > 0)
            {
                // The AND is added only where the region already holds its crop group. A region
                // without checked crops starts its filter directly with the taxon parenthesis.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND ";
                }
                // The taxon ORs are grouped for the same reason. Without the parentheses, "crop
                // AND taxon1 OR taxon2" would match every taxon2 feature regardless of crop.
                filterCA = filterCA + " ( ";

                if (bUS == true)
                {
                    filterUS = filterUS + " AND ";
                }
                filterUS = filterUS + " ( ";

                if (bEU == true)
                {
                    filterEU = filterEU + " AND ";
                }
                filterEU = filterEU + " ( ";

                // The taxon loop writes the same clause into all three filters, because the taxon
                // list is shared and not split by region.
                for (ndx = 0; ndx < checkedListBoxTaxon.CheckedItems.Count; ndx++)
                {
                    // Example: checked taxa X then Y give " ( HWSDTaxon = 'X' OR HWSDTaxon = 'Y' )
                    // " once the group is closed. The first taxon is written bare and each later
                    // one gets an OR prefix.
                    if (ndx > 0)
                    {
                        // Single quotes are doubled so a taxon name that contains an apostrophe
                        // stays inside the SQL string literal.
                        sel = ((string)checkedListBoxTaxon.CheckedItems[ndx]).Replace("'", "''");
                        filterCA = filterCA + " OR HWSDTaxon = '" + sel + "'";
                        filterUS = filterUS + " OR HWSDTaxon = '" + sel + "'";
                        filterEU = filterEU + " OR HWSDTaxon = '" + sel + "'";
                    }
                    else
                    {
                        sel = ((string)checkedListBoxTaxon.CheckedItems[ndx]).Replace("'", "''");
                        filterCA = filterCA + "HWSDTaxon = '" + sel + "'";
                        filterUS = filterUS + "HWSDTaxon = '" + sel + "'";
                        filterEU = filterEU + "HWSDTaxon = '" + sel + "'";
                        // Setting all three flags on the first taxon makes every later criterion
                        // lead with AND, including in a region that had no crops.
                        bCA = true;
                        bUS = true;
                        bEU = true;
                    }
                }

                // Closing all three groups here keeps the parentheses balanced. The outer check
                // ensures at least one taxon was written inside them.
                filterCA = filterCA + " ) ";
                filterUS = filterUS + " ) ";
                filterEU = filterEU + " ) ";

            }

            // Soil texture

            // Coarse only
            if (ckboxUseCoarseTexture.Checked & !ckboxUseMediumTexture.Checked & !ckboxUseFineTexture.Checked)
            {
                // The seven texture blocks test combinations of the three boxes with the
                // non-short-circuit operator, and their conditions exclude each other, so at most
                // one texture clause is added. With no texture box ticked, none is added. Example
                // for coarse only after a single crop group A: " ( A > 0 )  AND TEXTUREGROUP =
                // 'COARSE'".
                if (bCA == true)
                {
                    filterCA = filterCA + " AND TEXTUREGROUP = 'COARSE'";
                }
                else
                {
                    // The flag is false only while this region's filter is still empty, so
                    // assigning here gives the same result as appending. The same holds for every
                    // matching else branch below.
                    filterCA = "TEXTUREGROUP = 'COARSE'";
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND TEXTUREGROUP = 'COARSE'";
                }
                else
                {
                    filterUS = "TEXTUREGROUP = 'COARSE'";
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND TEXTUREGROUP = 'COARSE'";
                }
                else
                {
                    filterEU = "TEXTUREGROUP = 'COARSE'";
                    bEU = true;
                }
            }

            // Medium only
            if (ckboxUseMediumTexture.Checked & !ckboxUseCoarseTexture.Checked & !ckboxUseFineTexture.Checked)
            {
                // As in the coarse block, the region flag is set after writing, so any following
                // criterion is joined with AND.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND TEXTUREGROUP = 'MEDIUM'";
                }
                else
                {
                    filterCA = "TEXTUREGROUP = 'MEDIUM'";
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND TEXTUREGROUP = 'MEDIUM'";
                }
                else
                {
                    filterUS = "TEXTUREGROUP = 'MEDIUM'";
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND TEXTUREGROUP = 'MEDIUM'";
                }
                else
                {
                    filterEU = "TEXTUREGROUP = 'MEDIUM'";
                    bEU = true;
                }
            }

            // Fine only
            if (ckboxUseFineTexture.Checked & !ckboxUseCoarseTexture.Checked & !ckboxUseMediumTexture.Checked)
            {
                // Fine alone gives a single equality. Only the literal differs from the two blocks
                // above.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND TEXTUREGROUP = 'FINE'";
                }
                else
                {
                    filterCA = "TEXTUREGROUP = 'FINE'";
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND TEXTUREGROUP = 'FINE'";
                }
                else
                {
                    filterUS = "TEXTUREGROUP = 'FINE'";
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND TEXTUREGROUP = 'FINE'";
                }
                else
                {
                    filterEU = "TEXTUREGROUP = 'FINE'";
                    bEU = true;
                }
            }

            // MEDIUM OR COARSE
            if (!ckboxUseFineTexture.Checked & ckboxUseCoarseTexture.Checked & ckboxUseMediumTexture.Checked)
            {
                // Two ticked textures are written as one parenthesised OR, so the pair acts as a
                // single AND term. Example with no earlier clause: the filter becomes " (
                // TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ", with the double space
                // kept.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                }
                else
                {
                    filterCA = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                }
                else
                {
                    filterUS = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                }
                else
                {
                    filterEU = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                    bEU = true;
                }
            }

            // COARSE OR FINE
            if (!ckboxUseMediumTexture.Checked & ckboxUseCoarseTexture.Checked & ckboxUseFineTexture.Checked)
            {
                // Coarse with fine leaves medium out. The grouping is the same as in the block
                // above.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterCA = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterUS = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterEU = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                    bEU = true;
                }
            }

            // MEDIUM OR FINE
            if (!ckboxUseCoarseTexture.Checked & ckboxUseFineTexture.Checked & ckboxUseMediumTexture.Checked)
            {
                // Medium with fine leaves coarse out, again as one parenthesised OR term.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterCA = " ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterUS = " ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterEU = " ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                    bEU = true;
                }
            }

            // ALL
            if (ckboxUseFineTexture.Checked & ckboxUseCoarseTexture.Checked & ckboxUseMediumTexture.Checked)
            {
                // Ticking all three boxes still adds a clause. Features whose TEXTUREGROUP holds
                // any other value, or is NULL, are therefore excluded rather than left unfiltered.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterCA = " ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterUS = " ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    filterEU = " ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                    bEU = true;
                }
            }

            // Organic Content Topsoil 
            if (ckboxUseTopSoilOC.Checked)
            {
                // Each numeric criterion appends one comparison of a column with the box text.
                // Example: with a crop group already present and "1.2" in the box, filterCA gains
                // " AND T_OC >= 1.2".
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_OC >= " + SqlNumber(this.TopsoilOC.Text);
                }
                else
                {
                    filterCA = "T_OC >= " + SqlNumber(this.TopsoilOC.Text);
                    bCA = true;
                }

                // The United States and Europe blocks call SqlNumber again on the same text, so
                // all three regions compare against the same bound.
                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_OC >= " + SqlNumber(this.TopsoilOC.Text);
                }
                else
                {
                    filterUS = "T_OC >= " + SqlNumber(this.TopsoilOC.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_OC >= " + SqlNumber(this.TopsoilOC.Text);
                }
                else
                {
                    filterEU = "T_OC >= " + SqlNumber(this.TopsoilOC.Text);
                    bEU = true;
                }
            }

            // Organic Content SubSoil

            if (ckboxUseSubsoilOC.Checked)
            {
                // Subsoil organic content uses the same pattern against S_OC, reading its own
                // value box.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND S_OC >= " + SqlNumber(this.SubsoilOC.Text);
                }
                else
                {
                    filterCA = "S_OC >= " + SqlNumber(this.SubsoilOC.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND S_OC >= " + SqlNumber(this.SubsoilOC.Text);
                }
                else
                {
                    filterUS = "S_OC >= " + SqlNumber(this.SubsoilOC.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND S_OC >= " + SqlNumber(this.SubsoilOC.Text);
                }
                else
                {
                    filterEU = "S_OC >= " + SqlNumber(this.SubsoilOC.Text);
                    bEU = true;
                }
            }

            // pH Topsoil
            if (ckboxUseTopsoilPH.Checked)
            {
                // The pH lower bound is inclusive here. The matching less-than block further down
                // is strict.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_PH_H2O >= " + SqlNumber(this.TopsoilPH.Text);
                }
                else
                {
                    filterCA = "T_PH_H2O >= " + SqlNumber(this.TopsoilPH.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_PH_H2O >= " + SqlNumber(this.TopsoilPH.Text);
                }
                else
                {
                    filterUS = "T_PH_H2O >= " + SqlNumber(this.TopsoilPH.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_PH_H2O >= " + SqlNumber(this.TopsoilPH.Text);
                }
                else
                {
                    filterEU = "T_PH_H2O >= " + SqlNumber(this.TopsoilPH.Text);
                    bEU = true;
                }
            }

            // pH Subsoil
            if (ckboxUseSubsoilPH.Checked)
            {
                if (bCA == true)
                {
                    filterCA = filterCA + " AND S_PH_H2O >= " + SqlNumber(this.SubsoilPH.Text);
                }
                else
                {
                    filterCA = "S_PH_H2O >= " + SqlNumber(this.SubsoilPH.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND S_PH_H2O >= " + SqlNumber(this.SubsoilPH.Text);
                }
                else
                {
                    filterUS = "S_PH_H2O >= " + SqlNumber(this.SubsoilPH.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND S_PH_H2O >= " + SqlNumber(this.SubsoilPH.Text);
                }
                else
                {
                    filterEU = "S_PH_H2O >= " + SqlNumber(this.SubsoilPH.Text);
                    bEU = true;
                }
            }

            // Mean Annual Temp
            if (ckboxUseTemp.Checked)
            {
                // The box text is read only at this point. A value left in the box while its
                // checkbox was cleared is used again once the checkbox is ticked.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND MEANANNTEMP >= " + SqlNumber(this.TempBox.Text);
                }
                else
                {
                    filterCA = "MEANANNTEMP >= " + SqlNumber(this.TempBox.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND MEANANNTEMP >= " + SqlNumber(this.TempBox.Text);
                }
                else
                {
                    filterUS = "MEANANNTEMP >= " + SqlNumber(this.TempBox.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND MEANANNTEMP >= " + SqlNumber(this.TempBox.Text);
                }
                else
                {
                    filterEU = "MEANANNTEMP >= " + SqlNumber(this.TempBox.Text);
                    bEU = true;
                }
            }

            // Mean Annual Precip
            if (ckboxUsePrecip.Checked)
            {
                // Precipitation lower bound, same pattern against MEANANNPREC.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND MEANANNPREC >= " + SqlNumber(this.Precip.Text);
                }
                else
                {
                    filterCA = "MEANANNPREC >= " + SqlNumber(this.Precip.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND MEANANNPREC >= " + SqlNumber(this.Precip.Text);
                }
                else
                {
                    filterUS = "MEANANNPREC >= " + SqlNumber(this.Precip.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND MEANANNPREC >= " + SqlNumber(this.Precip.Text);
                }
                else
                {
                    filterEU = "MEANANNPREC >= " + SqlNumber(this.Precip.Text);
                    bEU = true;
                }
            }

            // Lower bound on T_CEC_CLAY taken from the CEC box.
            if (ckboxUseCEC.Checked)
            {
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_CEC_CLAY >= " + SqlNumber(this.CEC.Text);
                }
                else
                {
                    filterCA = "T_CEC_CLAY >= " + SqlNumber(this.CEC.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_CEC_CLAY >= " + SqlNumber(this.CEC.Text);
                }
                else
                {
                    filterUS = "T_CEC_CLAY >= " + SqlNumber(this.CEC.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_CEC_CLAY >= " + SqlNumber(this.CEC.Text);
                }
                else
                {
                    filterEU = "T_CEC_CLAY >= " + SqlNumber(this.CEC.Text);
                    bEU = true;
                }
            }

            // Lower bound on T_CEC_SOIL, which is a different column from T_CEC_CLAY above.
            if (ckboxUseCECSoil.Checked)
            {
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_CEC_SOIL >= " + SqlNumber(this.CECSoil.Text);
                }
                else
                {
                    filterCA = "T_CEC_SOIL >= " + SqlNumber(this.CECSoil.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_CEC_SOIL >= " + SqlNumber(this.CECSoil.Text);
                }
                else
                {
                    filterUS = "T_CEC_SOIL >= " + SqlNumber(this.CECSoil.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_CEC_SOIL >= " + SqlNumber(this.CECSoil.Text);
                }
                else
                {
                    filterEU = "T_CEC_SOIL >= " + SqlNumber(this.CECSoil.Text);
                    bEU = true;
                }
            }

            // Lower bound on S_REF_BULK_DENSITY taken from the BD box.
            if (ckboxUseBD.Checked)
            {
                if (bCA == true)
                {
                    filterCA = filterCA + " AND S_REF_BULK_DENSITY >= " + SqlNumber(this.BD.Text);
                }
                else
                {
                    filterCA = "S_REF_BULK_DENSITY >= " + SqlNumber(this.BD.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND S_REF_BULK_DENSITY >= " + SqlNumber(this.BD.Text);
                }
                else
                {
                    filterUS = "S_REF_BULK_DENSITY >= " + SqlNumber(this.BD.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND S_REF_BULK_DENSITY >= " + SqlNumber(this.BD.Text);
                }
                else
                {
                    filterEU = "S_REF_BULK_DENSITY >= " + SqlNumber(this.BD.Text);
                    bEU = true;
                }
            }


            // Organic Content Topsoil Less Than
            if (ckboxUseTopsoilOCLT.Checked)
            {
                // The less-than blocks add strict upper bounds, which combine with the lower
                // bounds above into a half-open range. Example: 1 and 3 in the two organic content
                // boxes give "T_OC >= 1 AND T_OC < 3", matching 1 up to but not including 3. If
                // the lower value is not below the upper one, no feature matches.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_OC < " + SqlNumber(this.TopsoilOCLT.Text);
                }
                else
                {
                    filterCA = "T_OC < " + SqlNumber(this.TopsoilOCLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_OC < " + SqlNumber(this.TopsoilOCLT.Text);
                }
                else
                {
                    filterUS = "T_OC < " + SqlNumber(this.TopsoilOCLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_OC < " + SqlNumber(this.TopsoilOCLT.Text);
                }
                else
                {
                    filterEU = "T_OC < " + SqlNumber(this.TopsoilOCLT.Text);
                    bEU = true;
                }
            }

            // Organic Content SubSoil

            if (ckboxUseSubsoilOCLT.Checked)
            {
                // Strict upper bound on S_OC, pairing with the subsoil organic content lower
                // bound.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND S_OC < " + SqlNumber(this.SubsoilOCLT.Text);
                }
                else
                {
                    filterCA = "S_OC < " + SqlNumber(this.SubsoilOCLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND S_OC < " + SqlNumber(this.SubsoilOCLT.Text);
                }
                else
                {
                    filterUS = "S_OC < " + SqlNumber(this.SubsoilOCLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND S_OC < " + SqlNumber(this.SubsoilOCLT.Text);
                }
                else
                {
                    filterEU = "S_OC < " + SqlNumber(this.SubsoilOCLT.Text);
                    bEU = true;
                }
            }

            // pH Topsoil
            if (ckboxUseTopsoilPHLT.Checked)
            {
                // Strict upper bound on topsoil pH. With 5.5 and 7 in the two boxes, features from
                // 5.5 up to but below 7 remain.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_PH_H2O < " + SqlNumber(this.TopsoilPHLT.Text);
                }
                else
                {
                    filterCA = "T_PH_H2O < " + SqlNumber(this.TopsoilPHLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_PH_H2O < " + SqlNumber(this.TopsoilPHLT.Text);
                }
                else
                {
                    filterUS = "T_PH_H2O < " + SqlNumber(this.TopsoilPHLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_PH_H2O < " + SqlNumber(this.TopsoilPHLT.Text);
                }
                else
                {
                    filterEU = "T_PH_H2O < " + SqlNumber(this.TopsoilPHLT.Text);
                    bEU = true;
                }
            }

            // pH Subsoil
            if (ckboxUseSubsoilPHLT.Checked)
            {
                // Strict upper bound on subsoil pH against S_PH_H2O.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND S_PH_H2O < " + SqlNumber(this.SubsoilPHLT.Text);
                }
                else
                {
                    filterCA = "S_PH_H2O < " + SqlNumber(this.SubsoilPHLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND S_PH_H2O < " + SqlNumber(this.SubsoilPHLT.Text);
                }
                else
                {
                    filterUS = "S_PH_H2O < " + SqlNumber(this.SubsoilPHLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND S_PH_H2O < " + SqlNumber(this.SubsoilPHLT.Text);
                }
                else
                {
                    filterEU = "S_PH_H2O < " + SqlNumber(this.SubsoilPHLT.Text);
                    bEU = true;
                }
            }

            // Mean Annual Temp LT
            if (ckboxUseTempLT.Checked)
            {
                // Temperature range example: 5 and 12 keep features whose MEANANNTEMP is at least
                // 5 and below 12.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND MEANANNTEMP < " + SqlNumber(this.TempLT.Text);
                }
                else
                {
                    filterCA = "MEANANNTEMP < " + SqlNumber(this.TempLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND MEANANNTEMP < " + SqlNumber(this.TempLT.Text);
                }
                else
                {
                    filterUS = "MEANANNTEMP < " + SqlNumber(this.TempLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND MEANANNTEMP < " + SqlNumber(this.TempLT.Text);
                }
                else
                {
                    filterEU = "MEANANNTEMP < " + SqlNumber(this.TempLT.Text);
                    bEU = true;
                }
            }

            // Mean Annual Precip
            if (ckboxUsePrecipLT.Checked)
            {
                // Strict upper bound on MEANANNPREC, from the PrecipLT box.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND MEANANNPREC < " + SqlNumber(this.PrecipLT.Text);
                }
                else
                {
                    filterCA = "MEANANNPREC < " + SqlNumber(this.PrecipLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND MEANANNPREC < " + SqlNumber(this.PrecipLT.Text);
                }
                else
                {
                    filterUS = "MEANANNPREC < " + SqlNumber(this.PrecipLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND MEANANNPREC < " + SqlNumber(this.PrecipLT.Text);
                }
                else
                {
                    filterEU = "MEANANNPREC < " + SqlNumber(this.PrecipLT.Text);
                    bEU = true;
                }
            }

            // Strict upper bound on T_CEC_CLAY, from the CECLT box.
            if (ckboxUseCECLT.Checked)
            {
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_CEC_CLAY < " + SqlNumber(this.CECLT.Text);
                }
                else
                {
                    filterCA = "T_CEC_CLAY < " + SqlNumber(this.CECLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_CEC_CLAY < " + SqlNumber(this.CECLT.Text);
                }
                else
                {
                    filterUS = "T_CEC_CLAY < " + SqlNumber(this.CECLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_CEC_CLAY < " + SqlNumber(this.CECLT.Text);
                }
                else
                {
                    filterEU = "T_CEC_CLAY < " + SqlNumber(this.CECLT.Text);
                    bEU = true;
                }
            }

            // Strict upper bound on T_CEC_SOIL, from the CECSoilLT box.
            if (ckboxUseCECSoilLT.Checked)
            {
                if (bCA == true)
                {
                    filterCA = filterCA + " AND T_CEC_SOIL < " + SqlNumber(this.CECSoilLT.Text);
                }
                else
                {
                    filterCA = "T_CEC_SOIL < " + SqlNumber(this.CECSoilLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND T_CEC_SOIL < " + SqlNumber(this.CECSoilLT.Text);
                }
                else
                {
                    filterUS = "T_CEC_SOIL < " + SqlNumber(this.CECSoilLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND T_CEC_SOIL < " + SqlNumber(this.CECSoilLT.Text);
                }
                else
                {
                    filterEU = "T_CEC_SOIL < " + SqlNumber(this.CECSoilLT.Text);
                    bEU = true;
                }
            }

            // Strict upper bound on S_REF_BULK_DENSITY. It is the last of the numeric criteria
            // before the slope group.
            if (ckboxUseBDLT.Checked)
            {
                if (bCA == true)
                {
                    filterCA = filterCA + " AND S_REF_BULK_DENSITY < " + SqlNumber(this.BDLT.Text);
                }
                else
                {
                    filterCA = "S_REF_BULK_DENSITY < " + SqlNumber(this.BDLT.Text);
                    bCA = true;
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND S_REF_BULK_DENSITY < " + SqlNumber(this.BDLT.Text);
                }
                else
                {
                    filterUS = "S_REF_BULK_DENSITY < " + SqlNumber(this.BDLT.Text);
                    bUS = true;
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND S_REF_BULK_DENSITY < " + SqlNumber(this.BDLT.Text);
                }
                else
                {
                    filterEU = "S_REF_BULK_DENSITY < " + SqlNumber(this.BDLT.Text);
                    bEU = true;
                }
            }

            // Slope classes are ORed in one parenthesised group that is ANDed with the earlier
            // clauses. The same group goes to all three regions.
            if (SlopeClass1.Checked || SlopeClass2.Checked || SlopeClass3.Checked || SlopeClass4.Checked || SlopeClass5.Checked)
            {

                // The slope block only prepends AND and has no else branch. A region with nothing
                // written yet starts directly with the opening parenthesis.
                if (bCA == true)
                {
                    filterCA = filterCA + " AND ";
                }

                if (bUS == true)
                {
                    filterUS = filterUS + " AND ";
                }

                if (bEU == true)
                {
                    filterEU = filterEU + " AND ";
                }

                // The parenthesis opens after the AND so the slope ORs stay one term. AND binds
                // tighter than OR, so without it "X AND SlopeCls1 = 1 OR SlopeCls2 = 1" would
                // match every class 2 feature whatever X is.
                filterCA = filterCA + "( ";
                filterUS = filterUS + "( ";
                filterEU = filterEU + "( ";

                // Each ticked class adds a test of its own flag column. The ticked classes are
                // joined by OR, so a feature matches when any chosen class column equals 1.
                if (SlopeClass1.Checked)
                {
                    filterCA = filterCA + "SlopeCls1 = 1 OR ";
                    bCA = true;
                    filterUS = filterUS + "SlopeCls1 = 1 OR ";
                    bUS = true;
                    filterEU = filterEU + "SlopeCls1 = 1 OR ";
                    bEU = true;
                }

                if (SlopeClass2.Checked)
                {
                    filterCA = filterCA + "SlopeCls2 = 1 OR ";
                    bCA = true;
                    filterUS = filterUS + "SlopeCls2 = 1 OR ";
                    bUS = true;
                    filterEU = filterEU + "SlopeCls2 = 1 OR ";
                    bEU = true;
                }

                if (SlopeClass3.Checked)
                {
                    filterCA = filterCA + "SlopeCls3 = 1 OR ";
                    bCA = true;
                    filterUS = filterUS + "SlopeCls3 = 1 OR ";
                    bUS = true;
                    filterEU = filterEU + "SlopeCls3 = 1 OR ";
                    bEU = true;
                }

                if (SlopeClass4.Checked)
                {
                    filterCA = filterCA + "SlopeCls4 = 1 OR ";
                    bCA = true;
                    filterUS = filterUS + "SlopeCls4 = 1 OR ";
                    bUS = true;
                    filterEU = filterEU + "SlopeCls4 = 1 OR ";
                    bEU = true;
                }

                if (SlopeClass5.Checked)
                {
                    // Class 5 is written last and without a trailing OR, so when it is ticked
                    // there is nothing to trim.
                    filterCA = filterCA + "SlopeCls5 = 1";
                    bCA = true;
                    filterUS = filterUS + "SlopeCls5 = 1";
                    bUS = true;
                    filterEU = filterEU + "SlopeCls5 = 1";
                    bEU = true;
                }

                // Every slope term except class 5 is written with a trailing " OR ". When class 5
                // is unchecked, the last term leaves a dangling " OR " that is cut here. Example:
                // classes 1 and 3 give "( SlopeCls1 = 1 OR SlopeCls3 = 1) ". The outer condition
                // guarantees at least one term, so the parentheses are never empty.
                if (filterCA.EndsWith(" OR "))
                {
                    // Four characters are removed, exactly the length of " OR ".
                    filterCA = filterCA.Remove(filterCA.Length - 4, 4);
                }

                if (filterUS.EndsWith(" OR "))
                {
                    filterUS = filterUS.Remove(filterUS.Length - 4, 4);
                }

                if (filterEU.EndsWith(" OR "))
                {
                    filterEU = filterEU.Remove(filterEU.Length - 4, 4);
                }

                // Closing all three groups after the trim gives balanced parentheses, for example
                // "( SlopeCls5 = 1) " when only class 5 is ticked.
                filterCA = filterCA + ") ";
                filterUS = filterUS + ") ";
                filterEU = filterEU + ") ";
            }

            // The expressions are shown before any region check, so the text boxes reflect the
            // last query even for regions that are not applied.
            textBoxSQLCA.Text = filterCA;
            // All three boxes are written, whatever the region checkboxes say.
            textBoxSQLUS.Text = filterUS;
            textBoxSQLEU.Text = filterEU;

            // A region whose filter came out empty is unticked, so the block below neither shows
            // its layer nor writes a definition expression for it. Every non-crop clause is added
            // to all three filters, so only the per-region crop lists can leave one region empty
            // while another is not.
            if (textBoxSQLCA.Text == "" && checkBoxQueryCanada.Checked == true)
            {
                checkBoxQueryCanada.Checked = false;
            }

            if (textBoxSQLUS.Text == "" && checkBoxQueryUSA.Checked == true)
            {
                checkBoxQueryUSA.Checked = false;
            }

            if (textBoxSQLEU.Text == "" && checkBoxQueryEU.Checked == true)
            {
                checkBoxQueryEU.Checked = false;
            }

            // All six layers are hidden next so that only the regions applied by this query are
            // visible afterwards. The crop layers are not turned back on in this method.
            pActiveView = mxDoc.ActiveView;

            // Turn off all layers
            SoilClimateCropsCALayer.Visible = false;
            // These assignments need all six layer fields set, so the map must hold layers with
            // the exact names the constructor looks for.
            SoilClimateCropsUSLayer.Visible = false;
            SoilClimateCropsEULayer.Visible = false;
            CropCanLayer.Visible = false;
            CropUSLayer.Visible = false;
            CropEULayer.Visible = false;

            // Turn on selected layers and set filter
            if (checkBoxQueryCanada.Checked)
            {
                // The definition expression limits which features the layer draws. An empty filter
                // never reaches this point because of the unticking above.
                pFLDefinition = (IFeatureLayerDefinition2)SoilClimateCropsCALayer;
                // The full filter replaces any expression the layer had. A region that is not
                // applied keeps the expression it last received, and only its visibility is turned
                // off above.
                pFLDefinition.DefinitionExpression = filterCA;
                SoilClimateCropsCALayer.Visible = true;
                // Each applied region assigns the view extent in turn, so the last assignment made
                // before the refresh decides what the map shows.
                pActiveView.Extent = SoilClimateCropsCALayer.AreaOfInterest;
            }

            if (checkBoxQueryUSA.Checked)
            {
                // Same steps for the United States layer. If both Canada and the United States are
                // ticked, its extent replaces the Canadian one until the checks further down
                // adjust it.
                pFLDefinition = (IFeatureLayerDefinition2)SoilClimateCropsUSLayer;
                pFLDefinition.DefinitionExpression = filterUS;
                SoilClimateCropsUSLayer.Visible = true;
                pActiveView.Extent = SoilClimateCropsUSLayer.AreaOfInterest;
            }

            if (checkBoxQueryEU.Checked)
            {
                // Europe is applied last, so with Europe alone the view ends on the European
                // layer's area of interest.
                pFLDefinition = (IFeatureLayerDefinition2)SoilClimateCropsEULayer;
                pFLDefinition.DefinitionExpression = filterEU;
                SoilClimateCropsEULayer.Visible = true;
                pActiveView.Extent = SoilClimateCropsEULayer.AreaOfInterest;
            }

            if (checkBoxQueryCanada.Checked & checkBoxQueryUSA.Checked)
            {
                pActiveView.Extent = SoilClimateCropsCALayer.AreaOfInterest;
            }

            // Two or more regions take the extent of both continents; one region keeps its own.
            if ((checkBoxQueryCanada.Checked & checkBoxQueryUSA.Checked) | ((checkBoxQueryCanada.Checked | checkBoxQueryUSA.Checked) & checkBoxQueryEU.Checked))
            {
                // Example: Canada alone keeps the Canadian extent, while the United States with
                // Europe, or Canada with the United States, switches to the whole area of the
                // ecoregion similarity layer. That layer must then have been found at
                // construction.
                pActiveView.Extent = EcoSimilarityLayer.AreaOfInterest;
            }

            // Redraws the view so the new visibility, definition expressions and extent appear.
            pActiveView.Refresh();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selection changes in a crop list do nothing here. ApplyQuery_Click reads only the
        /// checked items when it runs.
        /// </summary>
        private void ckListCrops_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the value box enabled only while its checkbox is ticked. ApplyQuery decides by the
        /// checkbox state, not by the box's Enabled flag.
        /// </summary>
        private void ckboxUseTopSoilOC_CheckedChanged(object sender, EventArgs e)
        {
            // Same effect as assigning the checkbox state to TopsoilOC.Enabled. Disabling the box
            // leaves its text unchanged, so the old value comes back when the box is ticked again.
            if (this.ckboxUseTopSoilOC.Checked == false)
            {
                TopsoilOC.Enabled = false;
            }
            else
            {
                TopsoilOC.Enabled = true;
            }
        }

        private void ckboxUseSubsoilOC_CheckedChanged(object sender, EventArgs e)
        {
            // Same pairing for the subsoil organic content box that feeds the S_OC lower bound.
            if (this.ckboxUseSubsoilOC.Checked == false)
            {
                SubsoilOC.Enabled = false;
            }
            else
            {
                SubsoilOC.Enabled = true;
            }
        }

        private void ckboxUseTopsoilPH_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the topsoil pH box only while its lower-bound checkbox is ticked.
            if (this.ckboxUseTopsoilPH.Checked == false)
            {
                TopsoilPH.Enabled = false;
            }
            else
            {
                TopsoilPH.Enabled = true;
            }
        }

        private void ckboxUseSubsoilPH_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the subsoil pH box only while its lower-bound checkbox is ticked.
            if (this.ckboxUseSubsoilPH.Checked == false)
            {
                SubsoilPH.Enabled = false;
            }
            else
            {
                SubsoilPH.Enabled = true;
            }
        }

        private void ckboxUseTemp_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the temperature box that feeds the MEANANNTEMP lower bound.
            if (this.ckboxUseTemp.Checked == false)
            {
                TempBox.Enabled = false;
            }
            else
            {
                TempBox.Enabled = true;
            }
        }

        private void ckboxUsePrecip_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the precipitation box that feeds the MEANANNPREC lower bound.
            if (this.ckboxUsePrecip.Checked == false)
            {
                Precip.Enabled = false;
            }
            else
            {
                Precip.Enabled = true;
            }
        }

        private void chkboxUseTopsoilOCLT_CheckedChanged(object sender, EventArgs e)
        {
            // Pairs the topsoil organic content upper-bound box with its checkbox. The handler
            // name starts with chkbox, while the checkbox it reads is ckboxUseTopsoilOCLT.
            if (this.ckboxUseTopsoilOCLT.Checked == false)
            {
                TopsoilOCLT.Enabled = false;
            }
            else
            {
                TopsoilOCLT.Enabled = true;
            }
        }

        private void ckboxUseSubsoilOCLT_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the subsoil organic content upper-bound box only while its checkbox is
            // ticked.
            if (this.ckboxUseSubsoilOCLT.Checked == false)
            {
                SubsoilOCLT.Enabled = false;
            }
            else
            {
                SubsoilOCLT.Enabled = true;
            }
        }
        #endregion

    }
}
