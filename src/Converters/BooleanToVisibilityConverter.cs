using System.Windows;

namespace TeltaLix.Converters;

/// <summary>
///     Converts a <see cref="bool" /> to a <see cref="Visibility" />.
/// </summary>
public sealed class BooleanToVisibilityConverter : BooleanConverter<Visibility>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="BooleanToVisibilityConverter" /> class.
    /// </summary>
    public BooleanToVisibilityConverter() : base(Visibility.Visible, Visibility.Collapsed)
    {
    }
}
