using System.Windows;

namespace TeltaLix.Converters;

/// <summary>
///     Converts a collection to a <see cref="Visibility" />.
/// </summary>
public sealed class CollectionToVisibilityConverter : CollectionConverter<Visibility>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="CollectionToVisibilityConverter" /> class.
    /// </summary>
    public CollectionToVisibilityConverter() : base(Visibility.Visible, Visibility.Collapsed)
    {
    }
}
