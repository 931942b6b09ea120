using System.Windows;

namespace TeltaLix.Extensions;

public static class AppThemeExtensions
{
    /// <summary>
    ///     Sets the value of the "Colors" property of the <see cref="ThemeColors" /> instance in the
    ///     <see cref="Application.Resources" /> <see cref="ResourceDictionary.MergedDictionaries" />.
    /// </summary>
    /// <param name="application">The <see cref="Application" /> instance.</param>
    /// <param name="colorMode">The value to set the "Colors" property to.</param>
    public static void SetColorMode(this Application application, ColorMode colorMode)
    {
        Update(application.Resources, colorMode);
    }

    /// <summary>
    ///     Sets the value of the "Colors" property of the <see cref="ThemeColors" /> instance in the
    ///     <see cref="Window.Resources" /> <see cref="ResourceDictionary.MergedDictionaries" />.
    /// </summary>
    /// <param name="window">The <see cref="Window" /> instance.</param>
    /// <param name="colorMode">The value to set the "Colors" property to.</param>
    public static void SetColorMode(this Window window, ColorMode colorMode)
    {
        Update(window.Resources, colorMode);
    }

    /// <summary>
    /// Only the first ThemeColors among the direct merged dictionaries is updated. If none exists,
    /// one is appended, so repeated calls never add a second.
    /// </summary>
    private static void Update(ResourceDictionary resources, ColorMode colors)
    {
        foreach (var dictionary in resources.MergedDictionaries)
            if (dictionary is ThemeColors themeColors)
            {
                themeColors.Colors = colors;
                return;
            }

        // Appended last, so its resources take precedence over earlier merged dictionaries that
        // define the same keys.
        resources.MergedDictionaries.Add(new ThemeColors { Colors = colors });
    }
}
