/*
 * Thin static adapters connect native container, string, JSON, semaphore and handle records to
 * managed code, and add entry points for the softphone bridge, logging and a device plugin. Most
 * members view a record pointer as its base type and forward to a shared helper, or read and write
 * a record's first 8 bytes as a pointer or a GCHandle value. Managed objects such as message
 * callbacks and binary readers are reached from native memory through GCHandles kept in those 8
 * bytes. A handle must be allocated before its target is read or set, and freed exactly once.
 * Strings handed out here come from the C runtime malloc and go back through free_string, while
 * many hooks are empty or return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Size and tag are ignored and the caller's storage address comes back unchanged, so
    /// construction happens in memory the caller already owns; the other PlacementNew overloads
    /// differ only in the tag type that selects them.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsAlpha.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Every property id, known or not, is reported as ePropertyType_Unknown.
    /// </summary>
    internal static PIAL.EPropertyType GetPropertyType(PIAL.ePropertyId propertyId)
    {
        return PIAL.EPropertyType.ePropertyType_Unknown;
    }

    internal static unsafe void ReleaseString(CString* str)
    {
        // Frees the string's contents through FreeCString; the CString pointer passed in is not
        // cleared.
        FreeCString(str);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsBravo.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsCharlie.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void ConstructListElement(RecordBlock34* list, void* element)
    {
    }

    /// <summary>
    /// Copies exactly 8 bytes, so each element is handled as one pointer-sized value; whatever it
    /// points to is not duplicated, and the empty construct and destroy hooks around it take no
    /// ownership.
    /// </summary>
    internal static unsafe void CopyListElement(RecordBlock34* list, void* destination, void* source)
    {
        *(long*)destination = *(long*)source;
    }

    internal static unsafe void DestroyListElement(RecordBlock34* list, void* element)
    {
    }

    internal static unsafe void RemoveFirstListElement(RecordBlock34* list)
    {
        // Removes one element at index 0 by handing the list to the CListBase helper as its base.
        RemoveListItem((CListBase*)list, 0u, 1u);
    }

    internal static unsafe uint GetListCapacity(RecordBlock34* list)
    {
        // Reports 0 whatever the list holds.
        return 0u;
    }

    internal static unsafe int CopyListElementsTo(RecordBlock34* list, uint index, uint count, JSONNode** elements)
    {
        // Index and count go unchanged to RemoveListRange, whose int result is returned; elements
        // receives whatever that helper writes.
        return RemoveListRange((CListBase*)list, index, count, elements);
    }

    internal static unsafe void RemoveListElementAt(RecordBlock34* list, uint index)
    {
        RemoveListItem((CListBase*)list, index, 1u);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsDelta.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static bool IsUnsupported()
    {
        return false;
    }

    internal static unsafe void* RunAsyncQueueThread(void* arg)
    {
        // Thread entry point: arg must be the AsyncMesQueue to run, and a null arg ends the thread
        // at once; the result is null in both cases.
        if (arg != null)
        {
            RunAsyncMesQueue((PIAL.AsyncMesQueue*)arg);
        }
        return null;
    }

    /// <summary>
    /// Ignores all arguments, so queue events passed here have no effect.
    /// </summary>
    internal static unsafe void OnMessageQueueEvent(PIAL.MesMessageQueue* queue, PIAL.EQueueError queueError, int messageId, PIAL.EDataType dataType, void* messageData, void* messageKeys)
    {
    }

    internal static unsafe int GetChildCount(internalJSONNode* node)
    {
        return (int)CountInternalChildren(node);
    }

    internal static unsafe JSONNode.const_iterator* IncrementConstIterator(JSONNode.const_iterator* iterator)
    {
        *(long*)iterator += 8;
        return iterator;
    }

    internal static unsafe uint GetNodeSize(JSONNode* node)
    {
        // A JSONNode's first 8 bytes hold its internalJSONNode pointer, which is read and passed
        // to InternalNodeSize.
        return InternalNodeSize(*(internalJSONNode**)node);
    }

    internal static unsafe int GetNodeChildCount(JSONNode* node)
    {
        // Same dereference as GetNodeSize; the helper's child count is narrowed to int.
        return (int)CountInternalChildren(*(internalJSONNode**)node);
    }

    internal static void InitializePlatform()
    {
        // Core setup runs before services, and the timer base is reset only when platformTimerFlag
        // is nonzero once both steps are done.
        PreparePlatformCore();
        PreparePlatformServices();
        if (platformTimerFlag != 0u)
        {
            ResetTimerBase();
        }
    }

    internal static unsafe CMarshaler* MarshalConfigPointer(CMarshaler* marshaler, ISipCoreConfig** pointer)
    {
        // Marshals the 8 bytes of the pointer value itself, so the receiver gets the address
        // rather than a copy of the config.
        MarshalBytes(marshaler, pointer, 8u);
        return marshaler;
    }

    internal static unsafe uint GetDefaultSize(RecordBlock60* block)
    {
        // Returns 0 for any block.
        return 0u;
    }

    internal static unsafe void DisposeItem(RecordBlock35* list, void* item)
    {
    }

    internal static unsafe void ConstructItem(RecordBlock35* list, void* item)
    {
    }

    internal static unsafe void ConstructSlot(NativeRecord57* vector, void* slot)
    {
    }

    /// <summary>
    /// Vector slots hold one 8-byte value each; copying duplicates that value and the construct and
    /// destroy hooks do nothing.
    /// </summary>
    internal static unsafe void CopySlot(NativeRecord57* vector, void* destination, void* source)
    {
        *(long*)destination = *(long*)source;
    }

    internal static unsafe void DestroySlot(NativeRecord57* vector, void* slot)
    {
    }

    [SecuritySafeCritical]
    internal static unsafe PortableSoftphonePackage.IPspMsgCallback GetMsgCallback(PoolHandleBlock* handle)
    {
        // The block's first 8 bytes hold a GCHandle stored as a long; a null target returns null,
        // another type throws InvalidCastException, and a block zeroed by FreeMsgCallbackHandle
        // makes FromIntPtr throw InvalidOperationException.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        return (PortableSoftphonePackage.IPspMsgCallback)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe PortableSoftphonePackage.IPspMsgCallback GetMsgCallbackTarget(PoolHandleBlock* handle)
    {
        // Identical lookup to GetMsgCallback.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        return (PortableSoftphonePackage.IPspMsgCallback)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe PoolHandleBlock* SetMsgCallbackTarget(PoolHandleBlock* handle, PortableSoftphonePackage.IPspMsgCallback callback)
    {
        // Retargets the existing GCHandle in place, so the stored 8-byte value stays the same;
        // AllocCallbackHandle must have filled the block first.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        gcHandle.Target = callback;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeMsgCallbackHandle(PoolHandleBlock* handle)
    {
        // The handle is freed and the stored value then zeroed, so the block no longer refers to
        // the released entry and any later lookup fails in FromIntPtr.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe PoolHandleBlock* AllocCallbackHandle(PoolHandleBlock* handle)
    {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    internal static unsafe PointerSlotHandle** ReturnPointerSlot(PointerSlotHandle** slot)
    {
        // Returns the slot unchanged.
        return slot;
    }

    internal static unsafe OpaqueNativeBlock36** ReturnSipHandlerPointer(OpaqueNativeBlock36** slot)
    {
        return slot;
    }

    internal static unsafe uint GetZeroSize(RecordBlock162* block)
    {
        // Returns 0 for any block.
        return 0u;
    }

    internal static unsafe void RemoveFirstItem(RecordBlock35* list)
    {
        RemoveListItem((CListBase*)list, 0u, 1u);
    }

    internal static unsafe int CopySipHandlersTo(NativeRecord57* vector, uint index, uint count, PIAL.IMgrSipPacketHandler** elements)
    {
        // The range is forwarded to RemoveVectorRange on the vector viewed as CVectorBase, and its
        // result is returned.
        return RemoveVectorRange((CVectorBase*)vector, index, count, elements);
    }

    internal static unsafe int* AsIntPointer(IntSlot* slot)
    {
        // The slot's own storage is read as an int, so its first 4 bytes are the value.
        return (int*)slot;
    }

    internal static unsafe void ReleaseIntSlot(IntSlot* slot)
    {
    }

    internal static unsafe IntSlot* ReturnIntSlot(IntSlot* slot)
    {
        return slot;
    }

    internal static unsafe sbyte* FindByte(sbyte* first, sbyte* last, sbyte value)
    {
        // The byte is cast to unsigned before the call; like std::find, __std_find_trivial_1
        // yields the first matching address in [first, last), or last when none matches.
        return (sbyte*)__std_find_trivial_1(first, last, (byte)value);
    }

    internal static unsafe sbyte* SearchBytes(sbyte* first1, sbyte* last1, sbyte* first2, ulong count2)
    {
        // Looks for the count2 bytes at first2 inside [first1, last1) through __std_search_1 and
        // returns the address it reports.
        return (sbyte*)__std_search_1(first1, last1, first2, count2);
    }

    internal static unsafe uint GetZeroCount(RecordBlock35* list)
    {
        return 0u;
    }

    internal static unsafe int CopyMessagesTo(RecordBlock35* list, uint index, uint count, PIAL.AsyncMesQueue.SMesMessage* elements)
    {
        // Same pattern as the other Copy...To helpers: RemoveListRange receives the message array
        // as destination.
        return RemoveListRange((CListBase*)list, index, count, elements);
    }

    internal static unsafe void RemoveMessageAt(RecordBlock35* list, uint index)
    {
        RemoveListItem((CListBase*)list, index, 1u);
    }

    internal static unsafe int* CastIntSlot(IntSlot* slot)
    {
        return (int*)slot;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsEcho.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe int GetPresenceError(PIAL.PresenceManager* manager, CSipPacket* packet)
    {
        // Returns the same negative constant for every manager and packet; the packet is never
        // read.
        return -2147483646;
    }

    internal static unsafe void OnPresenceOperationResult(PIAL.PresenceManager* manager, bool waitingCompletion, uint messageId, CMarshaler* parameter)
    {
    }

    /// <summary>
    /// Presence event hook that ignores every argument.
    /// </summary>
    internal static unsafe void OnPresenceManagerEvent(PIAL.PresenceManager* manager, bool waitingCompletion, uint fromManager, PIAL.EPialMessage what, int arg1, int arg2, PIAL.ManagedObject* opaque)
    {
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsFoxtrot.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void OnRegistrationConfigChanged(PIAL.RegistrationManager* manager, PIAL.eConfigId configurationSlot, PIAL.Connection* connection)
    {
    }

    internal static unsafe void RemoveConfigValueAt(NativeRecordE* values, uint index)
    {
        // Removes one value at index through RemoveVectorElement.
        RemoveVectorElement((CVectorBase*)values, index, 1u);
    }

    internal static unsafe CMessageSummary.SSummaryLine* GetSummaryLineAt(OpaqueRecord04* list, uint index)
    {
        // The CVListBase helper returns the element pointer at index, which is reinterpreted as a
        // summary line; the list must hold SSummaryLine entries.
        return (CMessageSummary.SSummaryLine*)GetVListItem((CVListBase*)list, index);
    }

    internal static unsafe void RemoveRegistrationAt(NativeRecord59* registrations, uint index)
    {
        RemoveVectorElement((CVectorBase*)registrations, index, 1u);
    }

    internal static unsafe void ConstructRegistrationSlot(NativeRecord59* registrations, void* slot)
    {
    }

    internal static unsafe void CopyRegistrationSlot(NativeRecord59* registrations, void* destination, void* source)
    {
        *(long*)destination = *(long*)source;
    }

    internal static unsafe void DestroyRegistrationSlot(NativeRecord59* registrations, void* slot)
    {
    }

    internal static unsafe OpaqueNativeBlock53** ReturnRegistrationPointer(OpaqueNativeBlock53** slot)
    {
        return slot;
    }

    internal static unsafe int CopyRegistrationsTo(NativeRecord59* registrations, uint index, uint count, PIAL.IRegistration** elements)
    {
        return RemoveVectorRange((CVectorBase*)registrations, index, count, elements);
    }

    internal static unsafe void InsertTreeNode(RecordBlock132* tree, StampPair* element)
    {
        // The tree is viewed as its CAATreeBase and the element inserted there; the At variants
        // below do the same thing.
        InsertTreeElement((CAATreeBase*)tree, element);
    }

    internal static unsafe void InsertTreeEntry(RecordBlock12* tree, LinkCell* element)
    {
        InsertTreeElement((CAATreeBase*)tree, element);
    }

    internal static unsafe void InsertTreeNodeAt(RecordBlock132* tree, StampPair* element)
    {
        InsertTreeElement((CAATreeBase*)tree, element);
    }

    internal static unsafe int InsertTreeNodeWithZone(RecordBlock132* tree, StampPair* element, void** allocatedZone)
    {
        // Same insertion, but the helper also receives allocatedZone and its int result is passed
        // back.
        return InsertTreeElementWithZone((CAATreeBase*)tree, element, allocatedZone);
    }

    internal static unsafe void InsertTreeEntryAt(RecordBlock12* tree, LinkCell* element)
    {
        InsertTreeElement((CAATreeBase*)tree, element);
    }

    internal static unsafe int InsertTreeEntryWithZone(RecordBlock12* tree, LinkCell* element, void** allocatedZone)
    {
        return InsertTreeElementWithZone((CAATreeBase*)tree, element, allocatedZone);
    }

    internal static unsafe StampPair* AsTreeNodePointer(TreeNodeSlot* slot)
    {
        // The slot's storage is itself the StampPair element, so the element lives inline in the
        // slot.
        return (StampPair*)slot;
    }

    internal static unsafe LinkCell* AsTreeEntryPointer(TreeEntrySlot* slot)
    {
        return (LinkCell*)slot;
    }

    /// <summary>
    /// Empty destroy hook: nothing in the slot is released.
    /// </summary>
    internal static unsafe void DestroyTreeEntry(TreeEntrySlot* slot)
    {
    }

    internal static unsafe TreeEntrySlot* ReturnTreeEntryPointer(TreeEntrySlot* slot)
    {
        return slot;
    }

    internal static unsafe void DestroyTreeNode(TreeNodeSlot* slot)
    {
    }

    internal static unsafe TreeNodeSlot* ReturnTreeNodePointer(TreeNodeSlot* slot)
    {
        return slot;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsGolf.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void OnSipCallConnected(PIAL.SipCall* call, PIAL.Connection* connection)
    {
    }

    internal static unsafe double* SelectSmallerDouble(double* left, double* right)
    {
        // Returns right only when it is strictly smaller, so ties and any NaN operand return left;
        // 2.0 against 1.5 gives right, 2.0 against 2.0 gives left.
        return *right < *left ? right : left;
    }

    internal static unsafe OpaqueNativeBlock56** ReturnEzsPointer(OpaqueNativeBlock56** slot)
    {
        return slot;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsHotel.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// This and the MWI and connection hooks below ignore their arguments and do nothing.
    /// </summary>
    internal static unsafe void OnSipRegistrationConfigured(PIAL.SipRegistration* registration, PIAL.Config* config, NativeRecordE* configurationValueIds)
    {
    }

    internal static unsafe void OnMwiStateChanged(PIAL.SipRegistration* registration, UaMwi* mwi)
    {
    }

    internal static unsafe void OnMwiUpdated(PIAL.SipRegistration* registration, UaMwi* mwi)
    {
    }

    internal static unsafe void OnMwiReceived(PIAL.SipRegistration* registration, UaMwi* mwi)
    {
    }

    internal static unsafe void OnSipRegistrationConnected(PIAL.SipRegistration* registration, PIAL.Connection* connection)
    {
    }

    internal static unsafe void RemoveRegistrationListenerAt(NativeRecord60* listeners, uint index)
    {
        // Removes one listener at index through the CVectorBase helper.
        RemoveVectorElement((CVectorBase*)listeners, index, 1u);
    }

    internal static unsafe void ConstructListenerSlot(NativeRecord60* listeners, void* slot)
    {
    }

    /// <summary>
    /// Each listener slot is one 8-byte pointer; copying duplicates only the pointer, so listener
    /// objects are shared, not cloned.
    /// </summary>
    internal static unsafe void CopyListenerSlot(NativeRecord60* listeners, void* destination, void* source)
    {
        *(long*)destination = *(long*)source;
    }

    internal static unsafe void DestroyListenerSlot(NativeRecord60* listeners, void* slot)
    {
    }

    internal static unsafe void RemoveMwiListenerAt(NativeRecord58* listeners, uint index)
    {
        RemoveVectorElement((CVectorBase*)listeners, index, 1u);
    }

    internal static unsafe void ConstructMwiListenerSlot(NativeRecord58* listeners, void* slot)
    {
    }

    internal static unsafe void CopyMwiListenerSlot(NativeRecord58* listeners, void* destination, void* source)
    {
        *(long*)destination = *(long*)source;
    }

    internal static unsafe void DestroyMwiListenerSlot(NativeRecord58* listeners, void* slot)
    {
    }

    internal static unsafe void RemoveHotdeskListenerAt(NativeRecord55* listeners, uint index)
    {
        RemoveVectorElement((CVectorBase*)listeners, index, 1u);
    }

    internal static unsafe void ConstructHotdeskListenerSlot(NativeRecord55* listeners, void* slot)
    {
    }

    internal static unsafe void CopyHotdeskListenerSlot(NativeRecord55* listeners, void* destination, void* source)
    {
        *(long*)destination = *(long*)source;
    }

    internal static unsafe void DestroyHotdeskListenerSlot(NativeRecord55* listeners, void* slot)
    {
    }

    internal static unsafe int CopyRegistrationListenersTo(NativeRecord60* listeners, uint index, uint count, PIAL.IRegistrationEventListener** elements)
    {
        // Forwards the range to RemoveVectorRange, like the MWI and hotdesk versions below.
        return RemoveVectorRange((CVectorBase*)listeners, index, count, elements);
    }

    internal static unsafe int CopyMwiListenersTo(NativeRecord58* listeners, uint index, uint count, PIAL.IMwiEventListener** elements)
    {
        return RemoveVectorRange((CVectorBase*)listeners, index, count, elements);
    }

    internal static unsafe int CopyHotdeskListenersTo(NativeRecord55* listeners, uint index, uint count, PIAL.IHotdeskEventListener** elements)
    {
        return RemoveVectorRange((CVectorBase*)listeners, index, count, elements);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsIndia.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe JSONNode.iterator* IncrementIterator(JSONNode.iterator* iterator)
    {
        *(long*)iterator += 8;
        return iterator;
    }

    internal static unsafe bool IteratorNotEquals(JSONNode.iterator* iterator, JSONNode.iterator* other)
    {
        // Iterators differ only when their stored addresses differ; what they point to is not
        // compared.
        return *(long*)iterator != *(long*)other;
    }

    internal static unsafe JSONNode* ResetJsonNodeFrom(JSONNode* node, StdStringHandle* value)
    {
        // DetachJsonNode runs before the internal pointer is read, so the string is written into
        // whichever internalJSONNode the node holds after detaching.
        DetachJsonNode(node);
        SetInternalNodeString(*(internalJSONNode**)node, value);
        return node;
    }

    internal static unsafe void InitializeBlob(BlobList* list, void* element)
    {
        // Constructs the CBlob in place with a null argument; the list parameter is unused.
        ConstructBlob((CBlob*)element, null);
    }

    internal static unsafe void CopyBlob(BlobList* list, void* destination, void* source)
    {
        // Copy-constructs the destination blob from the source one.
        CopyConstructBlob((CBlob*)destination, (CBlob*)source);
    }

    internal static unsafe int CopyBlobsTo(BlobList* list, uint index, uint count, CBlob* elements)
    {
        return RemoveListRange((CListBase*)list, index, count, elements);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsTango.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe PIAL.ERequestType GetUacstaRequestType(PIAL.UacstaNotifyRequest* request)
    {
        // Every request is reported as a notify request; the request is not read.
        return PIAL.ERequestType.eRequestType_Notify;
    }

    internal static unsafe sbyte* GetStringBuffer(StdStringHandle* str)
    {
        return GetStringData((StdStringBase*)str);
    }

    internal static unsafe StdStringHandle* AppendCharToString(StdStringHandle* str, sbyte ch)
    {
        // Appends one char through PushBackChar and returns the same string for chaining.
        PushBackChar(str, ch);
        return str;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsKilo.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void OnUploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
    {
        string result = null;
        // Error is checked first because reading Result on a failed operation throws; a failure
        // reaches OnWebRequestCompleted as a null result.
        if (e.Error == null)
        {
            result = e.Result;
        }
        // Any user state that is not a Dictionary<string, string> becomes null here.
        Dictionary<string, string> userState = e.UserState as Dictionary<string, string>;
        OnWebRequestCompleted(sender, result, userState);
    }

    internal static void OnDownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
    {
        // Same handling as the upload case, so both completions feed OnWebRequestCompleted with
        // sender, result or null, and state.
        string result = null;
        if (e.Error == null)
        {
            result = e.Result;
        }
        Dictionary<string, string> userState = e.UserState as Dictionary<string, string>;
        OnWebRequestCompleted(sender, result, userState);
    }

    internal static unsafe sbyte* DetachBuffer(BufferHandle* buffer)
    {
        // Ownership passes to the caller: the pointer is read first, then the handle's stored
        // value is zeroed so it no longer refers to the buffer.
        sbyte* data = *(sbyte**)buffer;
        *(long*)buffer = 0L;
        return data;
    }

    internal static unsafe sbyte* GetBuffer(BufferHandle* buffer)
    {
        // Returns the stored pointer without changing who owns it.
        return *(sbyte**)buffer;
    }

    internal static unsafe void FreeBuffer(BufferHandle* buffer)
    {
        // Releases the stored pointer through FreeMemory; the handle's value is left as is.
        FreeMemory(*(void**)buffer);
    }

    internal static unsafe BufferHandle* AllocateBuffer(BufferHandle* buffer, ulong size)
    {
        *(void**)buffer = AllocateMemory(size);
        return buffer;
    }

    internal static unsafe char* GetWideCharBuffer(WideStringHandle* str)
    {
        // Returns the wide string's character data through WideStringBase.
        return GetWideStringData((WideStringBase*)str);
    }

    internal static unsafe StringRefHandle* ReturnStringRef(StringRefHandle* str)
    {
        return str;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsLima.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void ResetAudioState()
    {
    }

    internal static PIAL.EAudioPaths GetAudioPath()
    {
        // Returns the cached static audioPath value.
        return audioPath;
    }

    internal static PIAL.EVideoInputs GetVideoInput()
    {
        return videoInput;
    }

    internal static bool IsDtmfSupported(uint dtmf)
    {
        // Returns false for every dtmf value.
        return false;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsMike.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe bool IsReaderNull(ReaderHandleWrapper* reader)
    {
        // The wrapper's first 8 bytes are read as a GCHandle block; true when that handle's target
        // is null.
        return GetReaderFromHandle((WorkItemBlock*)reader) == null;
    }

    internal static unsafe BinaryReader GetBinaryReader(ReaderHandleWrapper* reader)
    {
        return GetReaderFromHandle((WorkItemBlock*)reader);
    }

    internal static unsafe ReaderHandleWrapper* AssignBinaryReader(ReaderHandleWrapper* reader, BinaryReader right)
    {
        // Goes through ReplaceBinaryReader, so a different previous reader is disposed.
        ReplaceBinaryReader(reader, right);
        return reader;
    }

    internal static unsafe ReaderHandleWrapper* AllocReaderHandle(ReaderHandleWrapper* reader, BinaryReader target)
    {
        *(long*)reader = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
        return reader;
    }

    [SecuritySafeCritical]
    internal static unsafe BinaryReader GetReaderFromHandle(WorkItemBlock* handle)
    {
        // A block zeroed by FreeReaderHandle makes FromIntPtr throw, and a target that is not a
        // BinaryReader throws InvalidCastException.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        return (BinaryReader)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeReaderHandle(WorkItemBlock* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        // Only the handle is freed; the BinaryReader it targeted is not disposed here. The stored
        // value is then zeroed.
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    internal static unsafe WorkItemBlock* AllocReaderHandleAt(WorkItemBlock* handle, BinaryReader target)
    {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
        return handle;
    }

    internal static unsafe bool HasBinaryReader(ReaderHandleWrapper* reader)
    {
        return GetReaderFromHandle((WorkItemBlock*)reader) != null;
    }

    internal static unsafe ReaderHandleWrapper* SetBinaryReader(ReaderHandleWrapper* reader, BinaryReader right)
    {
        ReplaceBinaryReader(reader, right);
        return reader;
    }

    internal static unsafe void ReplaceBinaryReader(ReaderHandleWrapper* reader, BinaryReader newReader)
    {
        // If newReader is the instance already held, nothing happens, so reassigning the current
        // reader keeps it open. Otherwise the current reader, if any, is disposed before
        // retargeting: swapping A for B disposes A, and setting null disposes the current reader
        // and leaves the handle allocated but empty.
        if (!ReferenceEquals(GetReaderFromHandle((WorkItemBlock*)reader), newReader))
        {
            BinaryReader current = GetReaderFromHandle((WorkItemBlock*)reader);
            if (current != null)
            {
                ((IDisposable)current).Dispose();
            }
            // Retargets the same handle, so the stored 8-byte value does not change.
            SetReaderHandleTarget((WorkItemBlock*)reader, newReader);
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe WorkItemBlock* SetReaderHandleTarget(WorkItemBlock* handle, BinaryReader target)
    {
        // Retargets the existing handle without disposing the previous target.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        gcHandle.Target = target;
        return handle;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsNovember.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsOscar.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static void SetHelperDelegate(PortableSoftphonePackage.IExternalHelper helperDelegate)
    {
        // Stores the helper in a static field, replacing any earlier one; RemoveHelperDelegate
        // sets it back to null.
        PortableSoftphonePackage.ExternalHelperProvider.externalHelper = helperDelegate;
    }

    internal static void RemoveHelperDelegate()
    {
        PortableSoftphonePackage.ExternalHelperProvider.externalHelper = null;
    }

    internal static unsafe void GetXAppAspectRatio(CString* aspectRatio)
    {
    }

    internal static unsafe byte* ExternalGetRandomCryptographicSeed(int length)
    {
        // Returns null for every length, so no seed bytes are produced.
        return null;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsJuliet.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void RegisterExitHandler()
    {
        // OnProcessExit is registered through _atexit_m to run when the process exits; its body is
        // empty.
        _atexit_m(&OnProcessExit);
    }

    internal static void OnProcessExit()
    {
    }

    /// <summary>
    /// Discards every trace.
    /// </summary>
    internal static unsafe void LogToConsole(EMxTraceLevel level, uint traceUniqueId, sbyte* trace, int messageSize)
    {
    }

    internal static unsafe void LogToCallback(EMxTraceLevel level, uint traceUniqueId, sbyte* trace, int messageSize)
    {
        // Level, id, raw trace bytes and size go unchanged to LogHandler.WriteTrace.
        PortableSoftphoneComponent.LogHandler.WriteTrace(level, traceUniqueId, trace, messageSize);
    }

    internal static unsafe char* GetCharBuffer(WideStringHandle* str)
    {
        return GetWideStringData((WideStringBase*)str);
    }

    internal static unsafe FchPointerSlot** ReturnFchPointer(FchPointerSlot** slot)
    {
        return slot;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsSierra.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe PIAL.MesMessageQueue* GetMesMessageQueue()
    {
        // Returns the static messageQueue pointer.
        return messageQueue;
    }

    internal static unsafe PSPWrapperHelper* ReturnPspWrapperHelper(PSPWrapperHelper* helper, PSPWrapperHelper* other)
    {
        // Returns the first argument; other is ignored, as in the similar helpers below.
        return helper;
    }

    internal static unsafe PSPWrapperHelper* ReturnPspWrapperSelf(PSPWrapperHelper* helper, PSPWrapperHelper* other)
    {
        return helper;
    }

    internal static unsafe sbyte* OffsetStringPointer(StringPosHandle* str, ulong position)
    {
        // Adds position as a byte offset to the stored character pointer, so position 3 points at
        // the fourth byte; the string's length is not checked.
        return *(sbyte**)str + position;
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsRomeo.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe RustWrapperHelper* ReturnRustWrapperHelper(RustWrapperHelper* helper, RustWrapperHelper* other)
    {
        return helper;
    }

    internal static unsafe RustWrapperHelper* ReturnRustWrapperSelf(RustWrapperHelper* helper, RustWrapperHelper* other)
    {
        return helper;
    }

    internal static bool startPortableSoftphoneExtern()
    {
        // Passes the bridge singleton's Initialize result straight through; the stop entry point
        // does the same with Shutdown.
        return PspRustBridge.Instance.Initialize();
    }

    internal static bool stopPortableSoftphoneExtern()
    {
        return PspRustBridge.Instance.Shutdown();
    }

    internal static unsafe int sendMessageExtern(sbyte* msg)
    {
        // msg goes unchanged to SendMessageToPipe and its int result is returned.
        return PspRustBridge.Instance.SendMessageToPipe(msg);
    }

    internal static void logHandlerInitializeExtern()
    {
        PortableSoftphoneComponent.LogHandler.Instance.Initialize();
    }

    internal static bool setTraceActivationLevelExtern(int traceActivationLevel)
    {
        // The int is cast straight to the enum; C# accepts any int here, so out-of-range values
        // reach SetTraceActivationLevel unchanged.
        return PortableSoftphoneComponent.LogHandler.Instance.SetTraceActivationLevel((PortableSoftphoneComponent.LogHandler.ETraceActivationLevels)traceActivationLevel);
    }

    internal static void setTraceLevelExtern(int traceLevel)
    {
        PortableSoftphoneComponent.LogHandler.Instance.SetTraceLevel((PortableSoftphoneComponent.LogHandler.ETraceLevels)traceLevel);
    }

    internal static void initialize_mdm(int processId)
    {
        Elderix.WindowsIntegration.MDMPlugin.Initialize(processId);
        // After initialising with the process id, the device list is polled every 10 ms up to 300
        // times, about 3 seconds plus call time. The method returns the same way whether devices
        // appeared or the attempts ran out.
        int attempt = 0;
        do
        {
            string devices = Elderix.WindowsIntegration.MDMPlugin.GetAvailableDevices();
            if (devices != null && devices.Length > 0)
            {
                break;
            }
            Thread.Sleep(10);
            attempt++;
        } while (attempt < 300);
    }

    internal static unsafe sbyte* get_available_devices()
    {
        // The device string is copied into malloc memory that the caller owns and releases with
        // free_string; a null device string makes Encoding.GetBytes throw ArgumentNullException.
        return ToNativeString(Elderix.WindowsIntegration.MDMPlugin.GetAvailableDevices());
    }

    internal static unsafe void free_string(sbyte* ptr)
    {
        // Null is ignored; other pointers go to the msvcrt free that pairs with the malloc used by
        // ToNativeString.
        if (ptr != null)
        {
            free(ptr);
        }
    }

    /// <summary>
    /// A UTF-8 copy of the text on the C runtime's heap, so free_string releases it.
    /// </summary>
    internal static unsafe sbyte* ToNativeString(string text)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
        // One extra byte holds the terminating zero: "ab" encodes to 2 bytes, 3 are allocated, and
        // copy[2] is set to 0.
        sbyte* copy = (sbyte*)malloc((UIntPtr)(bytes.Length + 1));
        Marshal.Copy(bytes, 0, (IntPtr)copy, bytes.Length);
        copy[bytes.Length] = 0;
        return copy;
    }

    /// <summary>
    /// malloc and free are imported from the same msvcrt, so memory handed out by ToNativeString
    /// returns to the allocator that produced it.
    /// </summary>
    [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void* malloc(UIntPtr size);

    [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void free(void* ptr);

    internal static void shutdown_mdm()
    {
        // Forwards shutdown to the device plugin.
        Elderix.WindowsIntegration.MDMPlugin.Shutdown();
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsPapa.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
    {
        // All arguments go unchanged to FormatMessageW, the wide-character form, so lpBuffer
        // receives UTF-16 text.
        return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }

    internal static unsafe long GetTimeSeconds(long* time)
    {
        // _time64 returns the current time in seconds since the Unix epoch and also stores it into
        // *time when time is not null.
        return _time64(time);
    }

    internal static unsafe void* PlacementNew(ulong size, void* where, PlacementTagsQuebec.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe CCountingSemaphore* InitializeCountingSemaphore(CCountingSemaphore* semaphore, uint startCount, bool allowTimedWait)
    {
        // uint.MaxValue means start full: startCount 5 gives an initial count of 5, uint.MaxValue
        // gives maxSemaphoreCount; the maximum is maxSemaphoreCount in both cases.
        uint initialCount = startCount != uint.MaxValue ? startCount : maxSemaphoreCount;
        SemaphoreInitialize((CSemaphore*)semaphore, initialCount, maxSemaphoreCount, allowTimedWait);
        return semaphore;
    }

    internal static unsafe void CleanupSemaphore(CCountingSemaphore* semaphore)
    {
        SemaphoreCleanup((CSemaphore*)semaphore);
    }

    internal static unsafe bool TryAcquireSemaphore(CCountingSemaphore* semaphore)
    {
        // Non-blocking acquire that returns the result of SemaphoreTryWait.
        return SemaphoreTryWait((CSemaphore*)semaphore);
    }

    internal static unsafe void SignalSemaphore(CCountingSemaphore* semaphore, bool reschedule)
    {
        // Signals through SemaphoreSignal, passing reschedule unchanged.
        SemaphoreSignal((CSemaphore*)semaphore, reschedule);
    }

    /// <summary>
    /// Zeroes the proxy's first 8 bytes.
    /// </summary>
    internal static unsafe void ResetProxyPointer(std._Basic_container_proxy_ptr12* proxy)
    {
        *(long*)proxy = 0L;
    }

    internal static unsafe void ClearFelContainer(FelContainer* container)
    {
        // The container is viewed as a FetContainer and cleared through ClearFetContainer; the Fem
        // version does the same with the Fes helpers.
        ClearFetContainer((FetContainer*)container);
    }

    internal static unsafe void ClearFemContainer(FemContainer* container)
    {
        ClearFesContainer((FesContainer*)container);
    }

    internal static unsafe FenContainer* InitializeFenContainer(FenContainer* container)
    {
        ConstructFenBase((FenBase*)container);
        return container;
    }

    internal static unsafe void DestroyFenContainer(FenContainer* container)
    {
        DestroyFenBase((FenBase*)container);
    }

    internal static unsafe void* DeleteCountingSemaphore(CCountingSemaphore* semaphore, uint flags)
    {
        // Cleanup always runs; only when bit 0 of flags is set is the storage also released with
        // delete. The pointer is returned either way, so after a call with bit 0 set it no longer
        // refers to live memory.
        SemaphoreCleanup((CSemaphore*)semaphore);
        if ((flags & 1u) != 0u)
        {
            delete(semaphore, 24ul);
        }
        return semaphore;
    }

    internal static unsafe FenContainer* AssignFenContainer(FenContainer* container, FenContainer* other)
    {
        // Copies other into container through the FenBase helper and returns container.
        CopyFenBase((FenBase*)container, (FenBase*)other);
        return container;
    }

    internal static unsafe FelIterator* InsertFelElement(FelContainer* container, FelIterator* result, FelValue* value)
    {
        // InsertFetValue writes the inserted position into result, and the same result pointer is
        // returned.
        InsertFetValue((FetContainer*)container, result, value);
        return result;
    }

    internal static unsafe FemIterator* InsertFemElement(FemContainer* container, FemIterator* result, FemValue* value)
    {
        InsertFesValue((FesContainer*)container, result, value);
        return result;
    }

    internal static unsafe FedNode* GetFedHeadNode(FedIterator* iterator)
    {
        // The node lies 32 bytes past the iterator's stored address; a stored 0x2000 gives 0x2020.
        return (FedNode*)(*(long*)iterator + 32L);
    }

    internal static unsafe bool IsFevNotEqual(FevIterator* iterator, FevIterator* right)
    {
        // Compares only the stored addresses.
        return *(long*)iterator != *(long*)right;
    }

    internal static unsafe FedIterator* LowerBoundFes(FesContainer* container, FedIterator* result, int* key)
    {
        *(void**)result = FindFesLowerBound(container, key);
        // The lower-bound node found for key becomes the iterator's stored address.
        return result;
    }

    internal static unsafe FedIterator* CopyFesIterator(FesContainer* container, FedIterator* result)
    {
        *(long*)result = *(long*)container;
        return result;
    }

    internal static unsafe void ClearFesContainer(FesContainer* container)
    {
        // The container is passed both as the tree base and as the head from which erasing starts.
        EraseFesTree((FesBase*)container, (FesHead*)container);
    }

    internal static unsafe FeeNode* GetFeeHeadNode(FeeIterator* iterator)
    {
        // Same 32-byte offset as GetFedHeadNode.
        return (FeeNode*)(*(long*)iterator + 32L);
    }

    internal static unsafe bool IsFexNotEqual(FexIterator* iterator, FexIterator* right)
    {
        return *(long*)iterator != *(long*)right;
    }

    internal static unsafe FeeIterator* LowerBoundFet(FetContainer* container, FeeIterator* result, int* key)
    {
        *(void**)result = FindFetLowerBound(container, key);
        return result;
    }

    internal static unsafe FeeIterator* CopyFetIterator(FetContainer* container, FeeIterator* result)
    {
        *(long*)result = *(long*)container;
        return result;
    }

    internal static unsafe void ClearFetContainer(FetContainer* container)
    {
        EraseFetTree((FetBase*)container, (FetHead*)container);
    }

    internal static unsafe bool IsFecNotEqual(FecIterator* iterator, FecIterator* right)
    {
        return *(long*)iterator != *(long*)right;
    }

    internal static unsafe callback_t* GetFeyValuePointer(FeyIterator* iterator)
    {
        // The value lies 16 bytes past the iterator's stored address.
        return (callback_t*)(*(long*)iterator + 16L);
    }

    internal static unsafe void SetFezValue(FezHolder* holder, callback_t* value)
    {
        // AssignFezValue receives the holder, the pointer currently in its first 8 bytes, and
        // value as the new content.
        AssignFezValue(holder, *(void**)holder, value);
    }
}
