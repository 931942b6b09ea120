using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TeltaLix.Controls;

/// <summary>
/// Shows a bitmap for a StatusType. ImageSource is read-only from outside and is recomputed
/// whenever Status changes.
/// </summary>
public class StatusIcon : Control
{
    /// <summary>
    /// Gets the depend prop status.
    /// </summary>
    public static readonly DependencyProperty StatusProperty =
        DependencyProperty.Register("Status", typeof(StatusType), typeof(StatusIcon),
            new PropertyMetadata(StatusChanged));

    /// <summary>
    /// Depends property image source.
    /// </summary>
    private static readonly DependencyPropertyKey ImageSourcePropertyKey =
        DependencyProperty.RegisterReadOnly("ImageSource", typeof(ImageSource), typeof(StatusIcon),
            new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Gets the depend prop image source.
    /// </summary>
    public static readonly DependencyProperty ImageSourceProperty = ImageSourcePropertyKey.DependencyProperty;

    static StatusIcon()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(StatusIcon),
            new FrameworkPropertyMetadata(typeof(StatusIcon)));
    }

    /// <summary>
    /// Gets or sets the status.
    /// </summary>
    public StatusType Status
    {
        get => (StatusType)GetValue(StatusProperty);
        set => SetValue(StatusProperty, value);
    }

    /// <summary>
    /// Called when the status changed.
    /// </summary>
    /// <param name="d">The d.</param>
    /// <param name="e">The e.</param>
    private static void StatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((StatusIcon)d).StatusChanged(e);

    /// <summary>
    /// Called when the status changed.
    /// </summary>
    /// <param name="e">The e.</param>
    private void StatusChanged(DependencyPropertyChangedEventArgs e)
    {
        // The callback fires only when Status changes. ImageSource therefore stays null until
        // Status is first set to a value other than the enum's default.
        ImageSource = GetImageSource(Status);
    }

    /// <summary>
    /// Public, so callers can get the bitmap for a status without a control. A value not listed in
    /// the switch, such as an integer cast to the enum, gives null.
    /// </summary>
    public static ImageSource GetImageSource(StatusType status)
    {
        switch (status)
        {
            case StatusType.Info: return GetImageSource("StatusInformation.png");
            case StatusType.Help: return GetImageSource("StatusHelp.png");
            case StatusType.OK: return GetImageSource("StatusOK.png");
            case StatusType.Warning: return GetImageSource("StatusWarning.png");
            case StatusType.Error: return GetImageSource("StatusError.png");
            case StatusType.Unknown: return GetImageSource("StatusUnknown.png");
            case StatusType.Question: return GetImageSource("StatusQuestion.png");
        }

        return null;
    }

    private static ImageSource GetImageSource(string resourceName)
    {
        // A relative pack URI into this assembly's Resources folder. Every call builds a new
        // BitmapImage, so instances are not shared. The file must be built into the assembly under
        // this name.
        return new BitmapImage(new Uri($"/TeltaLix;Component/Resources/{resourceName}", UriKind.Relative));
    }

    /// <summary>
    /// Gets the image source.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns>An ImageSource.</returns>
    public static ImageSource GetImageSource(DependencyObject element)
        => (ImageSource)element.GetValue(ImageSourceProperty);

    /// <summary>
    /// Sets the image source.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="value">The value.</param>
    private static void SetImageSource(DependencyObject element, ImageSource value)
        => element.SetValue(ImageSourcePropertyKey, value);

    /// <summary>
    /// Gets or sets the image source.
    /// </summary>
    public ImageSource ImageSource
    {
        get => GetImageSource(this);
        private set => SetImageSource(this, value);
    }
}
