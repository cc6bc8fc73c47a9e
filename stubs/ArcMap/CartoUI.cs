// Stand-in for ArcMap's identify dialog (ArcMap is a host program, not rebuilt), written from the
// add-in's calls: it turns the clicked pixel into a map point through the display, and its window
// lists the attributes of the features of its layers under that point.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.CartoUI
{
    public interface IIdentifyDialog
    {
        IMap Map { get; set; }
        IDisplay Display { get; set; }
        void ClearLayers();
        void AddLayerIdentifyPoint(ILayer layer, int x, int y);
        void Show();
    }

    public interface IIdentifyDialogProps
    {
        IEnumLayer Layers { get; }
    }

    public class IdentifyDialogClass : IIdentifyDialog, IIdentifyDialogProps
    {
        private readonly StringBuilder _text = new StringBuilder();

        public IMap Map { get; set; }
        public IDisplay Display { get; set; }
        public IEnumLayer Layers { get { return new EnumLayer(); } }

        public void ClearLayers()
        {
            _text.Clear();
        }

        public void AddLayerIdentifyPoint(ILayer layer, int x, int y)
        {
            var featureLayer = (FeatureLayer)layer;
            PointF point = ((ScreenDisplay)Display).ToMapPoint(x, y);
            foreach (Row row in featureLayer.FeaturesAt(point))
            {
                _text.AppendLine(layer.Name);
                for (int i = 0; i < row.Fields.Names.Length; i++)
                    _text.AppendLine("  " + row.Fields.Names[i] + ": " + row.get_Value(i));
            }
        }

        /// <summary>A window named Identify that lists what was found.</summary>
        public void Show()
        {
            var form = new Form { Text = "Identify", Size = new Size(360, 420) };
            form.Controls.Add(new TextBox
            {
                Name = "Results", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill,
                Text = _text.Length > 0 ? _text.ToString() : "No features found at this location."
            });
            form.Show();
        }
    }
}
