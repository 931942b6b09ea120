/*
 * Adds a Detail value of any type on top of the icon-and-title control. It has its own default
 * style key, so a theme can give it a distinct template showing all three.
 */
using System.Windows;

namespace TeltaLix.Controls;

public class ContentControlWithIconTitleDetail : ContentControlWithIconTitle
{
    static ContentControlWithIconTitleDetail()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentControlWithIconTitleDetail), new
            FrameworkPropertyMetadata(typeof(ContentControlWithIconTitleDetail)));
    }

    /// <summary>
    /// Depends property detail.
    /// </summary>
    public static readonly DependencyProperty DetailProperty =
        DependencyProperty.Register("Detail", typeof(object), typeof(ContentControlWithTitle),
            new PropertyMetadata());

    public object Detail
    {
        get => GetValue(DetailProperty);
        set => SetValue(DetailProperty, value);
    }
}
