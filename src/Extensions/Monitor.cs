using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace TeltaLix.Extensions;

/// <summary>
/// The display that holds a window, read through Win32.
/// </summary>
public class Monitor
{
    private const int MonitorDefaultToNearest = 2;

    private Monitor(Rect workArea)
    {
        WorkArea = workArea;
    }

    /// <summary>
    /// The monitor's usable area, without the taskbar, in device-independent units like
    /// Window.Left and Top.
    /// </summary>
    public Rect WorkArea { get; }

    /// <summary>
    /// The monitor nearest to the window. The window must have a handle and a presentation source,
    /// that is, have been shown; otherwise this throws.
    /// </summary>
    public static Monitor FromWindow(Window window)
    {
        var info = new MonitorInfo { Size = Marshal.SizeOf(typeof(MonitorInfo)) };

        if (!GetMonitorInfo(MonitorFromWindow(new WindowInteropHelper(window).Handle, MonitorDefaultToNearest), ref info))
            throw new Win32Exception();

        var fromDevice = PresentationSource.FromVisual(window).CompositionTarget.TransformFromDevice;

        return new Monitor(new Rect(
            fromDevice.Transform(new Point(info.Work.Left, info.Work.Top)),
            fromDevice.Transform(new Point(info.Work.Right, info.Work.Bottom))));
    }

    [DllImport("user32.dll")]
    private static extern IntPtr MonitorFromWindow(IntPtr hwnd, int flags);

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool GetMonitorInfo(IntPtr monitor, ref MonitorInfo info);

    [StructLayout(LayoutKind.Sequential)]
    private struct NativeRect
    {
        public int Left, Top, Right, Bottom;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct MonitorInfo
    {
        public int Size;
        public NativeRect Area;
        public NativeRect Work;
        public int Flags;
    }
}
