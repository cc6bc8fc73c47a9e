// Stand-in for ArcMap's main window (ArcMap is a host program and a renderer, not rebuilt): a toolbar
// of the add-in's commands and tools and the host's own select-features tool, a map panel that draws
// the visible layers' boxes and the selection and passes clicks to the current tool, a status line
// with the focus map's distance units and the layers it could not draw, and the sites where the
// add-in's dockable windows show.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Framework
{
    public class MainWindow : Form
    {
        /// <summary>The host's select-features tool, as the application's current tool.</summary>
        public static readonly object SelectFeaturesTool = "Select Features";

        private readonly ArcMapApplication _app;
        private readonly MapPanel _map;
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();

        public MainWindow(ArcMapApplication app)
        {
            _app = app;
            Text = "ArcMap (stand-in) - " + System.IO.Path.GetFileName(app.Doc.Path);
            Size = new Size(1400, 900);

            _map = new MapPanel(app) { Dock = DockStyle.Fill };
            var left = new Panel { Dock = DockStyle.Left, Width = 440, Visible = false, AutoScroll = true };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 420, Visible = false, AutoScroll = true };
            app.DockSites["left"] = left;
            app.DockSites["bottom"] = bottom;

            var tools = new ToolStrip { LayoutStyle = ToolStripLayoutStyle.Flow };
            tools.Items.Add(new ToolStripButton("Select Features", null, (s, e) => app.CurrentTool = SelectFeaturesTool));
            foreach (AddInCommand command in app.Commands)
            {
                AddInCommand c = command;
                tools.Items.Add(new ToolStripButton(c.Caption, null, (s, e) => c.Click()) { Tag = c });
            }
            var status = new StatusStrip();
            status.Items.Add(_status);

            Controls.Add(_map);
            Controls.Add(left);
            Controls.Add(bottom);
            Controls.Add(tools);
            Controls.Add(status);

            app.ShowInitialWindows();

            var update = new Timer { Interval = 500 };
            update.Tick += (s, e) =>
            {
                foreach (ToolStripButton button in tools.Items.OfType<ToolStripButton>())
                {
                    var c = button.Tag as AddInCommand;
                    if (c != null)
                        button.Enabled = c.Update();
                    button.Checked = app.CurrentTool == (c ?? SelectFeaturesTool);
                }
                string notDrawn = app.Doc.Map.NotDrawn;
                _status.Text = "Distance units: " + app.Doc.Map.DistanceUnits + (string.IsNullOrEmpty(notDrawn) ? "" : "    " + notDrawn);
            };
            update.Start();
        }

        private class MapPanel : Control
        {
            private readonly ArcMapApplication _app;

            public MapPanel(ArcMapApplication app)
            {
                _app = app;
                DoubleBuffered = true;
                app.Doc.Map.Refreshed += (s, e) => Invalidate();
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                if (ClientSize.Width > 0 && ClientSize.Height > 0)
                    ((ScreenDisplay)_app.Doc.Map.ScreenDisplay).DeviceSize = ClientSize;
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                _app.Doc.Map.Draw(e.Graphics, ClientRectangle);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                var tool = _app.CurrentTool as AddInCommand;
                if (tool != null)
                    tool.MouseDown(e.X, e.Y);
                else if (_app.CurrentTool == SelectFeaturesTool)
                    SelectFeatures(e.X, e.Y);
            }

            /// <summary>A new selection: the features of the visible layers under the point.</summary>
            private void SelectFeatures(int x, int y)
            {
                PointF point = ((ScreenDisplay)_app.Doc.Map.ScreenDisplay).ToMapPoint(x, y);
                foreach (FeatureLayer layer in _app.Doc.Map.Layers.OfType<FeatureLayer>())
                {
                    layer.Clear();
                    if (layer.Visible)
                        layer.Selected.AddRange(layer.FeaturesAt(point));
                }
                Invalidate();
            }
        }
    }
}
