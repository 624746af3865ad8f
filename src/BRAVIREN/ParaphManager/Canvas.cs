/*
 * Turns mouse input on a picture box into edits of one Paraph's marks. With a sample set, a click
 * places a copy, a drag draws a shape, or strokes build a sign. With none, a click selects the
 * topmost mark under it and a drag moves or resizes it. Every mouse point is converted to picture
 * pixels first and Draw scales back, so marks keep their place when the box stretches. Selection
 * changes go through SetActive, which raises ActiveParaphObjectChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BRAVIREN.ParaphManager
{
    /// <summary>
    /// The marks of one picture box, in the picture's pixels. It listens to the box's mouse and
    /// invalidates it; the owner paints it by calling Draw from the box's Paint.
    /// </summary>
    public class Canvas
    {
        private readonly PictureBox _box;
        private Paraph _paraph = new Paraph(0, 0, DateTime.Now, string.Empty);
        /// <summary>
        /// The mark chosen by SetObjectCreationMode; each new mark is a copy of it, and null means
        /// select mode.
        /// </summary>
        private Mark _sample;
        /// <summary>
        /// The shape or sign under the mouse. Draw paints it until it is added to the paraph.
        /// </summary>
        private Mark _making;
        /// <summary>
        /// The sign collecting strokes; it stays across strokes until EndCreationMode or a new
        /// mode.
        /// </summary>
        private Sign _sign;
        private Mark _active;
        /// <summary>
        /// Last mouse point in picture pixels; moves and resizes use the difference from it.
        /// </summary>
        private Point _last;
        private bool _dragging;
        private bool _resizing;

        public Canvas(PictureBox pictureBox)
        {
            _box = pictureBox;
            _box.MouseDown += OnMouseDown;
            _box.MouseMove += OnMouseMove;
            _box.MouseUp += OnMouseUp;
        }

        public event ActiveParaphObjectChangedDelegate ActiveParaphObjectChanged;

        public IParaphObject ActiveParaphObject => _active;

        public void DeactivateActiveParaphObject() => SetActive(null);

        public void SetObjectCreationMode(IParaphObject sample)
        {
            EndCreationMode();
            // A sample that is not a Mark leaves the canvas in select mode.
            _sample = sample as Mark;
        }

        public void EndCreationMode()
        {
            var sign = _sign;
            _sample = _making = _sign = null;
            // A sign is already added after its first stroke, so the check avoids adding it twice;
            // an empty sign is dropped.
            if (sign != null && sign.HasPoints && !_paraph.Marks.Contains(sign))
                Add(sign);
            _box.Invalidate();
        }

        public void UpdateActiveParaphObject() => _box.Invalidate();

        public void DeleteActiveParaphObject()
        {
            if (_active == null)
                return;
            _paraph.Marks.Remove(_active);
            SetActive(null);
        }

        public void BringActiveParaphObjectToFront() => Reorder(1);

        public void BringActiveParaphObjectToFrontAll() => Reorder(int.MaxValue);

        public void SendActiveParaphObjectToBack() => Reorder(-1);

        public void SendActiveParaphObjectToBackAll() => Reorder(int.MinValue);

        public byte[] GetActiveParaphData() => _paraph.GetBytes();

        public void SetActiveParaphData(byte[] data)
        {
            SetActive(null);
            _paraph.SetBytes(data);
            _box.Invalidate();
        }

        /// <summary>Makes the paraph the one this canvas shows and edits.</summary>
        public void AddParaph(Paraph paraph)
        {
            SetActive(null);
            _paraph = paraph;
            _box.Invalidate();
        }

        /// <summary>Turns the box's picture a quarter right or left, and every mark with it.</summary>
        public void Rotate(bool right)
        {
            // The picture is cloned so the turned image is a new one set on the box. Width and
            // height are taken before the turn.
            var image = (Image)_box.Image.Clone();
            int width = image.Width, height = image.Height;
            image.RotateFlip(right ? RotateFlipType.Rotate90FlipNone : RotateFlipType.Rotate270FlipNone);
            // Maps a point from the old picture to the turned one. Turning right a picture 100
            // wide and 50 high sends (0, 0) to (49, 0), the top-right corner of the 50-wide
            // result.
            Func<Point, Point> turn = p => right ? new Point(height - 1 - p.Y, p.X) : new Point(p.Y, width - 1 - p.X);
            _paraph.Marks.ForEach(m => m.Turn(turn));
            _box.Image = image;
        }

        public void Draw(Graphics g)
        {
            var scale = Scale();
            var state = g.Save();
            // Marks are stored in picture pixels, and dividing by Scale maps them onto the box.
            // Save and Restore leave the caller's transform as it was.
            g.ScaleTransform(1 / scale.Width, 1 / scale.Height);
            _paraph.Draw(g);
            // A shape still being dragged is not in the paraph yet, so it is drawn here.
            if (_making != null && !_paraph.Marks.Contains(_making))
                _making.Draw(g);
            if (_active != null)
            {
                var frame = Frame(_active);
                using (var pen = new Pen(Color.DimGray) { DashStyle = DashStyle.Dash })
                    g.DrawRectangle(pen, frame);
                // The filled square is the resize handle centred on the frame's bottom-right
                // corner; OnMouseDown tests the same rectangle.
                if (CanResize(_active))
                    g.FillRectangle(Brushes.DimGray, Handle(frame));
            }
            g.Restore(state);
        }

        /// <summary>
        /// Paints the marks into the image at its own pixels, without the selection frame or a
        /// shape still being drawn.
        /// </summary>
        public void DarwOnImage(Image image)
        {
            using (var g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                _paraph.Draw(g);
            }
        }

        /// <summary>Picture pixels per box pixel: not 1 only when the box stretches its image.</summary>
        private SizeF Scale()
        {
            var image = _box.Image;
            var size = _box.ClientSize;
            if (image == null || size.Width == 0 || size.Height == 0
                || _box.SizeMode != PictureBoxSizeMode.StretchImage)
                return new SizeF(1, 1);
            // A 2000 by 1000 picture stretched over a 500 by 500 box gives (4, 2). The guard above
            // also keeps a missing image or a zero-size box from being divided by.
            return new SizeF(image.Width / (float)size.Width, image.Height / (float)size.Height);
        }

        private Point ToPicture(Point p)
        {
            var scale = Scale();
            return new Point((int)Math.Round(p.X * scale.Width), (int)Math.Round(p.Y * scale.Height));
        }

        /// <summary>
        /// Three pixels of margin make thin marks easier to hit; drawing and hit testing use the
        /// same frame.
        /// </summary>
        private static Rectangle Frame(Mark mark) => Rectangle.Inflate(mark.Bounds, 3, 3);

        private static Rectangle Handle(Rectangle frame) => new Rectangle(frame.Right - 4, frame.Bottom - 4, 8, 8);

        private static bool CanResize(Mark mark) => (mark as ISizable)?.CanResize == true;

        private void SetActive(Mark mark)
        {
            // Repaints even when the selection is unchanged, but raises the event only on a real
            // change.
            _box.Invalidate();
            if (mark == _active)
                return;
            _active = mark;
            ActiveParaphObjectChanged?.Invoke(mark);
        }

        private void Add(Mark mark)
        {
            _paraph.Marks.Add(mark);
            SetActive(mark);
        }

        /// <summary>
        /// The target index is clamped into the list, so int.MaxValue puts the mark last, drawn on
        /// top, and int.MinValue first. For marks A, B, C with A active and step 1, removing A
        /// gives B, C, and inserting at min(2, 0 + 1) = 1 gives B, A, C. The step is a long so
        /// index plus int.MaxValue cannot overflow.
        /// </summary>
        private void Reorder(long step)
        {
            var marks = _paraph.Marks;
            int index = marks.IndexOf(_active);
            if (index < 0)
                return;
            marks.RemoveAt(index);
            marks.Insert((int)Math.Max(0, Math.Min(marks.Count, index + step)), _active);
            _box.Invalidate();
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts any action.
            if (e.Button != MouseButtons.Left)
                return;
            var p = _last = ToPicture(e.Location);
            if (_sample is PlacedMark)
            {
                var placed = (PlacedMark)_sample.Copy();
                placed.Location = p;
                // Clearing the sample makes each placement a single click, after which the canvas
                // is back in select mode.
                _sample = null;
                Add(placed);
            }
            else if (_sample is Sign)
            {
                if (_sign == null)
                {
                    // The first stroke copies the sample's pen settings and clears any strokes the
                    // copy carried; later strokes reuse this sign.
                    _sign = (Sign)_sample.Copy();
                    _sign.DeleteAllParts();
                }
                // Each press starts a new stroke of the same sign.
                _sign.AddPart();
                _sign.AddPoint(p.X, p.Y);
                _making = _sign;
            }
            else if (_sample is ShapeMark)
            {
                var shape = (ShapeMark)_sample.Copy();
                shape.SetStartPoint(p.X, p.Y);
                // Start and end are equal until the mouse moves, so a click without dragging
                // leaves an empty shape.
                shape.SetEndPoint(p.X, p.Y);
                _making = shape;
            }
            else
            {
                // A press on the active mark's handle resizes it; a press anywhere else selects
                // the topmost mark there, or nothing.
                _resizing = _active != null && CanResize(_active) && Handle(Frame(_active)).Contains(p);
                if (!_resizing)
                    SetActive(HitTest(p));
                // Set for both resizing and moving, and only when a mark is active.
                _dragging = _active != null;
            }
            _box.Invalidate();
        }

        private Mark HitTest(Point p)
        {
            // Searched from the end because later marks are drawn over earlier ones.
            for (int i = _paraph.Marks.Count - 1; i >= 0; i--)
                if (Frame(_paraph.Marks[i]).Contains(p))
                    return _paraph.Marks[i];
            return null;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var p = ToPicture(e.Location);
            // When nothing is being drawn or dragged, the move returns without updating _last or
            // repainting.
            if (_making is Sign)
                _sign.AddPoint(p.X, p.Y);
            else if (_making is ShapeMark)
                ((ShapeMark)_making).SetEndPoint(p.X, p.Y);
            else if (_dragging && _active != null && _resizing)
                ((ISizable)_active).Resize(p.X - _last.X, p.Y - _last.Y);
            else if (_dragging && _active != null)
                _active.Move(p.X - _last.X, p.Y - _last.Y);
            else
                return;
            _last = p;
            _box.Invalidate();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // The release point is applied as a last move before the drag state is cleared.
            OnMouseMove(sender, e);
            _dragging = _resizing = false;
            var made = _making;
            _making = null;
            // A sign joins the paraph after its first stroke but stays in _sign, so later strokes
            // extend the same mark.
            if (made == _sign && _sign != null && !_paraph.Marks.Contains(_sign))
                Add(_sign);
            else if (made is ShapeMark && !((ShapeMark)made).IsEmpty)
            {
                // A kept shape ends creation mode, so each shape needs the mode set again; an
                // empty one from a click without dragging is dropped.
                _sample = null;
                Add(made);
            }
            _box.Invalidate();
        }
    }
}
