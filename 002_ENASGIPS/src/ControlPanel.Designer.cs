namespace ENASGIPS
{
    public partial class ControlPanel : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage SiteSelectionTab;
        private System.Windows.Forms.CheckedListBox checkedListBoxTaxon;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox BDLT;
        private System.Windows.Forms.TextBox BD;
        private System.Windows.Forms.TextBox CECSoilLT;
        private System.Windows.Forms.TextBox CECSoil;
        private System.Windows.Forms.TextBox CECLT;
        private System.Windows.Forms.TextBox CEC;
        private System.Windows.Forms.TextBox TopsoilPH;
        private System.Windows.Forms.TextBox textBoxSQLCA;
        private System.Windows.Forms.TextBox PrecipLT;
        private System.Windows.Forms.TextBox Precip;
        private System.Windows.Forms.TextBox TopsoilOC;
        private System.Windows.Forms.TextBox TempLT;
        private System.Windows.Forms.TextBox TopsoilOCLT;
        private System.Windows.Forms.TextBox SubsoilOC;
        private System.Windows.Forms.TextBox SubsoilOCLT;
        private System.Windows.Forms.TextBox SubsoilPHLT;
        private System.Windows.Forms.TextBox SubsoilPH;
        private System.Windows.Forms.TextBox TopsoilPHLT;
        private System.Windows.Forms.CheckBox ckboxUseBDLT;
        private System.Windows.Forms.CheckBox ckboxUseBD;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox ckboxUseCECSoilLT;
        private System.Windows.Forms.CheckBox ckboxUseCECSoil;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox ckboxUseCECLT;
        private System.Windows.Forms.CheckBox ckboxUseCEC;
        private System.Windows.Forms.CheckedListBox ckListCropsEU;
        private System.Windows.Forms.CheckedListBox ckListCropsUS;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button RemoveTheQuery;
        private System.Windows.Forms.Button GenerateQueryReport;
        private System.Windows.Forms.CheckBox ckboxUsePrecipLT;
        private System.Windows.Forms.Button ApplyQuery;
        private System.Windows.Forms.CheckBox ckboxUsePrecip;
        private System.Windows.Forms.CheckedListBox ckListCropsCA;
        private System.Windows.Forms.CheckBox ckboxUseFineTextureCA;
        private System.Windows.Forms.CheckBox chkboxUseMediumTextureCA;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox ckboxUseCourseTexture;
        private System.Windows.Forms.CheckBox ckboxUseTempLT;
        private System.Windows.Forms.CheckBox ckboxUseTopsoilOCLT;
        private System.Windows.Forms.CheckBox ckboxUseTemp;
        private System.Windows.Forms.CheckBox ckboxUseTopSoilOC;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox ckboxUseSubsoilPHLT;
        private System.Windows.Forms.CheckBox ckboxUseSubsoilPH;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox ckboxUseSubsoilOC;
        private System.Windows.Forms.CheckBox ckboxUseSubsoilOCLT;
        private System.Windows.Forms.CheckBox ckboxUseTopsoilPHLT;
        private System.Windows.Forms.CheckBox ckboxUseTopsoilPH;
        private System.Windows.Forms.TabPage UserSites;
        private System.Windows.Forms.Button DeleteSite;
        private System.Windows.Forms.Button PreviousSite;
        private System.Windows.Forms.TextBox SiteDescription;
        private System.Windows.Forms.TextBox SiteLat;
        private System.Windows.Forms.TextBox SiteLong;
        private System.Windows.Forms.Button NextSite;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button CreateSite;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button ShowDensity;
        private System.Windows.Forms.ListBox USCropDensityList;
        private System.Windows.Forms.ListBox CACropDensityList;
        private System.Windows.Forms.ListBox EUCropDensityList;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox ModelThresholdCombo;
        private System.Windows.Forms.CheckBox ShowEcoregionLayer;
        private System.Windows.Forms.CheckBox chkboxOppositeContinent;
        private System.Windows.Forms.TextBox RootEcoregion;
        private System.Windows.Forms.DataGridView dataGridViewSelected;
        private System.Windows.Forms.Button btnRunSimilarityModelH;
        private System.Windows.Forms.Button SelectRootEcoregionHolistic;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button ClearModelResults;
        private System.Windows.Forms.Button GenerateHTMLReport;
        private System.Windows.Forms.Button ShowResults;
        private System.Windows.Forms.TabControl TabInformation;
        private System.Windows.Forms.TabControl tabControlCropSelector;
        private System.Windows.Forms.TabPage tabPageCanada;
        private System.Windows.Forms.TabPage tabPageUS;
        private System.Windows.Forms.TextBox TempBox;
        private System.Windows.Forms.TabPage tabPageEU;
        private System.Windows.Forms.CheckBox checkBoxQueryCanada;
        private System.Windows.Forms.CheckBox checkBoxQueryUSA;
        private System.Windows.Forms.CheckBox checkBoxQueryEU;
        private System.Windows.Forms.TextBox textBoxSQLEU;
        private System.Windows.Forms.TextBox textBoxSQLUS;
        private System.Windows.Forms.CheckBox checkBoxDrawDensityEU;
        private System.Windows.Forms.CheckBox checkBoxDrawDensityUS;
        private System.Windows.Forms.CheckBox checkBoxDrawDensityCA;
        private System.Windows.Forms.TabControl tabControlDensity;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxSiteNumber;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxSiteName;
        private System.Windows.Forms.CheckBox checkBoxShowUserSites;
        private System.Windows.Forms.Button SaveSite2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button CrankMatrixReport;
        private System.Windows.Forms.TabPage WeightsOfEvidence;
        private System.Windows.Forms.GroupBox SIMGroup;
        private System.Windows.Forms.CheckBox useTextureRankSIM;
        private System.Windows.Forms.CheckBox usepHSIM;
        private System.Windows.Forms.CheckBox useOrganicCarbonSIM;
        private System.Windows.Forms.CheckBox UseTemperatureSim;
        private System.Windows.Forms.CheckBox UsePrecipitationSim;
        private System.Windows.Forms.ComboBox ModelThresholdComboWOE;
        private System.Windows.Forms.CheckBox ShowEcoregionLayerWOE;
        private System.Windows.Forms.CheckBox chkboxOppositeContinentWOE;
        private System.Windows.Forms.TextBox RootEcoregionWOE;
        private System.Windows.Forms.DataGridView dataGridViewSelectedWOE;
        private System.Windows.Forms.Button btnRunSimilarityModelWOE;
        private System.Windows.Forms.Button SelectRootEcoregionWOE;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button ClearModelResultsWOE;
        private System.Windows.Forms.Button GenerateHTMLReportWOE;
        private System.Windows.Forms.Button ShowResultsWOE;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.CheckBox SlopeClass1;
        private System.Windows.Forms.CheckBox SlopeClass2;
        private System.Windows.Forms.CheckBox SlopeClass5;
        private System.Windows.Forms.CheckBox SlopeClass4;
        private System.Windows.Forms.CheckBox SlopeClass3;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Button button1;

        private string MXDPath;
        private string MXDRootPath;
        private System.Collections.Hashtable cropHash;
        private ESRI.ArcGIS.ArcMapUI.IMxDocument mxDoc;
        private ESRI.ArcGIS.Carto.IMaps theMapCollection;
        private ESRI.ArcGIS.Carto.IMap theMap;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _SiteLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _EcoSimilarityLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _NAEcoregionsLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _SoilClimateCropsCALayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _SoilClimateCropsUSLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _SoilClimateCropsEULayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _CropCanLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _CropUSLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _CropEULayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _GraphicLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _EcoregionLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _EcoregionsCountriesLayer;
        private static ESRI.ArcGIS.Carto.IFeatureLayer _EcoregionsSIM;
        private static ESRI.ArcGIS.Geodatabase.ITable _TableEcoSum;
        private static ESRI.ArcGIS.Geodatabase.ITable _TableSimSum;
        private static ESRI.ArcGIS.Geodatabase.ITable _TableMatrix;
        private static ESRI.ArcGIS.Geodatabase.ITable _TableRegionsList;
        private object b;
    }
}
