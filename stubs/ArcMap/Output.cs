// Stand-in for ArcObjects' JPEG export (ArcMap is a host program, not rebuilt), written from the
// add-in's calls: StartExporting hands out a device context of a bitmap of the pixel bounds, the
// view's Output draws the map into it, FinishExporting writes the JPEG.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    public interface IExport
    {
        string ExportFileName { get; set; }
        double Resolution { get; set; }
        IEnvelope PixelBounds { get; set; }
        int StartExporting();
        void FinishExporting();
        void Cleanup();
    }

    public class ExportJPEGClass : IExport
    {
        private static readonly Dictionary<int, Graphics> Contexts = new Dictionary<int, Graphics>();
        private static int _lastContext;
        private Bitmap _bitmap;
        private int _context;

        public string ExportFileName { get; set; }
        public double Resolution { get; set; }
        public IEnvelope PixelBounds { get; set; }

        internal static Graphics DeviceContext(int hDC)
        {
            return Contexts[hDC];
        }

        public int StartExporting()
        {
            _bitmap = new Bitmap((int)PixelBounds.Width, (int)PixelBounds.Height);
            _bitmap.SetResolution((float)Resolution, (float)Resolution);
            _context = ++_lastContext;
            Contexts[_context] = Graphics.FromImage(_bitmap);
            return _context;
        }

        public void FinishExporting()
        {
            Contexts[_context].Flush();
            using (var file = System.IO.File.Create(ExportFileName))
                _bitmap.Save(file, ImageFormat.Jpeg);
        }

        public void Cleanup()
        {
            if (_bitmap == null)
                return;
            Contexts[_context].Dispose();
            Contexts.Remove(_context);
            _bitmap.Dispose();
            _bitmap = null;
        }
    }
}
