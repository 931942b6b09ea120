using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace TeltaLix.Extensions;

/// <summary>
///     Provides a <see cref="Color" /> whose brightness is darkened by a specified percentage.
/// </summary>
[MarkupExtensionReturnType(typeof(Color))]
public class DarkenColorExtension : MarkupExtension
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="DarkenColorExtension" /> class.
    /// </summary>
    public DarkenColorExtension()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="DarkenColorExtension" /> class with the specified base color.
    /// </summary>
    /// <param name="baseColor">A <see cref="Color" /> to base the returned color off of.</param>
    public DarkenColorExtension(Color baseColor)
    {
        BaseColor = baseColor;
    }

    #endregion

    #region Fields

    private double _amount;

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the base color.
    /// </summary>
    public Color BaseColor { get; set; }

    /// <summary>
    ///     Gets or sets the amount to darken the color by.
    /// </summary>
    public double Amount
    {
        get => _amount;
        set
        {
            // Amount is a fraction, not a percent, so 0.2 means 20% darker. An out-of-range value
            // throws when markup sets the property.
            if (value < 0 || value > 1) throw new ArgumentOutOfRangeException("Amount must be in the range [0, 1].");

            _amount = value;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    ///     Returns a <see cref="Color" /> whose brightness is darkened by the <see cref="Amount" /> percentage.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        var factor = 1 - Amount;

        // Scales each channel toward zero and truncates. Alpha is dropped, so the result is always
        // opaque. Example: Amount 0.25 on (200, 100, 10) gives (150, 75, 7).
        return Color.FromRgb((byte)(BaseColor.R * factor), (byte)(BaseColor.G * factor), (byte)(BaseColor.B * factor));
    }

    #endregion
}
