using System.Windows;

namespace TeltaLix.Converters;

/// <summary>
/// Closes the generic base over Visibility so XAML can declare it.
/// </summary>
public class BooleanAllTrueToVisibilityConverter : BooleanAllTrueConverter<Visibility>
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="BooleanAllTrueToVisibilityConverter" /> class.
    /// </summary>
    public BooleanAllTrueToVisibilityConverter()
    {
    }

    #endregion
}
