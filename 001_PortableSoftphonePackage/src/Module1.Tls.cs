internal partial class Module1
{
    /// <summary>
    /// Returns the address it was given, unchanged, and ignores size. The tag's type only selects
    /// this overload. Every PlacementNew overload below behaves the same way, so the object is
    /// built in storage the caller already owns.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* where, az.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the first pointer-sized field of the block and returns it as the start address. block
    /// must point to readable memory, since it is dereferenced without a check.
    /// </summary>
    internal static unsafe sbyte* GetBlockStart(CMemoryAllocator.CMemoryBlock* block)
    {
        return *(sbyte**)(block);
    }

    /// <summary>
    /// Returns the uiz timer source every time; no state is consulted.
    /// </summary>
    internal static CTimer.ETimerSource GetTimerSource()
    {
        return CTimer.ETimerSource.uiz;
    }

    /// <summary>
    /// Calls cegx with two fixed zero arguments and returns its status unchanged.
    /// </summary>
    internal static unsafe int ResetTimerDefault()
    {
        return cegx(0L, 0u);
    }

    internal static unsafe void ResetTimerBase()
    {
        cegy(0L);
    }

    /// <summary>
    /// Returns its argument as given. The PassThrough helpers in this class all do no conversion or
    /// check, so a null comes back as null.
    /// </summary>
    internal static unsafe sbyte*** PassThroughBytePtrPtr(sbyte*** rParam)
    {
        return rParam;
    }

    internal static unsafe CFrameworkInitializer.SFrameworkFinalizeInfo** PassThroughFinalizeInfoPtr(CFrameworkInitializer.SFrameworkFinalizeInfo** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, kk.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, mq.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Registers OnExitHandlerE with _atexit_m so it runs at process exit. The handler body is
    /// empty.
    /// </summary>
    internal static unsafe void RegisterExitHandlerE()
    {
        _atexit_m(&OnExitHandlerE);
    }

    internal static void OnExitHandlerE()
    {
    }

    /// <summary>
    /// Same registration pattern as RegisterExitHandlerE, but for OnExitHandlerG.
    /// </summary>
    internal static unsafe void RegisterExitHandlerG()
    {
        _atexit_m(&OnExitHandlerG);
    }

    internal static void OnExitHandlerG()
    {
    }

    internal static unsafe void JulianToDate(uint uJulian, ushort* puYear, ushort* puMonth, ushort* puDay)
    {
        // The algorithm can be found here:
        // http://en.wikipedia.org/wiki/Julian_day
        uint u = uJulian;
        // The input is clamped to a fixed range. Anything below 1721120 becomes 1721120 and
        // anything above 25657591 becomes 25657591. This keeps q below positive and inside int
        // range: at the upper bound, q is 23936472 * 4 = 95745888.
        if (u < 1721120U)
        {
            u = 1721120U;
        }
        else
        {
            uint uu;
            if (u <= 25657591U)
            {
                uu = u;
            }
            else
            {
                uu = 25657591U;
            }

            u = uu;
        }

        // Algorithm from: Fliegel, H. F. and van Flandern, T. C., Comm. of the ACM, Vol. 11, No. 10, October, 1968.
        int l;
        int m;
        int n;
        int p;
        // q counts quarter days from one day before the lower bound. Dividing q - 1 by 146097, the
        // number of days in four centuries, gives l, the count of whole centuries. q is then
        // reduced to the quarter days left within that century.
        int q = ((int)(u) - 1721119) * 4;
        l = (q - 1) / 146097;
        q = q - l * 146097 - 1;
        // n rounds q down to a whole day and adds 3. p is the year within the century, using 1461
        // days per four years.
        n = q / 4 * 4 + 3;
        p = n / 1461;
        // m is the day within the year, counted from March, scaled by 5. Dividing by 153, the days
        // in five months from March, gives d as a month index where 0 is March. The remainder
        // gives q as the day of the month, starting at 1.
        m = (n - p * 1461 + 4) / 4 * 5 - 3;
        int d = m / 153;
        q = (m - d * 153 + 5) / 5;
        l = l * 100 + p;
        // Month indexes 10 and 11 are January and February of the following year, so they become
        // months 1 and 2 and the year goes up by one. Example: u = 2451545 gives l = 19, p = 99, m
        // = 1532, d = 10 and q = 1, so the result is year 2000, month 1, day 1. The clamped
        // minimum gives year 0, month 3, day 1.
        if (d >= 10)
        {
            d = d - 9;
            l = l + 1;
        }
        else
        {
            d = d + 3;
        }

        // Each output pointer may be null, and then that part is skipped. Values are stored as
        // 16-bit integers through the ushort pointers.
        if (puYear != null)
        {
            *(short*)(puYear) = (short)(l);
        }

        if (puMonth != null)
        {
            *(short*)(puMonth) = (short)(d);
        }

        if (puDay != null)
        {
            *(short*)(puDay) = (short)(q);
        }
    }

    /// <summary>
    /// Returns the status from ceig. FinalizeCTime is its counterpart and calls ceih.
    /// </summary>
    internal static int InitializeCTime()
    {
        return ceig();
    }

    internal static void FinalizeCTime()
    {
        ceih();
    }

    /// <summary>
    /// Reinterprets the cgt pointer as a CTimeZone pointer; the address is not changed.
    /// </summary>
    internal static unsafe CTimeZone* AsTimeZone(cgt* timeZone)
    {
        return (CTimeZone*)(timeZone);
    }

    internal static unsafe void ResetTimeZone(cgt* timeZone)
    {
    }

    internal static unsafe cgt* PassThroughTimeZonePtr(cgt* timeZone)
    {
        return timeZone;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, rz.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Passes the structure's start to caxt as a CString pointer, so a CString is taken to sit at
    /// offset zero.
    /// </summary>
    internal static unsafe void FinalizeTimeZoneInfo(CTimeZone.STimeZone* timeZoneInfo)
    {
        caxt((CString*)(timeZoneInfo));
    }

    /// <summary>
    /// The date goes to ceic. The time of day is folded into milliseconds since midnight:
    /// 13:45:30.250 gives ((13*60+45)*60+30)*1000+250 = 49530250. ceja receives both values with
    /// bUTC, and its bool is returned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetDateTimeFromParts(CTimeZone* timeZone, ushort uYear, ushort uMonth, ushort uDay, ushort uHour, ushort uMinute, ushort uSecond, ushort uMs, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUTC)
    {
        uint uJulian = ceic(uYear, uMonth, uDay);
        return ceja(timeZone, uJulian, ((uHour * 60u + uMinute) * 60u + uSecond) * 1000u + uMs, bUTC);
    }

    /// <summary>
    /// Gregorian rule: a year divisible by 4 is a leap year, except a century year, which must also
    /// be divisible by 400. So 2024 and 2000 are leap years, while 1900 and 2023 are not.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLeapYear(ushort uYear)
    {
        return uYear % 4 == 0 && (uYear % 100 != 0 || uYear % 400 == 0);
    }

    /// <summary>
    /// uJ0 is a zero-based offset added to the value ceic gives for January 1 of uYear. uJ0 = 0
    /// returns that January 1 value unchanged.
    /// </summary>
    internal static unsafe uint GetJulianDayOfYear(CTimeZone* timeZone, ushort uYear, ushort uJ0)
    {
        return ceic(uYear, 1, 1) + uJ0;
    }

    /// <summary>
    /// uJ1 is one-based and counts days as if February 29 did not exist. From day 60 on, a leap
    /// year adds one extra day. In 2024, uJ1 = 60 gives the January 1 value plus 60; in 2023 it
    /// gives plus 59. Days 1 to 59 map the same way in both years.
    /// </summary>
    internal static unsafe uint GetJulianDayFromOrdinal(CTimeZone* timeZone, ushort uYear, ushort uJ1)
    {
        int leapDay = (uJ1 >= 60u && IsLeapYear(uYear)) ? 1 : 0;
        return ceic(uYear, 1, 1) + (uint)(uJ1 + leapDay - 1);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, so.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void FinalizeMxTraceTime()
    {
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, be.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Passes the address of the pointer field to caws with a length of 8 bytes, the size of a
    /// pointer on 64-bit platforms. The same marshaler is returned so several fields can be
    /// chained. Every Marshal...Ptr method below follows this pattern for its own pointer type.
    /// </summary>
    internal static unsafe CMarshaler* MarshalTlsContextPtr(CMarshaler* rMarshaler, CTlsContext** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalServerSocketMgrPtr(CMarshaler* rMarshaler, IAsyncServerSocketMgr** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalSocketMgrPtr(CMarshaler* rMarshaler, IAsyncSocketMgr** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe OpaqueNativeBlock08** PassThroughNativeBlock08Ptr(OpaqueNativeBlock08** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, rf.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe IAsyncIoSocket** PassThroughIoSocketPtr(IAsyncIoSocket** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, sd.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Treats the blob as a vector base and removes uCount elements starting at uIndex through
    /// RemoveVectorElement.
    /// </summary>
    internal static unsafe void RemoveBlobRange(CBlob* blob, uint uIndex, uint uCount)
    {
        RemoveVectorElement((CVectorBase*)blob, uIndex, uCount);
    }

    internal static unsafe CMarshaler* MarshalClientSocketMgrPtr(CMarshaler* rMarshaler, IAsyncClientSocketMgr** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalBytePtrPtr(CMarshaler* rMarshaler, byte** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalUIntPtrPtr(CMarshaler* rMarshaler, uint** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalIoSocketMgrPtr(CMarshaler* rMarshaler, IAsyncIoSocketMgr** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalCharTriplePtr(CMarshaler* rMarshaler, sbyte**** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalCharDoublePtr(CMarshaler* rMarshaler, sbyte*** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CTlsContext** PassThroughTlsContextPtr(CTlsContext** rParam)
    {
        return rParam;
    }

    internal static unsafe CMarshaler* MarshalSocketTlsContextPtr(CMarshaler* rMarshaler, CTlsContext** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalTlsSessionPtr(CMarshaler* rMarshaler, CTlsSession** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalTlsSocketMgrPtr(CMarshaler* rMarshaler, IAsyncTlsSocketMgr** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe IAsyncTlsObserver** PassThroughTlsObserverPtr(IAsyncTlsObserver** rParam)
    {
        return rParam;
    }

    internal static unsafe CMarshaler* MarshalRenegotiationMgrPtr(CMarshaler* rMarshaler, IAsyncTlsRenegotiationMgr** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalIoSocketPtr(CMarshaler* rMarshaler, IAsyncIoSocket** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    /// <summary>
    /// Writes pObject into the first pointer-sized field of holder, replacing whatever was there,
    /// and returns holder. GetCertificateChain reads the same field back.
    /// </summary>
    internal static unsafe chz* AssignCertificateChain(chz* holder, CCertificateChain* pObject)
    {
        *(CCertificateChain**)(holder) = pObject;
        return holder;
    }

    /// <summary>
    /// Element hooks for RecordBlock262. Construction and destruction do nothing, and a copy moves
    /// one 8-byte value, so elements behave as plain 64-bit values. The Record65, Record42 and
    /// Record17 hooks below work the same way.
    /// </summary>
    internal static unsafe void ConstructRecord262Element(RecordBlock262* list, void* pvoid)
    {
    }

    internal static unsafe void CopyRecord262Element(RecordBlock262* list, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void DestructRecord262Element(RecordBlock262* list, void* pvoid)
    {
    }

    internal static unsafe OpaqueNativeBlock09** PassThroughNativeBlock09Ptr(OpaqueNativeBlock09** rParam)
    {
        return rParam;
    }

    internal static unsafe cib** PassThroughOpaquePtrA(cib** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, jn.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void RegisterExitHandlerV()
    {
        _atexit_m(&OnExitHandlerV);
    }

    internal static void OnExitHandlerV()
    {
    }

    /// <summary>
    /// Returns the status from cevo. FinalizeCAsyncTlsSocketFactoryCreationMgr is its counterpart
    /// and calls cevp.
    /// </summary>
    internal static int InitializeCAsyncTlsSocketFactoryCreationMgr()
    {
        return cevo();
    }

    internal static void FinalizeCAsyncTlsSocketFactoryCreationMgr()
    {
        cevp();
    }

    /// <summary>
    /// Runs cevk on the storage at mgr, then returns the same address typed as the factory-creation
    /// manager. The object lives where mgr points, typically in storage obtained through
    /// PlacementNew.
    /// </summary>
    internal static unsafe CAsyncTlsSocketFactoryCreationMgr* ConstructFactoryCreationMgr(cik* mgr)
    {
        cevk((CAsyncTlsSocketFactoryCreationMgr*)mgr);
        return (CAsyncTlsSocketFactoryCreationMgr*)mgr;
    }

    internal static unsafe CAsyncTlsSocketFactoryCreationMgr* AsFactoryCreationMgr(cik* mgr)
    {
        return (CAsyncTlsSocketFactoryCreationMgr*)mgr;
    }

    internal static unsafe void ResetFactoryCreationMgr(cik* mgr)
    {
    }

    internal static unsafe cik* PassThroughFactoryCreationMgrPtr(cik* mgr)
    {
        return mgr;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, iy.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Compares the two blobs as vector bases through cazu and returns that result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool BlobsEqual(CBlob* blob, CBlob* rBlob)
    {
        return cazu((CVectorBase*)blob, (CVectorBase*)rBlob);
    }

    /// <summary>
    /// If the top bit is set, only that bit is cleared and the other 31 bits are kept, so
    /// 0x80000005 gives 5. Otherwise only the low 23 bits are kept: 0x00800001 gives 1 and
    /// 0x12345678 gives 0x345678.
    /// </summary>
    internal static int ErrorCodeToHResult(uint errcode)
    {
        if ((errcode & 2147483648u) != 0u)
        {
            return (int)errcode & int.MaxValue;
        }

        return (int)errcode & 8388607;
    }

    /// <summary>
    /// Copies rCertificateChain into chain through cczt, viewing both as the OpenSSL-backed type,
    /// then returns the destination.
    /// </summary>
    internal static unsafe CCertificateChain* CopyCertificateChain(CCertificateChain* chain, CCertificateChain* rCertificateChain)
    {
        cczt((CCertificateChainOpenSsl*)chain, (CCertificateChainOpenSsl*)rCertificateChain);
        return chain;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CertificateChainsEqual(CCertificateChain* chain, CCertificateChain* rCertificateChain)
    {
        // Equality is decided by ccyq on the base-class view of both chains.
        return ccyq((CCertificateChainBase*)chain, (CCertificateChainBase*)rCertificateChain);
    }

    /// <summary>
    /// Fills pblobId with the session identifier through cfdf on the OpenSSL-backed session and
    /// returns its status.
    /// </summary>
    internal static unsafe int GetTlsSessionId(CTlsSession* session, CBlob* pblobId)
    {
        return cfdf((CTlsSessionOpenSsl*)session, pblobId);
    }

    /// <summary>
    /// Calls ceya on the socket over and over, with no pause between calls, until it returns 0. The
    /// calling thread stays in this loop until then.
    /// </summary>
    internal static unsafe void WaitForTlsRetry(CAsyncTlsSocket* socket)
    {
        while (ceya(socket, 0L) != 0)
        {
        }
    }

    internal static unsafe ssl_st** PassThroughSslPtr(ssl_st** rParam)
    {
        return rParam;
    }

    internal static unsafe CMarshaler* MarshalSslContextPtr(CMarshaler* rMarshaler, ssl_ctx_st** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalSslPtrPtr(CMarshaler* rMarshaler, ssl_st*** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalTlsObserverPtr(CMarshaler* rMarshaler, IAsyncTlsObserver** pPtr)
    {
        caws(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe bio_st** PassThroughBioPtr(bio_st** rParam)
    {
        return rParam;
    }

    internal static unsafe int* PassThroughIntPtr(int* rParam)
    {
        return rParam;
    }

    internal static unsafe CCertificateChain* GetCertificateChain(chz* holder)
    {
        return *(CCertificateChain**)(holder);
    }

    internal static unsafe ciu* AssignRetryStatus(ciu* holder, CAsyncTlsSocket.STlsRetryStatus* pObject)
    {
        *(CAsyncTlsSocket.STlsRetryStatus**)(holder) = pObject;
        return holder;
    }

    /// <summary>
    /// The holder's first 8 bytes hold the retry-status pointer. If it is non-zero, it is passed to
    /// cfaa and the field is zeroed, so a second call finds zero and does nothing.
    /// </summary>
    internal static unsafe void ReleaseRetryStatus(ciu* holder)
    {
        ulong status = (ulong)(*(long*)holder);
        if (status != 0ul)
        {
            cfaa(status);
            *(long*)holder = 0L;
        }
    }

    /// <summary>
    /// Any current retry status is passed to cfaa before pObject is stored, and holder is returned.
    /// Passing null leaves the holder empty after releasing the old value.
    /// </summary>
    internal static unsafe ciu* ReplaceRetryStatus(ciu* holder, CAsyncTlsSocket.STlsRetryStatus* pObject)
    {
        ulong status = (ulong)(*(long*)holder);
        if (status != 0ul)
        {
            cfaa(status);
        }

        *(CAsyncTlsSocket.STlsRetryStatus**)(holder) = pObject;
        return holder;
    }

    /// <summary>
    /// Reads the interface pointer stored in the first field of the handle.
    /// </summary>
    internal static unsafe IEComUnknown* GetComUnknown(ConnectionHandle* handle)
    {
        return *(IEComUnknown**)(handle);
    }

    internal static unsafe civ** PassThroughOpaquePtrB(civ** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Removes exactly one item at uIndex through RemoveListItem on the list base.
    /// </summary>
    internal static unsafe void RemoveAtIndex(RecordBlock262* list, uint uIndex)
    {
        RemoveListItem((CListBase*)list, uIndex, 1u);
    }

    /// <summary>
    /// Returns a fixed element size of 4 whatever list is passed.
    /// </summary>
    internal static unsafe uint GetFixedElementSize(chr* list)
    {
        return 4u;
    }

    /// <summary>
    /// Performs the same release-then-store steps as ReplaceRetryStatus but returns nothing.
    /// </summary>
    internal static unsafe void SetRetryStatus(ciu* holder, CAsyncTlsSocket.STlsRetryStatus* pObject)
    {
        ulong status = (ulong)(*(long*)holder);
        if (status != 0ul)
        {
            cfaa(status);
        }

        *(CAsyncTlsSocket.STlsRetryStatus**)(holder) = pObject;
    }

    /// <summary>
    /// Passes the index, count and element address to RemoveListRange on the list base and returns
    /// its status. The other Insert... list wrappers below use the same routine for their own
    /// element types.
    /// </summary>
    internal static unsafe int InsertStringRange(RecordBlock14* list, uint uIndex, uint uCount, CString* rElement)
    {
        return RemoveListRange((CListBase*)list, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe ciw** PassThroughOpaquePtrC(ciw** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, gr.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Same registration pattern as RegisterExitHandlerE, but for OnExitHandlerCf.
    /// </summary>
    internal static unsafe void RegisterExitHandlerCf()
    {
        _atexit_m(&OnExitHandlerCf);
    }

    internal static void OnExitHandlerCf()
    {
    }

    /// <summary>
    /// Reinterprets the slot pointer as a TlsSlot pointer; ResetTls does nothing and
    /// PassThroughTlsPtr returns its argument.
    /// </summary>
    internal static unsafe TlsSlot* AsTls(cjc* slot)
    {
        return (TlsSlot*)slot;
    }

    internal static unsafe void ResetTls(cjc* slot)
    {
    }

    internal static unsafe cjc* PassThroughTlsPtr(cjc* slot)
    {
        return slot;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, ov.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, ia.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, pc.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, og.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, kv.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, kn.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, qv.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Releases the static reception-buffer-limit object, then clears the field. A repeated call
    /// sees null and skips the release.
    /// </summary>
    internal static unsafe void FinalizeTlsSocketOptions()
    {
        ReleaseSocketBuffer(s_puTlsSocketReceptionBufferSizeLimitB);
        s_puTlsSocketReceptionBufferSizeLimitB = null;
    }

    /// <summary>
    /// Does nothing for null. Otherwise it runs cblq on the instance viewed as a ComRefCounter,
    /// then passes the memory to dcjc.
    /// </summary>
    internal static unsafe void ReleaseSocketBuffer(ComRefBase* pInstance)
    {
        if (pInstance != null)
        {
            cblq((ComRefCounter*)pInstance);
            dcjc((void*)pInstance);
        }
    }

    /// <summary>
    /// Always runs cblq on the buffer. Bit 0 of flags decides whether its 24 bytes are also freed
    /// with delete. The pointer is returned either way, so with flags = 0 the memory stays with the
    /// caller.
    /// </summary>
    internal static unsafe void* DestroySocketBuffer(ckd* buffer, uint flags)
    {
        cblq((ComRefCounter*)buffer);
        if ((flags & 1u) != 0u)
        {
            delete((void*)buffer, 24ul);
        }

        return (void*)buffer;
    }

    /// <summary>
    /// Runs only the cblq step, without freeing any memory.
    /// </summary>
    internal static unsafe void ResetSocketBuffer(ckd* buffer)
    {
        cblq((ComRefCounter*)buffer);
    }

    internal static unsafe ckd** PassThroughSocketBufferPtr(ckd** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, re.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Each XML wrapper from here passes its arguments unchanged to the underlying routine, adds
    /// true as the final argument, and returns that routine's result.
    /// </summary>
    internal static unsafe int AddNamespaceDeclaration(CXmlElement* element, sbyte* pszNamespaceUri, sbyte* pszNamespacePrefix, CXmlElement.ENsDeclarationBehavior eBehavior, CXmlElement.ENsDeclarationPosition ePosition)
    {
        return cfja(element, pszNamespaceUri, pszNamespacePrefix, eBehavior, ePosition, true, true);
    }

    internal static unsafe int SetNamespace(CXmlElement* element, sbyte* pszNamespace)
    {
        return cfiy(element, pszNamespace, true);
    }

    internal static unsafe void SetValue(CXmlElement* element, sbyte* pszValue)
    {
        cfjd(element, pszValue, true);
    }

    internal static unsafe int SetAttribute(CXmlElement* element, sbyte* pszAttrNamespace, sbyte* pszAttrName, sbyte* pszAttrValue)
    {
        return cfje(element, pszAttrNamespace, pszAttrName, pszAttrValue, true);
    }

    internal static unsafe CXmlElement* CreateChildElement(CXmlElement* element, sbyte* pszNamespace, sbyte* pszElementName, sbyte* pszValue, CXmlElement.ECreatePosition ePos)
    {
        return cfjg(element, pszNamespace, pszElementName, pszValue, ePos, true);
    }

    internal static unsafe CXmlElement* CreateChildElementWithNamespace(CXmlElement* element, sbyte* pszNamespaceUri, sbyte* pszNamespacePrefix, sbyte* pszElementName, sbyte* pszValue, CXmlElement.ECreatePosition ePos, CXmlElement.ENsDeclarationBehavior eBehavior, CXmlElement.ENsDeclarationPosition ePosition)
    {
        return cfjg(element, pszNamespaceUri, pszNamespacePrefix, pszElementName, pszValue, ePos, eBehavior, ePosition, true);
    }

    /// <summary>
    /// Returns the status from cfft. FinalizeCXmlDocument is its counterpart and calls cffu; the
    /// Element, GenericWriter and ParserExpat pairs below follow the same pattern.
    /// </summary>
    internal static int InitializeCXmlDocument()
    {
        return cfft();
    }

    internal static void FinalizeCXmlDocument()
    {
        cffu();
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, qc.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the first pointer-sized field of the element as its name string.
    /// </summary>
    internal static unsafe sbyte* GetElementName(CXmlElement* element)
    {
        return *(sbyte**)(element);
    }

    internal static unsafe CXmlElement* GetChildElementAt(CXmlElement* element, uint uIndex)
    {
        return dcpw(element, uIndex);
    }

    internal static unsafe CXmlElement* GetFirstChildElement(CXmlElement* element)
    {
        return dcpy(element);
    }

    internal static unsafe CXmlElement.SNamespace* FindNamespaceByPrefix(CXmlElement* element, sbyte* pszNamespacePrefix)
    {
        return dcpz(element, pszNamespacePrefix);
    }

    /// <summary>
    /// Two identical pointers, including two nulls, count as equal without calling cfkk. Exactly
    /// one null counts as different. Otherwise cfkk must return 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameString(CXmlElement* element, sbyte* pszFirstString, sbyte* pszSecondString)
    {
        if (pszFirstString == pszSecondString)
        {
            return true;
        }

        return pszFirstString != null && pszSecondString != null && cfkk(element, pszFirstString, pszSecondString) == 0;
    }

    /// <summary>
    /// ORs the mask into the byte: mask 4 applied to set 1 gives 5.
    /// </summary>
    internal static unsafe void SetInBitset(sbyte cBitmask, sbyte* rcBitset)
    {
        *rcBitset = (sbyte)(*rcBitset | cBitmask);
    }

    /// <summary>
    /// Clears every mask bit: mask 4 removed from set 5 gives 1.
    /// </summary>
    internal static unsafe void ResetInBitset(sbyte cBitmask, sbyte* rcBitset)
    {
        *rcBitset = (sbyte)(~cBitmask & *rcBitset);
    }

    /// <summary>
    /// True only when every mask bit is set. Mask 6 against set 5 yields 4, which is not 6, so the
    /// result is false. A zero mask is always true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInBitset(sbyte cBitmask, sbyte cBitset)
    {
        return (sbyte)(cBitmask & cBitset) == cBitmask;
    }

    internal static int InitializeCXmlElement()
    {
        return cfht();
    }

    internal static void FinalizeCXmlElement()
    {
        cfhu();
    }

    /// <summary>
    /// Asks cazx to grow the vector's capacity to at least uUpToCapacity and returns its status.
    /// </summary>
    internal static unsafe int ReserveCapacity(NativeRecord65* vector, uint uUpToCapacity)
    {
        return cazx((CVectorBase*)vector, uUpToCapacity);
    }

    internal static unsafe void ConstructRecord65Element(NativeRecord65* vector, void* pvoid)
    {
    }

    internal static unsafe void CopyRecord65Element(NativeRecord65* vector, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void DestructRecord65Element(NativeRecord65* vector, void* pvoid)
    {
    }

    /// <summary>
    /// Passes a null element pointer to RemoveVectorRange, so no element value is supplied for the
    /// range.
    /// </summary>
    internal static unsafe int RemoveRange(NativeRecord16* vector, uint uIndex, uint uCount)
    {
        return RemoveVectorRange((CVectorBase*)vector, uIndex, uCount, null);
    }

    internal static unsafe void DestructRecord16Element(NativeRecord16* vector, void* pvoid)
    {
    }

    internal static unsafe OpaqueNativeBlock28** PassThroughNativeBlock28Ptr(OpaqueNativeBlock28** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Passes index, count and element address to RemoveVectorRange on the vector base and returns
    /// its status; InsertRtcpPackets and InsertRtcpUIntRange follow the same pattern.
    /// </summary>
    internal static unsafe int InsertPointerRange(NativeRecord65* vector, uint uIndex, uint uCount, sbyte** rElement)
    {
        return RemoveVectorRange((CVectorBase*)vector, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, ab.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static int InitializeCXmlGenericWriter()
    {
        return cflu();
    }

    internal static void FinalizeCXmlGenericWriter()
    {
        cflv();
    }

    /// <summary>
    /// Runs caxr on the element's start viewed as a CString and returns the same pointer.
    /// ReleaseWriterElement is the matching step and runs caxt.
    /// </summary>
    internal static unsafe CXmlGenericWriter.STElement* CopyWriterElement(CXmlGenericWriter.STElement* element)
    {
        caxr((CString*)element);
        return element;
    }

    internal static unsafe void ReleaseWriterElement(CXmlGenericWriter.STElement* element)
    {
        caxt((CString*)element);
    }

    /// <summary>
    /// List slot hooks. Construction runs caxr and destruction runs caxt, each on the slot viewed
    /// as a CString.
    /// </summary>
    internal static unsafe void ConstructWriterSlot(RecordBlock18* list, void* pvoid)
    {
        caxr((CString*)pvoid);
    }

    internal static unsafe void DestructWriterSlot(RecordBlock18* list, void* pvoid)
    {
        caxt((CString*)pvoid);
    }

    /// <summary>
    /// Runs caxt first. If bit 0 of flags is set, the 24-byte element is then freed. The pointer is
    /// returned in both cases.
    /// </summary>
    internal static unsafe void* DestroyWriterElement(CXmlGenericWriter.STElement* element, uint flags)
    {
        caxt((CString*)element);
        if ((flags & 1u) != 0u)
        {
            delete((void*)element, 24ul);
        }

        return (void*)element;
    }

    /// <summary>
    /// Asks cavv to grow the list to at least uUpToCapacity and returns its status.
    /// </summary>
    internal static unsafe int ReserveWriterCapacity(RecordBlock18* list, uint uUpToCapacity)
    {
        return cavv((CListBase*)list, uUpToCapacity);
    }

    internal static unsafe int InsertWriterElements(RecordBlock18* list, uint uIndex, uint uCount, CXmlGenericWriter.STElement* rElement)
    {
        return RemoveListRange((CListBase*)list, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe void RemoveWriterElement(RecordBlock18* list, uint uIndex)
    {
        RemoveListItem((CListBase*)list, uIndex, 1u);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, gk.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, ht.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static int InitializeCXmlParserExpat()
    {
        return cfom();
    }

    internal static void FinalizeCXmlParserExpat()
    {
        cfon();
    }

    internal static unsafe XML_Encoding** PassThroughXmlEncodingPtr(XML_Encoding** rParam)
    {
        return rParam;
    }

    internal static unsafe void ConstructRecord19Element(RecordBlock19* list, void* pvoid)
    {
    }

    internal static unsafe void DestructRecord19Element(RecordBlock19* list, void* pvoid)
    {
    }

    internal static unsafe void ConstructRecord42Element(RecordBlock42* list, void* pvoid)
    {
    }

    internal static unsafe void CopyRecord42Element(RecordBlock42* list, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void DestructRecord42Element(RecordBlock42* list, void* pvoid)
    {
    }

    internal static unsafe int InsertParserNamespaces(RecordBlock19* list, uint uIndex, uint uCount, CXmlParserExpat.SNamespace* rElement)
    {
        return RemoveListRange((CListBase*)list, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe int InsertParserStrings(RecordBlock42* list, uint uIndex, uint uCount, sbyte** rElement)
    {
        return RemoveListRange((CListBase*)list, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, lp.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, qs.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the fixed size 10240 for every packet.
    /// </summary>
    internal static unsafe ushort GetRtcpPacketSize(CRtcpPacket* packet)
    {
        return 10240;
    }

    /// <summary>
    /// Zeroes the packet's first 8 bytes and returns the same pointer.
    /// </summary>
    internal static unsafe URtcpPacket* ResetRtcpPacket(URtcpPacket* packet)
    {
        *(long*)(packet) = 0L;
        return packet;
    }

    /// <summary>
    /// Reports an element size of 0 for any vector.
    /// </summary>
    internal static unsafe uint GetRecord17ElementSize(OpaqueRecord17* vector)
    {
        return 0u;
    }

    internal static unsafe void ConstructRecord17Element(OpaqueRecord17* vector, void* pvoid)
    {
    }

    internal static unsafe void CopyRecord17Element(OpaqueRecord17* vector, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void DestructRecord17Element(OpaqueRecord17* vector, void* pvoid)
    {
    }

    internal static unsafe clk** PassThroughOpaquePtrD(clk** rParam)
    {
        return rParam;
    }

    internal static unsafe int InsertRtcpPackets(OpaqueRecord17* vector, uint uIndex, uint uCount, CRtcpPacketSingle** rElement)
    {
        return RemoveVectorRange((CVectorBase*)vector, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, ot.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the fixed type value 1 for every packet.
    /// </summary>
    internal static unsafe ushort GetSingleRtcpPacketType(CRtcpPacketSingle* packet)
    {
        return 1;
    }

    internal static void SetRtcpTypeBye204()
    {
        cfvv(CRtcpPacketFactory.ERtcpType.eRtcpPacketTypeApp);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, ks.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void SetRtcpTypeBye203()
    {
        cfvv(CRtcpPacketFactory.ERtcpType.eRtcpPacketTypeBye);
    }

    /// <summary>
    /// Returns 0 only when the info is non-null and its first byte is at most 31. Null, or a first
    /// byte of 32 or more, returns -2147483645. ValidateRtcpRrInfo and ValidateRtcpSrInfo apply the
    /// identical test.
    /// </summary>
    internal static unsafe int ValidateRtcpByeInfo(CRtcpPacketBye.SRtcpByeInfo* pstByeInfo)
    {
        if (pstByeInfo != null && *(byte*)(pstByeInfo) <= 31u)
        {
            return 0;
        }

        return -2147483645;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, mu.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, sq.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, pz.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void SetRtcpTypeBye201()
    {
        cfvv(CRtcpPacketFactory.ERtcpType.eRtcpPacketTypeRr);
    }

    internal static unsafe int ValidateRtcpRrInfo(CRtcpPacketRr.SRtcpRrInfo* pstRrInfo)
    {
        if (pstRrInfo != null && *(byte*)(pstRrInfo) <= 31u)
        {
            return 0;
        }

        return -2147483645;
    }

    /// <summary>
    /// Does nothing for null and otherwise passes the memory to dcjc. The Sdes item, Sdes chunk and
    /// RegListInfo finalizers below do the same.
    /// </summary>
    internal static unsafe void FinalizeRtcpReceiverReportBlock(CRtcpPacketRr.SRtcpReceiverReportBlock* pInstance)
    {
        if (pInstance != null)
        {
            dcjc((void*)(pInstance));
        }
    }

    internal static unsafe cma** PassThroughOpaquePtrE(cma** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, lc.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void SetRtcpTypeApp202()
    {
        cfvv(CRtcpPacketFactory.ERtcpType.eRtcpPacketTypeSdes);
    }

    internal static unsafe void FinalizeSdesItem(CRtcpPacketSdes.SSdesItem* pInstance)
    {
        if (pInstance != null)
        {
            dcjc((void*)(pInstance));
        }
    }

    internal static unsafe void FinalizeSdesChunk(CRtcpPacketSdes.SSdesChunk* pInstance)
    {
        if (pInstance != null)
        {
            dcjc((void*)(pInstance));
        }
    }

    internal static unsafe cmf** PassThroughOpaquePtrF(cmf** rParam)
    {
        return rParam;
    }

    internal static unsafe cmg** PassThroughOpaquePtrG(cmg** rParam)
    {
        return rParam;
    }

    internal static unsafe int InsertRtcpUIntRange(NativeRecordG* vector, uint uIndex, uint uCount, uint* rElement)
    {
        return RemoveVectorRange((CVectorBase*)(vector), uIndex, uCount, (void*)(rElement));
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, nk.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void ResetRegListInfo(CRtcpPacketSingle.SRtcpRegListInfo* regListInfo)
    {
    }

    internal static unsafe void FinalizeRegListInfo(CRtcpPacketSingle.SRtcpRegListInfo* pInstance)
    {
        if (pInstance != null)
        {
            dcjc((void*)(pInstance));
        }
    }

    /// <summary>
    /// No cleanup routine runs first. Bit 0 of flags alone decides whether the 24 bytes are freed,
    /// and the pointer is returned either way.
    /// </summary>
    internal static unsafe void* DestroyRegList(cml* regList, uint flags)
    {
        if ((flags & 1u) != 0u)
        {
            delete((void*)(regList), 24uL);
        }

        return (void*)(regList);
    }

    internal static unsafe void ResetRegList(cml* regList)
    {
    }

    internal static unsafe cml** PassThroughRegListPtr(cml** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, io.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void SetRtcpTypeSr200()
    {
        cfvv(CRtcpPacketFactory.ERtcpType.eRtcpPacketTypeSr);
    }

    internal static unsafe int ValidateRtcpSrInfo(CRtcpPacketSr.SRtcpSrInfo* pstSrInfo)
    {
        if (pstSrInfo != null && *(byte*)(pstSrInfo) <= 31u)
        {
            return 0;
        }

        return -2147483645;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, gx.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Packs whole seconds into the high 16 bits and the leftover milliseconds, scaled to 65536ths
    /// of a second, into the low 16 bits. 1500 ms gives 1 second and a fraction of 500*65536/1000 =
    /// 32768, so 0x00018000. Seconds are cut to 16 bits, so 65536000 ms packs as 0. The fraction is
    /// truncated, so 1 ms gives 65.
    /// </summary>
    internal static uint MillisecondsToNtpFraction(ulong uMs)
    {
        ulong s = uMs / 1000UL;
        return (ushort)((uint)((uMs - s * 1000UL) * 65536UL / 1000UL)) | (uint)((ushort)((uint)(s))) << 16;
    }

    /// <summary>
    /// Reverses the packing. The low 16 bits times 1000, shifted right by 16, give milliseconds,
    /// and the high 16 bits times 1000 add whole seconds. 0x00018000 gives 500 + 1000 = 1500. A
    /// fraction of 65 gives 65000 &gt;&gt; 16 = 0.
    /// </summary>
    internal static uint NtpFractionToMilliseconds(uint u65536thSec)
    {
        return ((u65536thSec & 65535U) * 1000U >> 16) + (u65536thSec >> 16) * 1000U;
    }

    /// <summary>
    /// Returns eUndefined for every event.
    /// </summary>
    internal static unsafe CRtpEvent.ERtpEventType GetRtpEventType(CRtpCoreEvent* coreEvent)
    {
        return CRtpEvent.ERtpEventType.eUndefined;
    }

    internal static unsafe IPrivateRtpStep.ERtpStep GetRtpStep(CRtcpSession* session)
    {
        return IPrivateRtpStep.ERtpStep.eChild;
    }

    /// <summary>
    /// Returns the fixed value 30 whatever session is passed. GetRtcpDefaultInterval40 likewise
    /// returns 40.
    /// </summary>
    internal static unsafe byte GetRtcpDefaultInterval30(CRtcpSession* session)
    {
        return 30;
    }

    internal static unsafe byte GetRtcpDefaultInterval40(CRtcpSession* session)
    {
        return 40;
    }

    /// <summary>
    /// Returns the value cbtl reports.
    /// </summary>
    internal static unsafe ulong GetDefaultTimeSourceNow(CRtcpSession.CDefaultTimeSource* timeSource)
    {
        return cbtl();
    }
}
