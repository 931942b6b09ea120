using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Gives IsNullOrEmpty when the value's text, value?.ToString(), is null or empty, else IsNotNullOrEmpty.
/// With the parameterless constructor both results are default(T) until they are set.
/// </summary>
public abstract class StringIsNullOrEmptyConverter<T> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="StringIsNullOrEmptyConverter{T}" /> class.
    /// </summary>
    protected StringIsNullOrEmptyConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="StringIsNullOrEmptyConverter{T}" /> class with the specified null or empty and
    ///     not null or empty values.
    /// </summary>
    /// <param name="isNullOrEmptyValue">The value to use when the value is null or empty.</param>
    /// <param name="isNotNullOrEmptyValue">The value to use when the value is neither null nor empty.</param>
    protected StringIsNullOrEmptyConverter(T isNullOrEmptyValue, T isNotNullOrEmptyValue)
    {
        IsNullOrEmpty = isNullOrEmptyValue;
        IsNotNullOrEmpty = isNotNullOrEmptyValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when the value is null or empty.
    /// </summary>
    public T IsNullOrEmpty { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when the value is neither null nor empty.
    /// </summary>
    public T IsNotNullOrEmpty { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return string.IsNullOrEmpty(value?.ToString()) ? IsNullOrEmpty : IsNotNullOrEmpty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
