/*
 * A content control that shows a BusyOverlay while IsBusy is true, by placing it on the
 * OverlayableContentControl named PART_OverlayableContentControl in its template. IsBusy changes
 * made before the template is applied have no part to reach, so OnApplyTemplate reapplies the
 * current value.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public class BusyableContentControl : ContentControl
{
    public static readonly DependencyProperty IsBusyProperty =
        DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyableContentControl), new PropertyMetadata(false, OnIsBusyChanged));

    static BusyableContentControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyableContentControl), new FrameworkPropertyMetadata(typeof(BusyableContentControl)));
    }

    public bool IsBusy
    {
        get => (bool)GetValue(IsBusyProperty);
        set => SetValue(IsBusyProperty, value);
    }

    private static void OnIsBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((BusyableContentControl)d).OnIsBusyChanged(e);
    }

    private void OnIsBusyChanged(DependencyPropertyChangedEventArgs e)
    {
        // Each run with IsBusy true builds a new BusyOverlay, and false clears the overlay.
        if (_overlayableContentControl != null)
            _overlayableContentControl.Overlay = IsBusy ? new BusyOverlay() : null;
    }

    private OverlayableContentControl _overlayableContentControl;

    /// <inheritdoc />
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // A template without this part leaves the field null, so IsBusy then has no visible
        // effect.
        _overlayableContentControl = (OverlayableContentControl)GetTemplateChild("PART_OverlayableContentControl");

        // IsBusy set before the template existed reached no part, so it is applied here.
        OnIsBusyChanged(default);
    }
}
