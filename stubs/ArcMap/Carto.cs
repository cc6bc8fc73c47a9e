// Stand-in for ArcObjects' map, layer and view types (ArcMap is a host program, not rebuilt),
// written from the add-in's calls. A feature layer draws, searches, selects and identifies the rows
// of one document table that meet its definition expression; a feature's shape is its box, the
// XMIN, YMIN, XMAX and YMAX columns of its row.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
        IEnvelope AreaOfInterest { get; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; }
        IFeatureCursor Search(IQueryFilter queryFilter, bool recycling);
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
    }

    public interface IFeatureLayerDefinition2
    {
        string DefinitionExpression { get; set; }
    }

    public interface IFeatureSelection
    {
        ISelectionSet SelectionSet { get; }
        void Clear();
    }

    public interface IEnumLayer
    {
        void Reset();
    }

    public interface IMaps
    {
    }

    public interface IPageLayout
    {
    }

    public interface IMap
    {
        esriUnits DistanceUnits { get; set; }
        ILayer get_Layer(int index);
        int LayerCount { get; }
    }

    public interface IStandaloneTable
    {
        string Name { get; }
        ITable Table { get; }
    }

    public interface IStandaloneTableCollection
    {
        int StandaloneTableCount { get; }
        IStandaloneTable get_StandaloneTable(int index);
    }

    public interface IActiveView
    {
        IMap FocusMap { get; }
        IEnvelope Extent { get; set; }
        IScreenDisplay ScreenDisplay { get; }
        tagRECT ExportFrame { get; }
        void Refresh();
        void Output(int hDC, int dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, object trackCancel);
    }

    public class FeatureLayer : IGeoFeatureLayer, IFeatureLayerDefinition2, IFeatureSelection, ITable
    {
        private readonly Table _table;
        private readonly List<Row> _selected = new List<Row>();

        public FeatureLayer(string name, Table table, bool visible)
        {
            Name = name;
            _table = table;
            Visible = visible;
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public string DefinitionExpression { get; set; }
        public IFeatureClass FeatureClass { get { return _table; } }
        public Color Color = Color.Gray;

        /// <summary>The box around every feature of the layer, whatever its definition expression.</summary>
        public IEnvelope AreaOfInterest
        {
            get
            {
                var boxes = _table.Select(null, null).Rows.Select(Box).ToList();
                var e = new EnvelopeClass();
                if (boxes.Count > 0)
                    e.PutCoords(boxes.Min(b => b.XMin), boxes.Min(b => b.YMin), boxes.Max(b => b.XMax), boxes.Max(b => b.YMax));
                return e;
            }
        }

        /// <summary>
        /// Both search overloads ignore the recycling argument and read every matching row into a
        /// Row object of its own, whereas ArcObjects reuses one row object for each fetch while
        /// recycling is true.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter queryFilter, bool recycling)
        {
            return _table.Select(queryFilter == null ? null : queryFilter.WhereClause, DefinitionExpression);
        }

        ICursor ITable.Search(IQueryFilter queryFilter, bool recycling)
        {
            return _table.Select(queryFilter == null ? null : queryFilter.WhereClause, DefinitionExpression);
        }

        public int FindField(string name)
        {
            return _table.FindField(name);
        }

        /// <summary>The features that meet the definition expression and the where clause.</summary>
        public List<Row> Features(string whereClause)
        {
            return _table.Select(whereClause, DefinitionExpression).Rows;
        }

        /// <summary>
        /// Only the box built from these four columns serves as the shape here, whereas ArcObjects
        /// reads a feature's geometry from the feature class's shape field.
        /// </summary>
        public static EnvelopeClass Box(Row row)
        {
            var e = new EnvelopeClass();
            e.PutCoords(Convert.ToDouble(row["XMIN"]), Convert.ToDouble(row["YMIN"]), Convert.ToDouble(row["XMAX"]), Convert.ToDouble(row["YMAX"]));
            return e;
        }

        public List<Row> FeaturesAt(PointF point)
        {
            return Features(null).Where(r => Box(r).Contains(point.X, point.Y)).ToList();
        }

        public ISelectionSet SelectionSet { get { return new SelectionSet(_table.Fields, _selected.ToList()); } }

        public List<Row> Selected { get { return _selected; } }

        public void Clear()
        {
            _selected.Clear();
        }
    }

    public class SelectionSet : ISelectionSet
    {
        private readonly Fields _fields;
        private readonly List<Row> _rows;

        internal SelectionSet(Fields fields, List<Row> rows)
        {
            _fields = fields;
            _rows = rows;
        }

        public int Count { get { return _rows.Count; } }

        /// <summary>
        /// The query filter and the recycling flag are ignored, so the cursor yields every selected
        /// row, whereas ArcObjects yields only the selected rows that meet the filter's where
        /// clause.
        /// </summary>
        public void Search(IQueryFilter queryFilter, bool recycling, out ICursor cursor)
        {
            cursor = new Cursor(_fields, _rows);
        }
    }

    public class EnumLayer : IEnumLayer
    {
        /// <summary>
        /// Reset does nothing in this stub, whereas in ArcObjects it rewinds the enumeration to its
        /// first layer.
        /// </summary>
        public void Reset()
        {
        }
    }

    public class StandaloneTable : IStandaloneTable
    {
        public StandaloneTable(string name, ITable table)
        {
            Name = name;
            Table = table;
        }

        public string Name { get; private set; }
        public ITable Table { get; private set; }
    }

    /// <summary>The document's one map, which is also its active (data) view.</summary>
    public class Map : IMap, IActiveView, IStandaloneTableCollection
    {
        public readonly List<ILayer> Layers = new List<ILayer>();
        public readonly List<IStandaloneTable> Tables = new List<IStandaloneTable>();
        private IEnvelope _extent;

        public Map()
        {
            ScreenDisplay = new ScreenDisplay(() => Extent);
            DistanceUnits = esriUnits.esriMeters;
        }

        public event EventHandler Refreshed;

        public esriUnits DistanceUnits { get; set; }
        public int LayerCount { get { return Layers.Count; } }
        public IMap FocusMap { get { return this; } }
        public IScreenDisplay ScreenDisplay { get; private set; }

        public ILayer get_Layer(int index)
        {
            return Layers[index];
        }

        public int StandaloneTableCount { get { return Tables.Count; } }

        public IStandaloneTable get_StandaloneTable(int index)
        {
            return Tables[index];
        }

        /// <summary>The part of the map in view; at first, the box around every layer.</summary>
        public IEnvelope Extent
        {
            get
            {
                if (_extent == null)
                {
                    var boxes = Layers.Select(l => l.AreaOfInterest).Where(b => b.Width > 0).ToList();
                    var e = new EnvelopeClass();
                    e.PutCoords(boxes.Min(b => b.XMin), boxes.Min(b => b.YMin), boxes.Max(b => b.XMax), boxes.Max(b => b.YMax));
                    _extent = e;
                }
                return _extent;
            }
            set { _extent = value; }
        }

        public tagRECT ExportFrame
        {
            get
            {
                Size size = ((ScreenDisplay)ScreenDisplay).DeviceSize;
                return new tagRECT { left = 0, top = 0, right = size.Width, bottom = size.Height };
            }
        }

        public void Refresh()
        {
            if (Refreshed != null)
                Refreshed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the device context and the pixel bounds are used; dpi, trackCancel and
        /// visibleBounds are ignored, so the current Extent is drawn, whereas ArcObjects draws the
        /// area visibleBounds gives when it is set.
        /// </summary>
        public void Output(int hDC, int dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, object trackCancel)
        {
            Draw(ExportJPEGClass.DeviceContext(hDC), Rectangle.FromLTRB(pixelBounds.left, pixelBounds.top, pixelBounds.right, pixelBounds.bottom));
        }

        /// <summary>
        /// The layers the last drawing left out, each with the database's message for its refused
        /// definition expression; empty when every visible layer was drawn.
        /// </summary>
        public string NotDrawn { get; private set; }

        /// <summary>
        /// Draws the visible layers, the first layer on top, and the selection. A layer whose definition
        /// expression the database refuses draws nothing, and NotDrawn names it.
        /// </summary>
        public void Draw(Graphics g, Rectangle bounds)
        {
            var display = (ScreenDisplay)ScreenDisplay;
            var notDrawn = new List<string>();
            g.FillRectangle(Brushes.White, bounds);
            for (int i = Layers.Count - 1; i >= 0; i--)
            {
                var layer = Layers[i] as FeatureLayer;
                if (layer == null || !layer.Visible)
                    continue;
                List<Row> features;
                try
                {
                    features = layer.Features(null);
                }
                catch (DbException e)
                {
                    notDrawn.Add(layer.Name + " not drawn: " + e.Message.Replace("\r\n", " "));
                    continue;
                }
                using (var fill = new SolidBrush(Color.FromArgb(110, layer.Color)))
                using (var pen = new Pen(layer.Color))
                    foreach (Row row in features)
                    {
                        RectangleF r = display.ToPixels(FeatureLayer.Box(row), bounds);
                        g.FillRectangle(fill, r);
                        g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    }
            }
            using (var pen = new Pen(Color.Cyan, 3))
                foreach (FeatureLayer layer in Layers.OfType<FeatureLayer>())
                    foreach (Row row in layer.Selected)
                    {
                        RectangleF r = display.ToPixels(FeatureLayer.Box(row), bounds);
                        g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    }
            NotDrawn = string.Join("; ", notDrawn);
        }
    }
}
