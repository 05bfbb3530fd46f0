/*
 * Adapts typed native containers and records of a SIP stack to shared untyped helpers. The list,
 * vector and tree wrappers cast their typed pointer to CListBase, CVectorBase or CAATreeBase and
 * pass the index, count or element pointer on unchanged. Element callbacks come in sets of
 * construct, copy and destroy. For pointer-sized elements, construct and destroy do nothing and
 * copy moves one 8-byte value, so these callbacks never free what a stored pointer references.
 * Destroy helpers skip null, run any per-type teardown, then pass the block to dcjc.
 * Destruct-with-free helpers also delete a fixed byte size when bit 0 of their flag is set.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// The pointer cast keeps the same address, so cavu reads CListBase data from the start of the
	/// RecordBlock41. The result comes back unchanged.
	/// </summary>
	internal unsafe static int ListShrinkCapacity(RecordBlock41* a, uint uDownToCapacity)
	{
		return cavu((CListBase*)a, uDownToCapacity);
	}

	/// <summary>
	/// Same cast pattern as the shrink wrapper, but the target capacity goes to cavv instead.
	/// </summary>
	internal unsafe static int ListReserveCapacity(RecordBlock41* a, uint uUpToCapacity)
	{
		return cavv((CListBase*)a, uUpToCapacity);
	}

	internal unsafe static void ListClear(RecordBlock41* a)
	{
		cnmn((CListBase*)a);
	}

	/// <summary>
	/// The U1 marshal attribute makes this bool cross to native code as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ListIsEmpty(RecordBlock41* a)
	{
		return cnmo((CListBase*)a);
	}

	/// <summary>
	/// Returns 0 without reading a, whatever the list holds.
	/// </summary>
	internal unsafe static uint ListCountOne(RecordBlock41* a)
	{
		return 0u;
	}

	/// <summary>
	/// Passes a count of 1, so the request to RemoveListItem covers only the element at uIndex.
	/// </summary>
	internal unsafe static void ListRemoveAt(RecordBlock41* a, uint uIndex)
	{
		RemoveListItem((CListBase*)a, uIndex, 1u);
	}

	/// <summary>
	/// Destroying an element releases nothing, so whatever a stored STlsSessionCache pointer
	/// references is left untouched.
	/// </summary>
	internal unsafe static void ListDestroyElement(RecordBlock41* a, void* pvoid)
	{
	}

	/// <summary>
	/// Shallow copy of one 8-byte value read as a long; the object the value points at is not
	/// duplicated.
	/// </summary>
	internal unsafe static void ListCopyElement(RecordBlock41* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	/// <summary>
	/// Construct leaves the new slot's bytes unchanged.
	/// </summary>
	internal unsafe static void ListConstructElement(RecordBlock41* a, void* pvoid)
	{
	}

	/// <summary>
	/// Vector counterpart of ListRemoveAt: one element at uIndex, given to RemoveVectorElement with
	/// a count of 1.
	/// </summary>
	internal unsafe static void VectorRemoveAt(OpaqueRecord36* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void VectorDestroyElement(OpaqueRecord36* a, void* pvoid)
	{
	}

	internal unsafe static void VectorCopyElement(OpaqueRecord36* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void VectorConstructElement(OpaqueRecord36* a, void* pvoid)
	{
	}

	/// <summary>
	/// Runs the SPacketData teardown cnmq first, then frees 104 bytes only when bit 0 of A_0 is
	/// set. For example, A_0 = 1 tears down and frees, while A_0 = 0 or 2 only tears down. The
	/// pointer is returned either way, so after a free it must not be dereferenced.
	/// </summary>
	internal unsafe static void* PacketDataDestructWithFree(PacketDataHandle* a, uint A_0)
	{
		cnmq((CSipClientSocket.SPacketData*)a);
		if ((A_0 & 1u) != 0)
		{
			delete(a, 104uL);
		}
		return (void*)a;
	}

	/// <summary>
	/// Teardown only, the same as the destruct-with-free helper called with bit 0 clear; the memory
	/// stays allocated.
	/// </summary>
	internal unsafe static void PacketDataFinalize(PacketDataHandle* a)
	{
		cnmq((CSipClientSocket.SPacketData*)a);
	}

	/// <summary>
	/// Returns its argument unchanged. Like the other Ref and Identity helpers in this class, it
	/// only passes a pointer through with its type.
	/// </summary>
	internal unsafe static OpaqueNativeBlock61** NativeBlockRef(OpaqueNativeBlock61** rParam)
	{
		return rParam;
	}

	internal unsafe static ListenAddressPointerRef** DxaHandleRef(ListenAddressPointerRef** rParam)
	{
		return rParam;
	}

	internal unsafe static PacketDataHandle** DwzHandleRef(PacketDataHandle** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// The typed STlsSessionCache** buffer is passed to RemoveListRange as void*, so the callee
	/// does not check the element type. Its int result is returned as is.
	/// </summary>
	internal unsafe static int ListGetRange(RecordBlock41* a, uint uIndex, uint uCount, STlsSessionCache** rElement)
	{
		return RemoveListRange((CListBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static int VectorGetRange(OpaqueRecord36* a, uint uIndex, uint uCount, CSipClientSocket.SPacketData** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// Writes the 64-bit value from cawe into *b and returns b itself, so the caller's SPtr buffer
	/// is both filled and handed back.
	/// </summary>
	internal unsafe static CListBase.SPtr* ListGetElementCopy(CListBase* a, CListBase.SPtr* b, uint uIndex)
	{
		*(long*)b = cawe(a, uIndex);
		return b;
	}

	/// <summary>
	/// Views the connection service as a CSipTransportSvc and passes both neighbours to cogm.
	/// ConnectionServiceRoute makes the same call for the parser service.
	/// </summary>
	internal unsafe static int ConnectionServiceRouteInit(CSipConnectionSvc* a, CSipTransportSvc* pNextSender, CSipTransportSvc* pNextReceiver)
	{
		return cogm((CSipTransportSvc*)a, pNextSender, pNextReceiver);
	}

	/// <summary>
	/// Null is ignored. Otherwise the block goes straight to dcjc with no per-type teardown first,
	/// unlike DestroyListenAddress.
	/// </summary>
	internal unsafe static void DestroySConnectionItem(SConnectionItem* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// A second list type, RecordBlock102, reuses the same cavu and cavv helpers; only the pointer
	/// type differs.
	/// </summary>
	internal unsafe static int ListShrinkCapacityTwo(RecordBlock102* a, uint uDownToCapacity)
	{
		return cavu((CListBase*)a, uDownToCapacity);
	}

	internal unsafe static int ListReserveCapacityTwo(RecordBlock102* a, uint uUpToCapacity)
	{
		return cavv((CListBase*)a, uUpToCapacity);
	}

	/// <summary>
	/// Returns 0 without reading a.
	/// </summary>
	internal unsafe static uint ListCountTwo(RecordBlock102* a)
	{
		return 0u;
	}

	/// <summary>
	/// CSipClientSocket pointers are the elements of this list; the buffer reaches RemoveListRange
	/// as void*.
	/// </summary>
	internal unsafe static int ListGetRangeTwo(RecordBlock102* a, uint uIndex, uint uCount, CSipClientSocket** rElement)
	{
		return RemoveListRange((CListBase*)a, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// Removes by position handle. The overload below removes by index with a count of 1.
	/// </summary>
	internal unsafe static void ListRemoveTwo(RecordBlock102* a, CListBase.SPtr st)
	{
		RemoveListItem((CListBase*)a, st);
	}

	internal unsafe static void ListRemoveTwo(RecordBlock102* a, uint uIndex)
	{
		RemoveListItem((CListBase*)a, uIndex, 1u);
	}

	/// <summary>
	/// Like ListGetElementCopy, but casts RecordBlock102 to CListBase first; the 8 bytes from cawe
	/// land in *b.
	/// </summary>
	internal unsafe static CListBase.SPtr* ListGetElementCopyTwo(RecordBlock102* a, CListBase.SPtr* b, uint uIndex)
	{
		*(long*)b = cawe((CListBase*)a, uIndex);
		return b;
	}

	/// <summary>
	/// The position handle st is passed to cawc by value.
	/// </summary>
	internal unsafe static void ListInsertElementTwo(RecordBlock102* a, CListBase.SPtr st)
	{
		cawc((CListBase*)a, st);
	}

	/// <summary>
	/// These callbacks neither release nor duplicate the CSipClientSocket a stored element points
	/// at; copy moves 8 bytes only.
	/// </summary>
	internal unsafe static void ListDestroyElementTwo(RecordBlock102* a, void* pvoid)
	{
	}

	internal unsafe static void ListCopyElementTwo(RecordBlock102* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void ListConstructElementTwo(RecordBlock102* a, void* pvoid)
	{
	}

	/// <summary>
	/// A third list, RecordBlock112, with the same single-element removal and no-op or 8-byte
	/// callbacks.
	/// </summary>
	internal unsafe static void ListRemoveAtThree(RecordBlock112* a, uint uIndex)
	{
		RemoveListItem((CListBase*)a, uIndex, 1u);
	}

	internal unsafe static void ListDestroyElementThree(RecordBlock112* a, void* pvoid)
	{
	}

	internal unsafe static void ListCopyElementThree(RecordBlock112* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void ListConstructElementThree(RecordBlock112* a, void* pvoid)
	{
	}

	internal unsafe static dxk** DxkHandleRef(dxk** rParam)
	{
		return rParam;
	}

	internal unsafe static dxl** DxlHandleRef(dxl** rParam)
	{
		return rParam;
	}

	internal unsafe static dxm** DxmHandleRef(dxm** rParam)
	{
		return rParam;
	}

	internal unsafe static OpaqueNativeBlock60** DxnHandleRef(OpaqueNativeBlock60** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Inserts through casm with the FilterState element passed as void*. TreeAddElement below
	/// makes the identical call.
	/// </summary>
	internal unsafe static void TreeInsertElement(RecordBlock192* a, FilterState* rElement)
	{
		casm((CAATreeBase*)a, (void*)rElement);
	}

	/// <summary>
	/// RecordBlock112 is handled as a CListBase here, as in ListRemoveAtThree, so the list range
	/// helper is the one called.
	/// </summary>
	internal unsafe static int VectorGetRangeSipServer(RecordBlock112* a, uint uIndex, uint uCount, CSipServerSocket** rElement)
	{
		return RemoveListRange((CListBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static void TreeAddElement(RecordBlock192* a, FilterState* rElement)
	{
		casm((CAATreeBase*)a, (void*)rElement);
	}

	/// <summary>
	/// ppAllocatedZone is passed through to casr unchanged, and casr's int result is returned.
	/// </summary>
	internal unsafe static int TreeAddElementAllocated(RecordBlock192* a, FilterState* rElement, void** ppAllocatedZone)
	{
		return casr((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
	}

	/// <summary>
	/// Reinterprets the tree element handle as its FilterState at the same address; no offset is
	/// applied.
	/// </summary>
	internal unsafe static FilterState* TreeElementCast(TreeElementRef* a)
	{
		return (FilterState*)a;
	}

	internal unsafe static void TreeElementDestroy(TreeElementRef* a)
	{
	}

	internal unsafe static TreeElementRef* TreeElementIdentity(TreeElementRef* a)
	{
		return a;
	}

	internal unsafe static CBlob* BlobRefIdentity(CBlob* rParam)
	{
		return rParam;
	}

	internal unsafe static ISipDataLogger.EDirection* DirectionRefIdentity(ISipDataLogger.EDirection* rParam)
	{
		return rParam;
	}

	/// <summary>
	/// ORs the two flag values and keeps only the low 8 bits in bbhc; the byte cast drops any bits
	/// above 0xFF.
	/// </summary>
	internal static void InitFlagsCache()
	{
		bbhc = (byte)(uSERVER_IN_RESPONSE | uUSER_AGENT_IN_REQUEST);
	}

	internal unsafe static dyj** DyjHandleRef(dyj** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Inverts cmoc: returns true exactly when cmoc reports false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HostPortEquals(CHostPort* a, CHostPort* rSrc)
	{
		return !cmoc(a, rSrc);
	}

	/// <summary>
	/// Only eTLS maps to true. Every other ESipTransport value, including values outside the named
	/// members, falls to default and gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSecureTransport(ESipTransport eTransport)
	{
		int result;
		switch (eTransport)
		{
			default:
				result = 0;
				break;
			case ESipTransport.eTLS:
				result = 1;
				break;
		}
		// The int is narrowed to a byte and compared with zero, so 1 becomes true and 0 becomes
		// false.
		return (byte)result != 0;
	}

	internal unsafe static CGenParamList* GetParamList(CSipHeader* a, int* pres)
	{
		return cmtf(a, pres);
	}

	/// <summary>
	/// Treats both listen addresses as CHostPort at their own addresses, as the destroy helpers do.
	/// The result is -1 when cmoc returns false and 0 when it returns true. No positive value is
	/// produced, and opq is never read.
	/// </summary>
	internal unsafe static int CompareListenAddresses(CSipParserSvc.SListenAddress** rpOneElement, CSipParserSvc.SListenAddress** rpOtherElement, void* opq)
	{
		CHostPort* address = (CHostPort*)(*rpOtherElement);
		int result;
		// The first element is cmoc's first argument and the other element its second, so swapping
		// the elements swaps cmoc's arguments.
		if (!cmoc((CHostPort*)(*rpOneElement), address))
		{
			result = -1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static int ConnectionServiceRoute(CSipParserSvc* a, CSipTransportSvc* pNextSender, CSipTransportSvc* pNextReceiver)
	{
		return cogm((CSipTransportSvc*)a, pNextSender, pNextReceiver);
	}

	/// <summary>
	/// Plain getters for the static fields bboz and bbpr; nothing is changed.
	/// </summary>
	internal static uint GetBboz()
	{
		return bboz;
	}

	internal static uint GetBbpr()
	{
		return bbpr;
	}

	/// <summary>
	/// Tears down the listen address as a CHostPort through cmoa without freeing its memory.
	/// </summary>
	internal unsafe static void HostPortDestroyPtr(CSipParserSvc.SListenAddress* a)
	{
		cmoa((CHostPort*)a);
	}

	/// <summary>
	/// Null is skipped. Otherwise cmoa tears down the host-port part before dcjc receives the
	/// block, so teardown happens ahead of release.
	/// </summary>
	internal unsafe static void DestroyListenAddress(CSipParserSvc.SListenAddress* pInstance)
	{
		if (pInstance != null)
		{
			cmoa((CHostPort*)pInstance);
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// No per-type teardown runs before dcjc for this state record.
	/// </summary>
	internal unsafe static void DestroyStreamReceptionState(CSipParserSvc.SStreamReceptionState* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// Vector of listen addresses: single-element removal, no-op construct and destroy, and an
	/// 8-byte copy, the same as the other pointer containers.
	/// </summary>
	internal unsafe static void VectorRemoveAtTwo(OpaqueRecord46* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void VectorDestroyDyu(OpaqueRecord46* a, void* pvoid)
	{
	}

	internal unsafe static void VectorCopyDyu(OpaqueRecord46* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void VectorConstructDyu(OpaqueRecord46* a, void* pvoid)
	{
	}

	/// <summary>
	/// Same shape as PacketDataDestructWithFree, but with cmoa teardown and a 40-byte free. For
	/// example, A_0 = 3 has bit 0 set, so the block is freed.
	/// </summary>
	internal unsafe static void* ListenAddressDestructWithFree(dyv* a, uint A_0)
	{
		cmoa((CHostPort*)a);
		if ((A_0 & 1u) != 0)
		{
			delete(a, 40uL);
		}
		return (void*)a;
	}

	internal unsafe static void ListenAddressDestruct(dyv* a)
	{
		cmoa((CHostPort*)a);
	}

	internal unsafe static dyv** HostPortRefDyv(dyv** rParam)
	{
		return rParam;
	}

	internal unsafe static OpaqueNativeBlock24** HostPortRefDyw(OpaqueNativeBlock24** rParam)
	{
		return rParam;
	}

	internal unsafe static dyx** HostPortRefDyx(dyx** rParam)
	{
		return rParam;
	}

	internal unsafe static dyy** HostPortRefDyy(dyy** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// The listen address buffer reaches RemoveVectorRange as void*, and its result is returned
	/// unchanged.
	/// </summary>
	internal unsafe static int VectorGetListenAddresses(OpaqueRecord46* a, uint uIndex, uint uCount, CSipParserSvc.SListenAddress** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// Passes null as the element buffer, so only the int result of RemoveVectorRange reaches the
	/// caller.
	/// </summary>
	internal unsafe static int VectorGetCount(NativeRecord05* a, uint uIndex, uint uCount)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, null);
	}

	internal unsafe static void VectorRemoveAtClient(NativeRecord05* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	/// <summary>
	/// Unlike the pointer containers, these elements get real per-element work: copying goes
	/// through coaz with typed destination and source, and destruction goes through cobb.
	/// </summary>
	internal unsafe static void CopyClientTlsContext(NativeRecord05* a, void* pvoidDestination, void* pvoidSource)
	{
		coaz((CSipTlsContextFactory.SClientSpecificTlsContext*)pvoidDestination, (CSipTlsContextFactory.SClientSpecificTlsContext*)pvoidSource);
	}

	internal unsafe static void DestructClientTlsContext(NativeRecord05* a, void* pvoid)
	{
		cobb((CSipTlsContextFactory.SClientSpecificTlsContext*)pvoid);
	}

	/// <summary>
	/// The listening TLS context vector mirrors the client one, using coba to copy and cobc to tear
	/// down.
	/// </summary>
	internal unsafe static int VectorGetCountListening(NativeRecord06* a, uint uIndex, uint uCount)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, null);
	}

	internal unsafe static void VectorRemoveAtListening(NativeRecord06* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void CopyListeningTlsContext(NativeRecord06* a, void* pvoidDestination, void* pvoidSource)
	{
		coba((CSipTlsContextFactory.SListeningSpecificTlsContext*)pvoidDestination, (CSipTlsContextFactory.SListeningSpecificTlsContext*)pvoidSource);
	}

	internal unsafe static void DestructListeningTlsContext(NativeRecord06* a, void* pvoid)
	{
		cobc((CSipTlsContextFactory.SListeningSpecificTlsContext*)pvoid);
	}

	/// <summary>
	/// Tears down with cobb and frees 24 bytes when bit 0 of A_0 is set. The listening version
	/// below frees 64 bytes instead.
	/// </summary>
	internal unsafe static void* DestructClientTlsContextFree(CSipTlsContextFactory.SClientSpecificTlsContext* a, uint A_0)
	{
		cobb(a);
		if ((A_0 & 1u) != 0)
		{
			delete(a, 24uL);
		}
		return (void*)a;
	}

	internal unsafe static void* DestructListeningTlsContextFree(CSipTlsContextFactory.SListeningSpecificTlsContext* a, uint A_0)
	{
		cobc(a);
		if ((A_0 & 1u) != 0)
		{
			delete(a, 64uL);
		}
		return (void*)a;
	}

	/// <summary>
	/// Passes the observer pointer to caws with a size of 8 and returns the same marshaler.
	/// </summary>
	internal unsafe static CMarshaler* MarshalTransportObserver(CMarshaler* rMarshaler, ISipTransportObserver** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static ISipTransportUser** TransportUserIdentity(ISipTransportUser** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Observer vector: the range buffer is typed ISipTransportObserver** and reaches
	/// RemoveVectorRange as void*.
	/// </summary>
	internal unsafe static int GetTransportObservers(NativeRecord43* a, uint uIndex, uint uCount, ISipTransportObserver** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static void RemoveTransportObserverAt(NativeRecord43* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void TransportObserverDestroy(NativeRecord43* a, void* pvoid)
	{
	}

	internal unsafe static void TransportObserverCopy(NativeRecord43* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void TransportObserverConstruct(NativeRecord43* a, void* pvoid)
	{
	}

	/// <summary>
	/// Registers ExitHandlerOne2 with _atexit_m, but the handler body is empty, so nothing runs at
	/// exit. The three Register/ExitHandler pairs below have the same shape.
	/// </summary>
	internal unsafe static void RegisterExitHandlerOne2()
	{
		_atexit_m(&ExitHandlerOne2);
	}

	internal static void ExitHandlerOne2()
	{
	}

	internal unsafe static void RegisterExitHandlerTwo2()
	{
		_atexit_m(&ExitHandlerTwo2);
	}

	internal static void ExitHandlerTwo2()
	{
	}

	internal unsafe static void RegisterExitHandlerThree2()
	{
		_atexit_m(&ExitHandlerThree2);
	}

	internal static void ExitHandlerThree2()
	{
	}

	internal unsafe static void RegisterExitHandlerFour2()
	{
		_atexit_m(&ExitHandlerFour2);
	}

	internal static void ExitHandlerFour2()
	{
	}

	/// <summary>
	/// Data logger vector: one-element removal, with no-op construct and destroy callbacks.
	/// </summary>
	internal unsafe static void DataLoggerRemoveAt(NativeRecord33* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void DataLoggerDestroy(NativeRecord33* a, void* pvoid)
	{
	}

	internal unsafe static void DataLoggerCopy(NativeRecord33* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void DataLoggerConstruct(NativeRecord33* a, void* pvoid)
	{
	}

	internal unsafe static eax** DataLoggerRefIdentity(eax** rParam)
	{
		return rParam;
	}

	internal unsafe static int GetDataLoggers(NativeRecord33* a, uint uIndex, uint uCount, ISipDataLogger** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static ebo** Ebsuch(ebo** rParam)
	{
		return rParam;
	}

	internal unsafe static CToken* TokenIdentity(CToken* rParam)
	{
		return rParam;
	}

	internal unsafe static ISipForkedDialogGrouperMgr** ForkedGrouperMgrRef(ISipForkedDialogGrouperMgr** rParam)
	{
		return rParam;
	}

	internal unsafe static CToken** TokenRef(CToken** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Null is skipped. Otherwise cojq tears down the challenge data before dcjc receives the
	/// block.
	/// </summary>
	internal unsafe static void DestroyChallengeData(ISipDigestClientAuthSvc.SChallengeData* pInstance)
	{
		if (pInstance != null)
		{
			cojq(pInstance);
			dcjc(pInstance);
		}
	}

	internal unsafe static void DestroyEventData(CSipDigestClientAuthSvc.SEventData* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal unsafe static int GetChallengeData(NativeRecord35* a, uint uIndex, uint uCount, ISipDigestClientAuthSvc.SChallengeData** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static void ChallengeVectorRemoveAt(NativeRecord35* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void ChallengeDestroy(NativeRecord35* a, void* pvoid)
	{
	}

	internal unsafe static void ChallengeCopy(NativeRecord35* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void ChallengeConstruct(NativeRecord35* a, void* pvoid)
	{
	}

	/// <summary>
	/// The buffer is typed bool*, so elements here are bools rather than pointers.
	/// </summary>
	internal unsafe static int GetBoolElements(NativeRecord64* a, uint uIndex, uint uCount, bool* rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static void BoolDestroy(NativeRecord64* a, void* pvoid)
	{
	}

	/// <summary>
	/// Copies a single byte as sbyte to match the one-byte bool element; the sign does not affect
	/// the copied bits.
	/// </summary>
	internal unsafe static void BoolCopy(NativeRecord64* a, void* pvoidDestination, void* pvoidSource)
	{
		*(sbyte*)pvoidDestination = *(sbyte*)pvoidSource;
	}

	internal unsafe static void BoolConstruct(NativeRecord64* a, void* pvoid)
	{
	}

	/// <summary>
	/// Passes uUpToCapacity to cazx with NativeRecordF viewed as a CVectorBase, and returns cazx's
	/// result.
	/// </summary>
	internal unsafe static int VectorShrinkBay(NativeRecordF* a, uint uUpToCapacity)
	{
		return cazx((CVectorBase*)a, uUpToCapacity);
	}

	/// <summary>
	/// Challenge data: cojq teardown, then a 248-byte free when bit 0 of A_0 is set.
	/// </summary>
	internal unsafe static void* DestructChallengeFree(OpaqueNativeBlock43* a, uint A_0)
	{
		cojq((ISipDigestClientAuthSvc.SChallengeData*)a);
		if ((A_0 & 1u) != 0)
		{
			delete(a, 248uL);
		}
		return (void*)a;
	}

	internal unsafe static void DestructChallenge(OpaqueNativeBlock43* a)
	{
		cojq((ISipDigestClientAuthSvc.SChallengeData*)a);
	}

	internal unsafe static OpaqueNativeBlock31** ChallengeRefEci(OpaqueNativeBlock31** rParam)
	{
		return rParam;
	}

	internal unsafe static OpaqueNativeBlock43** ChallengeRefEch(OpaqueNativeBlock43** rParam)
	{
		return rParam;
	}

	internal unsafe static OpaqueNativeBlock38** ChallengeRefEcj(OpaqueNativeBlock38** rParam)
	{
		return rParam;
	}

	internal unsafe static eck** ChallengeRefEck(eck** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Returns random unchanged.
	/// </summary>
	internal static ulong RandomIdentity(ulong random)
	{
		return random;
	}

	/// <summary>
	/// cott tears the subscription down before dcjc receives the block; null is skipped.
	/// </summary>
	internal unsafe static void DestroySubscription(CSipNotifierSvc.SSubscription* pInstance)
	{
		if (pInstance != null)
		{
			cott(pInstance);
			dcjc(pInstance);
		}
	}

	internal unsafe static void DestroyEventInfo(CSipNotifierSvc.SEventInfo* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal unsafe static void SubscriptionDestroy(OpaqueRecord44* a, void* pvoid)
	{
	}

	internal unsafe static void SubscriptionCopy(OpaqueRecord44* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void SubscriptionConstruct(OpaqueRecord44* a, void* pvoid)
	{
	}

	/// <summary>
	/// Subscription: cott teardown, then an 80-byte free when bit 0 of A_0 is set.
	/// </summary>
	internal unsafe static void* DestructSubscriptionFree(SubscriptionHandle* a, uint A_0)
	{
		cott((CSipNotifierSvc.SSubscription*)a);
		if ((A_0 & 1u) != 0)
		{
			delete(a, 80uL);
		}
		return (void*)a;
	}

	internal unsafe static void DestructSubscription(SubscriptionHandle* a)
	{
		cott((CSipNotifierSvc.SSubscription*)a);
	}

	internal unsafe static SubscriptionHandle** SubscriptionRefEeg(SubscriptionHandle** rParam)
	{
		return rParam;
	}

	internal unsafe static eei** SubscriptionRefEei(eei** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Here the buffer holds SSubscriptionInfo values directly, unlike GetSubscriptions below,
	/// which takes SSubscription pointers.
	/// </summary>
	internal unsafe static int GetSubscriptionInfos(NativeRecord36* a, uint uIndex, uint uCount, ISipNotifierSvc.SSubscriptionInfo* rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static int GetSubscriptions(OpaqueRecord44* a, uint uIndex, uint uCount, CSipNotifierSvc.SSubscription** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static CToken* TokenCast(TokenHandle* a)
	{
		return (CToken*)a;
	}

	/// <summary>
	/// Reinterprets an event info handle as a pointer to an SEventInfo pointer at the same address.
	/// EventInfoPtrRef makes the same cast.
	/// </summary>
	internal unsafe static CSipNotifierSvc.SEventInfo** EventInfoPtrCast(EventInfoHandle* a)
	{
		return (CSipNotifierSvc.SEventInfo**)a;
	}

	internal unsafe static void EventInfoDestroy(EventInfoHandle* a)
	{
	}

	/// <summary>
	/// Inserts the ReaderState element through casr, passing ppAllocatedZone through unchanged.
	/// </summary>
	internal unsafe static int EventInfoTreeInsert(RecordBlock052* a, ReaderState* rElement, void** ppAllocatedZone)
	{
		return casr((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
	}

	internal unsafe static EventInfoHandle* EventInfoIdentity(EventInfoHandle* a)
	{
		return a;
	}

	internal unsafe static CSipNotifierSvc.SEventInfo** EventInfoPtrRef(EventInfoHandle* a)
	{
		return (CSipNotifierSvc.SEventInfo**)a;
	}

	internal unsafe static ReaderState* EventInfoTreeElementCast(EventInfoTreeElementHandle* a)
	{
		return (ReaderState*)a;
	}

	internal unsafe static void EventInfoTreeElementDestroy(EventInfoTreeElementHandle* a)
	{
	}

	internal unsafe static EventInfoTreeElementHandle* EventInfoTreeElementIdentity(EventInfoTreeElementHandle* a)
	{
		return a;
	}

	/// <summary>
	/// Passes rSrc to cmyj as an IUri* with false as the third argument, and returns cmyj's result
	/// unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SipUriEquals(CSipUri* a, CSipUri* rSrc)
	{
		return cmyj(a, (IUri*)rSrc, false);
	}

	/// <summary>
	/// Forwards the index to cmth and returns the header pointer it gives.
	/// </summary>
	internal unsafe static CSipHeader* GetSipHeaderAt(CSipHeader* a, uint uIndex)
	{
		return cmth(a, uIndex);
	}

	internal unsafe static int GetUShortElements(NativeRecordH* a, uint uIndex, uint uCount, ushort* rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal unsafe static void UShortRemoveAt(NativeRecordH* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void UShortDestroy(NativeRecordH* a, void* pvoid)
	{
	}

	/// <summary>
	/// Copies two bytes, the size of a ushort element.
	/// </summary>
	internal unsafe static void UShortCopy(NativeRecordH* a, void* pvoidDestination, void* pvoidSource)
	{
		*(short*)pvoidDestination = *(short*)pvoidSource;
	}

	internal unsafe static void UShortConstruct(NativeRecordH* a, void* pvoid)
	{
	}

	internal unsafe static void DestroyReferIdInformation(CSipRefereeSvc.SReferIdInformation* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal unsafe static ISipNotifierSvc** NotifierRef(ISipNotifierSvc** rParam)
	{
		return rParam;
	}

	internal unsafe static void ReferIdRemoveAt(OpaqueRecord49* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void ReferIdDestroy(OpaqueRecord49* a, void* pvoid)
	{
	}

	internal unsafe static void ReferIdCopy(OpaqueRecord49* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void ReferIdConstruct(OpaqueRecord49* a, void* pvoid)
	{
	}

	internal unsafe static efs** ReferIdRef(efs** rParam)
	{
		return rParam;
	}

	internal unsafe static int GetReferIdInformations(OpaqueRecord49* a, uint uIndex, uint uCount, CSipRefereeSvc.SReferIdInformation** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// The setter and getter share the static axyk, so the getter returns the last value set.
	/// </summary>
	internal static void SetMissingPortBehavior([MarshalAs(UnmanagedType.U1)] bool bMissingPortBehavior)
	{
		axyk = bMissingPortBehavior;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetMissingPortBehavior()
	{
		return axyk;
	}

	internal unsafe static void DestroyRegistration(CSipRegistrationSvc.SRegistration* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal unsafe static void RegistrationRemoveAt(OpaqueRecord50* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void RegistrationDestroy(OpaqueRecord50* a, void* pvoid)
	{
	}

	internal unsafe static void RegistrationCopy(OpaqueRecord50* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void RegistrationConstruct(OpaqueRecord50* a, void* pvoid)
	{
	}

	internal unsafe static egi** RegistrationRef(egi** rParam)
	{
		return rParam;
	}

	internal unsafe static int GetRegistrations(OpaqueRecord50* a, uint uIndex, uint uCount, CSipRegistrationSvc.SRegistration** rElement)
	{
		return RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// Null is skipped. Otherwise the ulong block goes to dcjc with no teardown step.
	/// </summary>
	internal unsafe static void MX_DELETE_Destruct(ulong* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetAtok()
	{
		return atok;
	}

	internal unsafe static void DestroyUlongPointerTwo(ulong* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// cpmq tears down the reissue data before dcjc receives the block.
	/// </summary>
	internal unsafe static void DestroyReIssueData(CSipReliableProvisionalResponseSvc.SReIssueData* pInstance)
	{
		if (pInstance != null)
		{
			cpmq(pInstance);
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// Reissue data: cpmq teardown, then a 40-byte free when bit 0 of A_0 is set.
	/// </summary>
	internal unsafe static void* DestructReIssueDataFree(ReIssueDataHandle* a, uint A_0)
	{
		cpmq((CSipReliableProvisionalResponseSvc.SReIssueData*)a);
		if ((A_0 & 1u) != 0)
		{
			delete(a, 40uL);
		}
		return (void*)a;
	}

	internal unsafe static void DestructReIssueData(ReIssueDataHandle* a)
	{
		cpmq((CSipReliableProvisionalResponseSvc.SReIssueData*)a);
	}

	internal unsafe static ReIssueDataHandle** ReIssueDataRef(ReIssueDataHandle** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// cprv tears down the grouper data before dcjc receives the block.
	/// </summary>
	internal unsafe static void DestroyForkedDialogGrouperData(CSipSessionSvc.SForkedDialogGrouperData* pInstance)
	{
		if (pInstance != null)
		{
			cprv(pInstance);
			dcjc(pInstance);
		}
	}

	internal unsafe static ushort* UShortPtrIdentity(ushort* rParam)
	{
		return rParam;
	}

	internal unsafe static ISipContext** ContextRef(ISipContext** rParam)
	{
		return rParam;
	}

	internal unsafe static ISipSessionTransaction** SessionTransactionRef(ISipSessionTransaction** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Forked dialog list, RecordBlock122: single-element removal by index, with no-op or 8-byte
	/// callbacks.
	/// </summary>
	internal unsafe static void ForkedDialogRemoveAt(RecordBlock122* a, uint uIndex)
	{
		RemoveListItem((CListBase*)a, uIndex, 1u);
	}

	internal unsafe static void ForkedDialogDestroy(RecordBlock122* a, void* pvoid)
	{
	}

	internal unsafe static void ForkedDialogCopy(RecordBlock122* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void ForkedDialogConstruct(RecordBlock122* a, void* pvoid)
	{
	}

	/// <summary>
	/// Vector counterpart for NativeRecord40. Its destroy callback also does nothing.
	/// </summary>
	internal unsafe static void ForkedDialogVectorRemoveAt(NativeRecord40* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)a, uIndex, 1u);
	}

	internal unsafe static void ForkedDialogVectorDestroy(NativeRecord40* a, void* pvoid)
	{
	}
}
