using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Gives IsSingular for a number equal to 1 and IsNotSingular for any other value.
/// With the parameterless constructor both results are default(T) until they are set.
/// </summary>
public abstract class SingularConverter<T> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="SingularConverter{T}" /> class.
    /// </summary>
    protected SingularConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="SingularConverter{T}" /> class with the specified singular and
    ///     not singular values.
    /// </summary>
    /// <param name="isSingularValue">The value to use when the value is a number equal to 1.</param>
    /// <param name="isNotSingularValue">The value to use when the value is not a number equal to 1.</param>
    protected SingularConverter(T isSingularValue, T isNotSingularValue)
    {
        IsSingular = isSingularValue;
        IsNotSingular = isNotSingularValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when the value is a number equal to 1.
    /// </summary>
    public T IsSingular { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when the value is not a number equal to 1.
    /// </summary>
    public T IsNotSingular { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return NumberValue.IsEqualTo(value, 1, culture) ? IsSingular : IsNotSingular;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
