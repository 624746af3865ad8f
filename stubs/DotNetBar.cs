// Stand-in for DevComponents DotNetBar (WinForms status bar and style manager), which can't be had here:
// only the members the forms call. The bar is a ToolStrip and its items are hosted WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Each item wraps one WinForms control in a ToolStripControlHost and keeps that control's
    /// bounds equal to its own. An item takes its size from the control while AutoSize is on, and
    /// its Size otherwise. Alignment, Text, Image and events pass through to their ToolStrip or
    /// control equivalents.
    /// </summary>
    public enum eBarType { Toolbar, StatusBar }

    public enum eDotNetBarStyle { Office2007 }

    public enum eItemAlignment { Near, Far }

    public enum eStyle { Metro, VisualStudio2010Blue }

    public class Bar : ToolStrip, ISupportInitialize
    {
        private eBarType _barType;

        public eBarType BarType
        {
            get { return _barType; }
            set
            {
                _barType = value;
                GripStyle = value == eBarType.StatusBar ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible;
            }
        }

        /// <summary>
        /// FadeEffect, RoundCorners and Style are only stored in this stub and never change how the
        /// bar paints, unlike DotNetBar's Bar, which draws with them.
        /// </summary>
        public bool FadeEffect { get; set; }

        public bool RoundCorners { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }
    }

    public class BaseItem : ToolStripControlHost
    {
        protected BaseItem(Control control) : base(control)
        {
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            return AutoSize ? base.GetPreferredSize(constrainingSize) : Size;
        }

        // The control fills its item, whatever size the strip gives it.
        protected override void OnBoundsChanged()
        {
            base.OnBoundsChanged();
            Control.Bounds = Bounds;
        }

        public eItemAlignment ItemAlignment
        {
            get { return Alignment == ToolStripItemAlignment.Right ? eItemAlignment.Far : eItemAlignment.Near; }
            set { Alignment = value == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left; }
        }
    }

    public class ButtonItem : BaseItem
    {
        private static readonly ToolTip Tips = new ToolTip();
        private readonly Button _button;
        private string _text = "";

        public ButtonItem() : base(new Button { FlatStyle = FlatStyle.Flat, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
        {
            _button = (Button)Control;
            _button.FlatAppearance.BorderSize = 0;
            _button.Click += (sender, e) => Click?.Invoke(this, e);
        }

        public new event EventHandler Click;

        // An item with an image shows the image alone, as DotNetBar's default button style does.
        public new Image Image
        {
            get { return _button.Image; }
            set
            {
                _button.Image = value;
                _button.Text = value == null ? _text : "";
            }
        }

        public override string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                _button.Text = _button.Image == null ? _text : "";
            }
        }

        public string Tooltip
        {
            get { return Tips.GetToolTip(_button); }
            set { Tips.SetToolTip(_button, value); }
        }
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() : base(new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent })
        {
        }
    }

    public class TextBoxItem : BaseItem
    {
        public TextBoxItem() : base(new TextBox())
        {
            AutoSize = false;
            Width = 40;
        }
    }

    public class SliderItem : BaseItem
    {
        private readonly Label _label = new Label { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleCenter, Width = 0 };
        private readonly TrackBar _track = new TrackBar { AutoSize = false, Dock = DockStyle.Fill, Height = 22, Maximum = 100, TickStyle = TickStyle.None };

        public SliderItem() : base(new Panel { BackColor = Color.Transparent })
        {
            AutoSize = false;
            Size = new Size(150, 22);
            Control.Controls.Add(_track);
            Control.Controls.Add(_label);
            _track.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, e);
        }

        public event EventHandler ValueChanged;

        public int Value
        {
            get { return _track.Value; }
            set { _track.Value = value; }
        }

        public int Maximum
        {
            get { return _track.Maximum; }
            set { _track.Maximum = value; }
        }

        public int Step
        {
            get { return _track.SmallChange; }
            set
            {
                _track.SmallChange = value;
                _track.LargeChange = value;
            }
        }

        public int LabelWidth
        {
            get { return _label.Width; }
            set
            {
                Width += value - _label.Width;
                _label.Width = value;
            }
        }

        public override string Text
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }
    }

    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// ManagerStyle and MetroColorParameters are only stored in this stub and restyle nothing,
        /// unlike DotNetBar's StyleManager, which applies them to the application's controls.
        /// </summary>
        public eStyle ManagerStyle { get; set; }

        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }

        public Color BaseColor { get; }
    }
}
