/*
 * Adds a Title value of any type to a ContentControl and registers its own default style key. The
 * theme's template then decides where the title sits beside the content.
 */
using System.Windows;

namespace TeltaLix.Controls;

public class ContentControlWithTitle : System.Windows.Controls.ContentControl
{
    static ContentControlWithTitle()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentControlWithTitle), new
            FrameworkPropertyMetadata(typeof(ContentControlWithTitle)));
    }

    /// <summary>
    /// Depends property title.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register("Title", typeof(object), typeof(ContentControlWithTitle),
            new PropertyMetadata());

    public object Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
}
