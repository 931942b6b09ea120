/*
 * StringIsNullOrEmptyConverter closed over bool, with nothing added.
 */
namespace TeltaLix.Converters;

public class StringIsNullOrEmptyToBooleanConverter : StringIsNullOrEmptyConverter<bool>
{
}
