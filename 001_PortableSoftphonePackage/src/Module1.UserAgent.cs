/*
 * Supplies small helpers over raw native memory for the user agent: pass-through and cast helpers,
 * container element callbacks, pointer serializers and a few utility routines. Most methods either
 * return their argument unchanged or reinterpret a holder's address as the type it wraps, so they
 * keep no state of their own. Vector and list helpers delegate to InsertVectorElements,
 * InsertListElements, RemoveVectorElements and RemoveListItems, with a fixed count of 1 for single
 * removals. SPacketUpdatedParams objects move between 8-byte handles through the move and assign
 * helpers, and MoveHandleReplace and AssignPacketUpdatedParams release the pointer a handle held
 * before. The rest covers bounded random numbers from an engine whose address sits in an adapter's
 * first 8 bytes, result-code comparison, formatted printing, trace-level control, and resetting
 * global assert and result-table pointers.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns rParam unchanged and never dereferences it, so a null argument comes back as null;
    /// the other Forward helpers below behave the same way.
    /// </summary>
    internal static unsafe OpaqueNativeBlock21** ForwardBcrHandle(OpaqueNativeBlock21** rParam) { return rParam; }
    internal static unsafe OpaqueNativeBlock45** ForwardBcsHandle(OpaqueNativeBlock45** rParam) { return rParam; }
    /// <summary>
    /// Ignores pvoid. With CopyBlockLong and ClearBlock it forms the element callbacks for
    /// OpaqueRecord18, and only the copy callback moves any data.
    /// </summary>
    internal static unsafe void DisposeBlock(OpaqueRecord18* self, void* pvoid) { }
    /// <summary>
    /// Copies exactly 8 bytes as one long, so each element is handled as a single 64-bit value; any
    /// bytes past the first 8 are not copied.
    /// </summary>
    internal static unsafe void CopyBlockLong(OpaqueRecord18* self, void* pvoidDestination, void* pvoidSource) { *(long*)pvoidDestination = *(long*)pvoidSource; }
    internal static unsafe void ClearBlock(OpaqueRecord18* self, void* pvoid) { }
    /// <summary>
    /// Casts the record to its CVectorBase and inserts uCount VoiceQualityReport elements, read
    /// from rElement, at position uIndex; the int returned is InsertVectorElements' result code,
    /// unchanged.
    /// </summary>
    internal static unsafe int AppendVoiceQualityReports(NativeRecord63* self, uint uIndex, uint uCount, VoiceQualityReport* rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    /// <summary>
    /// Same insertion path as AppendVoiceQualityReports, with ISipContext pointers as the elements.
    /// </summary>
    internal static unsafe int AppendSipContexts(NativeRecord29* self, uint uIndex, uint uCount, ISipContext** rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    /// <summary>
    /// Calls RemoveListItems with index 0 and count 1, so each call removes one item at the head of
    /// the list.
    /// </summary>
    internal static unsafe void TruncateListToZero(RecordBlock15* self) { RemoveListItems((CListBase*)self, 0, 1u); }
    /// <summary>
    /// Passes the TimerState to the AA tree base for insertion; ppAllocatedZone goes straight
    /// through, so whatever InsertAaTreeNode writes there reaches the caller.
    /// </summary>
    internal static unsafe int InsertAaTreeElement(RecordBlock012* self, TimerState* rElement, void** ppAllocatedZone) { return InsertAaTreeNode((CAATreeBase*)self, (void*)rElement, ppAllocatedZone); }
    /// <summary>
    /// Returns 0 without reading self.
    /// </summary>
    internal static unsafe uint GetZeroCount(RecordBlock15* self) { return 0u; }
    /// <summary>
    /// List counterpart of the Append helpers: inserts uCount DTMF entries at uIndex through
    /// InsertListElements and returns its result code.
    /// </summary>
    internal static unsafe int AppendDtmfElements(RecordBlock15* self, uint uIndex, uint uCount, CUABasicCall.SDtmf* rElement) { return InsertListElements((CListBase*)self, uIndex, uCount, (void*)rElement); }
    /// <summary>
    /// Removes exactly one list item at uIndex.
    /// </summary>
    internal static unsafe void RemoveListElement(RecordBlock15* self, uint uIndex) { RemoveListItems((CListBase*)self, uIndex, 1u); }
    /// <summary>
    /// Reinterprets the holder's address as the wrapped type, which works only while the wrapped
    /// value sits at offset 0 of the holder; every CastTo helper here, including the Alt ones,
    /// relies on that layout.
    /// </summary>
    internal static unsafe OpaqueRecord18* CastToBlock(BlockHolder* self) { return (OpaqueRecord18*)self; }
    internal static unsafe CSdpCapabilitiesMgr.SRtpPayloadNegotiated** CastToNegotiatedPayloads(NegotiatedPayloadsHolder* self) { return (CSdpCapabilitiesMgr.SRtpPayloadNegotiated**)self; }
    internal static unsafe CBlob* CastToBlob(BlobHolder* self) { return (CBlob*)self; }
    internal static unsafe bool* CastToBoolPointer(BoolPointerHolder* self) { return (bool*)self; }
    internal static unsafe PIAL.IPresenceRegistration** CastToPresenceRegistrations(PresenceRegistrationsHolder* self) { return (PIAL.IPresenceRegistration**)self; }
    /// <summary>
    /// The Release and Forward helpers for each holder type do nothing or return their argument, so
    /// nothing is freed and the holder's contents stay in place.
    /// </summary>
    internal static unsafe void ReleasePresenceRegistrations(PresenceRegistrationsHolder* self) { }
    internal static unsafe PresenceRegistrationsHolder* ForwardPresenceRegistrations(PresenceRegistrationsHolder* self) { return self; }
    internal static unsafe void ReleaseBoolPointer(BoolPointerHolder* self) { }
    internal static unsafe BoolPointerHolder* ForwardBoolPointer(BoolPointerHolder* self) { return self; }
    internal static unsafe void ReleaseBlob(BlobHolder* self) { }
    internal static unsafe BlobHolder* ForwardBlob(BlobHolder* self) { return self; }
    internal static unsafe void ReleaseNegotiatedPayloads(NegotiatedPayloadsHolder* self) { }
    internal static unsafe NegotiatedPayloadsHolder* ForwardNegotiatedPayloads(NegotiatedPayloadsHolder* self) { return self; }
    internal static unsafe void ReleaseBlock(BlockHolder* self) { }
    internal static unsafe BlockHolder* ForwardBlock(BlockHolder* self) { return self; }
    /// <summary>
    /// Identical to CastToBlock.
    /// </summary>
    internal static unsafe OpaqueRecord18* CastToBlockAlt(BlockHolder* self) { return (OpaqueRecord18*)self; }
    internal static unsafe CSdpCapabilitiesMgr.SRtpPayloadNegotiated** CastToNegotiatedPayloadsAlt(NegotiatedPayloadsHolder* self) { return (CSdpCapabilitiesMgr.SRtpPayloadNegotiated**)self; }
    internal static unsafe CBlob* CastToBlobAlt(BlobHolder* self) { return (CBlob*)self; }
    internal static unsafe bool* CastToBoolPointerAlt(BoolPointerHolder* self) { return (bool*)self; }
    internal static unsafe PIAL.IPresenceRegistration** CastToPresenceRegistrationsAlt(PresenceRegistrationsHolder* self) { return (PIAL.IPresenceRegistration**)self; }
    /// <summary>
    /// Reads the holder as a TimerState, the element type that InsertAaTreeElement stores.
    /// </summary>
    internal static unsafe TimerState* CastToCandidate(CandidateHolder* self) { return (TimerState*)self; }
    internal static unsafe void ReleaseCandidate(CandidateHolder* self) { }
    internal static unsafe CandidateHolder* ForwardCandidate(CandidateHolder* self) { return self; }
    /// <summary>
    /// Returns _Where unchanged and ignores size and tag, so no memory is allocated here; the
    /// caller supplies the storage, and the tag type only separates this overload from the other
    /// PlacementNew versions.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope01.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Casts to CEventDriven and runs only that base's finalization.
    /// </summary>
    internal static unsafe void FinalizeBlindNotifyMwi(CUABlindNotifyMwi* self) { FinalizeEventDriven((CEventDriven*)self); }
    internal static unsafe OpaqueNativeBlock50** ForwardBeeHandle(OpaqueNativeBlock50** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope02.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Removes exactly one character at uIndex through RemoveStringChars.
    /// </summary>
    internal static unsafe void RemoveStringChar(CString* self, uint uIndex) { RemoveStringChars(self, uIndex, 1u); }
    internal static unsafe NativeRecordF* ForwardBayHandle(NativeRecordF* rParam) { return rParam; }
    internal static unsafe ISipSubscriberSvc** ForwardSubscriberService(ISipSubscriberSvc** rParam) { return rParam; }
    internal static unsafe uint* ForwardUintPointer(uint* rParam) { return rParam; }
    internal static unsafe CMarshaler** ForwardMarshalerHandle(CMarshaler** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope03.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope04.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe ISipMwiSvc** ForwardMwiService(ISipMwiSvc** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope05.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Empty, because PlacementNew allocated nothing and so there is nothing to hand back.
    /// </summary>
    internal static unsafe void @delete(void* memory, void* place, PlacementScope05.__clr_placement_new_t tag) { }
    /// <summary>
    /// Copies only the CHostPort part that both listen addresses share, through CopyHostPort.
    /// </summary>
    internal static unsafe void CopyListenAddress(CSipParserSvc.SListenAddress* self, CSipParserSvc.SListenAddress* rElement) { CopyHostPort((CHostPort*)self, (CHostPort*)rElement); }
    /// <summary>
    /// Empty handler: the packet is neither read nor freed.
    /// </summary>
    internal static unsafe void ProcessInterfacePacket(CUANetworkInterface* self, CSipPacket* rPacket) { }
    internal static unsafe void ReleaseInterfaceBuffers(CUANetworkInterface* self) { }
    /// <summary>
    /// Removes one element at uIndex from the vector.
    /// </summary>
    internal static unsafe void RemoveVectorElement(NativeRecordI* self, uint uIndex) { RemoveVectorElements((CVectorBase*)self, uIndex, 1u); }
    internal static unsafe void RemoveConnectionElement(NativeRecord13* self, uint uIndex) { RemoveVectorElements((CVectorBase*)self, uIndex, 1u); }
    /// <summary>
    /// Connection slots get no per-element release or disposal; both callbacks are empty.
    /// </summary>
    internal static unsafe void ReleaseConnectionSlot(NativeRecord13* self, void* pvoid) { }
    internal static unsafe void DisposeConnectionSlot(NativeRecord13* self, void* pvoid) { }
    /// <summary>
    /// Inserts uCount untyped pointers from rElement at uIndex and returns the vector's result
    /// code.
    /// </summary>
    internal static unsafe int AppendVectorPointers(NativeRecordI* self, uint uIndex, uint uCount, void** rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    internal static unsafe int AppendManagedConnections(NativeRecord13* self, uint uIndex, uint uCount, CUANetworkInterface.SManagedConnections* rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    /// <summary>
    /// Moves the 8-byte pointer held in rSrc into self and zeroes rSrc, so afterwards only one
    /// handle holds the SPacketUpdatedParams. self is cleared first and its earlier pointer is not
    /// passed to ReleasePacketUpdatedParams; MoveHandleReplace is the variant that releases it.
    /// Returns self for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PacketParamsHandle* MoveHandleAssign(PacketParamsHandle* self, PacketParamsHandle* rSrc) { *(long*)self = 0; if (rSrc != self) { *(long*)self = *(long*)rSrc; *(long*)rSrc = 0; } return self; }
    /// <summary>
    /// A null pointer is ignored. Otherwise the params are finalized before their memory is freed;
    /// reversing the order would finalize memory that has already been freed.
    /// </summary>
    internal static unsafe void ReleasePacketUpdatedParams(CSipPersistentConnectionList.SPacketUpdatedParams* pInstance) { if (pInstance != null) { FinalizePacketUpdatedParams(pInstance); FreeMemory(pInstance); } }
    /// <summary>
    /// Reads rRhs's pointer first, releases self's old pointer if it is non-zero, stores the
    /// incoming one and zeroes rRhs. Example: self holds A and rRhs holds B; afterwards A is
    /// finalized and freed, self holds B and rRhs holds 0. If rRhs is self the body is skipped, so
    /// a self-move leaves the handle intact.
    /// </summary>
    internal static unsafe PacketParamsHandle* MoveHandleReplace(PacketParamsHandle* self, PacketParamsHandle* rRhs) { if (rRhs != self) { ulong previous; CSipPersistentConnectionList.SPacketUpdatedParams* incoming = (CSipPersistentConnectionList.SPacketUpdatedParams*)*(long*)rRhs; previous = *(ulong*)self; if (previous != 0) { ReleasePacketUpdatedParams((CSipPersistentConnectionList.SPacketUpdatedParams*)previous); } *(long*)self = (long)incoming; *(long*)rRhs = 0; } return self; }
    internal static unsafe void* DeleteParamsBlock(PacketParamsBlock* self, uint flags) { FinalizePacketUpdatedParams((CSipPersistentConnectionList.SPacketUpdatedParams*)self); if ((flags & 1u) != 0) { @delete(self, 16ul); } return self; }
    /// <summary>
    /// Finalizes without freeing, so the memory stays with its owner.
    /// </summary>
    internal static unsafe void ReleaseParamsBlock(PacketParamsBlock* self) { FinalizePacketUpdatedParams((CSipPersistentConnectionList.SPacketUpdatedParams*)self); }
    internal static unsafe PacketParamsBlock** ForwardParamsHandle(PacketParamsBlock** rParam) { return rParam; }
    /// <summary>
    /// Releases what self held when that is non-zero, then stores pObject. It takes a raw pointer
    /// rather than a handle, so there is no source to zero.
    /// </summary>
    internal static unsafe void AssignPacketUpdatedParams(PacketParamsHandle* self, CSipPersistentConnectionList.SPacketUpdatedParams* pObject) { ulong previous = *(ulong*)self; if (previous != 0) { ReleasePacketUpdatedParams((CSipPersistentConnectionList.SPacketUpdatedParams*)previous); } *(long*)self = (long)pObject; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope06.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Same base-only finalization as FinalizeBlindNotifyMwi.
    /// </summary>
    internal static unsafe void FinalizeOptionsKeepAlive(CUAOptionsKeepAlive* self) { FinalizeEventDriven((CEventDriven*)self); }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope07.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Serializes the 8 bytes stored at pPtr, which is the pointer value itself and not the object
    /// it points to, so the data only means something inside the same process. Returns rMarshaler
    /// for chaining; every other Marshal helper here that passes 8u works the same way.
    /// </summary>
    internal static unsafe CMarshaler* MarshalPresencePublicationMgr(CMarshaler* rMarshaler, IUAPresencePublicationMgr** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe CMarshaler* MarshalUserAppearance(CMarshaler* rMarshaler, CUAUserAppearance** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe CMarshaler* MarshalPresencePublicationState(CMarshaler* rMarshaler, CUAPresencePublication.EState** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe ISipPublishSvc** ForwardPublishService(ISipPublishSvc** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope08.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe CSipUri* ForwardSipUri(CSipUri* rParam) { return rParam; }
    internal static unsafe CMarshaler* MarshalPresenceSubscriptionMgr(CMarshaler* rMarshaler, IUAPresenceSubscriptionMgr** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope09.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Only szString is passed to CompareToken, and its answer is returned as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MatchTokenString(CToken* self, sbyte* szString) { return CompareToken(szString); }
    /// <summary>
    /// Returns the header's generic parameter list, while the lookup's result code comes back
    /// through rres.
    /// </summary>
    internal static unsafe CGenParamList* GetHeaderGenParams(CSipHeader* self, int* rres) { return GetHeaderParamList(self, rres); }
    internal static unsafe ISipRegistrationSvc** ForwardRegistrationService(ISipRegistrationSvc** rParam) { return rParam; }
    internal static unsafe ISipRedirectionSvc** ForwardRedirectionService(ISipRedirectionSvc** rParam) { return rParam; }
    internal static unsafe OpaqueNativeBlock51** ForwardBhnHandle(OpaqueNativeBlock51** rParam) { return rParam; }
    internal static unsafe OpaqueNativeBlock52** ForwardBhoHandle(OpaqueNativeBlock52** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope10.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Rebuilds the certificate from the pX509 blob through its CCertificateBase and returns that
    /// call's result code.
    /// </summary>
    internal static unsafe int CertificateFromBlob(CCertificate* self, CBlob* pX509) { return RestoreCertificate((CCertificateBase*)self, pX509); }
    /// <summary>
    /// Sets the static useLocalPayloadTypes flag; the argument is marshaled as a one-byte bool.
    /// </summary>
    internal static void SetUseLocalPayloadTypes([MarshalAs(UnmanagedType.U1)] bool bUseLocalPayloadTypes) { useLocalPayloadTypes = bUseLocalPayloadTypes; }
    /// <summary>
    /// Empty callback: res and opq are ignored.
    /// </summary>
    internal static unsafe void NotifyStackController(CUAStackController* self, int res, void* opq) { }
    internal static unsafe CMarshaler* MarshalOodRequestHandler(CMarshaler* rMarshaler, IUAOodRequestHandler** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe CMarshaler* MarshalBlobPointer(CMarshaler* rMarshaler, CBlob** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    /// <summary>
    /// Removes one handler element at uIndex. The slot callbacks that follow copy 8 bytes, and
    /// their release and dispose versions are empty.
    /// </summary>
    internal static unsafe void RemoveHandlerElement(NativeRecord44* self, uint uIndex) { RemoveVectorElements((CVectorBase*)self, uIndex, 1u); }
    internal static unsafe void ReleaseHandlerSlot(NativeRecord44* self, void* pvoid) { }
    /// <summary>
    /// Copies one 8-byte pointer, so both slots then refer to the same handler object.
    /// </summary>
    internal static unsafe void CopyHandlerSlot(NativeRecord44* self, void* pvoidDestination, void* pvoidSource) { *(long*)pvoidDestination = *(long*)pvoidSource; }
    internal static unsafe void DisposeHandlerSlot(NativeRecord44* self, void* pvoid) { }
    internal static unsafe void RemoveInterfaceElement(NativeRecord12* self, uint uIndex) { RemoveVectorElements((CVectorBase*)self, uIndex, 1u); }
    internal static unsafe void ReleaseInterfaceSlot(NativeRecord12* self, void* pvoid) { }
    /// <summary>
    /// The same 8-byte pointer copy, for network interface slots.
    /// </summary>
    internal static unsafe void CopyInterfaceSlot(NativeRecord12* self, void* pvoidDestination, void* pvoidSource) { *(long*)pvoidDestination = *(long*)pvoidSource; }
    internal static unsafe void DisposeInterfaceSlot(NativeRecord12* self, void* pvoid) { }
    internal static unsafe void ReleaseTlsSlot(NativeRecordD* self, void* pvoid) { }
    /// <summary>
    /// Copies 4 bytes as an int, unlike the 8-byte copies used for pointer slots; AppendTlsVersions
    /// inserts ETlsVersion elements into this container.
    /// </summary>
    internal static unsafe void CopyTlsVersion(NativeRecordD* self, void* pvoidDestination, void* pvoidSource) { *(int*)pvoidDestination = *(int*)pvoidSource; }
    internal static unsafe void DisposeTlsSlot(NativeRecordD* self, void* pvoid) { }
    internal static unsafe OpaqueNativeBlock42** ForwardAsnHandle(OpaqueNativeBlock42** rParam) { return rParam; }
    internal static unsafe OpaqueNativeBlock53** ForwardBhzHandle(OpaqueNativeBlock53** rParam) { return rParam; }
    internal static unsafe OpaqueNativeBlock14** ForwardBiaHandle(OpaqueNativeBlock14** rParam) { return rParam; }
    internal static unsafe OpaqueNativeBlock15** ForwardBibHandle(OpaqueNativeBlock15** rParam) { return rParam; }
    /// <summary>
    /// Inserts uCount CCertificate elements from rElement at uIndex and returns the result code.
    /// </summary>
    internal static unsafe int AppendCertificates(OpaqueRecord07* self, uint uIndex, uint uCount, CCertificate* rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    internal static unsafe int AppendOodRequestHandlers(NativeRecord44* self, uint uIndex, uint uCount, IUAOodRequestHandler** rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    internal static unsafe int AppendNetworkInterfaces(NativeRecord12* self, uint uIndex, uint uCount, CUANetworkInterface** rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    internal static unsafe int AppendTlsVersions(NativeRecordD* self, uint uIndex, uint uCount, ETlsVersion* rElement) { return InsertVectorElements((CVectorBase*)self, uIndex, uCount, (void*)rElement); }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope11.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Serializes the CSipUri pointer value, not the URI.
    /// </summary>
    internal static unsafe CMarshaler* MarshalSipUri(CMarshaler* rMarshaler, CSipUri** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe CString* ForwardString(CString* rParam) { return rParam; }
    internal static unsafe OpaqueNativeBlock54** ForwardBikHandle(OpaqueNativeBlock54** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope12.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Returns the parameter at uIndex as given by GetParamAt, which handles any out-of-range
    /// index.
    /// </summary>
    internal static unsafe CGenericParam* GetGenericParam(CGenParamList* self, uint uIndex) { return GetParamAt(self, uIndex); }
    /// <summary>
    /// Passes the slot to the one-argument ConstructCodecConfiguration, so after this call the slot
    /// holds a newly constructed SCodecConfiguration.
    /// </summary>
    internal static unsafe void ReleaseCodecConfiguration(NativeRecord61* self, void* pvoid) { ConstructCodecConfiguration((SCodecConfiguration*)pvoid); }
    /// <summary>
    /// Builds the destination from the source through the two-argument ConstructCodecConfiguration.
    /// </summary>
    internal static unsafe void CopyCodecConfiguration(NativeRecord61* self, void* pvoidDestination, void* pvoidSource) { ConstructCodecConfiguration((SCodecConfiguration*)pvoidDestination, (SCodecConfiguration*)pvoidSource); }
    /// <summary>
    /// Passes flags 0, leaving bit 0 clear; in DeleteParamsBlock and DeleteWatcherBlock, that bit
    /// is what makes the call free memory.
    /// </summary>
    internal static unsafe void DisposeCodecConfiguration(NativeRecord61* self, void* pvoid) { DestructCodecConfiguration((SCodecConfiguration*)pvoid, 0u); }
    internal static unsafe OpaqueNativeBlock16** ForwardBisHandle(OpaqueNativeBlock16** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope13.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope14.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe CMarshaler* MarshalVoiceQualityReporterMgr(CMarshaler* rMarshaler, IUAVoiceQualityReporterMgr** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe CMarshaler* MarshalVoiceQualityReports(CMarshaler* rMarshaler, NativeRecord63** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    /// <summary>
    /// Returns 0 without reading self.
    /// </summary>
    internal static unsafe uint GetVoiceQualityCount(NativeRecord63* self) { return 0u; }
    internal static unsafe OpaqueNativeBlock37** ForwardBjmHandle(OpaqueNativeBlock37** rParam) { return rParam; }

    /// <summary>
    /// Draws one 32-bit value from the engine whose address AssignRandomSource stored in the
    /// adapter's first 8 bytes; the adapter must be assigned first, or the pointer read here is not
    /// an engine.
    /// </summary>
    internal static unsafe uint GetRandomUint(std.RandomAdapter* self)
    {
        return NextRandom((std.RandomEngine*)*(long*)self);
    }

    /// <summary>
    /// Returns a value spread evenly over 0 to _Index minus 1, with no division in the common case.
    /// A 32-bit draw times _Index gives a 64-bit product whose high 32 bits are the result.
    /// Products whose low 32 bits fall below threshold are rejected and drawn again, because
    /// keeping them would make some results more likely than others.
    /// </summary>
    internal static unsafe uint GetRandomUintBelow(std.RandomAdapter* self, uint _Index)
    {
        uint value;
        uint low;
        ulong product;
        uint first = NextRandom((std.RandomEngine*)*(long*)self);
        ulong range = _Index;
        // Example: with _Index 6 and first 2147483648, product is 12884901888, which has high part
        // 3 and low part 0.
        product = (ulong)first * range;
        low = (uint)product;
        // threshold is always below _Index, so a low part at or above _Index can never be rejected
        // and the modulo is skipped. With _Index 0 this test is always false, so the % by zero is
        // never reached and the method returns 0.
        if (low < _Index)
        {
            // Negating _Index in 32-bit arithmetic gives 2^32 minus _Index, so threshold is (2^32
            // - _Index) mod _Index; for _Index 6 that is 4294967290 mod 6 = 4.
            uint threshold = (uint)(-(int)_Index) % _Index;
            if (low < threshold)
            {
                // Draws again until the low part reaches threshold. In the example, low part 0 is
                // below 4, so a new value is drawn; a draw of 2147483649 gives low part 6 and
                // returns 3.
                do
                {
                    value = NextRandom((std.RandomEngine*)*(long*)self);
                    product = (ulong)value * range;
                } while ((uint)product < threshold);
            }
        }
        // The high 32 bits of the accepted product are the result and are always below _Index.
        return (uint)(product >> 32);
    }

    /// <summary>
    /// Stores the source pointer in the adapter's first 8 bytes, where the GetRandom helpers read
    /// it back, so this must run before any of them. Returns self.
    /// </summary>
    internal static unsafe std.RandomAdapter* AssignRandomSource(std.RandomAdapter* self, std.RandomSource* _Func) { *(long*)self = (long)_Func; return self; }
    internal static uint IdentityUint(uint _Uval) { return _Uval; }
    /// <summary>
    /// Returns the full 64-bit product of one draw and _Index, with no rejection step and no
    /// extraction of the high 32 bits.
    /// </summary>
    internal static unsafe ulong GetRandomScaled(std.RandomAdapter* self, uint _Index, uint _Niter) { uint value = NextRandom((std.RandomEngine*)*(long*)self); return (ulong)value * (ulong)_Index; }
    internal static unsafe uint GetRandomSeed(std.RandomAdapter* self) { return NextRandom((std.RandomEngine*)*(long*)self); }
    /// <summary>
    /// Here self is the engine itself, not an adapter that holds the engine's address.
    /// </summary>
    internal static unsafe uint GetRandomSourceValue(std.RandomSource* self) { return NextRandom((std.RandomEngine*)self); }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope15.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope16.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe sbyte** ForwardSbytePointer(sbyte** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope17.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Resets the marshaler's state first, then runs the base finalization.
    /// </summary>
    internal static unsafe void ReleaseMarshaler(CMarshaler* self) { ResetMarshaler(self); FinalizeMarshalerBase(self); }
    /// <summary>
    /// Returns false only when the string is neither less than nor greater than pszRhs, which means
    /// the two compare equal; otherwise it returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringDifferent(CString* self, sbyte* pszRhs) { int result; if (!IsStringLess(self, pszRhs) && !IsStringGreater(self, pszRhs)) { result = 0; } else { result = 1; } return result != 0; }
    /// <summary>
    /// Initializes through the CUuidGeneratorMitosFw base and returns self for chaining.
    /// </summary>
    internal static unsafe CUuidGenerator* InitializeUuidGenerator(CUuidGenerator* self) { InitializeUuidGeneratorBase((CUuidGeneratorMitosFw*)self); return self; }
    internal static unsafe void FinalizeUuidGenerator(CUuidGenerator* self) { FinalizeUuidGeneratorBase((CUuidGeneratorMitosFw*)self); }
    /// <summary>
    /// Passes every argument unchanged to GenerateUuidBase.
    /// </summary>
    internal static unsafe void GenerateUuidFromHash(CUuidGenerator* self, CHash.EAlgorithm eAlgorithm, CString* rstrData, uint uMaxLength, CString* rstrUuid) { GenerateUuidBase((CUuidGeneratorMitosFw*)self, eAlgorithm, rstrData, uMaxLength, rstrUuid); }
    /// <summary>
    /// PIDF content callbacks with empty bodies: comments, text and skipped content are discarded.
    /// </summary>
    internal static unsafe void AddPidfComments(CPidf* self, sbyte* pszComments) { }
    internal static unsafe void AddPidfText(CPidf* self, sbyte* pcText, uint uTextSize) { }
    internal static unsafe void AddPidfSkippedContent(CPidf* self, sbyte* pcSkippedContent, uint uSize) { }
    internal static unsafe CMarshaler* MarshalStringPointer(CMarshaler* rMarshaler, sbyte** pPtr) { MarshalBytes(rMarshaler, (void*)pPtr, 8u); return rMarshaler; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope18.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope19.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Calls InsertListElements with a null element pointer, passes index and count unchanged, and
    /// returns its result code.
    /// </summary>
    internal static unsafe int RemoveListRange(CListBase* self, uint uIndex, uint uCount) { return InsertListElements(self, uIndex, uCount, null); }
    /// <summary>
    /// Watcher content callbacks with empty bodies, like the PIDF ones above.
    /// </summary>
    internal static unsafe void AddWatcherComments(CWatcherInfo* self, sbyte* pszComments) { }
    internal static unsafe void AddWatcherText(CWatcherInfo* self, sbyte* pcText, uint uTextSize) { }
    internal static unsafe void AddWatcherSkippedContent(CWatcherInfo* self, sbyte* pcSkippedContent, uint uSize) { }
    /// <summary>
    /// Same null-element call as RemoveListRange, applied to the watcher list.
    /// </summary>
    internal static unsafe int RemoveWatcherRange(RecordBlock172* self, uint uIndex, uint uCount) { return InsertListElements((CListBase*)self, uIndex, uCount, null); }
    /// <summary>
    /// Passes the slot to the one-argument ConstructWatcher, the same pattern as the codec
    /// configuration callbacks.
    /// </summary>
    internal static unsafe void ReleaseWatcherSlot(RecordBlock172* self, void* pvoid) { ConstructWatcher((CWatcherInfo.SWatcher*)pvoid); }
    internal static unsafe void CopyWatcherSlot(RecordBlock172* self, void* pvoidDestination, void* pvoidSource) { ConstructWatcher((CWatcherInfo.SWatcher*)pvoidDestination, (CWatcherInfo.SWatcher*)pvoidSource); }
    /// <summary>
    /// Destroys the watcher in place without freeing its storage.
    /// </summary>
    internal static unsafe void DisposeWatcherSlot(RecordBlock172* self, void* pvoid) { DestructWatcher((CWatcherInfo.SWatcher*)pvoid); }
    /// <summary>
    /// Always destroys the watcher, and bit 0 of flags also frees its 88-byte block. The returned
    /// self must not be used after a free.
    /// </summary>
    internal static unsafe void* DeleteWatcherBlock(CWatcherInfo.SWatcher* self, uint flags) { DestructWatcher(self); if ((flags & 1u) != 0) { @delete(self, 88ul); } return self; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope20.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope21.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Empty assertion reporter: every argument is ignored.
    /// </summary>
    internal static unsafe void ReportAssertion(void* opq, sbyte* pszAssertion, int nErrNumber, sbyte* pszExtraComment, sbyte* pszFile, uint uLine) { }
    /// <summary>
    /// Passes ExitHandlerOne to _atexit_m. The handler body is empty, so the call it adds at exit
    /// does nothing; every RegisterExitHandler method below follows this pattern.
    /// </summary>
    internal static unsafe void RegisterExitHandlerOne() { _atexit_m((delegate*<void>)&ExitHandlerOne); }
    internal static void ExitHandlerOne() { }
    internal static unsafe void RegisterExitHandlerTwo() { _atexit_m((delegate*<void>)&ExitHandlerTwo); }
    internal static void ExitHandlerTwo() { }
    internal static unsafe void RegisterExitHandlerThree() { _atexit_m((delegate*<void>)&ExitHandlerThree); }
    internal static void ExitHandlerThree() { }
    internal static unsafe void RegisterExitHandlerFour() { _atexit_m((delegate*<void>)&ExitHandlerFour); }
    internal static void ExitHandlerFour() { }
    internal static unsafe void ReleaseOpaqueOne(void* opq) { }
    internal static unsafe void ReleaseOpaqueTwo(void* opq) { }
    /// <summary>
    /// Sets all four global assert handler pointers to 0, so none remains installed after
    /// finalization.
    /// </summary>
    internal static unsafe void FinalizeMxAssert() { g_pstAssertFailHandler = 0; g_pstAssertTraceHandler = 0; g_pstAssertCallStackTraceHandler = 0; g_pstAssertFinalBehaviorHandler = 0; }
    /// <summary>
    /// The assert handler holders use the same cast, release, dispose and forward pattern as the
    /// holders above.
    /// </summary>
    internal static unsafe SAssertFailHandler* CastToAssertFailHandler(AssertFailHandlerHolder* self) { return (SAssertFailHandler*)self; }
    internal static unsafe void ReleaseAssertFailHandler(AssertFailHandlerHolder* self) { }
    internal static unsafe SAssertTraceHandler* CastToAssertTraceHandler(AssertTraceHandlerHolder* self) { return (SAssertTraceHandler*)self; }
    internal static unsafe void ReleaseAssertTraceHandler(AssertTraceHandlerHolder* self) { }
    internal static unsafe SAssertCallStackTraceHandler* CastToAssertCallStackHandler(AssertCallStackHandlerHolder* self) { return (SAssertCallStackTraceHandler*)self; }
    internal static unsafe void ReleaseAssertCallStackHandler(AssertCallStackHandlerHolder* self) { }
    internal static unsafe SAssertFinalBehaviorHandler* CastToAssertFinalBehaviorHandler(AssertFinalBehaviorHandlerHolder* self) { return (SAssertFinalBehaviorHandler*)self; }
    internal static unsafe void ReleaseAssertFinalBehaviorHandler(AssertFinalBehaviorHandlerHolder* self) { }
    internal static unsafe void DisposeAssertFinalBehaviorHandler(AssertFinalBehaviorHandlerHolder* self) { }
    internal static unsafe AssertFinalBehaviorHandlerHolder* ForwardAssertFinalBehaviorHandler(AssertFinalBehaviorHandlerHolder* self) { return self; }
    internal static unsafe void DisposeAssertCallStackHandler(AssertCallStackHandlerHolder* self) { }
    internal static unsafe AssertCallStackHandlerHolder* ForwardAssertCallStackHandler(AssertCallStackHandlerHolder* self) { return self; }
    internal static unsafe void DisposeAssertTraceHandler(AssertTraceHandlerHolder* self) { }
    internal static unsafe AssertTraceHandlerHolder* ForwardAssertTraceHandler(AssertTraceHandlerHolder* self) { return self; }
    internal static unsafe void DisposeAssertFailHandler(AssertFailHandlerHolder* self) { }
    internal static unsafe AssertFailHandlerHolder* ForwardAssertFailHandler(AssertFailHandlerHolder* self) { return self; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope22.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope23.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope24.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope25.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Returns pPtr unchanged.
    /// </summary>
    internal static unsafe void* MxRemoveUnusedFunctionParamWarning(void* pPtr) { return pPtr; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope26.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void RegisterExitHandlerFive() { _atexit_m((delegate*<void>)&ExitHandlerFive); }
    internal static void ExitHandlerFive() { }
    /// <summary>
    /// Compares at most nLength characters, ignoring case, through _strnicmp, and returns a
    /// negative, zero or positive value. nLength is widened to ulong, so it must not be negative.
    /// </summary>
    internal static unsafe int MxStringCaseCompareLength(sbyte* pszString1, sbyte* pszString2, int nLength) { return _strnicmp(pszString1, pszString2, (ulong)nLength); }
    /// <summary>
    /// Compares whole null-terminated strings, ignoring case, through _stricmp.
    /// </summary>
    internal static unsafe int MxStringCaseCompare(sbyte* pszString1, sbyte* pszString2) { return _stricmp(pszString1, pszString2); }

    /// <summary>
    /// Formats into pszBuffer and returns the number of characters written, reporting truncation as
    /// nSize rather than -1.
    /// </summary>
    internal static unsafe int MxVsnprintf(sbyte* pszBuffer, int nSize, sbyte* pszFormat, sbyte* args)
    {
        // _vsnprintf returns -1 when the formatted output does not fit in nSize characters.
        int result = _vsnprintf(pszBuffer, (ulong)nSize, pszFormat, args);
        int written;
        // Example: with nSize 8, a 20-character result gives -1 and 8 is returned, while a
        // 5-character result returns 5. On truncation the buffer need not end with a null
        // terminator.
        if (result != -1) written = result; else written = nSize;
        result = written;
        return result;
    }

    /// <summary>
    /// Mutex holder helpers follow the same cast, release and forward pattern.
    /// </summary>
    internal static unsafe CMutex* CastToMutex(MutexHolder* self) { return (CMutex*)self; }
    internal static unsafe void ReleaseMutex(MutexHolder* self) { }
    internal static unsafe MutexHolder* ForwardMutex(MutexHolder* self) { return self; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope27.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Passes only pszTrace to OutputDebugStringA, which takes a null-terminated string; level, id
    /// and nMsgSize are not used, so pszTrace must be terminated.
    /// </summary>
    internal static unsafe void MxTraceToDebugger(EMxTraceLevel eLevel, uint uTraceUniqueId, sbyte* pszTrace, int nMsgSize) { OutputDebugStringA(pszTrace); }
    /// <summary>
    /// Finds the trace node by path and enables eLevel on it, recursively when bRecursive is set;
    /// the result of EnableTraceNodeLevel comes back as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MxTraceEnableNodeLevel(sbyte* pszTraceNodePath, EMxTraceLevel eLevel, [MarshalAs(UnmanagedType.U1)] bool bRecursive) { return EnableTraceNodeLevel(FindTraceNode(pszTraceNodePath), eLevel, bRecursive); }
    /// <summary>
    /// Disable counterpart of MxTraceEnableNodeLevel, with the same lookup and recursion.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MxTraceDisableNodeLevel(sbyte* pszTraceNodePath, EMxTraceLevel eLevel, [MarshalAs(UnmanagedType.U1)] bool bRecursive) { return DisableTraceNodeLevel(FindTraceNode(pszTraceNodePath), eLevel, bRecursive); }
    /// <summary>
    /// eLevel times 2 minus 1 sets every bit up to eLevel's when eLevel is a single bit. Example: 4
    /// (binary 100) becomes 7 (binary 111). eLevel is first narrowed to 16 bits, so any higher bits
    /// are dropped.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MxTraceEnableNodeMaxLevels(sbyte* pszTraceNodePath, EMxTraceLevel eLevel, [MarshalAs(UnmanagedType.U1)] bool bRecursive) { return EnableTraceNodeLevel(FindTraceNode(pszTraceNodePath), (EMxTraceLevel)((ushort)(int)eLevel * 2 - 1), bRecursive); }
    /// <summary>
    /// Returns 0 without emitting anything; all trace arguments are ignored.
    /// </summary>
    internal static unsafe int EmitTraceRecord(EMxTraceLevel eLevel, uint uTraceUniqueId, sbyte* pstTraceData, sbyte* pszMsgFormat, sbyte* args, uint uTraceSequenceNumber) { return 0; }
    internal static unsafe void EmitTraceSlot(EMxTraceLevel eLevel, uint uTraceUniqueId, void* p1) { }
    internal static void FinalizeMxTrace() { }
    internal static unsafe EMxTraceLevel* ForwardTraceLevel(EMxTraceLevel* rParam) { return rParam; }
    internal static unsafe sbyte** ForwardTraceStringPointer(sbyte** rParam) { return rParam; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope28.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Keeps the code with the higher value in its top two bits (bits 30 and 31, range 0 to 3), and
    /// resOne wins a tie. Example: resOne 0 has value 0 and resTwo 0x80000000 has value 2, so
    /// resTwo is returned. The shift is arithmetic for negative ints, but masking with 3 keeps only
    /// those two bits.
    /// </summary>
    internal static int MxRGetWorstOf(int resOne, int resTwo) { int worst; if ((uint)(resOne >> 30 & 3) < (uint)(resTwo >> 30 & 3)) worst = resTwo; else worst = resOne; return worst; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope29.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void RegisterExitHandlerSix() { _atexit_m((delegate*<void>)&ExitHandlerSix); }
    internal static void ExitHandlerSix() { }
    internal static unsafe void RegisterExitHandlerSeven() { _atexit_m((delegate*<void>)&ExitHandlerSeven); }
    internal static void ExitHandlerSeven() { }
    /// <summary>
    /// Sets both global result-message table pointers to 0.
    /// </summary>
    internal static unsafe void FinalizeResultIdMitosFw() { g_pstResultMsgTbleMX_PKG_MITOSFWeMX_RESULT_CODE_ID_TYPE_FAIL_ERROR = 0; g_pstResultMsgTbleMX_PKG_MITOSFWeMX_RESULT_CODE_ID_TYPE_SUCCESS_INFORMATION = 0; }
    internal static unsafe void ReleaseResultMessage(ResultMessageHolder* self) { }
    /// <summary>
    /// Result message holder with the same cast, release, dispose and forward pattern.
    /// </summary>
    internal static unsafe SResultPkgMsg* CastToResultPkgMsg(ResultMessageHolder* self) { return (SResultPkgMsg*)self; }
    internal static unsafe void DisposeResultMessage(ResultMessageHolder* self) { }
    internal static unsafe ResultMessageHolder* ForwardResultMessage(ResultMessageHolder* self) { return self; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope30.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void RegisterExitHandlerEight() { _atexit_m((delegate*<void>)&ExitHandlerEight); }
    internal static void ExitHandlerEight() { }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope31.__clr_placement_new_t tag) { return _Where; }
    internal static unsafe void RegisterExitHandlerNine() { _atexit_m((delegate*<void>)&ExitHandlerNine); }
    internal static void ExitHandlerNine() { }
    internal static void ReleaseCAATreeBaseState() { }
    /// <summary>
    /// Returns the status from InitializeAATreeBaseState; the Release and Finalize companions are
    /// empty.
    /// </summary>
    internal static int InitializeCAATreeBase() { return InitializeAATreeBaseState(); }
    internal static void FinalizeCAATreeBase() { }
    internal static unsafe void** ForwardVoidPointer2(void** rParam) { return rParam; }
    /// <summary>
    /// AA tree node holder whose release and dispose do nothing and whose forward helper returns
    /// its argument.
    /// </summary>
    internal static unsafe void ReleaseWzBlock(AATreeNode* self) { }
    internal static unsafe void DisposeWzBlock(AATreeNode* self) { }
    internal static unsafe AATreeNode* ForwardWzBlock(AATreeNode* self) { return self; }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope32.__clr_placement_new_t tag) { return _Where; }
    /// <summary>
    /// Vector counterpart of RemoveListRange: calls InsertVectorElements with a null element
    /// pointer, passes index and count unchanged, and returns its result code.
    /// </summary>
    internal static unsafe int RemoveVectorRange(CVectorBase* self, uint uIndex, uint uCount) { return InsertVectorElements(self, uIndex, uCount, null); }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, PlacementScope33.__clr_placement_new_t tag) { return _Where; }
}
