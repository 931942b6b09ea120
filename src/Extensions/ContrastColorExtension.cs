using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace TeltaLix.Extensions;

/// <summary>
///     A <see cref="MarkupExtension" /> for providing a contrast color from a base <see cref="Color" />.
/// </summary>
[MarkupExtensionReturnType(typeof(Color))]
public class ContrastColorExtension : MarkupExtension
{
    #region Constructors

    /// <summary>
    ///     Initialize new instances of the <see cref="ContrastColorExtension" /> class.
    /// </summary>
    public ContrastColorExtension()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ContrastColorExtension" /> class with the specified color to base the
    ///     contrast off.
    /// </summary>
    /// <param name="baseColor">A <see cref="Color" /> to base the contrast off of.</param>
    public ContrastColorExtension(Color baseColor)
    {
        BaseColor = baseColor;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the color to base the color resource from.
    /// </summary>
    public Color BaseColor { get; set; }

    #endregion

    #region Methods

    /// <summary>
    ///     Gets the contrast <see cref="Color" /> of the <see cref="BaseColor" />.
    /// </summary>
    /// <param name="serviceProvider">A service provider helper.</param>
    /// <returns>
    ///     <see cref="Colors.White" /> for a dark <see cref="BaseColor" />, otherwise <see cref="Colors.Black" />.
    /// </returns>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // Plain unweighted mean of R, G and B, ignoring alpha. The integer division happens before
        // the cast, so the byte always fits. Example: (200, 20, 20) averages 80, which is below
        // 127 and gives White. An average of 127 or more gives Black.
        return (byte)((BaseColor.R + BaseColor.G + BaseColor.B) / 3) < 127 ? Colors.White : Colors.Black;
    }

    #endregion
}
