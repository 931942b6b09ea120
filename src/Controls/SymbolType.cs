namespace TeltaLix.Controls;

/// <summary>
/// Glyphs that SymbolIcon shows. Each value is the glyph's code point in Segoe MDL2 Assets and
/// Segoe Fluent Icons.
/// </summary>
public enum SymbolType
{
    GlobalNavigationButton = 0xE700,
    More = 0xE712,
    Setting = 0xE713,
    Help = 0xE897
}
