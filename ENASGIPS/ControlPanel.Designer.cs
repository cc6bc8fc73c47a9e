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

        #region Component Designer generated code

        /// <summary>
        /// The panel's two tabs: the site-selection query, and the similarity model with its holistic
        /// and weights-of-evidence tabs. Every handler is wired here to its control.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabInformation = new System.Windows.Forms.TabControl();
            this.SiteSelectionTab = new System.Windows.Forms.TabPage("Site Selection");
            this.tabPage1 = new System.Windows.Forms.TabPage("Ecoregion Similarity");
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage("Holistic");
            this.WeightsOfEvidence = new System.Windows.Forms.TabPage("Weights of Evidence");
            this.SuspendLayout();

            // Site selection: crops per region, FAO taxon, texture, slope, the soil and climate
            // criteria with their value boxes, the regions and their queries.
            System.Windows.Forms.TabPage site = this.SiteSelectionTab;
            site.AutoScroll = true;
            this.tabControlCropSelector = Place(site, new System.Windows.Forms.TabControl(), null, 5, 5, 395, 160);
            this.tabPageCanada = new System.Windows.Forms.TabPage("Canada crops");
            this.tabPageUS = new System.Windows.Forms.TabPage("US crops");
            this.tabPageEU = new System.Windows.Forms.TabPage("EU crops");
            this.ckListCropsCA = new System.Windows.Forms.CheckedListBox();
            this.ckListCropsUS = new System.Windows.Forms.CheckedListBox();
            this.ckListCropsEU = new System.Windows.Forms.CheckedListBox();
            this.tabPageCanada.Controls.Add(this.ckListCropsCA);
            this.tabPageUS.Controls.Add(this.ckListCropsUS);
            this.tabPageEU.Controls.Add(this.ckListCropsEU);
            foreach (System.Windows.Forms.CheckedListBox crops in new[] { this.ckListCropsCA, this.ckListCropsUS, this.ckListCropsEU })
            {
                crops.Dock = System.Windows.Forms.DockStyle.Fill;
                crops.CheckOnClick = true;
                crops.MultiColumn = true;
                crops.ColumnWidth = 180;
            }
            this.tabControlCropSelector.TabPages.AddRange(new[] { this.tabPageCanada, this.tabPageUS, this.tabPageEU });

            Place(site, new System.Windows.Forms.Label(), "FAO taxon", 5, 172, 80);
            this.checkedListBoxTaxon = Place(site, new System.Windows.Forms.CheckedListBox(), null, 90, 170, 310, 80);
            this.checkedListBoxTaxon.CheckOnClick = true;
            this.checkedListBoxTaxon.Items.AddRange(new object[] {
                "Calcaric Regosols", "Calcic Chernozems", "Calcic Kastanozems", "Dystric Cambisols", "Eutric Cambisols",
                "Gleyic Podzols", "Haplic Luvisols", "Haplic Phaeozems", "Haplic Podzols"});

            Place(site, new System.Windows.Forms.Label(), "Texture", 5, 257, 80);
            this.ckboxUseCoarseTexture = Place(site, new System.Windows.Forms.CheckBox(), "Coarse", 90, 255, 80);
            this.ckboxUseMediumTexture = Place(site, new System.Windows.Forms.CheckBox(), "Medium", 175, 255, 80);
            this.ckboxUseFineTexture = Place(site, new System.Windows.Forms.CheckBox(), "Fine", 260, 255, 80);
            Place(site, new System.Windows.Forms.Label(), "Slope class", 5, 282, 80);
            this.SlopeClass1 = Place(site, new System.Windows.Forms.CheckBox(), "1", 90, 280, 40);
            this.SlopeClass2 = Place(site, new System.Windows.Forms.CheckBox(), "2", 135, 280, 40);
            this.SlopeClass3 = Place(site, new System.Windows.Forms.CheckBox(), "3", 180, 280, 40);
            this.SlopeClass4 = Place(site, new System.Windows.Forms.CheckBox(), "4", 225, 280, 40);
            this.SlopeClass5 = Place(site, new System.Windows.Forms.CheckBox(), "5", 270, 280, 40);

            int y = 310;
            Criterion(site, "Topsoil OC (%)", y, this.ckboxUseTopSoilOC = new System.Windows.Forms.CheckBox(), this.TopsoilOC = new System.Windows.Forms.TextBox(), this.ckboxUseTopSoilOC_CheckedChanged,
                this.ckboxUseTopsoilOCLT = new System.Windows.Forms.CheckBox(), this.TopsoilOCLT = new System.Windows.Forms.TextBox(), this.chkboxUseTopsoilOCLT_CheckedChanged);
            Criterion(site, "Subsoil OC (%)", y += 27, this.ckboxUseSubsoilOC = new System.Windows.Forms.CheckBox(), this.SubsoilOC = new System.Windows.Forms.TextBox(), this.ckboxUseSubsoilOC_CheckedChanged,
                this.ckboxUseSubsoilOCLT = new System.Windows.Forms.CheckBox(), this.SubsoilOCLT = new System.Windows.Forms.TextBox(), this.ckboxUseSubsoilOCLT_CheckedChanged);
            Criterion(site, "Topsoil pH", y += 27, this.ckboxUseTopsoilPH = new System.Windows.Forms.CheckBox(), this.TopsoilPH = new System.Windows.Forms.TextBox(), this.ckboxUseTopsoilPH_CheckedChanged,
                this.ckboxUseTopsoilPHLT = new System.Windows.Forms.CheckBox(), this.TopsoilPHLT = new System.Windows.Forms.TextBox(), this.ckboxUseTopsoilPHLT_CheckedChanged);
            Criterion(site, "Subsoil pH", y += 27, this.ckboxUseSubsoilPH = new System.Windows.Forms.CheckBox(), this.SubsoilPH = new System.Windows.Forms.TextBox(), this.ckboxUseSubsoilPH_CheckedChanged,
                this.ckboxUseSubsoilPHLT = new System.Windows.Forms.CheckBox(), this.SubsoilPHLT = new System.Windows.Forms.TextBox(), this.ckboxUseSubsoilPHLT_CheckedChanged);
            Criterion(site, "Mean annual temp. (C)", y += 27, this.ckboxUseTemp = new System.Windows.Forms.CheckBox(), this.TempBox = new System.Windows.Forms.TextBox(), this.ckboxUseTemp_CheckedChanged,
                this.ckboxUseTempLT = new System.Windows.Forms.CheckBox(), this.TempLT = new System.Windows.Forms.TextBox(), this.ckboxUseTempLT_CheckedChanged);
            Criterion(site, "Mean annual precip. (mm)", y += 27, this.ckboxUsePrecip = new System.Windows.Forms.CheckBox(), this.Precip = new System.Windows.Forms.TextBox(), this.ckboxUsePrecip_CheckedChanged,
                this.ckboxUsePrecipLT = new System.Windows.Forms.CheckBox(), this.PrecipLT = new System.Windows.Forms.TextBox(), this.ckboxUsePrecipLT_CheckedChanged);
            Criterion(site, "Topsoil CEC clay", y += 27, this.ckboxUseCEC = new System.Windows.Forms.CheckBox(), this.CEC = new System.Windows.Forms.TextBox(), this.ckboxUseCEC_CheckedChanged,
                this.ckboxUseCECLT = new System.Windows.Forms.CheckBox(), this.CECLT = new System.Windows.Forms.TextBox(), this.ckboxUseCECLT_CheckedChanged);
            Criterion(site, "Topsoil CEC soil", y += 27, this.ckboxUseCECSoil = new System.Windows.Forms.CheckBox(), this.CECSoil = new System.Windows.Forms.TextBox(), this.ckboxUseCECSoil_CheckedChanged,
                this.ckboxUseCECSoilLT = new System.Windows.Forms.CheckBox(), this.CECSoilLT = new System.Windows.Forms.TextBox(), this.ckboxUseCECSoilLT_CheckedChanged);
            Criterion(site, "Subsoil bulk density", y += 27, this.ckboxUseBD = new System.Windows.Forms.CheckBox(), this.BD = new System.Windows.Forms.TextBox(), this.ckboxUseBD_CheckedChanged,
                this.ckboxUseBDLT = new System.Windows.Forms.CheckBox(), this.BDLT = new System.Windows.Forms.TextBox(), this.ckboxUseBDLT_CheckedChanged_1);

            y += 35;
            this.checkBoxQueryCanada = Place(site, new System.Windows.Forms.CheckBox(), "Canada", 5, y, 80);
            this.textBoxSQLCA = Place(site, new System.Windows.Forms.TextBox(), null, 90, y, 310);
            this.checkBoxQueryUSA = Place(site, new System.Windows.Forms.CheckBox(), "USA", 5, y += 27, 80);
            this.textBoxSQLUS = Place(site, new System.Windows.Forms.TextBox(), null, 90, y, 310);
            this.checkBoxQueryEU = Place(site, new System.Windows.Forms.CheckBox(), "Europe", 5, y += 27, 80);
            this.textBoxSQLEU = Place(site, new System.Windows.Forms.TextBox(), null, 90, y, 310);
            foreach (System.Windows.Forms.TextBox sql in new[] { this.textBoxSQLCA, this.textBoxSQLUS, this.textBoxSQLEU })
                sql.ReadOnly = true;
            this.ApplyQuery = Place(site, new System.Windows.Forms.Button(), "Apply Query", 90, y += 35, 150, 28);
            this.GenerateQueryReport = Place(site, new System.Windows.Forms.Button(), "Generate Query Report", 250, y, 150, 28);
            this.ApplyQuery.Click += new System.EventHandler(this.ApplyQuery_Click);
            this.GenerateQueryReport.Click += new System.EventHandler(this.GenerateQueryReport_Click);

            // Similarity model: the holistic tab and the weights-of-evidence tab.
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.TabPages.AddRange(new[] { this.tabPage7, this.WeightsOfEvidence });
            this.tabPage1.Controls.Add(this.tabControl1);

            System.Windows.Forms.TabPage holistic = this.tabPage7;
            this.SelectRootEcoregionHolistic = Place(holistic, new System.Windows.Forms.Button(), "Select Root Ecoregion", 5, 5, 170, 28);
            this.RootEcoregion = Place(holistic, new System.Windows.Forms.TextBox(), null, 5, 38, 390);
            Place(holistic, new System.Windows.Forms.Label(), "Threshold 0.", 5, 70, 80);
            this.ModelThresholdCombo = Place(holistic, new System.Windows.Forms.ComboBox(), null, 90, 67, 60);
            this.chkboxOppositeContinent = Place(holistic, new System.Windows.Forms.CheckBox(), "Opposite continent only", 170, 67, 200);
            this.btnRunSimilarityModelH = Place(holistic, new System.Windows.Forms.Button(), "Run Similarity Model", 5, 97, 170, 28);
            this.dataGridViewSelected = Place(holistic, new System.Windows.Forms.DataGridView(), null, 5, 130, 390, 220);
            this.ShowEcoregionLayer = Place(holistic, new System.Windows.Forms.CheckBox(), "Show similar ecoregions layer", 5, 355, 250);
            this.ShowResults = Place(holistic, new System.Windows.Forms.Button(), "Show Results", 5, 385, 125, 28);
            this.GenerateHTMLReport = Place(holistic, new System.Windows.Forms.Button(), "Generate Report", 135, 385, 125, 28);
            this.ClearModelResults = Place(holistic, new System.Windows.Forms.Button(), "Clear Results", 265, 385, 125, 28);
            this.CrankMatrixReport = Place(holistic, new System.Windows.Forms.Button(), "Similarity Matrix Report", 5, 425, 200, 28);
            this.SelectRootEcoregionHolistic.Click += new System.EventHandler(this.SelectRootEcoregionHolistic_Click);
            this.ModelThresholdCombo.SelectedIndexChanged += new System.EventHandler(this.ModelThresholdCombo_SelectedIndexChanged);
            this.chkboxOppositeContinent.CheckedChanged += new System.EventHandler(this.chkboxOppositeContinent_CheckedChanged);
            this.ShowEcoregionLayer.CheckedChanged += new System.EventHandler(this.ShowEcoregionLayer_CheckedChanged);
            this.ShowResults.Click += new System.EventHandler(this.ShowResults_Click);
            this.GenerateHTMLReport.Click += new System.EventHandler(this.GenerateHTMLReport_Click);
            this.ClearModelResults.Click += new System.EventHandler(this.ClearModelResults_Click);
            this.CrankMatrixReport.Click += new System.EventHandler(this.CrankMatrixReport_Click_1);
            this.btnRunSimilarityModelH.Click += new System.EventHandler(this.btnRunSimilarityModelH_Click);

            System.Windows.Forms.TabPage woe = this.WeightsOfEvidence;
            this.SelectRootEcoregionWOE = Place(woe, new System.Windows.Forms.Button(), "Select Root Ecoregion", 5, 5, 170, 28);
            this.RootEcoregionWOE = Place(woe, new System.Windows.Forms.TextBox(), null, 5, 38, 390);
            Place(woe, new System.Windows.Forms.Label(), "Threshold 0.", 5, 70, 80);
            this.ModelThresholdComboWOE = Place(woe, new System.Windows.Forms.ComboBox(), null, 90, 67, 60);
            this.chkboxOppositeContinentWOE = Place(woe, new System.Windows.Forms.CheckBox(), "Opposite continent only", 170, 67, 200);
            this.SIMGroup = Place(woe, new System.Windows.Forms.GroupBox(), "Factors", 5, 95, 390, 50);
            this.UseTemperatureSim = Place(this.SIMGroup, new System.Windows.Forms.CheckBox(), "Temp.", 5, 20, 70);
            this.UsePrecipitationSim = Place(this.SIMGroup, new System.Windows.Forms.CheckBox(), "Precip.", 80, 20, 70);
            this.useOrganicCarbonSIM = Place(this.SIMGroup, new System.Windows.Forms.CheckBox(), "OC", 155, 20, 70);
            this.usepHSIM = Place(this.SIMGroup, new System.Windows.Forms.CheckBox(), "pH", 230, 20, 70);
            this.useTextureRankSIM = Place(this.SIMGroup, new System.Windows.Forms.CheckBox(), "Texture", 305, 20, 80);
            this.btnRunSimilarityModelWOE = Place(woe, new System.Windows.Forms.Button(), "Run Similarity Model", 5, 150, 170, 28);
            this.dataGridViewSelectedWOE = Place(woe, new System.Windows.Forms.DataGridView(), null, 5, 183, 390, 190);
            this.ShowEcoregionLayerWOE = Place(woe, new System.Windows.Forms.CheckBox(), "Show similar ecoregions layer", 5, 378, 250);
            this.ShowResultsWOE = Place(woe, new System.Windows.Forms.Button(), "Show Results", 5, 405, 125, 28);
            this.GenerateHTMLReportWOE = Place(woe, new System.Windows.Forms.Button(), "Generate Report", 135, 405, 125, 28);
            this.ClearModelResultsWOE = Place(woe, new System.Windows.Forms.Button(), "Clear Results", 265, 405, 125, 28);
            this.SelectRootEcoregionWOE.Click += new System.EventHandler(this.SelectRootEcoregionWOE_Click);
            this.chkboxOppositeContinentWOE.CheckedChanged += new System.EventHandler(this.chkboxOppositeContinentWOE_CheckedChanged);
            this.ShowEcoregionLayerWOE.CheckedChanged += new System.EventHandler(this.ShowEcoregionLayerWOE_CheckedChanged);
            this.ShowResultsWOE.Click += new System.EventHandler(this.ShowResultsWOE_Click);
            this.GenerateHTMLReportWOE.Click += new System.EventHandler(this.GenerateHTMLReportWOE_Click);
            this.ClearModelResultsWOE.Click += new System.EventHandler(this.ClearModelResultsWOE_Click);
            this.btnRunSimilarityModelWOE.Click += new System.EventHandler(this.btnRunSimilarityModelWOE_Click);

            foreach (System.Windows.Forms.ComboBox threshold in new[] { this.ModelThresholdCombo, this.ModelThresholdComboWOE })
            {
                threshold.Items.AddRange(new object[] { "95", "90", "85", "80", "75", "70", "65", "60" });
                threshold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                threshold.SelectedItem = "80";
            }
            foreach (System.Windows.Forms.TextBox root in new[] { this.RootEcoregion, this.RootEcoregionWOE })
                root.ReadOnly = true;
            foreach (System.Windows.Forms.DataGridView grid in new[] { this.dataGridViewSelected, this.dataGridViewSelectedWOE })
            {
                grid.AllowUserToAddRows = false;
                grid.ReadOnly = true;
            }

            this.TabInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabInformation.TabPages.AddRange(new[] { this.SiteSelectionTab, this.tabPage1 });
            this.Controls.Add(this.TabInformation);
            this.Name = "ControlPanel";
            this.Size = new System.Drawing.Size(420, 740);
            this.ResumeLayout(false);
        }

        /// <summary>Adds a control to its parent at x, y with the given width (and height).</summary>
        private static T Place<T>(System.Windows.Forms.Control parent, T control, string text, int x, int y, int width, int height = 0)
            where T : System.Windows.Forms.Control
        {
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new System.Drawing.Size(width, height > 0 ? height : control.Height);
            if (text != null)
                control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// One criterion's row: its name, the greater-or-equal box and the less-than box, each value
        /// box disabled until its check box is ticked.
        /// </summary>
        private static void Criterion(System.Windows.Forms.Control parent, string name, int y,
            System.Windows.Forms.CheckBox useAtLeast, System.Windows.Forms.TextBox atLeast, System.EventHandler atLeastChanged,
            System.Windows.Forms.CheckBox useLessThan, System.Windows.Forms.TextBox lessThan, System.EventHandler lessThanChanged)
        {
            Place(parent, new System.Windows.Forms.Label(), name, 5, y + 3, 150);
            Place(parent, useAtLeast, ">=", 160, y, 45);
            Place(parent, atLeast, null, 205, y, 60).Enabled = false;
            Place(parent, useLessThan, "<", 280, y, 40);
            Place(parent, lessThan, null, 320, y, 60).Enabled = false;
            useAtLeast.CheckedChanged += atLeastChanged;
            useLessThan.CheckedChanged += lessThanChanged;
        }

        #endregion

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
        private System.Windows.Forms.CheckBox ckboxUseFineTexture;
        private System.Windows.Forms.CheckBox ckboxUseMediumTexture;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox ckboxUseCoarseTexture;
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
