// Stand-in for the missing native engine: module start-up and tear-down plumbing of the mixed
// assembly (at-exit registration and its handlers) and the engine's numeric constants.
using System;
using System.Runtime.InteropServices;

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

    private static unsafe byte* moduleState;

    /// <summary>
    /// The MFC module state: a zeroed block that lives as long as the process (offset 12 holds the
    /// resource instance handle).
    /// </summary>
    internal static unsafe byte* AfxGetModuleState()
    {
        if (moduleState == null)
        {
            moduleState = (byte*)Module1.@new(64u);
        }
        return moduleState;
    }

    /// <summary>
    /// The ATL string manager; the stand-in's strings need no manager state.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* AfxGetStringManager()
    {
        return (ATL.IAtlStringMgr*)Module1.AfxGetModuleState();
    }

    internal static void AfxThrowInvalidArgException()
    {
        throw new ArgumentException();
    }

    internal static void AfxThrowMemoryException()
    {
        throw new OutOfMemoryException();
    }

    internal static void AfxThrowOleException(int hr)
    {
        throw new COMException(null, hr);
    }

    /// <summary>
    /// A BSTR: a 4-byte byte count before the text and a wide terminator after it.
    /// </summary>
    internal static unsafe char* SysAllocStringByteLen(int source, uint byteCount)
    {
        byte* block = (byte*)Module1.@new(byteCount + 6u);
        *(uint*)block = byteCount;
        for (uint i = 0; source != 0 && i < byteCount; i++)
        {
            block[4 + i] = ((byte*)source)[i];
        }
        return (char*)(block + 4);
    }

    internal static unsafe uint SysStringByteLen(uint bstr)
    {
        return bstr == 0u ? 0u : *(uint*)(bstr - 4u);
    }

    /// <summary>
    /// Copies a VARIANT; a BSTR (type 8) gets a copy of its own.
    /// </summary>
    internal static unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source)
    {
        for (int i = 0; i < 4; i++)
        {
            ((int*)destination)[i] = ((int*)source)[i];
        }
        uint bstr = (uint)((int*)source)[2];
        if (*(short*)source == 8 && bstr != 0u)
        {
            ((int*)destination)[2] = (int)Module1.SysAllocStringByteLen((int)bstr, Module1.SysStringByteLen(bstr));
        }
        return 0;
    }

    /// <summary>
    /// Copies the text and its terminator into count characters. A text that does not fit is not
    /// copied in part: the destination becomes empty and an error is raised.
    /// </summary>
    internal static unsafe int wcscpy_s(char* destination, uint count, char* source)
    {
        uint length = 0;
        while (source[length] != '\0')
        {
            length++;
        }
        if (length >= count)
        {
            destination[0] = '\0';
            throw new ArgumentException("the text of " + length + " characters does not fit in " + count + " with its terminator");
        }
        for (uint i = 0; i <= length; i++)
        {
            destination[i] = source[i];
        }
        return 0;
    }

    internal static unsafe void operator_delete_array(void* block)
    {
        Module1.delete(block);
    }

    /// <summary>
    /// A polynomial in x with the three coefficients.
    /// </summary>
    internal static double EvaluateCalibration(double x, double a, double b, double c)
    {
        return a + (b + c * x) * x;
    }

    // The stand-in keeps no iterator debugging, critical-section or exception-pointer state.
    internal static unsafe void OrphanAll(std._Container_base0* container)
    {
    }

    internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section)
    {
    }

    internal static unsafe void Exception_Destroy(std.exception* e)
    {
    }

    internal static unsafe void __ExceptionPtrCopy(void* destination, void* source)
    {
        *(int*)destination = *(int*)source;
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
