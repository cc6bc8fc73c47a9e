// Stand-in for ArcObjects' geometry and display types (ArcMap is a host program, not rebuilt): the
// envelope, units, screen display and device rectangle the add-in calls, written from its calls.
using System;
using System.Drawing;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriUnits
    {
        esriUnknownUnits, esriInches, esriPoints, esriFeet, esriYards, esriMiles, esriNauticalMiles,
        esriMillimeters, esriCentimeters, esriMeters, esriKilometers, esriDecimalDegrees, esriDecimeters
    }

    public interface IEnvelope
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        double Width { get; }
        double Height { get; }
        void PutCoords(double xMin, double yMin, double xMax, double yMax);
    }

    public class EnvelopeClass : IEnvelope
    {
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
        public double Width { get { return XMax - XMin; } }
        public double Height { get { return YMax - YMin; } }

        public void PutCoords(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = Math.Min(xMin, xMax); XMax = Math.Max(xMin, xMax);
            YMin = Math.Min(yMin, yMax); YMax = Math.Max(yMin, yMax);
        }

        public bool Contains(double x, double y)
        {
            return x >= XMin && x <= XMax && y >= YMin && y <= YMax;
        }
    }
}

namespace ESRI.ArcGIS.Display
{
    using ESRI.ArcGIS.Geometry;

    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public interface IDisplay
    {
    }

    public interface IScreenDisplay : IDisplay
    {
    }

    /// <summary>
    /// Turns the view's pixels into map coordinates: the view's extent is stretched over its
    /// device size, with y growing downwards on the screen and upwards on the map.
    /// </summary>
    public class ScreenDisplay : IScreenDisplay
    {
        private readonly Func<IEnvelope> _extent;
        public Size DeviceSize = new Size(800, 600);

        public ScreenDisplay(Func<IEnvelope> extent)
        {
            _extent = extent;
        }

        public PointF ToMapPoint(int x, int y)
        {
            IEnvelope e = _extent();
            return new PointF((float)(e.XMin + x * e.Width / DeviceSize.Width),
                              (float)(e.YMax - y * e.Height / DeviceSize.Height));
        }

        public RectangleF ToPixels(IEnvelope box, Rectangle bounds)
        {
            IEnvelope e = _extent();
            double sx = bounds.Width / e.Width, sy = bounds.Height / e.Height;
            return RectangleF.FromLTRB((float)(bounds.Left + (box.XMin - e.XMin) * sx), (float)(bounds.Top + (e.YMax - box.YMax) * sy),
                                       (float)(bounds.Left + (box.XMax - e.XMin) * sx), (float)(bounds.Top + (e.YMax - box.YMin) * sy));
        }
    }
}
