using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace TeltaLix.Converters;

/// <summary>
/// Gives HasItems for an enumerable with at least one item, and IsEmpty for null, an empty
/// enumerable or any other value. Only the first item is read.
/// </summary>
public abstract class CollectionConverter<T> : IValueConverter
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="CollectionConverter{T}" /> class.
    /// </summary>
    protected CollectionConverter()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="CollectionConverter{T}" /> class with the specified has items and
    ///     is empty values.
    /// </summary>
    /// <param name="hasItemsValue">The value to use when the collection has items.</param>
    /// <param name="isEmptyValue">The value to use when the collection is null or empty.</param>
    protected CollectionConverter(T hasItemsValue, T isEmptyValue)
    {
        HasItems = hasItemsValue;
        IsEmpty = isEmptyValue;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value to use when the collection has items.
    /// </summary>
    public T HasItems { get; set; }

    /// <summary>
    ///     Gets or sets the value to use when the collection is null or empty.
    /// </summary>
    public T IsEmpty { get; set; }

    #endregion

    #region Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is IEnumerable collection && collection.Cast<object>().Any() ? HasItems : IsEmpty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion
}
