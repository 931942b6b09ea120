using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Gives IsNull for a null value and IsNotNull for any other.
/// With the parameterless constructor both results are default(T) until they are set.
/// </summary>
public abstract class NullConverter<T> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="NullConverter{T}" /> class.
    /// </summary>
    protected NullConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="NullConverter{T}" /> class with the specified null and
    ///     not null values.
    /// </summary>
    /// <param name="isNullValue">The value to use when the value is null.</param>
    /// <param name="isNotNullValue">The value to use when the value is not null.</param>
    protected NullConverter(T isNullValue, T isNotNullValue)
    {
        IsNull = isNullValue;
        IsNotNull = isNotNullValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when the value is null.
    /// </summary>
    public T IsNull { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when the value is not null.
    /// </summary>
    public T IsNotNull { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null ? IsNull : IsNotNull;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
