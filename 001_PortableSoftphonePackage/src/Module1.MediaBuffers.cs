/*
 * Helpers over raw native memory, most of which reinterpret one pointer type as another, return
 * their argument unchanged, or read or write the first 8 bytes of a block as a pointer-sized
 * value. The sized allocators first check the count against the largest value whose byte size
 * still fits in 64 bits. They then return null for a zero size, send blocks of 4096 bytes or more
 * to bwoy and send smaller ones to @new, and the free helpers pass delete the same per-element
 * size. Other members forward to list, tree and container routines, lazily create one shared video
 * engine held in kaj, keep audio and video handlers in static fields, and pack or unpack HRESULTs
 * and 32-bit word pairs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Sized native delete: the second argument is the byte size of the block being freed, and
	/// callers in this file pass a fixed size per block type, such as 48 for list nodes or 16 for
	/// container proxies.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern unsafe void delete(void* p0, ulong p1);

	/// <summary>
	/// Copies the 8-byte pointer stored at the start of source into destination and returns
	/// destination, so the call can be chained like an assignment.
	/// </summary>
	internal static unsafe std.art* CopyPointerValue(StreamBuffer* source, std.art* destination)
	{
		*(long*)(void*)destination = *(long*)(void*)source;
		return destination;
	}

	/// <summary>
	/// Writes the node address into the first 8 bytes of self. The list argument is never read, so
	/// the result carries only the node pointer.
	/// </summary>
	internal static unsafe std.art* AssignPointerValue(std.art* self, NalPointerSlot* node, StreamBufferHeader* list)
	{
		*(long*)(void*)self = (long)node;
		return self;
	}

	/// <summary>
	/// Same store as AssignPointerValue, but for the std.aru wrapper type; list is ignored here
	/// too.
	/// </summary>
	internal static unsafe std.aru* AssignPointerValueAlt(std.aru* self, NalPointerSlot* node, StreamBufferHeader* list)
	{
		*(long*)(void*)self = (long)node;
		return self;
	}

	/// <summary>
	/// Returns rParam unchanged, without reading or writing any memory.
	/// </summary>
	internal static unsafe aso** PassThroughHandle(aso** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock40** PassThroughIterator(OpaqueNativeBlock40** rParam)
	{
		return rParam;
	}

	internal static unsafe IMediaObserver** PassThroughObserverHandle(IMediaObserver** _Arg)
	{
		return _Arg;
	}

	internal static unsafe CMediaManager.SMediaChannel* PassThroughChannel(CMediaManager.SMediaChannel* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.arw* PassThroughValue(std.arw* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ase* PassThroughNode(std.ase* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Stores _Pnode in the link's first 8 bytes; _Plist is accepted but not used.
	/// </summary>
	internal static unsafe std.arn* AssignNodeLink(std.arn* self, NalPointerSlot* _Pnode, StreamBufferHeader* _Plist)
	{
		*(long*)(void*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Reads the node pointer held in self and returns the address 32 bytes past it, so the result
	/// points inside the node rather than at it. If self holds null, the result is address 32, not
	/// null.
	/// </summary>
	internal static unsafe std.ase* GetNodeHeadAddress(std.art* self)
	{
		return (std.ase*)((ulong)(*(long*)(void*)self) + 32uL);
	}

	/// <summary>
	/// Hands self to bxfu as the link type and returns self, so callers can chain the call.
	/// </summary>
	internal static unsafe std.aru* ClearListHead(std.aru* self)
	{
		bxfu((std.arn*)(void*)self);
		return self;
	}

	internal static unsafe void NoOpRelease(StreamBufferHeader* self, NalPointerSlot* _Ptr)
	{
	}

	/// <summary>
	/// Each cast below only relabels the same address; no bytes are moved and no size or layout is
	/// checked.
	/// </summary>
	internal static unsafe StreamBufferHeader* CastToIteratorHandle(StreamBuffer* self)
	{
		return (StreamBufferHeader*)(void*)self;
	}

	internal static unsafe StreamBufferHeader* CastToIteratorHandleAlt(StreamBuffer* self)
	{
		return (StreamBufferHeader*)(void*)self;
	}

	internal static unsafe StreamIterator* CastToSentinelHandle(StreamBuffer* self)
	{
		return (StreamIterator*)(void*)self;
	}

	internal static unsafe IMediaObserver** CastToObserverHandle(std.ase* _Val)
	{
		return (IMediaObserver**)(void*)_Val;
	}

	/// <summary>
	/// Only one side changes: _Val receives the pointer stored in _New_val, and the old content of
	/// _Val is returned. Example: with *_Val = A and *_New_val = B, afterwards *_Val = B, the call
	/// returns A, and *_New_val is still B.
	/// </summary>
	internal static unsafe NalPointerSlot* SwapPointerValues(NalPointerSlot** _Val, NalPointerSlot** _New_val)
	{
		long result = *(long*)(void*)_Val;
		*(long*)(void*)_Val = *(long*)(void*)_New_val;
		return (NalPointerSlot*)result;
	}

	internal static unsafe void FreeNodeBlock(StreamIterator* _Al, NalPointerSlot* _Ptr)
	{
		// Frees one 48-byte node. _Al is not used. The size must stay equal to the 48-byte element
		// size that AllocateNodeArray multiplies by.
		delete(_Ptr, 48uL);
	}

	internal static unsafe void FreeNodeBlockAlt(StreamIterator* _Al, NalPointerSlot* _Ptr)
	{
		delete(_Ptr, 48uL);
	}

	internal static unsafe IMediaObserver** PassThroughObserverSlot(IMediaObserver** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Records the observer slot address in the first 8 bytes of self and returns self.
	/// </summary>
	internal static unsafe std.asy* AssignObserverLink(std.asy* self, IMediaObserver** observer)
	{
		*(long*)(void*)self = (long)observer;
		return self;
	}

	internal static unsafe std.aly* PassThroughPairHandle(std.aly* self)
	{
		return self;
	}

	internal static unsafe std.ase* PassThroughNodeAlt(std.ase* _Val)
	{
		return _Val;
	}

	internal static unsafe StreamBufferHeader* PassThroughSentinel(StreamBufferHeader* _Val)
	{
		return _Val;
	}

	internal static unsafe StreamBufferHeader* PassThroughSentinelAlt(StreamBufferHeader* _Val)
	{
		return _Val;
	}

	internal static unsafe std.arn* PassThroughLinkIterator(std.arn* _It)
	{
		return _It;
	}

	internal static unsafe NativeRecord34** CastToAttHandle(atb* self)
	{
		return (NativeRecord34**)(void*)self;
	}

	internal static unsafe IMspVideoChannelMgr** CastToVideoChannelMgrHandle(atc* self)
	{
		return (IMspVideoChannelMgr**)(void*)self;
	}

	/// <summary>
	/// Passes self to bxgw as the tree type; FreeTreeNodesAlt does the same starting from the
	/// std.atg wrapper.
	/// </summary>
	internal static unsafe void FreeTreeNodes(std.asz* self)
	{
		bxgw((std.ate*)(void*)self);
	}

	internal static unsafe void NoOpVideoChannelMgr(atc* self)
	{
	}

	internal static unsafe atc* PassThroughVideoChannelMgr(atc* self)
	{
		return self;
	}

	internal static unsafe void NoOpAtb(atb* self)
	{
	}

	internal static unsafe atb* PassThroughAtb(atb* self)
	{
		return self;
	}

	internal static unsafe StreamIterator* CastToSentinelNodeHandle(std.atf* self)
	{
		return (StreamIterator*)(void*)self;
	}

	/// <summary>
	/// Same computation as GetNodeHeadAddress: the address 32 bytes past the node pointer stored in
	/// self.
	/// </summary>
	internal static unsafe std.ase* GetListHeadNode(std.aru* self)
	{
		return (std.ase*)((ulong)(*(long*)(void*)self) + 32uL);
	}

	internal static unsafe StreamView* CastToValueHandle(StreamBuffer* self)
	{
		return (StreamView*)(void*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsObserverLessThan(StreamView* self, IMediaObserver** _Left, IMediaObserver** _Right)
	{
		// Orders two observer slots by the pointer values they hold, compared as unsigned 64-bit
		// addresses. Ordering is therefore by address, and two equal pointers give false in both
		// directions.
		return (ulong)(*(long*)(void*)_Left) < (ulong)(*(long*)(void*)_Right);
	}

	internal static unsafe void FreeTreeNodesAlt(std.atg* self)
	{
		bxgw((std.ate*)(void*)self);
	}

	internal static unsafe NalPointerSlot** PassThroughPointerSlot(NalPointerSlot** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.art* PassThroughAddress(std.art* _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* PassThroughFlag(bool* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void NoOpFreeNode(StreamIterator* allocator, std.ase* _Ptr)
	{
	}

	internal static unsafe void NoOpReleasePointer(NalPointerSlot** _Obj)
	{
	}

	internal static unsafe NalPointerSlot** PassThroughPointerSlotAlt(NalPointerSlot** _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* PassThroughFlagAlt(bool* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.asy* AssignObserverLinkAlt(std.asy* self, IMediaObserver** _This_arg)
	{
		*(long*)(void*)self = (long)_This_arg;
		return self;
	}

	internal static unsafe std.piecewise_construct_t* PassThroughConstructTag(std.piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.asy* PassThroughObserverLink(std.asy* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.aly* PassThroughPair(std.aly* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the pointer held in source into _Obj; source is left unchanged.
	/// </summary>
	internal static unsafe void CopyPointerValueSlot(NalPointerSlot** _Obj, NalPointerSlot** source)
	{
		*(long*)(void*)_Obj = *(long*)(void*)source;
	}

	internal static unsafe NalPointerSlot** PassThroughPointerSlotB(NalPointerSlot** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void NoOpClearRange(std.arn* _First, std.arn* _Last)
	{
	}

	/// <summary>
	/// Same one-way exchange as SwapPointerValues, except the new value is read through a void
	/// pointer slot.
	/// </summary>
	internal static unsafe NalPointerSlot* ExchangeRawPointer(NalPointerSlot** _Val, void** _New_val)
	{
		long result = *(long*)(void*)_Val;
		*(long*)(void*)_Val = *(long*)(void*)_New_val;
		return (NalPointerSlot*)result;
	}

	internal static unsafe NativeRecord34** CastToAttHandleAlt(atb* self)
	{
		return (NativeRecord34**)(void*)self;
	}

	internal static unsafe IMspVideoChannelMgr** CastToVideoChannelMgrHandleAlt(atc* self)
	{
		return (IMspVideoChannelMgr**)(void*)self;
	}

	internal static unsafe IMediaObserver** CastToObserverHandleFromValue(std.arw* _Val)
	{
		return (IMediaObserver**)(void*)_Val;
	}

	internal static unsafe StreamView* CastToValueHandleFromAta(std.ata* self)
	{
		return (StreamView*)(void*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLinkNotEqual(std.arn* self, std.arn* _Right)
	{
		// Two links differ exactly when the 8-byte pointers they hold differ; the nodes they point
		// to are never compared.
		return *(long*)(void*)self != *(long*)(void*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLinkEqual(std.arn* self, std.arn* _Right)
	{
		return *(long*)(void*)self == *(long*)(void*)_Right;
	}

	internal static unsafe ulong GetMaxNodeCount(StreamBuffer* self)
	{
		// This is the largest node count whose byte size fits in 64 bits at 48 bytes per node:
		// 384307168202282325 × 48 = 18446744073709551600, and adding one more node would pass
		// 2^64−1.
		return 384307168202282325uL;
	}

	internal static unsafe std.atj* AssignIteratorPointer(std.atj* self, NalPointerSlot* node, StreamBufferHeader* list)
	{
		*(long*)(void*)self = (long)node;
		return self;
	}

	internal static unsafe std.asy* AssignObserverLinkExact(std.asy* self, std._Exact_args_t tag, IMediaObserver** _This_arg)
	{
		*(long*)(void*)self = (long)_This_arg;
		return self;
	}

	internal static unsafe NalPointerSlot** PassThroughPointerSlotC(NalPointerSlot** _Val)
	{
		return _Val;
	}

	internal static unsafe ulong GetMaxNodeCountAlt(StreamIterator* allocator)
	{
		return 384307168202282325uL;
	}

	internal static unsafe NalPointerSlot* AllocateNodeArray(StreamIterator* self, ulong _Count)
	{
		// Counts above the limit go to bwlt before the multiply below runs, which keeps _Count ×
		// 48 from overflowing.
		if (_Count > 384307168202282325uL)
		{
			bwlt();
		}

		ulong num = _Count * 48uL;
		void* result;
		// A zero count gives a null pointer instead of a zero-size allocation, so null here is not
		// a failure signal.
		if (num == 0uL)
		{
			result = null;
		}
		else if (num >= 4096uL)
		{
			result = bwoy(num);
		}
		else
		{
			result = @new(num);
		}

		return (NalPointerSlot*)result;
	}

	internal static unsafe StreamIterator* CastToAllocatorHandle(StreamBuffer* self)
	{
		return (StreamIterator*)(void*)self;
	}

	internal static unsafe std.aly* PassThroughPairExact(std.aly* self, std._Exact_args_t tag)
	{
		return self;
	}

	internal static unsafe std.atk* AssignObserverIterator(std.atk* self, IMediaObserver** _Arg)
	{
		*(long*)(void*)self = (long)_Arg;
		return self;
	}

	internal static unsafe IMediaObserver** GetObserverFromLink(std.asy* _Tuple)
	{
		// Reads back the observer slot pointer that the AssignObserverLink family stored in the
		// first 8 bytes.
		return (IMediaObserver**)(*(ulong*)(void*)_Tuple);
	}

	internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
	{
		sbyte b = *_Left;
		*_Left = *_Right;
		*_Right = b;
	}

	/// <summary>
	/// Applies the same bound as AllocateNodeArray, so a byte size returned from here cannot have
	/// wrapped around.
	/// </summary>
	internal static ulong ComputeNodeByteSize(ulong _Count)
	{
		if (_Count > 384307168202282325uL)
		{
			bwlt();
		}

		return _Count * 48uL;
	}

	internal static unsafe StreamIterator* CastToAllocatorHandleAlt(std.atf* self)
	{
		return (StreamIterator*)(void*)self;
	}

	internal static unsafe IMediaObserver** PassThroughObserverSlotAlt(IMediaObserver** _Arg)
	{
		return _Arg;
	}

	internal static unsafe CMediaManager.SMediaChannel* PassThroughChannelAlt(CMediaManager.SMediaChannel* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.asy* PassThroughObserverLinkAlt(std.asy* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sbyte* PassThroughBytePointer(sbyte* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Placement form: it allocates nothing, ignores size and tag, and returns _Where, so the
	/// object is built in storage the caller already owns.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong size, void* _Where, mt.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe void* PlacementNew(ulong size, void* _Where, qb.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe ulong GetStringLengthBounded(sbyte* _String, ulong _MaxCount)
	{
		ulong result;
		// A null string counts as length 0 and is never passed to strnlen.
		if (_String == null)
		{
			result = 0uL;
		}
		else
		{
			// strnlen stops at the first zero byte or after _MaxCount bytes, so the result never
			// exceeds _MaxCount, even for a buffer without a terminator.
			ulong num = strnlen(_String, _MaxCount);
			result = num;
		}

		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreGuidsEqual(_GUID* guidOne, _GUID* guidOther)
	{
		// IsEqualGUID returns nonzero on a match; this turns that result into a bool.
		return IsEqualGUID(guidOne, guidOther) != 0;
	}

	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint result;
		// Zero, and values whose top bit is set when read as int, are returned unchanged, so
		// success and codes already in HRESULT form pass through.
		if ((int)x <= 0)
		{
			result = x;
		}
		else
		{
			// Keeps the low 16 bits and ORs in 0x80070000, which is the failure bit plus the Win32
			// facility. Example: x = 5 gives 0x80070005, and x = 0x12345 gives 0x80072345 because
			// bits above 16 are dropped.
			uint num = (x & 65535u) | 2147942400u;
			result = num;
		}

		return (int)result;
	}

	internal static tagCLSCTX CombineClassContext(tagCLSCTX first, tagCLSCTX second)
	{
		return first | second;
	}

	internal static double AbsDouble(double _Xx)
	{
		return Math.Abs(_Xx);
	}

	internal static unsafe long GetTime64(long* _Time)
	{
		return _time64(_Time);
	}

	internal static unsafe void RemoveListItem(CListBase* self, uint uIndex)
	{
		// Removes exactly one element at uIndex, by calling bxin with a count of 1.
		bxin(self, uIndex, 1u);
	}

	internal static unsafe void NoOpContainerBase(std._Container_base12* self)
	{
	}

	internal static unsafe void SetAudioHandler(PIAL.IAudioHandler* audioHandler)
	{
		// Stores the handler in the static field bupl and replaces any earlier pointer; the
		// previous handler is not released here.
		bupl = audioHandler;
	}

	internal static unsafe uint GetWrappedBufferSize(CWrappedByteBuffer* self)
	{
		// Reads the object's first 4 bytes as a signed int and returns them as uint, so a negative
		// stored value comes back as a large number.
		return (uint)(*(int*)(void*)self);
	}

	internal static unsafe IMediaBuffer* PassThroughMediaBuffer(IMediaBuffer* self)
	{
		return self;
	}

	internal static unsafe IUnknown* PassThroughUnknown(IUnknown* self)
	{
		return self;
	}

	internal static unsafe uint GetStaticBufferTwo(CStaticMediaBuffer* self)
	{
		return 2u;
	}

	internal static unsafe uint GetStaticBufferOne(CStaticMediaBuffer* self)
	{
		return 1u;
	}

	internal static unsafe std.auy* ClearBufferList(std.auy* self)
	{
		// Runs bxnx on the list seen as its container base and returns self for chaining.
		bxnx((std.ava*)(void*)self);
		return self;
	}

	internal static unsafe void FreeBufferList(std.auy* self)
	{
		FreeNodeContainer((std.ava*)(void*)self);
	}

	/// <summary>
	/// Thread-procedure shape: runs bxmg on the engine passed in Context and always returns 0.
	/// </summary>
	internal static unsafe uint AudioThreadProcStub(void* Context)
	{
		bxmg((AudioEngineWindowsLegacy*)Context);
		return 0u;
	}

	/// <summary>
	/// Start and stop procedures take the engine as an untyped argument, run bxmi or bxml on it,
	/// and always return null.
	/// </summary>
	internal static unsafe void* AudioThreadStartProc(void* arg)
	{
		bxmi((AudioEngineWindowsLegacy*)arg);
		return null;
	}

	internal static unsafe void* AudioThreadStopProc(void* arg)
	{
		bxml((AudioEngineWindowsLegacy*)arg);
		return null;
	}

	internal static unsafe void DestroyWrappedBuffer(CWrappedByteBuffer* pInstance)
	{
		// A null instance is ignored. Otherwise bxjs runs on the object before dcjc receives its
		// address, so the object's teardown finishes before its memory is passed on.
		if (pInstance != null)
		{
			bxjs(pInstance);
			dcjc((void*)pInstance);
		}
	}

	internal static unsafe void** CastToDeviceEnumeratorHandle(IMMDeviceEnumerator** pp)
	{
		return (void**)(void*)pp;
	}

	internal static unsafe void DestroySimpleTimer(CSimpleTimer* pInstance)
	{
		if (pInstance != null)
		{
			bxjd(pInstance);
			dcjc((void*)pInstance);
		}
	}

	internal static unsafe uint GetZeroValue(RecordBlock59* self)
	{
		return 0u;
	}

	internal static unsafe void NoOpReleaseElement(OpaqueRecord01* self)
	{
	}

	internal static unsafe int InsertListRange(RecordBlock16* self, uint uIndex, uint uCount, OpaqueRecord01* rElement)
	{
		// Forwards to canq with the same index, count and element, and returns its status
		// unchanged.
		return canq((CListBase*)(void*)self, uIndex, uCount, (void*)rElement);
	}

	internal static unsafe void RemoveListItemAlt(RecordBlock16* self, uint uIndex)
	{
		bxin((CListBase*)(void*)self, uIndex, 1u);
	}

	internal static unsafe void NoOpReleaseBlock(RecordBlock16* self, void* pvoid)
	{
	}

	internal static unsafe void NoOpReleaseBlockAlt(RecordBlock16* self, void* pvoid)
	{
	}

	internal static unsafe void ResetBufferList(std.auy* self)
	{
		bxow((std.ava*)(void*)self);
	}

	/// <summary>
	/// Push and front access forward to bxpf and bxpp; front asks bxpp for index 0.
	/// </summary>
	internal static unsafe void PushBufferNode(std.auy* self, AudioEngineWindowsLegacy.SBufferNode* _Val)
	{
		bxpf((std.ava*)(void*)self, _Val);
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode* GetFrontBufferNode(std.auy* self)
	{
		return bxpp((std.ava*)(void*)self, 0uL);
	}

	internal static unsafe void FreeNodeContainer(std.ava* self)
	{
		// bxov runs first while the proxy is still attached. The proxy pointer is then taken from
		// the first 8 bytes and the field is zeroed before the 16-byte proxy is freed, so the
		// container never holds a pointer to freed memory.
		bxov(self);
		std._Container_proxy* ptr = (std._Container_proxy*)(*(long*)(void*)self);
		*(long*)(void*)self = 0L;
		delete(ptr, 16uL);
	}

	internal static unsafe void* DeleteWrappedBuffer(OpaqueNativeBlock41* self, uint flags)
	{
		// bxjs always runs. Bit 0 of flags decides whether the 80-byte block is also freed, and
		// self is returned either way, so with bit 0 set the returned address is already freed.
		bxjs((CWrappedByteBuffer*)(void*)self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 80uL);
		}

		return self;
	}

	internal static unsafe void* DeleteSimpleTimer(avc* self, uint flags)
	{
		// Same pattern for the timer: bxjd always runs, and the 304-byte block is freed only when
		// bit 0 of flags is set.
		bxjd((CSimpleTimer*)(void*)self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 304uL);
		}

		return self;
	}

	internal static unsafe void* DeleteElement(OpaqueRecord01* self, uint flags)
	{
		// No teardown step here: only bit 0 of flags decides whether the 32-byte element is freed.
		if ((flags & 1u) != 0u)
		{
			delete(self, 32uL);
		}

		return self;
	}

	internal static unsafe void ResetWrappedBuffer(OpaqueNativeBlock41* self)
	{
		bxjs((CWrappedByteBuffer*)(void*)self);
	}

	internal static unsafe void ResetSimpleTimer(avc* self)
	{
		bxjd((CSimpleTimer*)(void*)self);
	}

	internal static unsafe OpaqueNativeBlock06** PassThroughHandleAsm(OpaqueNativeBlock06** rParam)
	{
		return rParam;
	}

	internal static unsafe OpaqueNativeBlock41** PassThroughWrappedBufferHandle(OpaqueNativeBlock41** rParam)
	{
		return rParam;
	}

	internal static unsafe avc** PassThroughSimpleTimerHandle(avc** rParam)
	{
		return rParam;
	}

	internal static unsafe AvdHandle* PassThroughAllocator(AvdHandle* self, std.ave* allocator)
	{
		return self;
	}

	internal static unsafe std._Container_proxy* ExchangeContainerProxy(std._Container_proxy** _Val, void** _New_val)
	{
		// One-way exchange: _Val takes the pointer stored in _New_val, and the previous proxy
		// pointer is returned.
		long result = *(long*)(void*)_Val;
		*(long*)(void*)_Val = *(long*)(void*)_New_val;
		return (std._Container_proxy*)result;
	}

	internal static unsafe void FreeContainerProxy(AvdHandle* _Al, std._Container_proxy* _Ptr)
	{
		// Frees one 16-byte proxy; _Al is not used.
		delete(_Ptr, 16uL);
	}

	internal static unsafe uint GetZeroValueAlt(RecordBlock152* self)
	{
		return 0u;
	}

	internal static unsafe OpaqueRecord01* PassThroughElement(OpaqueRecord01* self)
	{
		return self;
	}

	internal static unsafe std.avh* CastToNodeHandle(std.ava* self)
	{
		return (std.avh*)(void*)self;
	}

	internal static unsafe std.ave* CastToNodeSentinelHandle(std.ava* self)
	{
		return (std.ave*)(void*)self;
	}

	internal static unsafe void PushNodeToContainer(std.ava* self, AudioEngineWindowsLegacy.SBufferNode* _Val)
	{
		bxpf(self, _Val);
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode* GetContainerFrontNode(std.ava* self)
	{
		return bxpp(self, 0uL);
	}

	internal static unsafe void FreeContainerProxyAlt(AvdHandle* _Al, std._Container_proxy* _Ptr)
	{
		delete(_Ptr, 16uL);
	}

	internal static unsafe std._Container_proxy* PassThroughContainerProxy(std._Container_proxy* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void NoOpReleaseNode(std.ave* allocator, AudioEngineWindowsLegacy.SBufferNode* _Ptr)
	{
	}

	internal static unsafe int InsertTreeElement(RecordBlock082* self, HandleRef* rElement, void** ppAllocatedZone)
	{
		// Forwards to casr with the element and ppAllocatedZone, and returns its int result
		// unchanged.
		return casr((CAATreeBase*)(void*)self, (void*)rElement, ppAllocatedZone);
	}

	internal static unsafe std.ave* CastToAllocatorNodeHandle(std.avf* self)
	{
		return (std.ave*)(void*)self;
	}

	internal static unsafe std._Container_proxy* AllocateContainerProxies(AvdHandle* self, ulong _Count)
	{
		// 1152921504606846975 is 2^60−1, the largest count for which the 16-byte multiply cannot
		// overflow; 256 proxies (4096 bytes) is the first count sent to bwoy.
		if (_Count > 1152921504606846975uL)
		{
			bwlt();
		}

		ulong num = _Count * 16uL;
		void* result;
		if (num == 0uL)
		{
			result = null;
		}
		else if (num >= 4096uL)
		{
			result = bwoy(num);
		}
		else
		{
			result = @new(num);
		}

		return (std._Container_proxy*)result;
	}

	internal static unsafe void NoOpContainer(std.ava* self)
	{
	}

	internal static unsafe std.ave* PassThroughNodeAllocator(std.ave* self)
	{
		return self;
	}

	internal static unsafe std._Container_base12* ClearContainerBase(std._Container_base12* self)
	{
		*(long*)(void*)self = 0L;
		return self;
	}

	internal static unsafe std._Container_proxy* PassThroughContainerProxyAlt(std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal static unsafe std._Container_base12** PassThroughContainerBaseSlot(std._Container_base12** _Arg)
	{
		return _Arg;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode* PassThroughBufferNode(AudioEngineWindowsLegacy.SBufferNode* _Arg)
	{
		return _Arg;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode* PassThroughBufferNodeAlt(AudioEngineWindowsLegacy.SBufferNode* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Uses the same bound as AllocateContainerProxies, so the returned size cannot have wrapped
	/// around.
	/// </summary>
	internal static ulong ComputeContainerByteSize(ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			bwlt();
		}

		return _Count * 16uL;
	}

	internal static unsafe void NoOpReleaseBufferSlot(AudioEngineWindowsLegacy.SBufferNode** _Obj)
	{
	}

	internal static unsafe std.avj* PassThroughAllocatorNode(std.avj* self, std.ave* allocator)
	{
		return self;
	}

	internal static unsafe HandleRef* CastToTreeBaseHandle(avk* self)
	{
		return (HandleRef*)(void*)self;
	}

	internal static unsafe void NoOpTreeBase(avk* self)
	{
	}

	internal static unsafe avk* PassThroughTreeBase(avk* self)
	{
		return self;
	}

	internal static unsafe std.avh* CastToNodeHandleAlt(std.ava* self)
	{
		return (std.avh*)(void*)self;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode* AllocateBufferNodes(std.ave* self, ulong _Count)
	{
		// 768614336404564650 × 24 = 18446744073709551600, the largest count whose 24-byte node
		// size fits in 64 bits. Example: 170 nodes need 4080 bytes and use @new, while 171 nodes
		// need 4104 bytes and use bwoy.
		if (_Count > 768614336404564650uL)
		{
			bwlt();
		}

		ulong num = _Count * 24uL;
		void* result;
		if (num == 0uL)
		{
			result = null;
		}
		else if (num >= 4096uL)
		{
			result = bwoy(num);
		}
		else
		{
			result = @new(num);
		}

		return (AudioEngineWindowsLegacy.SBufferNode*)result;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** AllocateBufferNodeSlots(std.avj* _Al, ulong* _Count)
	{
		// Dereferences the count and forwards to AllocateBufferNodeSlotArray, which does the bound
		// check and size routing.
		return AllocateBufferNodeSlotArray(_Al, *_Count);
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** CopyBufferNodeRange(AudioEngineWindowsLegacy.SBufferNode** _First, AudioEngineWindowsLegacy.SBufferNode** _Last, AudioEngineWindowsLegacy.SBufferNode** _Dest)
	{
		// Forwards straight to MoveBufferNodeRange, which hands the range and destination to bxrl.
		return MoveBufferNodeRange(_First, _Last, _Dest);
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** GetBufferNodeSlot(AudioEngineWindowsLegacy.SBufferNode*** _It)
	{
		// Reads the slot pointer held in the iterator's first 8 bytes.
		return (AudioEngineWindowsLegacy.SBufferNode**)(*(long*)(void*)_It);
	}

	internal static unsafe long CountBufferNodesBetween(AudioEngineWindowsLegacy.SBufferNode*** _First, AudioEngineWindowsLegacy.SBufferNode*** _Last)
	{
		// Subtracts the two stored addresses in bytes and shifts right by 3 to count 8-byte slots.
		// Example: 0x1000 and 0x1018 are 24 bytes apart, giving 3. If _Last is before _First, the
		// arithmetic shift gives a negative count.
		return (*(long*)(void*)_Last - *(long*)(void*)_First) >> 3;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** OffsetBufferNodeSlot(AudioEngineWindowsLegacy.SBufferNode*** _It, long _Off)
	{
		return (AudioEngineWindowsLegacy.SBufferNode**)(*(long*)(void*)_It);
	}

	internal static unsafe void NoOpDestroyBufferNodeRange(AudioEngineWindowsLegacy.SBufferNode** _First, AudioEngineWindowsLegacy.SBufferNode** _Last)
	{
	}

	/// <summary>
	/// Uses the same bound and element size as AllocateBufferNodes.
	/// </summary>
	internal static ulong ComputeBufferNodeByteSize(ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			bwlt();
		}

		return _Count * 24uL;
	}

	internal static unsafe ulong GetMaxBufferNodeCount(std.ava* self)
	{
		return 768614336404564650uL;
	}

	internal static unsafe void NoOpDestroyBufferNodeSlots(AudioEngineWindowsLegacy.SBufferNode*** _First, AudioEngineWindowsLegacy.SBufferNode*** _Last)
	{
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** MoveBufferNodeRange(AudioEngineWindowsLegacy.SBufferNode** _First, AudioEngineWindowsLegacy.SBufferNode** _Last, AudioEngineWindowsLegacy.SBufferNode** _Dest)
	{
		return bxrl(_First, _Last, _Dest);
	}

	/// <summary>
	/// Copies the slot pointer from _UIt into _It; _UIt is left unchanged.
	/// </summary>
	internal static unsafe void CopyBufferNodeSlot(AudioEngineWindowsLegacy.SBufferNode*** _It, AudioEngineWindowsLegacy.SBufferNode*** _UIt)
	{
		*(long*)(void*)_It = *(long*)(void*)_UIt;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** GetBufferNodeValue(AudioEngineWindowsLegacy.SBufferNode*** _Val)
	{
		return (AudioEngineWindowsLegacy.SBufferNode**)(*(long*)(void*)_Val);
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** AllocateBufferNodeSlotArray(std.avj* self, ulong _Count)
	{
		// 2305843009213693951 is 2^61−1, the largest count of 8-byte slots whose byte size fits in
		// 64 bits; 512 slots (4096 bytes) is the first count sent to bwoy.
		if (_Count > 2305843009213693951uL)
		{
			bwlt();
		}

		ulong num = _Count * 8uL;
		void* result;
		if (num == 0uL)
		{
			result = null;
		}
		else if (num >= 4096uL)
		{
			result = bwoy(num);
		}
		else
		{
			result = @new(num);
		}

		return (AudioEngineWindowsLegacy.SBufferNode**)result;
	}

	internal static unsafe ulong GetMaxBufferNodeCountAlt(std.ave* allocator)
	{
		return 768614336404564650uL;
	}

	internal static unsafe std.ave* CastToAllocatorNodeHandleAlt(std.ava* self)
	{
		return (std.ave*)(void*)self;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode*** PassThroughBufferNodeSlot(AudioEngineWindowsLegacy.SBufferNode*** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Uses the same bound as AllocateBufferNodeSlotArray, so the result is count × 8 without
	/// overflow.
	/// </summary>
	internal static ulong ComputeBufferNodeSlotByteSize(ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			bwlt();
		}

		return _Count * 8uL;
	}

	internal static unsafe void NoOpAllocatorMarker(std.avm* self)
	{
	}

	internal static unsafe std.ave* CastToAllocatorNodeHandleB(std.avf* self)
	{
		return (std.ave*)(void*)self;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode*** PassThroughBufferNodeSlotAlt(AudioEngineWindowsLegacy.SBufferNode*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe AudioEngineWindowsLegacy.SBufferNode** PassThroughBufferNodeSlotB(AudioEngineWindowsLegacy.SBufferNode** _Val)
	{
		return _Val;
	}

	internal static unsafe void* PlacementNew(ulong size, void* _Where, ja.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Placement delete pairs with the placement form of new and frees nothing.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place, ja.__clr_placement_new_t tag)
	{
	}

	internal static unsafe void* CastToVoidPointer(CMspWindowsLegacyAudioChannel* self)
	{
		return self;
	}

	/// <summary>
	/// Does nothing; the bitrate argument is discarded.
	/// </summary>
	internal static unsafe void NoOpSetSendingBitrate(CMspWindowsLegacyAudioChannel* self, int nSendingBitrate)
	{
	}

	internal static unsafe awg** PassThroughHandleAwg(awg** rParam)
	{
		return rParam;
	}

	internal static unsafe void* PlacementNew(ulong size, void* _Where, kd.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe CSocketAddr** PassThroughSocketAddrHandle(CSocketAddr** rParam)
	{
		return rParam;
	}

	internal static unsafe awm** PassThroughHandleAwm(awm** rParam)
	{
		return rParam;
	}

	internal static unsafe void* PlacementNew(ulong size, void* _Where, gb.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe void delete(void* pointer, void* place, gb.__clr_placement_new_t tag)
	{
	}

	internal static unsafe awt** PassThroughHandleAwt(awt** rParam)
	{
		return rParam;
	}

	internal static unsafe void RemoveTreeElement(RecordBlock17* self, ThreadSlot* rElement)
	{
		// Both remove variants forward to casm with the element address, seen as untyped data.
		casm((CAATreeBase*)(void*)self, (void*)rElement);
	}

	internal static unsafe void RemoveTreeElementAlt(RecordBlock17* self, ThreadSlot* rElement)
	{
		casm((CAATreeBase*)(void*)self, (void*)rElement);
	}

	internal static unsafe int InsertTreeElementAlt(RecordBlock17* self, ThreadSlot* rElement, void** ppAllocatedZone)
	{
		// Forwards to casr and returns its int result; ppAllocatedZone is passed through
		// unchanged.
		return casr((CAATreeBase*)(void*)self, (void*)rElement, ppAllocatedZone);
	}

	internal static unsafe ThreadSlot* CastToElementHandle(atd* self)
	{
		return (ThreadSlot*)(void*)self;
	}

	internal static unsafe void NoOpElementHandle(atd* self)
	{
	}

	internal static unsafe atd* PassThroughElementHandle(atd* self)
	{
		return self;
	}

	internal static unsafe void* PlacementNew(ulong size, void* _Where, ew.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static int AbsInt(int _X)
	{
		// Math.Abs throws OverflowException for int.MinValue instead of returning a negative
		// value.
		return Math.Abs(_X);
	}

	internal static uint GetHighWord(ulong unPacked)
	{
		// Example: 0x0000000500000007 gives 5.
		return (uint)(unPacked >> 32);
	}

	internal static uint GetLowWord(ulong unPacked)
	{
		// The cast keeps only the low 32 bits, so 0x0000000500000007 gives 7.
		return (uint)unPacked;
	}

	/// <summary>
	/// Writes both halves in one call; both output pointers must be valid.
	/// </summary>
	internal static unsafe void Unpack2UINT32AsUINT64(ulong unPacked, uint* punHigh, uint* punLow)
	{
		*punHigh = (uint)(unPacked >> 32);
		*punLow = (uint)unPacked;
	}

	internal static unsafe uint GetZeroListCount(CListBase* self)
	{
		return 0u;
	}

	internal static unsafe void NoOpDecoderWin(H264DecoderWin* self)
	{
	}

	internal static unsafe uint GetPacketSize(JBPacket* self)
	{
		// Reads the packet's first 4 bytes as int and returns them as uint, the same way
		// GetWrappedBufferSize does.
		return (uint)(*(int*)(void*)self);
	}

	internal static unsafe void** CastToTransformHandle(IMFTransform** pp)
	{
		return (void**)(void*)pp;
	}

	internal static unsafe uint GetZeroCount(RecordBlock33* self)
	{
		return 0u;
	}

	internal static unsafe void RemoveCollectionItem(RecordBlock33* self, uint uIndex)
	{
		// Removes one element at uIndex through bxin, like RemoveListItem.
		bxin((CListBase*)(void*)self, uIndex, 1u);
	}

	internal static unsafe void NoOpReleaseCollectionItem(RecordBlock33* self, void* pvoid)
	{
	}

	/// <summary>
	/// Copies one 8-byte element by value from source to destination.
	/// </summary>
	internal static unsafe void CopyCollectionItem(RecordBlock33* self, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void NoOpDestroyCollectionItem(RecordBlock33* self, void* pvoid)
	{
	}

	internal static unsafe OpaqueNativeBlock46** PassThroughHandleAxd(OpaqueNativeBlock46** rParam)
	{
		return rParam;
	}

	internal static unsafe void* PlacementNew(ulong size, void* _Where, gi.__clr_placement_new_t tag)
	{
		return _Where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreGuidsNotEqual(_GUID* guidOne, _GUID* guidOther)
	{
		return IsEqualGUID(guidOne, guidOther) == 0;
	}

	internal static ulong JoinUInt32sToUInt64(uint unHigh, uint unLow)
	{
		// Example: unHigh 5 and unLow 7 give 0x0000000500000007. The cast to ulong before the
		// shift is what keeps the high word from being lost.
		return ((ulong)unHigh << 32) | unLow;
	}

	internal static unsafe void SetVideoHandler(PIAL.IVideoHandler* videoHandler)
	{
		// Stores the handler in the static field bupm and replaces any earlier pointer without
		// releasing it.
		bupm = videoHandler;
	}

	internal static unsafe void DestroyVideoBuffer(std.aro* self)
	{
		// Passes the buffer to ClearStreamBuffer, seen as the shared stream buffer type.
		ClearStreamBuffer((StreamBuffer*)(void*)self);
	}

	internal static unsafe VideoEngineWindowsLegacy* GetVideoEngineWindowsLegacy()
	{
		// Creates the shared engine on first use; later calls return the pointer already held in
		// kaj.
		if (kaj == null)
		{
			// Allocates a raw 1208-byte block; the constructor bxyf runs on it next.
			VideoEngineWindowsLegacy* ptr = (VideoEngineWindowsLegacy*)@new(1208uL);
			bool flag = false;
			VideoEngineWindowsLegacy* ptr2;
			try
			{
				// If @new returned null, bxyf is skipped and null ends up in kaj, so the next call
				// tries to create the engine again.
				ptr2 = ptr != null ? bxyf(ptr) : null;
				flag = true;
			}
			finally
			{
				// flag is set only after bxyf returns. If bxyf throws, the raw block is freed here
				// with the same 1208-byte size, and kaj is left unchanged.
				if (!flag)
				{
					delete(ptr, 1208uL);
				}
			}

			kaj = ptr2;
		}

		return kaj;
	}

	internal static unsafe void ResetVideoEngine(VideoEngineWindowsLegacy* self)
	{
		// self is not read; bxxp receives the default (zero) EVideoInputs value.
		bxxp(default(PIAL.EVideoInputs));
	}

	internal static unsafe std.ayf* ClearNalUnitList(std.ayf* self)
	{
		// Runs byav on the list seen as its container base and returns self.
		byav((NalContainerBase*)(void*)self);
		return self;
	}

	internal static unsafe void FreeNalUnitList(std.ayf* self)
	{
		FreeNalUnitNodes((NalContainerBase*)(void*)self);
	}

	internal static unsafe void NoOpVideoEngine(VideoEngineWindowsLegacy* self)
	{
	}

	internal static unsafe void NoOpVideoEngineAlt(VideoEngineWindowsLegacy* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVideoEngineDisabled(VideoEngineWindowsLegacy* self)
	{
		// Always false, whatever the engine's state.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVideoEngineInactive(VideoEngineWindowsLegacy* self)
	{
		return false;
	}

	internal static unsafe void SetVideoOrientation(VideoEngineWindowsLegacy* self, byte orientation)
	{
	}

	internal static unsafe void NoOpVideoEngineFlush(VideoEngineWindowsLegacy* self)
	{
	}

	/// <summary>
	/// Does nothing; width and height keep whatever values the caller put there.
	/// </summary>
	internal static unsafe void GetVideoDimensions(VideoEngineWindowsLegacy* self, int* width, int* height)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCaptureDisabled(VideoEngineWindowsLegacy.VideoEngineWindowsLegacyCapture* self)
	{
		return false;
	}

	internal static unsafe void SetCaptureLocation(VideoEngineWindowsLegacy.VideoEngineWindowsLegacyCapture* self, int newLocationn)
	{
	}

	internal static unsafe void SetCaptureBitrate(VideoEngineWindowsLegacy.VideoEngineWindowsLegacyCapture* self, int nSendingBitrate)
	{
	}

	internal static unsafe void SetVideoEngineBitrate(VideoEngineWindowsLegacy* self, int nSendingBitrate)
	{
	}

	internal static unsafe void** CastToMediaSourceHandle(IMFMediaSource** pp)
	{
		return (void**)(void*)pp;
	}

	internal static unsafe void ClearNalUnitListAlt(std.ayf* self)
	{
		byby((NalContainerBase*)(void*)self);
	}

	internal static unsafe void PushNalUnit(std.ayf* self, NALUnitContainer* _Val)
	{
		// Push and front access forward to byce and byck; front asks byck for index 0.
		byce((NalContainerBase*)(void*)self, _Val);
	}

	internal static unsafe NALUnitContainer* GetFrontNalUnit(std.ayf* self)
	{
		return byck((NalContainerBase*)(void*)self, 0uL);
	}

	internal static unsafe void FreeNalUnitNodes(NalContainerBase* self)
	{
		// bybx runs first. The proxy pointer is then read from the first 8 bytes and zeroed before
		// the 16-byte proxy is freed, the same order FreeNodeContainer uses.
		bybx(self);
		std._Container_proxy* ptr = (std._Container_proxy*)(*(long*)(void*)self);
		*(long*)(void*)self = 0L;
		delete(ptr, 16uL);
	}
}
