// Stand-in for the missing native engine: the table that ties a native block to the managed object
// that holds its state. A block that the managed code only hands back to natives carries, in its
// first int, an id into this table (DESIGN rule 2); strings go out as UTF-16 buffers in the native heap.
using System;
using System.Collections.Generic;

internal static class NativeObjects
{
    private static readonly object tableLock = new object();
    private static readonly Dictionary<int, object> table = new Dictionary<int, object>();
    private static int nextId = 1;
    private static readonly Queue<IntPtr> recentStrings = new Queue<IntPtr>();
    private const int KeptStrings = 4096;

    /// <summary>
    /// Ties the block to the state object (a placement constructor: the block is the caller's).
    /// </summary>
    internal static unsafe void Attach(void* block, object state)
    {
        lock (tableLock)
        {
            int id = nextId++;
            table[id] = state;
            *(int*)block = id;
        }
    }

    /// <summary>
    /// Allocates a block of the given size from the native heap and ties it to the state object.
    /// </summary>
    internal static unsafe void* New(object state, uint size)
    {
        void* block = Module1.@new(Math.Max(size, 4u));
        Attach(block, state);
        return block;
    }

    /// <summary>
    /// The state object of a block, or null for a null block or one that was never tied.
    /// </summary>
    internal static unsafe T Get<T>(void* block) where T : class
    {
        if (block == null)
        {
            return null;
        }
        lock (tableLock)
        {
            object state;
            return table.TryGetValue(*(int*)block, out state) ? state as T : null;
        }
    }

    /// <summary>
    /// Unties the block (a destructor); the memory itself is freed by delete.
    /// </summary>
    internal static unsafe void Detach(void* block)
    {
        if (block == null)
        {
            return;
        }
        lock (tableLock)
        {
            table.Remove(*(int*)block);
            *(int*)block = 0;
        }
    }

    /// <summary>
    /// Unties the block and frees it (a destructor and delete).
    /// </summary>
    internal static unsafe void Free(void* block)
    {
        Detach(block);
        Module1.delete(block);
    }

    /// <summary>
    /// A UTF-16, zero-terminated copy of the text (null gives "") in the native heap; the caller
    /// frees it with delete.
    /// </summary>
    internal static unsafe char* Copy(string text)
    {
        text = text ?? string.Empty;
        char* buffer = (char*)Module1.@new((uint)(text.Length + 1) * 2u);
        for (int i = 0; i < text.Length; i++)
        {
            buffer[i] = text[i];
        }
        return buffer;
    }

    /// <summary>
    /// A copy of the text as Copy makes it, for natives that return char*. Callers copy it at once;
    /// the last few thousand buffers stay valid, older ones are freed.
    /// </summary>
    internal static unsafe char* Chars(string text)
    {
        char* buffer = Copy(text);
        lock (tableLock)
        {
            recentStrings.Enqueue((IntPtr)buffer);
            if (recentStrings.Count > KeptStrings)
            {
                Module1.delete((void*)recentStrings.Dequeue());
            }
        }
        return buffer;
    }

    /// <summary>
    /// The text of a UTF-16, zero-terminated buffer handed in by the managed code; null gives "".
    /// </summary>
    internal static unsafe string Text(char* text)
    {
        return text == null ? string.Empty : new string(text);
    }
}
