/*
 * Hosts an AppMenu inside a Menu part from its template. The menu is placed both when the template
 * is applied and when AppMenu changes. Each time, the part is cleared first, so it holds only the
 * current AppMenu.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public class TitleBar : ContentControl
{
    /// <summary>
    /// Null until a template supplies PART_AppMenuParent. Before then OnAppMenuChanged does
    /// nothing, and OnApplyTemplate places the menu later.
    /// </summary>
    private Menu _appMenuParent;

    static TitleBar()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(TitleBar),
            new FrameworkPropertyMetadata(typeof(TitleBar)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // A menu still held by the previous template's parent can't join the new one, so it is
        // taken out first.
        _appMenuParent?.Items.Clear();
        _appMenuParent = GetTemplateChild("PART_AppMenuParent") as Menu;

        if (_appMenuParent != null)
        {
            _appMenuParent.Items.Add(AppMenu);
        }
    }

    public AppMenu AppMenu
    {
        get => (AppMenu)GetValue(AppMenuProperty);
        set => SetValue(AppMenuProperty, value);
    }

    public static readonly DependencyProperty AppMenuProperty =
        DependencyProperty.Register(
            nameof(AppMenu),
            typeof(AppMenu),
            typeof(TitleBar),
            new PropertyMetadata(OnAppMenuChanged));

    private static void OnAppMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((TitleBar)d).OnAppMenuChanged(e);

    private void OnAppMenuChanged(DependencyPropertyChangedEventArgs e)
    {
        if (_appMenuParent != null)
        {
            // Clearing first removes the old AppMenu, so a new value replaces it instead of being
            // added next to it.
            _appMenuParent.Items.Clear();
            _appMenuParent.Items.Add(AppMenu);
        }
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
        base.OnContentChanged(oldContent, newContent);
    }
}
