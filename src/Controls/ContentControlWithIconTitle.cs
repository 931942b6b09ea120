/*
 * Extends the titled content control with an Icon value of any type. It registers its own default
 * style key, so a theme can supply a separate template that places the icon beside title and
 * content.
 */
using System.Windows;

namespace TeltaLix.Controls;

public class ContentControlWithIconTitle : ContentControlWithTitle
{
    static ContentControlWithIconTitle()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentControlWithIconTitle), new
            FrameworkPropertyMetadata(typeof(ContentControlWithIconTitle)));
    }

    /// <summary>
    /// Depends property icon.
    /// </summary>
    public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register("Icon", typeof(object), typeof(ContentControlWithTitle),
            new PropertyMetadata());

    public object Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }
}
