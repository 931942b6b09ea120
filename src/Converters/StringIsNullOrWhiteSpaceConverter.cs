using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Gives IsNullOrWhiteSpace when the value's text, value?.ToString(), is null, empty or white space only,
/// else IsNotNullOrWhiteSpace.
/// With the parameterless constructor both results are default(T) until they are set.
/// </summary>
public abstract class StringIsNullOrWhiteSpaceConverter<T> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="StringIsNullOrWhiteSpaceConverter{T}" /> class.
    /// </summary>
    protected StringIsNullOrWhiteSpaceConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="StringIsNullOrWhiteSpaceConverter{T}" /> class with the specified null or white space and
    ///     not null or white space values.
    /// </summary>
    /// <param name="isNullOrWhiteSpaceValue">The value to use when the value is null or white space.</param>
    /// <param name="isNotNullOrWhiteSpaceValue">The value to use when the value is neither null nor white space.</param>
    protected StringIsNullOrWhiteSpaceConverter(T isNullOrWhiteSpaceValue, T isNotNullOrWhiteSpaceValue)
    {
        IsNullOrWhiteSpace = isNullOrWhiteSpaceValue;
        IsNotNullOrWhiteSpace = isNotNullOrWhiteSpaceValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when the value is null or white space.
    /// </summary>
    public T IsNullOrWhiteSpace { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when the value is neither null nor white space.
    /// </summary>
    public T IsNotNullOrWhiteSpace { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return string.IsNullOrWhiteSpace(value?.ToString()) ? IsNullOrWhiteSpace : IsNotNullOrWhiteSpace;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
