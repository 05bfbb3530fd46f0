/*
 * Thin helper layer that the socket, DNS resolver, tracing and certificate code call into. Most
 * methods either return their argument unchanged, or reinterpret a pointer as a base or OpenSSL
 * layout and forward to one core routine, passing its status back as is. Container helpers come in
 * per-element groups of erase, construct, copy and destruct callbacks. Pointer-element lists and
 * vectors copy 8 bytes and do nothing on construct or destruct, while NAPTR lists construct, copy
 * and destroy whole records. The TCP state accessors serialize through a critical section whose
 * pointer sits 8 bytes into the handle, and tracing start stops tracing again when the core start
 * fails.
 */
using System;
using System.Runtime.InteropServices;

internal static partial class Module1
{
    /// <summary>
    /// Returns the same pointer it receives, with no offset applied; the other Get*Handle and
    /// Get*View accessors here behave the same way.
    /// </summary>
    internal static unsafe MemoryQueueBase* GetMemoryQueue(MemoryQueueBase* self)
    {
        return self;
    }

    /// <summary>
    /// Does nothing, so destroying a BuiHandle here releases no resources.
    /// </summary>
    internal static unsafe void DestroyBuiHandle(BuiHandle* self)
    {
    }

    internal static unsafe BuiHandle* GetBuiHandle(BuiHandle* self)
    {
        return self;
    }

    /// <summary>
    /// Clears every bit of CpuInfoFlags. FinalizeCCpuInfo does exactly the same, so calling either
    /// or both, in any order, leaves the flags at zero.
    /// </summary>
    internal static void ResetCpuInfo()
    {
        CpuInfoFlags = 0u;
    }

    internal static void FinalizeCCpuInfo()
    {
        CpuInfoFlags = 0u;
    }

    /// <summary>
    /// Forwards to IsEqualSEComGuid; the U1 marshalling makes the result a single byte when it
    /// crosses into native code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualEComCLSID(SEComGuid* clsid1, SEComGuid* clsid2)
    {
        return IsEqualSEComGuid(clsid1, clsid2);
    }

    /// <summary>
    /// Treats the socket list as its CListBase and lets the base reserve room for uUpToCapacity
    /// elements.
    /// </summary>
    internal static unsafe int ReserveListCapacity(RecordBlock25* self, uint uUpToCapacity)
    {
        return ReserveListBaseCapacity((CListBase*)self, uUpToCapacity);
    }

    /// <summary>
    /// Removes one element (count 1) at uIndex through the list base.
    /// </summary>
    internal static unsafe void EraseSocketListItem(RecordBlock25* self, uint uIndex)
    {
        RemoveListItem((CListBase*)self, uIndex, 1u);
    }

    /// <summary>
    /// Construct callback for socket list slots; it does nothing, so a new slot keeps its existing
    /// bytes until a copy fills it.
    /// </summary>
    internal static unsafe void ConstructSocketListItem(RecordBlock25* self, void* pvoid)
    {
    }

    /// <summary>
    /// Each element is an 8-byte value. The copy moves one long from source to destination, with no
    /// reference counting or deep copy.
    /// </summary>
    internal static unsafe void CopySocketListItem(RecordBlock25* self, void* pvoidDestination, void* pvoidSource)
    {
        *((long*)(nint)pvoidDestination) = *((long*)(nint)pvoidSource);
    }

    /// <summary>
    /// Destruct callback does nothing, so removing an element neither releases nor frees what the
    /// stored pointer refers to.
    /// </summary>
    internal static unsafe void DestructSocketListItem(RecordBlock25* self, void* pvoid)
    {
    }

