/*
 * Toggle button that sets Guidance.IsGuidanceOn on the window containing it: true while checked,
 * false when unchecked.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace TeltaLix.Controls;

public class GuidanceToggleButton : ToggleButton
{
    static GuidanceToggleButton()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(GuidanceToggleButton), new FrameworkPropertyMetadata(typeof(GuidanceToggleButton)));
    }

    public GuidanceToggleButton()
    {
    }

    protected override void OnChecked(RoutedEventArgs e)
    {
        base.OnChecked(e);

        // The value is written on the window, so all such buttons in one window share a single
        // flag.
        Guidance.SetIsGuidanceOn(Window.GetWindow(this), true);
    }

    protected override void OnUnchecked(RoutedEventArgs e)
    {
        base.OnUnchecked(e);

        Guidance.SetIsGuidanceOn(Window.GetWindow(this), false);
    }
}
