/*
 * Wraps a templated ListBox so callers can bind items, selection, sorting and grouping through one
 * control. Items feeds a CollectionViewSource, and the list shows that source's view, exposed as
 * ListItemsSource. SortBy and GroupBy each replace that view's single sort or group description.
 * Selection flows both ways: the list's SelectionChanged writes SelectedItem and SelectedItems,
 * and changes to those properties are pushed into the list. The shared _isModifyingSelection flag
 * stops each direction from echoing back into the other. Pushes reach the list only after
 * OnApplyTemplate has found PART_ListBox.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace TeltaLix.Controls;

public class CollectionControl : Control
{
    /// <summary>
    /// Sort and group descriptions live on this source rather than on the list, so they carry over
    /// to the new view made when Items changes.
    /// </summary>
    private readonly CollectionViewSource _listItemsCollectionSource;
    /// <summary>
    /// Null until a template supplies PART_ListBox, or for good if it has none; each method that
    /// touches the list checks it first.
    /// </summary>
    private ListBox _listBox;
    /// <summary>
    /// The most recent non-null selection. It is kept when the selection is cleared, so it can be
    /// restored when AllowNoSelection is false.
    /// </summary>
    private object _lastSelectedItem;
    /// <summary>
    /// True while the control itself is moving selection between the list and its properties.
    /// Handlers that see it set skip their sync, so a change is not written back to where it came
    /// from.
    /// </summary>
    private bool _isModifyingSelection;

    // Items property
    public static readonly DependencyProperty ItemsProperty =
        DependencyProperty.Register(nameof(Items), typeof(IEnumerable), typeof(CollectionControl),
            new PropertyMetadata(Array.Empty<object>(), OnItemsChanged));

    // SelectedItem property
    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(CollectionControl),
            new FrameworkPropertyMetadata
            {
                BindsTwoWayByDefault = true,
                PropertyChangedCallback = OnSelectedItemChanged
            });

    // SelectedItems property
    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyProperty.Register(nameof(SelectedItems), typeof(IEnumerable), typeof(CollectionControl),
            new PropertyMetadata(Array.Empty<object>(), OnSelectedItemsChanged, CoerceSelectedItems));

    // SortBy property
    public static readonly DependencyProperty SortByProperty =
        DependencyProperty.Register(nameof(SortBy), typeof(string), typeof(CollectionControl),
            new PropertyMetadata(OnSortByChanged));

    // GroupBy property
    public static readonly DependencyProperty GroupByProperty =
        DependencyProperty.Register(nameof(GroupBy), typeof(string), typeof(CollectionControl),
            new PropertyMetadata(OnGroupByChanged));

    // SelectionMode property
    public static readonly DependencyProperty SelectionModeProperty =
        DependencyProperty.Register(nameof(SelectionMode), typeof(SelectionMode), typeof(CollectionControl),
            new PropertyMetadata(SelectionMode.Extended));

    // AllowNoSelection property
    public static readonly DependencyProperty AllowNoSelectionProperty =
        DependencyProperty.Register(nameof(AllowNoSelection), typeof(bool), typeof(CollectionControl),
            new PropertyMetadata(true));

    public static readonly DependencyProperty ShowSelectionCheckboxesProperty =
        DependencyProperty.Register(nameof(ShowSelectionCheckboxes), typeof(bool), typeof(CollectionControl),
            new PropertyMetadata(false));

    public static readonly DependencyProperty HoverBackgroundBrushProperty =
        DependencyProperty.Register(nameof(HoverBackgroundBrush), typeof(Brush), typeof(CollectionControl));

    public static readonly DependencyProperty HoverForegroundBrushProperty =
        DependencyProperty.Register(nameof(HoverForegroundBrush), typeof(Brush), typeof(CollectionControl));

    public static readonly DependencyProperty SelectionBackgroundBrushProperty =
        DependencyProperty.Register(nameof(SelectionBackgroundBrush), typeof(Brush), typeof(CollectionControl));

    public static readonly DependencyProperty SelectionForegroundBrushProperty =
        DependencyProperty.Register(nameof(SelectionForegroundBrush), typeof(Brush), typeof(CollectionControl));

    public static readonly DependencyProperty ItemContextMenuProperty =
        DependencyProperty.Register(nameof(ItemContextMenu), typeof(ContextMenu), typeof(CollectionControl),
            new PropertyMetadata(null));

    public static readonly DependencyProperty ItemPaddingProperty =
        DependencyProperty.Register(nameof(ItemPadding), typeof(Thickness), typeof(CollectionControl),
            new PropertyMetadata(new Thickness()));

    public static readonly DependencyProperty CheckmarkBackgroundBrushProperty =
        DependencyProperty.Register(nameof(CheckmarkBackgroundBrush), typeof(Brush), typeof(CollectionControl));

    public static readonly DependencyProperty CheckmarkForegroundBrushProperty =
        DependencyProperty.Register(nameof(CheckmarkForegroundBrush), typeof(Brush), typeof(CollectionControl));

    public static readonly DependencyProperty ShowGroupHeadersProperty =
        DependencyProperty.Register(nameof(ShowGroupHeaders), typeof(bool), typeof(CollectionControl),
            new PropertyMetadata(true));

    static CollectionControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(CollectionControl),
            new FrameworkPropertyMetadata(typeof(CollectionControl)));
    }

    public CollectionControl()
    {
        _listItemsCollectionSource = new();
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // If the template has no PART_ListBox, selection changes stay on the properties only.
        if ((_listBox = this.GetTemplateChild("PART_ListBox") as ListBox) != null)
        {
            _listBox.SelectionChanged += ListBox_SelectionChanged;
            // False keeps the list from adopting the view's current item, which would otherwise
            // select an item on its own.
            _listBox.IsSynchronizedWithCurrentItem = false;
        }
    }

    /// <summary>
    /// Runs for user clicks and for programmatic changes alike, including the ones the control
    /// makes itself.
    /// </summary>
    private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var lb = (ListBox)sender;

        // Keeps the old value when the list reports no selection.
        _lastSelectedItem = lb.SelectedItem ?? _lastSelectedItem;

        // When the change came from OnSelectedItemChanged or OnSelectedItemsChanged, the flag is
        // already set and the properties are left alone.
        if (!_isModifyingSelection)
        {
            _isModifyingSelection = true;

            if (SelectionMode == SelectionMode.Single)
            {
                SelectedItem = lb.SelectedItem;
                // In single mode both properties are published, and SelectedItems becomes a
                // one-element array holding whatever SelectedItem is.
                SelectedItems = new[] { SelectedItem };
            }
            else
            {
                // Other modes hand over the list's SelectedItems collection, and SelectedItem is
                // not updated on this path.
                SelectedItems = lb.SelectedItems;
            }

            _isModifyingSelection = false;
        }

        // Runs even when the guard is set. Example: in Extended mode the user deselects the only
        // selected item B. The list now reports no selection, but _lastSelectedItem still holds B,
        // so B is selected again. That raises this handler once more, which republishes the
        // selection. An empty list is left as it is.
        if (!AllowNoSelection && lb.SelectedItems.Count == 0 && lb.Items.Count > 0)
        {
            // Falls back to the first item only when nothing has been selected before.
            lb.SelectedItem = _lastSelectedItem ?? lb.Items[0];
        }
    }

    /// <summary>
    /// The view built by the CollectionViewSource for the current Items, with SortBy and GroupBy
    /// applied.
    /// </summary>
    public IEnumerable ListItemsSource => _listItemsCollectionSource.View;

    public IEnumerable Items
    {
        get => (IEnumerable)GetValue(ItemsProperty);
        set => SetValue(ItemsProperty, value);
    }

    private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = d as CollectionControl;
        control._listItemsCollectionSource.Source = control.Items;

        // The new source comes with a new view, which the template's one-time read of
        // ListItemsSource does not see, so a list that already exists is pointed at it.
        if (control._listBox != null)
        {
            control._listBox.ItemsSource = control.ListItemsSource;
        }
    }

    public object SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (CollectionControl)d;

        // Skipped while ListBox_SelectionChanged is publishing the list's own selection, which
        // would otherwise be set back on the list.
        if (control._isModifyingSelection)
        {
            return;
        }

        // Before the template is applied, the value is only stored.
        if (control._listBox != null)
        {
            // The guard stops the SelectionChanged raised here from rewriting SelectedItem and
            // SelectedItems. That handler still records _lastSelectedItem and still applies
            // AllowNoSelection.
            control._isModifyingSelection = true;
            control._listBox.SelectedItem = e.NewValue;
            control._isModifyingSelection = false;
        }
    }

    public IEnumerable SelectedItems
    {
        get => (IEnumerable)GetValue(SelectedItemsProperty);
        set => SetValue(SelectedItemsProperty, value);
    }

    private static object CoerceSelectedItems(DependencyObject d, object baseValue)
    {
        // Null becomes an empty array so OnSelectedItemsChanged can enumerate SelectedItems
        // without a null check. Setting null therefore deselects every realized item.
        if (baseValue == null)
        {
            return Array.Empty<object>();
        }

        return baseValue;
    }

    private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((CollectionControl)d).OnSelectedItemsChanged(e);

    /// <summary>
    /// Matches each list item against SelectedItems using Contains, which compares with Equals, and
    /// sets the IsSelected of that item's container.
    /// </summary>
    private void OnSelectedItemsChanged(DependencyPropertyChangedEventArgs e)
    {
        if (_isModifyingSelection)
        {
            return;
        }

        // Each IsSelected change raises the list's SelectionChanged. With the flag set, that
        // handler does not overwrite SelectedItems partway through the loop.
        _isModifyingSelection = true;
        if (_listBox != null)
        {
            foreach (var item in _listBox.Items)
            {
                // Scans SelectedItems once per list item, so the cost grows with both counts.
                var isSelected = SelectedItems.Cast<object>().Contains(item);
                // Items with no generated container, such as ones virtualized out of view, are
                // skipped and keep their previous selection state.
                if (_listBox.ItemContainerGenerator.ContainerFromItem(item) is ListBoxItem container)
                {
                    container.IsSelected = isSelected;
                }
            }
        }
        _isModifyingSelection = false;
    }

    public string SortBy
    {
        get => (string)GetValue(SortByProperty);
        set => SetValue(SortByProperty, value);
    }

    private static void OnSortByChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = d as CollectionControl;
        // Clearing first means only one property sorts the view at a time, always ascending.
        control._listItemsCollectionSource.SortDescriptions.Clear();
        control._listItemsCollectionSource.SortDescriptions.Add(
            new SortDescription(control.SortBy, ListSortDirection.Ascending));
    }

    public string GroupBy
    {
        get => (string)GetValue(GroupByProperty);
        set => SetValue(GroupByProperty, value);
    }

    private static void OnGroupByChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = d as CollectionControl;
        // Only one grouping level exists, and a new GroupBy replaces the old one.
        control._listItemsCollectionSource.GroupDescriptions.Clear();
        control._listItemsCollectionSource.GroupDescriptions.Add(
            new PropertyGroupDescription(control.GroupBy));
    }

    /// <summary>
    /// Read by ListBox_SelectionChanged to choose between the single and multi publishing paths.
    /// The default is Extended.
    /// </summary>
    public SelectionMode SelectionMode
    {
        get => (SelectionMode)GetValue(SelectionModeProperty);
        set => SetValue(SelectionModeProperty, value);
    }

    /// <summary>
    /// When false, ListBox_SelectionChanged reselects an item whenever the list has items but none
    /// is selected.
    /// </summary>
    public bool AllowNoSelection
    {
        get => (bool)GetValue(AllowNoSelectionProperty);
        set => SetValue(AllowNoSelectionProperty, value);
    }

    public bool ShowSelectionCheckboxes
    {
        get => (bool)GetValue(ShowSelectionCheckboxesProperty);
        set => SetValue(ShowSelectionCheckboxesProperty, value);
    }

    public Brush HoverBackgroundBrush
    {
        get => (Brush)GetValue(HoverBackgroundBrushProperty);
        set => SetValue(HoverBackgroundBrushProperty, value);
    }

    public Brush HoverForegroundBrush
    {
        get => (Brush)GetValue(HoverForegroundBrushProperty);
        set => SetValue(HoverForegroundBrushProperty, value);
    }

    public Brush SelectionBackgroundBrush
    {
        get => (Brush)GetValue(SelectionBackgroundBrushProperty);
        set => SetValue(SelectionBackgroundBrushProperty, value);
    }

    public Brush SelectionForegroundBrush
    {
        get => (Brush)GetValue(SelectionForegroundBrushProperty);
        set => SetValue(SelectionForegroundBrushProperty, value);
    }

    public ContextMenu ItemContextMenu
    {
        get => (ContextMenu)GetValue(ItemContextMenuProperty);
        set => SetValue(ItemContextMenuProperty, value);
    }

    public Thickness ItemPadding
    {
        get => (Thickness)GetValue(ItemPaddingProperty);
        set => SetValue(ItemPaddingProperty, value);
    }

    public Brush CheckmarkBackgroundBrush
    {
        get => (Brush)GetValue(CheckmarkBackgroundBrushProperty);
        set => SetValue(CheckmarkBackgroundBrushProperty, value);
    }

    public Brush CheckmarkForegroundBrush
    {
        get => (Brush)GetValue(CheckmarkForegroundBrushProperty);
        set => SetValue(CheckmarkForegroundBrushProperty, value);
    }

    public bool ShowGroupHeaders
    {
        get => (bool)GetValue(ShowGroupHeadersProperty);
        set => SetValue(ShowGroupHeadersProperty, value);
    }
}
