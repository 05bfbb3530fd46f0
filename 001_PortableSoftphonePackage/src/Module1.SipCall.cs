/*
 * Static helpers that native-style code calls on raw memory blocks: GCHandle slot management,
 * container and allocation helpers, marshaling writers, per-element vector callbacks, and
 * forwarding wrappers for SIP, SDP, time, random and socket calls. The GCHandle helpers keep a
 * managed callback or view object reachable from an unmanaged block by storing the handle as a
 * 64-bit integer in the block's first eight bytes. For one slot, Alloc must run before Write or
 * Read, and Free ends the slot's life. The allocation helpers check a count limit, then return
 * null, aligned storage or @new storage depending on the byte size. Most other members forward to
 * one helper with fixed arguments, return their argument unchanged, or copy a fixed number of raw
 * bytes.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using PortableSoftphonePackage;
using std;

internal partial class Module1
{
	/// <summary>
	/// Reads the first eight bytes of the block as a GCHandle and returns its target cast to
	/// IPspCallback. The slot must have been filled by AllocCallbackHandle and not yet freed:
	/// converting a zero IntPtr to GCHandle throws, so reading after FreeCallbackHandle fails. A
	/// handle whose target was never written yields null.
	/// </summary>
	[SecuritySafeCritical]
	unsafe internal static IPspCallback ReadCallbackHandle(ThreadContextBlock* pThis)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPspCallback)gCHandle.Target;
	}

	/// <summary>
	/// Same steps as ReadCallbackHandle. The object is found through the handle each time, so both
	/// methods return the current target.
	/// </summary>
	[SecuritySafeCritical]
	unsafe internal static IPspCallback ReadCallbackHandleCopy(ThreadContextBlock* pThis)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPspCallback)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle in place rather than allocating a new one, so the
	/// integer stored in the block stays the same. Returns the block pointer so calls can be
	/// chained.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	unsafe internal static ThreadContextBlock* WriteCallbackHandle(ThreadContextBlock* pThis, IPspCallback t)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return pThis;
	}

	/// <summary>
	/// Frees the handle, then zeroes the slot so later code can see it is empty. Calling this twice
	/// on one block fails on the second call, because the zero slot cannot be converted back to a
	/// GCHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static void FreeCallbackHandle(ThreadContextBlock* pThis)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)pThis = 0L;
	}

	/// <summary>
	/// Allocates a normal (non-pinned) handle with a null target and stores its integer value in
	/// the block's first eight bytes. The object stays reachable from unmanaged memory until
	/// FreeCallbackHandle runs. Any value already in the slot is overwritten without being freed,
	/// so call this once per block before any Free.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	unsafe internal static ThreadContextBlock* AllocCallbackHandle(ThreadContextBlock* pThis)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)pThis = intPtr.ToInt64();
		return pThis;
	}

	/// <summary>
	/// Same slot layout and rules as ReadCallbackHandle, but the stored target is an OpenGLView in
	/// a SocketHandleBlock. The slot must lie between AllocViewHandle and FreeViewHandle.
	/// </summary>
	[SecuritySafeCritical]
	unsafe internal static OpenGLView ReadViewHandle(SocketHandleBlock* pThis)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (OpenGLView)gCHandle.Target;
	}

	[SecuritySafeCritical]
	unsafe internal static OpenGLView ReadViewHandleCopy(SocketHandleBlock* pThis)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (OpenGLView)gCHandle.Target;
	}

	/// <summary>
	/// Changes only the target of the existing handle, so the stored integer is unchanged. Returns
	/// the block for chaining.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static SocketHandleBlock* WriteViewHandle(SocketHandleBlock* pThis, OpenGLView t)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return pThis;
	}

	/// <summary>
	/// Frees the view handle and writes zero into the slot. A second Free on the same block fails.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static void FreeViewHandle(SocketHandleBlock* pThis)
	{
		IntPtr intPtr = new IntPtr(*(long*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)pThis = 0L;
	}

	/// <summary>
	/// Creates a normal handle with no target and records it in the block. It must precede
	/// WriteViewHandle and ReadViewHandle on that block.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	unsafe internal static SocketHandleBlock* AllocViewHandle(SocketHandleBlock* pThis)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)pThis = intPtr.ToInt64();
		return pThis;
	}

	/// <summary>
	/// Passes the same address both as the range header and as the iterator, so the buffer's memory
	/// begins with both structures.
	/// </summary>
	unsafe internal static void ClearStreamBuffer(StreamBuffer* pThis)
	{
		ClearStreamRange((StreamBufferHeader*)pThis, (StreamIterator*)pThis);
	}

	unsafe internal static AvdHandle* PassThroughAvd(AvdHandle* pThis, NalArray* other)
	{
		return pThis;
	}

	/// <summary>
	/// A plain pointer reinterpretation: the container base, cursor and array share one starting
	/// address, so no adjustment is made.
	/// </summary>
	unsafe internal static NalCursor* ToNalCursor(NalContainerBase* pThis)
	{
		return (NalCursor*)pThis;
	}

	unsafe internal static NalArray* ToNalArray(NalContainerBase* pThis)
	{
		return (NalArray*)pThis;
	}

	unsafe internal static void SetNalUnit(NalContainerBase* pThis, NALUnitContainer* _Val)
	{
		EmplaceNalUnit(pThis, _Val);
	}

	/// <summary>
	/// Index 0 selects the first stored unit. Any bounds checking is left to GetNalUnitAt.
	/// </summary>
	unsafe internal static NALUnitContainer* GetFirstNalUnit(NalContainerBase* pThis)
	{
		return GetNalUnitAt(pThis, 0ul);
	}

	unsafe internal static void ReleaseNalSlot(NalArray* unused, NALUnitContainer* _Ptr)
	{
	}

	unsafe internal static NalArray* ToNalArrayFromBlock(NalBlock* pThis)
	{
		return (NalArray*)pThis;
	}

	unsafe internal static void ReleaseNalContainer(NalContainerBase* pThis)
	{
	}

	unsafe internal static NalArray* PassThroughNalArray(NalArray* pThis)
	{
		return pThis;
	}

	/// <summary>
	/// Stores the start position returned by GetStreamStart into the buffer's first eight bytes,
	/// reading it through the same address viewed as an iterator.
	/// </summary>
	unsafe internal static void StoreStreamOffset(StreamBuffer* pThis)
	{
		*(long*)pThis = GetStreamStart((StreamIterator*)pThis);
	}

	unsafe internal static NALUnitContainer* PassThroughNalUnit(NALUnitContainer* _Arg)
	{
		return _Arg;
	}

	unsafe internal static StreamView* PassThroughStreamView(StreamView* _Arg)
	{
		return _Arg;
	}

	unsafe internal static _Zero_then_variadic_args_t* PassThroughZeroVariadic(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	unsafe internal static NALUnitContainer* PassThroughNalPointer(NALUnitContainer* _Ptr)
	{
		return _Ptr;
	}

	unsafe internal static void ReleaseNalPointer(NALUnitContainer** _Obj)
	{
	}

	unsafe internal static NalAllocator* PassThroughNalAllocator(NalAllocator* pThis, NalArray* other)
	{
		return pThis;
	}

	unsafe internal static NalCursor* ToNalCursorView(NalContainerBase* pThis)
	{
		return (NalCursor*)pThis;
	}

	unsafe internal static NALUnitContainer* AllocateNalArray(NalArray* pThis, ulong _Count)
	{
		if (_Count > 1152921504606846975ul)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 16;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = AllocateAligned(num);
		}
		else
		{
			result = @new(num);
		}
		return (NALUnitContainer*)result;
	}

	/// <summary>
	/// Copies the eight-byte pointer value from one slot to the other. The pointed-to object is
	/// shared, not duplicated.
	/// </summary>
	unsafe internal static void CopyNalPointerSlot(NalPointerSlot** _Obj, NalPointerSlot** wcT)
	{
		*(long*)_Obj = *(long*)wcT;
	}

	/// <summary>
	/// The count is read through the pointer as a signed 64-bit value and reinterpreted as unsigned
	/// before the limit check in AllocateNalPointerBlock.
	/// </summary>
	unsafe internal static NALUnitContainer** AllocateNalPointerArray(NalAllocator* _Al, ulong* _Count)
	{
		return AllocateNalPointerBlock(_Al, (ulong)(*(long*)_Count));
	}

	/// <summary>
	/// Forwards through MoveNalRange to CopyNalMemory, so copying and moving are the same raw
	/// memory copy for these pointer elements.
	/// </summary>
	unsafe internal static NALUnitContainer** CopyNalRange(NALUnitContainer** _First, NALUnitContainer** _Last, NALUnitContainer** _Dest)
	{
		return MoveNalRange(_First, _Last, _Dest);
	}

	unsafe internal static NALUnitContainer** DereferenceNalIterator(NALUnitContainer*** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Subtracts the two stored addresses and shifts right by 3 to turn a byte distance into a
	/// count of eight-byte pointers. Example: iterators 24 bytes apart give 24 &gt;&gt; 3 = 3
	/// elements. If _Last is before _First the shift keeps the sign and gives a negative count.
	/// </summary>
	unsafe internal static long CountNalRange(NALUnitContainer*** _First, NALUnitContainer*** _Last)
	{
		return *(long*)_Last - *(long*)_First >> 3;
	}

	unsafe internal static NALUnitContainer** OffsetNalIterator(NALUnitContainer*** _It, long _Off)
	{
		return *_It;
	}

	unsafe internal static void DestroyNalRange(NALUnitContainer** _First, NALUnitContainer** _Last)
	{
	}

	/// <summary>
	/// Returns 2^60 - 1, the same limit AllocateNalArray enforces.
	/// </summary>
	unsafe internal static ulong GetMaxNalCount(NalContainerBase* pThis)
	{
		return 1152921504606846975ul;
	}

	unsafe internal static StreamIterator* PassThroughStreamIterator(StreamIterator* pThis)
	{
		return pThis;
	}

	unsafe internal static void DestroyNalIteratorRange(NALUnitContainer*** _First, NALUnitContainer*** _Last)
	{
	}

	unsafe internal static NALUnitContainer** MoveNalRange(NALUnitContainer** _First, NALUnitContainer** _Last, NALUnitContainer** _Dest)
	{
		return CopyNalMemory(_First, _Last, _Dest);
	}

	unsafe internal static void AssignNalIterator(NALUnitContainer*** _It, NALUnitContainer*** _UIt)
	{
		*(long*)_It = *(long*)_UIt;
	}

	unsafe internal static NALUnitContainer** DereferenceNalPointer(NALUnitContainer*** _Val)
	{
		return *_Val;
	}

	unsafe internal static NALUnitContainer** AllocateNalPointerBlock(NalAllocator* pThis, ulong _Count)
	{
		if (_Count > 2305843009213693951ul)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 8;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = AllocateAligned(num);
		}
		else
		{
			result = @new(num);
		}
		return (NALUnitContainer**)result;
	}

	/// <summary>
	/// Returns the same 2^60 - 1 limit as GetMaxNalCount.
	/// </summary>
	unsafe internal static ulong GetMaxNalPointerCount(NalArray* other)
	{
		return 1152921504606846975ul;
	}

	unsafe internal static NalArray* ToNalArrayView(NalContainerBase* pThis)
	{
		return (NalArray*)pThis;
	}

	unsafe internal static NALUnitContainer*** PassThroughNalIterator(NALUnitContainer*** _Arg)
	{
		return _Arg;
	}

	unsafe internal static void ReleaseNalSlotWrapper(NalSlot* pThis)
	{
	}

	unsafe internal static NalArray* ToNalArrayFromBlockView(NalBlock* pThis)
	{
		return (NalArray*)pThis;
	}

	unsafe internal static NALUnitContainer*** PassThroughNalIteratorAlt(NALUnitContainer*** _Arg)
	{
		return _Arg;
	}

	unsafe internal static NALUnitContainer** PassThroughNalPointerArray(NALUnitContainer** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Placement form: size and tag are ignored, and the caller's existing address is returned
	/// unchanged for the object to be constructed there. The overloads differ only in the tag type,
	/// which picks the overload.
	/// </summary>
	[DebuggerStepThrough]
	unsafe internal static void* PlacementNew(ulong size, void* _Where, my.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Forwards the socket handle to Winsock closesocket. Zero means success and a nonzero result
	/// is the socket error code.
	/// </summary>
	internal static int MxCloseSocket(ulong hSocket)
	{
		return closesocket(hSocket);
	}

	/// <summary>
	/// Fills puRandomBytes with uNumberOfBytes bytes through FillRandomBytes. The buffer must hold
	/// at least that many bytes, and the int result reports success or failure.
	/// </summary>
	unsafe internal static int GenerateRandomBytes(uint uNumberOfBytes, byte* puRandomBytes)
	{
		return FillRandomBytes(uNumberOfBytes, puRandomBytes);
	}

	/// <summary>
	/// Removes exactly one element at uIndex from the list base.
	/// </summary>
	unsafe internal static void RemoveListElement(RecordBlock43* pThis, uint uIndex)
	{
		RemoveListItem((CListBase*)pThis, uIndex, 1u);
	}

	unsafe internal static void DestroyListElement(RecordBlock43* pThis, void* pvoid)
	{
	}

	/// <summary>
	/// Elements of this list are four-byte values, so copying is a raw int copy and construction
	/// needs no work.
	/// </summary>
	unsafe internal static void CopyListElement(RecordBlock43* pThis, void* pvoidDestination, void* pvoidSource)
	{
		*(int*)pvoidDestination = *(int*)pvoidSource;
	}

	unsafe internal static void ConstructListElement(RecordBlock43* pThis, void* pvoid)
	{
	}

	/// <summary>
	/// Forwards the index, count and output pointer to RemoveListRange and returns its result.
	/// </summary>
	unsafe internal static int FindListElements(RecordBlock43* pThis, uint uIndex, uint uCount, int* rElement)
	{
		return RemoveListRange((CListBase*)pThis, uIndex, uCount, (void*)rElement);
	}

	[DebuggerStepThrough]
	unsafe internal static void* PlacementNew(ulong size, void* _Where, mx.__clr_placement_new_t tag)
	{
		return _Where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsEqualEComIID(SEComGuid* iid1, SEComGuid* iid2)
	{
		return IsEqualSEComGuid(iid1, iid2);
	}

	/// <summary>
	/// Constructs the marshaler in memory the caller already owns and returns the same pointer.
	/// </summary>
	unsafe internal static CMarshaler* InitMarshaler(CMarshaler* pThis)
	{
		ConstructMarshaler(pThis);
		return pThis;
	}

	unsafe internal static void* ReallocateBuffer(ulong size, void* pvoid)
	{
		return pvoid;
	}

	unsafe internal static void FreeBuffer(void* pvoid)
	{
		FreeMemory(pvoid);
	}

	/// <summary>
	/// The tag argument is ignored. It exists so CreateMarshaler's cleanup can pass the raw
	/// allocation alongside the typed pointer.
	/// </summary>
	unsafe internal static void FreeBufferWithTag(void* pvoid, void* tag)
	{
		FreeMemory(pvoid);
	}

	unsafe internal static CUAAuthentication.SChallenge* ReleaseChallengeString(CUAAuthentication.SChallenge* pThis)
	{
		ConstructString((CString*)pThis);
		return pThis;
	}

	/// <summary>
	/// Null-safe: runs the credential destructor and then frees the object, so the same pointer
	/// must not be used or destroyed again afterward.
	/// </summary>
	unsafe internal static void DestroyCredential(CUAAuthentication.SCredential* pInstance)
	{
		if (pInstance != null)
		{
			DestructCredential(pInstance);
			FreeObject((void*)pInstance);
		}
	}

	/// <summary>
	/// Treats the challenge as a CString for destruction, then frees its storage. A null pointer is
	/// ignored.
	/// </summary>
	unsafe internal static void DestroyChallenge(CUAAuthentication.SChallenge* pInstance)
	{
		if (pInstance != null)
		{
			DestructString((CString*)pInstance);
			FreeObject((void*)pInstance);
		}
	}

	unsafe internal static ISipDigestClientAuthSvc** PassThroughClientAuthSvc(ISipDigestClientAuthSvc** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Writes the eight-byte pointer value held at pPtr into the marshaler, not the pointed-to
	/// string. Returns the marshaler so writes can be chained.
	/// </summary>
	unsafe internal static CMarshaler* WrapStringPointer(CMarshaler* rMarshaler, CString** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CMarshaler* WrapVoidPointer(CMarshaler* rMarshaler, void** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CMarshaler* WrapVoidPointerPointer(CMarshaler* rMarshaler, void*** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	/// <summary>
	/// Allocates raw storage and constructs a marshaler in it. If construction throws, the flag is
	/// still false, so the finally block frees the storage before the exception propagates and
	/// nothing leaks. If allocation returns null, null is returned without constructing.
	/// </summary>
	unsafe internal static CMarshaler* CreateMarshaler()
	{
		void* ptr = AllocateMarshalerStorage();
		if (ptr != null)
		{
			CMarshaler* ptr2 = (CMarshaler*)ptr;
			bool flag = false;
			try
			{
				ConstructMarshaler((CMarshaler*)ptr);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					FreeBufferWithTag((void*)ptr2, ptr);
				}
			}
		}
		return (CMarshaler*)ptr;
	}

	/// <summary>
	/// Destructs then frees with FreeMemory. A null pointer is ignored.
	/// </summary>
	unsafe internal static void DestroyMarshaler(CMarshaler* pType)
	{
		if (pType != null)
		{
			DestructMarshaler(pType);
			FreeMemory((void*)pType);
		}
	}

	/// <summary>
	/// Removes one element at uIndex from the vector base. The slot callbacks below treat each
	/// element as an eight-byte value.
	/// </summary>
	unsafe internal static void RemoveCredentialElement(NativeRecord11* pThis, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)pThis, uIndex, 1u);
	}

	unsafe internal static void ReleaseCredentialSlot(NativeRecord11* pThis, void* pvoid)
	{
	}

	unsafe internal static void CopyCredentialSlot(NativeRecord11* pThis, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	unsafe internal static void ConstructCredentialSlot(NativeRecord11* pThis, void* pvoid)
	{
	}

	unsafe internal static void RemoveChallengeElement(NativeRecord10* pThis, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)pThis, uIndex, 1u);
	}

	unsafe internal static void ReleaseChallengeSlot(NativeRecord10* pThis, void* pvoid)
	{
	}

	unsafe internal static void CopyChallengeSlot(NativeRecord10* pThis, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	unsafe internal static void ConstructChallengeSlot(NativeRecord10* pThis, void* pvoid)
	{
	}

	unsafe internal static void ReleaseAnfSlot(NativeRecordI* pThis, void* pvoid)
	{
	}

	unsafe internal static void CopyAnfSlot(NativeRecordI* pThis, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	unsafe internal static void ConstructAnfSlot(NativeRecordI* pThis, void* pvoid)
	{
	}

	/// <summary>
	/// Always runs the credential destructor. Bit 0 of flags decides whether the 64-byte block is
	/// also released with delete. The pointer is returned either way, so callers can tell the
	/// destructor from the release.
	/// </summary>
	unsafe internal static void* DestroyCredentialBlock(OpaqueNativeBlock12* pThis, uint flags)
	{
		DestructCredential((CUAAuthentication.SCredential*)pThis);
		if ((flags & 1u) != 0u)
		{
			delete((void*)pThis, 64uL);
		}
		return (void*)pThis;
	}

	/// <summary>
	/// Same pattern for a string block, with a 40-byte release when bit 0 is set.
	/// </summary>
	unsafe internal static void* DestroyStringBlock(OpaqueNativeBlock11* pThis, uint flags)
	{
		DestructString((CString*)pThis);
		if ((flags & 1u) != 0u)
		{
			delete((void*)pThis, 40uL);
		}
		return (void*)pThis;
	}

	/// <summary>
	/// Bit 0 requests release. Bit 2 (value 4) chooses between a sized delete of 96 bytes and
	/// FreeMemory. Example: flags 1 destructs and calls FreeMemory, flags 5 destructs and calls
	/// delete, and flags 0 only destructs.
	/// </summary>
	unsafe internal static void* DestroyMarshalerBlock(CMarshaler* pThis, uint flags)
	{
		DestructMarshaler(pThis);
		if ((flags & 1u) != 0u)
		{
			if ((flags & 4u) == 0)
			{
				FreeMemory((void*)pThis);
			}
			else
			{
				delete((void*)pThis, 96uL);
			}
		}
		return (void*)pThis;
	}

	/// <summary>
	/// Destructor only. Storage stays with the caller.
	/// </summary>
	unsafe internal static void DestroyCredentialInPlace(OpaqueNativeBlock12* pThis)
	{
		DestructCredential((CUAAuthentication.SCredential*)pThis);
	}

	unsafe internal static void DestroyStringInPlace(OpaqueNativeBlock11* pThis)
	{
		DestructString((CString*)pThis);
	}

	unsafe internal static void DestroyChallengeInPlace(CUAAuthentication.SChallenge* pThis)
	{
		DestructString((CString*)pThis);
	}

	unsafe internal static CredentialRef** PassThroughCredentialRef(CredentialRef** rParam)
	{
		return rParam;
	}

	unsafe internal static OpaqueNativeBlock12** PassThroughCredentialBlock(OpaqueNativeBlock12** rParam)
	{
		return rParam;
	}

	unsafe internal static OpaqueNativeBlock11** PassThroughStringBlock(OpaqueNativeBlock11** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Forwards the index, count and element output to RemoveVectorRange and returns its result.
	/// </summary>
	unsafe internal static int FindCredentialElements(NativeRecord11* pThis, uint uIndex, uint uCount, CUAAuthentication.SCredential** rElement)
	{
		return RemoveVectorRange((CVectorBase*)pThis, uIndex, uCount, (void*)rElement);
	}

	unsafe internal static int FindChallengeElements(NativeRecord10* pThis, uint uIndex, uint uCount, CUAAuthentication.SChallenge** rElement)
	{
		return RemoveVectorRange((CVectorBase*)pThis, uIndex, uCount, (void*)rElement);
	}

	[DebuggerStepThrough]
	unsafe internal static void* PlacementNew(ulong size, void* _Where, bp.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Placement delete that matches the bp tag PlacementNew. Nothing was allocated, so there is
	/// nothing to free.
	/// </summary>
	[DebuggerStepThrough]
	unsafe internal static void delete(void* pObject, void* pWhere, bp.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Wraps the CRT _time64: the current time in seconds since the epoch is returned and also
	/// stored through _Time when _Time is not null.
	/// </summary>
	unsafe internal static long GetTime642(long* _Time)
	{
		return _time64(_Time);
	}

	/// <summary>
	/// Wraps _gmtime64_s, which fills _Tm with the UTC breakdown of *_Time. It returns zero on
	/// success and an error code otherwise.
	/// </summary>
	unsafe internal static int GetGmtime(tm* _Tm, long* _Time)
	{
		return _gmtime64_s(_Tm, _Time);
	}

	/// <summary>
	/// Each Write helper copies exactly sizeof the value from rData into the marshaler (1, 2 or 4
	/// bytes here) and returns the marshaler for chaining.
	/// </summary>
	unsafe internal static CMarshaler* WriteBoolData(CMarshaler* pThis, bool* rData)
	{
		MarshalRaw(pThis, (void*)rData, 1u);
		return pThis;
	}

	unsafe internal static CMarshaler* WriteUShortData(CMarshaler* pThis, ushort* rData)
	{
		MarshalRaw(pThis, (void*)rData, 2u);
		return pThis;
	}

	unsafe internal static CMarshaler* WriteUIntData(CMarshaler* pThis, uint* rData)
	{
		MarshalRaw(pThis, (void*)rData, 4u);
		return pThis;
	}

	unsafe internal static CMarshaler* WriteIntData(CMarshaler* pThis, int* rData)
	{
		MarshalRaw(pThis, (void*)rData, 4u);
		return pThis;
	}

	/// <summary>
	/// Negates StringEquals: true when the two strings differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsStringNotEqual(CString* pThis, CString* rstrRhs)
	{
		return (byte)(StringEquals(pThis, rstrRhs) ? 0 : 1) != 0;
	}

	/// <summary>
	/// Same inversion against a null-terminated byte string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsStringNotEqualToSz(CString* pThis, sbyte* pszRhs)
	{
		return (byte)(StringEquals(pThis, pszRhs) ? 0 : 1) != 0;
	}

	unsafe internal static sbyte* GetStringCharAt(CString* pThis, uint uIndex)
	{
		return StringCharAt(pThis, uIndex);
	}

	/// <summary>
	/// Forwards to bykt and returns its result as a one-byte boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsSocketAddrEqual(CSocketAddr* pThis, CSocketAddr* rFrom)
	{
		return bykt(pThis, rFrom);
	}

	/// <summary>
	/// Pure reinterpretation, so a token's memory must begin with its CString.
	/// </summary>
	unsafe internal static CString* TokenAsString(CToken* pThis)
	{
		return (CString*)pThis;
	}

	/// <summary>
	/// Both URI getters call GetUriNoDefault, so neither supplies a default when the name-address
	/// holds no URI.
	/// </summary>
	unsafe internal static CSipUri* ResolveNameAddrUri(CNameAddr* pThis)
	{
		return GetUriNoDefault(pThis);
	}

	unsafe internal static CSipUri* ExtractNameAddrUri(CNameAddr* pThis)
	{
		return GetUriNoDefault(pThis);
	}

	unsafe internal static CSipHeader* GetHeaderAt(CSipHeader* pThis, uint uIndex)
	{
		return GetHeaderAtIndex(pThis, uIndex);
	}

	/// <summary>
	/// eDontCreate makes this a pure lookup: a missing parameter is not added to the header. The
	/// null final argument is passed unchanged to the four-argument overload.
	/// </summary>
	unsafe internal static CToken* FindHeaderToken(CSipHeader* pThis, sbyte* szName)
	{
		return FindHeaderToken(pThis, szName, CSipHeader.EParameterCreationBehavior.eDontCreate, null);
	}

	/// <summary>
	/// Forwards the header type, result out-pointer and parse limit. The status goes through rres
	/// and the header pointer is the return value.
	/// </summary>
	unsafe internal static CSipHeader* FindHeaderByType(CHeaderList* pThis, ESipHeaderType eType, int* rres, uint uMaxToParse)
	{
		return GetHeaderByType(pThis, eType, rres, uMaxToParse);
	}

	unsafe internal static CSipHeader* LookupHeaderByType(CHeaderList* pThis, ESipHeaderType eType, int* rres, uint uMaxToParse)
	{
		return FindHeaderByType2(pThis, eType, rres, uMaxToParse);
	}

	/// <summary>
	/// Appends at the end with both options false. InsertHeaderWithOptions uses the same end
	/// position but lets the caller set the ownership and multi-set flags.
	/// </summary>
	unsafe internal static int InsertHeader(CHeaderList* pThis, CSipHeader* pNewHeader)
	{
		return InsertHeaderAt(pThis, pNewHeader, CHeaderList.EInsertPosition.eEnd, false, false);
	}

	unsafe internal static int InsertHeaderWithOptions(CHeaderList* pThis, CSipHeader* pNewHeader, [MarshalAs(UnmanagedType.U1)] bool bTakeOwnershipOnlyOnSuccess, [MarshalAs(UnmanagedType.U1)] bool bAllowInvalidMultiSetOnOptional)
	{
		return InsertHeaderAt(pThis, pNewHeader, CHeaderList.EInsertPosition.eEnd, bTakeOwnershipOnlyOnSuccess, bAllowInvalidMultiSetOnOptional);
	}

	/// <summary>
	/// The blob is used as a CVectorBase, so its capacity is reserved up to uUpToCapacity through
	/// the shared vector code.
	/// </summary>
	unsafe internal static int ReserveBlob(CBlob* pThis, uint uUpToCapacity)
	{
		return ReserveCapacity((CVectorBase*)pThis, uUpToCapacity);
	}

	/// <summary>
	/// Maps an encoding to an fmtp type by offset from 9. Example: encoding 9 gives case 0 and
	/// eUnknown, 24 gives case 15 and eAC3, and 44 gives case 35 and eG722. Any value not listed,
	/// including those below 9, falls to the default of eQcelp.
	/// </summary>
	internal static CSdpFieldAttributeFmtp.EFmtpType MapEncodingToFmtp(CSdpParser.ERtpCompressionAlgorithm eEncoding)
	{
		int num = (int)eEncoding;
		CSdpFieldAttributeFmtp.EFmtpType result;
		switch (num - 9)
		{
		case 0:
			result = CSdpFieldAttributeFmtp.EFmtpType.eUnknown;
			break;
		case 1:
			result = CSdpFieldAttributeFmtp.EFmtpType.eUnknown;
			break;
		case 15:
			result = CSdpFieldAttributeFmtp.EFmtpType.eAC3;
			break;
		case 17:
			result = CSdpFieldAttributeFmtp.EFmtpType.eAudioVideo;
			break;
		case 19:
			result = CSdpFieldAttributeFmtp.EFmtpType.eVideo;
			break;
		case 22:
			result = CSdpFieldAttributeFmtp.EFmtpType.eAAC;
			break;
		case 30:
			result = CSdpFieldAttributeFmtp.EFmtpType.eEVS;
			break;
		case 31:
			result = CSdpFieldAttributeFmtp.EFmtpType.eAudioVideo;
			break;
		case 32:
			result = CSdpFieldAttributeFmtp.EFmtpType.eAudioVideo;
			break;
		case 33:
			result = CSdpFieldAttributeFmtp.EFmtpType.eAMRWideBand;
			break;
		case 35:
			result = CSdpFieldAttributeFmtp.EFmtpType.eG722;
			break;
		default:
			result = CSdpFieldAttributeFmtp.EFmtpType.eQcelp;
			break;
		}
		return result;
	}

	/// <summary>
	/// The enabled flag is the first byte of the media stream structure: any nonzero byte counts as
	/// enabled.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsMediaStreamEnabled(CUABasicCall.SMediaStream* pThis)
	{
		return *(byte*)pThis != 0;
	}

	/// <summary>
	/// Writes the flag into that same first byte, so it pairs with IsMediaStreamEnabled.
	/// </summary>
	unsafe internal static void SetMediaStreamEnabled(CUABasicCall.SMediaStream* pThis, [MarshalAs(UnmanagedType.U1)] bool bEnable)
	{
		*(bool*)pThis = bEnable;
	}

	/// <summary>
	/// Blob overload of FillRandomBytes: the random bytes go into a CBlob instead of a raw buffer.
	/// </summary>
	unsafe internal static int GenerateRandomBlob(uint uNumberOfBytes, CBlob* pblobRandomBytes)
	{
		return FillRandomBytes(uNumberOfBytes, pblobRandomBytes);
	}

	/// <summary>
	/// Passes the seed size and data to SeedRandom and returns its status.
	/// </summary>
	unsafe internal static int GenerateRandomSeed(uint uSeedSize, byte* puSeedData)
	{
		return SeedRandom(uSeedSize, puSeedData);
	}

	/// <summary>
	/// Sets the manager's first byte to 1 and returns the same pointer.
	/// </summary>
	unsafe internal static CPlatformManager* MarkPlatformInitialized(CPlatformManager* pThis)
	{
		*(sbyte*)pThis = 1;
		return pThis;
	}

	unsafe internal static void HandleSubscribeResponse(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, ISipClientEventControl* pClientEventControl, CString* rstrEvent, CString* rstrId, CSipPacket* rResponse)
	{
	}

	unsafe internal static void HandleSubscribeFailure(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, ISipClientEventControl* pClientEventControl, CString* rstrEvent, CString* rstrId, CSipPacket* rResponse)
	{
	}

	unsafe internal static void HandleSubscribeExpiry(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, ISipClientEventControl* pClientEventControl, uint uMinExpirationSec, CString* rstrEvent, CString* rstrId, CSipPacket* rResponse)
	{
	}

	unsafe internal static void HandleSubscribeRefresh(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, ISipClientEventControl* pClientEventControl, CString* rstrEvent, CString* rstrId, CSipPacket* rResponse)
	{
	}

	unsafe internal static void HandleServerNotify(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, ISipServerEventControl* pServerEventControl, CString* rstrEvent, CString* rstrId, CSipPacket* rNotify)
	{
	}

	unsafe internal static void HandleNotifyReason(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, void* opqApplicationData, CSipPacket* rNotify, int reason)
	{
	}

	unsafe internal static void HandleSubscribeTimeout(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, CString* rstrEvent, CString* rstrId)
	{
	}

	unsafe internal static void HandleSubscribeTerminated(CUABasicCall* pThis, ISipSubscriberSvc* pSvc, CString* rstrEvent, CString* rstrId)
	{
	}

	unsafe internal static void HandleSdpPacket(CUABasicCall* pThis, CSdpPacket* packet)
	{
	}

	unsafe internal static void HandleMediaError(CUABasicCall* pThis, CSdpParser.EMediaType eMediaType, IMediaObserver.EMediaError eError)
	{
	}

	/// <summary>
	/// Like the other Wrap helpers, this marshals the eight-byte address held at pPtr, not the
	/// object it points to.
	/// </summary>
	unsafe internal static CMarshaler* WrapSipPacketPointer(CMarshaler* rMarshaler, CSipPacket** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CMarshaler* WrapSbytePointer(CMarshaler* rMarshaler, sbyte** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CMarshaler* WrapNameAddrPointer(CMarshaler* rMarshaler, CNameAddr** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CMarshaler* WrapNameAddrSlotPointer(CMarshaler* rMarshaler, OpaqueRecord12** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CMarshaler* WrapUriPointer(CMarshaler* rMarshaler, IUri** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CMarshaler* WrapCallPointer(CMarshaler* rMarshaler, CUABasicCall** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static CSipPacket* PassThroughSipPacket(CSipPacket* rParam)
	{
		return rParam;
	}

	unsafe internal static ISipSessionSvc** PassThroughSessionSvc(ISipSessionSvc** rParam)
	{
		return rParam;
	}

	unsafe internal static ISipUpdateSvc** PassThroughUpdateSvc(ISipUpdateSvc** rParam)
	{
		return rParam;
	}

	unsafe internal static int* PassThroughIntPointer(int* rParam)
	{
		return rParam;
	}

	unsafe internal static ISipSessionTimerSvc** PassThroughSessionTimerSvc(ISipSessionTimerSvc** rParam)
	{
		return rParam;
	}

	unsafe internal static ISipReliableProvisionalResponseSvc** PassThroughReliableSvc(ISipReliableProvisionalResponseSvc** rParam)
	{
		return rParam;
	}

	unsafe internal static ISipReplacesSvc** PassThroughReplacesSvc(ISipReplacesSvc** rParam)
	{
		return rParam;
	}

	unsafe internal static ISipUserAgentSvc** PassThroughUserAgentSvc(ISipUserAgentSvc** rParam)
	{
		return rParam;
	}

	unsafe internal static ISipTransferSvc07** PassThroughTransferSvc(ISipTransferSvc07** rParam)
	{
		return rParam;
	}

	unsafe internal static ISipReferrerMgr.EState* PassThroughReferrerState(ISipReferrerMgr.EState* rParam)
	{
		return rParam;
	}

	unsafe internal static CSipStatusLine* PassThroughStatusLine(CSipStatusLine* rParam)
	{
		return rParam;
	}

	unsafe internal static CHeaderList** PassThroughHeaderList(CHeaderList** rParam)
	{
		return rParam;
	}

	unsafe internal static CSipPacket** PassThroughSipPacketPointer(CSipPacket** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Compares the pointed-to values but returns a pointer. On a tie it returns _Left, and only
	/// _Right strictly smaller selects _Right.
	/// </summary>
	unsafe internal static int* MinIntPointer(int* _Left, int* _Right)
	{
		int* result;
		if (*_Right < *_Left)
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}
		return result;
	}

	unsafe internal static CMarshaler* WrapVideoChannelPointer(CMarshaler* rMarshaler, CMspVideoChannel*** pPtr)
	{
		MarshalRaw(rMarshaler, (void*)pPtr, 8u);
		return rMarshaler;
	}

	unsafe internal static ISipGenericSvc** PassThroughGenericSvc(ISipGenericSvc** rParam)
	{
		return rParam;
	}

	unsafe internal static ISipClientEventControl** PassThroughClientEventControl(ISipClientEventControl** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Forwards index, count and the CString output to RemoveVectorRange and returns its result.
	/// </summary>
	unsafe internal static int FindStringElements(NativeRecord09* pThis, uint uIndex, uint uCount, CString* rElement)
	{
		return RemoveVectorRange((CVectorBase*)pThis, uIndex, uCount, (void*)rElement);
	}

	unsafe internal static void RemoveStringElement(NativeRecord09* pThis, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)pThis, uIndex, 1u);
	}

	unsafe internal static void DestroyStringSlot(NativeRecord09* pThis, void* pvoid)
	{
		ConstructString((CString*)pvoid);
	}

	/// <summary>
	/// Copy-constructs the destination string from the source, so each element owns its own copy
	/// instead of sharing the source's storage.
	/// </summary>
	unsafe internal static void CopyStringSlot(NativeRecord09* pThis, void* pvoidDestination, void* pvoidSource)
	{
		ConstructString((CString*)pvoidDestination, (CString*)pvoidSource);
	}

	unsafe internal static void RemoveFieldElement(OpaqueRecord20* pThis, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)pThis, uIndex, 1u);
	}

	unsafe internal static int FindRtpmapElements(OpaqueRecord28* pThis, uint uIndex, uint uCount, CSdpFieldAttributeRtpmap* rElement)
	{
		return RemoveVectorRange((CVectorBase*)pThis, uIndex, uCount, (void*)rElement);
	}

	unsafe internal static void RemoveRtpmapElement(OpaqueRecord28* pThis, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)pThis, uIndex, 1u);
	}

	unsafe internal static void DestroyRtpmapSlot(OpaqueRecord28* pThis, void* pvoid)
	{
		ConstructRtpmap((CSdpFieldAttributeRtpmap*)pvoid);
	}

	/// <summary>
	/// Copy-constructs the rtpmap attribute in the destination slot from the source element.
	/// </summary>
	unsafe internal static void CopyRtpmapSlot(OpaqueRecord28* pThis, void* pvoidDestination, void* pvoidSource)
	{
		ConstructRtpmap((CSdpFieldAttributeRtpmap*)pvoidDestination, (CSdpFieldAttributeRtpmap*)pvoidSource);
	}

	unsafe internal static void DestroyCryptoSlot(OpaqueRecord19* pThis, void* pvoid)
	{
		ConstructCrypto((CSdpFieldAttributeCrypto*)pvoid);
	}

	/// <summary>
	/// Copy-constructs the crypto attribute in the destination slot from the source.
	/// </summary>
	unsafe internal static void CopyCryptoSlot(OpaqueRecord19* pThis, void* pvoidDestination, void* pvoidSource)
	{
		ConstructCrypto((CSdpFieldAttributeCrypto*)pvoidDestination, (CSdpFieldAttributeCrypto*)pvoidSource);
	}

	unsafe internal static int FindLevelMediaElements(OpaqueRecord35* pThis, uint uIndex, uint uCount, CSdpLevelMedia* rElement)
	{
		return RemoveVectorRange((CVectorBase*)pThis, uIndex, uCount, (void*)rElement);
	}

	/// <summary>
	/// Reports zero for any record.
	/// </summary>
	unsafe internal static uint GetZeroCount(NativeRecordG* pThis)
	{
		return 0u;
	}

	unsafe internal static void ReleaseBbdSlot(NativeRecordG* pThis, void* pvoid)
	{
	}

	/// <summary>
	/// These elements are four-byte values, so a raw int copy is enough.
	/// </summary>
	unsafe internal static void CopyBbdSlot(NativeRecordG* pThis, void* pvoidDestination, void* pvoidSource)
	{
		*(int*)pvoidDestination = *(int*)pvoidSource;
	}

	unsafe internal static void ConstructBbdSlot(NativeRecordG* pThis, void* pvoid)
	{
	}

	unsafe internal static void DestroyNameAddrSlot(OpaqueRecord12* pThis, void* pvoid)
	{
		ConstructNameAddr((CNameAddr*)pvoid);
	}

	/// <summary>
	/// Copy-constructs the name-address into the destination slot.
	/// </summary>
	unsafe internal static void CopyNameAddrSlot(OpaqueRecord12* pThis, void* pvoidDestination, void* pvoidSource)
	{
		ConstructNameAddr((CNameAddr*)pvoidDestination, (CNameAddr*)pvoidSource);
	}

	unsafe internal static void RemoveBbmElement(NativeRecord29* pThis, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)pThis, uIndex, 1u);
	}

	/// <summary>
	/// Swaps the elements at the two indexes through the shared vector code.
	/// </summary>
	unsafe internal static void SwapBbmElements(NativeRecord29* pThis, uint uFirstIndex, uint uSecondIndex)
	{
		SwapVectorElements((CVectorBase*)pThis, uFirstIndex, uSecondIndex);
	}

	unsafe internal static void ReleaseBbmSlot(NativeRecord29* pThis, void* pvoid)
	{
	}

	/// <summary>
	/// Eight-byte elements are copied as raw values. The pointed-to data is shared.
	/// </summary>
	unsafe internal static void CopyBbmSlot(NativeRecord29* pThis, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	unsafe internal static void ConstructBbmSlot(NativeRecord29* pThis, void* pvoid)
	{
	}

	unsafe internal static void ReleaseBbnSlot(RecordBlock15* pThis, void* pvoid)
	{
	}

	unsafe internal static void ConstructBbnSlot(RecordBlock15* pThis, void* pvoid)
	{
	}

	unsafe internal static AoaRef** PassThroughAoaRef(AoaRef** rParam)
	{
		return rParam;
	}

	unsafe internal static OpaqueNativeBlock13** PassThroughBcgRef(OpaqueNativeBlock13** rParam)
	{
		return rParam;
	}

	unsafe internal static BcnRef** PassThroughBcnRef(BcnRef** rParam)
	{
		return rParam;
	}

	unsafe internal static BcoRef** PassThroughBcoRef(BcoRef** rParam)
	{
		return rParam;
	}

	unsafe internal static BcpRef** PassThroughBcpRef(BcpRef** rParam)
	{
		return rParam;
	}

	unsafe internal static BcqRef** PassThroughBcqRef(BcqRef** rParam)
	{
		return rParam;
	}
}
