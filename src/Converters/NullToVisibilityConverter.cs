/*
 * NullConverter closed over Visibility, with nothing added.
 */
using System.Windows;

namespace TeltaLix.Converters;

public class NullToVisibilityConverter : NullConverter<Visibility>
{
}
