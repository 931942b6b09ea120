using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Compares the bound value with ConverterParameter using object.Equals, so the types must match. A
/// XAML literal parameter is a string and never equals a bound int or enum. With the parameterless
/// constructor both results are default(TTarget), which for Visibility means Visible either way
/// until they are set.
/// </summary>
internal abstract class EqualsConverter<TTarget> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="EqualsConverter{TTarget}" /> class.
    /// </summary>
    protected EqualsConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="EqualsConverter{TTarget}" /> class with the specified equals and not
    ///     equals values.
    /// </summary>
    /// <param name="isEqualValue">The value to use when the value is equal to the parameter.</param>
    /// <param name="isNotEqualValue">The value to use when the value is not equal to the parameter</param>
    protected EqualsConverter(TTarget isEqualValue, TTarget isNotEqualValue)
    {
        IsEqual = isEqualValue;
        IsNotEqual = isNotEqualValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the target value of type <typeparamref name="TTarget" /> to use when the value is equal to the
    ///     parameter.
    /// </summary>
    public TTarget IsEqual { get; set; }

    /// <summary>
    ///     Gets or sets the target value of type <typeparamref name="TTarget" /> to use when the value is not equal to the
    ///     parameter.
    /// </summary>
    public TTarget IsNotEqual { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null value and a null parameter count as equal.
        return Equals(value, parameter) ? IsEqual : IsNotEqual;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}

/// <summary>
///     Converts an object to a <see cref="Visibility" />.
/// </summary>
internal class EqualsToVisibilityConverter : EqualsConverter<Visibility>
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="EqualsToVisibilityConverter" /> class.
    /// </summary>
    public EqualsToVisibilityConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="EqualsToVisibilityConverter" /> class with the specified equals and
    ///     not equals visibility values.
    /// </summary>
    /// <param name="isEqualValue">A <see cref="Visibility" /> value to use if the values are equal.</param>
    /// <param name="isNotEqualValue">
    ///     A <see cref="Visibility" /> value to use if the values are not equal.
    /// </param>
    public EqualsToVisibilityConverter(Visibility isEqualValue, Visibility isNotEqualValue)
        : base(isEqualValue, isNotEqualValue)
    {
    }

    #endregion
}

/// <summary>
///     Converts an object to a <see cref="bool" />.
/// </summary>
internal class EqualsToBooleanConverter : EqualsConverter<bool>
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="EqualsToBooleanConverter" /> class.
    /// </summary>
    public EqualsToBooleanConverter()
        : base(true, false)
    {
    }

    #endregion
}
