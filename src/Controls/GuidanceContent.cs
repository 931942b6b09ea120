/*
 * Content shown inside a guidance popup. It keeps a reference to its Popup, carries a title and a
 * link address, and opens that address when the template's learnMoreButton is clicked.
 * GuidancePopup creates it and copies its own Title and LearnMoreURL into it.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TeltaLix.Controls;

internal class GuidanceContent : ContentControl
{
    public static readonly DependencyProperty LearnMoreURLProperty =
        DependencyProperty.RegisterAttached(nameof(GetLearnMoreURL).Substring(3), typeof(string), typeof(GuidanceContent), new PropertyMetadata(null, OnLearnMoreURLChanged));

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.RegisterAttached(nameof(GetTitle).Substring(3), typeof(string), typeof(GuidanceContent), new PropertyMetadata(null, OnTitleChanged));

    static GuidanceContent()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(GuidanceContent), new FrameworkPropertyMetadata(typeof(GuidanceContent)));
    }

    /// <summary>
    /// The popup is fixed for the object's lifetime, and BubbleControl reads it by walking up the
    /// tree to this control.
    /// </summary>
    public GuidanceContent(Popup popup)
    {
        Popup = popup;
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The button is looked up by name in the applied template, so a template without it has no
        // link action. Each template application hooks the button of that template.
        var button = Template.FindName("learnMoreButton", this) as Button;

        if(button != null)
        {
            button.Click += LearnMoreButton_Click;
        }
    }

    private void LearnMoreButton_Click(object sender, RoutedEventArgs e)
    {
        // The shell opens the URL, which .NET Core and later do only when asked. Failures,
        // including a null URL, are ignored, so the click does nothing.
        try
        {
            Process.Start(new ProcessStartInfo(LearnMoreURL) { UseShellExecute = true });
        }
        catch { }
    }

    public Popup Popup { get; }

    public static string GetLearnMoreURL(UIElement element)
    {
        return (string)element.GetValue(LearnMoreURLProperty);
    }

    public static void SetLearnMoreURL(UIElement element, string value)
    {
        element.SetValue(LearnMoreURLProperty, value);
    }

    /// <summary>
    /// Instance wrapper over the attached property, so GuidancePopup can set it directly.
    /// </summary>
    public string LearnMoreURL
    {
        get => GetLearnMoreURL(this);
        set => SetLearnMoreURL(this, value);
    }

    private static void OnLearnMoreURLChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    public static string GetTitle(UIElement element)
    {
        return (string)element.GetValue(TitleProperty);
    }

    public static void SetTitle(UIElement element, string value)
    {
        element.SetValue(TitleProperty, value);
    }

    public string Title
    {
        get => GetTitle(this);
        set => SetTitle(this, value);
    }

    private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }
}
