/*
 * Shows its Content through two template parts, so a content change can animate the outgoing view
 * and the incoming one together. The constructor resolves named storyboard resources into a map
 * keyed by transition type. UpdateTransitions runs again whenever ReverseTransition, either
 * transition type or TransitionSpeed changes; it copies the chosen storyboards and rescales their
 * timing into two cached storyboards. OnApplyTemplate binds the parts and puts the current content
 * in the bottom one, and OnContentChanged then hands old and new content to the parts and starts
 * the cached storyboards. ReverseTransition swaps which part is used and which storyboard of each
 * pair is taken.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace TeltaLix.Controls;

[TemplatePart(Name = "PART_BottomContent", Type = typeof(ContentControl))]
[TemplatePart(Name = "PART_TopContent", Type = typeof(ContentControl))]
public class AnimatableContentControl : ContentControl
{
    public static readonly DependencyProperty ReverseTransitionProperty =
        DependencyProperty.Register(
            nameof(ReverseTransition), typeof(bool), typeof(AnimatableContentControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, ReverseTransitionChanged));

    public static readonly DependencyProperty TransitionInTypeProperty =
        DependencyProperty.Register(
            nameof(TransitionInType), typeof(TransitionType), typeof(AnimatableContentControl),
            new FrameworkPropertyMetadata(TransitionType.FadeIn, FrameworkPropertyMetadataOptions.None, TransitionInTypeChanged));

    public static readonly DependencyProperty TransitionOutTypeProperty =
        DependencyProperty.Register(
            nameof(TransitionOutType), typeof(TransitionType), typeof(AnimatableContentControl),
            new FrameworkPropertyMetadata(TransitionType.FadeOut, FrameworkPropertyMetadataOptions.None, TransitionOutTypeChanged));

    public static readonly DependencyProperty TransitionSpeedProperty =
        DependencyProperty.Register(
            nameof(TransitionSpeed), typeof(TransitionSpeed), typeof(AnimatableContentControl),
            new FrameworkPropertyMetadata(TransitionSpeed.Normal, FrameworkPropertyMetadataOptions.None, TransitionSpeedChanged));

    static AnimatableContentControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(AnimatableContentControl), new FrameworkPropertyMetadata(typeof(AnimatableContentControl)));
    }

    public AnimatableContentControl()
    {
        DefaultStyleKey = typeof(AnimatableContentControl);

        // Each type maps to a pair of storyboard resources: the forward one, and the one used when
        // ReverseTransition is set. None maps to null, and so does any value missing from the map,
        // since TryGetValue then yields null; both leave that part without animation. The map must
        // be filled before UpdateTransitions reads it.
        _storyboardsByTransitionType = new Dictionary<TransitionType, StoryboardPair>
        {
            [TransitionType.None] = null,
            [TransitionType.FadeIn] = GetStoryboardPair("fadeInStoryboard", "fadeOutStoryboard"),
            [TransitionType.FadeOut] = GetStoryboardPair("fadeOutStoryboard", "fadeInStoryboard"),
            [TransitionType.FadeInAndSlideLeft] = GetStoryboardPair("fadeInSlideLeftStoryboard", "fadeInSlideLeftReverseStoryboard"),
            [TransitionType.FadeInPopUp] = GetStoryboardPair("fadeInPopUpStoryboard", "fadeInPopUpReverseStoryboard")
        };
        UpdateTransitions();
    }

    /// <summary>
    /// Runs in the constructor, before the control has a parent, so each name has to resolve
    /// without the element tree, for example from application resources. FindResource throws when a
    /// name is not found, and a resource of another type becomes null through the as cast.
    /// </summary>
    private StoryboardPair GetStoryboardPair(string forwardName, string reverseName) =>
        new(FindResource(forwardName) as Storyboard, FindResource(reverseName) as Storyboard);

    public bool ReverseTransition
    {
        get => (bool)GetValue(ReverseTransitionProperty);
        set => SetValue(ReverseTransitionProperty, value);
    }

    /// <summary>
    /// Each of the four change callbacks rebuilds both cached storyboards, so a change applies from
    /// the next content change on and does not touch an animation already running.
    /// </summary>
    private static void ReverseTransitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (AnimatableContentControl)d;

        control.UpdateTransitions();
    }

    public TransitionType TransitionInType
    {
        get => (TransitionType)GetValue(TransitionInTypeProperty);
        set => SetValue(TransitionInTypeProperty, value);
    }

    private static void TransitionInTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (AnimatableContentControl)d;

        control.UpdateTransitions();
    }

    public TransitionType TransitionOutType
    {
        get => (TransitionType)GetValue(TransitionOutTypeProperty);
        set => SetValue(TransitionOutTypeProperty, value);
    }

    private static void TransitionOutTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (AnimatableContentControl)d;
        
        control.UpdateTransitions();
    }

    public TransitionSpeed TransitionSpeed
    {
        get => (TransitionSpeed)GetValue(TransitionSpeedProperty);
        set => SetValue(TransitionSpeedProperty, value);
    }

    private static void TransitionSpeedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (AnimatableContentControl)d;
        
        control.UpdateTransitions();
    }

    private readonly Dictionary<TransitionType, StoryboardPair> _storyboardsByTransitionType;
    /// <summary>
    /// Set by OnApplyTemplate. It is null until then or when the template lacks the part, and every
    /// use checks for that.
    /// </summary>
    private ContentControl _bottomContentControl;
    /// <summary>
    /// The two cached storyboards are private copies built by UpdateTransitions: the top part's
    /// comes from TransitionInType and the bottom part's from TransitionOutType. Null means that
    /// part changes without animation.
    /// </summary>
    private Storyboard _bottomContentStoryboard;
    private ContentControl _topContentControl;
    private Storyboard _topContentStoryboard;

    private void UpdateTransitions()
    {
        _storyboardsByTransitionType.TryGetValue(TransitionInType, out var inStoryboards);
        _storyboardsByTransitionType.TryGetValue(TransitionOutType, out var outStoryboards);

        if(inStoryboards != null)
        {
            // Example with the defaults FadeIn and FadeOut and ReverseTransition set: the top part
            // gets fadeOutStoryboard and the bottom part gets fadeInStoryboard. Because
            // OnContentChanged also swaps the parts, the new content still fades in.
            var storyboard = ReverseTransition ? inStoryboards.ReverseStoryboard : inStoryboards.ForwardStoryboard;

            // Clone gives a modifiable copy, so ScaleDuration never alters the resource held in
            // the map, which later calls copy again.
            _topContentStoryboard = ScaleDuration(storyboard.Clone());
        }
        else
        {
            _topContentStoryboard = null;
        }

        if(outStoryboards != null)
        {
            var storyboard = ReverseTransition ? outStoryboards.ReverseStoryboard : outStoryboards.ForwardStoryboard;

            _bottomContentStoryboard = ScaleDuration(storyboard.Clone());
        }
        else
        {
            _bottomContentStoryboard = null;
        }
    }

    private void Swap<T>(ref T value1, ref T value2)
    {
        var temp = value1;

        value1 = value2;
        value2 = temp;
    }

    public override void OnApplyTemplate()
    {
        // A template applied again finds the content still held by the old parts, which must let
        // it go before a new part can show it.
        _bottomContentControl?.ClearValue(ContentProperty);
        _topContentControl?.ClearValue(ContentProperty);
        // Each cast returns null for a missing part and throws if the part is not a
        // ContentControl.
        _bottomContentControl = (ContentControl)GetTemplateChild("PART_BottomContent");
        _topContentControl = (ContentControl)GetTemplateChild("PART_TopContent");

        if(_bottomContentControl != null)
        {
            // Only the bottom part gets the content the control already has, so that content shows
            // at once without animation. The top part stays empty until the next change.
            _bottomContentControl.Content = Content;
        }

        base.OnApplyTemplate();
    }

    private Storyboard ScaleDuration(Storyboard storyboard)
    {
        // Every time value is multiplied by this factor. Example: Slow gives 2, so a BeginTime of
        // 0.1 s becomes 0.2 s and a Duration of 0.3 s becomes 0.6 s. A TransitionSpeed outside the
        // five values throws ArgumentException.
        var scale =
            TransitionSpeed == TransitionSpeed.VerySlow ? 4 :
            TransitionSpeed == TransitionSpeed.Slow ? 2 :
            TransitionSpeed == TransitionSpeed.Normal ? 1 :
            TransitionSpeed == TransitionSpeed.Fast ? 0.5 :
            TransitionSpeed == TransitionSpeed.VeryFast ? 0.25 :
            throw new ArgumentException(nameof(TransitionSpeed));

        // Normal, a factor of 1, returns the copy unchanged.
        if(scale != 1)
        {
            foreach(Timeline animation in storyboard.Children)
            {
                if(animation.BeginTime != null)
                {
                    animation.BeginTime = TimeSpan.FromSeconds(animation.BeginTime.Value.TotalSeconds * scale);
                }

                if(animation.Duration != Duration.Automatic)
                {
                    animation.Duration = new Duration(TimeSpan.FromSeconds(animation.Duration.TimeSpan.TotalSeconds * scale));
                }

                if(animation is IKeyFrameAnimation kfa)
                {
                    foreach(IKeyFrame keyFrame in kfa.KeyFrames)
                    {
                        // Only absolute key times are scaled. Percent, Uniform and Paced key times
                        // are relative to the duration and follow it.
                        if(keyFrame.KeyTime.Type == KeyTimeType.TimeSpan)
                        {
                            keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(keyFrame.KeyTime.TimeSpan.TotalSeconds * scale));
                        }
                    }
                }
            }
        }

        return storyboard;
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
        base.OnContentChanged(oldContent, newContent);

        // By default the top part takes the new content with the in storyboard, and the bottom
        // part takes the old content with the out storyboard. ReverseTransition swaps both roles.
        var newContentControl = _topContentControl;
        var newContentStoryboard = _topContentStoryboard;
        var oldContentControl = _bottomContentControl;
        var oldContentStoryboard = _bottomContentStoryboard;

        if(ReverseTransition)
        {
            Swap(ref newContentControl, ref oldContentControl);
            Swap(ref newContentStoryboard, ref oldContentStoryboard);
        }

        // Going from no content to some content, with a target part present, only shows the new
        // content: there is no animation and the other part is not touched.
        if(newContentControl != null && oldContent == null && newContent != null)
        {
            newContentControl.Content = newContent;
        }
        else
        {
            if(oldContentControl != null)
            {
                if(oldContentStoryboard != null)
                {
                    // The out animation plays over the old content, so that content is set on the
                    // outgoing part first.
                    oldContentControl.Content = oldContent;

                    // Clears the outgoing part after the animation so it does not keep the old
                    // view. The handler removes itself, as the storyboard is kept for the next
                    // change.
                    EventHandler completed = null;
                    completed = (sender, e) =>
                    {
                        oldContentStoryboard.Completed -= completed;
                        oldContentControl.Content = null;
                    };
                    oldContentStoryboard.Completed += completed;
                    // Beginning on the part makes it the containing object, so the storyboard's
                    // targets are looked up from that part.
                    oldContentStoryboard.Begin(oldContentControl);
                }
                else
                {
                    oldContentControl.Content = null;
                }
            }

            if(newContentControl != null)
            {
                newContentControl.Content = newContent;

                // With a null in storyboard the new content simply appears at once.
                newContentStoryboard?.Begin(newContentControl);
            }
        }
    }

    /// <summary>
    /// Holds the storyboard for each direction of one transition type. Either one is null when its
    /// resource is not a Storyboard.
    /// </summary>
    private class StoryboardPair
    {
        public StoryboardPair(Storyboard forwardStoryboard, Storyboard reverseStoryboard)
        {
            ForwardStoryboard = forwardStoryboard;
            ReverseStoryboard = reverseStoryboard;
        }

        public Storyboard ForwardStoryboard { get; }
        public Storyboard ReverseStoryboard { get; }
    }
}
