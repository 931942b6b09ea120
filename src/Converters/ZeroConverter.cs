using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Gives IsZero for a number equal to 0 and IsNotZero for any other value.
/// With the parameterless constructor both results are default(T) until they are set.
/// </summary>
public abstract class ZeroConverter<T> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="ZeroConverter{T}" /> class.
    /// </summary>
    protected ZeroConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ZeroConverter{T}" /> class with the specified zero and
    ///     not zero values.
    /// </summary>
    /// <param name="isZeroValue">The value to use when the value is a number equal to 0.</param>
    /// <param name="isNotZeroValue">The value to use when the value is not a number equal to 0.</param>
    protected ZeroConverter(T isZeroValue, T isNotZeroValue)
    {
        IsZero = isZeroValue;
        IsNotZero = isNotZeroValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when the value is a number equal to 0.
    /// </summary>
    public T IsZero { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when the value is not a number equal to 0.
    /// </summary>
    public T IsNotZero { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return NumberValue.IsEqualTo(value, 0, culture) ? IsZero : IsNotZero;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
