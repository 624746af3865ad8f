/*
 * Defines every kind of mark a paraph holds, all kept in picture pixels. Each kind knows its
 * bounds, how to move and quarter-turn its points, and how to write and read itself as binary.
 * Copy makes a new mark by writing one and reading it back, so Write and Read must stay in step
 * field for field. Pen marks carry colour, alpha and width, shape marks a start and an end point,
 * signs lists of strokes, and placed marks a top-left point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BRAVIREN.ParaphManager
{
    /// <summary>Shared base of all marks: bounds, moving, and the binary form used to save and copy.</summary>
    public abstract class Mark : IParaphObject
    {
        public abstract void Draw(Graphics g);

        internal abstract Rectangle Bounds { get; }

        internal abstract void Move(int dx, int dy);

        /// <summary>Moves the mark's points by a quarter turn of its page.</summary>
        internal abstract void Turn(Func<Point, Point> turn);

        internal abstract void Write(BinaryWriter w);

        internal abstract void Read(BinaryReader r);

        internal Mark Copy()
        {
            using (var ms = new MemoryStream())
            {
                // Write and Read must use the same fields in the same order, base class first, or
                // the copy reads the wrong bytes.
                Write(new BinaryWriter(ms));
                // Rewinds so the reader starts at the first byte written.
                ms.Position = 0;
                // Passing true lets this use a private parameterless constructor such as
                // ImageBox's; every concrete mark needs a parameterless one.
                var copy = (Mark)Activator.CreateInstance(GetType(), true);
                copy.Read(new BinaryReader(ms));
                return copy;
            }
        }

        protected static void WritePoint(BinaryWriter w, Point p)
        {
            w.Write(p.X);
            w.Write(p.Y);
        }

        protected static Point ReadPoint(BinaryReader r)
        {
            return new Point(r.ReadInt32(), r.ReadInt32());
        }
    }

    /// <summary>A mark drawn with a colour, an alpha and a pen width.</summary>
    public abstract class PenMark : Mark
    {
        public Color Color { get; set; } = Color.Black;
        /// <summary>
        /// Stored as given; it is clamped only when drawing.
        /// </summary>
        public int Transparency { get; set; } = 255;
        public int LineWidth { get; set; } = 2;

        /// <summary>
        /// Replaces the colour's own alpha with Transparency clamped to 0-255, so 300 draws as 255
        /// and -5 as 0.
        /// </summary>
        protected Color DrawColor => Color.FromArgb(Math.Max(0, Math.Min(255, Transparency)), Color);

        protected Pen MakePen()
        {
            // A width below 1 is drawn as 1; round caps and joins keep stroke ends and corners
            // smooth.
            return new Pen(DrawColor, Math.Max(1, LineWidth)) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round };
        }

        internal override void Write(BinaryWriter w)
        {
            // ToArgb keeps the colour's own alpha as well, and Read restores it from the same int.
            w.Write(Color.ToArgb());
            w.Write(Transparency);
            w.Write(LineWidth);
        }

        internal override void Read(BinaryReader r)
        {
            Color = Color.FromArgb(r.ReadInt32());
            Transparency = r.ReadInt32();
            LineWidth = r.ReadInt32();
        }
    }

    /// <summary>A mark spanned by a start and an end point; resized by moving its bottom-right side.</summary>
    public abstract class ShapeMark : PenMark, ISizable
    {
        private Point _start;
        private Point _end;

        public void SetStartPoint(int x, int y) => _start = new Point(x, y);

        public void SetEndPoint(int x, int y) => _end = new Point(x, y);

        internal bool IsEmpty => _start == _end;

        protected Point Start => _start;

        protected Point End => _end;

        /// <summary>
        /// Normalised from the two points and at least one pixel each way: start (10, 20) and end
        /// (4, 20) give x 4, y 20, width 6, height 1.
        /// </summary>
        protected Rectangle Rect => new Rectangle(Math.Min(_start.X, _end.X), Math.Min(_start.Y, _end.Y),
            Math.Max(1, Math.Abs(_end.X - _start.X)), Math.Max(1, Math.Abs(_end.Y - _start.Y)));

        /// <summary>
        /// Widened by half the line width, rounded down, so width 5 adds 2 on every side.
        /// </summary>
        internal override Rectangle Bounds => Rectangle.Inflate(Rect, LineWidth / 2, LineWidth / 2);

        bool ISizable.CanResize => true;

        void ISizable.Resize(int dx, int dy)
        {
            // Moves whichever point is currently right or bottom, so the handle follows the mouse
            // even for a shape drawn leftward. For start (50, 0) and end (10, 30), dx moves
            // start.X and dy moves end.Y.
            if (_end.X >= _start.X) _end.X += dx; else _start.X += dx;
            if (_end.Y >= _start.Y) _end.Y += dy; else _start.Y += dy;
        }

        internal override void Move(int dx, int dy)
        {
            _start.Offset(dx, dy);
            _end.Offset(dx, dy);
        }

        internal override void Turn(Func<Point, Point> turn)
        {
            _start = turn(_start);
            _end = turn(_end);
        }

        internal override void Write(BinaryWriter w)
        {
            // Pen fields come first, then the two points, matching Read.
            base.Write(w);
            WritePoint(w, _start);
            WritePoint(w, _end);
        }

        internal override void Read(BinaryReader r)
        {
            base.Read(r);
            _start = ReadPoint(r);
            _end = ReadPoint(r);
        }
    }

    public class Line : ShapeMark, IColorProperty, ITransparencyProperty, ILineWidthProperty
    {
        public override void Draw(Graphics g)
        {
            using (var pen = MakePen())
                g.DrawLine(pen, Start, End);
        }
    }

    /// <summary>A box or circle, filled with the alpha colour.</summary>
    public abstract class AreaMark : ShapeMark, IColorProperty, ITransparencyProperty
    {
        protected abstract void AddShape(GraphicsPath path, Rectangle rect);

        /// <summary>
        /// Fills only, with the alpha colour; LineWidth draws nothing here but still widens Bounds.
        /// </summary>
        public override void Draw(Graphics g)
        {
            using (var path = new GraphicsPath())
            {
                AddShape(path, Rect);
                using (var brush = new SolidBrush(DrawColor))
                    g.FillPath(brush, path);
            }
        }
    }

    public class Box : AreaMark
    {
        protected override void AddShape(GraphicsPath path, Rectangle rect) => path.AddRectangle(rect);
    }

    public class Circle : AreaMark
    {
        protected override void AddShape(GraphicsPath path, Rectangle rect) => path.AddEllipse(rect);
    }

    /// <summary>A hand-drawn sign: strokes of points.</summary>
    public class Sign : PenMark, IColorProperty, ITransparencyProperty, ILineWidthProperty
    {
        private readonly List<List<Point>> _parts = new List<List<Point>>();

        /// <summary>
        /// False for no strokes or only empty ones, so EndCreationMode drops such a sign.
        /// </summary>
        internal bool HasPoints => _parts.Any(p => p.Count > 0);

        public void DeleteAllParts() => _parts.Clear();

        public void AddPart() => _parts.Add(new List<Point>());

        public void AddPoint(int x, int y)
        {
            // A point with no open stroke starts one.
            if (_parts.Count == 0)
                AddPart();
            _parts[_parts.Count - 1].Add(new Point(x, y));
        }

        public override void Draw(Graphics g)
        {
            using (var pen = MakePen())
            using (var brush = new SolidBrush(DrawColor))
                foreach (var part in _parts)
                {
                    // Strokes of two or more points are drawn as lines. A one-point stroke becomes
                    // a dot as wide as the pen, centred on the point. Empty strokes are skipped.
                    if (part.Count > 1)
                        g.DrawLines(pen, part.ToArray());
                    else if (part.Count == 1)
                        g.FillEllipse(brush, part[0].X - pen.Width / 2, part[0].Y - pen.Width / 2, pen.Width, pen.Width);
                }
        }

        internal override Rectangle Bounds
        {
            get
            {
                var points = _parts.SelectMany(p => p).ToList();
                if (points.Count == 0)
                    return Rectangle.Empty;
                // The +1 gives a single point a 1 by 1 rectangle, which is then widened by half
                // the line width.
                var r = Rectangle.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X) + 1, points.Max(p => p.Y) + 1);
                return Rectangle.Inflate(r, LineWidth / 2, LineWidth / 2);
            }
        }

        internal override void Move(int dx, int dy)
        {
            foreach (var part in _parts)
                for (int i = 0; i < part.Count; i++)
                    part[i] = new Point(part[i].X + dx, part[i].Y + dy);
        }

        internal override void Turn(Func<Point, Point> turn)
        {
            foreach (var part in _parts)
                for (int i = 0; i < part.Count; i++)
                    part[i] = turn(part[i]);
        }

        internal override void Write(BinaryWriter w)
        {
            base.Write(w);
            // After the pen fields come the stroke count, then for each stroke its point count and
            // its points as X, Y pairs.
            w.Write(_parts.Count);
            foreach (var part in _parts)
            {
                w.Write(part.Count);
                part.ForEach(p => WritePoint(w, p));
            }
        }

        internal override void Read(BinaryReader r)
        {
            base.Read(r);
            // Clears first so reading into a used sign does not append to old strokes.
            _parts.Clear();
            for (int i = r.ReadInt32(); i > 0; i--)
            {
                AddPart();
                for (int j = r.ReadInt32(); j > 0; j--)
                    _parts[_parts.Count - 1].Add(ReadPoint(r));
            }
        }
    }

    /// <summary>A mark placed with a click at its top-left point.</summary>
    public abstract class PlacedMark : Mark
    {
        internal Point Location { get; set; }

        internal override void Move(int dx, int dy) => Location = new Point(Location.X + dx, Location.Y + dy);

        /// <summary>Stays upright: only its centre turns with the page.</summary>
        internal override void Turn(Func<Point, Point> turn)
        {
            // The size is kept and only the centre is mapped. A 20 by 10 mark at (0, 0) turns
            // about its centre (10, 5), and its new top-left is the mapped centre minus (10, 5).
            var size = Bounds.Size;
            var centre = turn(new Point(Location.X + size.Width / 2, Location.Y + size.Height / 2));
            Location = new Point(centre.X - size.Width / 2, centre.Y - size.Height / 2);
        }

        /// <summary>
        /// Writes only the location; subclasses append their fields after it.
        /// </summary>
        internal override void Write(BinaryWriter w) => WritePoint(w, Location);

        internal override void Read(BinaryReader r) => Location = ReadPoint(r);
    }

    public class ImageBox : PlacedMark, ISizable
    {
        private Bitmap _image;
        private Size _size;

        public ImageBox(Stream stream)
        {
            // The loaded image is copied into a new Bitmap, so the mark does not depend on the
            // stream once constructed.
            using (var image = Image.FromStream(stream))
                SetImage(image);
        }

        /// <summary>
        /// Used by Copy through Activator; Read then fills the fields.
        /// </summary>
        private ImageBox()
        {
        }

        public bool IsResizable { get; set; } = true;

        bool ISizable.CanResize => IsResizable;

        /// <summary>
        /// Grows or shrinks from the top-left, never below 1 by 1 pixel.
        /// </summary>
        void ISizable.Resize(int dx, int dy) => _size = new Size(Math.Max(1, _size.Width + dx), Math.Max(1, _size.Height + dy));

        private void SetImage(Image image)
        {
            _image = new Bitmap(image);
            // Starts at the image's own size; Resize changes _size, and Draw stretches the image
            // to it.
            _size = _image.Size;
        }

        internal override Rectangle Bounds => new Rectangle(Location, _size);

        public override void Draw(Graphics g) => g.DrawImage(_image, Bounds);

        internal override void Write(BinaryWriter w)
        {
            base.Write(w);
            w.Write(_size.Width);
            w.Write(_size.Height);
            // After the location come width, height and the resizable flag, then the image as PNG
            // bytes prefixed by their length.
            w.Write(IsResizable);
            using (var ms = new MemoryStream())
            {
                _image.Save(ms, ImageFormat.Png);
                w.Write((int)ms.Length);
                w.Write(ms.ToArray());
            }
        }

        internal override void Read(BinaryReader r)
        {
            base.Read(r);
            var size = new Size(r.ReadInt32(), r.ReadInt32());
            IsResizable = r.ReadBoolean();
            using (var ms = new MemoryStream(r.ReadBytes(r.ReadInt32())))
            using (var image = Image.FromStream(ms))
                SetImage(image);
            // The saved size is set after SetImage, which would otherwise reset it to the image's
            // own size.
            _size = size;
        }
    }

    /// <summary>A line of text, drawn in black.</summary>
    public class TypedText : PlacedMark, IFontProperty
    {
        public Font Font { get; set; } = new Font("Tahoma", 10f, FontStyle.Regular);
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Empty text is measured as one space so the mark still has a frame to click.
        /// </summary>
        internal override Rectangle Bounds => new Rectangle(Location, TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? " " : Text, Font));

        /// <summary>
        /// Always black, since text has no colour property.
        /// </summary>
        public override void Draw(Graphics g) => g.DrawString(Text ?? string.Empty, Font, Brushes.Black, Location);

        internal override void Write(BinaryWriter w)
        {
            base.Write(w);
            w.Write(Text ?? string.Empty);
            // Only family, size, style and unit are kept; Read builds a new Font from them.
            w.Write(Font.FontFamily.Name);
            w.Write(Font.Size);
            w.Write((int)Font.Style);
            w.Write((int)Font.Unit);
        }

        internal override void Read(BinaryReader r)
        {
            base.Read(r);
            Text = r.ReadString();
            Font = new Font(r.ReadString(), r.ReadSingle(), (FontStyle)r.ReadInt32(), (GraphicsUnit)r.ReadInt32());
        }
    }
}
