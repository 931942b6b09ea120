using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaLix.Controls;

/// <summary>
/// Shows a SymbolType as a glyph. Symbol is an attached nullable enum, and the read-only SymbolText
/// holds that glyph as a string.
/// </summary>
public class SymbolIcon : Control
{
    /// <summary>
    /// Gets the depend prop symbol.
    /// </summary>
    public static readonly DependencyProperty SymbolProperty =
        DependencyProperty.RegisterAttached("Symbol", typeof(SymbolType?), typeof(SymbolIcon),
            new PropertyMetadata(null, OnSymbolChanged));

    /// <summary>
    /// Depends property symbol text.
    /// </summary>
    private static readonly DependencyPropertyKey SymbolTextPropertyKey =
        DependencyProperty.RegisterReadOnly("SymbolText", typeof(string), typeof(SymbolIcon),
            new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Gets the depend prop symbol text.
    /// </summary>
    public static readonly DependencyProperty SymbolTextProperty = SymbolTextPropertyKey.DependencyProperty;

    static SymbolIcon()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SymbolIcon),
            new FrameworkPropertyMetadata(typeof(SymbolIcon)));
    }

    /// <summary>
    /// Evaluated once per instance, scanning every installed font family each time. Uses the first
    /// font when it is installed and the second otherwise.
    /// </summary>
    public string LatestFontFamily { get; } = DoesFontFamilyExist("Segoe Fluent Icons")
            ? "Segoe Fluent Icons"
            : "Segoe MDL2 Assets";

    private static bool DoesFontFamilyExist(string fontFamily)
    {
        // Compares against every localized family name, with an exact, case-sensitive match.
        return Fonts.SystemFontFamilies.Select(f => f.FamilyNames)
            .Any(f => f.Values.Contains(fontFamily));
    }

    /// <summary>
    /// Called when the symbol changed.
    /// </summary>
    /// <param name="d">The d.</param>
    /// <param name="e">The e.</param>
    private static void OnSymbolChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The enum value is cast to char, so its numeric value is the character's code point, and
        // a null Symbol gives null text. Because Symbol is attached, this also sets SymbolText on
        // elements that are not SymbolIcons.
        SetSymbolText(d, ((char?)GetSymbol(d))?.ToString());
    }

    /// <summary>
    /// Gets the symbol.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns>A SymbolType?</returns>
    public static SymbolType? GetSymbol(DependencyObject element)
         => (SymbolType?)element.GetValue(SymbolProperty);

    /// <summary>
    /// Sets the symbol.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="value">The value.</param>
    public static void SetSymbol(DependencyObject element, SymbolType? value)
        => element.SetValue(SymbolProperty, value);

    /// <summary>
    /// Gets or sets the symbol.
    /// </summary>
    public SymbolType? Symbol
    {
        get => GetSymbol(this);
        set => SetSymbol(this, value);
    }

    /// <summary>
    /// Gets the symbol text.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns>A string.</returns>
    public static string GetSymbolText(DependencyObject element)
        => (string)element.GetValue(SymbolTextProperty);

    /// <summary>
    /// Sets the symbol text.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="value">The value.</param>
    private static void SetSymbolText(DependencyObject element, string value)
        => element.SetValue(SymbolTextPropertyKey, value);

    /// <summary>
    /// Gets or sets the symbol text.
    /// </summary>
    public string SymbolText
    {
        get => GetSymbolText(this);
        private set => SetSymbolText(this, value);
    }
}
