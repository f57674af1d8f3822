// Stand-in for the missing native engine: its heap (operator new, new[] and delete).
// The managed code keeps native pointers in 32-bit ints, so every block comes from one region below
// 2 GiB that is mapped once with mmap at a low fixed hint (MAP_FIXED_NOREPLACE). Blocks are zeroed,
// carry their size class in an 8-byte header and go back to a free list of that class on delete.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    private const int PROT_READ_WRITE = 3;
    private const int MAP_PRIVATE_ANONYMOUS_NORESERVE = 0x02 | 0x20 | 0x4000;
    private const int MAP_FIXED_NOREPLACE = 0x100000;
    private static long heapSize;

    [DllImport("libc", EntryPoint = "mmap", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    private static readonly object heapLock = new object();
    private static long heapBase;
    private static long heapTop;
    private static readonly long[] freeLists = new long[40];

    private static void MapHeap()
    {
        // The runtime keeps blocks of its own in this range, so the largest free window is taken.
        for (long size = 0x3F000000L; size >= 0x08000000L; size /= 2)
        {
            for (long hint = 0x00400000L; hint + size <= 0x7F000000L; hint += 0x01000000L)
            {
                IntPtr p = mmap((IntPtr)hint, (UIntPtr)(ulong)size, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS_NORESERVE | MAP_FIXED_NOREPLACE, -1, IntPtr.Zero);
                if ((long)p == hint)
                {
                    heapBase = heapTop = hint;
                    heapSize = size;
                    return;
                }
            }
        }
        throw new OutOfMemoryException("no address range below 2 GiB for the native heap");
    }

    internal static unsafe void* @new(uint size)
    {
        int cls = 4;
        while ((1L << cls) < (long)size + 8)
        {
            cls++;
        }
        long block;
        lock (heapLock)
        {
            if (heapBase == 0)
            {
                MapHeap();
            }
            block = freeLists[cls];
            if (block != 0)
            {
                freeLists[cls] = *(long*)(block + 8);
            }
            else
            {
                if (heapTop + (1L << cls) > heapBase + heapSize)
                {
                    throw new OutOfMemoryException("native heap exhausted");
                }
                block = heapTop;
                heapTop += 1L << cls;
            }
        }
        for (long* q = (long*)block, end = (long*)(block + (1L << cls)); q < end; q++)
        {
            *q = 0;
        }
        *(long*)block = cls;
        return (void*)(block + 8);
    }

    internal static unsafe void delete(void* p)
    {
        if (p == null)
        {
            return;
        }
        long block = (long)p - 8;
        lock (heapLock)
        {
            int cls = (int)*(long*)block;
            *(long*)(block + 8) = freeLists[cls];
            freeLists[cls] = block;
        }
    }

    internal static unsafe void delete(uint p)
    {
        Module1.delete((void*)p);
    }
}
