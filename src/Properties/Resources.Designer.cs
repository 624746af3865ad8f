using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BRAVIREN.DoctorsOffice.Paraph.Properties
{
    /// <summary>
    /// The images of Resources.resx, read through one ResourceManager.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("BRAVIREN.DoctorsOffice.Paraph.Properties.Resources", typeof(Resources).Assembly);
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap BringFront
        {
            get { return (Bitmap)ResourceManager.GetObject("BringFront", Culture); }
        }

        internal static Bitmap BringFrontAll
        {
            get { return (Bitmap)ResourceManager.GetObject("BringFrontAll", Culture); }
        }

        internal static Bitmap SendBack
        {
            get { return (Bitmap)ResourceManager.GetObject("SendBack", Culture); }
        }

        internal static Bitmap SentBackAll
        {
            get { return (Bitmap)ResourceManager.GetObject("SentBackAll", Culture); }
        }

        internal static Bitmap arrow
        {
            get { return (Bitmap)ResourceManager.GetObject("arrow", Culture); }
        }

        internal static Bitmap Line
        {
            get { return (Bitmap)ResourceManager.GetObject("Line", Culture); }
        }

        internal static Bitmap Box
        {
            get { return (Bitmap)ResourceManager.GetObject("Box", Culture); }
        }

        internal static Bitmap Circle
        {
            get { return (Bitmap)ResourceManager.GetObject("Circle", Culture); }
        }

        internal static Bitmap Delete
        {
            get { return (Bitmap)ResourceManager.GetObject("Delete", Culture); }
        }

        internal static Bitmap _2__4_
        {
            get { return (Bitmap)ResourceManager.GetObject("_2__4_", Culture); }
        }

        internal static Bitmap sample
        {
            get { return (Bitmap)ResourceManager.GetObject("sample", Culture); }
        }

        internal static Bitmap print
        {
            get { return (Bitmap)ResourceManager.GetObject("print", Culture); }
        }

        internal static Bitmap _1__13__2
        {
            get { return (Bitmap)ResourceManager.GetObject("_1__13__2", Culture); }
        }
    }
}
