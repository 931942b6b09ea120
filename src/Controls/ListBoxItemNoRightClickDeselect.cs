/*
 * A list item that skips the base right-button handling while selected, so a right click keeps the
 * selection.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace TeltaLix.Controls;

internal class ListBoxItemNoRightClickDeselect : ListBoxItem
{
    protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
    {
        if (IsSelected)
        {
            return;
        }

        base.OnMouseRightButtonDown(e);
    }
}
