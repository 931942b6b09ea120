/*
 * Declares attached properties that tie a guidance popup to an element and carry window-wide
 * guidance flags. Setting Popup on an element runs CoercePopup, which stores a GuidancePopup aimed
 * at that element, building a new one around any other value.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public static class Guidance
{
    /// <summary>
    /// The name comes from the getter: "GetPopup" without its first three letters gives "Popup".
    /// </summary>
    public static readonly DependencyProperty PopupProperty =
        DependencyProperty.RegisterAttached(nameof(GetPopup).Substring(3), typeof(object), typeof(GuidancePopup), new FrameworkPropertyMetadata(null, OnPopupChanged, CoercePopup));

    public static object GetPopup(UIElement element)
    {
        return element.GetValue(PopupProperty);
    }

    public static void SetPopup(UIElement element, object value)
    {
        element.SetValue(PopupProperty, value);
    }

    private static void OnPopupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// A GuidancePopup passed in is reused and pointed at the element. Any other value, a string or
    /// a UIElement for example, becomes the Content of a new GuidancePopup, and setting null still
    /// yields a popup with no content. The element must be a FrameworkElement, or the cast throws.
    /// </summary>
    private static object CoercePopup(DependencyObject d, object baseValue)
    {
        var popup = baseValue as GuidancePopup;

        if(popup != null)
        {
            popup.PlacementTarget = (FrameworkElement)d;
        }
        else
        {
            popup = new GuidancePopup()
            {
                Content = baseValue,
                PlacementTarget = (FrameworkElement)d
            };
        }

        return popup;
    }


    /// <summary>
    /// Default false. GuidanceToggleButton sets it on its window.
    /// </summary>
    public static readonly DependencyProperty IsGuidanceOnProperty =
        DependencyProperty.RegisterAttached(nameof(GetIsGuidanceOn).Substring(3), typeof(bool), typeof(Guidance), new FrameworkPropertyMetadata(false, OnIsGuidanceOnChanged));

    public static bool GetIsGuidanceOn(UIElement element)
    {
        return (bool)element.GetValue(IsGuidanceOnProperty);
    }

    public static void SetIsGuidanceOn(UIElement element, bool value)
    {
        element.SetValue(IsGuidanceOnProperty, value);
    }

    private static void OnIsGuidanceOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }


    /// <summary>
    /// Default true. Set on the Window: while it is false, the default styles of GuidanceButton and
    /// GuidanceToggleButton hide them.
    /// </summary>
    public static readonly DependencyProperty IsGuidanceEnabledProperty =
        DependencyProperty.RegisterAttached(nameof(GetIsGuidanceEnabled).Substring(3), typeof(bool), typeof(Guidance), new FrameworkPropertyMetadata(true, OnIsGuidanceEnabledChanged));

    public static bool GetIsGuidanceEnabled(UIElement element)
    {
        return (bool)element.GetValue(IsGuidanceEnabledProperty);
    }

    public static void SetIsGuidanceEnabled(UIElement element, bool value)
    {
        element.SetValue(IsGuidanceEnabledProperty, value);
    }

    private static void OnIsGuidanceEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }
}
