/*
 * Plain control whose whole look comes from the theme style keyed to its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public class BusyOverlay : Control
{
    static BusyOverlay()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyOverlay), new FrameworkPropertyMetadata(typeof(BusyOverlay)));
    }
}
