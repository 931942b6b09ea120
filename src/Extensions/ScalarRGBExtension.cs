/*
 * Builds an opaque color from red, green and blue given as fractions in [0, 1], each scaled to
 * 0–255. The setters reject values outside that range with ArgumentOutOfRangeException.
 */
using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace TeltaLix.Extensions;

/// <summary>
///     Markup extension for creating a <see cref="Color" />
/// </summary>
[MarkupExtensionReturnType(typeof(Color))]
public class ScalarRGBExtension : MarkupExtension
{
    #region Fields

    /// <summary>
    /// All three default to 0, so a channel left unset contributes nothing.
    /// </summary>
    private double _r, _g, _b;

    #endregion

    #region Properties

    public double R
    {
        get => _r;
        set
        {
            if (value < 0 || value > 1) throw new ArgumentOutOfRangeException("R must be in the range [0, 1].");

            _r = value;
        }
    }

    public double G
    {
        get => _g;
        set
        {
            if (value < 0 || value > 1) throw new ArgumentOutOfRangeException("G must be in the range [0, 1].");

            _g = value;
        }
    }

    public double B
    {
        get => _b;
        set
        {
            if (value < 0 || value > 1) throw new ArgumentOutOfRangeException("B must be in the range [0, 1].");

            _b = value;
        }
    }

    #endregion

    #region Methods

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // Casting truncates, so 0.5 gives 127 and 1 gives 255.
        return Color.FromRgb((byte)(R * 255), (byte)(G * 255), (byte)(B * 255));
    }

    #endregion
}
