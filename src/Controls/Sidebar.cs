using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

/// <summary>
/// Header and content come from HeaderedContentControl. The open state is the attached IsOpen
/// property, so it can also be set on elements other than a Sidebar. Changing it triggers a new
/// arrange and render pass.
/// </summary>
public class Sidebar : HeaderedContentControl
{
    static Sidebar()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(Sidebar),
            new FrameworkPropertyMetadata(typeof(Sidebar)));
    }

    /// <summary>
    /// Gets the depend prop is open.
    /// </summary>
    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(Sidebar),
            new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.AffectsArrange |
                FrameworkPropertyMetadataOptions.AffectsRender)
        );

    /// <summary>
    /// Gets the is open.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <returns>A bool.</returns>
    public static bool GetIsOpen(DependencyObject dependencyObject)
    {
        return (bool)dependencyObject.GetValue(IsOpenProperty);
    }

    /// <summary>
    /// Sets the is open.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="value">The value.</param>
    public static void SetIsOpen(DependencyObject dependencyObject, bool value)
    {
        dependencyObject.SetValue(IsOpenProperty, value);
    }
}
