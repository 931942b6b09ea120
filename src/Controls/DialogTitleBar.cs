/*
 * A TitleBar whose only change is its own default style key, so dialogs can have a separate
 * template.
 */
using System.Windows;

namespace TeltaLix.Controls;

public class DialogTitleBar : TitleBar
{
    static DialogTitleBar()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogTitleBar),
            new FrameworkPropertyMetadata(typeof(DialogTitleBar)));
    }
}
