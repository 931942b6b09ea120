using System;
using System.Windows;

namespace TeltaLix.Extensions;

public enum ColorMode
{
    Light,
    Dark
}

/// <summary>
/// A dictionary of the library's brushes. Setting Colors loads Themes/Light.xaml or
/// Themes/Dark.xaml into it, so every DynamicResource on its keys follows the switch.
/// </summary>
public class ThemeColors : ResourceDictionary
{
    private ColorMode _colors;

    public ColorMode Colors
    {
        get => _colors;
        set
        {
            _colors = value;
            // The file is named after the mode. Setting Source replaces this dictionary's entries
            // and notifies the elements that use them.
            Source = new Uri($"pack://application:,,,/TeltaLix;component/Themes/{value}.xaml", UriKind.Absolute);
        }
    }
}
