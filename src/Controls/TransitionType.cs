namespace TeltaLix.Controls;

/// <summary>
/// Selects the storyboard pair that AnimatableContentControl runs on a content part. None switches
/// the content with no animation.
/// </summary>
public enum TransitionType
{
    None,
    FadeIn,
    FadeOut,
    FadeInAndSlideLeft,
    FadeInPopUp
}

/// <summary>
/// Scales every storyboard time of AnimatableContentControl, from x4 for VerySlow to x0.25 for
/// VeryFast.
/// </summary>
public enum TransitionSpeed
{
    VerySlow,
    Slow,
    Normal,
    Fast,
    VeryFast
}
