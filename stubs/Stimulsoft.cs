// Stand-in for Stimulsoft Reports (report engine and viewer), which can't be had here: only the members the
// forms call. Render lays each page out into a bitmap; the viewer is a plain WinForms window of those bitmaps.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Base.Drawing
{
    /// <summary>
    /// Render paints each StiPage into a bitmap, at PixelsPerCentimeter scaled to ReportUnit. It
    /// draws the page fill and border first, then each component's fill, image and border in that
    /// order. A component docked Fill takes the page's area inside its margins.
    /// ShowWithWpfRibbonGUI renders only when no pages are held, then shows half-size copies of
    /// those bitmaps.
    /// </summary>
    [Flags]
    public enum StiBorderSides { None = 0, Top = 1, Left = 2, Right = 4, Bottom = 8, All = 15 }

    public enum StiPenStyle { Solid }

    public struct RectangleD
    {
        public RectangleD(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }
    }

    public abstract class StiBrush
    {
    }

    public class StiSolidBrush : StiBrush
    {
        public StiSolidBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class StiBorder
    {
        /// <summary>
        /// dropShadow, shadowSize and shadowBrush are ignored in this stub, while Stimulsoft's
        /// StiBorder keeps them as DropShadow, ShadowSize and ShadowBrush.
        /// </summary>
        public StiBorder(StiBorderSides side, Color color, double size, StiPenStyle style, bool dropShadow,
            double shadowSize, StiBrush shadowBrush)
        {
            Side = side;
            Color = color;
            Size = size;
            Style = style;
        }

        public StiBorderSides Side { get; }
        public Color Color { get; }
        public double Size { get; }
        public StiPenStyle Style { get; }
    }

    public static class StiImageConverter
    {
        public static Image StringToImage(string base64)
        {
            if (string.IsNullOrEmpty(base64)) return null;
            using (var stream = new MemoryStream(Convert.FromBase64String(base64)))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}

namespace Stimulsoft.Report.Engine
{
    public enum StiEngineVersion { EngineV1, EngineV2 }
}

namespace Stimulsoft.Report.Components
{
    public enum StiDockStyle { None, Fill }

    public class StiMargins
    {
        public StiMargins(double left, double right, double top, double bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public double Left { get; }
        public double Right { get; }
        public double Top { get; }
        public double Bottom { get; }
    }

    public class StiComponent
    {
        public string Name { get; set; }
        public RectangleD ClientRectangle { get; set; }
        public StiDockStyle DockStyle { get; set; }
        public StiBorder Border { get; set; }
        public StiBrush Brush { get; set; }
        public StiPage Page { get; set; }
        public StiContainer Parent { get; set; }
    }

    public class StiContainer : StiComponent
    {
        public List<StiComponent> Components { get; } = new List<StiComponent>();
    }

    public class StiPage : StiContainer
    {
        public double PageWidth { get; set; } = 21;
        public double PageHeight { get; set; } = 29.7;
        public StiMargins Margins { get; set; } = new StiMargins(1, 1, 1, 1);
        public string ExcelSheetValue { get; set; }
        public object Interaction { get; set; }
    }

    public class StiImage : StiComponent
    {
        public Image Image { get; set; }
        public bool Stretch { get; set; }
    }
}

namespace Stimulsoft.Report
{
    public enum StiReportUnitType { Centimeters, Millimeters, Inches }

    public enum StiReportLanguageType { CSharp }

    public class StiReport : Component
    {
        public const double PixelsPerCentimeter = 40;

        public System.Net.CookieContainer CookieContainer { get; set; }
        public Engine.StiEngineVersion EngineVersion { get; set; }
        public string[] ReferencedAssemblies { get; set; }
        public string ReportAlias { get; set; }
        public string ReportGuid { get; set; }
        public string ReportName { get; set; }
        public string ReportSource { get; set; }
        public StiReportUnitType ReportUnit { get; set; }
        public StiReportLanguageType ScriptLanguage { get; set; }
        public bool UseProgressInThread { get; set; }

        public List<StiPage> Pages { get; } = new List<StiPage>();

        // One bitmap per page of the last Render, at PixelsPerCentimeter.
        public List<Bitmap> RenderedPages { get; } = new List<Bitmap>();

        private double PixelsPerUnit
        {
            get
            {
                switch (ReportUnit)
                {
                    case StiReportUnitType.Millimeters: return PixelsPerCentimeter / 10;
                    case StiReportUnitType.Inches: return PixelsPerCentimeter * 2.54;
                    default: return PixelsPerCentimeter;
                }
            }
        }

        public void ResetRenderedState()
        {
            foreach (Bitmap page in RenderedPages) page.Dispose();
            RenderedPages.Clear();
        }

        // The stand-in renders at once, so there is no progress to show.
        public void Render(bool showProgress)
        {
            ResetRenderedState();
            foreach (StiPage page in Pages) RenderedPages.Add(RenderPage(page));
        }

        private Bitmap RenderPage(StiPage page)
        {
            double unit = PixelsPerUnit;
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Round(page.PageWidth * unit)),
                Math.Max(1, (int)Math.Round(page.PageHeight * unit)));
            StiMargins margins = page.Margins ?? new StiMargins(0, 0, 0, 0);
            var content = new RectangleF((float)(margins.Left * unit), (float)(margins.Top * unit),
                (float)((page.PageWidth - margins.Left - margins.Right) * unit),
                (float)((page.PageHeight - margins.Top - margins.Bottom) * unit));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                Paint(g, new RectangleF(0, 0, bitmap.Width, bitmap.Height), page.Brush, page.Border, unit);
                foreach (StiComponent component in page.Components)
                {
                    RectangleD r = component.ClientRectangle;
                    RectangleF bounds = component.DockStyle == StiDockStyle.Fill ? content
                        : new RectangleF(content.X + (float)(r.X * unit), content.Y + (float)(r.Y * unit),
                            (float)(r.Width * unit), (float)(r.Height * unit));
                    // Only StiImage content is drawn here; any other component gets just its fill
                    // and border.
                    Paint(g, bounds, component.Brush, null, unit);
                    var image = component as StiImage;
                    if (image?.Image != null) Draw(g, image, bounds);
                    Paint(g, bounds, null, component.Border, unit);
                }
            }
            return bitmap;
        }

        // A stretched image fills its bounds; otherwise it keeps its pixel size, cut at the bounds.
        private static void Draw(Graphics g, StiImage image, RectangleF bounds)
        {
            if (image.Stretch)
            {
                g.DrawImage(image.Image, bounds);
                return;
            }
            var target = new Rectangle((int)bounds.X, (int)bounds.Y, Math.Min((int)bounds.Width, image.Image.Width),
                Math.Min((int)bounds.Height, image.Image.Height));
            g.DrawImage(image.Image, target, new Rectangle(Point.Empty, target.Size), GraphicsUnit.Pixel);
        }

        private static void Paint(Graphics g, RectangleF bounds, StiBrush brush, StiBorder border, double unit)
        {
            var solid = brush as StiSolidBrush;
            if (solid != null && solid.Color.A > 0)
            {
                using (var fill = new SolidBrush(solid.Color)) g.FillRectangle(fill, bounds);
            }
            if (border == null || border.Side == StiBorderSides.None) return;
            // Border sizes are in points.
            using (var pen = new Pen(border.Color, (float)(border.Size * unit * 2.54 / 72)))
            {
                if ((border.Side & StiBorderSides.Top) != 0) g.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
                if ((border.Side & StiBorderSides.Bottom) != 0) g.DrawLine(pen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
                if ((border.Side & StiBorderSides.Left) != 0) g.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
                if ((border.Side & StiBorderSides.Right) != 0) g.DrawLine(pen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
            }
        }

        public void ShowWithWpfRibbonGUI(bool dialogWindow)
        {
            if (RenderedPages.Count == 0) Render(false);
            var pages = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                BackColor = Color.Gray
            };
            foreach (Bitmap page in RenderedPages)
            {
                pages.Controls.Add(new PictureBox
                {
                    Image = new Bitmap(page),
                    SizeMode = PictureBoxSizeMode.Zoom,
                    Size = new Size(page.Width / 2, page.Height / 2),
                    Margin = new Padding(10),
                    BackColor = Color.White
                });
            }
            var viewer = new Form
            {
                Text = ReportAlias,
                RightToLeft = RightToLeft.Yes,
                Size = new Size(480, 720),
                StartPosition = FormStartPosition.CenterScreen
            };
            viewer.Controls.Add(pages);
            if (dialogWindow)
                viewer.ShowDialog();
            else
                viewer.Show();
        }
    }
}
