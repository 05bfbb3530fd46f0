/*
 * A set of small static helpers that adapt typed native records to shared routines. Typed vectors,
 * lists and trees are cast to CVectorBase, CListBase or CAATreeBase and passed to common insert,
 * remove and swap calls, with per-type slot copy and release callbacks. Sized destructors pick
 * teardown only, or teardown plus freeing, from flag bits. Marshaler helpers return the marshaler
 * so calls can be chained. Other helpers cover JSON nodes and iterators, fixed cipher and HMAC
 * properties, regex flag operators and character classification. Shared state is limited to a few
 * static fields that are read or updated here (azqi, bjtx, atms, bmjr).
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Slot copy callback: moves exactly 8 bytes from source to destination, so it suits any
	/// element stored as one pointer-sized cell. The record argument only fits the callback
	/// signature and is not read.
	/// </summary>
	internal static unsafe void CopyInt64Value(NativeRecord40* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	/// <summary>
	/// Slot dispose callback with an empty body: an element here owns nothing, so clearing a slot
	/// leaves the memory as it is.
	/// </summary>
	internal static unsafe void DisposeEmptyHandle(NativeRecord40* a, void* pvoid)
	{
	}

	internal static unsafe void InsertSingleAt(RecordBlock31* a, uint uIndex)
	{
		// Inserts a single element at uIndex by passing a count of 1 to bxin through the list base
		// view of the record.
		bxin((CListBase*)a, uIndex, 1u);
	}

	internal static unsafe void ReleaseSlotNoOp(RecordBlock31* a, void* pvoid)
	{
	}

	/// <summary>
	/// Same 8-byte cell copy as CopyInt64Value, used for this list record type; the bytes are
	/// copied as they are, with no reference counting.
	/// </summary>
	internal static unsafe void CopyInt64Slot(RecordBlock31* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseBufferNoOp(RecordBlock31* a, void* pvoid)
	{
	}

	internal static unsafe void* DestroyForkedDialogGroup(ForkedDialogDataHandle* a, uint A_0)
	{
		// Teardown runs first in every case. The flag then decides only whether the memory is also
		// released.
		cprv((CSipSessionSvc.SForkedDialogGrouperData*)a);
		// Bit 0 of A_0 selects freeing. For example, A_0 = 1 tears down and frees 16 bytes, while
		// A_0 = 0 tears down and leaves the memory to the caller.
		if ((A_0 & 1) != 0)
		{
			delete(a, 16uL);
		}
		// Returns the same pointer in both cases. After a free it must not be dereferenced.
		return a;
	}

	/// <summary>
	/// Runs the same cprv teardown as DestroyForkedDialogGroup but never frees, for objects whose
	/// storage is owned elsewhere.
	/// </summary>
	internal static unsafe void FinalizeForkedDialogGroup(ForkedDialogDataHandle* a)
	{
		cprv((CSipSessionSvc.SForkedDialogGrouperData*)a);
	}

	/// <summary>
	/// Identity helper: returns its argument unchanged. Every PassThrough* method below behaves the
	/// same way for its own pointer type.
	/// </summary>
	internal static unsafe ForkedDialogDataHandle** PassThroughForkedDialogGroupRef(ForkedDialogDataHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe ForkedDialogHandle** PassThroughForkedDialogRef(ForkedDialogHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe ForkedDialogListHandle** PassThroughForkedDialogListRef(ForkedDialogListHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe int InsertForkedDialogGroupRange(RecordBlock122* a, uint uIndex, uint uCount, CSipSessionSvc.SForkedDialogGrouperData** rElement)
	{
		// Forwards the index, count and element pointer to canq through the list base view and
		// returns canq's status unchanged.
		return canq((CListBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertSessionTransactionRange(NativeRecord40* a, uint uIndex, uint uCount, ISipSessionTransaction** rElement)
	{
		// Same forwarding as the list variant, but through the vector base view to catp.
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertReqCtxRange(RecordBlock31* a, uint uIndex, uint uCount, ISipReqCtxCoreSvc** rElement)
	{
		return canq((CListBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe uint GenerateRandomDeviceValue(std.random_device* a)
	{
		// The result comes only from cvji; the device pointer does not affect it.
		return cvji();
	}

	internal static unsafe ISipSessionTransaction.ESessionDialogState* PassThroughDialogState(ISipSessionTransaction.ESessionDialogState* rParam)
	{
		return rParam;
	}

	internal static unsafe ISipSessionTransactionController.ESessionDialogTerminationType* PassThroughTerminationType(ISipSessionTransactionController.ESessionDialogTerminationType* rParam)
	{
		return rParam;
	}

	internal static uint GetStoredValue()
	{
		// Returns the static field azqi as stored, with no computation.
		return azqi;
	}

	internal static unsafe IPrivateSipResponseSender** PassThroughResponseSenderRef(IPrivateSipResponseSender** rParam)
	{
		return rParam;
	}

	internal static unsafe CSipSubscriberSvc.CTimerId.EType GetTimerIdType(CSipSubscriberSvc.CTimerId* a, uint uId)
	{
		// Only the lowest bit of uId selects the type. For example, uId = 5 gives 1 and uId = 4
		// gives 0; all higher bits are ignored.
		return (CSipSubscriberSvc.CTimerId.EType)((int)uId & 1);
	}

	internal static uint GetStoredCounter()
	{
		// Returns the static field bjtx as stored.
		return bjtx;
	}

	internal static unsafe void DestroySubscription2(CSipSubscriberSvc.SSubscription* pInstance)
	{
		// A null pointer is ignored, so calling this with null has no effect.
		if (pInstance != null)
		{
			// cqes runs before dcjc, so the instance is torn down while its memory is still valid,
			// then released.
			cqes(pInstance);
			dcjc(pInstance);
		}
	}

	internal static unsafe void DestroyEventInfo2(CSipSubscriberSvc.SEventInfo* pInstance)
	{
		if (pInstance != null)
		{
			// Unlike DestroySubscription2, no cqes teardown step runs before dcjc.
			dcjc(pInstance);
		}
	}

	internal static unsafe void DisposeSubscriptionSlotNoOp(NativeRecord03* a, void* pvoid)
	{
	}

	/// <summary>
	/// 8-byte cell copy for the subscription vector; the stored pointer is duplicated, not the
	/// object it points to.
	/// </summary>
	internal static unsafe void CopySubscriptionSlot(NativeRecord03* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseSubscriptionSlot(NativeRecord03* a, void* pvoid)
	{
	}

	internal static unsafe void* DestroySubscriptionSized(SubscriptionHandle* a, uint A_0)
	{
		// Same pattern as DestroyForkedDialogGroup: teardown always, and a 120-byte free only when
		// bit 0 of A_0 is set.
		cqes((CSipSubscriberSvc.SSubscription*)a);
		if ((A_0 & 1) != 0)
		{
			delete(a, 120uL);
		}
		return a;
	}

	internal static unsafe void FinalizeSubscription(SubscriptionHandle* a)
	{
		// Teardown only. The caller keeps ownership of the storage.
		cqes((CSipSubscriberSvc.SSubscription*)a);
	}

	internal static unsafe SubscriptionHandle** PassThroughSubscriptionRef(SubscriptionHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe SubscriptionListHandle** PassThroughSubscriptionListRef(SubscriptionListHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe int InsertSubscriptionRange(NativeRecord03* a, uint uIndex, uint uCount, CSipSubscriberSvc.SSubscription** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertSubscriptionNode(RecordBlock062* a, WriterState* rElement, void** ppAllocatedZone)
	{
		// Passes the element to casr through the tree base view. casr may report the zone it
		// allocated through ppAllocatedZone, and its int status is returned unchanged.
		return casr((CAATreeBase*)a, rElement, ppAllocatedZone);
	}

	internal static unsafe WriterState* CastToTreeNode(SubscriptionTreeNode* a)
	{
		// Reinterprets the node pointer as a pointer to its element, which relies on the element
		// sitting at offset 0 of the node.
		return (WriterState*)a;
	}

	internal static unsafe void ReleaseTreeNode(SubscriptionTreeNode* a)
	{
	}

	internal static unsafe SubscriptionTreeNode* PassThroughTreeNode(SubscriptionTreeNode* a)
	{
		return a;
	}

	internal static unsafe CSipCoreEventList** PassThroughCoreEventListRef(CSipCoreEventList** rParam)
	{
		return rParam;
	}

	internal static unsafe ISipRefereeSvc** PassThroughRefereeRef(ISipRefereeSvc** rParam)
	{
		return rParam;
	}

	internal static unsafe ISipReferrerSvc** PassThroughReferrerRef(ISipReferrerSvc** rParam)
	{
		return rParam;
	}

	internal static unsafe CSipDialogMatcherList* GetDialogMatcherList()
	{
		// Returns the static pointer atms; no list is created here.
		return atms;
	}

	internal static unsafe CSipUri* GetRequestLineUri(CRequestLine* a)
	{
		// Returns whatever cmrw yields for the request line, without a copy.
		return cmrw(a);
	}

	internal static unsafe void SwapVectorElements(OpaqueRecord39* a, uint uFirstIndex, uint uSecondIndex)
	{
		// Swaps the two positions by handing both indexes to cbac through the vector base view.
		cbac((CVectorBase*)a, uFirstIndex, uSecondIndex);
	}

	internal static unsafe SlotHandle** PassThroughSlotRef(SlotHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe CCipher.EAlgorithm GetOpenSslAesAlgorithm(CAesOpenSsl* a)
	{
		// Each AES getter returns a constant that ignores its argument, so every instance of the
		// type reports the same values.
		return CCipher.EAlgorithm.CIPHER_ALGO_NULL;
	}

	internal static unsafe uint GetOpenSslAesKeyBits(CAesOpenSsl* a)
	{
		// Fixed 128-bit key size.
		return 128u;
	}

	internal static unsafe uint GetOpenSslAesBlockSize(CAesOpenSsl* a)
	{
		// Fixed 16-byte block size, equal to 128 bits.
		return 16u;
	}

	internal static unsafe CCipher.EAlgorithm GetAesCipherAlgorithm(CAes* a)
	{
		return CCipher.EAlgorithm.CIPHER_ALGO_NULL;
	}

	internal static unsafe uint GetAesCipherKeyBits(CAes* a)
	{
		// Same constants as the CAesOpenSsl getters above, for the CAes type.
		return 128u;
	}

	internal static unsafe uint GetAesCipherBlockSize(CAes* a)
	{
		return 16u;
	}

	internal static unsafe CHMac.EAlgorithm GetOpenSslSha1MacAlgorithm(CSha1MacOpenSsl* a)
	{
		return CHMac.EAlgorithm.HMAC_ALGO_SHA_1;
	}

	internal static unsafe uint GetOpenSslSha1MacDigestBits(CSha1MacOpenSsl* a)
	{
		// The digest size is 160 bits; GetOpenSslSha1MacDigestBytes returns the same size in
		// bytes, 160 / 8 = 20.
		return 160u;
	}

	internal static unsafe uint GetOpenSslSha1MacDigestBytes(CSha1MacOpenSsl* a)
	{
		return 20u;
	}

	internal static unsafe int UnsupportedSha1MacOperation(CSha1MacOpenSsl* a, CSha1MacOpenSsl* pHmac)
	{
		// Returns a fixed negative status for any arguments; neither pointer is read.
		return -2147483644;
	}

	internal static unsafe CHMac.EAlgorithm GetSha1MacAlgorithm(CSha1Mac* a)
	{
		return CHMac.EAlgorithm.HMAC_ALGO_SHA_1;
	}

	internal static unsafe uint GetSha1MacDigestBits(CSha1Mac* a)
	{
		// Mirrors the CSha1MacOpenSsl getters: 160 bits and 20 bytes.
		return 160u;
	}

	internal static unsafe uint GetSha1MacDigestBytes(CSha1Mac* a)
	{
		return 20u;
	}

	internal static unsafe CHMac.EAlgorithm* PassThroughHMacAlgorithmRef(CHMac.EAlgorithm* rParam)
	{
		return rParam;
	}

	internal static unsafe CSha1MacOpenSsl** PassThroughOpenSslSha1MacRef(CSha1MacOpenSsl** rParam)
	{
		return rParam;
	}

	internal static void DecrementInitCounter()
	{
		// The guard stops a counter that is already zero from wrapping, so extra calls past zero
		// do nothing.
		if (bmjr > 0)
		{
			// For a 32-bit unsigned counter, adding uint.MaxValue wraps to a decrement by one; for
			// example, 3 becomes 2.
			bmjr += uint.MaxValue;
			// Only the call that takes the counter from 1 to 0 triggers the release step, so only
			// the final balancing call releases.
			if (bmjr == 0)
			{
				cqzm(CSrtpInitializer.EInitialization.INITIALIZATION_ERROR_RELEASE);
			}
		}
	}

	internal static unsafe void MX_DELETE_Destruct(void* pInstance)
	{
		// Null is skipped; any other pointer goes to dcjc with no type-specific teardown first.
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal static unsafe CMarshaler* MarshalDouble(CMarshaler* a, double* rData)
	{
		// Marshals the double's 8 bytes through cawr and returns the marshaler so calls can be
		// chained. MarshalDoubleInPlace uses caws instead.
		cawr(a, rData, 8u);
		return a;
	}

	internal static unsafe CMarshaler* MarshalShort(CMarshaler* a, short* rData)
	{
		// Passes 2 bytes, the size of a short, to caws.
		caws(a, rData, 2u);
		return a;
	}

	internal static unsafe CMarshaler* MarshalDoubleInPlace(CMarshaler* a, double* rData)
	{
		// Same 8-byte width as MarshalDouble, but through caws.
		caws(a, rData, 8u);
		return a;
	}

	internal static unsafe jsonSingletonEMPTY_JSON_STRING* ResetEmptyJsonString(jsonSingletonEMPTY_JSON_STRING* a)
	{
		// Calls bwnf on the string view of the singleton and returns the singleton.
		bwnf((std.StdStringHandle*)a);
		return a;
	}

	internal static unsafe byte GetJsonNodeKind(internalJSONNode* a)
	{
		// The node's kind is taken from its first byte; IsJsonNodeContainer tests this same byte.
		return *(byte*)a;
	}

	internal static unsafe JSONNode* InitJsonNodeType(JSONNode* a, sbyte mytype)
	{
		*(long*)a = cvjj(mytype);
		return a;
	}

	internal static unsafe void ClearJsonNodeIfSet(JSONNode* a)
	{
		// crbv runs only when that stored value is nonzero, so a node that was never set is left
		// untouched.
		if (*(long*)a != 0)
		{
			crbv(a);
		}
	}

	internal static unsafe void AssignJsonNode(JSONNode* a, JSONNode* node)
	{
		// crbw runs first, then cvjl receives the stored value. The order means cvjl works on the
		// state after crbw.
		crbw(a);
		cvjl(*(long*)a, node);
	}

	internal static void ProcessDigitOrSymbol(sbyte cEvent)
	{
		byte b;
		// Adding 208 and masking to a byte equals subtracting '0' (48). Characters below '0' wrap
		// to large values, so one comparison checks both bounds. For example, '7' gives 7, while
		// '/' (47) gives 255.
		if ((byte)((cEvent + 208) & 0xFF) <= 9u)
		{
			b = (byte)(cEvent - 48);
		}
		else if (cEvent == 42)
		{
			// '*' maps to 10 and '#' (35) maps to 11, just after the ten digits.
			b = 10;
		}
		else if (cEvent == 35)
		{
			b = 11;
		}
		else
		{
			// 255 marks any other character as not mapped.
			b = byte.MaxValue;
		}
		// Only mapped characters (0 to 11) reach IsDtmfSupported; any other input is dropped
		// silently.
		if (b != byte.MaxValue)
		{
			IsDtmfSupported(b);
		}
	}

	internal static unsafe void FreeIfNotNull(void* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal static unsafe void DestroyMarshalerIfNotNull(CMarshaler* pInstance)
	{
		if (pInstance != null)
		{
			// byfr tears the marshaler down before dcjc releases its memory; a null pointer skips
			// both.
			byfr(pInstance);
			dcjc(pInstance);
		}
	}

	internal static unsafe CMarshaler* MarshalVoiceQualityReporterRef(CMarshaler* rMarshaler, CUAVoiceQualityReporter** pPtr)
	{
		// The 8 bytes written are the pointer value itself, not the object it points to. The other
		// Marshal*Ref helpers below do the same.
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalCallRef(CMarshaler* rMarshaler, PIAL.ICall** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalLocalStatisticsRef(CMarshaler* rMarshaler, SChannelLocalStatistics** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalRemoteStatisticsRef(CMarshaler* rMarshaler, SChannelRemoteStatistics** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal static unsafe void RemoveVectorAt(NativeRecord52* a, uint uIndex)
	{
		// Removes exactly one element at uIndex through bwrl; the Remove*At helpers for the other
		// record types follow the same shape.
		bwrl((CVectorBase*)a, uIndex, 1u);
	}

	internal static unsafe void ReleaseEntrySlot(NativeRecord52* a, void* pvoid)
	{
	}

	/// <summary>
	/// 8-byte cell copy callback for this vector type.
	/// </summary>
	internal static unsafe void CopyEntrySlot(NativeRecord52* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseEntryTail(NativeRecord52* a, void* pvoid)
	{
	}

	internal static unsafe void RemoveRecordAt(NativeRecord49* a, uint uIndex)
	{
		bwrl((CVectorBase*)a, uIndex, 1u);
	}

	internal static unsafe void ReleaseRecordSlot(NativeRecord49* a, void* pvoid)
	{
	}

	internal static unsafe void ReleaseRecordTail(NativeRecord49* a, void* pvoid)
	{
	}

	internal static unsafe void RemoveCommandAt(NativeRecord48* a, uint uIndex)
	{
		bwrl((CVectorBase*)a, uIndex, 1u);
	}

	internal static unsafe void ReleaseCommandSlot(NativeRecord48* a, void* pvoid)
	{
	}

	internal static unsafe void ReleaseCommandTail(NativeRecord48* a, void* pvoid)
	{
	}

	internal static unsafe void RemoveReporterAt(NativeRecord14* a, uint uIndex)
	{
		bwrl((CVectorBase*)a, uIndex, 1u);
	}

	internal static unsafe void ReleaseReporterSlot(NativeRecord14* a, void* pvoid)
	{
	}

	/// <summary>
	/// 8-byte cell copy callback for the reporter vector.
	/// </summary>
	internal static unsafe void CopyReporterSlot(NativeRecord14* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseReporterTail(NativeRecord14* a, void* pvoid)
	{
	}

	internal static unsafe sbyte* GetStringDataPointer(std.StdStringHandle* a)
	{
		// Returns the character pointer that bwnn gives for the string; the storage stays owned by
		// the string.
		return bwnn((std.StdStringBase*)a);
	}

	internal static unsafe std.StdHandle* PassThroughStdHandle(std.StdHandle* a)
	{
		return a;
	}

	internal static unsafe void* DestroyMarshalerSized(MarshalerHandle* a, uint A_0)
	{
		// Teardown through byfr always happens first.
		byfr((CMarshaler*)a);
		// Bit 0 asks for the memory to be released. Bit 2 (value 4) then picks how: 4 frees 96
		// bytes with delete, while 0 routes to byid instead. For example, A_0 = 5 deletes, A_0 = 1
		// calls byid, and A_0 = 0 releases nothing.
		if ((A_0 & 1) != 0)
		{
			if ((A_0 & 4) == 0)
			{
				byid(a);
			}
			else
			{
				delete(a, 96uL);
			}
		}
		return a;
	}

	internal static unsafe void FinalizeMarshaler(MarshalerHandle* a)
	{
		byfr((CMarshaler*)a);
	}

	internal static ulong PassThroughLength(ulong _Len)
	{
		return _Len;
	}

	internal static unsafe MarshalerHandle** PassThroughMarshalerRef(MarshalerHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock51** PassThroughEnvRef(OpaqueNativeBlock51** rParam)
	{
		return rParam;
	}

	internal static unsafe MarshalerAuxBlock** PassThroughEnwRef(MarshalerAuxBlock** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock58** PassThroughEntRef(OpaqueNativeBlock58** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock59** PassThroughEnuRef(OpaqueNativeBlock59** rParam)
	{
		return rParam;
	}

	internal static unsafe std.StdStringHandle* PassThroughStdValue(std.StdStringHandle* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The body is empty, so neither handle changes.
	/// </summary>
	internal static unsafe void MoveStdHandles(std.StdHandle* _Left, std.StdHandle* _Right)
	{
	}

	internal static unsafe int InsertCallRange(NativeRecord52* a, uint uIndex, uint uCount, PIAL.ICall** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertCallParamsRange(NativeRecord49* a, uint uIndex, uint uCount, PIAL.CallManager.SCallParams* rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertCallCommandRange(NativeRecord48* a, uint uIndex, uint uCount, PIAL.CallManager.SCallCommand* rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertReporterRange(NativeRecord14* a, uint uIndex, uint uCount, CUAVoiceQualityReporter** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertEnrNode(RecordBlock162* a, RouteEntry* rElement, void** ppAllocatedZone)
	{
		return casr((CAATreeBase*)a, rElement, ppAllocatedZone);
	}

	/// <summary>
	/// memmove is used because the source and destination ranges may overlap; the destination start
	/// is returned.
	/// </summary>
	internal static unsafe sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		memmove(_First1, _First2, _Count);
		return _First1;
	}

	internal static unsafe RouteEntry* CastToEnrNode(RouteEntryNode* a)
	{
		// Node-to-element cast; the element is at offset 0 of the node.
		return (RouteEntry*)a;
	}

	internal static unsafe void ReleaseEnxNode(RouteEntryNode* a)
	{
	}

	internal static unsafe RouteEntryNode* PassThroughEnxNode(RouteEntryNode* a)
	{
		return a;
	}

	/// <summary>
	/// This notification handler and the three below have empty bodies, so these configuration
	/// events are accepted and ignored.
	/// </summary>
	internal static unsafe void OnConfigSlotCleared(PIAL.Config* a, PIAL.eConfigId configurationSlot, PIAL.Connection* pConnection)
	{
	}

	internal static unsafe void OnConfigSlotReset(PIAL.Config* a, PIAL.eConfigId configurationSlot, PIAL.Connection* pConnection)
	{
	}

	internal static unsafe void OnConfigResponse(PIAL.Config* a, PIAL.eConfigId configurationSlot, PIAL.Connection* pConnection, CSipPacket* pResponse)
	{
	}

	internal static unsafe void OnConfigRetry(PIAL.Config* a, PIAL.eConfigId configurationSlot, PIAL.Connection* pConnection, [MarshalAs(UnmanagedType.U1)] bool retryImmediately, ulong uRetryDelay)
	{
	}

	internal static unsafe uint GetZeroCount(NativeRecordE* a)
	{
		// Always reports zero, whatever the record holds. The other count getters returning 0u
		// behave the same.
		return 0u;
	}

	internal static unsafe uint GetEmptyCount(RecordBlock53* a)
	{
		return 0u;
	}

	internal static unsafe void RemoveConfigListenerAt(NativeRecord53* a, uint uIndex)
	{
		bwrl((CVectorBase*)a, uIndex, 1u);
	}

	internal static unsafe void ReleaseConfigListenerSlot(NativeRecord53* a, void* pvoid)
	{
	}

	internal static unsafe void CopyConfigListenerSlot(NativeRecord53* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseConfigListenerTail(NativeRecord53* a, void* pvoid)
	{
	}

	internal static unsafe uint GetNodeCount(RecordBlock09* a)
	{
		return 0u;
	}

	internal static unsafe void InsertTreeNode(RecordBlock09* a, SocketOptions* rElement)
	{
		// Hands the element to casm through the tree base view. No status is returned, unlike the
		// casr-based inserts.
		casm((CAATreeBase*)a, rElement);
	}

	internal static unsafe int InsertConfigListenerRange(NativeRecord53* a, uint uIndex, uint uCount, PIAL.IConfigurationChangedListener** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe PIAL.eConfigId* CastToConfigId(ConfigIdNode* a)
	{
		return (PIAL.eConfigId*)a;
	}

	internal static unsafe void ReleaseConfigIdSlot(ConfigIdNode* a)
	{
	}

	internal static unsafe ConfigIdNode* PassThroughConfigId(ConfigIdNode* a)
	{
		return a;
	}

	/// <summary>
	/// Same body as InsertTreeNode.
	/// </summary>
	internal static unsafe void InsertTreeNodeAlt(RecordBlock09* a, SocketOptions* rElement)
	{
		casm((CAATreeBase*)a, rElement);
	}

	internal static unsafe PIAL.eConfigId* CastToConfigIdAlt(ConfigIdNode* a)
	{
		return (PIAL.eConfigId*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsJsonNodeContainer(internalJSONNode* a)
	{
		int num;
		// Only kinds 4 and 5 count as containers; any other value of the first byte gives false.
		switch (*(byte*)a)
		{
		case 5:
		case 4:
			num = 1;
			break;
		default:
			num = 0;
			break;
		}
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsJsonIteratorEqual(JSONNode.const_iterator* a, JSONNode.iterator* other)
	{
		// Two iterators are equal exactly when their stored 8-byte positions match; nothing else
		// is compared.
		return (byte)((*(long*)a == *(long*)other) ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsJsonIteratorNotEqual(JSONNode.const_iterator* a, JSONNode.iterator* other)
	{
		int num = ((*(long*)a == *(long*)other) ? 0 : 1);
		return (byte)num != 0;
	}

	internal static unsafe JSONNode.const_iterator* InitJsonConstIterator(JSONNode.const_iterator* a, JSONNode** starter)
	{
		*(long*)a = (nint)starter;
		return a;
	}

	internal static unsafe JSONNode.const_iterator* CopyJsonIteratorToConst(JSONNode.iterator* a, JSONNode.const_iterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe JSONNode.iterator* InitJsonIterator(JSONNode.iterator* a, JSONNode** starter)
	{
		*(long*)a = (nint)starter;
		return a;
	}

	internal static unsafe JSONNode.iterator* BeginJsonIterator(JSONNode* a, JSONNode.iterator* b)
	{
		// crbw runs on the node before its stored value is passed to crmu, whose result becomes
		// the iterator's position.
		crbw(a);
		*(long*)b = crmu(*(long*)a);
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsWhitespaceChar(sbyte c)
	{
		bool result = default(bool);
		switch (c)
		{
		default:
			result = false;
			break;
		case 32:
		case 9:
		case 10:
		case 13:
			result = true;
			break;
		}
		return result;
	}

	internal static unsafe sbyte* GetIteratorPointer(sbyte** _It)
	{
		// Reads the raw character pointer held in the iterator cell.
		return (sbyte*)*(long*)_It;
	}

	internal static unsafe sbyte* GetIteratorPointerConst(sbyte** _It)
	{
		return (sbyte*)*(long*)_It;
	}

	internal static unsafe void ReleaseHttpHeaderSlot(NativeRecord56* a, void* pvoid)
	{
	}

	internal static unsafe void ReleaseHttpHeaderTail(NativeRecord56* a, void* pvoid)
	{
	}

	internal static unsafe OpaqueNativeBlock49** PassThroughHttpRef(OpaqueNativeBlock49** rParam)
	{
		return rParam;
	}

	internal static unsafe HttpBlockA** PassThroughHttpRefA(HttpBlockA** rParam)
	{
		return rParam;
	}

	internal static unsafe HttpBlockB** PassThroughHttpRefB(HttpBlockB** rParam)
	{
		return rParam;
	}

	internal static unsafe void NoOpIteratorPair(sbyte** _First, sbyte** _Last)
	{
	}

	internal static unsafe void AssignIterator(sbyte** _It, sbyte** _UIt)
	{
		*(long*)_It = *(long*)_UIt;
	}

	internal static unsafe int InsertHttpHeaderRange(NativeRecord56* a, uint uIndex, uint uCount, PIAL.IHttpsClient.SHttpHeader* rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe PIAL.IHttpsEventListener** CastToHttpListenerRef(HttpListenerNode* a)
	{
		return (PIAL.IHttpsEventListener**)a;
	}

	internal static unsafe void ReleaseHttpListenerNode(HttpListenerNode* a)
	{
	}

	internal static unsafe HttpListenerNode* PassThroughHttpListenerNode(HttpListenerNode* a)
	{
		return a;
	}

	internal static unsafe PIAL.IHttpsEventListener** CastToHttpListenerRefAlt(HttpListenerNode* a)
	{
		return (PIAL.IHttpsEventListener**)a;
	}

	internal static unsafe void GetXAppBaseValue(CString* baseValue)
	{
		// Passes baseValue, together with the value returned by crrq, to crsc; baseValue is the
		// argument that receives the result.
		crsc(crrq(), baseValue);
	}

	internal static unsafe void DestroyTlsHelperIfNotNull(PIAL.TlsHelper* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal static unsafe uint GetEmptyNiCount(RecordBlock54* a)
	{
		return 0u;
	}

	internal static unsafe PipeListHandle** PassThroughEppRef(PipeListHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock48** PassThroughEpqRef(OpaqueNativeBlock48** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock57** PassThroughEprRef(OpaqueNativeBlock57** rParam)
	{
		return rParam;
	}

	internal static unsafe PipeTreeHandle** PassThroughEpsRef(PipeTreeHandle** rParam)
	{
		return rParam;
	}

	internal static unsafe uint GetAnhCount(RecordBlock10* a)
	{
		return 0u;
	}

	internal static unsafe int InsertAnxNode(RecordBlock10* a, PipeState* rElement, void** ppAllocatedZone)
	{
		return casr((CAATreeBase*)a, rElement, ppAllocatedZone);
	}

	internal static unsafe PipeState* CastToAnxNode(PipeStateNode* a)
	{
		return (PipeState*)a;
	}

	internal static unsafe void ReleaseEptNode(PipeStateNode* a)
	{
	}

	internal static unsafe PipeStateNode* PassThroughEptNode(PipeStateNode* a)
	{
		return a;
	}

	internal static unsafe PIAL.ManagerObserver* ResetManagerObserver(PIAL.ManagerObserver* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe std._Container_base0* GetNullContainerBase(std._Iterator_base0* a)
	{
		// Always returns null, so no container is tracked for this iterator base.
		return null;
	}

	internal static unsafe JSONNode** GetJsonChildrenArray(jsonChildren* a)
	{
		// The children object begins with a pointer to its array of JSONNode pointers, and that
		// array address is returned.
		return (JSONNode**)*(long*)a;
	}

	internal static unsafe JSONNode.const_iterator* AdvanceJsonConstIterator(JSONNode.const_iterator* a, JSONNode.const_iterator* b, int P_2)
	{
		// Postfix step: b receives the old position, and a moves forward by 8 bytes, one JSONNode*
		// slot. For example, a at 0x1000 gives b = 0x1000 and leaves a = 0x1008.
		long num = *(long*)a;
		*(long*)b = num;
		*(long*)a = num + 8;
		return b;
	}

	internal static unsafe JSONNode.iterator* BeginJsonIteratorAlt(JSONNode* a, JSONNode.iterator* b)
	{
		// Same shape as BeginJsonIterator, but the position comes from cruw instead of crmu.
		crbw(a);
		*(long*)b = cruw(*(long*)a);
		return b;
	}

	internal static unsafe int CompareStringCollation(sbyte* _First1, sbyte* _Last1, sbyte* _First2, sbyte* _Last2, _Collvec* _Vector)
	{
		// Forwards both character ranges and the collation data to _Strcoll and returns its
		// ordering result as is.
		return _Strcoll(_First1, _Last1, _First2, _Last2, _Vector);
	}

	internal static unsafe ulong TransformStringCollation(sbyte* _First1, sbyte* _Last1, sbyte* _First2, sbyte* _Last2, _Collvec* _Vector)
	{
		// Forwards to _Strxfrm and returns its length result.
		return _Strxfrm(_First1, _Last1, _First2, _Last2, _Vector);
	}

	internal static std.regex_constants.syntax_option_type AndRegexOptions(std.regex_constants.syntax_option_type _Left, std.regex_constants.syntax_option_type _Right)
	{
		// Regex options are bit masks. AND keeps the shared bits and OR merges them.
		return _Left & _Right;
	}

	internal static std.regex_constants.syntax_option_type OrRegexOptions(std.regex_constants.syntax_option_type _Left, std.regex_constants.syntax_option_type _Right)
	{
		return _Left | _Right;
	}

	internal static std.regex_constants.match_flag_type AndRegexMatchFlags(std.regex_constants.match_flag_type _Left, std.regex_constants.match_flag_type _Right)
	{
		return _Left & _Right;
	}

	internal static std.regex_constants.match_flag_type OrRegexMatchFlags(std.regex_constants.match_flag_type _Left, std.regex_constants.match_flag_type _Right)
	{
		return _Left | _Right;
	}

	internal static unsafe std.regex_constants.match_flag_type* AndAssignRegexMatchFlags(std.regex_constants.match_flag_type* _Left, std.regex_constants.match_flag_type _Right)
	{
		*(int*)_Left = (int)((uint)*(int*)_Left & (uint)_Right);
		return _Left;
	}

	internal static unsafe std.regex_constants.match_flag_type* OrAssignRegexMatchFlags(std.regex_constants.match_flag_type* _Left, std.regex_constants.match_flag_type _Right)
	{
		*(int*)_Left = (int)((uint)*(int*)_Left | (uint)_Right);
		return _Left;
	}

	internal static std.regex_constants.match_flag_type ComplementRegexMatchFlags(std.regex_constants.match_flag_type _Left)
	{
		// Flips every bit, so ANDing with the result clears the bits set in _Left.
		return (std.regex_constants.match_flag_type)(~(int)_Left);
	}

	internal static unsafe int ParseDigitForBase(std.RegexTraits* a, sbyte _Ch, int _Base)
	{
		// Base 8 accepts only '0' to '7'. '8' and '9' give -1 here even though they are decimal
		// digits.
		if (_Base == 8)
		{
			if ((byte)((_Ch + 208) & 0xFF) <= 7u)
			{
				return _Ch - 48;
			}
			return -1;
		}
		// Any base other than 8 accepts all ten decimal digits, returning 0 to 9.
		if (48 <= _Ch && _Ch <= 57)
		{
			return _Ch - 48;
		}
		// Letters are tried only for base 16; any other base rejects non-digits with -1.
		if (_Base != 16)
		{
			return -1;
		}
		// Lowercase 'a' to 'f' give 10 to 15, since 'a' is 97 and 97 - 87 = 10.
		if ((byte)((_Ch + 159) & 0xFF) <= 5u)
		{
			return _Ch - 87;
		}
		// Uppercase 'A' to 'F' give 10 to 15 as well, since 'A' is 65 and 65 - 55 = 10.
		if ((byte)((_Ch + 191) & 0xFF) <= 5u)
		{
			return _Ch - 55;
		}
		return -1;
	}

	internal static byte GetMaxByteValue()
	{
		return byte.MaxValue;
	}

	internal static std._Node_flags AndNodeFlags(std._Node_flags _Left, std._Node_flags _Right)
	{
		// Plain bitwise operators over node flag masks.
		return _Left & _Right;
	}

	internal static std._Node_flags OrNodeFlags(std._Node_flags _Left, std._Node_flags _Right)
	{
		return _Left | _Right;
	}

	internal static std._Node_flags XorNodeFlags(std._Node_flags _Left, std._Node_flags _Right)
	{
		return _Left ^ _Right;
	}

	internal static unsafe std._Node_flags* OrAssignNodeFlags(std._Node_flags* _Left, std._Node_flags _Right)
	{
		*(int*)_Left = (int)((uint)*(int*)_Left | (uint)_Right);
		return _Left;
	}

	internal static unsafe std._Node_flags* XorAssignNodeFlags(std._Node_flags* _Left, std._Node_flags _Right)
	{
		*(int*)_Left = (int)((uint)*(int*)_Left ^ (uint)_Right);
		return _Left;
	}

	internal static unsafe sbyte* GetIteratorPointerAkz(std.CharIterator* _It)
	{
		// Reads the character pointer stored at the start of the iterator.
		return (sbyte*)*(long*)_It;
	}

	internal static unsafe void NoOpIteratorPairAlt(sbyte** _First, sbyte** _Last)
	{
	}

	internal static unsafe int InsertListAt(RecordBlock13* a, uint uIndex, RecordBlock13* rList)
	{
		// Passes a whole second list to cavy for insertion at uIndex, through the list base views
		// of both records, and returns cavy's status.
		return cavy((CListBase*)a, uIndex, (CListBase*)rList);
	}

	internal static unsafe void ReleaseAmqSlot(RecordBlock32* a, void* pvoid)
	{
	}

	/// <summary>
	/// 8-byte cell copy callback for this list record type, paired with the empty release callbacks
	/// around it.
	/// </summary>
	internal static unsafe void CopyAmqSlot(RecordBlock32* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseAmqTail(RecordBlock32* a, void* pvoid)
	{
	}
}
