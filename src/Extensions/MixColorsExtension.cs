/*
 * Blends colors into one by taking a weighted average of each RGB channel. The weights come from a
 * Ratio, which XAML can write as text such as 1:1:5 through its type converter, or they are all
 * equal when no Ratio is set. The number of weights must match the number of colors. Alpha is not
 * mixed, because Color.FromRgb makes the result opaque.
 */
using System;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media;

namespace TeltaLix.Extensions;

/// <summary>
///     Markup extension for mixing colors together.
/// </summary>
[MarkupExtensionReturnType(typeof(Color))]
public class MixColorsExtension : MarkupExtension
{
    #region Constructors

    public MixColorsExtension()
    {
    }

    public MixColorsExtension(Color[] colors)
    {
        _colors = colors;
    }

    public MixColorsExtension(Color color1, Color color2)
    {
        _colors = new[] { color1, color2 };
    }

    public MixColorsExtension(Color color1, Color color2, Color color3)
    {
        _colors = new[] { color1, color2, color3 };
    }

    public MixColorsExtension(Color color1, Color color2, Color color3, Color color4)
    {
        _colors = new[] { color1, color2, color3, color4 };
    }

    #endregion

    #region Fields

    private readonly Color[] _colors;

    #endregion

    #region Properties

    public Ratio Ratio { get; set; }

    #endregion

    #region Methods

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // Without a Ratio each color weighs 1.0, so two colors average evenly.
        var ratioValues = Ratio?.Values ?? Enumerable.Repeat(1.0, _colors.Length).ToArray();

        if (ratioValues.Length != _colors.Length)
            throw new ArgumentException("Ratio must have the same number of values as the number of colors.");

        double red = 0;
        double green = 0;
        double blue = 0;

        for (var i = 0; i < _colors.Length; i++)
        {
            // For example, black and white with ratio 1:3 give red = 0 + 3 * 255 = 765 and a
            // weight sum of 4, so the channel is 191.
            red += ratioValues[i] * _colors[i].R;
            green += ratioValues[i] * _colors[i].G;
            blue += ratioValues[i] * _colors[i].B;
        }

        var sum = ratioValues.Sum();

        // Dividing by the weight sum normalizes the channels, and the cast to byte drops any
        // fraction.
        return Color.FromRgb((byte)(red / sum), (byte)(green / sum), (byte)(blue / sum));
    }

    #endregion
}

/// <summary>
///     Represents a ratio of values used for mixing colors.
/// </summary>
/// <example>1:1:5</example>
[System.ComponentModel.TypeConverter(typeof(Ratio.Converter))]
public class Ratio
{
    /// <summary>
    /// The parsed array is kept as is, and the weights need not sum to 1, since mixing divides by
    /// their total.
    /// </summary>
    private Ratio(double[] values)
    {
        Values = values;
    }

    public static Ratio Parse(string str, IFormatProvider provider = null)
    {
        // Splits on ':' and parses each part with the given culture, or the current one. A
        // non-numeric part throws FormatException.
        return new Ratio(str.Split(':').Select(value => double.Parse(value, provider)).ToArray());
    }

    #region Properties

    public double[] Values { get; }

    #endregion

    #region Types

    public class Converter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            // Accepts string and any type that a string can be assigned to, such as object.
            return sourceType.IsAssignableFrom(typeof(string));
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // The XAML culture is passed on, so decimal separators inside the ratio follow that
            // culture.
            return Parse((string)value, culture);
        }
    }

    #endregion
}
