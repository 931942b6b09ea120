using System;
using System.Globalization;

namespace TeltaLix.Converters;

/// <summary>
/// The one rule by which ZeroConverter and SingularConverter read a bound value as a number.
/// </summary>
internal static class NumberValue
{
    /// <summary>
    /// Any numeric type counts, compared as a double. Null, strings and other values are not
    /// numbers.
    /// </summary>
    public static bool IsEqualTo(object value, double number, CultureInfo culture) =>
        value is IConvertible convertible && convertible.GetTypeCode() is >= TypeCode.SByte and <= TypeCode.Decimal
        && convertible.ToDouble(culture) == number;
}
