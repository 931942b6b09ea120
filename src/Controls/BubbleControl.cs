/*
 * Draws a speech bubble shape, a rounded body with an arrow on its left side, and moves its popup
 * so the arrow lines up with the element the popup points at. The geometry and the content bounds
 * are computed lazily and cached. Each resize drops both caches, raises PropertyChanged so
 * bindings read them again, and repositions the enclosing popup vertically.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace TeltaLix.Controls;

public class BubbleControl : ContentControl, INotifyPropertyChanged
{
    const double _arrowRadiusX = 10d;
    const double _arrowRadiusY = 15d;
    const double _cornerRadius = 8d;
    const double _shadowRadius = 8d;

    private Geometry _bubbleGeometry;
    private Thickness? _contentBounds;

    protected override void OnInitialized(EventArgs e)
    {
        base.OnInitialized(e);

        SizeChanged += OnSizeChanged;
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        _bubbleGeometry = null;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(BubbleGeometry)));

        _contentBounds = null;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ContentBounds)));

        UpdateYOffset();
    }

    public Geometry BubbleGeometry => _bubbleGeometry ?? (_bubbleGeometry = GetBubbleGeometry());

    public Thickness ContentBounds => _contentBounds ?? (_contentBounds = GetContentBounds()).Value;

    private Thickness? GetContentBounds()
    {
        return new Thickness(_arrowRadiusX, 0, 0, 0);
    }

    private Geometry GetBubbleGeometry()
    {
        // Example at 200 by 100: the body is Rect(18, 8, 173, 83), the arrow tip sits at (8, 40)
        // and the arrow base runs from (18, 32.5) to (18, 47.5). CombinedGeometry joins the two
        // shapes by its default union.
        var bodyGeometry = new RectangleGeometry(new Rect(_arrowRadiusX + 8, _cornerRadius, ActualWidth - _arrowRadiusX - 17, ActualHeight - 17), _cornerRadius, _cornerRadius);
        var arrowOffsetY = ActualHeight * 0.4;
        var arrowTip = new Point(_arrowRadiusX + 8 - _arrowRadiusX, arrowOffsetY);

        var polySegment = new[]
        {
            new Point(_arrowRadiusX + 8, arrowTip.Y - _arrowRadiusY / 2),
            new Point(_arrowRadiusX + 8, arrowTip.Y + _arrowRadiusY / 2),
        };
        var pathSegments = new PathSegment[]
        {
            new PolyLineSegment(polySegment, false)
        };
        var pathFigures = new[]
        {
            new PathFigure(arrowTip, pathSegments, true)
        };
        var arrowGeometry = new PathGeometry(pathFigures);

        return new CombinedGeometry(bodyGeometry, arrowGeometry);
    }

    public double ShadowRadius => _shadowRadius;

    private Popup GetPopup()
    {
        // Walks up the visual tree to the GuidanceContent hosting the bubble, which holds the
        // popup. Returns null when the bubble is not inside one.
        for(var element = this as DependencyObject; element != null; element = VisualTreeHelper.GetParent(element))
        {
            var guidanceContent = element as GuidanceContent;

            if(guidanceContent != null)
            {
                return guidanceContent.Popup;
            }
        }

        return null;
    }

    private void UpdateYOffset()
    {
        var popup = GetPopup();
        var parent = popup?.PlacementTarget as FrameworkElement;

        // A bubble outside a GuidanceContent, or in a popup with no FrameworkElement placement
        // target, has nothing to line up with.
        if(parent == null)
        {
            return;
        }

        // Lines the arrow tip up with the target's vertical centre. Example: target 30 high,
        // bubble 100 high gives 15 - 40 = -25.
        popup.VerticalOffset = parent.ActualHeight / 2 - ActualHeight * 0.4;
    }

    public event PropertyChangedEventHandler PropertyChanged;
}
