internal partial class Module1 {
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, bf.__clr_placement_new_t __unnamed002)
    {
        // Placement form: no memory is allocated, and the supplied address is returned unchanged.
        return _Where;
    }
    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }
    /// <summary>
    /// The exception_ptr's address is handed to __ExceptionPtrDestroy as an untyped pointer, and no
    /// other step follows.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* a)
    {
        __ExceptionPtrDestroy((void*)a);
    }
    internal static unsafe STraceNode* AsTraceNode(STraceNode* a)
    {
        return a;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CMarshaler* AssignMarshaler(CMarshaler* a, CMarshaler* rMarshaler)
    {
        // The two calls on a run in this order before a is returned, so the assignment can be
        // chained.
        cawt(a);
        cawo(a, rMarshaler);
        return a;
    }
    internal static unsafe CBinarySemaphore* InitBinarySemaphore(CBinarySemaphore* a, CBinarySemaphore.EInitValue eVal, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bAllowTimedWait)
    {
        // The semaphore is built with a maximum count of 1, and the starting count comes from
        // eVal. This is what makes it binary.
        cbrh((CSemaphore*)a, (uint)(int)eVal, 1u, bAllowTimedWait);
        // bAllowTimedWait goes to cbrh unchanged, next to the count limits. The same pointer is
        // returned so that construction can be chained.
        return a;
    }
    /// <summary>
    /// This is the tear-down for InitBinarySemaphore. The binary semaphore is viewed as its
    /// CSemaphore base and passed to cbrj. The wait and release calls below use the same base view.
    /// </summary>
    internal static unsafe void DestroyBinarySemaphore(CBinarySemaphore* a)
    {
        cbrj((CSemaphore*)a);
    }
    /// <summary>
    /// bvys works on the stats in place. The same pointer is returned, so the caller can keep using
    /// the reset object in one expression.
    /// </summary>
    internal static unsafe XfRtpJitterBufferStats* ResetJitterBufferStats(XfRtpJitterBufferStats* a)
    {
        bvys(a);
        return a;
    }
    /// <summary>
    /// Only the first 8 bytes of _Right are copied into a, and anything past them in a is left as
    /// it was. Returning a lets assignments chain.
    /// </summary>
    internal static unsafe std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* a, std._Iterator_base12* _Right)
    {
        *(long*)a = *(long*)_Right;
        return a;
    }
    internal static unsafe bool* ForwardBool(bool* rParam)
    {
        return rParam;
    }
    internal static unsafe void** ForwardVoidPointer(void** rParam)
    {
        return rParam;
    }
    /// <summary>
    /// Example: with *_Left = 7 and *_Right = 3, the test 3 &gt;= 7 is false, so _Right, the
    /// pointer to 3, comes back.
    /// </summary>
    internal static unsafe ulong* MaxUlongPointer(ulong* _Left, ulong* _Right)
    {
        // Returns the pointer to the smaller of the two values. On a tie it returns _Left.
        return *_Right >= *_Left ? _Left : _Right;
    }
    /// <summary>
    /// Example: with *_Left = 2 and *_Right = 9, the test 9 &gt;= 2 holds, so _Left is returned.
    /// </summary>
    internal static unsafe uint* MaxUintPointer(uint* _Left, uint* _Right)
    {
        // Returns the pointer to the smaller of the two values. On a tie it returns _Left.
        return *_Right >= *_Left ? _Left : _Right;
    }
    /// <summary>
    /// Example: with *_Left = -1 and *_Right = 4, the test -1 &gt;= 4 is false, so _Right is
    /// returned.
    /// </summary>
    internal static unsafe int* MaxIntPointer(int* _Left, int* _Right)
    {
        // Returns the pointer to the larger of the two values. On a tie it returns _Left.
        return *_Left >= *_Right ? _Left : _Right;
    }
    /// <summary>
    /// The cast adds no offset. The AATreeNode at a must therefore begin with the
    /// CAATreeBase.CAATreeNode layout for the result to be usable.
    /// </summary>
    internal static unsafe CAATreeBase.CAATreeNode* CastToAATreeNode(AATreeNode* a)
    {
        return (CAATreeBase.CAATreeNode*)a;
    }
    internal static unsafe void ClearRtpInterruptEntry(NativeRecord46* a, void* pvoid)
    {
    }
    internal static unsafe void CopyRtpInterruptEntry(NativeRecord46* a, void* pvoid)
    {
    }
    internal static unsafe void ClearSessionStateEntry(NativeRecord47* a, void* pvoid)
    {
    }
    internal static unsafe void CopySessionStateEntry(NativeRecord47* a, void* pvoid)
    {
    }
    /// <summary>
    /// The record is viewed as CAATreeBase with no offset. rElement is passed untyped, so casr
    /// receives only its address. InsertTreeSlot and InsertTreeNode below follow the same path for
    /// other record and element types.
    /// </summary>
    internal static unsafe int InsertTreeElement(RecordBlock152* a, EncoderState* rElement, void** ppAllocatedZone)
    {
        // ppAllocatedZone receives the slot set by casr, and the status code is returned
        // unchanged.
        return casr((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
    }
    /// <summary>
    /// Only the holder's address is reinterpreted as uint*, and no value is read or converted. The
    /// holder must keep a uint at its start for the result to be meaningful.
    /// </summary>
    internal static unsafe uint* CastToUintPointer(yk* a)
    {
        return (uint*)a;
    }
    internal static unsafe void** CastToVoidPointerPointer(yl* a)
    {
        return (void**)a;
    }
    internal static unsafe CSdpParser.ERtpCompressionAlgorithm* CastToCompressionAlgorithm(ym* a)
    {
        return (CSdpParser.ERtpCompressionAlgorithm*)a;
    }
    internal static unsafe int* CastToIntPointer(yn* a)
    {
        return (int*)a;
    }
    internal static unsafe CChannelTransportMgr** CastToTransportMgrPointers(yo* a)
    {
        return (CChannelTransportMgr**)a;
    }
    internal static unsafe void ClearTransportMgrHolder(yo* a)
    {
    }
    internal static unsafe yo* ForwardTransportMgrHolder(yo* a)
    {
        return a;
    }
    internal static unsafe void ClearIntHolder(yn* a)
    {
    }
    internal static unsafe yn* ForwardIntHolder(yn* a)
    {
        return a;
    }
    internal static unsafe void ClearCompressionHolder(ym* a)
    {
    }
    internal static unsafe ym* ForwardCompressionHolder(ym* a)
    {
        return a;
    }
    internal static unsafe void ClearVoidPointerHolder(yl* a)
    {
    }
    internal static unsafe yl* ForwardVoidPointerHolder(yl* a)
    {
        return a;
    }
    internal static unsafe void ClearUintHolder(yk* a)
    {
    }
    internal static unsafe yk* ForwardUintHolder(yk* a)
    {
        return a;
    }
    /// <summary>
    /// This is the same reinterpretation as CastToUintPointer, and both return the identical
    /// address for the same holder.
    /// </summary>
    internal static unsafe uint* CastUintBuffer(yk* a)
    {
        return (uint*)a;
    }
    internal static unsafe void** CastVoidPointerBuffer(yl* a)
    {
        return (void**)a;
    }
    internal static unsafe CSdpParser.ERtpCompressionAlgorithm* CastCompressionBuffer(ym* a)
    {
        return (CSdpParser.ERtpCompressionAlgorithm*)a;
    }
    internal static unsafe int* CastIntBuffer(yn* a)
    {
        return (int*)a;
    }
    internal static unsafe CChannelTransportMgr** CastTransportMgrBuffer(yo* a)
    {
        return (CChannelTransportMgr**)a;
    }
    internal static unsafe EncoderState* CastToConfigPointer(yp* a)
    {
        return (EncoderState*)a;
    }
    internal static unsafe void ClearConfigHolder(yp* a)
    {
    }
    internal static unsafe yp* ForwardConfigHolder(yp* a)
    {
        return a;
    }
    /// <summary>
    /// The third parameter only selects this overload and its value is never read. As in the other
    /// placement overloads, _Where is returned and no memory is allocated.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, aq.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    /// <summary>
    /// caxt receives the record itself, cast to CString with no offset, so a CString must sit at
    /// the very start of SDnsRecord.
    /// </summary>
    internal static unsafe void DestroyDnsRecordName(IAsyncResolverUser.SDnsRecord* a)
    {
        caxt((CString*)a);
    }
    internal static unsafe void DestroySocketAddr(RecordBlock13* a, void* pvoid)
    {
        // The entry is located through pvoid. The container argument a is unused.
        ccmz((CSocketAddr*)pvoid);
    }
    /// <summary>
    /// The two-pointer ccmz overload gets the destination first and the source second. As in
    /// DestroySocketAddr, the container a is not read.
    /// </summary>
    internal static unsafe void CopySocketAddr(RecordBlock13* a, void* pvoidDestination, void* pvoidSource)
    {
        ccmz((CSocketAddr*)pvoidDestination, (CSocketAddr*)pvoidSource);
    }
    /// <summary>
    /// Destroy uses the one-argument bwir overload. ReleaseSrvRecordData instead uses bwjh, the
    /// same call that DeleteSrvRecordData makes before its optional free.
    /// </summary>
    internal static unsafe void DestroySrvRecordData(RecordBlock02* a, void* pvoid)
    {
        bwir((CDnsPacket.SSrvRecordData*)pvoid);
    }
    /// <summary>
    /// The destination comes first and the source second, the same order as every other copy
    /// callback here.
    /// </summary>
    internal static unsafe void CopySrvRecordData(RecordBlock02* a, void* pvoidDestination, void* pvoidSource)
    {
        bwir((CDnsPacket.SSrvRecordData*)pvoidDestination, (CDnsPacket.SSrvRecordData*)pvoidSource);
    }
    /// <summary>
    /// Releasing runs bwjh but never frees the entry's memory. Only DeleteSrvRecordData with bit 0
    /// set frees it, after that same call.
    /// </summary>
    internal static unsafe void ReleaseSrvRecordData(RecordBlock02* a, void* pvoid)
    {
        bwjh((CDnsPacket.SSrvRecordData*)pvoid);
    }
    internal static unsafe void DestroyCStringEntry(RecordBlock14* a, void* pvoid)
    {
        caxr((CString*)pvoid);
    }
    internal static unsafe void CopyCStringEntry(RecordBlock14* a, void* pvoidDestination, void* pvoidSource)
    {
        caxr((CString*)pvoidDestination, (CString*)pvoidSource);
    }
    internal static unsafe void DestroySrvRecordEntry(RecordBlock24* a, void* pvoid)
    {
        bwfc((IAsyncResolverUser.SSrvRecord*)pvoid);
    }
    internal static unsafe void CopySrvRecordEntry(RecordBlock24* a, void* pvoidDestination, void* pvoidSource)
    {
        bwfc((IAsyncResolverUser.SSrvRecord*)pvoidDestination, (IAsyncResolverUser.SSrvRecord*)pvoidSource);
    }
    /// <summary>
    /// bwff is the same cleanup that DeleteAsyncSrvRecord runs before its optional 152-byte free.
    /// Here the block stays allocated.
    /// </summary>
    internal static unsafe void ReleaseSrvRecordEntry(RecordBlock24* a, void* pvoid)
    {
        bwff((IAsyncResolverUser.SSrvRecord*)pvoid);
    }
    internal static unsafe void DestroySrvRecordItem(RecordBlock40* a, void* pvoid)
    {
        bwfh((SSrvRecord*)pvoid);
    }
    internal static unsafe void CopySrvRecordItem(RecordBlock40* a, void* pvoidDestination, void* pvoidSource)
    {
        bwfh((SSrvRecord*)pvoidDestination, (SSrvRecord*)pvoidSource);
    }
    /// <summary>
    /// bwfk matches the cleanup step of DeleteSrvRecord, but the 240-byte block is not freed.
    /// </summary>
    internal static unsafe void ReleaseSrvRecordItem(RecordBlock40* a, void* pvoid)
    {
        bwfk((SSrvRecord*)pvoid);
    }
    internal static unsafe void DestroyEnumServiceEntry(RecordBlock38* a, void* pvoid)
    {
        bwfi((SEnumService*)pvoid);
    }
    /// <summary>
    /// bwji is the same cleanup that DeleteEnumService runs, without freeing the 120-byte block.
    /// </summary>
    internal static unsafe void ReleaseEnumServiceEntry(RecordBlock38* a, void* pvoid)
    {
        bwji((SEnumService*)pvoid);
    }
    internal static unsafe void* DeleteSrvRecordData(CDnsPacket.SSrvRecordData* a, uint A_0)
    {
        // The record is cleaned up first. Bit 0 of A_0 then decides whether its 128-byte block is
        // also freed. The pointer is returned either way, so after a free the caller must not
        // dereference the result.
        bwjh(a);
        // Example: A_0 = 1 or A_0 = 3 has bit 0 set, so the 128 bytes are freed. A_0 = 0 or A_0 =
        // 2 only runs bwjh and leaves the block allocated.
        if ((A_0 & 1u) != 0u) {
            delete((void*)a, 128ul);
        }
        return (void*)a;
    }
    internal static unsafe void* DeleteAsyncSrvRecord(IAsyncResolverUser.SSrvRecord* a, uint A_0)
    {
        // Same pattern as DeleteSrvRecordData, but the block is 152 bytes. The size passed to
        // delete must match the type's layout.
        bwff(a);
        // Example: A_0 = 2 leaves bit 0 clear, so only bwff runs and the 152 bytes stay with the
        // caller.
        if ((A_0 & 1u) != 0u) {
            delete((void*)a, 152ul);
        }
        return (void*)a;
    }
    internal static unsafe void* DeleteSrvRecord(SSrvRecord* a, uint A_0)
    {
        // Same pattern, with a 240-byte block freed only when bit 0 of A_0 is set.
        bwfk(a);
        if ((A_0 & 1u) != 0u) {
            delete((void*)a, 240ul);
        }
        return (void*)a;
    }
    internal static unsafe void* DeleteEnumService(SEnumService* a, uint A_0)
    {
        // Same pattern, with a 120-byte block freed only when bit 0 of A_0 is set.
        bwji(a);
        if ((A_0 & 1u) != 0u) {
            delete((void*)a, 120ul);
        }
        return (void*)a;
    }
    /// <summary>
    /// As with the other placement overloads, the tag parameter only selects the overload, and
    /// _Where is returned untouched.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, bq.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    internal static unsafe void* CastToAudioChannelVoid(CMspAudioChannel* a)
    {
        return (void*)a;
    }
    /// <summary>
    /// Does nothing, and nSendingBitrate is ignored.
    /// </summary>
    internal static unsafe void SetAudioChannelBitrate(CMspAudioChannel* a, int nSendingBitrate)
    {
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, ca.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    /// <summary>
    /// The block is passed to dcjc without a null check. FreeSrtpConfigParams tests for null before
    /// calling the same routine.
    /// </summary>
    internal static unsafe void FreeBlock(void* pvoidBlock)
    {
        dcjc(pvoidBlock);
    }
    internal static unsafe uint GetVectorLength(CVectorBase* a)
    {
        // Always returns zero, whatever the vector holds.
        return 0u;
    }
    internal static unsafe uint GetBlobSize(CBlob* a)
    {
        return 0u;
    }
    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        return @new(_Bytes);
    }
    internal static unsafe void ClearContainerBase(std._Container_base0* a)
    {
    }
    internal static unsafe void CopyContainerBase(std._Container_base0* a, std._Container_base0* A_0)
    {
    }
    internal static unsafe void SetContainerAllocator(std._Container_base0* a, std._Fake_allocator* A_0)
    {
    }
    /// <summary>
    /// Both arguments are ignored and a is returned as is, so this construction leaves the memory
    /// at a unchanged.
    /// </summary>
    internal static unsafe std._Fake_proxy_ptr_impl* InitFakeProxyPtr(std._Fake_proxy_ptr_impl* a, std._Fake_allocator* A_0, std._Container_base0* A_1)
    {
        return a;
    }
    internal static unsafe void ClearFakeProxyPtr(std._Fake_proxy_ptr_impl* a)
    {
    }
    internal static unsafe void FreeSrtpConfigParams(ISrtpCfg.SSrtpConfigParams* pInstance)
    {
        // A null pointer is skipped, so freeing an absent config is a no-op.
        if (pInstance != null) {
            dcjc((void*)pInstance);
        }
    }
    internal static unsafe void ClearStringBase(std.ahc* a)
    {
    }
    internal static unsafe void ClearStringStorage(std.StdStringBase* a)
    {
    }
    internal static unsafe OpaqueNativeBlock44** ForwardAhiPointer(OpaqueNativeBlock44** rParam)
    {
        return rParam;
    }
    internal static unsafe std.ahk* ForwardAllocator(std.ahk* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void ClearStringBuffer(std.StdStringBase._Bxty* a)
    {
    }
    internal static unsafe std.ahk* AssignAllocator(std.ahk* a, std.ahk* _Al)
    {
        return a;
    }
    /// <summary>
    /// The handle is reinterpreted as the allocator at the same address, with no offset.
    /// CastToAllocatorView gives the identical pointer.
    /// </summary>
    internal static unsafe std.ahk* CastToAllocator(std.StdStringHandle* a)
    {
        return (std.ahk*)a;
    }
    internal static unsafe std.ahk* CastToAllocatorView(std.StdStringHandle* a)
    {
        return (std.ahk*)a;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ahk* CopyAssignAllocator(std.ahk* a, std.ahk* A_0)
    {
        return a;
    }
    internal static unsafe std.ahk* ForwardAllocatorRef(std.ahk* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// One byte more than *_Capacity is requested, and *_Capacity holds its original value again on
    /// return. Example: a capacity of 15 asks AllocateBufferChecked for 16 bytes. A capacity of
    /// 4095 asks for 4096, which crosses into the bwoy path.
    /// </summary>
    internal static unsafe sbyte* AllocateStringBuffer(std.ahk* _Al, ulong* _Capacity)
    {
        *(long*)_Capacity = *(long*)_Capacity + 1L;
        ulong _Bytes = (ulong)*(long*)_Capacity;
        // If _Capacity started at ulong.MaxValue, the increment wraps it to zero, so this call
        // returns null and the decrement restores the original value.
        sbyte* _Ptr = AllocateBufferChecked(_Al, _Bytes);
        *(long*)_Capacity = *(long*)_Capacity + -1L;
        return _Ptr;
    }
    /// <summary>
    /// Only the pointer value stored at a is copied into _Obj, and the bytes it points to are not
    /// duplicated. Both slots then refer to the same buffer, and CopyBufferPointer behaves the same
    /// way.
    /// </summary>
    internal static unsafe void AssignBufferPointer(sbyte** _Obj, sbyte** a)
    {
        *(long*)_Obj = *(long*)a;
    }
    internal static unsafe sbyte* ForwardBufferPointer(sbyte* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe std.StdStringBase* ForwardStringStorage(std.StdStringBase* _Val)
    {
        return _Val;
    }
    internal static unsafe void CopyBufferPointer(sbyte** _Obj, sbyte** a)
    {
        *(long*)_Obj = *(long*)a;
    }
    /// <summary>
    /// The string base is reinterpreted at the same address, just as CastToAllocatorFromStringView
    /// does.
    /// </summary>
    internal static unsafe std.ahk* CastToAllocatorFromString(std.ahc* a)
    {
        return (std.ahk*)a;
    }
    internal static unsafe std.ahk* CastToAllocatorFromStringView(std.ahc* a)
    {
        return (std.ahk*)a;
    }
    internal static unsafe void ClearStringBufferAlt(std.StdStringBase._Bxty* a)
    {
    }
    internal static unsafe void ClearStringStorageAlt(std.StdStringBase* a)
    {
    }
    internal static unsafe ulong* MaxUlongBound(ulong* _Left, ulong* _Right)
    {
        // Returns the pointer to the larger value, preferring _Left on ties.
        return *_Left >= *_Right ? _Left : _Right;
    }
    internal static unsafe void CopyAllocatorView(std.StdStringHandle* a, std.StdStringHandle* _Right)
    {
    }
    internal static unsafe ulong GetAllocatorMaxSize(std.StdStringHandle* a)
    {
        // Reports long.MaxValue as an unsigned size, not ulong.MaxValue, so size arithmetic stays
        // in the signed range.
        return 9223372036854775807ul;
    }
    /// <summary>
    /// Exactly one byte is copied from _Right to _Left, and no length or neighbouring byte changes.
    /// </summary>
    internal static unsafe void AssignBufferByte(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }
    /// <summary>
    /// Example: a count of 16 asks for 16 bytes, while AllocateStringBuffer given a capacity of 16
    /// asks for 17.
    /// </summary>
    internal static unsafe sbyte* AllocateBufferByCount(std.ahk* _Al, ulong* _Count)
    {
        // Allocates exactly *_Count bytes with no terminator slot, unlike AllocateStringBuffer. A
        // zero count gives null.
        return AllocateBufferChecked(_Al, (ulong)*(long*)_Count);
    }
    internal static unsafe sbyte** ForwardBufferPointerRef(sbyte** _Val)
    {
        return _Val;
    }
    internal static unsafe sbyte** ForwardBufferArg(sbyte** _Arg)
    {
        return _Arg;
    }
    internal static unsafe sbyte** ForwardBufferArgAlt(sbyte** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void ClearBufferPointer(sbyte** _Obj)
    {
    }
    internal static long GetLongMaxValue()
    {
        return long.MaxValue;
    }
    internal static unsafe ulong GetAllocatorMaxCount(std.ahk* A_0)
    {
        // Unlike GetAllocatorMaxSize, this returns the full unsigned maximum.
        return ulong.MaxValue;
    }
    internal static unsafe sbyte* AllocateBufferChecked(std.ahk* a, ulong _Count)
    {
        // A zero count never allocates and yields null, so callers must accept a null buffer for
        // empty requests. Counts of 4096 bytes or more go through bwoy and smaller ones through
        // @new, so a buffer must be freed by the path matching its size.
        void* _Ptr = _Count == 0ul ? null : (_Count >= 4096ul ? bwoy(_Count) : @new(_Count));
        // Examples: a count of 0 gives null, 4095 goes to @new, and 4096 goes to bwoy. The pointer
        // is returned as sbyte* with no further check.
        return (sbyte*)_Ptr;
    }
    internal static unsafe void* AllocateBlock(ulong _Bytes)
    {
        // Zero bytes returns null without calling either allocator, the same rule as
        // AllocateBufferChecked.
        if (_Bytes == 0ul)
        {
            return null;
        }

        // The 4096-byte threshold must stay equal to the one in AllocateBufferChecked, or blocks
        // of the same size would be split across two allocation paths.
        return _Bytes >= 4096ul ? bwoy(_Bytes) : @new(_Bytes);
    }
    internal static unsafe ulong IdentityCount(ulong _Count)
    {
        return _Count;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, ji.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    /// <summary>
    /// The address is returned with its type dropped and no offset applied.
    /// </summary>
    internal static unsafe void* CastToVideoChannelVoid(CMspVideoChannel* a)
    {
        return (void*)a;
    }
    internal static unsafe void SetVideoChannelBitrate(CMspVideoChannel* a, int nSendingBitrate)
    {
    }
    internal static unsafe void DestroyBlobEntry(OpaqueRecord06* a, void* pvoid)
    {
        // The 0L argument is the only difference from the copy overload below.
        catv((CBlob*)pvoid, 0L);
    }
    internal static unsafe void CopyBlobEntry(OpaqueRecord06* a, void* pvoidDestination, void* pvoidSource)
    {
        catv((CBlob*)pvoidDestination, (CBlob*)pvoidSource);
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, dd.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    /// <summary>
    /// The 8-byte count is copied into a, and a is returned. AssignTicks and GetTicksValue write
    /// and read the same single long.
    /// </summary>
    internal static unsafe std.chrono.ajx* AssignDurationTicks(std.chrono.ajx* a, long* _Val)
    {
        *(long*)a = *_Val;
        return a;
    }
    /// <summary>
    /// The int becomes the whole stored value of a, and GetIntValue reads it back unchanged.
    /// </summary>
    internal static unsafe std.chrono.ajz* AssignDurationInt(std.chrono.ajz* a, int* _Val)
    {
        *(int*)a = *_Val;
        return a;
    }
    internal static unsafe std.chrono.akj* MultiplyHours(std.chrono.akj* a, std.chrono.ajz* _Left, double* _Right)
    {
        // The integer count is widened to double before multiplying, so the product cannot
        // overflow int. For example, 3 times 0.5 gives 1.5.
        double _Mem0 = (double)*(int*)_Left;
        *(double*)a = *_Right * _Mem0;
        return a;
    }
    internal static unsafe std.chrono.akk* AddDurationSpan(std.chrono.akk* a, std.chrono.ajx* _Left, std.chrono.akj* _Right)
    {
        double _Mem0 = *(long*)_Left;
        // 36,000,000,000 is 3600 seconds times 10,000,000, the number of 100-nanosecond units in
        // one hour. The hour value is scaled into the same unit as the long count in _Left before
        // the two are added.
        double _Mem1 = *(double*)_Right * 36000000000.0;
        *(double*)a = _Mem0 + _Mem1;
        // Example: a count of 0 plus 1.5 gives 54,000,000,000. The sum is a double, so counts
        // larger than 2^53 can lose their lowest digits.
        return a;
    }
    /// <summary>
    /// The double count is divided by 10,000, and the cast to long drops the fraction toward zero.
    /// Example: 54,000,000,000 gives 5,400,000, and 9,999 gives 0.
    /// </summary>
    internal static unsafe std.chrono.ake* ConvertToTicks(std.chrono.ake* a, std.chrono.akk* _Dur)
    {
        double _Mem0 = *(double*)_Dur;
        *(long*)a = (long)(_Mem0 / 10000.0);
        return a;
    }
    internal static unsafe long GetTicks(std.chrono.ake* a)
    {
        return *(long*)a;
    }
    /// <summary>
    /// The int is widened to double exactly, since every int fits in a double. No scaling is
    /// applied, unlike in AssignMillisFromHours.
    /// </summary>
    internal static unsafe std.chrono.akj* AssignHoursFromInt(std.chrono.akj* a, std.chrono.ajz* _Dur)
    {
        double _Mem0 = *(int*)_Dur;
        *(double*)a = _Mem0;
        return a;
    }
    internal static unsafe std.chrono.akj* AssignHoursDouble(std.chrono.akj* a, double* _Val)
    {
        *(double*)a = *_Val;
        return a;
    }
    /// <summary>
    /// The long count is copied without scaling. The conversion to double is exact only for
    /// magnitudes up to 2^53.
    /// </summary>
    internal static unsafe std.chrono.akk* AssignMillisFromTicks(std.chrono.akk* a, std.chrono.ajx* _Dur)
    {
        double _Mem0 = *(long*)_Dur;
        *(double*)a = _Mem0;
        return a;
    }
    /// <summary>
    /// The value is scaled by the same 36,000,000,000 factor that AddDurationSpan uses. Example:
    /// 2.0 becomes 72,000,000,000.
    /// </summary>
    internal static unsafe std.chrono.akk* AssignMillisFromHours(std.chrono.akk* a, std.chrono.akj* _Dur)
    {
        double _Mem0 = *(double*)_Dur;
        *(double*)a = _Mem0 * 36000000000.0;
        return a;
    }
    internal static unsafe std.chrono.akk* AssignMillisDouble(std.chrono.akk* a, double* _Val)
    {
        *(double*)a = *_Val;
        return a;
    }
    internal static unsafe std.chrono.ake* AssignTicks(std.chrono.ake* a, long* _Val)
    {
        *(long*)a = *_Val;
        return a;
    }
    internal static unsafe double GetMillisValue(std.chrono.akk* a)
    {
        return *(double*)a;
    }
    internal static unsafe double GetHoursValue(std.chrono.akj* a)
    {
        return *(double*)a;
    }
    internal static unsafe long GetTicksValue(std.chrono.ajx* a)
    {
        return *(long*)a;
    }
    /// <summary>
    /// This performs the same conversion as AssignHoursFromInt, widening the int to double with no
    /// scaling.
    /// </summary>
    internal static unsafe std.chrono.akj* SetHoursFromInt(std.chrono.akj* a, std.chrono.ajz* _Dur)
    {
        double _Mem0 = *(int*)_Dur;
        *(double*)a = _Mem0;
        return a;
    }
    /// <summary>
    /// This matches AssignMillisFromTicks: the long is copied as a double without scaling.
    /// </summary>
    internal static unsafe std.chrono.akk* SetMillisFromTicks(std.chrono.akk* a, std.chrono.ajx* _Dur)
    {
        double _Mem0 = *(long*)_Dur;
        *(double*)a = _Mem0;
        return a;
    }
    /// <summary>
    /// This matches AssignMillisFromHours. Example: 0.25 becomes 9,000,000,000.
    /// </summary>
    internal static unsafe std.chrono.akk* SetMillisFromHours(std.chrono.akk* a, std.chrono.akj* _Dur)
    {
        double _Mem0 = *(double*)_Dur;
        *(double*)a = _Mem0 * 36000000000.0;
        return a;
    }
    internal static unsafe int GetIntValue(std.chrono.ajz* a)
    {
        return *(int*)a;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, th.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WaitBinarySemaphore(CBinarySemaphore* a)
    {
        // This is the wait with no timeout. The timed overload below takes milliseconds.
        return cbrk((CSemaphore*)a);
    }
    /// <summary>
    /// uWaitTimeMs goes unchanged to the two-argument cbrk, and its bool result is returned as is.
    /// The U1 attribute marshals that result as a single byte when it crosses to native code.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WaitBinarySemaphoreTimeout(CBinarySemaphore* a, ulong uWaitTimeMs)
    {
        return cbrk((CSemaphore*)a, uWaitTimeMs);
    }
    internal static unsafe void ReleaseBinarySemaphore(CBinarySemaphore* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReschedule)
    {
        // bReschedule is passed through unchanged to the release call.
        cbrl((CSemaphore*)a, bReschedule);
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, se.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, nj.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    internal static unsafe uint GetTreeCount(CAATreeBase* a)
    {
        // Always returns zero, whatever the tree holds.
        return 0u;
    }
    internal static unsafe void RemoveVectorElement(CVectorBase* a, uint uIndex)
    {
        // Removes exactly one element at uIndex.
        bwrl(a, uIndex, 1u);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.aly* CopyAssignAly(std.aly* a, std.aly* A_0)
    {
        return a;
    }
    /// <summary>
    /// Exactly one 8-byte value is copied from orig, and a is returned for chaining. The iterator,
    /// reverse and reverse-const overloads below do the same.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe JSONNode.const_iterator* CopyAssignConstIterator(JSONNode.const_iterator* a, JSONNode.const_iterator* orig)
    {
        *(long*)a = *(long*)orig;
        return a;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe JSONNode.iterator* CopyAssignIterator(JSONNode.iterator* a, JSONNode.iterator* orig)
    {
        *(long*)a = *(long*)orig;
        return a;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe JSONNode.reverse_const_iterator* CopyAssignReverseConstIterator(JSONNode.reverse_const_iterator* a, JSONNode.reverse_const_iterator* orig)
    {
        *(long*)a = *(long*)orig;
        return a;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe JSONNode.reverse_iterator* CopyAssignReverseIterator(JSONNode.reverse_iterator* a, JSONNode.reverse_iterator* orig)
    {
        *(long*)a = *(long*)orig;
        return a;
    }
    internal static unsafe int ImportCertificateX509(CCertificate* a, CBlob* pX509)
    {
        // Each certificate accessor casts to the OpenSSL-backed type, so a must actually point to
        // one.
        return cdcm((CCertificateOpenSsl*)a, pX509);
    }
    internal static unsafe int ExportCertificateX509(CCertificate* a, CBlob* pX509)
    {
        return cdcn((CCertificateOpenSsl*)a, pX509);
    }
    internal static unsafe int GetCertificateX509Bytes(CCertificate* a, CBlob* pX509)
    {
        return cdco((CCertificateOpenSsl*)a, pX509);
    }
    internal static unsafe int SetCertificateX509Bytes(CCertificate* a, CBlob* pX509)
    {
        return cdcp((CCertificateOpenSsl*)a, pX509);
    }
    /// <summary>
    /// Like the other certificate accessors, this returns the native call's int status unchanged,
    /// without inspecting it.
    /// </summary>
    internal static unsafe int GetCertificateVersion(CCertificate* a, CCertificateBase.EVersion* peVersion)
    {
        return cdcq((CCertificateOpenSsl*)a, peVersion);
    }
    internal static unsafe int GetCertificateSerialNumber(CCertificate* a, CBlob* pSerialNumber)
    {
        return cdcr((CCertificateOpenSsl*)a, pSerialNumber);
    }
    internal static unsafe int GetCertificateNotAfter(CCertificate* a, CTime* pNotAfter)
    {
        return cdcs((CCertificateOpenSsl*)a, pNotAfter);
    }
    internal static unsafe int GetCertificateNotBefore(CCertificate* a, CTime* pNotBefore)
    {
        return cdct((CCertificateOpenSsl*)a, pNotBefore);
    }
    internal static unsafe int GetCertificateIssuer(CCertificate* a, CCertificateIssuer* pIssuer)
    {
        return cdcu((CCertificateOpenSsl*)a, pIssuer);
    }
    internal static unsafe int GetCertificateSubject(CCertificate* a, CCertificateSubject* pSubject)
    {
        return cdcv((CCertificateOpenSsl*)a, pSubject);
    }
    internal static unsafe int GetCertificatePublicKey(CCertificate* a, CPublicKey* pPublicKey)
    {
        return cdcw((CCertificateOpenSsl*)a, pPublicKey);
    }
    internal static unsafe int GetCertificateSignature(CCertificate* a, CPublicKeyOpenSsl.EAlgorithm* peSignatureAlgorithm, CBlob* pSignature)
    {
        return cdcx((CCertificateOpenSsl*)a, peSignatureAlgorithm, pSignature);
    }
    internal static unsafe int GetCertificateSignatureHash(CCertificate* a, CHash.EAlgorithm* peSignatureHashAlgorithm)
    {
        return cdcy((CCertificateOpenSsl*)a, peSignatureHashAlgorithm);
    }
    /// <summary>
    /// The overload that takes eHashAlgorithm by value goes to cdcz, and the one that takes a
    /// pointer goes to cdda. Both pass pstrFingerprint through unchanged.
    /// </summary>
    internal static unsafe int GetCertificateFingerprint(CCertificate* a, CHash.EAlgorithm eHashAlgorithm, CString* pstrFingerprint)
    {
        return cdcz((CCertificateOpenSsl*)a, eHashAlgorithm, pstrFingerprint);
    }
    internal static unsafe int GetCertificateFingerprintHash(CCertificate* a, CHash.EAlgorithm* peHashAlgorithm, CString* pstrFingerprint)
    {
        return cdda((CCertificateOpenSsl*)a, peHashAlgorithm, pstrFingerprint);
    }
    /// <summary>
    /// uExtension is passed to cddb as is. GetCertificateExtensionByType selects through cddc by
    /// eType instead, and GetCertificateExtensionCount goes through cddd.
    /// </summary>
    internal static unsafe int GetCertificateExtension(CCertificate* a, uint uExtension, CCertificateExtension* pExtension)
    {
        return cddb((CCertificateOpenSsl*)a, uExtension, pExtension);
    }
    internal static unsafe int GetCertificateExtensionByType(CCertificate* a, CCertificateExtensionOpenSsl.EType eType, CCertificateExtension* pExtension)
    {
        return cddc((CCertificateOpenSsl*)a, eType, pExtension);
    }
    internal static unsafe int GetCertificateExtensionCount(CCertificate* a, uint* puExtensionCount)
    {
        return cddd((CCertificateOpenSsl*)a, puExtensionCount);
    }
    internal static unsafe int SignCertificate(CCertificate* a, CPrivateKey* pPrivateKey)
    {
        // Signing casts to the base certificate type, unlike the other accessors here.
        return ccxm((CCertificateBase*)a, pPrivateKey);
    }
    internal static unsafe int VerifyCertificateIssuer(CCertificate* a, CPublicKey* pIssuerPublicKey)
    {
        return cddf((CCertificateOpenSsl*)a, pIssuerPublicKey);
    }
    internal static unsafe void OnSessionStatisticsChanged(MediaEngine* a, int nChannelNo, IRtcpSession.SSessionStatistics* pstStats, uint uLocalSsrc, byte uSessionReceivePayloadType, CSdpParser.ERtpCompressionAlgorithm* sSessionReceiveCompressionAlgorithm, CString* sLocalFmtpOptions)
    {
    }
    internal static unsafe uint GetAllocatedCount(RecordBlock52* a)
    {
        return 0u;
    }
    internal static unsafe void RemoveRtpInterruptElement(NativeRecord46* a, uint uIndex)
    {
        // Removes exactly one element at uIndex.
        bwrl((CVectorBase*)a, uIndex, 1u);
    }
    internal static unsafe void RemoveSessionStateElement(NativeRecord47* a, uint uIndex)
    {
        // Removes exactly one element at uIndex.
        bwrl((CVectorBase*)a, uIndex, 1u);
    }
    internal static unsafe void ClearConfigIdEntry(NativeRecordE* a, void* pvoid)
    {
    }
    /// <summary>
    /// One int-sized value is copied from source to destination, so each entry here is handled as 4
    /// bytes. The clear and release callbacks for this record have empty bodies.
    /// </summary>
    internal static unsafe void CopyConfigIdEntry(NativeRecordE* a, void* pvoidDestination, void* pvoidSource)
    {
        *(int*)pvoidDestination = *(int*)pvoidSource;
    }
    internal static unsafe void ReleaseConfigIdEntry(NativeRecordE* a, void* pvoid)
    {
    }
    internal static unsafe void ClearEntry(OpaqueRecord32* a, void* pvoid)
    {
    }
    internal static unsafe void ReleaseEntry(OpaqueRecord32* a, void* pvoid)
    {
    }
    internal static unsafe yd** ForwardYdPointer(yd** rParam)
    {
        return rParam;
    }
    internal static unsafe aoc** ForwardAocPointer(aoc** rParam)
    {
        return rParam;
    }
    internal static unsafe uint GetVectorCount(RecordBlock082* a)
    {
        return 0u;
    }
    /// <summary>
    /// ClearTreeElement and RemoveTreeElement both call casm with the same arguments, so they have
    /// the same effect.
    /// </summary>
    internal static unsafe void ClearTreeElement(RecordBlock152* a, EncoderState* rElement)
    {
        casm((CAATreeBase*)a, (void*)rElement);
    }
    internal static unsafe int InsertRtpInterruptListeners(NativeRecord46* a, uint uIndex, uint uCount, MediaEngine.SRtpInterruptListener* rElement)
    {
        // Inserts uCount elements at uIndex. The return value is the status from catp.
        return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
    }
    /// <summary>
    /// This takes the same catp path as InsertRtpInterruptListeners, with rElement passed untyped.
    /// InsertConfigIds below does the same for config ids.
    /// </summary>
    internal static unsafe int InsertRtpSessionListeners(NativeRecord47* a, uint uIndex, uint uCount, MediaEngine.SRtpSessionStateListener* rElement)
    {
        return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
    }
    internal static unsafe int InsertConfigIds(NativeRecordE* a, uint uIndex, uint uCount, PIAL.eConfigId* rElement)
    {
        return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
    }
    internal static unsafe PIAL.SPropertyValue* CastToPropertyValue(aol* a)
    {
        return (PIAL.SPropertyValue*)a;
    }
    internal static unsafe PIAL.eConfigId* CastToConfigId(aom* a)
    {
        return (PIAL.eConfigId*)a;
    }
    internal static unsafe CString* CastToCString(aon* a)
    {
        return (CString*)a;
    }
    internal static unsafe CSdpParser.ERtpCompressionAlgorithm* CastToCompressionSetting(aoo* a)
    {
        return (CSdpParser.ERtpCompressionAlgorithm*)a;
    }
    internal static unsafe void ClearCString(aon* a)
    {
    }
    internal static unsafe void ClearConfigId(aom* a)
    {
    }
    internal static unsafe void ClearPropertyValue(aol* a)
    {
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.StringRefHandle* CopyAssignAhz(std.StringRefHandle* a, std.StringRefHandle* A_0)
    {
        return a;
    }
    internal static unsafe int InsertTreeSlot(RecordBlock242* a, ShardHandle* rElement, void** ppAllocatedZone)
    {
        return casr((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
    }
    internal static unsafe void RemoveTreeElement(RecordBlock152* a, EncoderState* rElement)
    {
        casm((CAATreeBase*)a, (void*)rElement);
    }
    internal static unsafe int InsertTreeNode(RecordBlock09* a, SocketOptions* rElement, void** ppAllocatedZone)
    {
        return casr((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
    }
    internal static unsafe PIAL.ePropertyId* CastToPropertyId(aph* a)
    {
        return (PIAL.ePropertyId*)a;
    }
    /// <summary>
    /// This shares its name with the yp overload but yields PIAL.Config**. The argument type
    /// decides which one is called.
    /// </summary>
    internal static unsafe PIAL.Config** CastToConfigPointer(api* a)
    {
        return (PIAL.Config**)a;
    }
    internal static unsafe void ClearConfigPointer(api* a)
    {
    }
    internal static unsafe api* ForwardConfigPointer(api* a)
    {
        return a;
    }
    internal static unsafe void ClearPropertyId(aph* a)
    {
    }
    internal static unsafe aph* ForwardPropertyId(aph* a)
    {
        return a;
    }
    internal static unsafe aon* ForwardCString(aon* a)
    {
        return a;
    }
    internal static unsafe aom* ForwardConfigId(aom* a)
    {
        return a;
    }
    internal static unsafe aol* ForwardPropertyValue(aol* a)
    {
        return a;
    }
    internal static unsafe PIAL.SPropertyValue* CastToPropertyValueView(aol* a)
    {
        return (PIAL.SPropertyValue*)a;
    }
    internal static unsafe PIAL.eConfigId* CastToConfigIdView(aom* a)
    {
        return (PIAL.eConfigId*)a;
    }
    internal static unsafe CString* CastToCStringView(aon* a)
    {
        return (CString*)a;
    }
    internal static unsafe PIAL.ePropertyId* CastToPropertyIdView(aph* a)
    {
        return (PIAL.ePropertyId*)a;
    }
    internal static unsafe PIAL.Config** CastToConfigPointerView(api* a)
    {
        return (PIAL.Config**)a;
    }
    internal static unsafe ShardHandle* CastToYa(aqd* a)
    {
        return (ShardHandle*)a;
    }
    internal static unsafe SocketOptions* CastToAnp(aqe* a)
    {
        return (SocketOptions*)a;
    }
    internal static unsafe void ClearAnp(aqe* a)
    {
    }
    internal static unsafe aqe* ForwardAnp(aqe* a)
    {
        return a;
    }
    internal static unsafe void ClearYa(aqd* a)
    {
    }
    internal static unsafe aqd* ForwardYa(aqd* a)
    {
        return a;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, cf.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, di.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, px.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }
    internal static unsafe void ReleaseIteratorBase(std._Iterator_base0* a, void* A_0)
    {
    }
    internal static unsafe std.art* ResetArt(std.art* a)
    {
        *(long*)a = (long)0;
        return a;
    }
    /// <summary>
    /// The stored 8-byte value is zeroed. Two aru values reset here then compare equal in
    /// IsEqualIterator, which looks only at these 8 bytes.
    /// </summary>
    internal static unsafe std.aru* ResetAru(std.aru* a)
    {
        *(long*)a = (long)0;
        return a;
    }
    internal static unsafe void OnMediaManagerReleased(CMediaManager* a)
    {
    }
    internal static unsafe void ShutdownMediaManager(CMediaManager* a)
    {
    }
    internal static unsafe void ResetMediaManager(CMediaManager* a)
    {
    }
    internal static unsafe std.arx* AssignIteratorValue(std.aro* a, std.arx* b, std.arw* _Val)
    {
        // Writes into b, then returns b, not a.
        bxdu((std.StreamBuffer*)a, b, _Val);
        return b;
    }
    internal static unsafe std.arn* ResetArn(std.arn* a)
    {
        *(long*)a = (long)0;
        return a;
    }
    /// <summary>
    /// Example: a stored pointer value of 4096 yields the address 4128.
    /// </summary>
    internal static unsafe std.ase* GetSentinelAddress(std.art* a)
    {
        // Reads the pointer stored in a and offsets it by 32 bytes. The result is an address
        // computed from that pointer, and nothing is dereferenced.
        return (std.ase*)(*(long*)a + 32L);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(std.aru* a, std.aru* _Right)
    {
        // Iterators are unequal exactly when their stored 8-byte values differ. The byte
        // conversion only negates the equality test.
        return *(long*)a != *(long*)_Right;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualIterator(std.aru* a, std.aru* _Right)
    {
        // Equality compares only the stored 8-byte values.
        return *(long*)a == *(long*)_Right;
    }
    /// <summary>
    /// The 64-bit result of bxdv is stored directly as the 8-byte value of b. b is returned, not a,
    /// the same pattern as AssignIteratorValue.
    /// </summary>
    internal static unsafe std.art* FindObserverIterator(std.StreamBuffer* a, std.art* b, IMediaObserver** _Keyval)
    {
        *(long*)b = bxdv(a, _Keyval);
        return b;
    }
}
