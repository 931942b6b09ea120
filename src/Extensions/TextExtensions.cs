/*
 * Adds an inheritable attached TextTrimming property. Setting it on a container flows down the
 * element tree, and each TextBlock that receives a new value copies it into its own TextTrimming.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Extensions;

public static class TextExtensions
{
    public static TextTrimming GetTextTrimming(DependencyObject obj)
    {
        return (TextTrimming)obj.GetValue(TextTrimmingProperty);
    }

    public static void SetTextTrimming(DependencyObject obj, TextTrimming value)
    {
        obj.SetValue(TextTrimmingProperty, value);
    }

    private static void TextTrimmingPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        // Other elements only pass the value on to their children.
        if (obj is TextBlock textblock) textblock.TextTrimming = (TextTrimming)e.NewValue;
    }

    public static readonly DependencyProperty TextTrimmingProperty =
        DependencyProperty.RegisterAttached("TextTrimming", typeof(TextTrimming), typeof(TextExtensions), new FrameworkPropertyMetadata(TextTrimming.None, FrameworkPropertyMetadataOptions.Inherits, TextTrimmingPropertyChanged));
}
