using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

/// <summary>
/// Shows Overlay over the content. BusyableContentControl and GhostableContentControl set it to an
/// overlay control, and null removes it.
/// </summary>
public class OverlayableContentControl : ContentControl
{
    public static readonly DependencyProperty OverlayProperty =
        DependencyProperty.Register(nameof(Overlay), typeof(object), typeof(OverlayableContentControl),
            new PropertyMetadata(null));

    static OverlayableContentControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(OverlayableContentControl),
            new FrameworkPropertyMetadata(typeof(OverlayableContentControl)));
    }

    public object Overlay
    {
        get => GetValue(OverlayProperty);
        set => SetValue(OverlayProperty, value);
    }
}
