internal partial class Module1
{
    /// <summary>
    /// Forwards to cjmb with the parameter-creation behavior set to the enum's default, zero-valued
    /// member. A caller that needs any other creation behavior has to call cjmb itself, because
    /// this wrapper has no way to pass one.
    /// </summary>
    internal static unsafe CToken* CreateUriParameter(CSipUri* pThis, sbyte* pszName)
    {
        return cjmb(pThis, pszName, default(CSipUri.EParameterCreationBehavior));
    }

    /// <summary>
    /// Picks between 5060, the usual SIP port for plain transports, and 5061, the usual SIP port
    /// for TLS. The MarshalAs attribute makes the bool cross the native boundary as a single byte.
    /// </summary>
    internal static ushort GetDefaultSipPort(
        [System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1
        )]
            bool bIsSecureUri,
        ESipTransport eTransport
    )
    {
        // 5060 is returned only when all three conditions hold. Example traces: bIsSecureUri
        // false, aokq 0 and a non-TLS transport give 5060, and the same inputs with eTLS give
        // 5061. aokq equal to 4 gives 5061 whatever the other arguments are. bIsSecureUri true
        // with aokq 6 (bit 4 set) gives 5061. bIsSecureUri true with aokq 3 (bit 4 clear) and a
        // non-TLS transport still gives 5060.
        if ((!bIsSecureUri || (aokq & 4) == 0)
            && aokq != 4
            && eTransport != ESipTransport.eTLS)
        {
            return 5060;
        }
        return 5061;
    }

    internal static unsafe void LookupServerRecords(
        CServerLocator* pThis,
        CString* rstrQuery,
        RecordBlock21* rlststRecord,
        NativeRecord09* rvecstrServices
    )
    {
    }

    internal static unsafe void LookupServerRecordList(
        CServerLocator* pThis,
        CString* rstrQuery,
        RecordBlock24* rlststRecord
    )
    {
    }

    /// <summary>
    /// The return attribute makes the result cross the native boundary as a single byte, matching
    /// the one-byte bool parameter.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
    internal static unsafe bool UsesSecureTransport(
        [System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1
        )]
            bool bIsSecuredUri,
        ESipTransport eSipTransport
    )
    {
        // Because && binds tighter than ||, this reads as: (aokq & 4) equals the transport's
        // integer value, or else, for an unsecured URI only, aokq & 2 or aokq & 1 equals it.
        // Example: aokq 7 with a transport value of 4 gives true for either URI kind. With a value
        // of 2, an unsecured URI gives true and a secured one gives false. With aokq 0, every mask
        // is 0, so only a transport whose value is 0 matches.
        return (
                aokq & 4
            ) == (int)eSipTransport
            || (!bIsSecuredUri)
            && ((aokq & 2) == (int)eSipTransport || (aokq & 1) == (int)eSipTransport);
    }

    /// <summary>
    /// Identity helper that returns its argument unchanged. Every PassThrough method in this class
    /// has the same shape for its own pointer or enum type.
    /// </summary>
    internal static unsafe NativeRecord09* PassThroughStringVector(NativeRecord09* rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Hands the marshaler, the address of the pointer slot and the byte count 8 to caws, then
    /// returns the same marshaler so calls can be chained. 8 is the width of one pointer in this
    /// layout, which matches the long-sized pointer stores used elsewhere in this class.
    /// </summary>
    internal static unsafe CMarshaler* MarshalRecordListPointer(CMarshaler* rMarshaler, RecordBlock21** pPtr)
    {
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    /// <summary>
    /// Same shape as MarshalRecordListPointer, but for a slot holding an IServerLocatorMgr pointer.
    /// </summary>
    internal static unsafe CMarshaler* MarshalServerLocatorMgrPointer(
        CMarshaler* rMarshaler,
        IServerLocatorMgr** pPtr
    )
    {
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    /// <summary>
    /// Same caws call with an 8-byte width, for a RecordBlock24 pointer slot.
    /// </summary>
    internal static unsafe CMarshaler* MarshalRecordListRefPointer(CMarshaler* rMarshaler, RecordBlock24** pPtr)
    {
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    /// <summary>
    /// Same caws call with an 8-byte width, for a RecordBlock20 pointer slot.
    /// </summary>
    internal static unsafe CMarshaler* MarshalListPointer(CMarshaler* rMarshaler, RecordBlock20** pPtr)
    {
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    /// <summary>
    /// A null instance is accepted and skipped, so only a non-null pointer reaches dcjc.
    /// ReleaseTransportMgrData and ReleaseLocationListModifier follow the same guard.
    /// </summary>
    internal static unsafe void ReleaseQueryData(CThreadSwitcher.SQueryData* pInstance)
    {
        if (pInstance != null)
        {
            dcjc(pInstance);
        }
    }

    /// <summary>
    /// Same caws call with an 8-byte width, for a RecordBlock13 pointer slot.
    /// </summary>
    internal static unsafe CMarshaler* MarshalStringListPointer(CMarshaler* rMarshaler, RecordBlock13** pPtr)
    {
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe RecordBlock21** PassThroughRecordListPointer(RecordBlock21** rParam)
    {
        return rParam;
    }

    internal static unsafe RecordBlock24** PassThroughRecordListRefPointer(RecordBlock24** rParam)
    {
        return rParam;
    }

    internal static unsafe RecordBlock13** PassThroughStringListPointer(RecordBlock13** rParam)
    {
        return rParam;
    }

    internal static unsafe uint GetListCount(RecordBlock20* pThis)
    {
        return 0u;
    }

    /// <summary>
    /// Passes a count of 1 to bxin, so exactly one item at uIndex is removed. The typed list is
    /// viewed as its CListBase at the same address.
    /// </summary>
    internal static unsafe void RemoveRecordListItem(RecordBlock24* pThis, uint uIndex)
    {
        bxin((CListBase*)pThis, uIndex, 1u);
    }

    internal static unsafe uint GetRecordListCount(RecordBlock21* pThis)
    {
        return 0u;
    }

    /// <summary>
    /// Same single-item removal as RemoveRecordListItem, applied to the RecordBlock21 list.
    /// </summary>
    internal static unsafe void RemoveRecordItem(RecordBlock21* pThis, uint uIndex)
    {
        bxin((CListBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// Element callback that treats the untyped element pointer as an SNaptrRecord and gives it to
    /// the one-argument bzux.
    /// </summary>
    internal static unsafe void DestroyNaptrElement(RecordBlock39* pThis, void* pvoid)
    {
        bzux((SNaptrRecord*)pvoid);
    }

    /// <summary>
    /// Copies an element through the two-argument bzux overload, with the destination first and the
    /// source second.
    /// </summary>
    internal static unsafe void CopyNaptrElement(
        RecordBlock39* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        bzux(
            (SNaptrRecord*)pvoidDestination,
            (SNaptrRecord*)pvoidSource
        );
    }

    /// <summary>
    /// Uses cjma, the same call ReleaseNaptrRecord makes before it decides whether to free.
    /// </summary>
    internal static unsafe void ClearNaptrElement(RecordBlock39* pThis, void* pvoid)
    {
        cjma((SNaptrRecord*)pvoid);
    }

    /// <summary>
    /// Passes a null element pointer to canq, unlike the Add...Range methods, which pass a
    /// caller-supplied element. The int result from canq is returned unchanged.
    /// </summary>
    internal static unsafe int AppendNaptrRange(RecordBlock30* pThis, uint uIndex, uint uCount)
    {
        return canq((CListBase*)pThis, uIndex, uCount, (void*)0);
    }

    /// <summary>
    /// Handles the element as a CSocketAddr at the same address. The one-argument ccmz used here is
    /// also what InitSimpleDnsResult calls.
    /// </summary>
    internal static unsafe void DestroySimpleDnsElement(
        RecordBlock30* pThis,
        void* pvoid
    )
    {
        ccmz((CSocketAddr*)pvoid);
    }

    /// <summary>
    /// Uses ccnb, the same call made by ReleaseSimpleDnsResult and ClearSimpleDnsResult.
    /// </summary>
    internal static unsafe void ClearSimpleDnsElement(
        RecordBlock30* pThis,
        void* pvoid
    )
    {
        ccnb((CSocketAddr*)pvoid);
    }

    /// <summary>
    /// Runs cjma first, then frees the 0xb0-byte (176-byte) block only when bit 0 of uFlags is set.
    /// With that bit clear, only cjma runs and the memory stays where it is. The original pointer
    /// is returned either way, so after a freeing call it must not be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseNaptrRecord(SNaptrRecord* pThis, uint uFlags)
    {
        cjma(pThis);
        if ((uFlags & 1u) != 0u)
        {
            delete((void*)pThis, 0xb0ul);
        }
        return (void*)pThis;
    }

    /// <summary>
    /// Runs ccmz on the result viewed as a CSocketAddr at the same address, then returns that same
    /// pointer.
    /// </summary>
    internal static unsafe IServerLocatorSimpleMgr.SSimpleDnsResult* InitSimpleDnsResult(
        IServerLocatorSimpleMgr.SSimpleDnsResult* pThis
    )
    {
        ccmz((CSocketAddr*)pThis);
        return pThis;
    }

    /// <summary>
    /// Follows the same flag rule as ReleaseNaptrRecord: ccnb always runs, and the 64-byte block is
    /// freed only when bit 0 of uFlags is 1. For example, uFlags 1 or 3 frees the block, while 0 or
    /// 2 does not.
    /// </summary>
    internal static unsafe void* ReleaseSimpleDnsResult(
        IServerLocatorSimpleMgr.SSimpleDnsResult* pThis,
        uint uFlags
    )
    {
        ccnb((CSocketAddr*)pThis);
        if ((uFlags & 1u) != 0u)
        {
            delete((void*)pThis, 0x40ul);
        }
        return (void*)pThis;
    }

    /// <summary>
    /// Runs only the ccnb step of ReleaseSimpleDnsResult and never frees memory.
    /// </summary>
    internal static unsafe void ClearSimpleDnsResult(IServerLocatorSimpleMgr.SSimpleDnsResult* pThis)
    {
        ccnb((CSocketAddr*)pThis);
    }

    /// <summary>
    /// Identity for bfu**. PassThroughPointerA through PassThroughPointerO each return their
    /// argument untouched.
    /// </summary>
    internal static unsafe bfu** PassThroughPointerA(bfu** rParam)
    {
        return rParam;
    }

    internal static unsafe bfv** PassThroughPointerB(bfv** rParam)
    {
        return rParam;
    }

    internal static unsafe bfw** PassThroughPointerC(bfw** rParam)
    {
        return rParam;
    }

    internal static unsafe bfx** PassThroughPointerD(bfx** rParam)
    {
        return rParam;
    }

    internal static unsafe bfy** PassThroughPointerE(bfy** rParam)
    {
        return rParam;
    }

    internal static unsafe bfz** PassThroughPointerF(bfz** rParam)
    {
        return rParam;
    }

    internal static unsafe bga** PassThroughPointerG(bga** rParam)
    {
        return rParam;
    }

    internal static unsafe dar** PassThroughPointerH(dar** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock07** PassThroughPointerI(OpaqueNativeBlock07** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Passes the caller's element pointer to canq. uIndex and uCount are forwarded without any
    /// range check here, so any bounds rule belongs to canq.
    /// </summary>
    internal static unsafe int AddNaptrRecords(
        RecordBlock21* pThis,
        uint uIndex,
        uint uCount,
        IAsyncResolverUser.SNaptrRecord* rElement
    )
    {
        return canq((CListBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Same forwarding as AddNaptrRecords, applied to a list of SAddressRecord elements.
    /// </summary>
    internal static unsafe int AddAddressRecords(
        RecordBlock37* pThis,
        uint uIndex,
        uint uCount,
        SAddressRecord* rElement
    )
    {
        return canq((CListBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Same forwarding as AddNaptrRecords, applied to a list of SSrvRecord elements.
    /// </summary>
    internal static unsafe int AddSrvRecords(
        RecordBlock40* pThis,
        uint uIndex,
        uint uCount,
        SSrvRecord* rElement
    )
    {
        return canq((CListBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// The element-supplying counterpart for SNaptrRecord lists, forwarding all four values to canq
    /// unchanged.
    /// </summary>
    internal static unsafe int AddNaptrRecordRange(
        RecordBlock39* pThis,
        uint uIndex,
        uint uCount,
        SNaptrRecord* rElement
    )
    {
        return canq((CListBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Placement form of new, so no memory is obtained. uSize and the tag are ignored, and pWhere
    /// comes back unchanged, which means the object is built in storage the caller already owns.
    /// Each PlacementNew overload here differs only in the tag type used to select it.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, fc.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, gz.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, lb.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, mw.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, jp.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, ki.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, bh.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, qo.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, ac.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void ResetDestinationSelection(CSipDestinationSelectionSvc* pThis) { }

    /// <summary>
    /// Identity for an EDirection pointer, returned unchanged.
    /// </summary>
    internal static unsafe ISipConnectionSvc.EDirection* PassThroughDirection(
        ISipConnectionSvc.EDirection* rParam
    )
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, pn.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, cw.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, br.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, dh.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, ap.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    /// <summary>
    /// Delegates the search to dcry and passes puFoundIndex along unchanged.
    /// </summary>
    internal static unsafe CSipPersistentConnectionList.SConnectionData* FindConnection(
        CSipPersistentConnectionList* pThis,
        void* opqConnection,
        uint* puFoundIndex
    )
    {
        return dcry(pThis, opqConnection, puFoundIndex);
    }

    /// <summary>
    /// Reads the first pointer-sized field of the connection data. The handle is whatever is stored
    /// at offset zero, and no null check is made, so the pointer must be valid.
    /// </summary>
    internal static unsafe void* GetConnectionHandle(
        CSipPersistentConnectionList.SConnectionData* rstExistingConnection
    )
    {
        return *(void**)rstExistingConnection;
    }

    /// <summary>
    /// Writes null into *ppInterface when the out pointer is given, so the caller does not keep a
    /// stale value. It then returns the fixed code 0x80000002, which is negative as an int,
    /// whatever iidRequested holds.
    /// </summary>
    internal static unsafe int QueryConnectionListInterface(
        CSipPersistentConnectionList* pThis,
        SEComGuid* iidRequested,
        void** ppInterface
    )
    {
        if (ppInterface != null)
        {
            *(long*)ppInterface = 0L;
        }
        return unchecked((int)0x80000002U);
    }

    /// <summary>
    /// Identity for an EReconnectionScheme pointer.
    /// </summary>
    internal static unsafe CSipPersistentConnectionList.EReconnectionScheme* PassThroughReconnectionScheme(
        CSipPersistentConnectionList.EReconnectionScheme* rParam
    )
    {
        return rParam;
    }

    /// <summary>
    /// On a non-null instance, calls cjuh and then dcjc. cjuh comes first, the same order
    /// ReleaseConnectionDataRecord uses before it frees. A null instance is ignored.
    /// </summary>
    internal static unsafe void ReleaseConnectionData(
        CSipPersistentConnectionList.SConnectionData* pInstance
    )
    {
        if (pInstance != null)
        {
            cjuh(pInstance);
            dcjc(pInstance);
        }
    }

    /// <summary>
    /// Identity for a pointer to an SConnectionData pointer.
    /// </summary>
    internal static unsafe CSipPersistentConnectionList.SConnectionData** PassThroughConnectionDataPointer(
        CSipPersistentConnectionList.SConnectionData** rParam
    )
    {
        return rParam;
    }

    internal static unsafe SEComGuid** PassThroughGuidPointer(SEComGuid** rParam)
    {
        return rParam;
    }

    internal static unsafe ISipPersistentConnectionSvc** PassThroughPersistentConnectionSvcPointer(
        ISipPersistentConnectionSvc** rParam
    )
    {
        return rParam;
    }

    internal static unsafe ISipRequestContext** PassThroughRequestContextPointer(ISipRequestContext** rParam)
    {
        return rParam;
    }

    internal static unsafe ISipReqCtxTargetListHandlerSvc** PassThroughTargetListHandlerPointer(
        ISipReqCtxTargetListHandlerSvc** rParam
    )
    {
        return rParam;
    }

    internal static unsafe NativeRecord04** PassThroughPointerJ(NativeRecord04** rParam)
    {
        return rParam;
    }

    internal static unsafe CSipPacket** PassThroughPacketPointer(CSipPacket** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Identity for an EClosureType pointer.
    /// </summary>
    internal static unsafe ISipTransportObserver.EClosureType* PassThroughClosureType(
        ISipTransportObserver.EClosureType* rParam
    )
    {
        return rParam;
    }

    internal static unsafe RecordBlock20** PassThroughListPointer(RecordBlock20** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Same caws call with an 8-byte width, for an STransportMgrData pointer slot.
    /// </summary>
    internal static unsafe CMarshaler* MarshalTransportMgrDataPointer(CMarshaler* rMarshaler, CSipPersistentConnectionList.STransportMgrData** pPtr)
    {
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    /// <summary>
    /// Same null guard as ReleaseQueryData, then dcjc.
    /// </summary>
    internal static unsafe void ReleaseTransportMgrData(CSipPersistentConnectionList.STransportMgrData* pInstance)
    {
        if (pInstance != null)
        {
            dcjc(pInstance);
        }
    }

    internal static unsafe CSipPersistentConnectionList.SConnectionData*** PassThroughConnectionDataPointerPointer(
        CSipPersistentConnectionList.SConnectionData*** rParam
    )
    {
        return rParam;
    }

    /// <summary>
    /// Appends through catp on the vector base with a null element. It is the vector counterpart of
    /// AppendNaptrRange, which calls canq on a list base.
    /// </summary>
    internal static unsafe int AppendTargetRange(NativeRecord04* pThis, uint uIndex, uint uCount)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, (void*)0);
    }

    /// <summary>
    /// Element callback that views the element as a CSipTarget and passes it to the one-argument
    /// cmhm.
    /// </summary>
    internal static unsafe void DestroyTargetElement(
        NativeRecord04* pThis,
        void* pvoid
    )
    {
        cmhm((CSipTarget*)pvoid);
    }

    /// <summary>
    /// Copies a target element through the two-argument cmhm, with the destination first and the
    /// source second.
    /// </summary>
    internal static unsafe void CopyTargetElement(
        NativeRecord04* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        cmhm(
            (CSipTarget*)pvoidDestination,
            (CSipTarget*)pvoidSource
        );
    }

    /// <summary>
    /// Stores the params pointer in the holder's single 8-byte slot and returns the holder.
    /// Whatever pointer the slot held before is overwritten; this method does not call
    /// ReleasePacketUpdatedParams on it.
    /// </summary>
    internal static unsafe bft* SetPacketUpdatedParams(bft* pThis, CSipPersistentConnectionList.SPacketUpdatedParams* pObject)
    {
        *(long*)pThis = (long)pObject;
        return pThis;
    }

    internal static unsafe void ReleasePacketUpdatedParams(bft* pThis)
    {
        // Reads the held pointer out of the slot at offset zero.
        CSipPersistentConnectionList.SPacketUpdatedParams* pParams = *(CSipPersistentConnectionList.SPacketUpdatedParams**)pThis;
        if (pParams != null)
        {
            // Release goes through the pointer overload of ReleasePacketUpdatedParams, and then
            // the slot is zeroed. A second call therefore finds null and does nothing.
            ReleasePacketUpdatedParams(pParams);
            *(long*)pThis = 0L;
        }
    }

    internal static unsafe uint GetConnectionCount(bfr* pThis)
    {
        return 0u;
    }

    /// <summary>
    /// Removes exactly one item at uIndex through bxin on the list base.
    /// </summary>
    internal static unsafe void RemoveConnectionItem(bfr* pThis, uint uIndex)
    {
        bxin((CListBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// Only zeroes the 8-byte element. Releasing the object it points to is done by
    /// ReleaseConnectionElement.
    /// </summary>
    internal static unsafe void ClearConnectionElement(bfr* pThis, void* pvoid)
    {
        *(long*)pvoid = 0L;
    }

    /// <summary>
    /// Moves rather than copies. The destination is zeroed first; when the two slots differ, the
    /// pointer is transferred and the source is zeroed, so only the destination holds it
    /// afterwards. Example: destination A and source B end as destination B and source 0. If both
    /// slots are the same, the first store leaves that slot zero.
    /// </summary>
    internal static unsafe void MoveConnectionElement(
        bfr* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        *(long*)pvoidDestination = 0L;
        if (pvoidSource != pvoidDestination)
        {
            *(long*)pvoidDestination = *(long*)pvoidSource;
            *(long*)pvoidSource = 0L;
        }
    }

    /// <summary>
    /// Applies the same release-then-zero logic as ReleasePacketUpdatedParams(bft*) to a list
    /// element slot, so releasing a slot twice does nothing the second time.
    /// </summary>
    internal static unsafe void ReleaseConnectionElement(
        bfr* pThis,
        void* pvoid
    )
    {
        CSipPersistentConnectionList.SPacketUpdatedParams* pParams = *(CSipPersistentConnectionList.SPacketUpdatedParams**)pvoid;
        if (pParams != null)
        {
            ReleasePacketUpdatedParams(pParams);
            *(long*)pvoid = 0L;
        }
    }

    internal static unsafe uint GetConnectionDataCount(OpaqueRecord47* pThis)
    {
        return 0u;
    }

    /// <summary>
    /// Removes exactly one item at uIndex through bwrl on the vector base.
    /// </summary>
    internal static unsafe void RemoveConnectionDataItem(OpaqueRecord47* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    internal static unsafe void DestroyConnectionDataElement(OpaqueRecord47* pThis, void* pvoid) { }

    /// <summary>
    /// Copies only the 8-byte pointer value, so both slots then refer to the same SConnectionData.
    /// Nothing here duplicates the object or counts references to it.
    /// </summary>
    internal static unsafe void CopyConnectionDataElement(
        OpaqueRecord47* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void ClearConnectionDataElement(OpaqueRecord47* pThis, void* pvoid) { }

    /// <summary>
    /// Runs cjuh on the record viewed as SConnectionData. The 0x160-byte (352-byte) block is freed
    /// only when bit 0 of uFlags is set, and pThis is returned in both cases.
    /// </summary>
    internal static unsafe void* ReleaseConnectionDataRecord(dda* pThis, uint uFlags)
    {
        cjuh((CSipPersistentConnectionList.SConnectionData*)pThis);
        if ((uFlags & 1u) != 0u)
        {
            delete(pThis, 0x160ul);
        }
        return (void*)pThis;
    }

    /// <summary>
    /// Releases the held params and zeroes the slot, exactly as ReleasePacketUpdatedParams(bft*)
    /// does. It then frees the 8-byte holder itself when bit 0 of uFlags is set.
    /// </summary>
    internal static unsafe void* ReleasePacketUpdateRecord(bft* pThis, uint uFlags)
    {
        CSipPersistentConnectionList.SPacketUpdatedParams* pParams = *(CSipPersistentConnectionList.SPacketUpdatedParams**)pThis;
        if (pParams != null)
        {
            ReleasePacketUpdatedParams(pParams);
            *(long*)pThis = 0L;
        }
        if ((uFlags & 1u) != 0u)
        {
            delete(pThis, 8ul);
        }
        return (void*)pThis;
    }

    /// <summary>
    /// The non-freeing half of ReleaseConnectionDataRecord: cjuh only.
    /// </summary>
    internal static unsafe void ClearConnectionDataRecord(dda* pThis)
    {
        cjuh((CSipPersistentConnectionList.SConnectionData*)pThis);
    }

    internal static unsafe dda** PassThroughConnectionRecordPointer(dda** rParam)
    {
        return rParam;
    }

    internal static unsafe dde** PassThroughConnectionRecordListPointer(dde** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Adds a range of ISipConnectionManagement pointers to the vector through catp and returns
    /// catp's result unchanged.
    /// </summary>
    internal static unsafe int AddConnectionManagementRange(
        NativeRecord28* pThis,
        uint uIndex,
        uint uCount,
        ISipConnectionManagement** rElement
    )
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// The list-based add: bft holders are passed to canq as elements.
    /// </summary>
    internal static unsafe int AddPacketUpdateRange(
        bfr* pThis,
        uint uIndex,
        uint uCount,
        bft* rElement
    )
    {
        return canq((CListBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Adds SConnectionData pointers to the vector through catp and returns catp's result
    /// unchanged.
    /// </summary>
    internal static unsafe int AddConnectionDataRange(
        OpaqueRecord47* pThis,
        uint uIndex,
        uint uCount,
        CSipPersistentConnectionList.SConnectionData** rElement
    )
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, qx.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    /// <summary>
    /// Delegates to dcsa, using the opaque list pointer as the key, and returns whatever dcsa
    /// finds.
    /// </summary>
    internal static unsafe CSipPersistentConnectionManagement.SPersistentConnection* FindPersistentConnection(
        CSipPersistentConnectionManagement* pThis,
        void* opqPersistentConnectionList
    )
    {
        return dcsa(pThis, opqPersistentConnectionList);
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
    internal static unsafe bool IsConnectionActive(
        CSipPersistentConnectionManagement.SPersistentConnection* rstPersistentConnection
    )
    {
        // Reads the first int field of the record as its state. Only 2 and 3 count as active, so
        // any other value, including 0, gives false.
        int state = *(int*)rstPersistentConnection;
        return state == 2 || state == 3;
    }

    /// <summary>
    /// pThis is unused; only the caller's int is changed. Example: a bit set of 0b0001 with a mask
    /// of 0b0110 becomes 0b0111.
    /// </summary>
    internal static unsafe void SetConnectionFlags(CSipPersistentConnectionManagement* pThis, int nBitMask, int* rnBitSet)
    {
        *rnBitSet = *rnBitSet | nBitMask;
    }

    /// <summary>
    /// Clears only the masked bits and leaves all others untouched. Example: 0b0111 with a mask of
    /// 0b0110 becomes 0b0001.
    /// </summary>
    internal static unsafe void ClearConnectionFlags(CSipPersistentConnectionManagement* pThis, int nBitMask, int* rnBitSet)
    {
        *rnBitSet = *rnBitSet & ~nBitMask;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
    internal static unsafe bool HasConnectionFlags(
        CSipPersistentConnectionManagement* pThis,
        int nBitMask,
        int nBitSet
    )
    {
        // True only when every bit of the mask is present in nBitSet. Example: mask 0b0110 with
        // set 0b0100 gives false, and with set 0b1110 gives true. A mask of 0 gives true for any
        // set.
        return (nBitMask & nBitSet) == nBitMask;
    }

    /// <summary>
    /// Same behavior as QueryConnectionListInterface: it clears the out pointer when given and
    /// returns 0x80000002 whatever iidRequested holds.
    /// </summary>
    internal static unsafe int QueryPersistentConnectionInterface(
        CSipPersistentConnectionManagement* pThis,
        SEComGuid* iidRequested,
        void** ppInterface
    )
    {
        if (ppInterface != null)
        {
            *(long*)ppInterface = 0L;
        }
        return unchecked((int)0x80000002U);
    }

    /// <summary>
    /// Identity for an ETargetListGenerationStep pointer.
    /// </summary>
    internal static unsafe ISipReqCtxConnectionSvc.ETargetListGenerationStep* PassThroughGenerationStep(
        ISipReqCtxConnectionSvc.ETargetListGenerationStep* rParam
    )
    {
        return rParam;
    }

    internal static unsafe ISipRequestContext.ETargetListUpdateRestriction* PassThroughUpdateRestriction(
        ISipRequestContext.ETargetListUpdateRestriction* rParam
    )
    {
        return rParam;
    }

    internal static unsafe ISipRequestContext.ETargetListUpdateRestriction** PassThroughUpdateRestrictionPointer(
        ISipRequestContext.ETargetListUpdateRestriction** rParam
    )
    {
        return rParam;
    }

    /// <summary>
    /// Adds SPersistentConnection pointers to the vector through catp and returns catp's result
    /// unchanged.
    /// </summary>
    internal static unsafe int AddPersistentConnectionRange(
        OpaqueRecord48* pThis,
        uint uIndex,
        uint uCount,
        CSipPersistentConnectionManagement.SPersistentConnection** rElement
    )
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Removes exactly one item at uIndex through bwrl.
    /// </summary>
    internal static unsafe void RemovePersistentConnectionItem(OpaqueRecord48* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// Swaps the two items by index through cbac on the vector base. The list-based counterpart is
    /// SwapRecordListItems, which uses cawa.
    /// </summary>
    internal static unsafe void SwapPersistentConnectionItems(
        OpaqueRecord48* pThis,
        uint uFirstIndex,
        uint uSecondIndex
    )
    {
        cbac((CVectorBase*)pThis, uFirstIndex, uSecondIndex);
    }

    internal static unsafe void DestroyPersistentConnectionElement(OpaqueRecord48* pThis, void* pvoid) { }

    /// <summary>
    /// Copies the pointer value only, so both slots share one SPersistentConnection.
    /// </summary>
    internal static unsafe void CopyPersistentConnectionElement(
        OpaqueRecord48* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void ClearPersistentConnectionElement(OpaqueRecord48* pThis, void* pvoid) { }

    /// <summary>
    /// Passes the handle and the object to ckfp, then returns the same handle.
    /// </summary>
    internal static unsafe ConnectionHandle* InitFromUnknown(ConnectionHandle* pThis, IEComUnknown* pObject)
    {
        ckfp(pThis, pObject);
        return pThis;
    }

    /// <summary>
    /// Element callback that treats the element as a CSocketAddr and passes it to the one-argument
    /// ccmz.
    /// </summary>
    internal static unsafe void DestroySocketAddressElement(NativeRecord08* pThis, void* pvoid)
    {
        ccmz((CSocketAddr*)pvoid);
    }

    /// <summary>
    /// Copies a socket address through the two-argument ccmz, with the destination first and the
    /// source second.
    /// </summary>
    internal static unsafe void CopySocketAddressElement(
        NativeRecord08* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        ccmz(
            (CSocketAddr*)pvoidDestination,
            (CSocketAddr*)pvoidSource
        );
    }

    /// <summary>
    /// Appends a range with a null element through catp, for the resolved-target vector.
    /// </summary>
    internal static unsafe int AppendResolvedTargetRange(NativeRecord42* pThis, uint uIndex, uint uCount)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, (void*)0);
    }

    /// <summary>
    /// Destroys an element by passing it, viewed as an SResolvedTarget, to ckfh.
    /// </summary>
    internal static unsafe void DestroyResolvedTargetElement(
        NativeRecord42* pThis,
        void* pvoid
    )
    {
        ckfh((ISipSwitchbackPersistentConnectionMgr.SResolvedTarget*)pvoid);
    }

    /// <summary>
    /// Uses ckfk, the same call ReleaseResolvedTarget makes before its optional free.
    /// </summary>
    internal static unsafe void ClearResolvedTargetElement(
        NativeRecord42* pThis,
        void* pvoid
    )
    {
        ckfk((ISipSwitchbackPersistentConnectionMgr.SResolvedTarget*)pvoid);
    }

    /// <summary>
    /// Reads the first pointer-sized field of the pool handle as the core config. There is no null
    /// check, so pThis must be valid.
    /// </summary>
    internal static unsafe ISipCoreConfig* GetCoreConfig(PoolHandle* pThis)
    {
        return *(ISipCoreConfig**)pThis;
    }

    /// <summary>
    /// Runs ckfk, then frees the 0x60-byte (96-byte) block only when bit 0 of uFlags is set.
    /// </summary>
    internal static unsafe void* ReleaseResolvedTarget(ISipSwitchbackPersistentConnectionMgr.SResolvedTarget* pThis, uint uFlags)
    {
        ckfk(pThis);
        if ((uFlags & 1u) != 0u)
        {
            delete(pThis, 0x60ul);
        }
        return pThis;
    }

    internal static unsafe ddr** PassThroughPointerK(ddr** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Adds CSocketAddr elements to the vector through catp and returns catp's result unchanged.
    /// </summary>
    internal static unsafe int AddSocketAddressRange(
        NativeRecord08* pThis,
        uint uIndex,
        uint uCount,
        CSocketAddr* rElement
    )
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, fm.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
    internal static bool IsRetryableSipError(int resError)
    {
        // True for exactly six codes; any other value, including 0, gives false. The last four
        // codes are the set IsTransientNetworkError accepts, so every transient code is also
        // retryable. 0x80024400 and 0x8001C404 are retryable but not transient.
        return resError == unchecked((int)0x80024400U) || resError == unchecked((int)0x8001C404U) || resError == unchecked((int)0x80024401U) || resError == unchecked((int)0x80024402U) || resError == unchecked((int)0x80020400U) || resError == unchecked((int)0x80020401U);
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
    internal static bool IsTransientNetworkError(int resError)
    {
        // Accepts a four-code subset of IsRetryableSipError. Testing this first separates these
        // codes from the two that are only retryable.
        return resError == unchecked((int)0x80024401U) || resError == unchecked((int)0x80024402U) || resError == unchecked((int)0x80020400U) || resError == unchecked((int)0x80020401U);
    }

    internal static unsafe ISipRequestContext* PassThroughRequestContext(ISipRequestContext* rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Same read as GetCoreConfig: the first pointer-sized field of the handle, with no null check.
    /// </summary>
    internal static unsafe ISipConnectionManagement* GetConnectionManagement(LockHandle* pThis)
    {
        return *(ISipConnectionManagement**)pThis;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, qw.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, nt.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    /// <summary>
    /// Returns the single static SharedSocketAddress pointer. Every caller gets the same object, so
    /// a change made through it is seen by all of them.
    /// </summary>
    internal static unsafe CSocketAddr* GetSharedSocketAddress()
    {
        return SharedSocketAddress;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
    internal static unsafe bool IsSameFailingTarget(
        ISipReqCtxTargetListHandlerSvc.SFailingTarget* pThis,
        ISipReqCtxTargetListHandlerSvc.SFailingTarget* rFrom
    )
    {
        // Views both failing targets as CSipTarget at the same addresses and compares them with
        // cmhr.
        return cmhr((CSipTarget*)pThis, (CSipTarget*)rFrom);
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
    internal static unsafe bool IsEquivalentFailingTarget(
        ISipReqCtxTargetListHandlerSvc.SFailingTarget* pThis,
        ISipReqCtxTargetListHandlerSvc.SFailingTarget* rFrom
    )
    {
        // Compares the same way as IsSameFailingTarget but calls cmhq instead of cmhr.
        return cmhq((CSipTarget*)pThis, (CSipTarget*)rFrom);
    }

    internal static unsafe CSipUri* GetRequestUri(CRequestLine* pThis)
    {
        // Delegates to cmrw and returns its pointer unchanged.
        return cmrw(pThis);
    }

    internal static unsafe void ClearFailingTarget(ISipReqCtxTargetListHandlerSvc.SFailingTarget* pThis)
    {
        // Uses cmho, the same call made by ClearFailingTargetElement and ReleaseFailingTarget.
        cmho((CSipTarget*)pThis);
    }

    internal static unsafe void RemoveTargetItem(NativeRecord04* pThis, uint uIndex)
    {
        // Removes exactly one target at uIndex through bwrl.
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    internal static unsafe int AppendFailingTargetRange(NativeRecord39* pThis, uint uIndex, uint uCount)
    {
        // Appends a range with a null element through catp, for the failing-target vector.
        return catp((CVectorBase*)pThis, uIndex, uCount, (void*)0);
    }

    internal static unsafe void ClearFailingTargetElement(
        NativeRecord39* pThis,
        void* pvoid
    )
    {
        cmho((CSipTarget*)pvoid);
    }

    /// <summary>
    /// Runs cmho, then frees the 0x50-byte (80-byte) block only when bit 0 of uFlags is set.
    /// </summary>
    internal static unsafe void* ReleaseFailingTarget(
        ISipReqCtxTargetListHandlerSvc.SFailingTarget* pThis,
        uint uFlags
    )
    {
        cmho((CSipTarget*)pThis);
        if ((uFlags & 1u) != 0u)
        {
            delete(pThis, 0x50ul);
        }
        return (void*)pThis;
    }

    internal static unsafe OpaqueNativeBlock25** PassThroughPointerL(OpaqueNativeBlock25** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock33** PassThroughPointerM(OpaqueNativeBlock33** rParam)
    {
        return rParam;
    }

    internal static unsafe dep** PassThroughPointerN(dep** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, hc.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static uint GetProcessorCount()
    {
        // Returns the stored static ProcessorCount; this method does not query the system itself.
        return ProcessorCount;
    }

    internal static unsafe CMarshaler* MarshalRequestContextPointer(CMarshaler* rMarshaler, ISipRequestContext** pPtr)
    {
        // Same caws call with an 8-byte width, for an ISipRequestContext pointer slot.
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe CMarshaler* MarshalTargetListHandlerPointer(CMarshaler* rMarshaler, ISipReqCtxTargetListHandlerSvc** pPtr)
    {
        // Same caws call with an 8-byte width, for an ISipReqCtxTargetListHandlerSvc pointer slot.
        caws(rMarshaler, pPtr, 8u);
        return rMarshaler;
    }

    internal static unsafe uint GetRecordListSize(RecordBlock24* pThis)
    {
        return 0u;
    }

    internal static unsafe void SwapRecordListItems(
        RecordBlock24* pThis,
        uint uFirstIndex,
        uint uSecondIndex
    )
    {
        // Swaps two list items through cawa on the list base.
        cawa((CListBase*)pThis, uFirstIndex, uSecondIndex);
    }

    internal static unsafe int AddTargetRange(
        NativeRecord04* pThis,
        uint uIndex,
        uint uCount,
        CSipTarget* rElement
    )
    {
        // Adds CSipTarget elements to the vector through catp and returns catp's result unchanged.
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, rn.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    /// <summary>
    /// Same null guard as ReleaseQueryData, then dcjc.
    /// </summary>
    internal static unsafe void ReleaseLocationListModifier(CSipServerLocationSvc.SServerLocationListModifier* pInstance)
    {
        if (pInstance != null)
        {
            dcjc(pInstance);
        }
    }

    internal static unsafe void RemoveLocationModifierItem(NativeRecord02* pThis, uint uIndex)
    {
        // Removes exactly one modifier at uIndex through bwrl.
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    internal static unsafe void DestroyLocationModifierElement(NativeRecord02* pThis, void* pvoid) { }

    /// <summary>
    /// Copies only the pointer, so both slots share one SServerLocationListModifier.
    /// </summary>
    internal static unsafe void CopyLocationModifierElement(
        NativeRecord02* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void ClearLocationModifierElement(NativeRecord02* pThis, void* pvoid) { }

    internal static unsafe dfe** PassThroughLocationModifierPointer(dfe** rParam)
    {
        return rParam;
    }

    internal static unsafe int AddLocationModifierRange(
        NativeRecord02* pThis,
        uint uIndex,
        uint uCount,
        CSipServerLocationSvc.SServerLocationListModifier** rElement
    )
    {
        // Adds modifier pointers to the vector through catp and returns catp's result unchanged.
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, dt.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, td.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, na.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, eq.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, jd.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    /// <summary>
    /// Identity for a pointer to an EPacketSendingAction pointer.
    /// </summary>
    internal static unsafe ISipReqCtxConnectionSvc.EPacketSendingAction** PassThroughPacketSendingActionPointer(
        ISipReqCtxConnectionSvc.EPacketSendingAction** rParam
    )
    {
        return rParam;
    }

    internal static unsafe dgc** PassThroughPointerO(dgc** rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, nm.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe ISipCoreSvc.EDirection* PassThroughCoreDirection(
        ISipCoreSvc.EDirection* rParam
    )
    {
        return rParam;
    }

    internal static unsafe CSipCoreEventList* PassThroughCoreEventList(CSipCoreEventList* rParam)
    {
        return rParam;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, gf.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, mm.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, rb.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, ll.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe CString* TokenAsString2(CToken* pThis)
    {
        // Reinterprets the token as a string at the same address. Nothing is copied or converted,
        // so the result is only usable while the token exists.
        return (CString*)pThis;
    }

    internal static unsafe void ResetViaManagement(CSipViaManagementSvc* pThis) { }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, fz.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, ke.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void RegisterExitCallbackA()
    {
        // Registers ExitCallbackA with _atexit_m and returns at once. The callback runs later, at
        // exit, not during this call.
        _atexit_m(&ExitCallbackA);
    }

    internal static void ExitCallbackA() { }

    internal static unsafe void RegisterExitCallbackB()
    {
        // Same registration as RegisterExitCallbackA, for ExitCallbackB.
        _atexit_m(&ExitCallbackB);
    }

    internal static void ExitCallbackB() { }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, ri.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, bn.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, kz.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, aw.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, nz.__clr_placement_new_t tag)
    {
        return pWhere;
    }

    internal static unsafe uint GetCoreSvcCount(NativeRecord30* pThis)
    {
        return 0u;
    }

    internal static unsafe void RemoveCoreSvcItem(NativeRecord30* pThis, uint uIndex)
    {
        // Removes exactly one item at uIndex through bwrl.
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    internal static unsafe void DestroyCoreSvcElement(NativeRecord30* pThis, void* pvoid) { }

    /// <summary>
    /// Copies only the pointer-sized value between slots.
    /// </summary>
    internal static unsafe void CopyCoreSvcElement(
        NativeRecord30* pThis,
        void* pvoidDestination,
        void* pvoidSource
    )
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void ClearCoreSvcElement(NativeRecord30* pThis, void* pvoid) { }

    internal static unsafe int AddCoreSvcRange(
        NativeRecord38* pThis,
        uint uIndex,
        uint uCount,
        ISipReqCtxCoreSvc** rElement
    )
    {
        // Adds ISipReqCtxCoreSvc pointers to the vector through catp and returns catp's result
        // unchanged.
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe int AddConnectionSvcRange(
        NativeRecord37* pThis,
        uint uIndex,
        uint uCount,
        ISipReqCtxConnectionSvc** rElement
    )
    {
        // Adds ISipReqCtxConnectionSvc pointers to the vector through catp and returns catp's
        // result unchanged.
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe int AddContextObserverRange(
        NativeRecord30* pThis,
        uint uIndex,
        uint uCount,
        ISipContextObserver** rElement
    )
    {
        // Takes the same NativeRecord30 type as GetCoreSvcCount and RemoveCoreSvcItem, adding
        // ISipContextObserver pointers through catp.
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe IPrivateSipContext** GetPrivateContextArray(din* pThis)
    {
        // Returns the same address typed as an array of IPrivateSipContext pointers.
        // GetPrivateContextArrayAlt does exactly the same.
        return (IPrivateSipContext**)pThis;
    }

    internal static unsafe void ClearPrivateContextArray(din* pThis) { }

    internal static unsafe din* PassThroughPrivateContext(din* pThis)
    {
        // Identity for din, returning pThis unchanged.
        return pThis;
    }

    internal static unsafe IPrivateSipContext** GetPrivateContextArrayAlt(din* pThis)
    {
        return (IPrivateSipContext**)pThis;
    }

    internal static unsafe void* PlacementNew(ulong uSize, void* pWhere, ib.__clr_placement_new_t tag)
    {
        return pWhere;
    }
}
