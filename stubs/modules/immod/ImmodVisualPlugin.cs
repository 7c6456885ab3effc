// Stand-in for the native image module immod.dll (plug-in ImmodVisualPlugin, interface IImmod): shows one image,
// zoomed and scrolled, prints it and saves it in the format chosen in a Save As dialog. The members the MS Project
// form does not call are absent (they throw).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using garnotro.Hydra;
using RemObjects.Hydra.CrossPlatform;

namespace immod
{
    public class ImmodVisualPlugin : UserControl, IHYCrossPlatformVisualPlugin, IImmod
    {
        private IImmodHost host;
        private Image image;
        private double zoom = 100;
        private InterpolationMode interpolation = InterpolationMode.HighQualityBilinear;

        public ImmodVisualPlugin()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.ControlDark;
        }

        public void SetHost(IImmodHost immodHost)
        {
            host = immodHost;
        }

        public void SetLocale(int code)
        {
            // The stand-in has no texts of its own; its dialogs are the system's.
        }

        public void SetResampleFilter(int filterCode)
        {
            interpolation = filterCode == (int)ResampleFilter.Bicubic ? InterpolationMode.HighQualityBicubic : InterpolationMode.HighQualityBilinear;
            Invalidate();
        }

        public void SetMouseWheelMode(int wheelMode)
        {
            // AttachToDocViewer, the only mode: the wheel scrolls the view, as a scrolling control does anyway.
        }

        public bool OpenFile(string filePath, bool IsCameraRaw)
        {
            try
            {
                // A copy, so the file is not kept open; read through a stream, as GDI+ under Mono maps no paths.
                using (var stream = File.OpenRead(filePath))
                using (var file = Image.FromStream(stream))
                {
                    image?.Dispose();
                    image = new Bitmap(file);
                }
            }
            catch (Exception)
            {
                return false;
            }
            Zoom(zoom);
            return true;
        }

        public double GetZoom()
        {
            return zoom;
        }

        public void Zoom(double zoomFactor)
        {
            zoom = zoomFactor;
            AutoScrollMinSize = image == null ? Size.Empty : ScaledSize();
            Invalidate();
            host?.OnZoomChanged(zoom);
        }

        public void ZoomFit()
        {
            if (image != null)
            {
                Zoom(100 * Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height));
            }
        }

        public bool Print()
        {
            if (image == null)
                return false;
            using (var document = new PrintDocument())
            using (var dialog = new PrintDialog { Document = document })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                // The image is fitted into the page margins, keeping its proportions.
                document.PrintPage += (s, e) =>
                {
                    double scale = Math.Min((double)e.MarginBounds.Width / image.Width, (double)e.MarginBounds.Height / image.Height);
                    e.Graphics.DrawImage(image, e.MarginBounds.X, e.MarginBounds.Y, (float)(image.Width * scale), (float)(image.Height * scale));
                };
                document.Print();
            }
            return true;
        }

        /// <summary>
        /// Saves the image under the name chosen, in the format of its extension: jpg, png, gif, tiff or bmp.
        /// </summary>
        public int ShowSaveAsDialog(string saveDialogFilter, string saveFileName)
        {
            using (var dialog = new SaveFileDialog { Filter = saveDialogFilter, FileName = saveFileName })
            {
                if (image == null || dialog.ShowDialog(this) != DialogResult.OK)
                    return (int)SaveResult.Cancelled;
                ImageFormat format;
                switch (Path.GetExtension(dialog.FileName).ToLowerInvariant())
                {
                    case ".jpg": case ".jpeg": format = ImageFormat.Jpeg; break;
                    case ".png": format = ImageFormat.Png; break;
                    case ".gif": format = ImageFormat.Gif; break;
                    case ".tif": case ".tiff": format = ImageFormat.Tiff; break;
                    case ".bmp": format = ImageFormat.Bmp; break;
                    default: return (int)SaveResult.Failed;
                }
                try
                {
                    image.Save(dialog.FileName, format);
                }
                catch (Exception)
                {
                    return (int)SaveResult.Failed;
                }
                return (int)SaveResult.Saved;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image == null)
                return;
            // An image smaller than the view is centred.
            Size size = ScaledSize();
            var target = new Rectangle(Math.Max(0, (ClientSize.Width - size.Width) / 2) + AutoScrollPosition.X,
                Math.Max(0, (ClientSize.Height - size.Height) / 2) + AutoScrollPosition.Y, size.Width, size.Height);
            e.Graphics.InterpolationMode = interpolation;
            e.Graphics.DrawImage(image, target);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                image?.Dispose();
            base.Dispose(disposing);
        }

        private Size ScaledSize()
        {
            return new Size((int)Math.Round(image.Width * zoom / 100), (int)Math.Round(image.Height * zoom / 100));
        }

        // Not called by the forms in this program.
        public void SetViewOptions(bool fitMode) => throw Absent();
        public bool Undo() => throw Absent();
        public bool Redo() => throw Absent();
        public bool Cut() => throw Absent();
        public bool Copy() => throw Absent();
        public bool Paste() => throw Absent();
        public bool SelectAll() => throw Absent();
        public bool Crop() => throw Absent();
        public bool CanUndo() => throw Absent();
        public bool CanRedo() => throw Absent();
        public bool CanCut() => throw Absent();
        public bool CanCopy() => throw Absent();
        public bool CanPaste() => throw Absent();
        public bool CanCrop() => throw Absent();
        public bool Modified() => throw Absent();
        public bool Save(string filePath) => throw Absent();
        public string GetSaveAsDialogPath() => throw Absent();
        public bool CloseDialogs() => throw Absent();
        public void SetInitialZoomMode() => throw Absent();
        public int GetImageCount() => throw Absent();
        public int GetImageWidth() => throw Absent();
        public int GetImageHeight() => throw Absent();
        public string[] GetExifMetadata() => throw Absent();
        public string[] GetIptcMetadata() => throw Absent();
        public string[] GetDicomMetadata() => throw Absent();
        public string[] GetXmpMetadata() => throw Absent();
        public int GetDpi() => throw Absent();
        public int GetDpiX() => throw Absent();
        public int GetDpiY() => throw Absent();
        public string GetColorSpace() => throw Absent();
        public bool Rotate(double degrees) => throw Absent();
        public void FlipHorizontal() => throw Absent();
        public void FlipVertical() => throw Absent();
        public void ShowResizeDialog() => throw Absent();
        public void ShowBrightnessContrastDialog() => throw Absent();
        public void ShowColorAdjustDialog() => throw Absent();
        public void ShowGammaCorrectionDialog() => throw Absent();
        public void ShowSharpenDialog() => throw Absent();
        public void ShowEffectsDialog() => throw Absent();
        public void ConvertToGrayscale() => throw Absent();
        public void RemoveRedEye() => throw Absent();
        public void ApplyQuickEffect(int effectType) => throw Absent();
        public void SetSelectTool(int toolType) => throw Absent();
        public void SetMaxMetafileDimension(int maxDimPx) => throw Absent();
        public bool IsDicomEncapsulatedPdf() => throw Absent();
        public bool SaveDicomEncapsulatedPdf(string savePath) => throw Absent();

        private static NotSupportedException Absent() => new NotSupportedException("Not in the immod stand-in.");
    }
}
