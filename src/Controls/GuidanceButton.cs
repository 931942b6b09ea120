/*
 * Button that opens or closes, on each click, the GuidancePopup attached to it through
 * Guidance.Popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TeltaLix.Controls;

public class GuidanceButton : Button
{
    static GuidanceButton()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(GuidanceButton), new FrameworkPropertyMetadata(typeof(GuidanceButton)));
    }

    public GuidanceButton()
    {
    }

    protected override void OnClick()
    {
        base.OnClick();

        // With no popup attached the value is null, and the click only does what Button does.
        var popup = Guidance.GetPopup(this) as GuidancePopup;

        if(popup != null)
        {
            popup.IsOpen = !popup.IsOpen;
        }
    }
}
