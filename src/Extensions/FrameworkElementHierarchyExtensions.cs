/*
 * Walks up the visual tree to test whether one element contains another.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace TeltaLix.Extensions;

public static class FrameworkElementHierarchyExtensions
{
    public static FrameworkElement GetVisualParent(this FrameworkElement frameworkElement)
    {
        return (FrameworkElement)VisualTreeHelper.GetParent(frameworkElement);
    }

    public static bool IsVisualAncestorOf(this FrameworkElement self, FrameworkElement other)
    {
        // The walk starts at the parent of other, so an element is never its own ancestor here,
        // and it stops at the root's null parent.
        while ((other = other.GetVisualParent()) != null)
            if (self.Equals(other))
                return true;

        return false;
    }

    public static bool IsSelfOrVisualAncestorOf(this FrameworkElement self, FrameworkElement other)
    {
        // Unlike the method above, other itself counts as a match.
        while (other != null)
        {
            if (self.Equals(other))
                return true;

            other = other.GetVisualParent();
        }

        return false;
    }
}
