/*
 * Wraps a WPF Popup whose child is a GuidanceContent, so the whole popup can be set as a property
 * value and opened on demand. Content, Title and LearnMoreURL are forwarded to the inner
 * GuidanceContent, and IsOpen drives the inner popup. A static field tracks the popup currently
 * open across all instances, so opening one closes the previous one. The popup's Closed event
 * resets both that field and IsOpen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TeltaLix.Controls;

public class GuidancePopup : ContentControl
{
    public static readonly DependencyProperty LearnMoreURLProperty =
        DependencyProperty.RegisterAttached(nameof(GetLearnMoreURL).Substring(3), typeof(string), typeof(GuidancePopup), new PropertyMetadata(null, OnLearnMoreURLChanged));

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.RegisterAttached(nameof(GetTitle).Substring(3), typeof(string), typeof(GuidancePopup), new PropertyMetadata(null, OnTitleChanged));

    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.RegisterAttached(nameof(GetIsOpen).Substring(3), typeof(bool), typeof(GuidancePopup), new PropertyMetadata(false, OnIsOpenChanged));

    /// <summary>
    /// Shared by all instances; it holds only the popup opened last.
    /// </summary>
    private static Popup _currentlyOpenPopup;

    private GuidanceContent _content;

    private Popup _popup;

    /// <summary>
    /// The content takes the popup, so it is made second and then becomes the popup's Child. It
    /// must exist before any property callback runs.
    /// </summary>
    public GuidancePopup()
    {
        _popup = new Popup()
        {
            ClipToBounds = false,
            AllowsTransparency = true
        };
        _popup.Closed += _popup_Closed;
        _content = new(_popup);
        _popup.Child = _content;
    }

    private void _popup_Closed(object sender, EventArgs e)
    {
        // Only the popup recorded as open resets the shared field, so closing an older popup
        // cannot clear a newer one's entry. Setting IsOpen to false keeps the property in step
        // when the popup closes by itself, for example on a click outside it.
        if(_currentlyOpenPopup == sender)
        {
            _currentlyOpenPopup = null;
            
            IsOpen = false;
        }
    }

    public static string GetLearnMoreURL(UIElement element)
    {
        return (string)element.GetValue(LearnMoreURLProperty);
    }

    public static void SetLearnMoreURL(UIElement element, string value)
    {
        element.SetValue(LearnMoreURLProperty, value);
    }

    public string LearnMoreURL
    {
        get => GetLearnMoreURL(this);
        set => SetLearnMoreURL(this, value);
    }

    private static void OnLearnMoreURLChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((GuidancePopup)d)._content.LearnMoreURL = (string)e.NewValue;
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
        ((GuidancePopup)d)._content.Title = (string)e.NewValue;
    }

    public static bool GetIsOpen(UIElement element)
    {
        return (bool)element.GetValue(IsOpenProperty);
    }

    public static void SetIsOpen(UIElement element, bool value)
    {
        element.SetValue(IsOpenProperty, value);
    }

    public bool IsOpen
    {
        get => GetIsOpen(this);
        set => SetIsOpen(this, value);
    }

    private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((GuidancePopup)d).OnIsOpenChanged(e);
    }

    private void OnIsOpenChanged(DependencyPropertyChangedEventArgs e)
    {
        if(IsOpen)
        {
            Open();
        }
        else
        {
            Close();
        }
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
        base.OnContentChanged(oldContent, newContent);

        if(newContent == null)
        {
            _content.Content = null;
        }
        else
        {
            var elt = newContent as UIElement;
        
            if(elt != null)
            {
                // An element can have only one logical parent, so it is taken out of this control
                // first. That nested call, with null, clears the inner content before the next
                // line sets it.
                base.Content = null;
                _content.Content = elt;
            }
            else
            {
                // Any other value is shown as text parsed by HyperTextBlock. ToString may return
                // null, which becomes an empty string.
                var textBlock = new HyperTextBlock()
                {
                    Text = newContent.ToString() ?? string.Empty,
                    TextWrapping = TextWrapping.Wrap
                };

                _content.Content = textBlock;
            }
        }
    }

    internal FrameworkElement PlacementTarget
    {
        get => (FrameworkElement)_popup.PlacementTarget;
        set => _popup.PlacementTarget = value;
    }

    private void Open()
    {
        // Opening closes whichever guidance popup is open, so at most one shows at a time.
        if(_currentlyOpenPopup != null)
        {
            _currentlyOpenPopup.IsOpen = false;
            _currentlyOpenPopup = null;
        }

        // Placement is set before IsOpen, so the popup is placed with the callback from the start.
        // StaysOpen false lets a click outside close it.
        _popup.Placement = PlacementMode.Custom;
        _popup.CustomPopupPlacementCallback = CustomPopupPlacementCallback;
        _popup.IsOpen = true;
        _popup.StaysOpen = false;
        _currentlyOpenPopup = _popup;
    }

    private void Close()
    {
        _popup.IsOpen = false;
    }

    private CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
    {
        // Puts the popup's top-left corner at the target's top-right corner, so a target 120 wide
        // gives (120, 0). The vertical offset set by BubbleControl is added to this.
        var primaryPoint = new Point(targetSize.Width, 0);

        return new[] { new CustomPopupPlacement(primaryPoint, PopupPrimaryAxis.None) };
    }
}
