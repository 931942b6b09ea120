using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Gives IsTrue for a true value and IsFalse for anything else, null and non-bool values included.
/// With the parameterless constructor both results are default(T) until they are set.
/// </summary>
public abstract class BooleanConverter<T> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="BooleanConverter{T}" /> class.
    /// </summary>
    protected BooleanConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="BooleanConverter{T}" /> class with the specified true and false
    ///     values.
    /// </summary>
    /// <param name="isTrueValue">The value to use when the value is true.</param>
    /// <param name="isFalseValue">The value to use when the value is not true.</param>
    protected BooleanConverter(T isTrueValue, T isFalseValue)
    {
        IsTrue = isTrueValue;
        IsFalse = isFalseValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when the value is true.
    /// </summary>
    public T IsTrue { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when the value is not true.
    /// </summary>
    public T IsFalse { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true ? IsTrue : IsFalse;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
