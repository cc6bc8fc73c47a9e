/*
 * Holds the state of a WinForms user control that works against an ArcMap document. It declares
 * the controls of its tabbed panel: attribute-threshold queries, site entry with previous and next
 * navigation, crop density lists, and two ecoregion similarity tabs. It also keeps references to
 * the document, its maps and one map, plus feature layers and tables. The controls and document
 * references are instance fields, while the layer and table references are static and are shared
 * by every ControlPanel in the process. Dispose releases the component container and then hands
 * cleanup to the base UserControl.
 */
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.GeoDatabaseUI;

namespace ENASGIPS
{
	public partial class ControlPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Container for the form's non-visual components; it can be null, which is why Dispose
		/// checks it before calling it.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        
        /// <summary>
        /// Controls of the site selection tab: each numeric TextBox, such as TopsoilPH, has a
        /// CheckBox with a matching name, such as ckboxUseTopsoilPH, and the LT-suffixed boxes are
        /// paired the same way.
        /// </summary>
        private TabPage SiteSelectionTab;
        private CheckedListBox checkedListBoxTaxon;
        private Label label11;
        private TextBox BDLT;
        private TextBox BD;
        private TextBox CECSoilLT;
        private TextBox CECSoil;
        private TextBox CECLT;
        private TextBox CEC;
        private TextBox TopsoilPH;
        /// <summary>
        /// This SQL text box is declared among the threshold boxes, but it belongs with
        /// textBoxSQLUS and textBoxSQLEU further down, giving one SQL box per region.
        /// </summary>
        private TextBox textBoxSQLCA;
        private TextBox PrecipLT;
        private TextBox Precip;
        private TextBox TopsoilOC;
        private TextBox TempLT;
        private TextBox TopsoilOCLT;
        private TextBox SubsoilOC;
        private TextBox SubsoilOCLT;
        private TextBox SubsoilPHLT;
        private TextBox SubsoilPH;
        private TextBox TopsoilPHLT;
        private CheckBox ckboxUseBDLT;
        private CheckBox ckboxUseBD;
        private Label label10;
        private CheckBox ckboxUseCECSoilLT;
        private CheckBox ckboxUseCECSoil;
        private Label label9;
        private CheckBox ckboxUseCECLT;
        private CheckBox ckboxUseCEC;
        private CheckedListBox ckListCropsEU;
        private CheckedListBox ckListCropsUS;
        private PictureBox pictureBox1;
        private Button RemoveTheQuery;
        private Button GenerateQueryReport;
        private CheckBox ckboxUsePrecipLT;
        private Button ApplyQuery;
        private CheckBox ckboxUsePrecip;
        private CheckedListBox ckListCropsCA;
        private CheckBox ckboxUseFineTexture;
        private CheckBox ckboxUseMediumTexture;
        private Label label6;
        private CheckBox ckboxUseCoarseTexture;
        private CheckBox ckboxUseTempLT;
        private CheckBox ckboxUseTopsoilOCLT;
        private CheckBox ckboxUseTemp;
        private CheckBox ckboxUseTopSoilOC;
        private Label label5;
        private CheckBox ckboxUseSubsoilPHLT;
        private CheckBox ckboxUseSubsoilPH;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private CheckBox ckboxUseSubsoilOC;
        private CheckBox ckboxUseSubsoilOCLT;
        private CheckBox ckboxUseTopsoilPHLT;
        private CheckBox ckboxUseTopsoilPH;

        /// <summary>
        /// Controls of the site tab: the coordinate and description boxes together with the create,
        /// delete, previous and next buttons.
        /// </summary>
        private TabPage UserSites;
        private Button DeleteSite;
        private Button PreviousSite;
        private TextBox SiteDescription;
        private TextBox SiteLat;
        private TextBox SiteLong;
        private Button NextSite;
        private Label label18;
        private Label label17;
        private Button CreateSite;

        private TabPage tabPage3;
        private Label label15;
        private Label label14;
        private Label label12;
        private Label label8;
        private PictureBox pictureBox2;
        private Button ShowDensity;
        private ListBox USCropDensityList;
        private ListBox CACropDensityList;
        private ListBox EUCropDensityList;

        /// <summary>
        /// Controls of the holistic similarity tab; the WeightsOfEvidence tab below repeats this
        /// set with a WOE suffix, so changes to one set usually need the same change in the other.
        /// </summary>
        private TabPage tabPage1;
        private ComboBox ModelThresholdCombo;
        private CheckBox ShowEcoregionLayer;
        private CheckBox chkboxOppositeContinent;
        private TextBox RootEcoregion;
        private DataGridView dataGridViewSelected;
        private Button btnRunSimilarityModelH;
        private Button SelectRootEcoregionHolistic;
        private Label label7;
        private Button ClearModelResults;
        private Button GenerateHTMLReport;
        private Button ShowResults;

