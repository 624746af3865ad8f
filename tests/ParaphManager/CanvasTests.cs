using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BRAVIREN.ParaphManager;
using Xunit;

namespace Paraph.Tests
{
    public class CanvasTests
    {
        private static Bitmap Blank()
        {
            var image = new Bitmap(200, 200);
            using (var g = Graphics.FromImage(image))
                g.Clear(Color.White);
            return image;
        }

        private static (Canvas, PictureBox) Make(PictureBoxSizeMode mode = PictureBoxSizeMode.AutoSize, int size = 200)
        {
            var box = new PictureBox { SizeMode = mode, Size = new Size(size, size), Image = Blank() };
            return (new Canvas(box), box);
        }

        private static void Mouse(PictureBox box, string what, int x, int y) =>
            typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        private static void Drag(PictureBox box, int x1, int y1, int x2, int y2)
        {
            Mouse(box, "MouseDown", x1, y1);
            Mouse(box, "MouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
            Mouse(box, "MouseUp", x2, y2);
        }

        private static Bitmap Drawn(Canvas canvas)
        {
            var image = Blank();
            canvas.DarwOnImage(image);
            return image;
        }

        private static int At(Bitmap image, int x, int y) => image.GetPixel(x, y).ToArgb();

        private static T Opaque<T>(T mark, Color color, int x1, int y1, int x2, int y2) where T : ShapeMark
        {
            ((IColorProperty)mark).Color = color;
            ((ITransparencyProperty)mark).Transparency = 255;
            mark.SetStartPoint(x1, y1);
            mark.SetEndPoint(x2, y2);
            return mark;
        }

        private static void AddBox(Canvas canvas, PictureBox box, Color color, int x1, int y1, int x2, int y2)
        {
            canvas.SetObjectCreationMode(Opaque(new Box(), color, 0, 0, 1, 1));
            Drag(box, x1, y1, x2, y2);
        }

        [Fact]
        public void ShapesAreCopiesOfTheSampleAndEndCreationMode()
        {
            var (canvas, box) = Make();
            var samples = new ShapeMark[] { Opaque(new Line { LineWidth = 6 }, Color.Red, 150, 150, 190, 150), Opaque(new Box(), Color.Blue, 150, 150, 190, 190), Opaque(new Circle(), Color.Lime, 150, 150, 190, 190) };
            var changes = new List<IParaphObject>();
            canvas.ActiveParaphObjectChanged += changes.Add;
            for (int i = 0; i < 3; i++)
            {
                canvas.SetObjectCreationMode(samples[i]);
                Drag(box, 20, 20 + i * 40, 100, 50 + i * 40);
                Assert.IsType(samples[i].GetType(), canvas.ActiveParaphObject);
                Assert.NotSame(samples[i], canvas.ActiveParaphObject);
                Assert.Same(canvas.ActiveParaphObject, changes[i]);
            }
            Drag(box, 150, 150, 190, 190);
            Assert.Null(canvas.ActiveParaphObject);
            var image = Drawn(canvas);
            Assert.Equal(Color.Red.ToArgb(), At(image, 60, 35));
            Assert.Equal(Color.Blue.ToArgb(), At(image, 60, 75));
            Assert.Equal(Color.Lime.ToArgb(), At(image, 60, 115));
            Assert.Equal(Color.White.ToArgb(), At(image, 170, 170));
            using (var g = Graphics.FromImage(image = Blank()))
                samples[1].Draw(g);
            Assert.Equal(Color.Blue.ToArgb(), At(image, 170, 170));
            Assert.Equal(Color.White.ToArgb(), At(image, 60, 75));
        }

        [Fact]
        public void SignGathersStrokesUntilCreationEnds()
        {
            var (canvas, box) = Make();
            var sample = new Sign { Color = Color.Red, LineWidth = 4 };
            sample.AddPoint(1, 1);
            sample.AddPoint(5, 5);
            var before = canvas.GetActiveParaphData();
            canvas.SetObjectCreationMode(sample);
            canvas.EndCreationMode();
            Assert.Equal(before, canvas.GetActiveParaphData());
            canvas.SetObjectCreationMode(sample);
            Drag(box, 20, 20, 80, 20);
            var sign = canvas.ActiveParaphObject;
            Assert.IsType<Sign>(sign);
            Assert.NotSame(sample, sign);
            Drag(box, 20, 60, 80, 60);
            Assert.Same(sign, canvas.ActiveParaphObject);
            canvas.EndCreationMode();
            Drag(box, 20, 100, 80, 100);
            var image = Drawn(canvas);
            Assert.Equal(Color.Red.ToArgb(), At(image, 50, 20));
            Assert.Equal(Color.Red.ToArgb(), At(image, 50, 60));
            Assert.Equal(Color.White.ToArgb(), At(image, 50, 100));
            Assert.Equal(Color.White.ToArgb(), At(image, 3, 3));
        }

        [Fact]
        public void SelectMoveAndDelete()
        {
            var (canvas, box) = Make();
            AddBox(canvas, box, Color.Blue, 20, 20, 60, 60);
            var made = canvas.ActiveParaphObject;
            Drag(box, 64, 64, 84, 84);
            canvas.DeactivateActiveParaphObject();
            var changes = new List<IParaphObject>();
            canvas.ActiveParaphObjectChanged += changes.Add;
            Drag(box, 40, 40, 140, 140);
            Assert.Same(made, canvas.ActiveParaphObject);
            var image = Drawn(canvas);
            Assert.Equal(Color.Blue.ToArgb(), At(image, 175, 175));
            Assert.Equal(Color.White.ToArgb(), At(image, 30, 30));
            Drag(box, 5, 190, 5, 190);
            Assert.Null(canvas.ActiveParaphObject);
            Drag(box, 150, 150, 150, 150);
            canvas.DeleteActiveParaphObject();
            Assert.Equal(new IParaphObject[] { made, null, made, null }, changes);
            Assert.Equal(Color.White.ToArgb(), At(Drawn(canvas), 150, 150));
        }

        [Fact]
        public void OrderCallsMoveTheActiveMarkInTheDrawingOrder()
        {
            var (canvas, box) = Make();
            AddBox(canvas, box, Color.Red, 10, 10, 90, 90);
            AddBox(canvas, box, Color.Blue, 40, 40, 90, 90);
            AddBox(canvas, box, Color.Lime, 60, 60, 90, 90);
            Drag(box, 20, 20, 20, 20);
            Assert.Equal(Color.Blue.ToArgb(), At(Drawn(canvas), 50, 50));
            canvas.BringActiveParaphObjectToFront();
            Assert.Equal(Color.Red.ToArgb(), At(Drawn(canvas), 50, 50));
            Assert.Equal(Color.Lime.ToArgb(), At(Drawn(canvas), 75, 75));
            canvas.BringActiveParaphObjectToFrontAll();
            Assert.Equal(Color.Red.ToArgb(), At(Drawn(canvas), 75, 75));
            canvas.SendActiveParaphObjectToBack();
            Assert.Equal(Color.Lime.ToArgb(), At(Drawn(canvas), 75, 75));
            Assert.Equal(Color.Red.ToArgb(), At(Drawn(canvas), 50, 50));
            canvas.SendActiveParaphObjectToBackAll();
            Assert.Equal(Color.Blue.ToArgb(), At(Drawn(canvas), 50, 50));
        }

        [Fact]
        public void SavedPictureAndTextLoadAndDrawAsSaved()
        {
            var (canvas, box) = Make();
            var picture = new Bitmap(10, 10);
            using (var g = Graphics.FromImage(picture))
                g.Clear(Color.Magenta);
            var stream = new MemoryStream();
            picture.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            var text = new TypedText { Text = "Hi", Font = new Font("Arial", 24f, FontStyle.Bold) };
            canvas.SetObjectCreationMode(text);
            Drag(box, 100, 100, 100, 100);
            var copy = Assert.IsType<TypedText>(canvas.ActiveParaphObject);
            Assert.NotSame(text, copy);
            Assert.Equal("Hi", copy.Text);
            canvas.SetObjectCreationMode(new ImageBox(stream) { IsResizable = false });
            Drag(box, 30, 30, 30, 30);
            Drag(box, 42, 42, 62, 62);
            var data = canvas.GetActiveParaphData();
            var (loaded, loadedBox) = Make();
            var paraph = new BRAVIREN.ParaphManager.Paraph(1, 2, System.DateTime.Now, "");
            paraph.SetBytes(data);
            loaded.AddParaph(paraph);
            loaded.SetActiveParaphData(data);
            Bitmap saved = Drawn(canvas), again = Drawn(loaded);
            Assert.Equal(Color.Magenta.ToArgb(), At(saved, 55, 55));
            Assert.Equal(Color.White.ToArgb(), At(saved, 35, 35));
            var textPixels = 0;
            for (int x = 0; x < 200; x++)
                for (int y = 0; y < 200; y++)
                {
                    Assert.Equal(At(saved, x, y), At(again, x, y));
                    textPixels += y >= 100 && At(saved, x, y) != Color.White.ToArgb() ? 1 : 0;
                }
            Assert.True(textPixels > 20);
            Drag(loadedBox, 55, 55, 55, 55);
            loaded.DeleteActiveParaphObject();
            Assert.Equal(Color.White.ToArgb(), At(Drawn(loaded), 55, 55));
        }

        [Fact]
        public void ZoomedBoxMapsMouseToPicturePixels()
        {
            var (canvas, box) = Make(PictureBoxSizeMode.StretchImage, 100);
            canvas.SetObjectCreationMode(Opaque(new Line { LineWidth = 4 }, Color.Red, 0, 0, 1, 1));
            Drag(box, 10, 10, 50, 10);
            var image = Drawn(canvas);
            Assert.Equal(Color.Red.ToArgb(), At(image, 60, 20));
            Assert.Equal(Color.White.ToArgb(), At(image, 30, 10));
            canvas.DeactivateActiveParaphObject();
            var shown = new Bitmap(100, 100);
            using (var g = Graphics.FromImage(shown))
                canvas.Draw(g);
            Assert.Equal(Color.Red.ToArgb(), At(shown, 30, 10));
        }

        [Fact]
        public void EditorsTakeAnyIntAndReportOnlyUserChanges()
        {
            var editor = new TransparencyProperty { Transparency = 150 };
            var changes = new List<object>();
            editor.ValueChanged += (n, o) => changes.Add(n + "," + o);
            editor.Transparency = 150;
            Assert.Equal(150, editor.Transparency);
            Assert.Empty(changes);
            foreach (Control child in editor.Controls)
                if (child is TrackBar bar)
                {
                    bar.Value = 2;
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { System.EventArgs.Empty });
                }
            Assert.Equal(new object[] { "2,150" }, changes);
            Assert.Equal(7, new LineWidthProperty { LineWidth = 7 }.LineWidth);
        }
    }
}
