/*
 * In Multiple mode only, this ListBox creates items that keep their selection on a right click;
 * other modes get standard items.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaLix.Controls;

internal class ListBoxNoRightClickDeselect : ListBox
{
    protected override DependencyObject GetContainerForItemOverride()
    {
        if (SelectionMode == SelectionMode.Multiple)
        {
            return new ListBoxItemNoRightClickDeselect();
        }

        return base.GetContainerForItemOverride();
    }
}
