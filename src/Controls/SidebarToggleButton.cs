/*
 * A ToggleButton with its own default style key, so a theme can give it a separate look.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace TeltaLix.Controls;

public class SidebarToggleButton : ToggleButton
{
    static SidebarToggleButton()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SidebarToggleButton),
            new FrameworkPropertyMetadata(typeof(SidebarToggleButton)));
    }
}
