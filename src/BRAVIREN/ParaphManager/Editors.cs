/*
 * Builds the property editors. PropertyEditor lays out a caption label and one control in a fixed
 * 220 by 44 control. Each subclass raises ValueChanged with the new and old value when the user
 * changes it. ColorProperty puts a colour dialog behind a swatch button, and IntProperty a slider
 * that TransparencyProperty and LineWidthProperty give fixed ranges. Setting a value from code
 * raises nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRAVIREN.ParaphManager
{
    /// <summary>An editor of one property: a Persian caption on the right and its control on the left.</summary>
    public abstract class PropertyEditor : UserControl
    {
        protected PropertyEditor(string caption, Control editor)
        {
            Size = new Size(220, 44);
            editor.SetBounds(5, 7, 150, 30);
            Controls.Add(editor);
            Controls.Add(new Label { Text = caption, TextAlign = ContentAlignment.MiddleRight, Bounds = new Rectangle(160, 7, 55, 30) });
        }

        public event PropertyValueChanged ValueChanged;

        protected void OnValueChanged(object newValue, object oldValue) => ValueChanged?.Invoke(newValue, oldValue);
    }

    public class ColorProperty : PropertyEditor
    {
        private readonly Button _button;
        private Color _color = Color.Black;

        /// <summary>
        /// Chains to a private constructor so the button made here is both passed to the base and
        /// kept in _button.
        /// </summary>
        public ColorProperty() : this(new Button { FlatStyle = FlatStyle.Flat, BackColor = Color.Black })
        {
        }

        private ColorProperty(Button button) : base("رنگ", button)
        {
            _button = button;
            _button.Click += (s, e) => PickColor();
        }

        public Color Color
        {
            get => _color;
            set
            {
                _color = value;
                // The swatch drops the alpha, so a stored transparency does not show in it.
                _button.BackColor = Color.FromArgb(255, value);
            }
        }

        private void PickColor()
        {
            using (var dialog = new ColorDialog { Color = _color })
            {
                // No event when the dialog is cancelled or returns the same ARGB value.
                if (dialog.ShowDialog(this) != DialogResult.OK || dialog.Color.ToArgb() == _color.ToArgb())
                    return;
                var old = _color;
                Color = dialog.Color;
                OnValueChanged(_color, old);
            }
        }
    }

    /// <summary>An int on a slider; any int may be assigned, the slider shows it clamped to its range. Only the
    /// user's scrolling raises ValueChanged.</summary>
    public abstract class IntProperty : PropertyEditor
    {
        private readonly TrackBar _bar;
        private int _value;

        /// <summary>
        /// The slider starts at min, so Value starts at the bottom of the range. AutoSize false
        /// lets the bar take the 150 by 30 slot the base sets.
        /// </summary>
        protected IntProperty(string caption, int min, int max) : this(caption, new TrackBar { Minimum = min, Maximum = max, Value = min, AutoSize = false, TickStyle = TickStyle.None })
        {
        }

        private IntProperty(string caption, TrackBar bar) : base(caption, bar)
        {
            _bar = bar;
            _value = bar.Value;
            _bar.Scroll += (s, e) => UserChanged();
        }

        protected int Value
        {
            get => _value;
            set
            {
                _value = value;
                // Only the slider is clamped: setting 20 on the 1-10 scale shows 10 while Value
                // still returns 20.
                _bar.Value = Math.Max(_bar.Minimum, Math.Min(_bar.Maximum, value));
            }
        }

        private void UserChanged()
        {
            // A scroll that ends where the value already is raises nothing.
            if (_bar.Value == _value)
                return;
            var old = _value;
            _value = _bar.Value;
            OnValueChanged(_value, old);
        }
    }

    /// <summary>Transparency on the editor scale 0-5.</summary>
    public class TransparencyProperty : IntProperty
    {
        public TransparencyProperty() : base("شفافیت", 0, 5)
        {
        }

        public int Transparency
        {
            get => Value;
            set => Value = value;
        }
    }

    /// <summary>Line width on the editor scale 1-10.</summary>
    public class LineWidthProperty : IntProperty
    {
        public LineWidthProperty() : base("ضخامت", 1, 10)
        {
        }

        public int LineWidth
        {
            get => Value;
            set => Value = value;
        }
    }
}
