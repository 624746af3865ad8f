/*
 * Converts images to and from bytes through GDI+ and makes 32-bit ARGB and grayscale copies.
 * FromByteArray and the PNG ToByte form a round trip. The drawing methods return a new bitmap that
 * the caller owns and leave the source as it was.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BRAVIREN.PersianUtils.ImageUtils
{
    public static class Imaging
    {
        /// <summary>
        /// Decodes the bytes into a bitmap that no longer needs their stream.
        /// </summary>
        public static Image FromByteArray(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            using (Image image = Image.FromStream(stream))
            {
                // Image.FromStream needs its stream open for the image's whole life. Copying into
                // a new Bitmap lets both the stream and the decoded image be disposed here.
                return new Bitmap(image);
            }
        }

        public static byte[] ToByte(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The image is always written as PNG whatever its source format, so JPEG bytes
                // passed through FromByteArray and back come out as PNG bytes.
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public static byte[] ToByte(string file)
        {
            return File.ReadAllBytes(file);
        }

        /// <summary>
        /// A 32-bit ARGB copy, which GDI+ can draw on whatever the source's pixel format.
        /// </summary>
        public static Image ConvertImageToARGB(Image image)
        {
            Bitmap copy = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(copy))
            {
                graphics.DrawImage(image, 0, 0, image.Width, image.Height);
            }
            return copy;
        }

        public static Bitmap MakeGrayscale(Bitmap original)
        {
            Bitmap gray = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
            // Rows are the source channels and columns the output ones, so R, G and B each become
            // 0.3 R + 0.59 G + 0.11 B and alpha is kept; pure red of 255 gives about 76 in every
            // channel.
            ColorMatrix matrix = new ColorMatrix(new[]
            {
                new[] { .3f, .3f, .3f, 0, 0 },
                new[] { .59f, .59f, .59f, 0, 0 },
                new[] { .11f, .11f, .11f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics graphics = Graphics.FromImage(gray))
            {
                attributes.SetColorMatrix(matrix);
                graphics.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
                    0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);
            }
            return gray;
        }
    }
}
