/*
 * Declares the event signatures and the property interfaces that each kind of mark implements to
 * show which of colour, transparency, line width or font it carries. ISizable is internal and lets
 * Canvas resize a mark from its handle.
 */
using System.Drawing;

namespace BRAVIREN.ParaphManager
{
    public delegate void ActiveParaphObjectChangedDelegate(IParaphObject newActiveParaphObject);

    public delegate void PropertyValueChanged(object newValue, object oldValue);

    public interface IParaphObject
    {
        void Draw(Graphics g);
    }

    public interface IColorProperty
    {
        Color Color { get; set; }
    }

    /// <summary>The alpha (0-255) the mark is drawn with.</summary>
    public interface ITransparencyProperty
    {
        int Transparency { get; set; }
    }

    public interface ILineWidthProperty
    {
        int LineWidth { get; set; }
    }

    public interface IFontProperty
    {
        Font Font { get; set; }
        string Text { get; set; }
    }

    internal interface ISizable
    {
        bool CanResize { get; }
        void Resize(int dx, int dy);
    }
}
