using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public class GhostableContentControl : ContentControl
{
    /// <summary>
    /// Stays null until a template containing this part is applied.
    /// </summary>
    private OverlayableContentControl _overlayableContentControl;

    static GhostableContentControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(GhostableContentControl),
            new FrameworkPropertyMetadata(typeof(GhostableContentControl)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        _overlayableContentControl = GetTemplateChild("PART_OverlayableContentControl") as OverlayableContentControl;

        // IsGhosted set before the template existed reached no part, so it is applied here.
        OnIsGhostedChanged(default);
    }

    /// <summary>
    /// Gets or sets if to blur the content.
    /// </summary>
    public bool IsGhosted
    {
        get => (bool)GetValue(IsGhostedProperty);
        set => SetValue(IsGhostedProperty, value);
    }

    /// <summary>
    /// Dependency property for <see cref="IsGhosted"/>.
    /// </summary>
    public static readonly DependencyProperty IsGhostedProperty =
        DependencyProperty.Register(
            nameof(IsGhosted),
            typeof(bool),
            typeof(GhostableContentControl),
            new PropertyMetadata(false, OnIsGhostedChanged));

    private static void OnIsGhostedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((GhostableContentControl)d).OnIsGhostedChanged(e);

    private void OnIsGhostedChanged(DependencyPropertyChangedEventArgs e)
    {
        // Takes effect only when the part already exists. OnApplyTemplate applies it otherwise.
        if (_overlayableContentControl != null)
        {
            // A new GhostedOverlay is created each time ghosting turns on. Turning it off sets the
            // overlay to null.
            _overlayableContentControl.Overlay = IsGhosted ? new GhostedOverlay() : null;
        }
    }
}