        /// <summary>
        /// The two map document path strings, kept per instance.
        /// </summary>
        private string MXDPath;
        private string MXDRootPath;
        private TabControl TabInformation;
        private TabControl tabControlCropSelector;
        private TabPage tabPageCanada;
        private TabPage tabPageUS;
        /// <summary>
        /// Non-generic Hashtable, so every lookup returns object and needs a cast, and a missing
        /// key yields null rather than an exception.
        /// </summary>
        private Hashtable cropHash;
        /// <summary>
        /// The ArcMap document, its map collection and a single map from it; these are per
        /// instance, unlike the static layer fields that follow.
        /// </summary>
        private IMxDocument mxDoc;
        private IMaps theMapCollection;
        private IMap theMap;
        private TextBox TempBox;
        /// <summary>
        /// Static layer references are shared across all instances. A layer assigned through one
        /// ControlPanel is seen by every other one and stays referenced after this control is
        /// disposed, because Dispose does not clear these fields.
        /// </summary>
        private static IFeatureLayer _SiteLayer;
        private static IFeatureLayer _EcoSimilarityLayer;
        private static IFeatureLayer _NAEcoregionsLayer;
        private static IFeatureLayer _SoilClimateCropsCALayer;
        private static IFeatureLayer _SoilClimateCropsUSLayer;
        private static IFeatureLayer _SoilClimateCropsEULayer;
        private static IFeatureLayer _CropCanLayer;
        private static IFeatureLayer _CropUSLayer;
        private static IFeatureLayer _CropEULayer;
        private static IFeatureLayer _GraphicLayer;

        private static IFeatureLayer _EcoregionLayer;
        private static IFeatureLayer _EcoregionsCountriesLayer;
        private static IFeatureLayer _EcoregionsSIM;
        
        /// <summary>
        /// Static table references follow the same sharing and lifetime rules as the static layers
        /// above.
        /// </summary>
        private static ITable _TableEcoSum;
        private static ITable _TableSimSum;
        private static ITable _TableMatrix;
        private static ITable _TableRegionsList;
        private TabPage tabPageEU;
        private CheckBox checkBoxQueryCanada;
        private CheckBox checkBoxQueryUSA;
        private CheckBox checkBoxQueryEU;
        private TextBox textBoxSQLEU;
        private TextBox textBoxSQLUS;
        private CheckBox checkBoxDrawDensityEU;
        private CheckBox checkBoxDrawDensityUS;
        private CheckBox checkBoxDrawDensityCA;
        private TabControl tabControlDensity;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private Label label19;
        private TextBox textBoxSiteNumber;
        private Label label20;
        private TextBox textBoxSiteName;
        private CheckBox checkBoxShowUserSites;
        private Button SaveSite2;
        private Label label22;
        private Label label21;
        private Label label16;
        private Label label23;
        private Button CrankMatrixReport;
        private TabPage WeightsOfEvidence;
        /// <summary>
        /// Group box holding the check boxes for the texture, pH, organic carbon, temperature and
        /// precipitation similarity criteria.
        /// </summary>
        private GroupBox SIMGroup;
        private CheckBox useTextureRankSIM;
        private CheckBox usepHSIM;
        private CheckBox useOrganicCarbonSIM;
        private CheckBox UseTemperatureSim;
        private CheckBox UsePrecipitationSim;
        private ComboBox ModelThresholdComboWOE;
        private CheckBox ShowEcoregionLayerWOE;
        private CheckBox chkboxOppositeContinentWOE;
        private TextBox RootEcoregionWOE;
        private DataGridView dataGridViewSelectedWOE;
        private Button btnRunSimilarityModelWOE;
        private Button SelectRootEcoregionWOE;
        private Label label13;
        private Button ClearModelResultsWOE;
        private Button GenerateHTMLReportWOE;
        private Button ShowResultsWOE;
        private TabControl tabControl1;
        private TabPage tabPage7;
        private TabPage tabPage8;
        /// <summary>
        /// The five slope class check boxes are declared out of numeric order; declaration order
        /// has no effect on behaviour.
        /// </summary>
        private CheckBox SlopeClass1;
        private CheckBox SlopeClass2;
        private CheckBox SlopeClass5;
        private CheckBox SlopeClass4;
        private CheckBox SlopeClass3;
        private Label label26;
        private Label label24;
        private PictureBox pictureBox3;
        private Button button1;

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false when
        /// called from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path, managed objects such as the container may already have been
            // finalized, so they are only disposed when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call must run on both paths so that the UserControl releases its window
            // handle and its child controls.
            base.Dispose(disposing);
        }
	}
}
