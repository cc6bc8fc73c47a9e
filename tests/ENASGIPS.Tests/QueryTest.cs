/*
 * Tests the site-selection query. Before each test the constructor walks every control under
 * SiteSelectionTab and unticks all check boxes and checked-list items, so no criterion carries
 * over. A test ticks criteria with Check, Value or Host.Tick and presses ApplyQuery. It then reads
 * each region's SQL text box and the matching layer's definition expression, visibility, drawn
 * features or map extent. ApplyToCanada covers the common case of querying Canada alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Xunit;

namespace ENASGIPS.Tests
{
    /// <summary>The site-selection query: Apply Query and the rules its expressions are built by.</summary>
    public class QueryTest
    {
        public QueryTest()
        {
            foreach (Control control in All(Host.Field<TabPage>("SiteSelectionTab")))
            {
                var checkBox = control as CheckBox;
                if (checkBox != null)
                    checkBox.Checked = false;
                var list = control as CheckedListBox;
                if (list != null)
                    foreach (int i in list.CheckedIndices.Cast<int>().ToList())
                        list.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Yields every descendant depth-first, each parent before its children; the parent itself
        /// is not included.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                    yield return grandchild;
            }
        }

        private static FeatureLayer Layer(string name)
        {
            return Host.App.Doc.Map.Layers.OfType<FeatureLayer>().Single(l => l.Name == name);
        }

        private static void Check(string list, params string[] items)
        {
            var box = Host.Field<CheckedListBox>(list);
            // IndexOf gives -1 for an item missing from the list, and SetItemChecked then throws.
            foreach (string item in items)
                box.SetItemChecked(box.Items.IndexOf(item), true);
        }

        private static void Value(string checkBox, string box, string text)
        {
            Host.Tick(checkBox);
            Host.Field<TextBox>(box).Text = text;
        }

        /// <summary>Applies the query to Canada alone and answers its expression and the taxa of the features Canada's layer then draws.</summary>
        private static List<string> ApplyToCanada(out string sql)
        {
            Host.Tick("checkBoxQueryCanada");
            Host.Press("ApplyQuery");
            sql = Host.Field<TextBox>("textBoxSQLCA").Text;
            // The taxa are sorted, so callers compare them regardless of drawing order.
            return Layer("Soil Climate Crops CA").Features(null).Select(r => (string)r["HWSDTaxon"]).OrderBy(t => t).ToList();
        }

        [Fact]
        public void ApplyQueryDrawsOnlyWhatMeetsTheCriteriaInTheTickedRegions()
        {
            Check("ckListCropsCA", "Corn_Grain");
            Host.Tick("ckboxUseMediumTexture");
            Host.Tick("checkBoxQueryCanada");
            Host.Tick("checkBoxQueryUSA");
            // These two layers are made visible first to show that Apply Query hides layers of
            // regions left unticked.
            Layer("Crops CA").Visible = true;
            Layer("Soil Climate Crops EU").Visible = true;
            Host.Press("ApplyQuery");

            var ca = Layer("Soil Climate Crops CA");
            Assert.True(ca.Visible);
            Assert.Equal(Host.Field<TextBox>("textBoxSQLCA").Text, ca.DefinitionExpression);
            Assert.Equal(new[] { "Haplic Luvisols" }, ca.Features(null).Select(r => (string)r["HWSDTaxon"]));
            var us = Layer("Soil Climate Crops US");
            Assert.True(us.Visible);
            // The crop list belongs to Canada, so the US expression holds only the texture
            // criterion.
            Assert.Equal("TEXTUREGROUP = 'MEDIUM'", Host.Field<TextBox>("textBoxSQLUS").Text);
            Assert.Equal(new[] { "Haplic Luvisols", "Calcic Kastanozems" }, us.Features(null).Select(r => (string)r["HWSDTaxon"]));
            Assert.False(Layer("Soil Climate Crops EU").Visible);
            Assert.False(Layer("Crops CA").Visible);
        }

        [Theory]
        [InlineData("checkBoxQueryUSA", "Soil Climate Crops US")]
        [InlineData("checkBoxQueryEU", "Soil Climate Crops EU")]
        [InlineData("checkBoxQueryUSA|checkBoxQueryEU", "Ecoregion Similarity")]
        public void ApplyQueryZoomsToTheTickedRegionOrToBothContinents(string regions, string layer)
        {
            Host.Tick("ckboxUseMediumTexture");
            foreach (string region in regions.Split('|'))
                Host.Tick(region);
            Host.Press("ApplyQuery");
            var extent = Host.App.Doc.Map.Extent;
            var area = Layer(layer).AreaOfInterest;
            // The map extent must equal the layer's AreaOfInterest. With both the US and EU
            // ticked, the Ecoregion Similarity layer's area is used.
            Assert.Equal(new[] { area.XMin, area.YMin, area.XMax, area.YMax }, new[] { extent.XMin, extent.YMin, extent.XMax, extent.YMax });
        }

        [Fact]
        public void CropsAndTaxaAreEachORedInAGroupAndTheGroupsANDed()
        {
            Check("ckListCropsCA", "Potatoes", "Corn_Grain");
            Check("checkedListBoxTaxon", "Gleyic Podzols", "Haplic Luvisols");
            string sql;
            var taxa = ApplyToCanada(out sql);
            // Corn_Grain becomes CORNGR and Potatoes POTATS. The order in the expression does not
            // follow the order of the Check calls.
            Assert.Equal(" ( CORNGR > 0 OR POTATS > 0 )  AND  ( HWSDTaxon = 'Gleyic Podzols' OR HWSDTaxon = 'Haplic Luvisols' ) ", sql);
            Assert.Equal(new[] { "Gleyic Podzols", "Haplic Luvisols" }, taxa);
        }

        [Theory]
        [InlineData("ckboxUseCoarseTexture", null, "TEXTUREGROUP = 'COARSE'", "Gleyic Podzols")]
        [InlineData("ckboxUseFineTexture", null, "TEXTUREGROUP = 'FINE'", "Calcic Chernozems")]
        [InlineData("ckboxUseCoarseTexture", "ckboxUseMediumTexture", " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ", "Dystric Cambisols|Gleyic Podzols|Haplic Luvisols")]
        [InlineData("ckboxUseCoarseTexture", "ckboxUseFineTexture", " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ", "Calcic Chernozems|Gleyic Podzols")]
        [InlineData("ckboxUseMediumTexture", "ckboxUseFineTexture", " ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ", "Calcic Chernozems|Dystric Cambisols|Haplic Luvisols")]
        public void TextureCombinations(string first, string second, string expected, string taxa)
        {
            Host.Tick(first);
            if (second != null)
                Host.Tick(second);
            string sql;
            Assert.Equal(taxa.Split('|'), ApplyToCanada(out sql));
            // A single texture is written bare, while two textures are ORed inside parentheses.
            Assert.Equal(expected, sql);
        }

        [Fact]
        public void ARegionWhoseFilterIsEmptyIsUntickedAndHidden()
        {
            Check("ckListCropsCA", "Potatoes");
            Host.Tick("checkBoxQueryUSA");
            Layer("Soil Climate Crops US").Visible = true;
            string sql;
            // The US has no criterion of its own here, so its filter is empty.
            Assert.Equal(new[] { "Dystric Cambisols", "Gleyic Podzols" }, ApplyToCanada(out sql));
            Assert.Equal("", Host.Field<TextBox>("textBoxSQLUS").Text);
            Assert.False(Host.Field<CheckBox>("checkBoxQueryUSA").Checked);
            Assert.False(Layer("Soil Climate Crops US").Visible);
        }

        [Fact]
        public void SlopeClassesAreORedInOneGroup()
        {
            Check("ckListCropsCA", "Potatoes");
            Host.Tick("SlopeClass1");
            Host.Tick("SlopeClass3");
            string sql;
            Assert.Equal(new[] { "Dystric Cambisols" }, ApplyToCanada(out sql));
            // The slope group is ANDed after the crop group.
            Assert.Equal(" ( POTATS > 0 )  AND ( SlopeCls1 = 1 OR SlopeCls3 = 1) ", sql);
        }

        [Fact]
        public void GreaterOrEqualAndLessThanBoxesBoundTheValue()
        {
            Value("ckboxUseTopSoilOC", "TopsoilOC", "2");
            Value("ckboxUseTopsoilOCLT", "TopsoilOCLT", " 3.5 ");
            string sql;
            Assert.Equal(new[] { "Dystric Cambisols", "Gleyic Podzols" }, ApplyToCanada(out sql));
            // The spaces around 3.5 are trimmed from the expression.
            Assert.Equal("T_OC >= 2 AND T_OC < 3.5", sql);
        }

        [Fact]
        public void ANonNumberBecomesNullAndMatchesNothing()
        {
            Value("ckboxUseTemp", "TempBox", "2,5");
            string sql;
            Assert.Empty(ApplyToCanada(out sql));
            // 2,5 does not parse as a number and is written as NULL. Under SQL rules a comparison
            // with NULL is never true, so no feature is drawn.
            Assert.Equal("MEANANNTEMP >= NULL", sql);
        }
    }
}
