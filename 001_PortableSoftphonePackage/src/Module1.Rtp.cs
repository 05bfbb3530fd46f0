/*
 * Static helpers for an RTP, RTCP and SDP stack that work on native records through raw pointers.
 * Most helpers are typed wrappers: they cast a record to CVectorBase, CListBase or CAATreeBase and
 * forward index, count and element arguments to one shared routine, returning its status code
 * unchanged. Per-element callbacks set how each container copies and clears its slots. Pointer
 * containers copy 8 bytes and do nothing on reset or destroy, integer containers copy 4 bytes, and
 * NTE, event-handler-list and attribute-group elements go through their Init routines. Other
 * helpers return fixed step identifiers or constants, or are small predicates over payload types,
 * sequence numbers, transports and powers of two.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// A null packet pointer returns the fixed code -2147483645 before the shared factory is
    /// reached. Otherwise the typed output pointer is reinterpreted as void**, so the single
    /// CreateRtcpPacket routine can fill it with a sender report, and that routine's status is
    /// returned as is. Neither pRtcpPacketInfo nor ppPacket is checked here.
    /// </summary>
    internal unsafe static int CreateSrPacket(CRtcpPacketFactory.ERtcpType eType, CRtcpPacketSr.SRtcpSrInfo* pRtcpPacketInfo, CRtcpPacket* pRtcpPacket, CRtcpPacketSr.SRtcpSenderReport** ppPacket)
    {
        if (pRtcpPacket == null)
        {
            return -2147483645;
        }
        return CreateRtcpPacket(eType, pRtcpPacketInfo, pRtcpPacket, (void**)ppPacket);
    }

    /// <summary>
    /// Same null guard and forwarding as CreateSrPacket, with the output typed as a receiver
    /// report.
    /// </summary>
    internal unsafe static int CreateRrPacket(CRtcpPacketFactory.ERtcpType eType, CRtcpPacketRr.SRtcpRrInfo* pRtcpPacketInfo, CRtcpPacket* pRtcpPacket, CRtcpPacketRr.SRtcpReceiverReport** ppPacket)
    {
        if (pRtcpPacket == null)
        {
            return -2147483645;
        }
        return CreateRtcpPacket(eType, pRtcpPacketInfo, pRtcpPacket, (void**)ppPacket);
    }

    /// <summary>
    /// Same null guard and forwarding as CreateSrPacket, with the output typed as an SDES packet.
    /// </summary>
    internal unsafe static int CreateSdesPacket(CRtcpPacketFactory.ERtcpType eType, CRtcpPacketSdes.SRtcpSdesInfo* pRtcpPacketInfo, CRtcpPacket* pRtcpPacket, CRtcpPacketSdes.SSdes** ppPacket)
    {
        if (pRtcpPacket == null)
        {
            return -2147483645;
        }
        return CreateRtcpPacket(eType, pRtcpPacketInfo, pRtcpPacket, (void**)ppPacket);
    }

    /// <summary>
    /// Same null guard and forwarding as CreateSrPacket, with the output typed as BYE data.
    /// </summary>
    internal unsafe static int CreateByePacket(CRtcpPacketFactory.ERtcpType eType, CRtcpPacketBye.SRtcpByeInfo* pRtcpPacketInfo, CRtcpPacket* pRtcpPacket, RtcpByeData** ppPacket)
    {
        if (pRtcpPacket == null)
        {
            return -2147483645;
        }
        return CreateRtcpPacket(eType, pRtcpPacketInfo, pRtcpPacket, (void**)ppPacket);
    }

    /// <summary>
    /// Removes exactly one element at uIndex by passing a count of 1 to the shared vector removal.
    /// The record is reinterpreted as CVectorBase, so its layout has to begin with that base.
    /// </summary>
    internal unsafe static void RemoveRtcpExtensionAt(NativeRecord21* a, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
    }

    /// <summary>
    /// Empty reset callback: the slots hold extension pointers, so there is nothing to construct in
    /// place.
    /// </summary>
    internal unsafe static void ResetRtcpExtensionElement(NativeRecord21* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies 8 bytes from source to destination. Duplicating an element therefore makes both slots
    /// refer to the same extension object instead of cloning it.
    /// </summary>
    internal unsafe static void CopyRtcpExtensionElement(NativeRecord21* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    /// <summary>
    /// Empty destroy callback: removing a slot does not release the extension its pointer refers
    /// to.
    /// </summary>
    internal unsafe static void DestroyRtcpExtensionElement(NativeRecord21* a, void* pvoid)
    {
    }

    /// <summary>
    /// One-element removal for the generator vector, the same as RemoveRtcpExtensionAt.
    /// </summary>
    internal unsafe static void RemoveExtensionGeneratorAt(NativeRecord27* a, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
    }

    internal unsafe static void InitExtensionGeneratorElement(NativeRecord27* a, void* pvoid)
    {
    }

    /// <summary>
    /// Pointer-slot copy. Both slots end up naming the same generator.
    /// </summary>
    internal unsafe static void CopyExtensionGeneratorElement(NativeRecord27* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal unsafe static void ResetCmwElement(NativeRecord27* a, void* pvoid)
    {
    }

    /// <summary>
    /// One-element removal for the incoming RTP extension vector.
    /// </summary>
    internal unsafe static void RemoveIncomingRtpExtensionAt(NativeRecord23* a, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
    }

    internal unsafe static void ResetIncomingRtpExtensionElement(NativeRecord23* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies the 8-byte pointer slot, so source and destination share one extension.
    /// </summary>
    internal unsafe static void CopyIncomingRtpExtensionElement(NativeRecord23* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal unsafe static void DestroyIncomingRtpExtensionElement(NativeRecord23* a, void* pvoid)
    {
    }

    /// <summary>
    /// One-element removal for the outgoing RTP extension vector.
    /// </summary>
    internal unsafe static void RemoveOutgoingRtpExtensionAt(NativeRecord25* a, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
    }

    internal unsafe static void ResetOutgoingRtpExtensionElement(NativeRecord25* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies the 8-byte pointer slot; the referenced extension is not duplicated.
    /// </summary>
    internal unsafe static void CopyOutgoingRtpExtensionElement(NativeRecord25* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal unsafe static void DestroyOutgoingRtpExtensionElement(NativeRecord25* a, void* pvoid)
    {
    }

    /// <summary>
    /// One-element removal for the incoming RTCP extension vector.
    /// </summary>
    internal unsafe static void RemoveIncomingRtcpExtensionAt(NativeRecord22* a, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
    }

    internal unsafe static void ResetIncomingRtcpExtensionElement(NativeRecord22* a, void* pvoid)
    {
    }

    /// <summary>
    /// 8-byte pointer copy, matching the other extension vectors.
    /// </summary>
    internal unsafe static void CopyIncomingRtcpExtensionElement(NativeRecord22* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal unsafe static void DestroyIncomingRtcpExtensionElement(NativeRecord22* a, void* pvoid)
    {
    }

    /// <summary>
    /// One-element removal for the outgoing RTCP extension vector.
    /// </summary>
    internal unsafe static void RemoveOutgoingRtcpExtensionAt(NativeRecord24* a, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
    }

    internal unsafe static void ResetOutgoingRtcpExtensionElement(NativeRecord24* a, void* pvoid)
    {
    }

    /// <summary>
    /// 8-byte pointer copy; the extension object stays shared.
    /// </summary>
    internal unsafe static void CopyOutgoingRtcpExtensionElement(NativeRecord24* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal unsafe static void DestroyOutgoingRtcpExtensionElement(NativeRecord24* a, void* pvoid)
    {
    }

    /// <summary>
    /// Returns its argument unchanged, without reading or checking it.
    /// </summary>
    internal unsafe static RtcpExtensionEntry** PassThroughExtensionRef(RtcpExtensionEntry** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Forwards the insertion position, the count and the pointer to the source element to the
    /// shared vector range insertion, and returns that routine's status. The elements are extension
    /// pointers, which matches the 8-byte copy callback above.
    /// </summary>
    internal unsafe static int InsertRtcpExtensions(NativeRecord21* a, uint uIndex, uint uCount, IPrivateRtcpExtension** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Same forwarding as InsertRtcpExtensions, for generator pointers.
    /// </summary>
    internal unsafe static int InsertExtensionGenerators(NativeRecord27* a, uint uIndex, uint uCount, IRtcpExtensionPacketGenerator** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Same forwarding as InsertRtcpExtensions, for incoming RTP extension pointers.
    /// </summary>
    internal unsafe static int InsertIncomingRtpExtensions(NativeRecord23* a, uint uIndex, uint uCount, IPrivateRtcpIncomingRtpExtension** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Same forwarding as InsertRtcpExtensions, for outgoing RTP extension pointers.
    /// </summary>
    internal unsafe static int InsertOutgoingRtpExtensions(NativeRecord25* a, uint uIndex, uint uCount, IPrivateRtcpOutgoingRtpExtension** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Same forwarding as InsertRtcpExtensions, for incoming RTCP extension pointers.
    /// </summary>
    internal unsafe static int InsertIncomingRtcpExtensions(NativeRecord22* a, uint uIndex, uint uCount, IPrivateRtcpIncomingRtcpExtension** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Same forwarding as InsertRtcpExtensions, for outgoing RTCP extension pointers.
    /// </summary>
    internal unsafe static int InsertOutgoingRtcpExtensions(NativeRecord24* a, uint uIndex, uint uCount, IPrivateRtcpOutgoingRtcpExtension** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Returns true when the byte read through uPayloadType is in 96..127, the range RTP reserves
    /// for dynamic payload types. For example, 101 gives true while 18 and 128 give false. The
    /// pointer is dereferenced without a null check, and the session manager argument is not read.
    /// The result is marshalled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDynamicPayloadType(CRtpAudioSessionMgr* a, byte* uPayloadType)
    {
        int result;
        byte b = *uPayloadType;
        if (b >= 96u && b <= 127u)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Returns the audio event type whatever the event holds.
    /// </summary>
    internal unsafe static CRtpEvent.ERtpEventType GetAudioEventType(CRtpAudioEvent* a)
    {
        return CRtpEvent.ERtpEventType.eRTP_EVENT_AUDIO;
    }

    /// <summary>
    /// Uses unsigned wraparound to decide whether uOp2 is ahead of uOp1 within half the 32-bit
    /// space. For example, uOp1 = 0xFFFFFFF0 and uOp2 = 0x10 give a difference of 0x20, so the
    /// result is true across the wrap. The reverse order gives 0xFFFFFFE0, which is above
    /// 0x7FFFFFFF, so the result is false. Equal values return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSequenceNewer(uint uOp1, uint uOp2)
    {
        int result;
        if (uOp2 - uOp1 <= 0x7FFFFFFF && uOp1 != uOp2)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Defined as the negation of NteEquals, so the two comparisons always agree on any pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NteNotEquals(NteData* a, NteData* NteRhs)
    {
        return !NteEquals(a, NteRhs);
    }

    /// <summary>
    /// Shrinks the list through the list base toward uDownToCapacity and returns its status.
    /// </summary>
    internal unsafe static int ShrinkListCapacity(RecordBlock06* a, uint uDownToCapacity)
    {
        return ShrinkListBase((CListBase*)a, uDownToCapacity);
    }

    /// <summary>
    /// Grows the list through the list base up to uUpToCapacity and returns its status.
    /// </summary>
    internal unsafe static int GrowListCapacity(RecordBlock06* a, uint uUpToCapacity)
    {
        return GrowListBase((CListBase*)a, uUpToCapacity);
    }

    internal unsafe static uint GetListLength(RecordBlock06* a)
    {
        return 0u;
    }

    /// <summary>
    /// Removes one NTE transmitter at uIndex through the list base.
    /// </summary>
    internal unsafe static void RemoveNteTransmitterAt(RecordBlock06* a, uint uIndex)
    {
        RemoveListItem((CListBase*)a, uIndex, 1u);
    }

    /// <summary>
    /// Constructs an NteTransmitter in the raw slot through InitNteTransmitter. This differs from
    /// the pointer containers, whose reset callbacks do nothing.
    /// </summary>
    internal unsafe static void ConstructNteTransmitterElement(RecordBlock06* a, void* pvoid)
    {
        InitNteTransmitter((NteTransmitter*)pvoid);
    }

    /// <summary>
    /// Copy-constructs the destination from the source through the two-argument InitNteTransmitter,
    /// not a byte copy, so each element is a full transmitter value.
    /// </summary>
    internal unsafe static void CopyNteTransmitterElement(RecordBlock06* a, void* pvoidDestination, void* pvoidSource)
    {
        InitNteTransmitter((NteTransmitter*)pvoidDestination, (NteTransmitter*)pvoidSource);
    }

    /// <summary>
    /// Shrinks the receiver list through the list base.
    /// </summary>
    internal unsafe static int ShrinkNteReceiverCapacity(RecordBlock05* a, uint uDownToCapacity)
    {
        return ShrinkListBase((CListBase*)a, uDownToCapacity);
    }

    /// <summary>
    /// Grows the receiver list through the list base.
    /// </summary>
    internal unsafe static int GrowNteReceiverCapacity(RecordBlock05* a, uint uUpToCapacity)
    {
        return GrowListBase((CListBase*)a, uUpToCapacity);
    }

    /// <summary>
    /// Removes one NTE receiver at uIndex.
    /// </summary>
    internal unsafe static void RemoveNteReceiverAt(RecordBlock05* a, uint uIndex)
    {
        RemoveListItem((CListBase*)a, uIndex, 1u);
    }

    /// <summary>
    /// Constructs an NteReceiver in place through its Init routine.
    /// </summary>
    internal unsafe static void ConstructNteReceiverElement(RecordBlock05* a, void* pvoid)
    {
        InitNteReceiver((NteReceiver*)pvoid);
    }

    /// <summary>
    /// Copy-constructs one receiver from another by value through the two-argument Init routine.
    /// </summary>
    internal unsafe static void CopyNteReceiverElement(RecordBlock05* a, void* pvoidDestination, void* pvoidSource)
    {
        InitNteReceiver((NteReceiver*)pvoidDestination, (NteReceiver*)pvoidSource);
    }

    /// <summary>
    /// Inserts transmitters through the list base. The element is passed by address, and copying
    /// relies on the copy callback above.
    /// </summary>
    internal unsafe static int InsertNteTransmitters(RecordBlock06* a, uint uIndex, uint uCount, NteTransmitter* rElement)
    {
        return InsertListRange((CListBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Inserts receivers through the list base, using the receiver copy callback.
    /// </summary>
    internal unsafe static int InsertNteReceivers(RecordBlock05* a, uint uIndex, uint uCount, NteReceiver* rElement)
    {
        return InsertListRange((CListBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Returns a fixed SRTP step identifier, independent of the instance.
    /// </summary>
    internal unsafe static IPrivateRtpStep.ERtpStep GetSrtpStep(RtpSrtp* a)
    {
        return IPrivateRtpStep.ERtpStep.eRTP_STEP_SRTP;
    }

    internal unsafe static byte GetSrtpShortAuthLength(RtpSrtp* a)
    {
        return 0xA;
    }

    internal unsafe static byte GetSrtpLongAuthLength(RtpSrtp* a)
    {
        return 0x1E;
    }

    /// <summary>
    /// Returns a fixed end-system step identifier.
    /// </summary>
    internal unsafe static IPrivateRtpStep.ERtpStep GetEndSystemStep(CRtpEndSystemBinding* a)
    {
        return IPrivateRtpStep.ERtpStep.eRTP_STEP_END_SYSTEM;
    }

    /// <summary>
    /// Reports 0 without touching the instance or the session.
    /// </summary>
    internal unsafe static int StartEndSystemSession(CRtpEndSystemBinding* a, IRtpSession* pRtpSession)
    {
        return 0;
    }

    internal unsafe static byte GetEndSystemFlag(CRtpEndSystemBinding* a)
    {
        return 0xFF;
    }

    /// <summary>
    /// Always returns null, whatever the instance.
    /// </summary>
    internal unsafe static IPrivateRtpIncomingStep* GetNullIncomingStep(CRtpEndSystemBinding* a)
    {
        return null;
    }

    internal unsafe static IRtpSession** PassThroughSessionRef(IRtpSession** rParam)
    {
        return rParam;
    }

    internal unsafe static uint GetEventHandlerCount(RecordBlock29* a)
    {
        return 0u;
    }

    /// <summary>
    /// Inserts event handler pointers through the list base. Their slots are copied as 8-byte
    /// pointers by the callback below.
    /// </summary>
    internal unsafe static int InsertEventHandlers(RecordBlock29* a, uint uIndex, uint uCount, IRtpEventHandler** rElement)
    {
        return InsertListRange((CListBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Removes one event handler at uIndex.
    /// </summary>
    internal unsafe static void RemoveEventHandlerAt(RecordBlock29* a, uint uIndex)
    {
        RemoveListItem((CListBase*)a, uIndex, 1u);
    }

    internal unsafe static void ResetEventHandlerElement(RecordBlock29* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies the 8-byte handler pointer, so both slots share the handler.
    /// </summary>
    internal unsafe static void CopyEventHandlerElement(RecordBlock29* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    /// <summary>
    /// Empty destroy callback: removing a slot does not release the handler it points to.
    /// </summary>
    internal unsafe static void DestroyEventHandlerElement(RecordBlock29* a, void* pvoid)
    {
    }

    /// <summary>
    /// Reserves vector capacity up to uUpToCapacity through the vector base and returns its status.
    /// </summary>
    internal unsafe static int ReserveVectorCapacity(OpaqueRecord11* a, uint uUpToCapacity)
    {
        return ReserveVectorBase((CVectorBase*)a, uUpToCapacity);
    }

    /// <summary>
    /// Empties the vector through the vector base.
    /// </summary>
    internal unsafe static void ClearVector(OpaqueRecord11* a)
    {
        ClearVectorBase((CVectorBase*)a);
    }

    /// <summary>
    /// Passes null where the typed insert helpers pass a source element, for uCount slots at
    /// uIndex.
    /// </summary>
    internal unsafe static int AppendVectorRange(OpaqueRecord11* a, uint uIndex, uint uCount)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, null);
    }

    /// <summary>
    /// Each element of this vector is a whole RecordBlock29 handler list. Copying one therefore
    /// copy-initializes the list through InitEventHandlerList instead of copying a pointer.
    /// </summary>
    internal unsafe static void CopyVectorElement(OpaqueRecord11* a, void* pvoidDestination, void* pvoidSource)
    {
        InitEventHandlerList((RecordBlock29*)pvoidDestination, (RecordBlock29*)pvoidSource);
    }

    internal unsafe static void ResetRtpPacket(CRtpPacket* a)
    {
    }

    /// <summary>
    /// Initializes the base with the given fixed header size and returns the same pointer, so the
    /// call can sit inside an expression.
    /// </summary>
    internal unsafe static CRtpPacket* InitRtpPacket(CRtpPacket* a, ushort uFixHdrSize)
    {
        InitRtpPacketBase(a, uFixHdrSize);
        return a;
    }

    /// <summary>
    /// Returns the magnitude of random: -7 becomes 7, and 7 stays 7.
    /// </summary>
    internal static int AbsoluteValue(int random)
    {
        int result;
        if (random < 0)
        {
            result = -random;
        }
        else
        {
            result = random;
        }
        return result;
    }

    /// <summary>
    /// Tears the holder down by reinterpreting it as a ComRefCounter, so its layout has to start
    /// with that counter.
    /// </summary>
    internal unsafe static void CloseBrk(ComRefHolder* a)
    {
        DestroyComRefCounter((ComRefCounter*)a);
    }

    /// <summary>
    /// Reinterprets the holder as its reference base; no adjustment is made to the address.
    /// </summary>
    internal unsafe static ComRefBase* CastToBrj(ComRefHolder* a)
    {
        return (ComRefBase*)a;
    }

    internal unsafe static void ResetBrk(ComRefHolder* a)
    {
    }

    internal unsafe static ComRefHolder* PassThroughBrk(ComRefHolder* a)
    {
        return a;
    }

    internal unsafe static IPrivateRtpStep.ERtpStep GetCollisionStep(CRtpSsrcCollisionMgr* a)
    {
        return IPrivateRtpStep.ERtpStep.eRTP_STEP_COLLISION_MGR;
    }

    /// <summary>
    /// Returns the same fixed byte for every collision manager.
    /// </summary>
    internal unsafe static byte GetCollisionLimit(CRtpSsrcCollisionMgr* a)
    {
        return 0x14;
    }

    /// <summary>
    /// Null is accepted and ignored. Otherwise the pool's teardown runs first and its memory is
    /// freed afterwards. Reversing the two steps would run teardown on freed storage.
    /// </summary>
    internal unsafe static void DestroyPacketPool(CRtpPacketPool* pInstance)
    {
        if (pInstance != null)
        {
            DestroyPacketPoolObject(pInstance);
            FreePoolMemory(pInstance);
        }
    }

    internal unsafe static uint GetPoolCount(RecordBlock272* a)
    {
        return 0u;
    }

    /// <summary>
    /// Removes one session pointer at uIndex from the pool list.
    /// </summary>
    internal unsafe static void RemovePoolAt(RecordBlock272* a, uint uIndex)
    {
        RemoveListItem((CListBase*)a, uIndex, 1u);
    }

    internal unsafe static void ResetPoolSessionElement(RecordBlock272* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies the 8-byte session pointer, so the session is shared between slots.
    /// </summary>
    internal unsafe static void CopyPoolSessionElement(RecordBlock272* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal unsafe static void DestroyPoolSessionElement(RecordBlock272* a, void* pvoid)
    {
    }

    /// <summary>
    /// Runs the pool teardown but, unlike DestroyPacketPool, does not free the memory. The storage
    /// stays with whoever owns the holder.
    /// </summary>
    internal unsafe static void ReleasePacketPool(PacketPoolHolder* a)
    {
        DestroyPacketPoolObject((CRtpPacketPool*)a);
    }

    internal unsafe static PacketPoolHolder** PassThroughPoolRef(PacketPoolHolder** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Inserts session pointers into the pool list through the list base.
    /// </summary>
    internal unsafe static int InsertPoolSessions(RecordBlock272* a, uint uIndex, uint uCount, IPrivateRtpSession** rElement)
    {
        return InsertListRange((CListBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Returns 0 without using the session.
    /// </summary>
    internal unsafe static int ProcessStdStepSession(CRtpStdIncomingOutgoingStep* a, IRtpSession* pRtpSession)
    {
        return 0;
    }

    internal unsafe static void ResetStdStep(CRtpStdIncomingOutgoingStep* a)
    {
    }

    internal unsafe static void OnAsyncSocketData(CRtpTransportAsyncSocket* a, void* opq, [MarshalAs(UnmanagedType.U1)] bool bIsRtp)
    {
    }

    /// <summary>
    /// Returns a fixed transport step identifier, independent of the instance.
    /// </summary>
    internal unsafe static IPrivateRtpStep.ERtpStep GetTransportStep(CRtpTransportBase* a)
    {
        return IPrivateRtpStep.ERtpStep.eRTP_STEP_TRANSDUCER_OUTGOING;
    }

    /// <summary>
    /// Always returns null.
    /// </summary>
    internal unsafe static IPrivateRtpOutgoingStep* GetNullOutgoingStep(CRtpTransportBase* a)
    {
        return null;
    }

    internal unsafe static byte GetTransportFlag(CRtpTransportBase* a)
    {
        return 0xFF;
    }

    /// <summary>
    /// Plain increment of the shared static counter.
    /// </summary>
    internal static void IncrementCounter()
    {
        instanceCounter++;
    }

    /// <summary>
    /// Removes one unknown-packet handler at uIndex.
    /// </summary>
    internal unsafe static void RemoveUnknownPacketHandlerAt(RecordBlock28* a, uint uIndex)
    {
        RemoveListItem((CListBase*)a, uIndex, 1u);
    }

    internal unsafe static void ResetUnknownPacketHandlerElement(RecordBlock28* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies the 8-byte handler pointer; the handler itself is shared.
    /// </summary>
    internal unsafe static void CopyUnknownPacketHandlerElement(RecordBlock28* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal unsafe static void DestroyUnknownPacketHandlerElement(RecordBlock28* a, void* pvoid)
    {
    }

    /// <summary>
    /// Inserts unknown-packet handler pointers through the list base.
    /// </summary>
    internal unsafe static int InsertUnknownPacketHandlers(RecordBlock28* a, uint uIndex, uint uCount, IPrivateRtpUnknownPacketHandler** rElement)
    {
        return InsertListRange((CListBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Assigns rAddress into a and returns 0 whatever the assignment does.
    /// </summary>
    internal unsafe static int CopySocketAddress(CSocketAddr* a, CSocketAddr* rAddress)
    {
        AssignSocketAddress(a, rAddress);
        return 0;
    }

    /// <summary>
    /// Sets the global result value to zero.
    /// </summary>
    internal unsafe static void FinalizeResultIdRtp()
    {
        g_pstResultMsgTbleMX_PKG_RTPeMX_RESULT_CODE_ID_TYPE_FAIL_ERROR = 0uL;
    }

    /// <summary>
    /// Any nonzero initializedState2 counts as initialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitialized2()
    {
        int result;
        if (initializedState2 == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// True for eight transports, all of them DCCP variants. Every other transport, including
    /// unrecognised values, yields false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDatagramTransport(CSdpParser.ETransportProtocol eTransport)
    {
        int result;
        switch (eTransport)
        {
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRC:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRCEXT:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_CCIDX:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_RFC4342:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRC_TSLOC:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRC_BULK:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRCEXT_TSLOC:
                result = 1;
                break;
            default:
                result = 0;
                break;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// True for the six DCCP variants from TFRCEXT onward, plus SCTP_DTLS and FINGERPRINT. Plain
    /// DCCP and DCCP_TFRC are in IsDatagramTransport but not here, so a transport can satisfy
    /// either predicate, both, or neither.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsReliableTransport(CSdpParser.ETransportProtocol eTransport)
    {
        int result;
        switch (eTransport)
        {
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRCEXT:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_CCIDX:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_RFC4342:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRC_TSLOC:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRC_BULK:
            case CSdpParser.ETransportProtocol.eTRANSPORT_DCCP_TFRCEXT_TSLOC:
            case CSdpParser.ETransportProtocol.eTRANSPORT_SCTP_DTLS:
            case CSdpParser.ETransportProtocol.eTRANSPORT_FINGERPRINT:
                result = 1;
                break;
            default:
                result = 0;
                break;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Returns whatever FindFmtpAttribute finds for the encoding; HasFmtp treats null as absent.
    /// </summary>
    internal unsafe static CSdpFieldAttributeFmtp* GetFmtpAttribute(CSdpLevelMedia* a, CSdpParser.ERtpCompressionAlgorithm eEncoding)
    {
        return FindFmtpAttribute(a, eEncoding);
    }

    /// <summary>
    /// Looks up the redundancy encoding and casts the generic fmtp to the redundancy view. The cast
    /// is unchecked, so the attribute found has to be of that type.
    /// </summary>
    internal unsafe static CSdpFmtpRedundancy* GetRedundancyFmtp(CSdpLevelMedia* a)
    {
        return (CSdpFmtpRedundancy*)FindFmtpAttribute(a, CSdpParser.ERtpCompressionAlgorithm.eCOMPRESSION_802_3RED);
    }

    /// <summary>
    /// Same lookup and cast as GetRedundancyFmtp.
    /// </summary>
    internal unsafe static CSdpFmtpRedundancy* FindRedundancyFmtp(CSdpLevelMedia* a)
    {
        return (CSdpFmtpRedundancy*)FindFmtpAttribute(a, CSdpParser.ERtpCompressionAlgorithm.eCOMPRESSION_802_3RED);
    }

    /// <summary>
    /// Looks up the telephone-event encoding and casts the result to the tel-event view, unchecked.
    /// </summary>
    internal unsafe static CSdpFmtpTelEvent* GetTelEventFmtp(CSdpLevelMedia* a)
    {
        return (CSdpFmtpTelEvent*)FindFmtpAttribute(a, CSdpParser.ERtpCompressionAlgorithm.eCOMPRESSION_TEL_EVENT);
    }

    /// <summary>
    /// Looks up the fmtp by payload type number instead of by encoding.
    /// </summary>
    internal unsafe static CSdpFieldAttributeFmtp* GetFmtpByPayloadType(CSdpLevelMedia* a, uint uPayloadType)
    {
        return FindFmtpByPayloadType(a, uPayloadType);
    }

    /// <summary>
    /// True exactly when the encoding lookup returns non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasFmtp(CSdpLevelMedia* a, CSdpParser.ERtpCompressionAlgorithm eEncoding)
    {
        return FindFmtpAttribute(a, eEncoding) != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasRedundancyFmtp(CSdpLevelMedia* a)
    {
        return FindRedundancyFmtp(a) != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasTelEventFmtp(CSdpLevelMedia* a)
    {
        return RemoveFmtpAttribute(a, GetEncodingName(CSdpParser.ERtpCompressionAlgorithm.eCOMPRESSION_TEL_EVENT));
    }

    /// <summary>
    /// Only eFAMILY_INET maps to eIP4. Every other family, including unknown values, maps to eIP6.
    /// </summary>
    internal static CSdpParser.EAddressType ConvertAddressFamily(CSocketAddr.EAddressFamily eFamilly)
    {
        CSdpParser.EAddressType result;
        if (eFamilly != CSocketAddr.EAddressFamily.eFAMILY_INET)
        {
            result = CSdpParser.EAddressType.eIP6;
        }
        else
        {
            result = CSdpParser.EAddressType.eIP4;
        }
        return result;
    }

    internal unsafe static RecordBlock44* PassThroughCrbRef(RecordBlock44* rParam)
    {
        return rParam;
    }

    internal unsafe static NativeRecordG* PassThroughBbdRef(NativeRecordG* rParam)
    {
        return rParam;
    }

    internal unsafe static CSdpLevelMedia* PassThroughLevelMedia(CSdpLevelMedia* rParam)
    {
        return rParam;
    }

    internal unsafe static CSdpLevelSession** PassThroughLevelSessionRef(CSdpLevelSession** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Forwards insertion of key-management attribute pointers to the vector base.
    /// </summary>
    internal unsafe static int InsertKeyMgmtAttributes(OpaqueRecord22* a, uint uIndex, uint uCount, CSdpFieldAttributeKeyMgmt** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Forwards insertion of key-management parameter pointers to the vector base.
    /// </summary>
    internal unsafe static int InsertKeyMgmtParameters(OpaqueRecord34* a, uint uIndex, uint uCount, CSdpKeyManagementParameter** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Forwards insertion of connection data elements to the vector base.
    /// </summary>
    internal unsafe static int InsertConnectionData(OpaqueRecord29* a, uint uIndex, uint uCount, CSdpFieldConnectionData* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    internal unsafe static int InsertRtcpFbAttributes(OpaqueRecord27* a, uint uIndex, uint uCount, CSdpFieldAttributeRtcpFb* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    internal unsafe static int InsertCryptoAttributes(OpaqueRecord19* a, uint uIndex, uint uCount, CSdpFieldAttributeCrypto* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Removes one crypto attribute at uIndex.
    /// </summary>
    internal unsafe static void RemoveCryptoAttributeAt(OpaqueRecord19* a, uint uIndex)
    {
        RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
    }

    internal unsafe static int InsertTimeFields(OpaqueRecord31* a, uint uIndex, uint uCount, CSdpFieldTime* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    internal unsafe static int InsertPhoneFields(OpaqueRecord30* a, uint uIndex, uint uCount, CSdpFieldPhone* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    internal unsafe static void DestroyAttributeGroup(OpaqueRecord21* a, void* pvoid)
    {
        InitAttributeGroup((CSdpFieldAttributeGroup*)pvoid);
    }

    /// <summary>
    /// Copy-initializes one attribute group from another through the two-argument
    /// InitAttributeGroup, so groups are held by value.
    /// </summary>
    internal unsafe static void CopyAttributeGroup(OpaqueRecord21* a, void* pvoidDestination, void* pvoidSource)
    {
        InitAttributeGroup((CSdpFieldAttributeGroup*)pvoidDestination, (CSdpFieldAttributeGroup*)pvoidSource);
    }

    internal unsafe static void ResetCrbElement(RecordBlock44* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies 4 bytes, matching the uint elements inserted by InsertUintValues.
    /// </summary>
    internal unsafe static void CopyIntElement(RecordBlock44* a, void* pvoidDestination, void* pvoidSource)
    {
        *(int*)pvoidDestination = *(int*)pvoidSource;
    }

    internal unsafe static void DestroyCrbElement(RecordBlock44* a, void* pvoid)
    {
    }

    /// <summary>
    /// Passes null as the source element into the list base, for uCount slots at uIndex.
    /// </summary>
    internal unsafe static int AppendPlaceholders(RecordBlock07* a, uint uIndex, uint uCount)
    {
        return InsertListRange((CListBase*)a, uIndex, uCount, null);
    }

    internal unsafe static void ResetBbeElement(RecordBlock07* a, void* pvoid)
    {
    }

    internal unsafe static void DestroyBbeElement(RecordBlock07* a, void* pvoid)
    {
    }

    internal unsafe static void ResetBayElement(NativeRecordF* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies 4 bytes, matching the int elements inserted by InsertIntValues.
    /// </summary>
    internal unsafe static void CopyBayIntElement(NativeRecordF* a, void* pvoidDestination, void* pvoidSource)
    {
        *(int*)pvoidDestination = *(int*)pvoidSource;
    }

    internal unsafe static void DestroyBayElement(NativeRecordF* a, void* pvoid)
    {
    }

    internal unsafe static LinkedEntryA** PassThroughCreRef(LinkedEntryA** rParam)
    {
        return rParam;
    }

    internal unsafe static LinkedEntryB** PassThroughCrfRef(LinkedEntryB** rParam)
    {
        return rParam;
    }

    internal unsafe static LinkedEntryC** PassThroughCrgRef(LinkedEntryC** rParam)
    {
        return rParam;
    }

    internal unsafe static int InsertAttributeGroups(OpaqueRecord21* a, uint uIndex, uint uCount, CSdpFieldAttributeGroup* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Inserts uint values through the list base; each slot is 4 bytes wide, as CopyIntElement
    /// expects.
    /// </summary>
    internal unsafe static int InsertUintValues(RecordBlock44* a, uint uIndex, uint uCount, uint* rElement)
    {
        return InsertListRange((CListBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Inserts pointers to negotiated payloads into the vector.
    /// </summary>
    internal unsafe static int InsertNegotiatedPayloads(OpaqueRecord18* a, uint uIndex, uint uCount, CSdpCapabilitiesMgr.SRtpPayloadNegotiated** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    internal unsafe static int InsertResolutionMpis(OpaqueRecord32* a, uint uIndex, uint uCount, SdpFmtpH263.SResolutionMpi* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Inserts int values through the vector base.
    /// </summary>
    internal unsafe static int InsertIntValues(NativeRecordF* a, uint uIndex, uint uCount, int* rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Passes the element and the ppAllocatedZone output pointer to the AA tree insertion and
    /// returns its status.
    /// </summary>
    internal unsafe static int InsertTreeNode(RecordBlock222* a, BlockState* rElement, void** ppAllocatedZone)
    {
        return InsertTreeElement((CAATreeBase*)a, rElement, ppAllocatedZone);
    }

    /// <summary>
    /// Same tree insertion as InsertTreeNode, for ParserState entries.
    /// </summary>
    internal unsafe static int InsertTreeEntry(RecordBlock212* a, ParserState* rElement, void** ppAllocatedZone)
    {
        return InsertTreeElement((CAATreeBase*)a, rElement, ppAllocatedZone);
    }

    /// <summary>
    /// Reinterprets the entry as its state without adjusting the address, so the state has to sit
    /// at the start of the entry.
    /// </summary>
    internal unsafe static BlockState* CastToBch(BlockStateEntry* a)
    {
        return (BlockState*)a;
    }

    internal unsafe static ParserState* CastToBci(ParserStateEntry* a)
    {
        return (ParserState*)a;
    }

    internal unsafe static void ResetCriElement(ParserStateEntry* a)
    {
    }

    internal unsafe static ParserStateEntry* PassThroughCriRef(ParserStateEntry* a)
    {
        return a;
    }

    internal unsafe static void ResetCrhElement(BlockStateEntry* a)
    {
    }

    internal unsafe static BlockStateEntry* PassThroughCrhRef(BlockStateEntry* a)
    {
        return a;
    }

    /// <summary>
    /// Two's complement trick: -n &amp; n keeps only the lowest set bit, which equals n only when
    /// one bit is set. For 8, -8 &amp; 8 is 8, so the result is true. For 12, -12 &amp; 12 is 4, so
    /// the result is false. The key parameter argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPowerOfTwo(CCryptoKeyParam* a, long nNumber)
    {
        return (-nNumber & nNumber) == nNumber;
    }

    /// <summary>
    /// Counts right shifts until the value reaches 1, giving the floor of log2. For 8 the value
    /// goes 4, 2, 1, so the result is 3. For 6 it goes 3, 1, so the result is 2. Inputs 0 and 1
    /// skip the loop and return 0. Any other input reaches 1 within 63 shifts, so the break always
    /// ends the loop before the bound is reached.
    /// </summary>
    internal unsafe static byte Log2Floor(CCryptoKeyParam* a, ulong uPowerOfTwoNumber)
    {
        byte b = 0;
        if (uPowerOfTwoNumber != 0 && uPowerOfTwoNumber != 1)
        {
            while (b <= 64u)
            {
                uPowerOfTwoNumber >>= 1;
                b += 1;
                if (uPowerOfTwoNumber == 1)
                {
                    break;
                }
            }
        }
        return b;
    }

    /// <summary>
    /// Returns the list item at uIndex through GetKeyParamItem.
    /// </summary>
    internal unsafe static CCryptoKeyParam* GetKeyParamAt(CCryptoKeyParamList* a, uint uIndex)
    {
        return GetKeyParamItem(a, uIndex);
    }

    /// <summary>
    /// Inserts key parameter pointers through the vector base.
    /// </summary>
    internal unsafe static int InsertKeyParams(OpaqueRecord08* a, uint uIndex, uint uCount, CCryptoKeyParam** rElement)
    {
        return InsertVectorRange((CVectorBase*)a, uIndex, uCount, rElement);
    }

    internal unsafe static void DestroyKeyParam(OpaqueRecord08* a, void* pvoid)
    {
    }

    /// <summary>
    /// Copies the 8-byte key parameter pointer, so both slots share one parameter.
    /// </summary>
    internal unsafe static void CopyKeyParam(OpaqueRecord08* a, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }
}
