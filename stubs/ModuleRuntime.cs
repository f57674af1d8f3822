// Stand-in for the missing native engine: module start-up and tear-down plumbing of the mixed
// assembly (at-exit registration and its handlers) and the engine's numeric constants.
using System;

internal partial class Module1
{
    /// <summary>
    /// Tolerance under which two parent masses count as equal.
    /// </summary>
    internal const double ma_epsilon = 1E-06;

    /// <summary>
    /// Runs the handler when the process exits, as the C runtime's managed atexit does.
    /// </summary>
    internal static unsafe void _atexit_m(delegate*<void> handler)
    {
        IntPtr h = (IntPtr)handler;
        AppDomain.CurrentDomain.ProcessExit += delegate { ((delegate*<void>)h)(); };
    }

    // The handlers release module-level native statics; the stand-in keeps none.
    internal static void AtExitHandler1()
    {
    }

    internal static void AtExitHandler2()
    {
    }

    internal static void AtExitHandler3()
    {
    }

    internal static void AtExitHandler4()
    {
    }

    /// <summary>
    /// The first trace of a device's band in ChromatogramSettings.TraceType: analog 10, PDA 20,
    /// UV 30; the index is an offset into that band counted from the analog start.
    /// </summary>
    internal static unsafe int TranslateTraceCBIndexToEnum(void* unused, VirtualDeviceType type, ChroTraceTypes index)
    {
        int band = type == VirtualDeviceType.PDA ? 20 : (type == VirtualDeviceType.UV ? 30 : 10);
        return band + (int)index - (int)ChroTraceTypes.StartAnalogChroTraces;
    }
}
