/*
 * Drives the similarity model through Host and checks its outputs. xUnit builds a new ModelTest
 * for each test, so the constructor runs before every test: it clears the model results, unticks
 * every factor and the opposite-continent box, and sets both thresholds to 80. A test then picks a
 * root with SelectRoot, presses a holistic or weighted run, and reads back several things: the
 * Globalvar statics, the result grids through Matches, and the map layers. Later tests also check
 * the HTML files written under Host.Folder/Documents and the ResultsView window. Host.WithData
 * runs an action with the ecosum or regions_list rows altered by the SQL and parameters it is
 * given.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ESRI.ArcGIS.Carto;
using Xunit;

namespace ENASGIPS.Tests
{
    /// <summary>The similarity model: its runs, the rules they rest on, its reports and the results window.</summary>
    public class ModelTest
    {
        private static readonly string[] Factors = { "UseTemperatureSim", "UsePrecipitationSim", "useOrganicCarbonSIM", "usepHSIM", "useTextureRankSIM" };

        public ModelTest()
        {
            // Clearing first keeps grids and globals from an earlier run out of this test's
            // assertions.
            Host.Press("ClearModelResults");
            foreach (string factor in Factors)
                Host.Tick(factor, false);
            Host.Tick("chkboxOppositeContinent", false);
            // Expected matches depend on an 80 threshold on both tabs;
            // ALowerThresholdAdmitsMoreMatches changes it to 75 to show the effect.
            Host.Field<ComboBox>("ModelThresholdCombo").SelectedItem = "80";
            Host.Field<ComboBox>("ModelThresholdComboWOE").SelectedItem = "80";
        }

        /// <summary>Selects the root on the map, as the select tool does, and presses Select Root Ecoregion.</summary>
        private static void SelectRoot(string ecoCode)
        {
            // Single throws unless exactly one layer is named Ecoregions.
            var ecoregions = Host.App.Doc.Map.Layers.OfType<FeatureLayer>().Single(l => l.Name == "Ecoregions");
            // Clear runs before features are added to Selected, so the run sees only the features
            // of this code.
            ecoregions.Clear();
            // The code is quoted as a string literal in the where clause, e.g. ECO_CODE =
            // 'NA0401'.
            ecoregions.Selected.AddRange(ecoregions.Features("ECO_CODE = '" + ecoCode + "'"));
            Host.Press("SelectRootEcoregionHolistic");
        }

        private static string[] Matches(string grid)
        {
            // Returns the first cell of each row in grid order, which is the ecoregion code. When
            // nothing matched, this is the single placeholder text.
            return Host.Field<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        [Fact]
        public void HolisticRunListsAndShowsTheMatchesAboveTheThreshold()
        {
            SelectRoot("NA0401");
            Host.Press("btnRunSimilarityModelH");
            Assert.Equal("2020202020", Globalvar.SimilarityMode);
            // The global holds the same codes as the grid, quoted, comma-joined and in the same
            // order.
            Assert.Equal("'PA0402','PA0445'", Globalvar.MatchingEcoRegions);
            Assert.Equal(new[] { "PA0402", "PA0445" }, Matches("dataGridViewSelected"));
            // Row 1 is PA0445, and its third cell is its score.
            Assert.Equal("91", Host.Field<DataGridView>("dataGridViewSelected").Rows[1].Cells[2].Value.ToString());
            var similar = Host.App.Doc.Map.Layers.OfType<FeatureLayer>().Single(l => l.Name == "Ecoregion Similarity");
            Assert.True(similar.Visible);
            // Features(null) returns every feature the layer draws, so the similarity layer holds
            // just the matches.
            Assert.Equal(new[] { "PA0402", "PA0445" }, similar.Features(null).Select(r => (string)r["ECO_CODE"]));
            Assert.True(Host.Field<Button>("ShowResults").Enabled);
            Assert.True(Host.Field<Button>("GenerateHTMLReport").Enabled);
        }

        [Fact]
        public void WeightsOfEvidenceRunWeighsOnlyTheTickedFactors()
        {
            SelectRoot("NA0401");
            Host.Tick("UseTemperatureSim");
            Host.Tick("usepHSIM");
            Host.Press("btnRunSimilarityModelWOE");
            // With only temperature and pH ticked, the mode string differs from the holistic run's
            // 2020202020.
            Assert.Equal("5000005000", Globalvar.SimilarityMode);
            // NA0406 scores 85 for temperature and 76 for pH: 80.5 weighted, though 0.7872 holistic
            Assert.Equal(new[] { "NA0406", "PA0402", "PA0445" }, Matches("dataGridViewSelectedWOE"));
            Assert.Equal("'NA0406','PA0402','PA0445'", Globalvar.MatchingEcoRegions);
            Assert.True(Host.Field<Button>("ShowResultsWOE").Enabled);
        }

        [Theory]
        [InlineData(new[] { "usepHSIM" }, "0000009900")]
        [InlineData(new[] { "UseTemperatureSim", "useOrganicCarbonSIM", "useTextureRankSIM" }, "3300330033")]
        [InlineData(new string[0], "0000000000")]
        public void EachTickedFactorWeighsAlike(string[] ticked, string mode)
        {
            SelectRoot("NA0401");
            foreach (string factor in ticked)
                Host.Tick(factor);
            Host.Press("btnRunSimilarityModelWOE");
            Assert.Equal(mode, Globalvar.SimilarityMode);
            // With no factor ticked, nothing passes and the grid shows only the placeholder row.
            if (ticked.Length == 0)
                Assert.Equal(new[] { "<<< no matching Ecoregions >>>" }, Matches("dataGridViewSelectedWOE"));
        }

        [Fact]
        public void ALowerThresholdAdmitsMoreMatches()
        {
            SelectRoot("NA0401");
            Host.Field<ComboBox>("ModelThresholdCombo").SelectedItem = "75";
            Host.Press("btnRunSimilarityModelH");
            // The run copies the combo's choice into Threshold. At 80, NA0406's holistic 0.7872
            // misses; at 75 it is admitted ahead of the two PA codes.
            Assert.Equal("75", Globalvar.Threshold);
            Assert.Equal(new[] { "NA0406", "PA0402", "PA0445" }, Matches("dataGridViewSelected"));
        }

        [Fact]
        public void OppositeContinentKeepsOnlyMatchesOnTheOtherContinent()
        {
            SelectRoot("PA0445");
            Host.Tick("chkboxOppositeContinent");
            Host.Press("btnRunSimilarityModelH");
            // Root PA0445 is in the PA set, so with the box ticked the target is North America and
            // PA0402 is dropped.
            Assert.Equal("North America", Globalvar.GtargetContinent);
            Assert.Equal(new[] { "NA0401", "NA0810" }, Matches("dataGridViewSelected"));
            Host.Tick("chkboxOppositeContinent", false);
            Host.Press("btnRunSimilarityModelH");
            // Unticking resets the target to an empty string, and the same-continent PA0402 comes
            // back.
            Assert.Equal("", Globalvar.GtargetContinent);
            Assert.Equal(new[] { "NA0401", "NA0810", "PA0402" }, Matches("dataGridViewSelected"));
        }

        [Fact]
        public void WithNoRootTheRunFindsNoMatches()
        {
            // A null root code makes the run find nothing, and both result buttons stay disabled.
            Globalvar.GEco_code = null;
            Host.Press("btnRunSimilarityModelH");
            Assert.Equal("", Globalvar.MatchingEcoRegions);
            Assert.Equal(new[] { "<<< no matching Ecoregions >>>" }, Matches("dataGridViewSelected"));
            Assert.False(Host.Field<Button>("ShowResults").Enabled);
            Assert.False(Host.Field<Button>("GenerateHTMLReport").Enabled);
        }

        [Theory]
        [InlineData("btnRunSimilarityModelH", "GenerateHTMLReport", "Holistic Similarity Scores", new[] { "TEMPERATURE", "PRECIPITATION", "ORGANIC CARBON", "PH", "TEXTURE" }, new string[0])]
        [InlineData("btnRunSimilarityModelWOE", "GenerateHTMLReportWOE", "Weighted Similarity Scores", new[] { "TEMPERATURE", "PH" }, new[] { "PRECIPITATION", "ORGANIC CARBON", "TEXTURE" })]
        public void GenerateHTMLReportWritesTheRootTheScoresAndTheWeightedFactors(string run, string report, string title, string[] sections, string[] left)
        {
            SelectRoot("NA0401");
            Host.Tick("UseTemperatureSim");
            Host.Tick("usepHSIM");
            Host.Press(run);
            // Host.Messages collects the message boxes shown and Host.Opened the paths opened. The
            // report shows exactly one message.
            var opened = Host.Opened(() => Assert.Single(Host.Messages(() => Host.Press(report))));
            string html = File.ReadAllText(Path.Combine(Host.Folder, "Documents", "Similarity.html"));
            Assert.Contains("The Root Ecoregion is: NA0401 Eastern Great Lakes lowland forests (Ontario, Quebec, New York)", html);
            Assert.Contains(title, html);
            // Run names ending in H belong to the holistic tab, so its grid is read; otherwise the
            // weighted grid is used.
            foreach (DataGridViewRow match in Host.Field<DataGridView>(run.EndsWith("H") ? "dataGridViewSelected" : "dataGridViewSelectedWOE").Rows)
            {
                // Each match appears as its code followed by " - ", and its score sits in a TD
                // cell.
                Assert.Contains(match.Cells[0].Value + " - ", html);
                Assert.Contains("<TD>" + match.Cells[2].Value + "</TD>", html);
            }
            foreach (string section in sections)
                Assert.Contains("***** " + section, html);
            // The weighted report leaves out sections for the three factors left unticked.
            foreach (string section in left)
                Assert.DoesNotContain("***** " + section, html);
            Assert.True(File.Exists(Path.Combine(Host.Folder, "Documents", "SimilarityMap.jpg")));
            Assert.Single(opened);
            Assert.EndsWith("Similarity.html", opened[0]);
        }

        [Fact]
        public void GenerateHTMLReportShowsShortValuesWholeAndCutsLongOnesToFiveCharacters()
        {
            SelectRoot("NA0401");
            Host.Press("btnRunSimilarityModelH");
            // The data gives 1.4 and -5.4, which are short enough to stay whole, and 12.3456,
            // which is cut to five characters: 12.34.
            Host.WithData(() => Host.Messages(() => Host.Press("GenerateHTMLReport")),
                          "UPDATE ecosum SET STD_meanAnnTemp = @p0 WHERE eco_code = @p1; UPDATE ecosum SET MEAN_meanJanTemp = @p2, mean_T_OC = @p3 WHERE eco_code = @p4",
                          1.4, "NA0401", -5.4, 12.3456, "PA0402");
            string html = File.ReadAllText(Path.Combine(Host.Folder, "Documents", "Similarity.html"));
            Assert.Contains("Annual Temp STD: 1.4 ", html);
            Assert.Contains("<td>-5.4</td>", html);
            Assert.Contains("<td>12.34</td>", html);
        }

        [Fact]
        public void CrankMatrixReportListsAMatchThatHasNoRegionsListRowByItsName()
        {
            // With NA0810's regions_list row deleted, the matrix still lists it by name with its
            // score of 89.
            Host.WithData(() => Host.Opened(() => Host.Messages(() => Host.Press("CrankMatrixReport"))),
                          "DELETE FROM regions_list WHERE ECO_CODE = @p0", "NA0810");
            string html = File.ReadAllText(Path.Combine(Host.Folder, "Documents", "SimilarityMatrix.html"));
            Assert.Contains("<td>NA0810</td><td>Central and Southern mixed grasslands</td><td>89</td>", html);
        }

        [Fact]
        public void CrankMatrixReportListsEveryEcoregionWithItsMatchesScoring80OrMore()
        {
            // The matrix report shows one message, with exactly this text, before opening its
            // file.
            var opened = Host.Opened(() => Assert.Equal(new[] { "staring matrix" }, Host.Messages(() => Host.Press("CrankMatrixReport"))));
            string html = File.ReadAllText(Path.Combine(Host.Folder, "Documents", "SimilarityMatrix.html"));
            foreach (string ecoregion in new[] { "NA0401", "NA0406", "NA0805", "NA0810", "PA0402", "PA0445", "PA1209" })
                Assert.Contains("<a name='" + ecoregion + "'>", html);
            // The tail from PA1209's anchor onward covers PA1209's section and anything written
            // after it.
            string pa1209 = html.Substring(html.IndexOf("<a name='PA1209'>"));
            Assert.Contains("NA0810", pa1209);
            Assert.DoesNotContain("NA0406", pa1209);
            Assert.Single(opened);
        }

        [Fact]
        public void ShowResultsOpensTheResultsOfTheRunInEveryView()
        {
            SelectRoot("NA0401");
            Host.Press("btnRunSimilarityModelH");
            // The weighted tab's button is pressed after a holistic run, and the window still
            // shows that run's matches.
            Host.Press("ShowResultsWOE");
            var window = Host.Window("ResultsView");
            Assert.True(window.IsVisible());
            var results = (ResultsView)window.Child;
            foreach (string view in new[] { "SimScore", "Temperature", "Precipitation", "OrganicCarbon", "Ph", "Texture" })
            {
                Host.Press(view, results);
                var grid = Host.Field<DataGridView>("dataGridView1", results);
                // Column headers are cut to their first word; the empty first header is compared
                // as a single space.
                Assert.Equal(new[] { " ", "NA0401", "PA0402", "PA0445" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name.Split(' ')[0].Trim()).Select(n => n == "" ? " " : n));
                Assert.NotEmpty(Host.Field<Chart>("chart1", results).Series);
            }
            Host.Press("Temperature", results);
            foreach (Series ecoregion in Host.Field<Chart>("chart1", results).Series)
                Assert.Equal(Enumerable.Range(1, 13).Select(x => (double)x), ecoregion.Points.Select(p => p.XValue));
        }

        [Fact]
        public void ResultsViewShowsShortTemperaturesAndPrecipitationsWhole()
        {
            SelectRoot("NA0401");
            Host.Press("btnRunSimilarityModelH");
            Host.Press("ShowResults");
            var results = (ResultsView)Host.Window("ResultsView").Child;
            var grid = Host.Field<DataGridView>("dataGridView1", results);
            Host.WithData(() =>
            {
                Host.Press("Temperature", results);
                // The short values set by WithData come back unchanged: -5.4 as it is and 600.0 as
                // 600.
                Assert.Equal("-5.4", grid.Rows[2].Cells[2].Value);
                Host.Press("Precipitation", results);
                Assert.Equal("600", grid.Rows[1].Cells[2].Value);
            }, "UPDATE ecosum SET MEAN_meanJanTemp = @p0, MEAN_meanAnnPrec = @p1 WHERE eco_code = @p2", -5.4, 600.0, "PA0402");
        }
    }
}
