/*
 * Turns a length into a uniform CornerRadius of half of it, which fully rounds a box that tall.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TeltaLix.Converters;

[ValueConversion(typeof(double), typeof(CornerRadius))]
public class LengthToRoundedCornerRadiusConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The value must be a boxed double, so 30 gives a radius of 15.
        return new CornerRadius((double)value / 2);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
