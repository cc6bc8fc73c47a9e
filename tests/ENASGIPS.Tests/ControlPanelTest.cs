/*
 * Drives the add-in's control panel through the shared host the way a user would: commands are
 * clicked by id, panel buttons are pressed through Control.OnClick, check boxes are ticked, and
 * private controls are read by name through reflection. Every test runs against the one
 * application, document and panel that Host creates once. Selections, layer visibility, panel
 * controls and Globalvar's static fields therefore carry from test to test. So tests set the state
 * they need first, such as hiding the window or clearing results or the selection, and several put
 * it back afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Xunit;

namespace ENASGIPS.Tests
{
    /// <summary>The control panel's window, the map tools and the similarity tabs' own controls.</summary>
    public class ControlPanelTest
    {
        /// <summary>
        /// Single throws when no feature layer, or more than one, has that name, so a renamed layer
        /// fails the test here.
        /// </summary>
        private static FeatureLayer Layer(string name)
        {
            return Host.App.Doc.Map.Layers.OfType<FeatureLayer>().Single(l => l.Name == name);
        }

        [Fact]
        public void ButtonToolBarCMDShowsThePanelAndHidesItOnTheNextClick()
        {
            var window = Host.Window("ControlPanel");
            // Hiding the window first makes the first click a show, whatever visibility an earlier
            // test left.
            window.Show(false);
            Host.Click("ButtonToolBarCMD");
            Assert.True(window.IsVisible());
            Host.Click("ButtonToolBarCMD");
            Assert.False(window.IsVisible());
        }

        [Fact]
        public void ShowNAEcoregionsTogglesTheLayerAndRedraws()
        {
            var layer = Layer("NA Ecoregions");
            int redraws = 0;
            Host.App.Doc.Map.Refreshed += (s, e) => redraws++;
            // The starting visibility is read rather than assumed, so the test holds whichever
            // state earlier tests left; two clicks must give exactly two Refreshed events, one per
            // toggle.
            bool before = layer.Visible;
            Host.Click("ShowNAEcoregions");
            Assert.Equal(!before, layer.Visible);
            Host.Click("ShowNAEcoregions");
            Assert.Equal(before, layer.Visible);
            Assert.Equal(2, redraws);
        }

        [Theory]
        [InlineData("DoEcoregionIdentify", -77.0, 44.0, "ECO_CODE: NA0401")]
        [InlineData("DoIdentifyECOCUSTOM", 15.0, 55.0, "ECO_CODE: PA0402")]
        [InlineData("DoCAIdentify", -98.0, 48.0, "HWSDTaxon: Calcic Chernozems")]
        [InlineData("DoUSIdentify", -100.0, 36.0, "HWSDTaxon: Calcic Kastanozems")]
        [InlineData("DoEUIdentify", -6.0, 39.0, "HWSDTaxon: Calcaric Regosols")]
        public void MapToolIdentifiesTheFeatureOfItsLayerUnderTheClick(string tool, double x, double y, string attribute)
        {
            // Clearing every layer's definition expression keeps a filter from hiding the feature
            // under the click.
            Host.App.Doc.Map.Layers.OfType<FeatureLayer>().ToList().ForEach(l => l.DefinitionExpression = null);
            Host.Click(tool);
            // PixelOf scales from the map extent to the view's device size; for example, with XMin
            // -180, an extent 360 wide and a view 720 pixels wide, x = -77 gives (103 * 720 / 360)
            // = 206.
            var pixel = Host.PixelOf(x, y);
            // The tool's MouseDown is called directly with the pixel, as the map panel would pass
            // a click.
            string identified = Host.Identified(() => Host.App.Command("HC_ENASGIPSV13a_" + tool).MouseDown(pixel.X, pixel.Y));
            Assert.Contains(attribute, identified);
            // Exactly one line across all the opened Identify windows may begin with XMIN, so a
            // click that identified several results fails.
            Assert.Equal(1, identified.Split('\n').Count(l => l.StartsWith("  XMIN:")));
        }

        [Fact]
        public void ValueBoxesAreEnabledOnlyWhileTheirCriterionIsTicked()
        {
            // Each row pairs a check box with the text box it governs; every check box is ticked
            // and then unticked again, and the box name is the assert message that names the
            // failing pair.
            string[,] pairs = {
                { "ckboxUseTopSoilOC", "TopsoilOC" }, { "ckboxUseTopsoilOCLT", "TopsoilOCLT" }, { "ckboxUseSubsoilOC", "SubsoilOC" },
                { "ckboxUseSubsoilOCLT", "SubsoilOCLT" }, { "ckboxUseTopsoilPH", "TopsoilPH" }, { "ckboxUseTopsoilPHLT", "TopsoilPHLT" },
                { "ckboxUseSubsoilPH", "SubsoilPH" }, { "ckboxUseSubsoilPHLT", "SubsoilPHLT" }, { "ckboxUseTemp", "TempBox" },
                { "ckboxUseTempLT", "TempLT" }, { "ckboxUsePrecip", "Precip" }, { "ckboxUsePrecipLT", "PrecipLT" },
                { "ckboxUseCEC", "CEC" }, { "ckboxUseCECLT", "CECLT" }, { "ckboxUseCECSoil", "CECSoil" },
                { "ckboxUseCECSoilLT", "CECSoilLT" }, { "ckboxUseBD", "BD" }, { "ckboxUseBDLT", "BDLT" } };
            for (int i = 0; i < pairs.GetLength(0); i++)
            {
                var box = Host.Field<TextBox>(pairs[i, 1]);
                Host.Tick(pairs[i, 0]);
                Assert.True(box.Enabled, pairs[i, 1]);
                Host.Tick(pairs[i, 0], false);
                Assert.False(box.Enabled, pairs[i, 1]);
            }
        }

        [Fact]
        public void SelectRootEcoregionFillsBothRootBoxesAndEnablesTheRunButtons()
        {
            // Clearing results first resets the panel from earlier tests before the single NA0401
            // feature is added to the selection.
            Host.Press("ClearModelResults");
            Layer("Ecoregions").Selected.AddRange(Layer("Ecoregions").Features("ECO_CODE = 'NA0401'"));
            // No message box means that the one-feature selection passed the checks the next test
            // exercises.
            Assert.Empty(Host.Messages(() => Host.Press("SelectRootEcoregionHolistic")));
            string root = "NA0401 - Eastern Great Lakes lowland forests (Ontario, Quebec, New York)";
            Assert.Equal(root, Host.Field<TextBox>("RootEcoregion").Text);
            Assert.Equal(root, Host.Field<TextBox>("RootEcoregionWOE").Text);
            Assert.Equal("NA0401", Globalvar.GEco_code);
            Assert.True(Host.Field<Button>("btnRunSimilarityModelH").Enabled);
            Assert.True(Host.Field<Button>("btnRunSimilarityModelWOE").Enabled);
        }

        [Fact]
        public void SelectRootEcoregionAsksForExactlyOneEcoregion()
        {
            var ecoregions = Layer("Ecoregions");
            ecoregions.Clear();
            // Both messages come from the WOE button, while the holistic tab's run button and root
            // box are checked too, so one press leaves both tabs disabled.
            Assert.Equal(new[] { "No ecoregion selected. Select only 1 ecoregion to serve as the root ecoregion." },
                         Host.Messages(() => Host.Press("SelectRootEcoregionWOE")));
            Assert.False(Host.Field<Button>("btnRunSimilarityModelH").Enabled);
            // Every European ecoregion is selected to make more than one.
            ecoregions.Selected.AddRange(ecoregions.Features("CONTINENT = 'Europe'"));
            Assert.Equal(new[] { "More than 1 ecoregion selected. Select only 1 ecoregion to serve as the root ecoregion." },
                         Host.Messages(() => Host.Press("SelectRootEcoregionWOE")));
            Assert.False(Host.Field<TextBox>("RootEcoregion").Enabled);
            Assert.False(Host.Field<Button>("btnRunSimilarityModelWOE").Enabled);
            // Clearing the selection again leaves later tests with nothing selected.
            ecoregions.Clear();
        }

        [Fact]
        public void TwinControlsOfTheTwoModelTabsKeepInStep()
        {
            // Ticking either tab's box ticks its twin and sets the Ecoregion Similarity layer's
            // visibility.
            Host.Tick("ShowEcoregionLayer");
            Assert.True(Host.Field<CheckBox>("ShowEcoregionLayerWOE").Checked);
            Assert.True(Layer("Ecoregion Similarity").Visible);
            Host.Tick("ShowEcoregionLayerWOE", false);
            Assert.False(Host.Field<CheckBox>("ShowEcoregionLayer").Checked);
            Assert.False(Layer("Ecoregion Similarity").Visible);

            // Setting SelectedItem must also copy the value to the WOE combo's text and to
            // Globalvar.Threshold.
            Host.Field<ComboBox>("ModelThresholdCombo").SelectedItem = "75";
            Assert.Equal("75", Host.Field<ComboBox>("ModelThresholdComboWOE").Text);
            Assert.Equal("75", Globalvar.Threshold);
            // Setting the combo to 80 keeps later tests in the shared host from running at a
            // threshold of 75.
            Host.Field<ComboBox>("ModelThresholdCombo").SelectedItem = "80";

            Host.Tick("chkboxOppositeContinentWOE");
            Assert.True(Host.Field<CheckBox>("chkboxOppositeContinent").Checked);
            // The target continent is set by hand so that unticking can be seen to empty it.
            Globalvar.GtargetContinent = "Europe";
            Host.Tick("chkboxOppositeContinent", false);
            Assert.False(Host.Field<CheckBox>("chkboxOppositeContinentWOE").Checked);
            Assert.Equal("", Globalvar.GtargetContinent);
        }

        [Fact]
        public void ClearModelResultsResetsBothTabsAndTheMapSelection()
        {
            var ecoregions = Layer("Ecoregions");
            ecoregions.Clear();
            ecoregions.Selected.AddRange(ecoregions.Features("ECO_CODE = 'PA0445'"));
            Host.Press("SelectRootEcoregionHolistic");
            Host.Tick("ShowEcoregionLayer");
            // Only the WOE clear button is pressed, yet both result grids, the holistic check box
            // and the map selection must be reset.
            Host.Press("ClearModelResultsWOE");
            foreach (string grid in new[] { "dataGridViewSelected", "dataGridViewSelectedWOE" })
                Assert.Equal("<<< no matching Ecoregions >>>", Host.Field<DataGridView>(grid).Rows[0].Cells[0].Value);
            Assert.Equal("Use Select Tool to Choose Root Ecoregion", Host.Field<TextBox>("RootEcoregionWOE").Text);
            Assert.False(Host.Field<Button>("btnRunSimilarityModelWOE").Enabled);
            Assert.False(Host.Field<CheckBox>("ShowEcoregionLayer").Checked);
            Assert.Empty(ecoregions.Selected);
        }

        [Fact]
        public void GenerateQueryReportWritesTheReportAndMapAndOpensThem()
        {
            // The report and the map are written to the Documents folder of the document's copy.
            string documents = Path.Combine(Host.Folder, "Documents");
            var opened = Host.Opened(() => Host.Press("GenerateQueryReport"));
            Assert.True(File.Exists(Path.Combine(documents, "QueryReport.htm")));
            Assert.Contains("SITE SELECTION QUERY REPORT", File.ReadAllText(Path.Combine(documents, "QueryReport.htm")));
            using (var map = System.Drawing.Image.FromFile(Path.Combine(documents, "QueryMap.jpg")))
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, map.RawFormat.Guid);
            // Only the report is opened; the map image is written but not opened.
            Assert.Single(opened);
            Assert.EndsWith("QueryReport.htm", opened[0]);
        }
    }
}
