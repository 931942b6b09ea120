using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

/// <summary>
/// Content container with two extra slots of any type, Icon and Accessory, placed by the default
/// template. This Icon is a separate property from ContentControlWithIconTitle.Icon, despite the
/// shared name.
/// </summary>
public class TaskLayout : ContentControl
{
    static TaskLayout()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(TaskLayout), new
            FrameworkPropertyMetadata(typeof(TaskLayout)));
    }

    /// <summary>
    /// Depends property icon.
    /// </summary>
    public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register("Icon", typeof(object), typeof(TaskLayout),
            new PropertyMetadata());

    /// <summary>
    /// Depends property accessory.
    /// </summary>
    public static readonly DependencyProperty AccessoryProperty =
        DependencyProperty.Register("Accessory", typeof(object), typeof(TaskLayout),
            new PropertyMetadata());

    /// <summary>
    /// Gets or sets the value of the <see cref="IconProperty"/> dependency property.
    /// </summary>
    public object Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    /// <summary>
    /// Gets or sets the value of the <see cref="AccessoryProperty"/> dependency property.
    /// </summary>
    public object Accessory
    {
        get => GetValue(AccessoryProperty);
        set => SetValue(AccessoryProperty, value);
    }
}
