/*
 * Returns the RGB of BaseColor with its alpha replaced by Alpha, a fraction scaled to 0–255.
 */
using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace TeltaLix.Extensions;

/// <summary>
///     Markup extension for providing a color with a specified alpha value.
/// </summary>
[MarkupExtensionReturnType(typeof(Color))]
public class TransparentColorExtension : MarkupExtension
{
    #region Constructors

    public TransparentColorExtension()
    {
    }

    public TransparentColorExtension(Color baseColor)
    {
        BaseColor = baseColor;
    }

    #endregion

    #region Properties

    public Color BaseColor { get; set; }

    /// <summary>
    /// Fraction of full opacity, for example 1 for opaque.
    /// </summary>
    public double Alpha { get; set; }

    #endregion

    #region Methods

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // An Alpha of 0.5 gives 127, and the unset default of 0 makes the color fully transparent.
        return Color.FromArgb((byte)(Alpha * 255), BaseColor.R, BaseColor.G, BaseColor.B);
    }

    #endregion
}