    /// <summary>
    /// Same single-element removal as EraseSocketListItem, but through the vector base.
    /// </summary>
    internal static unsafe void EraseConfigurationMgrItem(NativeRecord17* self, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)self, uIndex, 1u);
    }

    internal static unsafe void ConstructConfigurationMgrItem(NativeRecord17* self, void* pvoid)
    {
    }

    /// <summary>
    /// Same 8-byte copy as CopySocketListItem: one configuration manager pointer per element.
    /// </summary>
    internal static unsafe void CopyConfigurationMgrItem(NativeRecord17* self, void* pvoidDestination, void* pvoidSource)
    {
        *((long*)(nint)pvoidDestination) = *((long*)(nint)pvoidSource);
    }

    internal static unsafe void DestructConfigurationMgrItem(NativeRecord17* self, void* pvoid)
    {
    }

    /// <summary>
    /// Reinterprets the view handle as the vector it wraps. No offset is applied, so both must
    /// start at the same address.
    /// </summary>
    internal static unsafe NativeRecord17* GetConfigurationMgrVector(VectorViewHandle* self)
    {
        return (NativeRecord17*)self;
    }

    internal static unsafe void EraseCreationMgrItem(NativeRecord18* self, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)self, uIndex, 1u);
    }

    internal static unsafe void ConstructCreationMgrItem(NativeRecord18* self, void* pvoid)
    {
    }

    internal static unsafe void CopyCreationMgrItem(NativeRecord18* self, void* pvoidDestination, void* pvoidSource)
    {
        *((long*)(nint)pvoidDestination) = *((long*)(nint)pvoidSource);
    }

    internal static unsafe void DestructCreationMgrItem(NativeRecord18* self, void* pvoid)
    {
    }

    internal static unsafe NativeRecord18* GetCreationMgrVector(ItemViewHandle* self)
    {
        return (NativeRecord18*)self;
    }

    internal static unsafe RecordBlock25* GetSocketList(ListViewHandle* self)
    {
        return (RecordBlock25*)self;
    }

    /// <summary>
    /// The three view Destroy functions do nothing, so the wrapped container is neither cleared nor
    /// freed by them.
    /// </summary>
    internal static unsafe void DestroyListView(ListViewHandle* self)
    {
    }

    internal static unsafe ListViewHandle* GetListView(ListViewHandle* self)
    {
        return self;
    }

    internal static unsafe void DestroyItemView(ItemViewHandle* self)
    {
    }

    internal static unsafe ItemViewHandle* GetItemView(ItemViewHandle* self)
    {
        return self;
    }

    internal static unsafe void DestroyVectorView(VectorViewHandle* self)
    {
    }

    internal static unsafe VectorViewHandle* GetVectorView(VectorViewHandle* self)
    {
        return self;
    }

    /// <summary>
    /// Casts the list to its base and passes index, count and the element array, as void*, to
    /// RemoveListRange, returning its status unchanged.
    /// </summary>
    internal static unsafe int InsertSockets(RecordBlock25* self, uint uIndex, uint uCount, IAsyncSocket** rElement)
    {
        return RemoveListRange((CListBase*)self, uIndex, uCount, (void*)rElement);
    }

    /// <summary>
    /// Same forwarding as InsertSockets, but to RemoveVectorRange on the vector base;
    /// InsertCreationMgrs below does the same for its vector.
    /// </summary>
    internal static unsafe int InsertConfigurationMgrs(NativeRecord17* self, uint uIndex, uint uCount, IAsyncSocketFactoryConfigurationMgr** rElement)
    {
        return RemoveVectorRange((CVectorBase*)self, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe int InsertCreationMgrs(NativeRecord18* self, uint uIndex, uint uCount, IAsyncSocketFactoryCreationMgr** rElement)
    {
        return RemoveVectorRange((CVectorBase*)self, uIndex, uCount, (void*)rElement);
    }

    internal static unsafe sbyte* strstr(sbyte* _String, sbyte* _SubString)
    {
        return dcoq(_String, _SubString);
    }

    /// <summary>
    /// The server socket reuses the generic CSocket setter, which relies on CTcpServerSocket
    /// starting with the CSocket layout.
    /// </summary>
    internal static unsafe int TcpServerSetReuseAddress(CTcpServerSocket* self, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        return SetSocketReuseAddress((CSocket*)self, bEnable);
    }

    /// <summary>
    /// Hands MarshalerInsert the address of the interface pointer and a size of 8, one pointer's
    /// worth of bytes. Returning the same marshaler lets further inserts be chained.
    /// </summary>
    internal static unsafe CMarshaler* MarshalInterfacePointer(CMarshaler* rMarshaler, IEComUnknown** pPtr)
    {
        MarshalerInsert(rMarshaler, (void*)pPtr, 8u);
        return rMarshaler;
    }

    /// <summary>
    /// Adds the element through the AA tree base; InsertConstTimerState makes the identical call.
    /// </summary>
    internal static unsafe void InsertTimerState(RecordBlock012* self, TimerState* rElement)
    {
        AATreeInsert((CAATreeBase*)self, (void*)rElement);
    }

    internal static unsafe void InsertConstTimerState(RecordBlock012* self, TimerState* rElement)
    {
        AATreeInsert((CAATreeBase*)self, (void*)rElement);
    }

    /// <summary>
    /// The TCP setters cast to CSocket, reuse the shared option routines and return their status
    /// unchanged; only the self type differs from the UDP setters.
    /// </summary>
    internal static unsafe int TcpSetBlocking(CTcpSocket* self, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        return SetSocketBlocking((CSocket*)self, bEnable);
    }

    internal static unsafe int TcpSetReuseAddress(CTcpSocket* self, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        return SetSocketReuseAddress((CSocket*)self, bEnable);
    }

    internal static unsafe int TcpSetReceiveBufferSize(CTcpSocket* self, uint uSize)
    {
        return SetSocketReceiveBufferSize((CSocket*)self, uSize);
    }

    /// <summary>
    /// The DS field is a single byte, so only values 0 to 255 can be passed on.
    /// </summary>
    internal static unsafe int TcpSetTos(CTcpSocket* self, byte uDsField)
    {
        return SetSocketTos((CSocket*)self, uDsField);
    }

    internal static unsafe int TcpSetTransmitBufferSize(CTcpSocket* self, uint uSize)
    {
        return SetSocketTransmitBufferSize((CSocket*)self, uSize);
    }

    internal static unsafe int TcpSetKeepAlive(CTcpSocket* self, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        return SetSocketKeepAlive((CSocket*)self, bEnable);
    }

    internal static unsafe int TcpSetNagle(CTcpSocket* self, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        return SetSocketNagle((CSocket*)self, bEnable);
    }

    /// <summary>
    /// Releases through the generic socket handle, which requires TcpServerHandle to begin with the
    /// SocketHandle layout.
    /// </summary>
    internal static unsafe void ReleaseTcpServerHandle(TcpServerHandle* self)
    {
        ReleaseSocketHandle((SocketHandle*)self);
    }

    /// <summary>
    /// Swaps in a new state and returns the old one under a lock. The critical section pointer is
    /// read from 8 bytes into the handle, once to enter and again to leave, so that field must not
    /// change in between. Example: stored A, source B returns A and leaves B stored.
    /// </summary>
    internal static unsafe CAsyncTcpSocket.EAsyncTcpSocketState ExchangeTcpSocketState(SocketHandle* self, CAsyncTcpSocket.EAsyncTcpSocketState source, CAsyncTcpSocket.EAsyncTcpSocketState* pDestination)
    {
        EnterCriticalSection(*(_RTL_CRITICAL_SECTION**)((nint)self + 8L));

        // The read and the write happen inside the same lock, so no other locked caller can
        // observe or change the state between them.
        var previous = *((CAsyncTcpSocket.EAsyncTcpSocketState*)(nint)pDestination);
        *((CAsyncTcpSocket.EAsyncTcpSocketState*)(nint)pDestination) = source;

        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)((nint)self + 8L));

        return previous;
    }

    /// <summary>
    /// Uses the same critical section as ExchangeTcpSocketState, so a read never interleaves with a
    /// locked swap.
    /// </summary>
    internal static unsafe CAsyncTcpSocket.EAsyncTcpSocketState ReadTcpSocketState(SocketHandle* self, CAsyncTcpSocket.EAsyncTcpSocketState* pValue)
    {
        EnterCriticalSection(*(_RTL_CRITICAL_SECTION**)((nint)self + 8L));

        var value = *((CAsyncTcpSocket.EAsyncTcpSocketState*)(nint)pValue);

        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)((nint)self + 8L));

        return value;
    }

    /// <summary>
    /// The UDP setters mirror the TCP ones through the shared CSocket routines; broadcast is set
    /// only for UDP.
    /// </summary>
    internal static unsafe int UdpSetBlocking(CUdpSocket* self, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        return SetSocketBlocking((CSocket*)self, bEnable);
    }

    internal static unsafe int UdpSetBroadcast(CUdpSocket* self, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        return SetSocketBroadcast((CSocket*)self, bEnable);
    }

    internal static unsafe int UdpSetReceiveBufferSize(CUdpSocket* self, uint uSize)
    {
        return SetSocketReceiveBufferSize((CSocket*)self, uSize);
    }

    internal static unsafe int UdpSetTos(CUdpSocket* self, byte uDsField)
    {
        return SetSocketTos((CSocket*)self, uDsField);
    }

    internal static unsafe int UdpSetTransmitBufferSize(CUdpSocket* self, uint uSize)
    {
        return SetSocketTransmitBufferSize((CSocket*)self, uSize);
    }

    /// <summary>
    /// Releases through the UDP base handle, which requires the same starting layout.
    /// </summary>
    internal static unsafe void ReleaseUdpSocketHandle(UdpSocketHandle* self)
    {
        ReleaseUdpSocketBase((UdpSocketBaseHandle*)self);
    }

    internal static unsafe void EraseRecord14Item(OpaqueRecord14* self, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)self, uIndex, 1u);
    }

    /// <summary>
    /// Returns VectorGetAt's element pointer untyped, so the caller must cast it to the element
    /// type.
    /// </summary>
    internal static unsafe void* GetRecord14Item(OpaqueRecord14* self, uint uIndex)
    {
        return VectorGetAt((CVectorBase*)self, uIndex);
    }

    internal static unsafe void ConstructRecord14Item(OpaqueRecord14* self, void* pvoid)
    {
    }

    internal static unsafe void DestructRecord14Item(OpaqueRecord14* self, void* pvoid)
    {
    }

    /// <summary>
    /// Socket module setup and teardown do no work, and InitializeCSocket always reports 0.
    /// </summary>
    internal static void PrepareSocketModule()
    {
    }

    internal static int InitializeCSocket()
    {
        return 0;
    }

    internal static void FinalizeCSocket()
    {
    }

    /// <summary>
    /// Returns true only when both addresses fall in the same one of three categories: IPv4, IPv6
    /// or invalid. Example: IPv4 with IPv4 is true and IPv4 with IPv6 is false. Two addresses that
    /// fit none of the three categories also give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HaveSameAddressFamily(CSocketAddr* self, CSocketAddr* rFrom)
    {
        if (IsSocketAddrIpv4(self) && IsSocketAddrIpv4(rFrom))
        {
            return true;
        }

        if (IsSocketAddrIpv6(self) && IsSocketAddrIpv6(rFrom))
        {
            return true;
        }

        if (IsSocketAddrInvalid(self) && IsSocketAddrInvalid(rFrom))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A null buffer returns a fixed negative code without calling the core formatter. uAddressSize
    /// is not checked here and is passed on unchanged.
    /// </summary>
    internal static unsafe int FormatSocketAddr(CSocketAddr* self, uint uAddressSize, sbyte* pszAddress, [MarshalAs(UnmanagedType.U1)] bool bShowScope)
    {
        if (pszAddress != null)
        {
            return FormatSocketAddrCore(self, uAddressSize, pszAddress, bShowScope);
        }

        return -2147483645;
    }

    /// <summary>
    /// Address module initialization forwards to the core routine and returns its status;
    /// finalization forwards without a status.
    /// </summary>
    internal static int InitializeCSocketAddr()
    {
        return InitializeSocketAddrCore();
    }

    internal static void FinalizeCSocketAddr()
    {
        FinalizeSocketAddrCore();
    }

    internal static unsafe CSocketAddr* GetSocketAddr(SocketAddrHandle* self)
    {
        return (CSocketAddr*)self;
    }

    internal static unsafe void DestroySocketAddrHandle(SocketAddrHandle* self)
    {
    }

    internal static unsafe SocketAddrHandle* GetSocketAddrHandle(SocketAddrHandle* self)
    {
        return self;
    }

    /// <summary>
    /// Returns 28 for an IPv6 address and 16 for anything else.
    /// </summary>
    internal static unsafe uint GetSocketAddrSize(CSocketAddr* self)
    {
        return IsSocketAddrIpv6(self) ? 28u : 16u;
    }

    /// <summary>
    /// Always returns 0 and writes nothing to either address argument.
    /// </summary>
    internal static unsafe int GetEffectiveLocalAddress(CSocket* self, CSocketAddr* pLocalAddress, CSocketAddr* pEffectiveLocalAddress)
    {
        return 0;
    }

    /// <summary>
    /// The Forward* helpers return their argument unchanged, with no copy made.
    /// </summary>
    internal static unsafe ISocket.ECloseBehavior* ForwardCloseBehavior(ISocket.ECloseBehavior* rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock01** ForwardNativeBlock01(OpaqueNativeBlock01** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock02** ForwardNativeBlock02(OpaqueNativeBlock02** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock17** ForwardNativeBlock17(OpaqueNativeBlock17** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// All four resolver result callbacks are empty, so results delivered to a bare
    /// IAsyncResolverUser are ignored.
    /// </summary>
    internal static unsafe void OnResolverResult(IAsyncResolverUser* self, RecordBlock13* rlstAddresses, void* opq)
    {
    }

    internal static unsafe void OnResolverResult(IAsyncResolverUser* self, RecordBlock14* rlststrNames, void* opq)
    {
    }

    internal static unsafe void OnResolverResult(IAsyncResolverUser* self, RecordBlock02* rlststServices, void* opq)
    {
    }

    internal static unsafe void OnResolverResult(IAsyncResolverUser* self, NaptrRecordList* rlststPointers, void* opq)
    {
    }

    /// <summary>
    /// Destroys only the string held at the start of the FQDN; unlike DeleteFqdn, it does not free
    /// the object's memory.
    /// </summary>
    internal static unsafe void DestroyFqdn(CFqdn* self)
    {
        DestroyString((CString*)self);
    }

    /// <summary>
    /// The result starts as a negative code and stays that way when no tracing instance exists. If
    /// the core start returns a negative value, StopUdpTracing runs and that same value is
    /// returned. On 0 or any non-negative value, tracing stays active.
    /// </summary>
    internal static unsafe int StartUdpTracing(CFqdn* pRemoteFqdn, CSocketAddr* pLocalAddr, uint uFqdnValidationPeriodMs)
    {
        var result = -2147483647;
        var tracing = GetUdpTracing();

        if (tracing != null)
        {
            result = StartUdpTracingCore(tracing, pRemoteFqdn, pLocalAddr, uFqdnValidationPeriodMs);
            if (result < 0)
            {
                StopUdpTracing();
            }
        }

        return result;
    }

    /// <summary>
    /// Constructs the string at the start of the question and returns the same pointer; no other
    /// field is set here.
    /// </summary>
    internal static unsafe CDnsPacket.SQuestion* ConstructQuestion(CDnsPacket.SQuestion* self)
    {
        ConstructString((CString*)self);
        return self;
    }

    internal static unsafe void DestroyQuestion(CDnsPacket.SQuestion* self)
    {
        DestroyString((CString*)self);
    }

    /// <summary>
    /// Fetches the current tracing instance on each call and passes the level, id, text and size
    /// straight to the core sender.
    /// </summary>
    internal static unsafe void SendUdpTrace(EMxTraceLevel eLevel, uint uTraceUniqueId, sbyte* pszTrace, int nMsgSize)
    {
        var tracing = GetUdpTracing();
        SendUdpTraceCore(tracing, eLevel, uTraceUniqueId, pszTrace, nMsgSize);
    }

    /// <summary>
    /// The three tracing resolver callbacks are empty, so these results are dropped.
    /// </summary>
    internal static unsafe void OnTracingResolverResult(CUdpTracing* self, RecordBlock22* rlststNames, void* opq)
    {
    }

    internal static unsafe void OnTracingResolverResult(CUdpTracing* self, RecordBlock24* rlstServices, void* opq)
    {
    }

    internal static unsafe void OnTracingResolverResult(CUdpTracing* self, RecordBlock21* rlstPointers, void* opq)
    {
    }

    internal static unsafe RecordBlock13* ForwardAddressList(RecordBlock13* rParam)
    {
        return rParam;
    }

    internal static unsafe RecordBlock14* ForwardNameList(RecordBlock14* rParam)
    {
        return rParam;
    }

    internal static unsafe RecordBlock02* ForwardServiceList(RecordBlock02* rParam)
    {
        return rParam;
    }

    internal static unsafe NaptrRecordList* ForwardPointerList(NaptrRecordList* rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Does nothing on null. Otherwise it destroys the string before freeing the block, so the
    /// string is torn down while its storage is still valid.
    /// </summary>
    internal static unsafe void DeleteFqdn(CFqdn* pInstance)
    {
        if (pInstance != null)
        {
            DestroyString((CString*)pInstance);
            FreeMemory((void*)pInstance);
        }
    }

    internal static unsafe RecordBlock22* ForwardTracingNameList(RecordBlock22* rParam)
    {
        return rParam;
    }

    internal static unsafe RecordBlock24* ForwardTracingServiceList(RecordBlock24* rParam)
    {
        return rParam;
    }

    internal static unsafe RecordBlock21* ForwardTracingPointerList(RecordBlock21* rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Each of these four casts its list to the base and forwards index and count with a null
    /// element pointer to RemoveListRange, returning its status.
    /// </summary>
    internal static unsafe int InsertAddressRange(RecordBlock13* self, uint uIndex, uint uCount)
    {
        return RemoveListRange((CListBase*)self, uIndex, uCount, null);
    }

    internal static unsafe int InsertServiceRange(RecordBlock02* self, uint uIndex, uint uCount)
    {
        return RemoveListRange((CListBase*)self, uIndex, uCount, null);
    }

    internal static unsafe int InsertStringRange(RecordBlock14* self, uint uIndex, uint uCount)
    {
        return RemoveListRange((CListBase*)self, uIndex, uCount, null);
    }

    internal static unsafe int InsertPointerRange(NaptrRecordList* self, uint uIndex, uint uCount)
    {
        return RemoveListRange((CListBase*)self, uIndex, uCount, null);
    }

    /// <summary>
    /// NAPTR elements are full records, so unlike the pointer lists, these callbacks run the record
    /// constructor, copy constructor and destructor on each slot.
    /// </summary>
    internal static unsafe void ConstructNaptrItem(NaptrRecordList* self, void* pvoid)
    {
        ConstructNaptrRecord((CDnsPacket.SNaptrRecordData*)pvoid);
    }

    /// <summary>
    /// Builds the destination as a copy of the source, so the destination slot is expected to be
    /// unconstructed beforehand.
    /// </summary>
    internal static unsafe void CopyNaptrItem(NaptrRecordList* self, void* pvoidDestination, void* pvoidSource)
    {
        ConstructNaptrRecord((CDnsPacket.SNaptrRecordData*)pvoidDestination, (CDnsPacket.SNaptrRecordData*)pvoidSource);
    }

    internal static unsafe void DestructNaptrItem(NaptrRecordList* self, void* pvoid)
    {
        DestroyNaptrRecord((CDnsPacket.SNaptrRecordData*)pvoid);
    }

    /// <summary>
    /// The string is always destroyed, and bit 0 of flags also frees the 24-byte block. The same
    /// address is returned either way, so after a freeing call it must not be dereferenced.
    /// Example: flags 1 destroys and frees, while flags 0 or 2 only destroys.
    /// </summary>
    internal static unsafe void* DeletingDestroyFqdnHandle(FqdnHandle* self, uint flags)
    {
        DestroyString((CString*)self);
        if ((flags & 1) != 0)
        {
            delete((void*)self, 24ul);
        }

        return (void*)self;
    }

    /// <summary>
    /// Same pattern for a NAPTR record, which frees 176 bytes when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeletingDestroyNaptrRecord(CDnsPacket.SNaptrRecordData* self, uint flags)
    {
        DestroyNaptrRecord(self);
        if ((flags & 1) != 0)
        {
            delete((void*)self, 176ul);
        }

        return (void*)self;
    }

    /// <summary>
    /// The non-deleting form only destroys the string.
    /// </summary>
    internal static unsafe void DestroyFqdnHandle(FqdnHandle* self)
    {
        DestroyString((CString*)self);
    }

    internal static unsafe OpaqueNativeBlock18** ForwardNativeBlock18(OpaqueNativeBlock18** rParam)
    {
        return rParam;
    }

    internal static unsafe FqdnHandle** ForwardFqdnHandle(FqdnHandle** rParam)
    {
        return rParam;
    }

    internal static void FinalizeMxTraceNetwork()
    {
    }

    internal static unsafe byte* ForwardByte(byte* rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Returns the shared DefaultSocketAddr pointer itself, so writes through it are seen by every
    /// caller.
    /// </summary>
    internal static unsafe CSocketAddr* GetDefaultSocketAddr()
    {
        return DefaultSocketAddr;
    }

    internal static unsafe CSocketAddr* ForwardSocketAddr(CSocketAddr* rParam)
    {
        return rParam;
    }

    internal static unsafe NativeRecord62** ForwardNativeRecord62(NativeRecord62** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Single-element removal for the local IP address vector.
    /// </summary>
    internal static unsafe void EraseLocalIpAddress(NativeRecord62* self, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)self, uIndex, 1u);
    }

    /// <summary>
    /// Forwards index, count and element pointer to RemoveVectorRange and returns its status.
    /// </summary>
    internal static unsafe int InsertLocalIpAddresses(NativeRecord62* self, uint uIndex, uint uCount, SLocalIpAddress* rElement)
    {
        return RemoveVectorRange((CVectorBase*)self, uIndex, uCount, (void*)rElement);
    }

    /// <summary>
    /// The stack checks only reinterpret a typed OpenSSL stack as a generic stack_st; no validation
    /// is done.
    /// </summary>
    internal static unsafe stack_st* CheckConfValueStack(stack_st_CONF_VALUE* sk)
    {
        return (stack_st*)sk;
    }

    internal static unsafe stack_st* CheckConstConfValueStack(stack_st_CONF_VALUE* sk)
    {
        return (stack_st*)sk;
    }

    /// <summary>
    /// Each certificate wrapper casts the generic type to its OpenSSL or base layout, so the object
    /// passed must really have that layout.
    /// </summary>
    internal static unsafe int GetExtensionType(CCertificateExtension* self, CCertificateExtensionOpenSsl.EType* peType)
    {
        return GetExtensionTypeCore((CCertificateExtensionOpenSsl*)self, peType);
    }

    internal static unsafe int LoadCertificate(CCertificate* self, CBlob* pX509, CCertificateBase.EEncoding eEncoding)
    {
        return LoadCertificateBase((CCertificateBase*)self, pX509, eEncoding);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PublicKeysEqual(CPublicKey* self, CPublicKey* rKey)
    {
        return PublicKeyOpenSslEquals((CPublicKeyOpenSsl*)self, (CPublicKeyOpenSsl*)rKey);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ExtensionsEqual(CCertificateExtension* self, CCertificateExtension* rCertificateExtension)
    {
        return ExtensionOpenSslEquals((CCertificateExtensionOpenSsl*)self, (CCertificateExtensionOpenSsl*)rCertificateExtension);
    }

    /// <summary>
    /// Assigns through the OpenSSL key routine and returns self, so assignments can be chained.
    /// </summary>
    internal static unsafe CPrivateKey* AssignPrivateKey(CPrivateKey* self, CPrivateKey* rKey)
    {
        AssignPrivateKeyOpenSsl((CPrivateKeyOpenSsl*)self, (CPrivateKeyOpenSsl*)rKey);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IssuersEqual(CCertificateIssuer* self, CCertificateIssuer* rCertificateIssuer)
    {
        return IssuerOpenSslEquals((CCertificateIssuerOpenSsl*)self, (CCertificateIssuerOpenSsl*)rCertificateIssuer);
    }

    internal static unsafe int GetIssuerNames(CCertificateIssuer* self, CCertificateIssuerOpenSsl.EName eName, NativeRecord09* pvecstrNames)
    {
        return GetIssuerNamesCore((CCertificateIssuerOpenSsl*)self, eName, pvecstrNames);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SubjectsEqual(CCertificateSubject* self, CCertificateSubject* rCertificateSubject)
    {
        return SubjectOpenSslEquals((CCertificateSubjectOpenSsl*)self, (CCertificateSubjectOpenSsl*)rCertificateSubject);
    }

    internal static unsafe int GetSubjectNames(CCertificateSubject* self, CCertificateSubjectOpenSsl.EName eName, NativeRecord09* pvecstrNames)
    {
        return GetSubjectNamesCore((CCertificateSubjectOpenSsl*)self, eName, pvecstrNames);
    }

    internal static unsafe OpaqueNativeBlock21** ForwardNativeBlock21(OpaqueNativeBlock21** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Passes self as both target and source, so the certificate initializes from its own contents;
    /// InitializeCertificateSelf does the same after casting.
    /// </summary>
    internal static unsafe int InitializeCertificateOpenSslSelf(CCertificateOpenSsl* self)
    {
        return InitializeFromCertificate(self, self);
    }

    /// <summary>
    /// Assigns through the OpenSSL certificate routine and returns self.
    /// </summary>
    internal static unsafe CCertificate* AssignCertificate(CCertificate* self, CCertificate* rCertificate)
    {
        AssignCertificateOpenSsl((CCertificateOpenSsl*)self, (CCertificateOpenSsl*)rCertificate);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CertificatesEqual(CCertificate* self, CCertificate* rCertificate)
    {
        return CertificateBaseEquals((CCertificateBase*)self, (CCertificateBase*)rCertificate);
    }

    internal static unsafe int InitializeCertificateFrom(CCertificate* self, CCertificate* pCertificate)
    {
        return InitializeFromCertificate((CCertificateOpenSsl*)self, (CCertificateOpenSsl*)pCertificate);
    }

    internal static unsafe int InitializeCertificateSelf(CCertificate* self)
    {
        return InitializeFromCertificate((CCertificateOpenSsl*)self, (CCertificateOpenSsl*)self);
    }

    internal static unsafe int ResetCertificate(CCertificate* self)
    {
        return ResetCertificateBase((CCertificateBase*)self);
    }

    internal static unsafe int LoadPrivateKey(CPrivateKey* self, CBlob* pblobKey, IPassPhrase* pPassPhrase, void* opqPassPhraseParameter)
    {
        return LoadPrivateKeyOpenSsl((CPrivateKeyOpenSsl*)self, pblobKey, pPassPhrase, opqPassPhraseParameter);
    }

    /// <summary>
    /// Returns the negation of CertificateVectorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CertificateVectorsDiffer(OpaqueRecord07* self, OpaqueRecord07* rVector)
    {
        return !CertificateVectorsEqual(self, rVector);
    }

    /// <summary>
    /// Forwards index and count with a null element pointer; AddBlobs does the same for its vector.
    /// </summary>
    internal static unsafe int AppendCertificates(OpaqueRecord07* self, uint uIndex, uint uCount)
    {
        return RemoveVectorRange((CVectorBase*)self, uIndex, uCount, null);
    }

    internal static unsafe void EraseCertificate(OpaqueRecord07* self, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)self, uIndex, 1u);
    }

    internal static unsafe int AddBlobs(OpaqueRecord06* self, uint uIndex, uint uCount)
    {
        return RemoveVectorRange((CVectorBase*)self, uIndex, uCount, null);
    }

    internal static unsafe OpaqueNativeBlock20** ForwardNativeBlock20(OpaqueNativeBlock20** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock19** ForwardNativeBlock19(OpaqueNativeBlock19** rParam)
    {
        return rParam;
    }

    internal static unsafe stack_st* CheckX509Stack(stack_st_X509* sk)
    {
        return (stack_st*)sk;
    }

    internal static unsafe CCertificateChain** ForwardCertificateChain(CCertificateChain** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueRecord07** ForwardCertificateVector(OpaqueRecord07** rParam)
    {
        return rParam;
    }

    internal static unsafe CTime** ForwardTime(CTime** rParam)
    {
        return rParam;
    }

    internal static unsafe int QueryExtension(CCertificateExtension* self)
    {
        return QueryExtensionOpenSsl((CCertificateExtensionOpenSsl*)self);
    }

    internal static unsafe int GetPathLengthConstraint(CBasicConstraints* self, uint* puPathLengthConstraint)
    {
        return GetPathLengthConstraintOpenSsl((CBasicConstraintsOpenSsl*)self, puPathLengthConstraint);
    }

    internal static unsafe int QueryBasicConstraints(CBasicConstraints* self)
    {
        return QueryBasicConstraintsOpenSsl((CBasicConstraintsOpenSsl*)self);
    }

    /// <summary>
    /// Both key usage checks pass the same mask, 4, to CheckKeyUsageBits; the generic overload only
    /// adds a cast.
    /// </summary>
    internal static unsafe int CheckKeyCertSignOpenSsl(CKeyUsageOpenSsl* self)
    {
        return CheckKeyUsageBits(self, 4u);
    }

    internal static unsafe int CheckKeyCertSign(CKeyUsage* self)
    {
        return CheckKeyUsageBits((CKeyUsageOpenSsl*)self, 4u);
    }

    internal static unsafe int GetBasicConstraints(CCertificate* self, CBasicConstraints* pBasicConstraints)
    {
        return GetBasicConstraintsBase((CCertificateBase*)self, pBasicConstraints);
    }

    internal static unsafe int GetKeyUsage(CCertificate* self, CKeyUsage* pKeyUsage)
    {
        return GetKeyUsageBase((CCertificateBase*)self, pKeyUsage);
    }

    internal static unsafe int VerifyCertificateIssuer(CCertificate* self, CCertificate* pIssuerCertificate)
    {
        return VerifyCertificateIssuerBase((CCertificateBase*)self, (CCertificateBase*)pIssuerCertificate);
    }

    internal static unsafe int GetChainCertificates(CCertificateChain* self, OpaqueRecord07* pvecCertificates)
    {
        return GetChainCertificatesBase((CCertificateChainBase*)self, pvecCertificates);
    }

    /// <summary>
    /// Each Differ helper negates the matching Equal routine, and the generic overloads cast to the
    /// OpenSSL layouts first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BasicConstraintsOpenSslDiffer(CBasicConstraintsOpenSsl* self, CBasicConstraintsOpenSsl* rBasicConstraints)
    {
        return !BasicConstraintsOpenSslEqual(self, rBasicConstraints);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BasicConstraintsDiffer(CBasicConstraints* self, CBasicConstraints* rBasicConstraints)
    {
        return !BasicConstraintsOpenSslEqual((CBasicConstraintsOpenSsl*)self, (CBasicConstraintsOpenSsl*)rBasicConstraints);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ExtendedKeyUsageOpenSslDiffer(CExtendedKeyUsageOpenSsl* self, CExtendedKeyUsageOpenSsl* rExtendedKeyUsage)
    {
        return !ExtendedKeyUsageOpenSslEqual(self, rExtendedKeyUsage);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ExtendedKeyUsageDiffer(CExtendedKeyUsage* self, CExtendedKeyUsage* rExtendedKeyUsage)
    {
        return !ExtendedKeyUsageOpenSslEqual((CExtendedKeyUsageOpenSsl*)self, (CExtendedKeyUsageOpenSsl*)rExtendedKeyUsage);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlternateNameOpenSslDiffer(CAlternateNameOpenSsl* self, CAlternateNameOpenSsl* rAlternateName)
    {
        return !AlternateNameOpenSslEqual(self, rAlternateName);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlternateNameDiffer(CAlternateName* self, CAlternateName* rAlternateName)
    {
        return !AlternateNameOpenSslEqual((CAlternateNameOpenSsl*)self, (CAlternateNameOpenSsl*)rAlternateName);
    }

    /// <summary>
    /// Issuer alternate names use the same comparison as alternate names, which requires
    /// CIssuerAlternateName to share the CAlternateNameOpenSsl layout.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IssuerAlternateNameDiffer(CIssuerAlternateName* self, CIssuerAlternateName* rIssuerAlternateName)
    {
        return !AlternateNameOpenSslEqual((CAlternateNameOpenSsl*)self, (CAlternateNameOpenSsl*)rIssuerAlternateName);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyUsageOpenSslDiffer(CKeyUsageOpenSsl* self, CKeyUsageOpenSsl* rKeyUsage)
    {
        return !KeyUsageOpenSslEqual(self, rKeyUsage);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyUsageDiffer(CKeyUsage* self, CKeyUsage* rKeyUsage)
    {
        return !KeyUsageOpenSslEqual((CKeyUsageOpenSsl*)self, (CKeyUsageOpenSsl*)rKeyUsage);
    }

    /// <summary>
    /// Calls NetscapeCertificateTypeEqual on the generic type directly, without a cast, and negates
    /// its result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NetscapeCertificateTypeDiffer(CNetscapeCertificateType* self, CNetscapeCertificateType* rNetscapeCertificateType)
    {
        return !NetscapeCertificateTypeEqual(self, rNetscapeCertificateType);
    }
}
