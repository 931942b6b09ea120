/*
 * Menu item whose look comes from the theme style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public class AppMenu : MenuItem
{
    static AppMenu()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(AppMenu), new FrameworkPropertyMetadata(typeof(AppMenu)));
    }
}
