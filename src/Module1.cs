/*
 * Helpers that act as member functions for native structures: each takes the object as a raw
 * pointer and reads or writes fields at fixed byte offsets, in a 32-bit layout where pointers are
 * 4-byte ints. Ownership is moved by reading a value before clearing its source, and objects are
 * torn down by destroying and then optionally freeing. CRawDataFile is handled as a CDataObj
 * followed by extra fields, so its Assign reuses CopyFrom. Its three range methods clamp caller
 * values against limits from the run header of the attached virtual device. CmassRanges and
 * CparentMassList keep fixed double arrays followed by a count, and each has copy and compare
 * routines.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Turns a failing HRESULT into an exception: the single code -2147024882 goes to the
    /// memory-exception helper, and every other value goes to the OLE-exception helper with hr
    /// passed through. Callers in this file pass either a failed call's hr or that fixed code.
    /// </summary>
    internal static void ThrowLastCOMError(int hr)
    {
        if (hr == -2147024882)
        {
            Module1.AfxThrowMemoryException();
        }
        Module1.AfxThrowOleException(hr);
    }

    /// <summary>
    /// Passes the wrapper pointer straight to DeleteCriticalSection, so the critical section must
    /// sit at offset 0 of the wrapper. The result is 0 whatever happens.
    /// </summary>
    internal static unsafe int CComCriticalSection_Term(ATL.CComCriticalSection* pThis)
    {
        Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)pThis);
        return 0;
    }

    /// <summary>
    /// Replaces the string pointer held in the first word of pThis with a new allocation made from
    /// src, or with null when src holds none. The destination is overwritten before the check, so
    /// when allocation yields null for a non-empty source, pThis already holds null when the memory
    /// code is thrown.
    /// </summary>
    internal static unsafe ATL.CComBSTR* Assign(ATL.CComBSTR* pThis, ATL.CComBSTR* src)
    {
        char* bstr;
        uint len = (uint)(*(int*)src);
        if (len == 0u)
        {
            bstr = null;
        }
        else if (len != 0u)
        {
            bstr = Module1.SysAllocStringByteLen(*(int*)src, Module1.SysStringByteLen(len));
        }
        else
        {
            bstr = Module1.SysAllocStringByteLen(0, 0u);
        }
        *(int*)pThis = (int)bstr;
        if (*(int*)src != 0 && (IntPtr)(void*)bstr == default(IntPtr))
        {
            Module1.ThrowLastCOMError(-2147024882);
        }
        return pThis;
    }

    /// <summary>
    /// The caller owns the returned allocation. A wrapper with no string gives null, and the
    /// wrapper's own pointer is left as it was.
    /// </summary>
    internal static unsafe char* CopyBSTR(ATL.CComBSTR* pThis)
    {
        uint len = (uint)(*(int*)pThis);
        if (len == 0u)
        {
            return null;
        }
        if (len != 0u)
        {
            return Module1.SysAllocStringByteLen(*(int*)pThis, Module1.SysStringByteLen(len));
        }
        return Module1.SysAllocStringByteLen(0, 0u);
    }

    /// <summary>
    /// Empty means only that the held pointer is null; a non-null pointer counts as not empty
    /// whatever it points to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(ATL.CComBSTR* pThis)
    {
        return (byte)((*(int*)pThis == 0) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// The type tag is set to 0 first, so VariantCopy treats the destination as empty and has
    /// nothing to release. On failure the variant is given type 10, and the failing hr is stored in
    /// its value slot at offset 8 before the throw, so the object records why the copy failed.
    /// </summary>
    internal static unsafe ATL.CComVariant* Assign(ATL.CComVariant* pThis, ATL.CComVariant* varSrc)
    {
        *(short*)pThis = 0;
        int hr = Module1.VariantCopy((tagVARIANT*)pThis, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            *(short*)pThis = 10;
            *(int*)((byte*)pThis + 8) = hr;
            Module1.ThrowLastCOMError(hr);
        }
        return pThis;
    }

    /// <summary>
    /// VariantCopy's first argument is the destination, so this copies pSrc into the wrapper. It
    /// returns hr to the caller and neither marks the variant nor throws.
    /// </summary>
    internal static unsafe int CopyTo(ATL.CComVariant* pThis, tagVARIANT* pSrc)
    {
        return Module1.VariantCopy((tagVARIANT*)pThis, pSrc);
    }

    /// <summary>
    /// Uses the same failure handling as Assign but does not clear the type tag first, so
    /// VariantCopy releases whatever the wrapper already holds before copying.
    /// </summary>
    internal static unsafe void InternalCopy(ATL.CComVariant* pThis, tagVARIANT* pSrc)
    {
        int hr = Module1.VariantCopy((tagVARIANT*)pThis, pSrc);
        if (hr < 0)
        {
            *(short*)pThis = 10;
            *(int*)((byte*)pThis + 8) = hr;
            Module1.ThrowLastCOMError(hr);
        }
    }

    /// <summary>
    /// Copies the single 64-bit span value as it is, with no checks.
    /// </summary>
    internal static unsafe ATL.CFileTimeSpan* Assign(ATL.CFileTimeSpan* pThis, ATL.CFileTimeSpan* span)
    {
        *(long*)pThis = *(long*)span;
        return pThis;
    }

    /// <summary>
    /// The element count is at offset 8 and the element pointer at offset 4. Every accessor below
    /// depends on this layout.
    /// </summary>
    internal static unsafe int GetSize(CStringArray* pThis)
    {
        return *(int*)((byte*)pThis + 8);
    }

    /// <summary>
    /// Empties the array by asking SetSize for zero elements.
    /// </summary>
    internal static unsafe void RemoveAll(CStringArray* pThis)
    {
        Module1.CStringArray_SetSize(pThis, 0, -1);
    }

    /// <summary>
    /// Checks nIndex against the count, then indexes the element array with 4-byte slots and
    /// returns a pointer into the array, not a copy. Example: data at 0x1000 and nIndex 3 give
    /// 0x100C. A negative or too-large index goes to the invalid-argument helper instead, and the
    /// null return comes after that call.
    /// </summary>
    internal static unsafe ATL.CString* GetAt(CStringArray* pThis, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)pThis + 8))
        {
            return (ATL.CString*)(nIndex * 4 + *(int*)((byte*)pThis + 4));
        }
        Module1.AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Uses the same bounds rule as GetAt. In range, the element is assigned through
    /// CString_Assign, so the string's own assignment logic runs rather than the slot being
    /// overwritten.
    /// </summary>
    internal static unsafe void SetAt(CStringArray* pThis, int nIndex, ATL.CString* newElement)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)pThis + 8))
        {
            Module1.CString_Assign((ATL.CString*)(nIndex * 4 + *(int*)((byte*)pThis + 4)), newElement);
        }
        else
        {
            Module1.AfxThrowInvalidArgException();
        }
    }

    /// <summary>
    /// Uses the same check and address arithmetic as GetAt. The caller can change the element in
    /// place through the returned pointer.
    /// </summary>
    internal static unsafe ATL.CString* ElementAt(CStringArray* pThis, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)pThis + 8))
        {
            return (ATL.CString*)(nIndex * 4 + *(int*)((byte*)pThis + 4));
        }
        Module1.AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Appends by growing at the index equal to the current count. With 3 elements the new one is
    /// stored at index 3 and 3 is returned.
    /// </summary>
    internal static unsafe int Add(CStringArray* pThis, char* newElement)
    {
        int nIndex = *(int*)((byte*)pThis + 8);
        Module1.CStringArray_SetAtGrow(pThis, nIndex, newElement);
        return nIndex;
    }

    /// <summary>
    /// Same as the char* overload, but takes an existing CString.
    /// </summary>
    internal static unsafe int Add(CStringArray* pThis, ATL.CString* newElement)
    {
        int nIndex = *(int*)((byte*)pThis + 8);
        Module1.CStringArray_SetAtGrow(pThis, nIndex, newElement);
        return nIndex;
    }

    /// <summary>
    /// Repeats the GetAt bounds check and slot arithmetic.
    /// </summary>
    internal static unsafe ATL.CString* ItemAt(CStringArray* pThis, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)pThis + 8))
        {
            return (ATL.CString*)(nIndex * 4 + *(int*)((byte*)pThis + 4));
        }
        Module1.AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe ATL.CString* GetAtConst(CStringArray* pThis, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)pThis + 8))
        {
            return (ATL.CString*)(nIndex * 4 + *(int*)((byte*)pThis + 4));
        }
        Module1.AfxThrowInvalidArgException();
        return null;
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Only empties the string at offset 20 of the destination; arSrc is not read.
    /// </summary>
    internal static unsafe CArchive* Assign(CArchive* pThis, CArchive* arSrc)
    {
        Module1.CString_Empty((ATL.CString*)((byte*)pThis + 20));
        return pThis;
    }

    /// <summary>
    /// Returns the destination unchanged; dcSrc is never read.
    /// </summary>
    internal static unsafe CDumpContext* Assign(CDumpContext* pThis, CDumpContext* dcSrc)
    {
        return pThis;
    }

    /// <summary>
    /// Moves the handle: it is read from h, h's slot is zeroed, and only then is it stored in
    /// pThis, so afterwards only the destination holds it. Reading before zeroing means
    /// self-assignment keeps the handle instead of losing it.
    /// </summary>
    internal static unsafe ATL.CHandle* Assign(ATL.CHandle* pThis, ATL.CHandle* h)
    {
        void* handle = *(void**)h;
        *(int*)h = 0;
        *(int*)pThis = (int)handle;
        return pThis;
    }

    /// <summary>
    /// Stores h over the current value; no call is made on the previous handle.
    /// </summary>
    internal static unsafe void Attach(ATL.CHandle* pThis, void* h)
    {
        *(int*)pThis = (int)h;
    }

    /// <summary>
    /// Returns the held handle and zeroes the slot, so the caller now owns the handle.
    /// </summary>
    internal static unsafe void* Detach(ATL.CHandle* pThis)
    {
        int h = *(int*)pThis;
        *(int*)pThis = 0;
        return (void*)h;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactories_Destroy(ATL.CAtlReleaseManagedClassFactories* pThis)
    {
        return pThis;
    }

    /// <summary>
    /// Registers AtExitHandler1 with _atexit_m so that it runs at shutdown. The numbered variants
    /// below do the same for their own handlers.
    /// </summary>
    internal static unsafe void RegisterAtExit1()
    {
        Module1._atexit_m((delegate*<void>)(&Module1.AtExitHandler1));
    }

    /// <summary>
    /// Moves the key the same way as the handle assignment, and also zeroes offsets 4 and 8 in both
    /// objects. The key is read before its source is cleared, so assigning an object to itself
    /// leaves it holding the key, with offsets 4 and 8 zeroed.
    /// </summary>
    internal static unsafe ATL.CRegKey* Assign(ATL.CRegKey* pThis, ATL.CRegKey* key)
    {
        void* value = *(void**)key;
        *(int*)key = 0;
        *(int*)((byte*)key + 4) = 0;
        *(int*)((byte*)key + 8) = 0;
        *(int*)pThis = (int)value;
        *(int*)((byte*)pThis + 4) = 0;
        *(int*)((byte*)pThis + 8) = 0;
        return pThis;
    }

    /// <summary>
    /// Returns the key and zeroes all three words, which leaves the wrapper empty.
    /// </summary>
    internal static unsafe HKEY__* Detach(ATL.CRegKey* pThis)
    {
        int h = *(int*)pThis;
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = 0;
        *(int*)((byte*)pThis + 8) = 0;
        return (HKEY__*)h;
    }

    /// <summary>
    /// Overwrites the key and zeroes offsets 4 and 8; no call is made on the previous key.
    /// </summary>
    internal static unsafe void Attach(ATL.CRegKey* pThis, HKEY__* hKey)
    {
        *(int*)pThis = (int)hKey;
        *(int*)((byte*)pThis + 4) = 0;
        *(int*)((byte*)pThis + 8) = 0;
    }

    /// <summary>
    /// Writes the instance handle into offset 12 of the module state that AfxGetModuleState
    /// returns, so only that state changes.
    /// </summary>
    internal static unsafe void AfxSetResourceHandle(HINSTANCE__* hInstResource)
    {
        *(int*)((byte*)Module1.AfxGetModuleState() + 12) = (int)hInstResource;
    }

    /// <summary>
    /// Hands the copy to __ExceptionPtrCopy and returns the destination so that assignments can be
    /// chained.
    /// </summary>
    internal static unsafe std._Exception_ptr* Assign(std._Exception_ptr* pThis, std._Exception_ptr* _Rhs)
    {
        Module1.__ExceptionPtrCopy((void*)pThis, (void*)_Rhs);
        return pThis;
    }

    /// <summary>
    /// Copies the parent's first word into the iterator. A null parent leaves the iterator
    /// unchanged rather than clearing it.
    /// </summary>
    internal static unsafe void Adopt(std._Iterator_base12* pThis, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(int*)pThis = *(int*)_Parent;
        }
    }

    internal static unsafe std.allocator* Assign(std.allocator* pThis, std.allocator* h)
    {
        return pThis;
    }

    internal static void PadRightTrunc(string value, int maxWidth)
    {
        if (maxWidth != 0 && value.Length > maxWidth)
        {
            string _ = "".PadRight(maxWidth, '#');
        }
    }

    /// <summary>
    /// Runs the destructor, then frees the storage only when bit 0 of __flags is set. Flags 1
    /// destroy and free; flags 0 or 2 destroy in place and leave the storage with the caller. The
    /// pointer is returned in both cases, so after a free it must not be dereferenced.
    /// </summary>
    internal static unsafe void* scalar_deleting_destructor(CScanEvent* pThis, uint __flags)
    {
        Module1.CScanEvent_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    /// <summary>
    /// Each deleting destructor from here down follows the same destroy-then-free-on-bit-0 pattern
    /// for its own type.
    /// </summary>
    internal static unsafe void* scalar_deleting_destructor(CMSScanEvents* pThis, uint __flags)
    {
        Module1.CMSScanEvents_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CInstID* pThis, uint __flags)
    {
        Module1.CInstID_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CGenericDataItem* pThis, uint __flags)
    {
        Module1.CGenericDataItem_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CGenericDataHeader* pThis, uint __flags)
    {
        Module1.CGenericDataHeader_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CRunHeader* pThis, uint __flags)
    {
        Module1.CRunHeader_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CErrorLogItem* pThis, uint __flags)
    {
        Module1.CErrorLogItem_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CRawfileInfo* pThis, uint __flags)
    {
        Module1.CRawfileInfo_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CRawfile* pThis, uint __flags)
    {
        Module1.CRawfile_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe void* scalar_deleting_destructor(CRawChro* pThis, uint __flags)
    {
        Module1.CRawChro_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    /// <summary>
    /// Compares str1 with str2's raw characters through CString_Compare. Equal means a result of 0,
    /// so the outcome follows that function's comparison rules.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqual(ATL.CString* str1, ATL.CString* str2)
    {
        return (byte)((Module1.CString_Compare(str1, Module1.CSimpleString_GetString((ATL.CSimpleString*)str2)) == 0) ? 1u : 0u) != 0;
    }

    internal static unsafe void* scalar_deleting_destructor(CFilter* pThis, uint __flags)
    {
        Module1.CFilter_Destroy(pThis);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)pThis);
        }
        return (void*)pThis;
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManager()
    {
        return Module1.AfxGetStringManager();
    }

    /// <summary>
    /// Reduces the read result to exactly 1 or 0, so any nonzero success value becomes 1.
    /// </summary>
    internal static unsafe int ReadFromStream(CFMFile* pThis, IStream* pStream)
    {
        return ((Module1.CFMObject_Read((CFMObject*)pThis, pStream) != 0) ? 1 : 0);
    }

    internal static unsafe int ReadFromStream(CFMFile* pThis, void* h)
    {
        return ((Module1.CFMObject_Read((CFMObject*)pThis, h) != 0) ? 1 : 0);
    }

    /// <summary>
    /// The order matters: 4 bytes are skipped and discarded, and then the int is read from the new
    /// position.
    /// </summary>
    internal static unsafe int SkipAndRead(CFMFile* pThis)
    {
        Module1.CFMObject_Skip((CFMObject*)pThis, 4u);
        return Module1.CFMObject_ReadInt((CFMObject*)pThis);
    }

    internal static unsafe void RegisterAtExit2()
    {
        Module1._atexit_m((delegate*<void>)(&Module1.AtExitHandler2));
    }

    /// <summary>
    /// Reads the trace type at offset 16. The CDataObj constructors set it to 0, and SetTraceCBType
    /// writes it.
    /// </summary>
    internal static unsafe VirtualDeviceType GetTraceCBType(CDataObj* pThis)
    {
        return (VirtualDeviceType)(*(int*)((byte*)pThis + 16));
    }

    /// <summary>
    /// Returns the raw file pointer at offset 104, the field SetRawFile writes.
    /// </summary>
    internal static unsafe CRawfile* GetRawFile(CspecList* pThis)
    {
        return (CRawfile*)(*(int*)((byte*)pThis + 104));
    }

    /// <summary>
    /// Returns the count at offset 44, which Initialize sets to 0.
    /// </summary>
    internal static unsafe int GetSize(CspecList* pThis)
    {
        return *(int*)((byte*)pThis + 44);
    }

    /// <summary>
    /// Returns the index array at offset 52; FreeSpecList releases it with array delete.
    /// </summary>
    internal static unsafe _fi_scan_index* GetIndex(CspecList* pThis)
    {
        return (_fi_scan_index*)(*(int*)((byte*)pThis + 52));
    }

    /// <summary>
    /// Returns null when no raw file is attached. Otherwise it asks the raw file for its MS device,
    /// passing VirtualDeviceType.NoDevice as the device argument.
    /// </summary>
    internal static unsafe CVirtualMS* GetVirtualMS(CspecList* pThis)
    {
        int rf = *(int*)((byte*)pThis + 104);
        if (rf == 0)
        {
            return null;
        }
        return Module1.CRawfile_GetVirtualMS((CRawfile*)rf, VirtualDeviceType.NoDevice);
    }

    /// <summary>
    /// A null argument is ignored, so this method cannot clear a raw file once one is set.
    /// </summary>
    internal static unsafe void SetRawFile(CspecList* pThis, CRawfile* pRawFile)
    {
        if (pRawFile != null)
        {
            *(int*)((byte*)pThis + 104) = (int)pRawFile;
        }
    }

    internal static unsafe CRawScan* GetScans(CspecListAverager* pThis)
    {
        return (CRawScan*)(*(int*)((byte*)pThis + 24));
    }

    /// <summary>
    /// Returns 0 when no scan object is attached, instead of calling through a null pointer.
    /// </summary>
    internal static unsafe int GetScanStart(CspecListAverager* pThis, int nSegment)
    {
        CRawScan* scans = (CRawScan*)(*(int*)((byte*)pThis + 24));
        if (scans != null)
        {
            return Module1.CRawScan_GetScanStart(scans, nSegment);
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 segments when there are no scans, so loops over the segments run zero times.
    /// </summary>
    internal static unsafe int GetNSegments(CspecListAverager* pThis)
    {
        CRawScan* scans = (CRawScan*)(*(int*)((byte*)pThis + 24));
        if (scans != null)
        {
            return Module1.CRawScan_GetNSegments(scans);
        }
        return 0;
    }

    /// <summary>
    /// Frees the buffer at offset 28 and zeroes both it and the word at 32, so a second call finds
    /// null and does nothing.
    /// </summary>
    internal static unsafe void FreeData(CspecListAverager* pThis)
    {
        void* data = (void*)(*(int*)((byte*)pThis + 28));
        if ((IntPtr)data != default(IntPtr))
        {
            Module1.delete(data);
            *(int*)((byte*)pThis + 28) = 0;
            *(int*)((byte*)pThis + 32) = 0;
        }
    }

    internal static unsafe void RegisterAtExit3()
    {
        Module1._atexit_m((delegate*<void>)(&Module1.AtExitHandler3));
    }

    internal static unsafe CRawfile* GetRawFileConst(CspecList* pThis)
    {
        return (CRawfile*)(*(int*)((byte*)pThis + 104));
    }

    /// <summary>
    /// True when the device type at offset 108, which Initialize sets to 0, equals t. NoMatch below
    /// is its exact negation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMatch(CspecList* pThis, VirtualDeviceType t)
    {
        return (byte)((*(int*)((byte*)pThis + 108) == (int)t) ? 1u : 0u) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NoMatch(CspecList* pThis, VirtualDeviceType t)
    {
        return (byte)((*(int*)((byte*)pThis + 108) == (int)t) ? 0 : 1) != 0;
    }

    /// <summary>
    /// Start masses use bytes 0-79 and end masses bytes 80-159, ten doubles each, with the segment
    /// count at 160 and a flag at 164. This constructor zeroes only the count and the flag; the
    /// readers below touch only the first count entries of each array.
    /// </summary>
    internal static unsafe CmassRanges* CmassRanges(CmassRanges* pThis)
    {
        *(int*)((byte*)pThis + 160) = 0;
        *(int*)((byte*)pThis + 164) = 0;
        return pThis;
    }

    /// <summary>
    /// Sets the flag to 1 and takes the count from the scan's segment count. One pointer then fills
    /// a start/end pair per segment: segment 2 writes its start at byte 16 and its end at byte 96.
    /// </summary>
    internal static unsafe CmassRanges* CmassRanges(CmassRanges* pThis, CRawScan* scan)
    {
        *(int*)((byte*)pThis + 164) = 1;
        *(int*)((byte*)pThis + 160) = Module1.CRawScan_GetNSegments(scan);
        int segment = 0;
        if (0 < *(int*)((byte*)pThis + 160))
        {
            CmassRanges* range = pThis;
            do
            {
                // One pointer serves both arrays: the pair for a segment is at range and range+80.
                Module1.CRawScan_GetSegmentMassRange(scan, (double*)range, (double*)((byte*)range + 80), segment);
                segment = segment + 1;
                range = (CmassRanges*)((byte*)range + 8);
            } while (segment < *(int*)((byte*)pThis + 160));
        }
        return pThis;
    }

    /// <summary>
    /// Copies the count and the flag, then for each segment i copies start i and end i. endMass
    /// walks this object's end array, and the start slot is reached by stepping back 80 bytes.
    /// Self-assignment writes each value onto itself.
    /// </summary>
    internal static unsafe void Assign(CmassRanges* pThis, CmassRanges* rRng)
    {
        *(int*)((byte*)pThis + 160) = *(int*)((byte*)rRng + 160);
        *(int*)((byte*)pThis + 164) = *(int*)((byte*)rRng + 164);
        int segment = 0;
        if (0 < *(int*)((byte*)pThis + 160))
        {
            CmassRanges* endMass = (CmassRanges*)((byte*)pThis + 80);
            // toSource is the byte distance from this object to the source. Adding it to an address
            // inside this object reaches the same field in the source, here the end mass at the
            // same index.
            int toSource = (int)((byte*)rRng - (byte*)pThis);
            do
            {
                *(double*)((byte*)endMass - 80) = *(double*)(segment * 8 + (byte*)rRng);
                *(double*)endMass = *(double*)(toSource + (byte*)endMass);
                ++segment;
                endMass = (CmassRanges*)((byte*)endMass + 8);
            } while (segment < *(int*)((byte*)pThis + 160));
        }
    }

    /// <summary>
    /// Equal means the same count and, for every segment, start and end masses that are exactly
    /// equal under ==, with no tolerance. The flag at 164 and any slots past the count are ignored.
    /// Example: with count 2, starts {100,200} on both sides and ends {150,250} against {150,251},
    /// the end pass stops with matched 1, so the result is 0. With count 0 both passes are skipped
    /// and the result is 1.
    /// </summary>
    internal static unsafe int IsEqual(CmassRanges* pThis, CmassRanges* rRng)
    {
        int count = *(int*)((byte*)pThis + 160);
        if (count != *(int*)((byte*)rRng + 160))
        {
            return 0;
        }
        int matched = 0;
        if (0 < count)
        {
            CmassRanges* startMass = rRng;
            int toThis = (int)((byte*)pThis - (byte*)rRng);
            while (*(double*)(toThis + (byte*)startMass) == *(double*)startMass)
            {
                matched = matched + 1;
                startMass = (CmassRanges*)((byte*)startMass + 8);
                if (matched >= count)
                {
                    break;
                }
            }
        }
        // Any start mismatch ends the loop early with matched < count, so the end masses are not
        // examined.
        if (matched < count)
        {
            return 0;
        }
        // The second pass walks the end masses, with matched restarted at zero.
        matched = 0;
        int endCount = count;
        if (0 < endCount)
        {
            CmassRanges* endMass = (CmassRanges*)((byte*)rRng + 80);
            int endToThis = (int)((byte*)pThis - (byte*)rRng);
            while (*(double*)((byte*)endMass + endToThis) == *(double*)endMass)
            {
                matched = matched + 1;
                endMass = (CmassRanges*)((byte*)endMass + 8);
                if (matched >= endCount)
                {
                    break;
                }
            }
        }
        return matched < count ? 0 : 1;
    }

    internal static unsafe int NotEqual(CmassRanges* pThis, CmassRanges* rRng)
    {
        return Module1.IsEqual(pThis, rRng) == 0 ? 1 : 0;
    }

    /// <summary>
    /// Masses use bytes 0-79 (ten doubles), the count is at 80, a flag at 84, and a precision
    /// estimate at 88 that defaults to 0.5.
    /// </summary>
    internal static unsafe CparentMassList* CparentMassList(CparentMassList* pThis)
    {
        *(int*)((byte*)pThis + 80) = 0;
        *(int*)((byte*)pThis + 84) = 0;
        *(double*)((byte*)pThis + 88) = 0.5;
        return pThis;
    }

    /// <summary>
    /// Sets the flag to 1, takes the count and the precision from the filter, then fetches the
    /// masses from the filter one index at a time.
    /// </summary>
    internal static unsafe CparentMassList* CparentMassList(CparentMassList* pThis, CFilter* filter)
    {
        *(int*)((byte*)pThis + 84) = 1;
        *(int*)((byte*)pThis + 80) = Module1.FilterInterface_GetMassListRangeCount(filter);
        *(double*)((byte*)pThis + 88) = Module1.FilterInterface_GetMassPrecisionEstimate(filter);
        int index = 0;
        if (0 < *(int*)((byte*)pThis + 80))
        {
            do
            {
                *(double*)(index * 8 + (byte*)pThis) = Module1.FilterInterface_GetMassList(filter, index);
                index = index + 1;
            } while (index < *(int*)((byte*)pThis + 80));
        }
        return pThis;
    }

    /// <summary>
    /// Copies the count, the flag and the first count masses. The precision at 88 keeps the
    /// destination's own value.
    /// </summary>
    internal static unsafe void Assign(CparentMassList* pThis, CparentMassList* rPML)
    {
        *(int*)((byte*)pThis + 80) = *(int*)((byte*)rPML + 80);
        *(int*)((byte*)pThis + 84) = *(int*)((byte*)rPML + 84);
        int index = 0;
        if (0 < *(int*)((byte*)pThis + 80))
        {
            CparentMassList* mass = pThis;
            int toSource = (int)((byte*)rPML - (byte*)pThis);
            do
            {
                *(double*)mass = *(double*)(toSource + (byte*)mass);
                index = index + 1;
                mass = (CparentMassList*)((byte*)mass + 8);
            } while (index < *(int*)((byte*)pThis + 80));
        }
    }

    /// <summary>
    /// Two masses match when their absolute difference is below ma_epsilon, a tolerance that the
    /// exact mass-range comparison does not use. Precision and flag are not compared. The counts
    /// must be equal, and two zero counts compare equal. The loop stops at the first mass outside
    /// the tolerance, which leaves matched below count and gives 0.
    /// </summary>
    internal static unsafe int IsEqual(CparentMassList* pThis, CparentMassList* rPML)
    {
        int count = *(int*)((byte*)pThis + 80);
        if (count != *(int*)((byte*)rPML + 80))
        {
            return 0;
        }
        int matched = 0;
        int compareCount = count;
        if (0 < compareCount)
        {
            CparentMassList* mass = rPML;
            int toThis = (int)((byte*)pThis - (byte*)rPML);
            while (Math.Abs(*(double*)(toThis + (byte*)mass) - *(double*)mass) < ma_epsilon)
            {
                matched = matched + 1;
                mass = (CparentMassList*)((byte*)mass + 8);
                if (matched >= compareCount)
                {
                    break;
                }
            }
        }
        return matched >= count ? 1 : 0;
    }

    internal static unsafe int NotEqual(CparentMassList* pThis, CparentMassList* rPML)
    {
        return Module1.IsEqual(pThis, rPML) == 0 ? 1 : 0;
    }

    /// <summary>
    /// The layout used throughout: byte 4 records whether SetSegment was called, 8 holds the
    /// segment (default 1), 12 the raw file pointer, 16 the trace type (default 0) and 20 the trace
    /// index (default -1).
    /// </summary>
    internal static unsafe void CDataObj(CDataObj* pThis)
    {
        *(int*)((byte*)pThis + 12) = 0;
        *(int*)((byte*)pThis + 16) = 0;
        *(int*)((byte*)pThis + 20) = -1;
        *(int*)((byte*)pThis + 8) = 1;
        *(sbyte*)((byte*)pThis + 4) = 0;
    }

    internal static unsafe CDataObj* Assign(CDataObj* pThis, CDataObj* r)
    {
        Module1.CopyFrom(pThis, r);
        return pThis;
    }

    /// <summary>
    /// A null source gives the same defaults as the parameterless constructor; otherwise the fields
    /// come through CopyFrom.
    /// </summary>
    internal static unsafe CDataObj* CDataObj(CDataObj* pThis, CDataObj* p)
    {
        if (p != null)
        {
            Module1.CopyFrom(pThis, p);
        }
        else
        {
            *(int*)((byte*)pThis + 12) = 0;
            *(int*)((byte*)pThis + 16) = 0;
            *(int*)((byte*)pThis + 20) = -1;
            *(int*)((byte*)pThis + 8) = 1;
            *(sbyte*)((byte*)pThis + 4) = 0;
        }
        return pThis;
    }

    /// <summary>
    /// The file, type and index are copied unconditionally. The segment is copied only if the
    /// source's flag is set and the raw file just copied into this object finds a device of that
    /// type at that segment (a result above -1); otherwise the destination keeps its own segment.
    /// The flag byte is copied last in every case. Example: r has flag 1 and segment 3 but no such
    /// device, so the segment stays and the flag becomes 1.
    /// </summary>
    internal static unsafe CDataObj* CopyFrom(CDataObj* pThis, CDataObj* r)
    {
        *(int*)((byte*)pThis + 12) = *(int*)((byte*)r + 12);
        *(int*)((byte*)pThis + 16) = *(int*)((byte*)r + 16);
        *(int*)((byte*)pThis + 20) = *(int*)((byte*)r + 20);
        if (*(byte*)((byte*)r + 4) != 0)
        {
            void* rf = (void*)(*(int*)((byte*)pThis + 12));
            if ((IntPtr)rf != default(IntPtr) && Module1.CRawfile_FindVirtualDevice(rf, (VirtualDeviceType)(*(int*)((byte*)pThis + 16)), *(int*)((byte*)r + 8)) > -1)
            {
                *(int*)((byte*)pThis + 8) = *(int*)((byte*)r + 8);
            }
        }
        *(byte*)((byte*)pThis + 4) = *(byte*)((byte*)r + 4);
        return pThis;
    }

    /// <summary>
    /// Equality needs all five fields to match, the flag byte included.
    /// </summary>
    internal static unsafe int IsEqual(CDataObj* pThis, CDataObj* r)
    {
        return (*(byte*)((byte*)pThis + 4) == *(byte*)((byte*)r + 4) && *(int*)((byte*)pThis + 8) == *(int*)((byte*)r + 8) && *(int*)((byte*)pThis + 12) == *(int*)((byte*)r + 12) && *(int*)((byte*)pThis + 16) == *(int*)((byte*)r + 16) && *(int*)((byte*)pThis + 20) == *(int*)((byte*)r + 20)) ? 1 : 0;
    }

    internal static unsafe int NotEqual(CDataObj* pThis, CDataObj* r)
    {
        return Module1.IsEqual(pThis, r) == 0 ? 1 : 0;
    }

    /// <summary>
    /// Sets the flag along with the segment, so that CopyFrom will consider copying this segment.
    /// </summary>
    internal static unsafe void SetSegment(CDataObj* pThis, int x)
    {
        *(int*)((byte*)pThis + 8) = x;
        *(sbyte*)((byte*)pThis + 4) = 1;
    }

    /// <summary>
    /// Accepts t only from -1 through 4: adding 1 and comparing unsigned maps -1 to 0 and anything
    /// below -1 to a very large value, so one test rejects both ends. Example: t = 4 gives 5 and is
    /// accepted, while t = 5 gives 6 and t = -2 wraps; both are ignored and leave the object
    /// unchanged. Accepted MS and PDA types set fixed indexes, and other types get a translated
    /// index.
    /// </summary>
    internal static unsafe void SetTraceCBType(CDataObj* pThis, VirtualDeviceType t)
    {
        if ((uint)(t + 1) <= 5u)
        {
            *(int*)((byte*)pThis + 16) = (int)t;
            if (t == VirtualDeviceType.MSDevice)
            {
                *(int*)((byte*)pThis + 20) = 1;
            }
            else if (t == VirtualDeviceType.PDADevice)
            {
                *(int*)((byte*)pThis + 20) = 22;
            }
            else
            {
                *(int*)((byte*)pThis + 20) = (int)Module1.TranslateTraceCBIndexToEnum((void*)0, t, ChroTraceTypes.StartAnalogChroTraces);
            }
        }
    }

    /// <summary>
    /// Sets offset 32 to 1 and the fallback mass limits GetMassRange uses, 10.0 low and 2000.0
    /// high. It always returns 1.
    /// </summary>
    internal static unsafe int SetDefaults(CRawDataFile* pThis)
    {
        *(double*)((byte*)pThis + 40) = 10.0;
        *(double*)((byte*)pThis + 48) = 2000.0;
        *(int*)((byte*)pThis + 32) = 1;
        return 1;
    }

    /// <summary>
    /// Copies the CDataObj part through CopyFrom, so the segment rule applies, then the fields at
    /// 56, 24, 28, 60 and 64. Offsets 32, 40 and 48, set by SetDefaults, are not copied.
    /// </summary>
    internal static unsafe void Assign(CRawDataFile* pThis, CRawDataFile* rFrom)
    {
        Module1.CopyFrom((CDataObj*)pThis, (CDataObj*)rFrom);
        *(int*)((byte*)pThis + 56) = *(int*)((byte*)rFrom + 56);
        *(int*)((byte*)pThis + 24) = *(int*)((byte*)rFrom + 24);
        *(int*)((byte*)pThis + 28) = *(int*)((byte*)rFrom + 28);
        *(int*)((byte*)pThis + 60) = *(int*)((byte*)rFrom + 60);
        *(int*)((byte*)pThis + 64) = *(int*)((byte*)rFrom + 64);
    }

    internal static unsafe void SetEnable(CRawDataFile* pThis, int bEnable)
    {
        *(int*)((byte*)pThis + 24) = bEnable;
    }

    internal static unsafe int IsEnable(CRawDataFile* pThis)
    {
        return *(int*)((byte*)pThis + 24);
    }

    internal static unsafe void SetDataValid(CRawDataFile* pThis, int bDataValid)
    {
        *(int*)((byte*)pThis + 28) = bDataValid;
    }

    internal static unsafe int IsDataValid(CRawDataFile* pThis)
    {
        return *(int*)((byte*)pThis + 28);
    }

    /// <summary>
    /// Chooses whether GetMassRange takes its limits from the run header. GetTimeRange and
    /// NormalizeScanRanges act only when this value is nonzero.
    /// </summary>
    internal static unsafe void UseFileSpecifiedMassLimits(CRawDataFile* pThis, int bUseLimitsInFile)
    {
        *(int*)((byte*)pThis + 56) = bUseLimitsInFile;
    }

    internal static unsafe void SetVirtualDeviceIndex(CRawDataFile* pThis, int nIndex)
    {
        *(int*)((byte*)pThis + 60) = nIndex;
    }

    /// <summary>
    /// Leaves the range untouched unless the trace type is not -1, a raw file is attached, the file
    /// has the device, and the enable flag at 24 is set. The limits come from run header offsets 56
    /// and 64 when file limits are in use, otherwise from offsets 40 and 48.
    /// </summary>
    internal static unsafe void GetMassRange(CRawDataFile* pThis, double* dStartMass, double* dEndMass)
    {
        double lowLimit;
        double highLimit;
        int ty = *(int*)((byte*)pThis + 16);
        if (ty != -1)
        {
            void* rf = (void*)(*(int*)((byte*)pThis + 12));
            if ((IntPtr)rf != default(IntPtr) && Module1.CRawfile_GetVirtualDevice(rf, (VirtualDeviceType)ty, *(int*)((byte*)pThis + 8)) != null && *(int*)((byte*)pThis + 24) != 0)
            {
                if (*(int*)((byte*)pThis + 56) != 0)
                {
                    runheader* header = Module1.GetRunHeader(Module1.GetVirtualDevice((CDataObj*)pThis));
                    lowLimit = *(double*)((byte*)header + 56);
                    highLimit = *(double*)((byte*)header + 64);
                }
                else
                {
                    lowLimit = *(double*)((byte*)pThis + 40);
                    highLimit = *(double*)((byte*)pThis + 48);
                }
                // A range lying wholly below or wholly above the limits is replaced by the full
                // limits. With limits 10-2000, both 5..8 and 2500..3000 become 10..2000.
                if (*dStartMass < lowLimit && *dEndMass < lowLimit || *dStartMass > highLimit && *dEndMass > highLimit)
                {
                    *dStartMass = lowLimit;
                    *dEndMass = highLimit;
                    return;
                }
                // Otherwise each end is clamped, and the end is raised to the start when it falls
                // below it. Example: 1500..1000 becomes 1500..1500, and 5..2500 becomes 10..2000.
                if (*dStartMass < lowLimit)
                {
                    *dStartMass = lowLimit;
                }
                if (*dStartMass > highLimit)
                {
                    *dStartMass = highLimit;
                }
                if (*dEndMass < *dStartMass)
                {
                    *dEndMass = *dStartMass;
                }
                if (*dEndMass > highLimit)
                {
                    *dEndMass = highLimit;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Clamps the same way as GetMassRange, with limits at run header offsets 72 and 80. It also
    /// requires file limits to be in use and has no fallback limits, so when offset 56 is clear the
    /// times are left unchanged.
    /// </summary>
    internal static unsafe void GetTimeRange(CRawDataFile* pThis, double* dStartTime, double* dEndTime)
    {
        int ty = *(int*)((byte*)pThis + 16);
        if (ty != -1)
        {
            void* rf = (void*)(*(int*)((byte*)pThis + 12));
            if ((IntPtr)rf != default(IntPtr) && Module1.CRawfile_GetVirtualDevice(rf, (VirtualDeviceType)ty, *(int*)((byte*)pThis + 8)) != null && *(int*)((byte*)pThis + 56) != 0 && *(int*)((byte*)pThis + 24) != 0)
            {
                runheader* header = Module1.GetRunHeader(Module1.GetVirtualDevice((CDataObj*)pThis));
                if (*dStartTime < *(double*)((byte*)header + 72) && *dEndTime < *(double*)((byte*)header + 72) || *dStartTime > *(double*)((byte*)header + 80) && *dEndTime > *(double*)((byte*)header + 80))
                {
                    *dStartTime = *(double*)((byte*)header + 72);
                    *dEndTime = *(double*)((byte*)header + 80);
                    return;
                }
                if (*dStartTime < *(double*)((byte*)header + 72))
                {
                    *dStartTime = *(double*)((byte*)header + 72);
                }
                if (*dStartTime > *(double*)((byte*)header + 80))
                {
                    *dStartTime = *(double*)((byte*)header + 80);
                }
                // Uses <= where GetMassRange uses <; when the two are equal, the assignment
                // changes nothing.
                if (*dEndTime <= *dStartTime)
                {
                    *dEndTime = *dStartTime;
                }
                if (*dEndTime > *(double*)((byte*)header + 80))
                {
                    *dEndTime = *(double*)((byte*)header + 80);
                }
            }
        }
    }

    /// <summary>
    /// Applies the same clamping to scan numbers: run header offsets 8 and 12 give the first and
    /// last scan, under the same conditions as GetTimeRange. With scans 1-100, 0..0 becomes 1..100,
    /// 50..20 becomes 50..50, and 90..150 becomes 90..100.
    /// </summary>
    internal static unsafe void NormalizeScanRanges(CRawDataFile* pThis, int* iStartScan, int* iEndScan)
    {
        int ty = *(int*)((byte*)pThis + 16);
        if (ty != -1)
        {
            void* rf = (void*)(*(int*)((byte*)pThis + 12));
            if ((IntPtr)rf != default(IntPtr) && Module1.CRawfile_GetVirtualDevice(rf, (VirtualDeviceType)ty, *(int*)((byte*)pThis + 8)) != null && *(int*)((byte*)pThis + 56) != 0 && *(int*)((byte*)pThis + 24) != 0)
            {
                runheader* header = Module1.GetRunHeader(Module1.GetVirtualDevice((CDataObj*)pThis));
                int startScan = *iStartScan;
                int firstScan = *(int*)((byte*)header + 8);
                if (startScan < firstScan && *iEndScan < firstScan || startScan > *(int*)((byte*)header + 12) && *iEndScan > *(int*)((byte*)header + 12))
                {
                    *iStartScan = *(int*)((byte*)header + 8);
                    *iEndScan = *(int*)((byte*)header + 12);
                    return;
                }
                if (startScan < firstScan)
                {
                    *iStartScan = firstScan;
                }
                if (*iStartScan > *(int*)((byte*)header + 12))
                {
                    *iStartScan = *(int*)((byte*)header + 12);
                }
                // Read after the start clamps, so the end is compared with the adjusted start
                // rather than the value first passed in.
                int clampedStart = *iStartScan;
                if (*iEndScan <= clampedStart)
                {
                    *iEndScan = clampedStart;
                }
                if (*iEndScan > *(int*)((byte*)header + 12))
                {
                    *iEndScan = *(int*)((byte*)header + 12);
                }
            }
        }
    }

    /// <summary>
    /// Resets the counts and pointers to 0 and the four words at 24-36 to -1, without freeing
    /// anything and without touching the raw file at 104. FreeSpecList releases the owned memory
    /// first and then calls this.
    /// </summary>
    internal static unsafe void Initialize(CspecList* pThis)
    {
        *(int*)((byte*)pThis + 44) = 0;
        *(int*)((byte*)pThis + 52) = 0;
        *(int*)((byte*)pThis + 48) = 0;
        *(int*)((byte*)pThis + 24) = -1;
        *(int*)((byte*)pThis + 28) = -1;
        *(int*)((byte*)pThis + 32) = -1;
        *(int*)((byte*)pThis + 36) = -1;
        *(sbyte*)((byte*)pThis + 40) = 0;
        *(sbyte*)((byte*)pThis + 100) = 0;
        *(sbyte*)((byte*)pThis + 101) = 0;
        *(sbyte*)((byte*)pThis + 102) = 0;
        *(int*)((byte*)pThis + 108) = 0;
        *(int*)((byte*)pThis + 116) = -1;
        *(int*)((byte*)pThis + 112) = 1;
    }

    /// <summary>
    /// The order matters: the index array is released with array delete, the master filter is
    /// destroyed and then deleted, and only then does Initialize zero both pointers, so a second
    /// call sees nulls and frees nothing twice.
    /// </summary>
    internal static unsafe void FreeSpecList(CspecList* pThis)
    {
        void* index = (void*)(*(int*)((byte*)pThis + 52));
        if ((IntPtr)index != default(IntPtr))
        {
            Module1.operator_delete_array(index);
        }
        void* masterFilter = (void*)(*(int*)((byte*)pThis + 48));
        if ((IntPtr)masterFilter != default(IntPtr))
        {
            Module1.CFilter_Destroy((CFilter*)masterFilter);
            Module1.delete(masterFilter);
        }
        Module1.Initialize(pThis);
    }

    /// <summary>
    /// Placement form: returns _Where without allocating, so an object is built in storage the
    /// caller supplies. The matching delete below does nothing.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pThis, void* _Where)
    {
    }

    internal static unsafe void RegisterAtExit4()
    {
        Module1._atexit_m((delegate*<void>)(&Module1.AtExitHandler4));
    }

    /// <summary>
    /// Computes the root in double and narrows the result back to float; sqrt below does the same.
    /// </summary>
    internal static float sqrtf(float _X)
    {
        return (float)Math.Sqrt((double)_X);
    }

    internal static float sqrt(float _X)
    {
        return (float)Math.Sqrt((double)_X);
    }

    internal static unsafe void IteratorBase0_Destroy(std._Iterator_base0* pThis, void* _Unused)
    {
    }

    /// <summary>
    /// Destroys only the base exception part, reached by casting the pointer to the base type.
    /// </summary>
    internal static unsafe void LogicError_Destroy(std.logic_error* e)
    {
        Module1.Exception_Destroy((std.exception*)e);
    }

    internal static unsafe void InvalidArgument_Destroy(std.invalid_argument* e)
    {
        Module1.Exception_Destroy((std.exception*)e);
    }

    /// <summary>
    /// The position is at offset 0 and the intensity at offset 8; the comparers below read offset
    /// 8.
    /// </summary>
    internal static unsafe Xcalibur.FTMS.Point* Point(Xcalibur.FTMS.Point* pThis, double position, double intensity)
    {
        *(double*)pThis = position;
        *(double*)((byte*)pThis + 8) = intensity;
        return pThis;
    }

    /// <summary>
    /// Compares by intensity alone, using exact ==; two points at different positions with the same
    /// intensity compare equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Invoke(Xcalibur.FTMS.PointIntensityEqual* pThis, Xcalibur.FTMS.Point* lhs, Xcalibur.FTMS.Point* rhs)
    {
        return (byte)((*(double*)((byte*)lhs + 8) == *(double*)((byte*)rhs + 8)) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Invoke(Xcalibur.FTMS.PointIntensityLess* pThis, Xcalibur.FTMS.Point* lhs, Xcalibur.FTMS.Point* rhs)
    {
        return (byte)((*(double*)((byte*)lhs + 8) < *(double*)((byte*)rhs + 8)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Orders centroids by the double at offset 8.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Invoke(Xcalibur.FTMS.CentroidIntensityLess* pThis, Xcalibur.FTMS.Centroid* lhs, Xcalibur.FTMS.Centroid* rhs)
    {
        return (byte)((*(double*)((byte*)lhs + 8) < *(double*)((byte*)rhs + 8)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Evaluates the calibration, with the three coefficients at offsets 64, 72 and 80, at the peak
    /// values read from offsets 8 and 40. It returns the first result minus the second, so the sign
    /// follows that order.
    /// </summary>
    internal static unsafe double peakWidth(Foundation.FTMS.FTSpectrumAverager* pThis, _fi_data_peak* pPeaks)
    {
        return Module1.EvaluateCalibration(*(double*)((byte*)pPeaks + 8), *(double*)((byte*)pThis + 64), *(double*)((byte*)pThis + 72), *(double*)((byte*)pThis + 80)) - Module1.EvaluateCalibration(*(double*)((byte*)pPeaks + 40), *(double*)((byte*)pThis + 64), *(double*)((byte*)pThis + 72), *(double*)((byte*)pThis + 80));
    }

    /// <summary>
    /// The three words are the vector's begin, end and capacity-end pointers; all three zero means
    /// an empty vector with no buffer.
    /// </summary>
    internal static unsafe std._Vector_val* InitVectorVal(std._Vector_val* pThis)
    {
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = 0;
        *(int*)((byte*)pThis + 8) = 0;
        return pThis;
    }

    /// <summary>
    /// Orphans the iterators and frees the buffer only when one exists, then zeroes all three
    /// pointers, so the vector is empty and a repeated call does nothing more.
    /// </summary>
    internal static unsafe void TidyVectorVal(std._Vector_val* pThis)
    {
        if (*(int*)pThis != 0)
        {
            Module1.OrphanAll((std._Container_base0*)pThis);
            Module1.delete((void*)(*(int*)pThis));
        }
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = 0;
        *(int*)((byte*)pThis + 8) = 0;
    }
}
