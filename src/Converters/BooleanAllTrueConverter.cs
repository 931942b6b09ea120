using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Multi-value form of <see cref="BooleanConverter{T}" />: IsAllTrue when every bound value is
/// true, else IsNotAllTrue. A value that is not a bool, such as DependencyProperty.UnsetValue,
/// counts as not true.
/// </summary>
public abstract class BooleanAllTrueConverter<T> : IMultiValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="BooleanAllTrueConverter{T}" /> class.
    /// </summary>
    protected BooleanAllTrueConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="BooleanAllTrueConverter{T}" /> class with the specified all true
    ///     and not all true values.
    /// </summary>
    /// <param name="isAllTrueValue">The value to use when every value is true.</param>
    /// <param name="isNotAllTrueValue">The value to use when any value is not true.</param>
    protected BooleanAllTrueConverter(T isAllTrueValue, T isNotAllTrueValue)
    {
        IsAllTrue = isAllTrueValue;
        IsNotAllTrue = isNotAllTrueValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when every value is true.
    /// </summary>
    public T IsAllTrue { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when any value is not true.
    /// </summary>
    public T IsNotAllTrue { get; set; }

    #endregion

    #region Methods

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        return values.All(value => value is true) ? IsAllTrue : IsNotAllTrue;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
