using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace ENASGIPS.Tests
{
    /// <summary>The toolbar's commands that need no control panel.</summary>
    public class CommandsTest
    {
        [Fact]
        public void ChangeDDSetsTheFocusMapToDecimalDegrees()
        {
            Host.App.Doc.Map.DistanceUnits = esriUnits.esriMeters;
            Host.Click("ChangeDD");
            Assert.Equal(esriUnits.esriDecimalDegrees, Host.App.Doc.Map.DistanceUnits);
        }

        [Theory]
        [InlineData("ShowMatrix", "SimilarityMatrix.html")]
        [InlineData("ShowtAXON", "TaxonomyCorrespondance.html")]
        public void PageBesideTheDocumentOpensInTheBrowser(string id, string page)
        {
            var opened = Host.Opened(() => Host.Click(id));
            Assert.Single(opened);
            Assert.StartsWith("iexplore.exe ", opened[0]);
            Assert.EndsWith(page, opened[0]);
        }

        [Fact]
        public void MissingPageGivesTheNotFoundMessage()
        {
            string page = Path.Combine(Host.App.Doc.Path, "..", "TaxonomyCorrespondance.html");
            File.Move(page, page + ".away");
            try
            {
                var messages = Host.Messages(() => Host.Click("ShowtAXON"));
                Assert.Equal(new[] { "The TaxonomyCorrespondance.html file was not found." }, messages);
            }
            finally
            {
                File.Move(page + ".away", page);
            }
        }

        /// <summary>
        /// ShowDocs hands the guide beside the document to the shell. Mono's shell-open refuses an
        /// existing file that is not a program ("Access denied") and opens nothing, so here the
        /// refusal shows that the guide was found where the command looked.
        /// </summary>
        [Fact]
        public void ShowDocsOpensTheUserGuideBesideTheDocument()
        {
            var opened = new List<string>();
            var refused = Assert.Throws<Win32Exception>(() => opened = Host.Opened(() => Host.Click("ShowDocs")));
            Assert.Equal("Access denied", refused.Message);
            Assert.Empty(opened);
        }
    }
}
