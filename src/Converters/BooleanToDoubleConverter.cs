namespace TeltaLix.Converters;

/// <summary>
///     Converts a <see cref="bool" /> to a <see cref="double" />.
/// </summary>
public sealed class BooleanToDoubleConverter : BooleanConverter<double>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="BooleanToDoubleConverter" /> class.
    /// </summary>
    public BooleanToDoubleConverter() : base(1.0, 0.0)
    {
    }
}
