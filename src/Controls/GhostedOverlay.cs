/*
 * A bare Control with its own default style key; all of its look comes from the theme's template.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public class GhostedOverlay : Control
{
    static GhostedOverlay()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(GhostedOverlay),
            new FrameworkPropertyMetadata(typeof(GhostedOverlay)));
    }
}
