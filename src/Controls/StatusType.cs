namespace TeltaLix.Controls;

/// <summary>
/// The statuses that StatusIcon shows. None is the default and the one status with no bitmap.
/// </summary>
public enum StatusType
{
    None,
    Info,
    Help,
    OK,
    Warning,
    Error,
    Unknown,
    Question
}
