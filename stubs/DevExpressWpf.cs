// Stand-in for DevExpress WPF (DXWindow, ribbon, bars, editors, grid), which can't be had here: only the
// elements, properties and events the windows' XAML and code use, built on the plain WPF controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/ribbon", "DevExpress.Xpf.Ribbon")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Core
{
    public class DXWindow : Window
    {
    }
}

namespace DevExpress.Xpf.Bars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    // An item is not shown itself: each bar or ribbon group that holds it asks it for a control.
    public abstract class BarItem : FrameworkContentElement
    {
        public abstract FrameworkElement CreateControl();
    }

    public class BarButtonItem : BarItem
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register(nameof(Content), typeof(object), typeof(BarButtonItem));

        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register(nameof(IsVisible), typeof(bool), typeof(BarButtonItem), new PropertyMetadata(true));

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        public event ItemClickEventHandler ItemClick;

        public override FrameworkElement CreateControl()
        {
            var button = new Button { Margin = new Thickness(2), Padding = new Thickness(6, 2, 6, 2) };
            button.SetBinding(ContentControl.ContentProperty, new Binding(nameof(Content)) { Source = this });
            button.SetBinding(UIElement.VisibilityProperty,
                new Binding(nameof(IsVisible)) { Source = this, Converter = new BooleanToVisibilityConverter() });
            button.Click += (sender, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            return button;
        }
    }

    public class BarButtonItemLink
    {
        public string BarItemName { get; set; }
    }

    public enum BarContainerType { Left = Dock.Left, Top = Dock.Top, Right = Dock.Right, Bottom = Dock.Bottom }

    public class BarDockInfo
    {
        public BarContainerType ContainerType { get; set; } = BarContainerType.Top;
    }

    public class Bar : ToolBar
    {
        public string Caption
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public bool UseWholeRow
        {
            get { return HorizontalAlignment == HorizontalAlignment.Stretch; }
            set { HorizontalAlignment = value ? HorizontalAlignment.Stretch : HorizontalAlignment.Left; }
        }

        public BarDockInfo DockInfo { get; set; } = new BarDockInfo();

        public Collection<BarButtonItemLink> ItemLinks { get; } = new Collection<BarButtonItemLink>();

        // Each link names an item of the manager; the bar shows that item's button.
        internal void ShowLinks(IEnumerable<BarItem> items)
        {
            Items.Clear();
            foreach (BarButtonItemLink link in ItemLinks)
            {
                BarItem item = items.FirstOrDefault(i => i.Name == link.BarItemName);
                if (item != null) Items.Add(item.CreateControl());
            }
        }
    }

    // The manager's content fills it; its bars are docked around the content once its XAML is read.
    public class BarManager : DockPanel
    {
        public Collection<BarItem> Items { get; } = new Collection<BarItem>();

        public Collection<Bar> Bars { get; } = new Collection<Bar>();

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            for (int i = 0; i < Bars.Count; i++)
            {
                Bar bar = Bars[i];
                bar.ShowLinks(Items);
                SetDock(bar, (Dock)(bar.DockInfo?.ContainerType ?? BarContainerType.Top));
                Children.Insert(i, bar);
            }
        }
    }
}

namespace DevExpress.Xpf.Ribbon
{
    using DevExpress.Xpf.Bars;

    public enum RibbonStyle { Office2007, Office2010 }

    public class DXRibbonWindow : Window
    {
    }

    public class RibbonControl : ItemsControl
    {
        /// <summary>
        /// RibbonStyle is only stored here and changes nothing, unlike DevExpress, where it sets
        /// how the ribbon looks.
        /// </summary>
        public RibbonStyle RibbonStyle { get; set; }
    }

    // The pages show as tabs.
    public class RibbonDefaultPageCategory : TabControl
    {
    }

    [ContentProperty(nameof(Groups))]
    public class RibbonPage : TabItem
    {
        private readonly StackPanel _groups = new StackPanel { Orientation = Orientation.Horizontal };

        public RibbonPage()
        {
            Content = _groups;
        }

        public string Caption
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public UIElementCollection Groups
        {
            get { return _groups.Children; }
        }
    }

    [ContentProperty(nameof(Items))]
    public class RibbonPageGroup : GroupBox
    {
        private readonly StackPanel _panel = new StackPanel { Orientation = Orientation.Horizontal };

        public RibbonPageGroup()
        {
            Content = _panel;
            Margin = new Thickness(2);
        }

        public string Caption
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public Collection<BarItem> Items { get; } = new Collection<BarItem>();

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            foreach (BarItem item in Items) _panel.Children.Add(item.CreateControl());
        }
    }

    [ContentProperty(nameof(Items))]
    public class BarButtonGroup : BarItem
    {
        public Collection<BarItem> Items { get; } = new Collection<BarItem>();

        public override FrameworkElement CreateControl()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(2) };
            foreach (BarItem item in Items) panel.Children.Add(item.CreateControl());
            return panel;
        }
    }
}

namespace DevExpress.Xpf.Editors
{
    public class TextEdit : TextBox
    {
    }

