/*
 * A themed control that exposes half its rendered size and the midpoints of its top and left edges
 * as bindable values, and raises PropertyChanged for all three whenever its render size changes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

public class BusyIndicator : Control, INotifyPropertyChanged
{
    static BusyIndicator()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyIndicator), new FrameworkPropertyMetadata(typeof(BusyIndicator)));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
        base.OnRenderSizeChanged(sizeInfo);

        // These getters are computed from ActualWidth and ActualHeight, so without these events
        // bindings would keep their first values.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HalfSize)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CenterTop)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LeftCenter)));
    }


    public Size HalfSize => new(ActualWidth / 2, ActualHeight / 2);

    public Point CenterTop => new(ActualWidth / 2, 0);

    public Point LeftCenter => new(0, ActualHeight / 2);
}
