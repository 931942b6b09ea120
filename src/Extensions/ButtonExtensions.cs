/*
 * Defines an attached CornerRadius property that any element can carry for styles and templates to
 * read, with a default radius of zero.
 */
using System.Windows;

namespace TeltaLix.Extensions;

public static class ButtonExtensions
{
    public static CornerRadius GetCornerRadius(UIElement element)
    {
        return (CornerRadius)element.GetValue(CornerRadiusProperty);
    }

    public static void SetCornerRadius(UIElement element, object value)
    {
        // SetValue checks the type at runtime, so a value that is not a CornerRadius throws.
        element.SetValue(CornerRadiusProperty, value);
    }

    public static readonly DependencyProperty CornerRadiusProperty =
        DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(ButtonExtensions), new FrameworkPropertyMetadata());
}