    public class ComboBoxEdit : ComboBox
    {
        /// <summary>
        /// IsTextEditable maps to ComboBox.IsEditable, which is false by default, so a ComboBoxEdit
        /// that never sets it takes no typing here, unlike DevExpress, where typing is allowed
        /// unless it is set to false.
        /// </summary>
        public bool IsTextEditable
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        public event RoutedEventHandler SelectedIndexChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectedIndexChanged?.Invoke(this, e);
        }
    }

    // A text box with its default button ("...") at the end; the button's click bubbles up to the editor.
    public class ButtonEdit : TextBox
    {
        private static readonly ControlTemplate EditTemplate = CreateTemplate();

        public ButtonEdit()
        {
            Template = EditTemplate;
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) =>
            {
                e.Handled = true;
                DefaultButtonClick?.Invoke(this, e);
            }));
        }

        public bool IsTextEditable
        {
            get { return !IsReadOnly; }
            set { IsReadOnly = !value; }
        }

        public event RoutedEventHandler DefaultButtonClick;

        private static ControlTemplate CreateTemplate()
        {
            var button = new FrameworkElementFactory(typeof(Button));
            button.SetValue(DockPanel.DockProperty, Dock.Right);
            button.SetValue(ContentControl.ContentProperty, "...");
            button.SetValue(FocusableProperty, false);
            button.SetValue(PaddingProperty, new Thickness(6, 0, 6, 0));
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(button);
            var host = new FrameworkElementFactory(typeof(ScrollViewer), "PART_ContentHost");
            host.SetValue(FocusableProperty, false);
            host.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Hidden);
            host.SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Hidden);
            panel.AppendChild(host);
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.AppendChild(panel);
            var template = new ControlTemplate(typeof(ButtonEdit)) { VisualTree = border };
            template.Seal();
            return template;
        }
    }
}

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode { None, AddNew }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(object newRow)
        {
            NewRow = newRow;
        }

        /// <summary>
        /// These arguments carry only the new row, unlike DevExpress, whose arguments also give the
        /// old one.
        /// </summary>
        public object NewRow { get; }
    }

    public class GridColumn
    {
        public string FieldName { get; set; }

        public object Header { get; set; }
    }

    // The view shows the rows in a DataGrid; keys and double-clicks inside it reach the view's own events.
    public class TableView : ContentControl
    {
        private object _focusedRow;

        public TableView()
        {
            Content = Rows;
            Rows.SelectionChanged += (sender, e) =>
            {
                object row = Rows.SelectedItem;
                if (Equals(row, _focusedRow)) return;
                _focusedRow = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row));
            };
        }

        internal DataGrid Rows { get; } = new RowGrid
        {
            CanUserAddRows = false,
            CanUserDeleteRows = false,
            SelectionMode = DataGridSelectionMode.Single,
            SelectionUnit = DataGridSelectionUnit.FullRow,
            HeadersVisibility = DataGridHeadersVisibility.Column
        };

        public bool AllowEditing
        {
            get { return !Rows.IsReadOnly; }
            set { Rows.IsReadOnly = !value; }
        }

        /// <summary>
        /// ShowGroupPanel is stored but nothing shows it, unlike DevExpress, where true shows the
        /// panel for grouping rows by dragging column headers.
        /// </summary>
        public bool ShowGroupPanel { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        // A read-only grid leaves Enter to the view instead of moving to the next row, and Delete
        // instead of marking the key handled by a delete command it can't run.
        private sealed class RowGrid : DataGrid
        {
            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (!(IsReadOnly && e.Key == Key.Enter)) base.OnKeyDown(e);
            }

            protected override void OnCanExecuteDelete(CanExecuteRoutedEventArgs e)
            {
                base.OnCanExecuteDelete(e);
                e.ContinueRouting = !e.CanExecute;
            }
        }
    }

    public class GridControl : Decorator
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(GridControl),
            new PropertyMetadata(null, (d, e) => ((GridControl)d).ShowRows()));

        private readonly System.Windows.Controls.Grid _root = new System.Windows.Controls.Grid();
        private readonly TextBlock _loading = new TextBlock
        {
            Text = "در حال بارگذاری...",
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Padding = new Thickness(12),
            Background = Brushes.WhiteSmoke,
            Visibility = Visibility.Collapsed
        };
        private readonly List<DataGridColumn> _shownColumns = new List<DataGridColumn>();
        private TableView _view;
        private AutoGenerateColumnsMode _autoGenerate = AutoGenerateColumnsMode.AddNew;

        public GridControl()
        {
            Child = _root;
            _root.Children.Add(_loading);
            Columns.CollectionChanged += (sender, e) => ShowColumns();
            View = new TableView();
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public TableView View
        {
            get { return _view; }
            set
            {
                if (_view != null) _root.Children.Remove(_view);
                _view = value;
                if (_view != null) _root.Children.Insert(0, _view);
                ShowRows();
                ShowColumns();
            }
        }

        public AutoGenerateColumnsMode AutoGenerateColumns
        {
            get { return _autoGenerate; }
            set
            {
                _autoGenerate = value;
                ShowColumns();
            }
        }

        public bool ShowLoadingPanel
        {
            get { return _loading.Visibility == Visibility.Visible; }
            set { _loading.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            ShowColumns();
        }

        private void ShowRows()
        {
            if (_view != null) _view.Rows.ItemsSource = ItemsSource;
        }

        // Columns are built once the XAML is read, when each one has its field name.
        private void ShowColumns()
        {
            if (_view == null || !IsInitialized) return;
            DataGrid rows = _view.Rows;
            rows.AutoGenerateColumns = AutoGenerateColumns != AutoGenerateColumnsMode.None;
            foreach (DataGridColumn column in _shownColumns) rows.Columns.Remove(column);
            _shownColumns.Clear();
            foreach (GridColumn column in Columns)
            {
                var shown = new DataGridTextColumn { Header = column.Header, Binding = new Binding(column.FieldName) };
                _shownColumns.Add(shown);
                rows.Columns.Add(shown);
            }
        }
    }
}
