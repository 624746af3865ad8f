/*
 * Tests the drawing canvas on its own, with no form: plain picture boxes get mouse events raised
 * by reflection, and the canvas's marks are drawn onto a white 200 by 200 bitmap for pixel checks.
 * One test saves every kind of mark to bytes, loads them into a second canvas and requires the
 * same pixels. The other checks that dragging a corner handle resizes a shape but moves a picture
 * that cannot be resized.
 */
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

        private static (Canvas, PictureBox) Make()
        {
            var box = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, Image = Blank() };
            // The picture box sizes itself to the blank image, giving the canvas a 200 by 200
            // area.
            return (new Canvas(box), box);
        }

        /// <summary>
        /// Calls the protected OnMouseDown, OnMouseMove or OnMouseUp, so the canvas sees a
        /// left-button event at that point.
        /// </summary>
        private static void Mouse(PictureBox box, string what, int x, int y) =>
            typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        private static void Drag(PictureBox box, int x1, int y1, int x2, int y2)
        {
            Mouse(box, "MouseDown", x1, y1);
            // One move at the midpoint is sent between press and release.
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

        /// <summary>
        /// A 10 by 10 magenta PNG, rewound so the image box can read it from the start.
        /// </summary>
        private static MemoryStream Picture()
        {
            var picture = new Bitmap(10, 10);
            using (var g = Graphics.FromImage(picture))
                g.Clear(Color.Magenta);
            var stream = new MemoryStream();
            picture.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return stream;
        }

        [Fact]
        public void EveryMarkKindLoadsAndDrawsAsSaved()
        {
            var (canvas, box) = Make();
            canvas.SetObjectCreationMode(new Line { Color = Color.Red, Transparency = 120, LineWidth = 6 });
            Drag(box, 10, 10, 190, 10);
            canvas.SetObjectCreationMode(new Box { Color = Color.Blue, Transparency = 200 });
            Drag(box, 10, 20, 60, 60);
            canvas.SetObjectCreationMode(new Circle { Color = Color.Lime, Transparency = 90 });
            Drag(box, 70, 20, 120, 60);
            canvas.SetObjectCreationMode(new Sign { Color = Color.Navy, Transparency = 160, LineWidth = 3 });
            Drag(box, 130, 20, 190, 60);
            // Two drags form one two-stroke signature, which EndCreationMode then finishes.
            Drag(box, 130, 60, 190, 20);
            canvas.EndCreationMode();
            canvas.SetObjectCreationMode(new TypedText { Text = "Hi", Font = new Font("Arial", 24f, FontStyle.Bold) });
            // A drag that starts and ends on one point acts as a click that places the text.
            Drag(box, 100, 100, 100, 100);
            canvas.SetObjectCreationMode(new ImageBox(Picture()));
            Drag(box, 30, 150, 30, 150);
            var data = canvas.GetActiveParaphData();
            var (loaded, loadedBox) = Make();
            var paraph = new BRAVIREN.ParaphManager.Paraph(1, 2, System.DateTime.Now, "");
            // The saved bytes are loaded into a second canvas, both as a paraph entry and as its
            // active data.
            paraph.SetBytes(data);
            loaded.AddParaph(paraph);
            loaded.SetActiveParaphData(data);
            Bitmap saved = Drawn(canvas), again = Drawn(loaded);
            // The 10 by 10 image placed at (30, 150) covers (35, 155).
            Assert.Equal(Color.Magenta.ToArgb(), At(saved, 35, 155));
            var textPixels = 0;
            for (int x = 0; x < 200; x++)
                for (int y = 0; y < 200; y++)
                {
                    Assert.Equal(At(saved, x, y), At(again, x, y));
                    // Counts non-white pixels in the band of the text placed at y 100, so the text
                    // must actually draw.
                    textPixels += y >= 100 && y < 140 && At(saved, x, y) != Color.White.ToArgb() ? 1 : 0;
                }
            Assert.True(textPixels > 20);
            // Transparency acts as alpha over white: the red line at 120 keeps 255 red and gets
            // 255 − 120 = 135 for green and blue, and the blue box at 200 gives 55, 55, 255.
            foreach (var (x, y, r, g, b) in new[] { (100, 8, 255, 135, 135), (100, 12, 255, 135, 135), (35, 40, 55, 55, 255),
                (95, 40, 165, 255, 165), (145, 30, 95, 95, 175) })
                Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), At(saved, x, y));
            // Clicking the image selects it, so delete removes that mark.
            Drag(loadedBox, 35, 155, 35, 155);
            loaded.DeleteActiveParaphObject();
            Assert.Equal(Color.White.ToArgb(), At(Drawn(loaded), 35, 155));
        }

        [Fact]
        public void HandleResizesAShapeAndMovesAPictureThatIsNotResizable()
        {
            var (canvas, box) = Make();
            canvas.SetObjectCreationMode(new Box { Color = Color.Blue });
            Drag(box, 20, 20, 60, 60);
            // (64, 64) is near the corner of the box drawn to 60, so this drag resizes it to
            // 20–100 and (95, 95) turns blue.
            Drag(box, 64, 64, 104, 104);
            canvas.SetObjectCreationMode(new ImageBox(Picture()) { IsResizable = false });
            Drag(box, 120, 120, 120, 120);
            // The same kind of drag on a picture that cannot be resized moves it by 20, from
            // 120–129 to 140–149, leaving (125, 125) white.
            Drag(box, 132, 132, 152, 152);
            var image = Drawn(canvas);
            Assert.Equal(Color.Blue.ToArgb(), At(image, 25, 25));
            Assert.Equal(Color.Blue.ToArgb(), At(image, 95, 95));
            Assert.Equal(Color.Magenta.ToArgb(), At(image, 145, 145));
            Assert.Equal(Color.White.ToArgb(), At(image, 125, 125));
        }
    }
}
