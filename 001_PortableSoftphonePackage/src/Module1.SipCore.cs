/*
 * Holds module-wide SIP core settings in static fields that are written by setters and read by
 * getters, and adds many small adapters between typed pointers and shared helpers. The vector
 * wrappers cast each typed vector to CVectorBase, and the tree wrappers cast each typed tree to
 * CAATreeBase, so one routine of each kind serves every element type. The element hooks copy one
 * 8-byte slot and release nothing, except the packet-list hook, which disposes each item. The
 * delete and dispose helpers run a destructor and then free native memory. Settings are plain
 * static writes with no lock, while two getters read a value under a critical section reached
 * through the holder.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Only ECompactForm sets s_compactHeaderNames; any other form, including the full form, clears
	/// it.
	/// </summary>
	internal static void SetFullHeaderNameForm(CSipHeader.EHeaderNameForm eHeaderNameForm)
	{
		Module1.s_compactHeaderNames = (eHeaderNameForm == CSipHeader.EHeaderNameForm.ECompactForm);
	}

	internal static void SetMaxBufferSize(uint nMaxBufferSize)
	{
		Module1.s_maxBufferSize = nMaxBufferSize;
	}

	/// <summary>
	/// MarshalAs U1 makes native callers pass the flag as a single byte. The value lands in
	/// s_traceEnabled, which IsTraceEnabled returns.
	/// </summary>
	internal static void SetTraceEnabled([MarshalAs(UnmanagedType.U1)] bool bEnable)
	{
		Module1.s_traceEnabled = bEnable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTraceEnabled()
	{
		return Module1.s_traceEnabled;
	}

	/// <summary>
	/// Forwards to InvokeConfigMessageCore with its boolean argument fixed to true. The config,
	/// thread, message and parameter marshaler pass through unchanged, and the core's int result is
	/// returned as is.
	/// </summary>
	internal static unsafe int InvokeConfigMessage(CSipCoreConfig* a, IEComUnknown* pThread, CSipCoreConfig.EMessage EMessage, CMarshaler* pParams)
	{
		return Module1.InvokeConfigMessageCore(a, pThread, true, EMessage, pParams);
	}

	/// <summary>
	/// T1, T2 and T4 each have their own static, in milliseconds. GetTimeoutT1Ms reads back s_t1Ms.
	/// </summary>
	internal static void SetT1Ms(uint uT1Ms)
	{
		Module1.s_t1Ms = uT1Ms;
	}

	internal static void SetT2Ms(uint uT2Ms)
	{
		Module1.s_t2Ms = uT2Ms;
	}

	internal static void SetT4Ms(uint uT4Ms)
	{
		Module1.s_t4Ms = uT4Ms;
	}

	/// <summary>
	/// s_timeoutMs is also what GetRetryTimeoutMs returns, so this setter drives that getter.
	/// </summary>
	internal static void SetTimeoutMs(uint uTimeoutMs)
	{
		Module1.s_timeoutMs = uTimeoutMs;
	}

	/// <summary>
	/// Only the raw pointer is stored and nothing counts references here, so the object must
	/// outlive every caller of GetCoreUser.
	/// </summary>
	internal static unsafe void SetCoreUser(ISipCoreUser* pCoreUser)
	{
		Module1.s_coreUser = pCoreUser;
	}

	internal static unsafe ISipCoreUser* GetCoreUser()
	{
		return Module1.s_coreUser;
	}

	internal static ISipCoreConfig.EServiceUnavailableFailoverRule GetServiceUnavailableFailoverRule()
	{
		return Module1.s_serviceUnavailableFailoverRule;
	}

	internal static ISipCoreConfig.EIpVersionConfig GetIpVersionConfig()
	{
		return Module1.s_ipVersionConfig;
	}

	internal static int GetRetryLimit()
	{
		return Module1.s_retryLimit;
	}

	internal static uint GetTimeoutTicks()
	{
		return Module1.s_timeoutTicks;
	}

	/// <summary>
	/// The registration, subscription, dialog and idle timeouts each overwrite a separate static,
	/// in milliseconds.
	/// </summary>
	internal static void SetRegistrationTimeoutMs(uint uTimeoutMs)
	{
		Module1.s_registrationTimeoutMs = uTimeoutMs;
	}

	internal static void SetSubscriptionTimeoutMs(uint uTimeoutMs)
	{
		Module1.s_subscriptionTimeoutMs = uTimeoutMs;
	}

	internal static void SetDialogTimeoutMs(uint uTimeoutMs)
	{
		Module1.s_dialogTimeoutMs = uTimeoutMs;
	}

	internal static void SetIdleTimeoutMs(uint uTimeoutMs)
	{
		Module1.s_idleTimeoutMs = uTimeoutMs;
	}

	internal static uint GetLingerTimeoutMs()
	{
		return Module1.s_lingerTimeoutMs;
	}

	/// <summary>
	/// Returns the module-wide s_ipVersionConfig, the same value GetIpVersionConfig gives.
	/// </summary>
	internal static unsafe ISipCoreConfig.EIpVersionConfig GetIpVersionConfigFrom(CSipCoreConfig* a)
	{
		return Module1.s_ipVersionConfig;
	}

	/// <summary>
	/// Returns the module-wide s_retryLimit, the same value GetRetryLimit gives.
	/// </summary>
	internal static unsafe int GetRetryLimitFrom(CSipCoreConfig* a)
	{
		return Module1.s_retryLimit;
	}

	internal static unsafe ISipTransportMgr* GetTransportManager()
	{
		return Module1.s_transportManager;
	}

	/// <summary>
	/// The 8 bytes copied are those at pPtr, so the stream gets the pointer value held in the
	/// caller's variable, not the object it points to. Returning rMarshaler lets calls chain. For
	/// example, a variable that holds address A puts the 8 bytes of A into the stream.
	/// </summary>
	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, NativeRecord09** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, CHostPort** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, NativeRecord31** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, ISipDataLogger** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	/// <summary>
	/// In this triple-pointer overload the 8 bytes recorded are themselves a pointer to a pointer,
	/// so the receiving side gets one more level of indirection than with the double-pointer
	/// overload below.
	/// </summary>
	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, ISipSwitchbackPersistentConnection*** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, ISipSwitchbackPersistentConnection** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, NativeRecord41** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, ISipTlsContextFactory*** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, ISipCoreConfig.EClientTransactionTimeoutCustomBehaviour** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, bool** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, ISipCoreUser** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, CSocketAddr** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	/// <summary>
	/// Each ...2 overload does the same 8-byte copy as the unsuffixed overload for the same type.
	/// </summary>
	internal static unsafe CMarshaler* MarshalPointerArg2(CMarshaler* rMarshaler, NativeRecord09** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg2(CMarshaler* rMarshaler, NativeRecord31** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, ESipTransport** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg2(CMarshaler* rMarshaler, CSocketAddr** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, NativeRecord32** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, NativeRecordG** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe CMarshaler* MarshalPointerArg2(CMarshaler* rMarshaler, NativeRecordG** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	/// <summary>
	/// The int result is the status returned by ReserveVectorCapacity.
	/// </summary>
	internal static unsafe int ReserveCapacity(NativeRecord41* a, uint uUpToCapacity)
	{
		return Module1.ReserveVectorCapacity((CVectorBase*)a, uUpToCapacity);
	}

	/// <summary>
	/// Passes a count of 1, so exactly the element at uIndex is removed.
	/// </summary>
	internal static unsafe void RemoveAtIndex(NativeRecord41* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	/// <summary>
	/// This hook does nothing, so removing an element does not release whatever the stored pointer
	/// refers to; ownership stays with the code that put it there.
	/// </summary>
	internal static unsafe void DestroyHook(NativeRecord41* a, void* pvoid)
	{
	}

	/// <summary>
	/// Copies one 8-byte slot, the pointer value. Afterwards both slots refer to the same object.
	/// </summary>
	internal static unsafe void CopyElement(NativeRecord41* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(NativeRecord41* a, void* pvoid)
	{
	}

	/// <summary>
	/// Returns the reference unchanged. Nothing is copied and ownership does not change.
	/// </summary>
	internal static unsafe PendingRequestRef** IdentityPendingRequestRef(PendingRequestRef** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock29** IdentityConfigEntryRef(OpaqueNativeBlock29** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock26** IdentityConnectionRef(OpaqueNativeBlock26** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock34** IdentityDialogRef(OpaqueNativeBlock34** rParam)
	{
		return rParam;
	}

	internal static unsafe SessionRef** IdentitySessionRef(SessionRef** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// The critical section sits 8 bytes past the address stored in the holder's first 8 bytes, so
	/// that first field must point at a live object. The value is read between Enter and Leave, so
	/// a writer holding the same section is never seen half-done.
	/// </summary>
	internal static unsafe CStringHelper.ESipEscapeHexCase GetEscapeHexCase(CriticalSectionHolder* a, CStringHelper.ESipEscapeHexCase* pValue)
	{
		Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		// This copy is taken under the lock; once Leave runs, the returned value can already be
		// stale.
		CStringHelper.ESipEscapeHexCase result = *pValue;
		Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		return result;
	}

	internal static unsafe int InsertRange(NativeRecord41* a, uint uIndex, uint uCount, ISipSwitchbackPersistentConnection** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// Uses the same locked-read pattern as GetEscapeHexCase: it reaches the section through the
	/// holder's first field at offset 8 and copies the value while holding it.
	/// </summary>
	internal static unsafe ISipCoreConfig.ERfc3261ServerNonInviteTransactionMatchingScheme GetNonInviteMatchingScheme(MatchingSchemeHolder* a, ISipCoreConfig.ERfc3261ServerNonInviteTransactionMatchingScheme* pValue)
	{
		Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		ISipCoreConfig.ERfc3261ServerNonInviteTransactionMatchingScheme result = *pValue;
		Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		return result;
	}

	/// <summary>
	/// Reinterprets the map reference as a pointer to pointer. This is valid only while the
	/// holder's storage begins with that pointer.
	/// </summary>
	internal static unsafe OpaqueRecord38** CastClientTxnMapRef(ClientTxnMapRef* a)
	{
		return (OpaqueRecord38**)a;
	}

	internal static unsafe RecordBlock102** CastServerTxnMapRef(ServerTxnMapRef* a)
	{
		return (RecordBlock102**)a;
	}

	internal static unsafe CToken* CastTokenStorage(TokenStorage* a)
	{
		return (CToken*)a;
	}

	internal static unsafe CSipSubscriberSvc.SEventInfo** CastEventInfoStorage(EventInfoStorage* a)
	{
		return (CSipSubscriberSvc.SEventInfo**)a;
	}

	/// <summary>
	/// The Release helpers do nothing and the PassThrough helpers return their argument, so these
	/// holders do no cleanup of their own.
	/// </summary>
	internal static unsafe void ReleaseEventInfoStorage(EventInfoStorage* a)
	{
	}

	internal static unsafe EventInfoStorage* PassThroughEventInfoStorage(EventInfoStorage* a)
	{
		return a;
	}

	internal static unsafe void ReleaseTokenStorage(TokenStorage* a)
	{
	}

	internal static unsafe TokenStorage* PassThroughTokenStorage(TokenStorage* a)
	{
		return a;
	}

	internal static unsafe void ReleaseServerTxnMap(ServerTxnMapRef* a)
	{
	}

	internal static unsafe ServerTxnMapRef* PassThroughServerTxnMap(ServerTxnMapRef* a)
	{
		return a;
	}

	internal static unsafe void ReleaseClientTxnMap(ClientTxnMapRef* a)
	{
	}

	internal static unsafe ClientTxnMapRef* PassThroughClientTxnMap(ClientTxnMapRef* a)
	{
		return a;
	}

	internal static unsafe OpaqueRecord38** CastClientTxnMapRefAlt(ClientTxnMapRef* a)
	{
		return (OpaqueRecord38**)a;
	}

	internal static unsafe RecordBlock102** CastServerTxnMapRefAlt(ServerTxnMapRef* a)
	{
		return (RecordBlock102**)a;
	}

	internal static unsafe CToken* CastTokenStorageAlt(TokenStorage* a)
	{
		return (CToken*)a;
	}

	internal static unsafe CSipSubscriberSvc.SEventInfo** CastEventInfoStorageAlt(EventInfoStorage* a)
	{
		return (CSipSubscriberSvc.SEventInfo**)a;
	}

	/// <summary>
	/// Allocates nothing. It returns the caller's storage, so the object is built in place there.
	/// The size is ignored, and the tag type only picks this overload.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagLu.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe int ReserveCapacity(OpaqueRecord37* a, uint uUpToCapacity)
	{
		return Module1.ReserveVectorCapacity((CVectorBase*)a, uUpToCapacity);
	}

	internal static unsafe int InsertRange(OpaqueRecord37* a, uint uIndex, uint uCount, CSipCoreEventList.SSipCoreEvent* rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe void RemoveAtIndex(OpaqueRecord37* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(OpaqueRecord37* a, void* pvoid)
	{
	}

	internal static unsafe void DestroyElement(OpaqueRecord37* a, void* pvoid)
	{
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagFf.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe int InsertRange(NativeRecord34* a, uint uIndex, uint uCount, ISipDialogMatcher** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe void RemoveAtIndex(NativeRecord34* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(NativeRecord34* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(NativeRecord34* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(NativeRecord34* a, void* pvoid)
	{
	}

	internal static unsafe OpaqueNativeBlock30** IdentityDkxRef(OpaqueNativeBlock30** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// InsertTreeNode and InsertTreeNodeAlt make the same CAATreeBase insert call and differ only
	/// in name.
	/// </summary>
	internal static unsafe void InsertTreeNode(RecordBlock03* a, ProfileRecord* rElement)
	{
		Module1.InsertTreeElement((CAATreeBase*)a, (void*)rElement);
	}

	internal static unsafe void InsertTreeNodeAlt(RecordBlock03* a, ProfileRecord* rElement)
	{
		Module1.InsertTreeElement((CAATreeBase*)a, (void*)rElement);
	}

	/// <summary>
	/// The address of the new tree element comes back through ppAllocatedZone; the int is the
	/// status returned by AllocateTreeElement.
	/// </summary>
	internal static unsafe int AllocateTreeNode(RecordBlock03* a, ProfileRecord* rElement, void** ppAllocatedZone)
	{
		return Module1.AllocateTreeElement((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
	}

	/// <summary>
	/// Reinterprets the node as the record it stores, which holds only if the node's storage begins
	/// with that record.
	/// </summary>
	internal static unsafe ProfileRecord* CastConnectionNode(ConnectionNode* a)
	{
		return (ProfileRecord*)a;
	}

	internal static unsafe void ReleaseConnectionNode(ConnectionNode* a)
	{
	}

	internal static unsafe ConnectionNode* PassThroughConnectionNode(ConnectionNode* a)
	{
		return a;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagLf.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe ESipTransport* IdentityTransport(ESipTransport* rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Does the same 8-byte pointer copy for packet pointers.
	/// </summary>
	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, CSipPacket** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagEf.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Forwards to GetHeaderParamsCore, which writes its status through pres and returns the
	/// parameter list.
	/// </summary>
	internal static unsafe CGenParamList* FindHeaderParams(CSipHeader* a, int* pres)
	{
		return Module1.GetHeaderParamsCore(a, pres);
	}

	/// <summary>
	/// Returns s_timeoutMs, the value stored by SetTimeoutMs.
	/// </summary>
	internal static uint GetRetryTimeoutMs()
	{
		return Module1.s_timeoutMs;
	}

	internal static unsafe void RemoveAtIndex(NativeRecord26* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(NativeRecord26* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(NativeRecord26* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(NativeRecord26* a, void* pvoid)
	{
	}

	internal static unsafe int InsertRange(NativeRecord26* a, uint uIndex, uint uCount, IPrivateSipContext** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// Same tree allocation as AllocateTreeNode, but for the cursor-state tree; the result address
	/// comes back through ppAllocatedZone.
	/// </summary>
	internal static unsafe int AllocateTreeNodeAlt(RecordBlock042* a, CursorState* rElement, void** ppAllocatedZone)
	{
		return Module1.AllocateTreeElement((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
	}

	internal static unsafe CursorState* CastPacketNode(PacketNode* a)
	{
		return (CursorState*)a;
	}

	internal static unsafe void ReleasePacketNode(PacketNode* a)
	{
	}

	internal static unsafe PacketNode* PassThroughPacketNode(PacketNode* a)
	{
		return a;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagNu.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Destructs the socket address that the cast places at the start of the interface record. The
	/// record's memory is not freed here.
	/// </summary>
	internal static unsafe void FreeNetworkIf(ISipCoreConfig.SNetworkIf* a)
	{
		Module1.DestructSocketAddr((CSocketAddr*)a);
	}

	/// <summary>
	/// A null pointer is ignored. Otherwise the destructor runs before the memory is freed, while
	/// the fields it reads are still valid.
	/// </summary>
	internal static unsafe void DeleteVisibleAddrInfo(CSipNetworkInterfaceList.SVisibleAddrInfo* pInstance)
	{
		if (pInstance != null)
		{
			Module1.DestructVisibleAddrInfo(pInstance);
			Module1.FreeNativeMemory(pInstance);
		}
	}

	internal static unsafe void DeleteNetworkInterface(CSipNetworkInterfaceList.SNetworkInterface* pInstance)
	{
		if (pInstance != null)
		{
			Module1.DestructNetworkInterface(pInstance);
			Module1.FreeNativeMemory(pInstance);
		}
	}

	internal static unsafe CMarshaler* MarshalPointerArg(CMarshaler* rMarshaler, CSipNetworkInterfaceList.STransportUserPendingEvent** pPtr)
	{
		Module1.MarshalBytes(rMarshaler, (void*)pPtr, 8U);
		return rMarshaler;
	}

	internal static unsafe void DeleteListeningInfo(CSipNetworkInterfaceList.SListeningInfo* pInstance)
	{
		if (pInstance != null)
		{
			Module1.DestructListeningInfo(pInstance);
			Module1.FreeNativeMemory(pInstance);
		}
	}

	/// <summary>
	/// Unlike the other Delete helpers, this frees the memory without calling any destructor first.
	/// </summary>
	internal static unsafe void DeletePendingEvent(CSipNetworkInterfaceList.STransportUserPendingEvent* pInstance)
	{
		if (pInstance != null)
		{
			Module1.FreeNativeMemory(pInstance);
		}
	}

	internal static unsafe void RemoveAtIndex(OpaqueRecord41* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(OpaqueRecord41* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(OpaqueRecord41* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(OpaqueRecord41* a, void* pvoid)
	{
	}

	internal static unsafe int InsertRange(OpaqueRecord42* a, uint uIndex, uint uCount, CSipNetworkInterfaceList.SNetworkInterface** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe void RemoveAtIndex(OpaqueRecord42* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(OpaqueRecord42* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(OpaqueRecord42* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(OpaqueRecord42* a, void* pvoid)
	{
	}

	internal static unsafe void RemoveAtIndex(OpaqueRecord43* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(OpaqueRecord43* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(OpaqueRecord43* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(OpaqueRecord43* a, void* pvoid)
	{
	}

	/// <summary>
	/// Overwrites the holder's first 8 bytes with the new pointer. The old pointer is not released
	/// here, so the caller must already have released or taken it.
	/// </summary>
	internal static unsafe OwningPtrA* AssignOwnedPointer(OwningPtrA* a, NativeRecord09* pObject)
	{
		*(long*)a = (long)((void*)pObject);
		return a;
	}

	/// <summary>
	/// Returns the held pointer and zeroes the slot, so ownership passes to the caller; a second
	/// call returns null.
	/// </summary>
	internal static unsafe NativeRecord09* ReleaseOwnedPointer(OwningPtrA* a)
	{
		NativeRecord09* result = (NativeRecord09*)(*(long*)a);
		*(long*)a = 0L;
		return result;
	}

	/// <summary>
	/// Same store-and-return pattern as AssignOwnedPointer, for the endpoint holder.
	/// </summary>
	internal static unsafe OwningEndpointPtr* AssignOwnedEndpoint(OwningEndpointPtr* a, NativeRecord31* pObject)
	{
		*(long*)a = (long)((void*)pObject);
		return a;
	}

	internal static unsafe NativeRecord31* ReleaseOwnedEndpoint(OwningEndpointPtr* a)
	{
		NativeRecord31* result = (NativeRecord31*)(*(long*)a);
		*(long*)a = 0L;
		return result;
	}

	/// <summary>
	/// The destructor always runs. Only the low bit of A_0 decides whether the 16 bytes are also
	/// freed: A_0 = 1 destroys and frees, while A_0 = 0 or 2 only destroys. In both cases a is
	/// returned.
	/// </summary>
	internal static unsafe void* DisposeVisibleAddrInfo(VisibleAddrInfoStorage* a, uint A_0)
	{
		Module1.DestructVisibleAddrInfo((CSipNetworkInterfaceList.SVisibleAddrInfo*)a);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete(a, 16UL);
		}
		return a;
	}

	/// <summary>
	/// Same flag rule as DisposeVisibleAddrInfo, freeing 160 bytes when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* DisposeNetworkInterface(NetworkInterfaceStorage* a, uint A_0)
	{
		Module1.DestructNetworkInterface((CSipNetworkInterfaceList.SNetworkInterface*)a);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete(a, 160UL);
		}
		return a;
	}

	/// <summary>
	/// Same flag rule, freeing 40 bytes when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* DisposeListeningInfo(ListeningInfoStorage* a, uint A_0)
	{
		Module1.DestructListeningInfo((CSipNetworkInterfaceList.SListeningInfo*)a);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete(a, 40UL);
		}
		return a;
	}

	/// <summary>
	/// The Clear helpers destruct in place without freeing, like the Dispose helpers with bit 0
	/// clear.
	/// </summary>
	internal static unsafe void ClearVisibleAddrInfo(VisibleAddrInfoStorage* a)
	{
		Module1.DestructVisibleAddrInfo((CSipNetworkInterfaceList.SVisibleAddrInfo*)a);
	}

	internal static unsafe void ClearNetworkInterface(NetworkInterfaceStorage* a)
	{
		Module1.DestructNetworkInterface((CSipNetworkInterfaceList.SNetworkInterface*)a);
	}

	internal static unsafe void ClearListeningInfo(ListeningInfoStorage* a)
	{
		Module1.DestructListeningInfo((CSipNetworkInterfaceList.SListeningInfo*)a);
	}

	/// <summary>
	/// Identity accessor that returns the reference it is given.
	/// </summary>
	internal static unsafe VisibleAddrInfoStorage** IdentityVisibleAddrInfoRef(VisibleAddrInfoStorage** rParam)
	{
		return rParam;
	}

	internal static unsafe NetworkInterfaceStorage** IdentityNetworkInterfaceRef(NetworkInterfaceStorage** rParam)
	{
		return rParam;
	}

	internal static unsafe ListeningInfoStorage** IdentityListeningInfoRef(ListeningInfoStorage** rParam)
	{
		return rParam;
	}

	internal static unsafe DmbRef** IdentityDmbRef(DmbRef** rParam)
	{
		return rParam;
	}

	internal static unsafe int InsertRange(NativeRecord32* a, uint uIndex, uint uCount, ISipCoreConfig.SNetworkIf* rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertRange(OpaqueRecord41* a, uint uIndex, uint uCount, CSipNetworkInterfaceList.SListeningInfo** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertRange(OpaqueRecord43* a, uint uIndex, uint uCount, CSipNetworkInterfaceList.STransportUserPendingEvent** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagAo.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Identity accessor for the packet sending action; the pointer comes back unchanged.
	/// </summary>
	internal static unsafe ISipReqCtxConnectionSvc.EPacketSendingAction* IdentityPacketSendingAction(ISipReqCtxConnectionSvc.EPacketSendingAction* rParam)
	{
		return rParam;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagFp.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe CHeaderList** IdentityHeaderListRef(CHeaderList** rParam)
	{
		return rParam;
	}

	internal static unsafe CSipMessageBody** IdentityMessageBodyRef(CSipMessageBody** rParam)
	{
		return rParam;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagFy.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Returns the value most recently stored by SetT1Ms.
	/// </summary>
	internal static uint GetTimeoutT1Ms()
	{
		return Module1.s_t1Ms;
	}

	/// <summary>
	/// This hook and DestroyElement do nothing; CopyElement below copies one 8-byte slot.
	/// </summary>
	internal static unsafe void DestroyHook(NativeRecord38* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(NativeRecord38* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(NativeRecord38* a, void* pvoid)
	{
	}

	internal static unsafe void RemoveAtIndex(NativeRecord37* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(NativeRecord37* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(NativeRecord37* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(NativeRecord37* a, void* pvoid)
	{
	}

	internal static unsafe void RemoveAtIndex(NativeRecord01* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(NativeRecord01* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(NativeRecord01* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(NativeRecord01* a, void* pvoid)
	{
	}

	internal static unsafe void RemoveAtIndex(OpaqueRecord45* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(OpaqueRecord45* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(OpaqueRecord45* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(OpaqueRecord45* a, void* pvoid)
	{
	}

	/// <summary>
	/// Delegates the store to ResetResponseSender and returns the holder for chaining.
	/// </summary>
	internal static unsafe BufferHandle* AssignResponseSender(BufferHandle* a, IPrivateSipResponseSender* pObject)
	{
		Module1.ResetResponseSender(a, pObject);
		return a;
	}

	/// <summary>
	/// Reads the holder's first 8 bytes as the sender pointer; it does not lock or add a reference.
	/// </summary>
	internal static unsafe IPrivateSipResponseSender* GetResponseSender(BufferHandle* a)
	{
		return (IPrivateSipResponseSender*)(*(long*)a);
	}

	internal static unsafe AobRef** IdentityAobRef(AobRef** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock39** IdentityDmzRef(OpaqueNativeBlock39** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock32** IdentityDnaRef(OpaqueNativeBlock32** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock10** IdentityDnbRef(OpaqueNativeBlock10** rParam)
	{
		return rParam;
	}

	internal static unsafe DmyRef** IdentityDmyRef(DmyRef** rParam)
	{
		return rParam;
	}

	internal static unsafe int InsertRange(NativeRecord01* a, uint uIndex, uint uCount, CSipRequestContext.SBufferedEvent** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe int InsertRange(OpaqueRecord45* a, uint uIndex, uint uCount, CSipPacket** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagQj.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagGd.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Registers ExitHandlerA2 through _atexit_m to run at module exit. The handler body is empty,
	/// so running it has no effect.
	/// </summary>
	internal static unsafe void RegisterExitHandlerA2()
	{
		Module1._atexit_m((delegate*<void>)(&Module1.ExitHandlerA2));
	}

	internal static void ExitHandlerA2()
	{
	}

	/// <summary>
	/// Same registration pattern for ExitHandlerB2, which is also empty.
	/// </summary>
	internal static unsafe void RegisterExitHandlerB2()
	{
		Module1._atexit_m((delegate*<void>)(&Module1.ExitHandlerB2));
	}

	internal static void ExitHandlerB2()
	{
	}

	/// <summary>
	/// Same registration pattern for ExitHandlerC2, which is also empty.
	/// </summary>
	internal static unsafe void RegisterExitHandlerC2()
	{
		Module1._atexit_m((delegate*<void>)(&Module1.ExitHandlerC2));
	}

	internal static void ExitHandlerC2()
	{
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagTb.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagNn.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe int InsertRangeEmpty(OpaqueRecord38* a, uint uIndex, uint uCount)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, null);
	}

	/// <summary>
	/// Removes the single element at uIndex from this packet-list vector.
	/// </summary>
	internal static unsafe void RemoveAtIndex(OpaqueRecord38* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	/// <summary>
	/// Unlike the empty hooks of the other vectors, this hook disposes the raw element through
	/// DisposePacketListItemCore and passes a flag of 0.
	/// </summary>
	internal static unsafe void ReleasePacketListItem(OpaqueRecord38* a, void* pvoid)
	{
		Module1.DisposePacketListItemCore((CSipEntityPacketList.SPacketListItem*)pvoid, 0U);
	}

	internal static unsafe OpaqueNativeBlock23** IdentityDntRef(OpaqueNativeBlock23** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// InsertTreeNodeDiy and its Alt make the same CAATreeBase insert call for StreamState
	/// elements.
	/// </summary>
	internal static unsafe void InsertTreeNodeDiy(RecordBlock232* a, StreamState* rElement)
	{
		Module1.InsertTreeElement((CAATreeBase*)a, (void*)rElement);
	}

	internal static unsafe void InsertTreeNodeDiyAlt(RecordBlock232* a, StreamState* rElement)
	{
		Module1.InsertTreeElement((CAATreeBase*)a, (void*)rElement);
	}

	/// <summary>
	/// The allocated element's address comes back through ppAllocatedZone.
	/// </summary>
	internal static unsafe int AllocateTreeNodeDiy(RecordBlock232* a, StreamState* rElement, void** ppAllocatedZone)
	{
		return Module1.AllocateTreeElement((CAATreeBase*)a, (void*)rElement, ppAllocatedZone);
	}

	/// <summary>
	/// Reinterprets the tree node as the StreamState it stores.
	/// </summary>
	internal static unsafe StreamState* CastDjoNode(TreeNodeDnu* a)
	{
		return (StreamState*)a;
	}

	internal static unsafe void ReleaseDnuNode(TreeNodeDnu* a)
	{
	}

	internal static unsafe TreeNodeDnu* PassThroughDnuNode(TreeNodeDnu* a)
	{
		return a;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagBc.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagI.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Treats the SHA-2 object as its OpenSSL-backed form. The algorithm passes through, and the
	/// digest routine's status is returned.
	/// </summary>
	internal static unsafe int ComputeSha2Digest(CSha2* a, CHash.EAlgorithm eAlgorithm)
	{
		return Module1.ComputeOpenSslDigest((CSha2OpenSsl*)a, eAlgorithm);
	}

	/// <summary>
	/// Fixes the algorithm to SHA-256 and forwards to the five-argument overload. The method, URI,
	/// entity body and output string all pass through unchanged.
	/// </summary>
	internal static unsafe int MxCalculateAuthIntA2(CString* rstrMethod, CString* rstrDigestUriValue, CBlob* pEntityBody, CString* rstrAuthIntA2)
	{
		return Module1.MxCalculateAuthIntA2(rstrMethod, rstrDigestUriValue, pEntityBody, CHash.EAlgorithm.EAlgSHA256, rstrAuthIntA2);
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagCk.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Returns true only for the nine listed marks. Letters and digits return false, so callers
	/// must test alphanumerics separately. For example, '~' gives true, while 'a' and '%' give
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUnreservedUriChar(sbyte c)
	{
		switch (c)
		{
		case (sbyte)'-':
		case (sbyte)'_':
		case (sbyte)'.':
		case (sbyte)'!':
		case (sbyte)'~':
		case (sbyte)'*':
		case (sbyte)'\'':
		case (sbyte)'(':
		case (sbyte)')':
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Covers ten separators that do not overlap the set above, so no character passes both tests.
	/// For example, ';' is true here but false in IsUnreservedUriChar, and '-' is the reverse.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsReservedUriChar(sbyte c)
	{
		switch (c)
		{
		case (sbyte)';':
		case (sbyte)'/':
		case (sbyte)'?':
		case (sbyte)':':
		case (sbyte)'@':
		case (sbyte)'&':
		case (sbyte)'=':
		case (sbyte)'+':
		case (sbyte)'$':
		case (sbyte)',':
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Returns EOther for every input; the object is not read.
	/// </summary>
	internal static unsafe IUri.EUriType GetAbsoluteUriType(CAbsoluteUri* a)
	{
		return IUri.EUriType.EOther;
	}

	/// <summary>
	/// Compares the character at pcPos with s_terminatorChar. On the terminator the result is 0,
	/// and any other character gives 99328, so pcPos must point at readable memory.
	/// </summary>
	internal static unsafe int MxStringHelperUpdateReturn(sbyte* pcPos)
	{
		int result;
		if (*pcPos != Module1.s_terminatorChar)
		{
			result = 99328;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagAm.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagGl.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Only the two listed character sets allow linear white space. Every other set, including
	/// values outside the enum, gets EDontAllow.
	/// </summary>
	internal static CStringHelper.EAllowLws GetAllowLwsForCharSet(CToken.ECharSet eCharSet)
	{
		CStringHelper.EAllowLws result;
		if (eCharSet != CToken.ECharSet.E_0_93_95_127 && eCharSet != CToken.ECharSet.E_0_9_11_12_14_127)
		{
			result = CStringHelper.EAllowLws.EDontAllow;
		}
		else
		{
			result = CStringHelper.EAllowLws.EAllow;
		}
		return result;
	}

	/// <summary>
	/// XOR with true negates the equality result, so equal parameters give false and unequal ones
	/// give true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGenericParamDifferent(CGenericParam* a, CGenericParam* rSrc)
	{
		return Module1.AreGenericParamsEqual(a, rSrc) ^ true;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagFq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Forwards the index to GetGenericParamAtCore and returns its result.
	/// </summary>
	internal static unsafe CGenericParam* GetGenericParamAt(CGenParamList* a, uint uIndex)
	{
		return Module1.GetGenericParamAtCore(a, uIndex);
	}

	/// <summary>
	/// Grows this generic-parameter vector through the shared CVectorBase routine and returns its
	/// status.
	/// </summary>
	internal static unsafe int ReserveCapacity(OpaqueRecord10* a, uint uUpToCapacity)
	{
		return Module1.ReserveVectorCapacity((CVectorBase*)a, uUpToCapacity);
	}

	internal static unsafe void RemoveAtIndex(OpaqueRecord10* a, uint uIndex)
	{
		Module1.RemoveVectorElement((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void DestroyHook(OpaqueRecord10* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(OpaqueRecord10* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyElement(OpaqueRecord10* a, void* pvoid)
	{
	}

	internal static unsafe DosRef** IdentityDosRef(DosRef** rParam)
	{
		return rParam;
	}

	internal static unsafe int InsertRange(OpaqueRecord10* a, uint uIndex, uint uCount, CGenericParam** rElement)
	{
		return Module1.RemoveVectorRange((CVectorBase*)a, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, PlacementTagLg.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Uses the same XOR negation on the header-list comparison.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsHeaderListDifferent(CHeaderList* a, CHeaderList* rSrc)
	{
		return Module1.AreHeaderListsEqual(a, rSrc) ^ true;
	}

	/// <summary>
	/// eType, pres and uMaxToParse pass through unchanged to FindHeaderByTypeCore.
	/// </summary>
	internal static unsafe CSipHeader* FindHeaderByType2(CHeaderList* a, ESipHeaderType eType, int* pres, uint uMaxToParse)
	{
		return Module1.FindHeaderByTypeCore(a, eType, pres, uMaxToParse);
	}

	/// <summary>
	/// This variant calls FindHeaderCore instead of FindHeaderByTypeCore, with the same arguments.
	/// </summary>
	internal static unsafe CSipHeader* FindHeaderByTypeAlt(CHeaderList* a, ESipHeaderType eType, int* pres, uint uMaxToParse)
	{
		return Module1.FindHeaderCore(a, eType, pres, uMaxToParse);
	}

	/// <summary>
	/// The name lookup goes to the CString overload of FindHeaderByType, while FindHeaderByNameAlt
	/// uses the name overload of FindHeaderCore.
	/// </summary>
	internal static unsafe CSipHeader* FindHeaderByName(CHeaderList* a, CString* rstrName, int* pres, uint uMaxToParse)
	{
		return Module1.FindHeaderByType(a, rstrName, pres, uMaxToParse);
	}

	internal static unsafe CSipHeader* FindHeaderByNameAlt(CHeaderList* a, CString* rstrName, int* pres, uint uMaxToParse)
	{
		return Module1.FindHeaderCore(a, rstrName, pres, uMaxToParse);
	}

	/// <summary>
	/// Uses the same capacity routine as the other typed vectors, returning the status from
	/// ReserveVectorCapacity.
	/// </summary>
	internal static unsafe int ReserveCapacity(OpaqueRecord15* a, uint uUpToCapacity)
	{
		return Module1.ReserveVectorCapacity((CVectorBase*)a, uUpToCapacity);
	}

	/// <summary>
	/// This hook does nothing, so removed elements of this vector are not released here.
	/// </summary>
	internal static unsafe void DestroyHook(OpaqueRecord15* a, void* pvoid)
	{
	}
}
