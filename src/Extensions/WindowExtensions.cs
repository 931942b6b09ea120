using System.Windows;

namespace TeltaLix.Extensions;

public static class WindowExtensions
{
    /// <summary>
    ///     Moves the specified window just enough to fit inside the **actual usable area** of the monitor.
    /// </summary>
    /// <param name="window">The window instance.</param>
    public static void MoveToVisible(this Window window)
    {
        try
        {
            var monitor = Monitor.FromWindow(window);
            var windowRect = new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight);
            var workArea = monitor.WorkArea;

            // Only overflow past the bottom is corrected. The shift is capped so the top edge
            // never rises above the work area, which keeps a too-tall window top-aligned.
            if (windowRect.Bottom > workArea.Bottom)
            {
                var delta = windowRect.Bottom - workArea.Bottom;

                if (windowRect.Top - delta < workArea.Top) delta = windowRect.Top - workArea.Top;

                window.Top -= delta;
            }
        }
        catch
        {
        }
    }
}
