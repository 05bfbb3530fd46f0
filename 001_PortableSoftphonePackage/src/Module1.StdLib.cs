/*
 * Provides low-level helpers over raw native memory, where pointer-sized fields are read and
 * written as 64-bit integers. Allocators cap an element count, compute the byte size with overflow
 * checks, send blocks of 4096 bytes or more to bwoy and smaller ones to @new, and return null for
 * zero. Around them sit pointer casts, identity passthroughs and move-style pointer swaps, plus
 * thin wrappers over CVectorBase, CListBase and CAATreeBase operations. Two floating-point
 * formulas combine delay, loss and level inputs into one double. The helpers shown keep no state
 * of their own, so callers must pass pointers to live blocks whose leading bytes hold the field
 * being touched.
 */
using System;
using System.Runtime.InteropServices;
using PIAL;
using PortableSoftphonePackage;

internal static partial class Module1
{
  internal static unsafe std.ert._Grp_t* AllocateArray16(std.eso* @this, ulong _Count)
  {
    if (_Count > 1152921504606846975ul)
    {
      bwlt();
    }
    ulong num;
    checked
    {
      num = _Count * 16ul;
    }
    void* _Candidate;
    if (num == 0ul)
    {
      _Candidate = null;
    }
    else if (num >= 4096ul)
    {
      _Candidate = bwoy(num);
    }
    else
    {
      _Candidate = @new(num);
    }
    return (std.ert._Grp_t*)_Candidate;
  }

  internal static unsafe std.etd* CastEtpToEtd(std.etp* @this)
  {
    return (std.etd*)@this;
  }

  /// <summary>
  /// 768614336404564650 is ulong.MaxValue / 24 rounded down, the same cap AllocateArray24Eqq and
  /// AllocateArray24Esj apply to 24-byte elements.
  /// </summary>
  internal static unsafe ulong MaxCountEst(std.est* @this)
  {
    return 768614336404564650ul;
  }

  internal static unsafe ulong MaxCountEqv(std.eqv* @this)
  {
    return 768614336404564650ul;
  }

  /// <summary>
  /// 1152921504606846975 is ulong.MaxValue / 16, matching the cap in AllocateArray16Vals.
  /// </summary>
  internal static unsafe ulong MaxCountEsq(std.esq* @this)
  {
    return 1152921504606846975ul;
  }

  internal static unsafe std.esq* CastEsbToEsq(std.esb* @this)
  {
    return (std.esq*)@this;
  }

  /// <summary>
  /// Same limit, size split and null-on-zero behavior as AllocateArray16, with the block typed as
  /// _Loop_vals_t elements.
  /// </summary>
  internal static unsafe std._Loop_vals_t* AllocateArray16Vals(std.esq* @this, ulong _Count)
  {
    if (_Count > 1152921504606846975ul)
    {
      bwlt();
    }
    ulong num;
    checked
    {
      num = _Count * 16ul;
    }
    void* _Candidate;
    if (num == 0ul)
    {
      _Candidate = null;
    }
    else if (num >= 4096ul)
    {
      _Candidate = bwoy(num);
    }
    else
    {
      _Candidate = @new(num);
    }
    return (std._Loop_vals_t*)_Candidate;
  }

  internal static unsafe std.bjq* CastBjoToBjq(std.bjo* @this)
  {
    return (std.bjq*)@this;
  }

  internal static unsafe std.bjq* ReinterpretBjo(std.bjo* @this)
  {
    return (std.bjq*)@this;
  }

  /// <summary>
  /// Only the element address is stored in the first eight bytes; _Pvector is accepted but not
  /// written, so the iterator carries no container link.
  /// </summary>
  internal static unsafe std.eqf* SetIteratorPointer(std.eqf* @this, uint* _Parg, std._Container_base0* _Pvector)
  {
    *(long*)@this = (long)_Parg;
    return @this;
  }

  /// <summary>
  /// Moves the stored address by _Off four-byte elements: _Off = 3 adds 12 bytes and _Off = -1
  /// subtracts 4. The checked block makes an overflowing multiply or sum throw OverflowException
  /// instead of wrapping to an unrelated address.
  /// </summary>
  internal static unsafe std.etg* AdvanceIteratorBy4(std.etg* @this, long _Off)
  {
    checked
    {
      *(long*)@this += _Off * 4;
    }
    return @this;
  }

  internal static unsafe std.bjq* ForwardAllocator(std.bjq* @this, std.bjq* _Al)
  {
    return @this;
  }

  internal static unsafe void ValidateRangeBjl(std.bjl* @this, uint* __unnamed001, uint* __unnamed002)
  {
  }

  /// <summary>
  /// 4611686018427387903 is ulong.MaxValue / 4, the largest count of four-byte elements whose byte
  /// size fits in a ulong; ReserveCapacityBjl checks against it.
  /// </summary>
  internal static unsafe ulong MaxCapacityBjl(std.bjl* @this)
  {
    return 4611686018427387903ul;
  }

  internal static unsafe std.eru._Grp_t* IdentityEru(std.eru._Grp_t* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.ert._Grp_t* IdentityErt(std.ert._Grp_t* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std._Loop_vals_t** IdentityLoopPtrPtr(std._Loop_vals_t** _Arg)
  {
    return _Arg;
  }

  internal static unsafe std._Loop_vals_t* IdentityLoopPtr(std._Loop_vals_t* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.eru._Grp_t* IdentityEruAlt(std.eru._Grp_t* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.ert._Grp_t* IdentityErtAlt(std.ert._Grp_t* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.esj* IdentityEsj(std.esj* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.esj* IdentityEsjPtr(std.esj* _Ptr)
  {
    return _Ptr;
  }

  /// <summary>
  /// Removes one level of indirection by reading the pointer stored at _Val, so _Val itself must be
  /// non-null.
  /// </summary>
  internal static unsafe std.esj* DereferenceEsjPtr(std.esj** _Val)
  {
    return (std.esj*)(*(long*)_Val);
  }

  internal static unsafe std.eqq* IdentityEqq(std.eqq* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.eqq* IdentityEqqPtr(std.eqq* _Ptr)
  {
    return _Ptr;
  }

  internal static unsafe std.eqq* DereferenceEqqPtr(std.eqq** _Val)
  {
    return (std.eqq*)(*(long*)_Val);
  }

  /// <summary>
  /// Returns whatever ctas returns for [_First, _Last) copied to _Dest. CopyBytesWithAllocator
  /// instead computes the end of the copy itself.
  /// </summary>
  internal static unsafe sbyte* CopyBytes(sbyte* _First, sbyte* _Last, sbyte* _Dest)
  {
    return ctas(_First, _Last, _Dest);
  }

  internal static unsafe uint* IdentityUInt(uint* _Ptr)
  {
    return _Ptr;
  }

  internal static unsafe sbyte* ReadSbytePtr(std._Cl_names* @this)
  {
    return (sbyte*)(*(long*)@this);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool EqualRanges(sbyte* _First1, sbyte* _Last1, sbyte* _First2, sbyte* _Last2, std.eqj _Pred)
  {
    checked
    {
      // Ranges of different byte length are unequal without calling the predicate, so csyj only
      // sees ranges of matching length and needs just the start of the second; lengths 5 and 6
      // return false at once. Checked subtraction throws if a pointer difference overflows.
      if ((nint)_Last1 - (nint)_First1 != (nint)_Last2 - (nint)_First2)
      {
        return false;
      }
      std.eqj _Pred2 = _Pred;
      return csyj(_First1, _Last1, _First2, _Pred2);
    }
  }

  internal static unsafe std._Node_base** IdentityNodeBasePtrPtr(std._Node_base** _Arg)
  {
    return _Arg;
  }

  internal static unsafe uint* IdentityUIntPtr(uint* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.bjq* IdentityBjq(std.bjq* _Arg)
  {
    return _Arg;
  }

  internal static unsafe uint** IdentityUIntPtrPtr(uint** _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.etx* AssignEtx(std.etx* @this, std.etx* _Right)
  {
    // Move-assignment: the pointer is read from _Right before _Right is zeroed, so self-assignment
    // keeps the pointer, whereas reversing the order would leave both null. Afterwards _Right
    // holds nothing, and any node @this held before is overwritten, not freed here.
    std._Node_assert* value = *(std._Node_assert**)_Right;
    *(long*)_Right = 0L;
    *(std._Node_assert**)@this = value;
    return @this;
  }

  internal static unsafe std._Node_assert* ReleaseEtx(std.etx* @this)
  {
    std._Node_assert* ptr = *(std._Node_assert**)@this;
    *(long*)@this = 0L;
    return ptr;
  }

  internal static unsafe std.eqj* SetEqjFromErm(std.eqj* @this, std.erm* _Tr)
  {
    *(long*)@this = (long)_Tr;
    return @this;
  }

  internal static unsafe void NoOpEtw(std.etw* @this)
  {
  }

  internal static unsafe void NoOpEtt(std.ett* @this)
  {
  }

  internal static unsafe std.ahk* CastEszToAhk(std.esz* @this)
  {
    return (std.ahk*)@this;
  }

  internal static unsafe ulong MaxCountEsv(std.StringPosHandle* @this)
  {
    return 9223372036854775807ul;
  }

  /// <summary>
  /// Grows the current size held in the first four bytes. The increase is raised to at least 16,
  /// then to at least half the current size, then added with saturation. For size 100 and _Increase
  /// 10, the step becomes max(10, 16) = 16, then max(16, 50) = 50, returning 150. For size 0 and
  /// _Increase 4 it returns 16.
  /// </summary>
  internal static unsafe uint GrowCapacity(std.esf* @this, uint _Increase)
  {
    uint value;
    if (_Increase >= 16u)
    {
      value = _Increase;
    }
    else
    {
      value = 16u;
    }
    _Increase = value;
    uint num = (uint)(*(int*)@this);
    uint num2;
    checked
    {
      num2 = num >> 1;
    }
    uint value2;
    if (_Increase >= num2)
    {
      value2 = _Increase;
    }
    else
    {
      value2 = num2;
    }
    _Increase = value2;
    // The sum is returned only when it stays below uint.MaxValue. A sum that would reach or pass
    // it, including an increase of uint.MaxValue, yields uint.MaxValue instead of wrapping.
    if (uint.MaxValue > _Increase && uint.MaxValue - _Increase > num)
    {
      return num + _Increase;
    }
    return uint.MaxValue;
  }

  internal static unsafe ulong MaxCountEtd(std.etd* @this)
  {
    return 768614336404564650ul;
  }

  internal static unsafe std.etd* CastEstToEtd(std.est* @this)
  {
    return (std.etd*)@this;
  }

  internal static unsafe ulong MaxCountErx(std.erx* @this)
  {
    return 768614336404564650ul;
  }

  internal static unsafe std.erx* CastEqvToErx(std.eqv* @this)
  {
    return (std.erx*)@this;
  }

  internal static unsafe std.eqq* AllocateArray24Eqq(std.erx* @this, ulong _Count)
  {
    if (_Count > 768614336404564650ul)
    {
      bwlt();
    }
    ulong num;
    checked
    {
      num = _Count * 24ul;
    }
    void* _Candidate;
    if (num == 0ul)
    {
      _Candidate = null;
    }
    else if (num >= 4096ul)
    {
      _Candidate = bwoy(num);
    }
    else
    {
      _Candidate = @new(num);
    }
    return (std.eqq*)_Candidate;
  }

  /// <summary>
  /// Identical sizing to AllocateArray24Eqq, typed for esj elements.
  /// </summary>
  internal static unsafe std.esj* AllocateArray24Esj(std.etd* @this, ulong _Count)
  {
    if (_Count > 768614336404564650ul)
    {
      bwlt();
    }
    ulong num;
    checked
    {
      num = _Count * 24ul;
    }
    void* _Candidate;
    if (num == 0ul)
    {
      _Candidate = null;
    }
    else if (num >= 4096ul)
    {
      _Candidate = bwoy(num);
    }
    else
    {
      _Candidate = @new(num);
    }
    return (std.esj*)_Candidate;
  }

  internal static unsafe std.esq* CastEsrToEsq(std.esr* @this)
  {
    return (std.esq*)@this;
  }

  internal static unsafe std.eqf* AdvanceEqfBy4(std.eqf* @this, long _Off)
  {
    checked
    {
      *(long*)@this += _Off * 4;
    }
    return @this;
  }

  /// <summary>
  /// Treats the first eight bytes as a handle where zero means nothing is held, so csnl is called
  /// only for a nonzero value.
  /// </summary>
  internal static unsafe void FreeBlock(std.ety* @this)
  {
    ulong num = *(ulong*)@this;
    if (num != 0L)
    {
      csnl(num);
    }
  }

  internal static unsafe ulong MaxCountBjq(std.bjq* @this)
  {
    return 4611686018427387903ul;
  }

  internal static unsafe void ReserveCapacityBjl(std.bjl* @this, ulong _Newcapacity)
  {
    // The limit check runs before ctae, so a request above ulong.MaxValue / 4 elements reaches
    // ctac first.
    if (_Newcapacity > MaxCapacityBjl(@this))
    {
      ctac();
    }
    ctae(@this, _Newcapacity);
  }

  internal static unsafe sbyte* IdentitySbytePtr(sbyte* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void CopyByteToPtr(std.ahk* __unnamed000, sbyte* _Ptr, sbyte* _Args)
  {
    *_Ptr = *_Args;
  }

  internal static unsafe std.esj** IdentityEsjPtrPtr(std.esj** _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.esj* IdentityEsjAlt(std.esj* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.eqq** IdentityEqqPtrPtr(std.eqq** _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.eqq* IdentityEqqAlt(std.eqq* _Arg)
  {
    return _Arg;
  }

  internal static unsafe uint* IdentityUIntAlt(uint* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void CopyUIntToPtr(std.bjq* __unnamed000, uint* _Ptr, uint* _Args)
  {
    *(int*)_Ptr = *(int*)_Args;
  }

  internal static unsafe long PointerDistance(sbyte** _First, sbyte** _Last)
  {
    // Takes the difference of the two stored addresses. Since the elements are single bytes, this
    // is both the byte and the element count: addresses 4096 and 4112 give 16. Checked subtraction
    // throws on overflow.
    return checked(*(long*)_Last - *(long*)_First);
  }

  internal static unsafe sbyte* ReadSbytePtrOffset(sbyte** _It, long _Off)
  {
    return *_It;
  }

  internal static unsafe uint* AllocateUIntFromCount(std.bjq* _Al, ulong* _Count)
  {
    // Dereferences the count and delegates to AllocateUIntArray, so the four-byte cap, size split
    // and null-on-zero rules all apply.
    return AllocateUIntArray(_Al, *_Count);
  }

  internal static unsafe uint* DereferenceUIntPtr(uint** _It)
  {
    return (uint*)(*(long*)_It);
  }

  internal static unsafe std._Node_type* IdentityNodeType(std._Node_type* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.etx* AssignEtx(std.etx* @this, std._Node_assert* _Ptr)
  {
    *(std._Node_assert**)@this = _Ptr;
    return @this;
  }

  internal static unsafe std.eua* IdentityEua(std.eua* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// Only the pointer read from _Newval is stored. _Val1 and the tag argument select this overload
  /// and add nothing to the result.
  /// </summary>
  internal static unsafe std.eub* ConstructEubFromPair(std.eub* @this, std._One_then_variadic_args_t __unnamed001, std.eua* _Val1, std._Node_assert** _Newval)
  {
    *(long*)@this = *(long*)_Newval;
    return @this;
  }

  internal static unsafe std._Node_assert* ExchangeNodePointer(std._Node_assert** _Val, void** _New_val)
  {
    // Exchange: the old pointer is captured before the new value is written, so the caller
    // receives the previous value, or null if the slot was empty.
    void* num = *(void**)_Val;
    *(long*)_Val = (long)(*(ulong*)_New_val);
    return (std._Node_assert*)num;
  }

  internal static unsafe std.eua* CastEubToEua(std.eub* @this)
  {
    return (std.eua*)@this;
  }

  internal static unsafe std.eua* CastEtxToEua(std.etx* @this)
  {
    return (std.eua*)@this;
  }

  internal static unsafe std.ahk* CastEszvToAhk(std.StringPosHandle* @this)
  {
    return (std.ahk*)@this;
  }

  internal static unsafe std.etd* CastEtpToEtdAlt(std.etp* @this)
  {
    return (std.etd*)@this;
  }

  internal static unsafe std.erx* CastEroToErx(std.ero* @this)
  {
    return (std.erx*)@this;
  }

  internal static unsafe void NoOpEqfOffset(std.eqf* @this, long _Off)
  {
  }

  internal static unsafe uint* IdentityUIntBuf(uint* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void CopyUIntBufToPtr(std.bjq* __unnamed000, uint* _Ptr, uint* _Args)
  {
    *(int*)_Ptr = *(int*)_Args;
  }

  internal static unsafe std.eub* ConstructEubZero(std.eub* @this, std._Zero_then_variadic_args_t __unnamed001, std._Node_assert** _Args)
  {
    *(long*)@this = *(long*)_Args;
    return @this;
  }

  internal static unsafe std._Node_assert** IdentityNodeAssertPtr(std._Node_assert** _Arg)
  {
    return _Arg;
  }

  internal static unsafe sbyte* IdentitySbyte(sbyte* _Val)
  {
    return _Val;
  }

  internal static unsafe std.ese** IdentityEsePtrPtr(std.ese** _Val)
  {
    return _Val;
  }

  internal static unsafe std.ahk* CastEszToAhkAlt(std.esz* @this)
  {
    return (std.ahk*)@this;
  }

  internal static unsafe uint* AllocateUIntArray(std.bjq* @this, ulong _Count)
  {
    if (_Count > 4611686018427387903ul)
    {
      bwlt();
    }
    ulong num;
    checked
    {
      num = _Count * 4ul;
    }
    void* _Candidate;
    if (num == 0L)
    {
      _Candidate = null;
    }
    else if (num >= 4096ul)
    {
      _Candidate = bwoy(num);
    }
    else
    {
      _Candidate = @new(num);
    }
    return (uint*)_Candidate;
  }

  internal static unsafe uint* IdentityUIntCe(uint* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void CopyUIntPtr(std.bjq* __unnamed000, uint* _Ptr, uint* _Args)
  {
    *(int*)_Ptr = *(int*)_Args;
  }

  internal static unsafe std._Node_assert** IdentityNodeAssertPtrAlt(std._Node_assert** _Arg)
  {
    return _Arg;
  }

  internal static unsafe sbyte* CopyBytesWithAllocator(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.ahk* _Al)
  {
    ctas(_First, _Last, _Dest);
    checked
    {
      // Returns the end of the written range from the input length rather than from ctas's result,
      // so copying 10 bytes returns _Dest + 10.
      return (sbyte*)((nint)_Last - (nint)_First + (nint)_Dest);
    }
  }

  internal static unsafe sbyte* DereferenceSbytePtr(sbyte** _It)
  {
    return *_It;
  }

  internal static unsafe sbyte* IdentitySbyteCp(sbyte* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void CopyByteWithAllocator(std.ahk* __unnamed000, sbyte* _Ptr, sbyte* _Args)
  {
    *_Ptr = *_Args;
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, cp.__clr_placement_new_t __unnamed002)
  {
    // Placement form: no memory is allocated and the size is ignored, so the caller constructs
    // into _Where, which comes back unchanged. The tag type only selects among the overloads.
    return _Where;
  }

  /// <summary>
  /// ORs into the first four bytes, so flags accumulate and are never cleared here; setting 2 after
  /// 1 leaves 3.
  /// </summary>
  internal static unsafe void SetManagerFlag(ManagerObserver* @this, uint uManagerType)
  {
    *(int*)@this |= (int)uManagerType;
  }

  /// <summary>
  /// Returns the whole accumulated bit set, not a single manager type.
  /// </summary>
  internal static unsafe uint GetManagerFlag(ManagerObserver* @this)
  {
    return (uint)(*(int*)@this);
  }

  internal static unsafe CMarshaler* MarshalConnectionPtr(CMarshaler* rMarshaler, Connection** pPtr)
  {
    // Passes 8 as the byte count, the width of a pointer as this code reads and writes it through
    // long.
    caws(rMarshaler, pPtr, 8u);
    return rMarshaler;
  }

  internal static unsafe void RemoveVectorElement(NativeRecord50* @this, uint uIndex)
  {
    // Forwards to the CVectorBase overload with a count of 1, acting on the single element at
    // uIndex.
    RemoveVectorElement((CVectorBase*)@this, uIndex, 1u);
  }

  internal static unsafe void NoOpVectorDestroy(NativeRecord50* @this, void* pvoid)
  {
  }

  /// <summary>
  /// Copies an element as a plain eight-byte move of the stored pointer, with no ownership change,
  /// in line with the empty destroy and release hooks beside it.
  /// </summary>
  internal static unsafe void CopyVectorElement(NativeRecord50* @this, void* pvoidDestination, void* pvoidSource)
  {
    *(long*)pvoidDestination = *(long*)pvoidSource;
  }

  internal static unsafe void NoOpVectorRelease(NativeRecord50* @this, void* pvoid)
  {
  }

  internal static unsafe int InsertConnectionRange(NativeRecord50* @this, uint uIndex, uint uCount, Connection** rElement)
  {
    // Forwards every argument unchanged to RemoveVectorRange on the CVectorBase view and returns
    // its int result.
    return RemoveVectorRange((CVectorBase*)@this, uIndex, uCount, (void*)rElement);
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, me.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotJsonType(internalJSONNode* @this)
  {
    // True unless the first byte is 4 or 5. Subtracting 4 and casting to uint maps 4 to 0 and 5 to
    // 1, while smaller values wrap: byte 3 gives 4294967295 and byte 6 gives 2, both above 1.
    return (uint)(*(byte*)@this - 4) > 1u;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IterEquals(JSONNode.const_iterator* @this, JSONNode.const_iterator* other)
  {
    // Two iterators are equal when their stored eight-byte positions match; no container identity
    // is compared.
    return ((*(long*)@this == *(long*)other) ? 1u : 0u) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IterNotEquals(JSONNode.const_iterator* @this, JSONNode.const_iterator* other)
  {
    return ((*(long*)@this != *(long*)other) ? 1u : 0u) != 0;
  }

  internal static unsafe JSONNode.const_iterator* CopyIterator(JSONNode.const_iterator* @this, JSONNode.const_iterator* orig)
  {
    *(long*)@this = *(long*)orig;
    return @this;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsJsonNodeEmpty(JSONNode* @this)
  {
    // Passes the stored eight-byte value, not the JSONNode's own address, to ctep.
    return ctep(*(long*)@this);
  }

  /// <summary>
  /// Writes into caller-provided __retval and returns it, so the iterator lives in caller memory;
  /// GetJsonEnd follows the same pattern with crmu.
  /// </summary>
  internal static unsafe JSONNode.const_iterator* GetJsonBegin(JSONNode* @this, JSONNode.const_iterator* __retval)
  {
    *(long*)__retval = cruw(*(long*)@this);
    return __retval;
  }

  internal static unsafe JSONNode.const_iterator* GetJsonEnd(JSONNode* @this, JSONNode.const_iterator* __retval)
  {
    *(long*)__retval = crmu(*(long*)@this);
    return __retval;
  }

  internal static unsafe void* FreeDirectoryDownloader(void* arg)
  {
    // A null argument skips ctfd, and the return value is null in both cases.
    if (arg != null)
    {
      ctfd((DirectoryDownloader*)arg);
    }
    return null;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareStringWithSbyte(std.StdStringHandle* _Left, sbyte* _Right)
  {
    return csbq(_Left, _Right);
  }

  internal static unsafe void NoOpAnbDestroy(NativeRecord45* @this, void* pvoid)
  {
  }

  internal static unsafe void CopyAnb(NativeRecord45* @this, void* pvoidDestination, void* pvoidSource)
  {
    *(long*)pvoidDestination = *(long*)pvoidSource;
  }

  internal static unsafe void NoOpAnbRelease(NativeRecord45* @this, void* pvoid)
  {
  }

  internal static unsafe OpaqueNativeBlock50** IdentityEutPtr(OpaqueNativeBlock50** rParam)
  {
    return rParam;
  }

  internal static unsafe OpaqueNativeBlock47** IdentityEusPtr(OpaqueNativeBlock47** rParam)
  {
    return rParam;
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, ep.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void DestroyEvb(std.evb* @this)
  {
    DestroyEvd((std.evd*)@this);
  }

  /// <summary>
  /// Returns the sum of three terms. num3 weighs Ro against a WEPL- and T-dependent reference, and
  /// num2 weighs No and RLR against a TELR- and T-dependent reference. num is a delay term that
  /// stays 0 until T passes a threshold. The wideband flag switches the constants: threshold 100,
  /// exponent 6 and scale 32.25 when set; mT, sT * 6 and 25 otherwise.
  /// </summary>
  internal static double ComputeWidebandLoudness([MarshalAs(UnmanagedType.U1)] bool wideband, double No, double T, double Ro, int TELR, int RLR, int WEPL, int mT, int sT)
  {
    double num;
    double num2;
    double num3;
    if (wideband)
    {
      double num4;
      if (T < 100.0)
      {
        // num4 rises linearly below 100 and meets the fixed 18 at T = 100 (100 * 0.08 + 10 = 18),
        // so there is no jump; T = 50 gives 14.
        num4 = T * 0.08 + 10.0;
      }
      else
      {
        num4 = 18.0;
      }
      // Builds the echo reference: TELR is raised by num4 and by a bump that decays with T
      // squared, then lowered by a log term that grows with T. The result is scaled by 3 and
      // offset by 80, whereas narrowband uses 2.5 and omits num4.
      double y = (Math.Exp(Math.Pow(T, 2.0) * -0.3) * 6.0 + (double)TELR + num4 - Math.Log10((T / 10.0 + 1.0) / (T / 150.0 + 1.0)) * 40.0 - 14.0) * 3.0 + 80.0;
      double num6 = (No - (double)RLR) * -1.5;
      double num8 = num6 - y;
      // sqrt(d^2/4 + 100) + d/2 - 1 acts as a smooth max(d, 0) minus 1: it is 9 at d = 0, tends to
      // d - 1 for large d and to -1 for very negative d. The 1 - e^-T factor makes the term 0 at T
      // = 0 and nearly full by T = 5.
      num2 = (Math.Sqrt(Math.Pow(num8, 2.0) * 0.25 + 100.0) + num8 * 0.5 - 1.0) * (1.0 - Math.Exp(0.0 - T));
      double y2 = Math.Pow(T * 2.0 + 1.0, -0.25) * (((double)WEPL + 7.0) * 10.5);
      double num14 = Ro - y2;
      // Same smooth-max shape with 169: d = 0 gives 13, large d tends to d, and very negative d
      // tends to 0, so num3 stays positive.
      num3 = Math.Sqrt(Math.Pow(num14, 2.0) * 0.25 + 169.0) + num14 * 0.5;
      if (T <= 100.0)
      {
        num = 0.0;
      }
      else
      {
        double num22;
        if (T != 0.0)
        {
          // Computes log2 of T / 100 as a ratio of base-10 logs, so T = 200 gives 1 and T = 400
          // gives 2.
          double y3 = Math.Log10(T / 100.0) / Math.Log10(2.0);
          num22 = y3;
        }
        else
        {
          num22 = 0.0;
        }
        double y4 = num22;
        // For T = 200 and y4 = 1: 2^(1/6) is about 1.1225 and 3 * (1 + 1/729)^(1/6) about 3.0007,
        // so the bracket is about 0.1218 and num about 3.93. For large y4 the roots tend to y4 and
        // y4/3, so num levels off near 2 * 32.25 = 64.5.
        num = (Math.Pow(Math.Pow(y4, 6.0) + 1.0, 1.0 / 6.0) - Math.Pow(Math.Pow(y4 / 3.0, 6.0) + 1.0, 1.0 / 6.0) * 3.0 + 2.0) * 32.25;
      }
    }
    else
    {
      double num23 = (Math.Exp(Math.Pow(T, 2.0) * -0.3) * 6.0 + (double)TELR - Math.Log10((T / 10.0 + 1.0) / (T / 150.0 + 1.0)) * 40.0 - 14.0) * 2.5 + 80.0;
      double num24 = (No - (double)RLR) * -1.5;
      if (T < 1.0)
      {
        // Narrowband sets the echo term to 0 for T below 1, instead of relying only on the 1 -
        // e^-T factor.
        num2 = 0.0;
      }
      else
      {
        double num25 = num24 - num23;
        num2 = (Math.Sqrt(Math.Pow(num25, 2.0) * 0.25 + 100.0) + num25 * 0.5 - 1.0) * (1.0 - Math.Exp(0.0 - T));
      }
      double y5 = Math.Pow(T * 2.0 + 1.0, -0.25) * (((double)WEPL + 7.0) * 10.5);
      double num26 = Ro - y5;
      num3 = Math.Sqrt(Math.Pow(num26, 2.0) * 0.25 + 169.0) + num26 * 0.5;
      double num27 = mT;
      if (T <= num27)
      {
        num = 0.0;
      }
      else
      {
        double num28;
        if (T != 0.0)
        {
          double y6 = Math.Log10(T / num27) / Math.Log10(2.0);
          num28 = y6;
        }
        else
        {
          num28 = 0.0;
        }
        double y7 = num28;
        // The exponent is sT * 6, so sT = 1 gives wideband's curve shape with threshold mT and
        // scale 25; for large T, num approaches 2 * 25 = 50.
        double num29 = (double)sT * 6.0;
        double num30 = 1.0 / num29;
        num = (Math.Pow(Math.Pow(y7, num29) + 1.0, num30) - Math.Pow(Math.Pow(y7 / 3.0, num29) + 1.0, num30) * 3.0 + 2.0) * 25.0;
      }
    }
    return num3 + num2 + num;
  }

  internal static double ComputeBurstLoss(float Ie, float Bpl, double Ppl, int BurstR)
  {
    // Moves Ie toward 95 by the fraction Ppl / (Ppl / BurstR + Bpl), so Ppl = 0 returns Ie. With
    // Ie = 10, Ppl = 10, BurstR = 1 and Bpl = 10, the result is 10/20 * 85 + 10 = 52.5. A larger
    // BurstR shrinks the denominator and raises the result.
    return Ppl / (Ppl / (double)BurstR + (double)Bpl) * (95.0 - (double)Ie) + (double)Ie;
  }

  /// <summary>
  /// Both ints are widened to double before Math.Pow, so PowInt(2, -1) returns 0.5 rather than
  /// following integer arithmetic.
  /// </summary>
  internal static double PowInt(int _Left, int _Right)
  {
    return Math.Pow(_Left, _Right);
  }

  internal static double PowDoubleInt(double _Left, int _Right)
  {
    return Math.Pow(_Left, (double)_Right);
  }

  internal static double PowIntDouble(int _Left, double _Right)
  {
    return Math.Pow(_Left, _Right);
  }

  /// <summary>
  /// Following Math.Log10, an input of 0 yields negative infinity and a negative input yields NaN.
  /// </summary>
  internal static double Log10Int(int _Left)
  {
    return Math.Log10(_Left);
  }

  internal static unsafe void DestroyEvd(std.evd* @this)
  {
    // Passes the same address as both the eve and the evf pointer, so ctgn receives one object
    // through two pointer types.
    ctgn((std.eve*)@this, (std.evf*)@this);
  }

  internal static unsafe std.eve* CastEvdToEve(std.evd* @this)
  {
    return (std.eve*)@this;
  }

  internal static unsafe std.evf* CastEvdToEvf(std.evd* @this)
  {
    return (std.evf*)@this;
  }

  internal static unsafe void FreeEvh(std.evf* _Al, std.evh* _Ptr)
  {
    // Frees one node with an explicit size of 64 bytes, the per-element size AllocateEvhArray
    // uses.
    delete((void*)_Ptr, 64ul);
  }

  internal static unsafe CSdpParser.ERtpCompressionAlgorithm* CastEvcToCompressionAlgorithm(std.evc* _Val)
  {
    return (CSdpParser.ERtpCompressionAlgorithm*)_Val;
  }

  internal static unsafe std.eve* IdentityEve(std.eve* _Val)
  {
    return _Val;
  }

  internal static unsafe std.evf* CastEvlToEvf(std.evl* @this)
  {
    return (std.evf*)@this;
  }

  internal static unsafe std.evc* GetEvcFromEuz(std.euz* @this)
  {
    return (std.evc*)(*(long*)@this);
  }

  internal static unsafe std.eve* CastEvdToEveAlt(std.evd* @this)
  {
    return (std.eve*)@this;
  }

  internal static unsafe std.evi* CastEvdToEvi(std.evd* @this)
  {
    return (std.evi*)@this;
  }

  internal static unsafe void SetEvdHead(std.evd* @this)
  {
    *(long*)@this = (long)cthn((std.evf*)@this);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool LessCompressionAlgorithm(std.evi* @this, CSdpParser.ERtpCompressionAlgorithm* _Left, CSdpParser.ERtpCompressionAlgorithm* _Right)
  {
    // Strict less-than on the underlying int values, so equal algorithms compare false both ways.
    return ((*(int*)_Left < *(int*)_Right) ? 1u : 0u) != 0;
  }

  internal static unsafe std.evh* ExchangeEvhPointer(std.evh** _Val, std.evh** _New_val)
  {
    // Returns the old node pointer after storing the new one; the old node is not freed here.
    std.evh* result = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return result;
  }

  internal static unsafe void FreeEvhAlt(std.evf* _Al, std.evh* _Ptr)
  {
    delete((void*)_Ptr, 64ul);
  }

  internal static unsafe void NoOpEvhObj(std.evh** _Obj)
  {
  }

  internal static unsafe std.evi* IdentityEvi(std.evi* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.eve* IdentityEveAlt(std.eve* _Val)
  {
    return _Val;
  }

  internal static unsafe std.evi* CastEvkToEvi(std.evk* @this)
  {
    return (std.evi*)@this;
  }

  internal static unsafe std.evc* IdentityEvc(std.evc* @this)
  {
    return @this;
  }

  internal static unsafe void NoOpEvcPtr(std.evf* __unnamed000, std.evc* _Ptr)
  {
  }

  internal static unsafe std.evc* IdentityEvcAlt(std.evc* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void CopyEvhObj(std.evh** _Obj, std.evh** _Newobj)
  {
    *(long*)_Obj = *(long*)_Newobj;
  }

  internal static unsafe void DestroyEvo(std.evo* @this)
  {
    ctil((std.evp*)@this);
  }

  internal static unsafe CSdpParser.ERtpCompressionAlgorithm* CastEvcToCompressionAlgorithmAlt(std.evc* _Val)
  {
    return (CSdpParser.ERtpCompressionAlgorithm*)_Val;
  }

  internal static unsafe std.evh* AllocateEvhArray(std.evf* @this, ulong _Count)
  {
    // 288230376151711743 is ulong.MaxValue / 64, the largest node count whose total size fits in a
    // ulong. 63 nodes make 4032 bytes and use @new, while 64 make 4096 and use bwoy.
    if (_Count > 288230376151711743ul)
    {
      bwlt();
    }
    ulong num;
    checked
    {
      num = _Count * 64ul;
    }
    void* _Candidate;
    if (num == 0L)
    {
      _Candidate = null;
    }
    else if (num >= 4096ul)
    {
      _Candidate = bwoy(num);
    }
    else
    {
      _Candidate = @new(num);
    }
    return (std.evh*)_Candidate;
  }

  internal static unsafe std.evf* IdentityEvf(std.evf* @this)
  {
    return @this;
  }

  internal static unsafe void DestroyEvr(std.evr* @this)
  {
    ctil((std.evp*)@this);
  }

  internal static unsafe void CopyEvhObjAlt(std.evh** _Obj, std.evh** _Newobj)
  {
    *(long*)_Obj = *(long*)_Newobj;
  }

  internal static unsafe std.evh** IdentityEvhPtr(std.evh** _Val)
  {
    return _Val;
  }

  internal static unsafe std.evh** IdentityEvhPtrAlt(std.evh** _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.evh* ExchangeEvhPointerAlt(std.evh** _Val, void** _New_val)
  {
    std.evh* result = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return result;
  }

  /// <summary>
  /// Applies the same cap and checked 64-byte multiply as AllocateEvhArray but only returns the
  /// size, so _Count = 3 gives 192.
  /// </summary>
  internal static ulong ComputeEvhBytes(ulong _Count)
  {
    if (_Count > 288230376151711743ul)
    {
      bwlt();
    }
    checked
    {
      return _Count * 64;
    }
  }

  /// <summary>
  /// Stores only the node pointer and does not record _Plist, so the iterator is a single
  /// eight-byte position.
  /// </summary>
  internal static unsafe std.evs* InitEvsIterator(std.evs* @this, std.evh* _Pnode, std.eve* _Plist)
  {
    *(long*)@this = (long)_Pnode;
    return @this;
  }

  internal static unsafe ulong MaxCountEvd(std.evd* @this)
  {
    return 288230376151711743ul;
  }

  internal static unsafe std.evh** IdentityEvhPtrPtr(std.evh** _Arg)
  {
    return _Arg;
  }

  internal static unsafe ulong MaxCountEvf(std.evf* @this)
  {
    return 288230376151711743ul;
  }

  internal static unsafe std.evf* CastEvdToEvf2(std.evd* @this)
  {
    return (std.evf*)@this;
  }

  internal static unsafe std.evf* CastEvlToEvfAlt(std.evl* @this)
  {
    return (std.evf*)@this;
  }

  /// <summary>
  /// Like the other PlacementNew overloads, this returns _Where unchanged without allocating.
  /// </summary>
  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, cj.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void NoOpIGenericRequestListener(IGenericRequestEventListener* @this)
  {
  }

  internal static unsafe CMarshaler* MarshalIGenericRequestPtr(CMarshaler* rMarshaler, IGenericRequest** pPtr)
  {
    caws(rMarshaler, pPtr, 8u);
    return rMarshaler;
  }

  /// <summary>
  /// Forwards to RemoveVectorElement on the CVectorBase view with a count of 1 at uIndex.
  /// </summary>
  internal static unsafe void ReserveBccVector(NativeRecord51* @this, uint uIndex)
  {
    RemoveVectorElement((CVectorBase*)@this, uIndex, 1u);
  }

  internal static unsafe void NoOpBccDestroy(NativeRecord51* @this, void* pvoid)
  {
  }

  internal static unsafe void NoOpBccRelease(NativeRecord51* @this, void* pvoid)
  {
  }

  internal static unsafe void ReserveBcdVector(NativeRecord54* @this, uint uIndex)
  {
    RemoveVectorElement((CVectorBase*)@this, uIndex, 1u);
  }

  internal static unsafe void NoOpBcdDestroy(NativeRecord54* @this, void* pvoid)
  {
  }

  internal static unsafe void CopyBcd(NativeRecord54* @this, void* pvoidDestination, void* pvoidSource)
  {
    *(long*)pvoidDestination = *(long*)pvoidSource;
  }

  internal static unsafe void NoOpBcdRelease(NativeRecord54* @this, void* pvoid)
  {
  }

  internal static unsafe int InsertRequestParams(NativeRecord51* @this, uint uIndex, uint uCount, GenericRequestManager.SRequestParams* rElement)
  {
    // Forwards the index, count and element pointer unchanged to RemoveVectorRange and returns its
    // int result.
    return RemoveVectorRange((CVectorBase*)@this, uIndex, uCount, (void*)rElement);
  }

  internal static unsafe int InsertGenericRequests(NativeRecord54* @this, uint uIndex, uint uCount, IGenericRequest** rElement)
  {
    return RemoveVectorRange((CVectorBase*)@this, uIndex, uCount, (void*)rElement);
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, em.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void NoOpHttpsClientDispose(HttpsClientWindowsLegacy* @this)
  {
  }

  internal static unsafe void NoOpHttpsClientRelease(HttpsClientWindowsLegacy* @this)
  {
  }

  internal static unsafe CMarshaler* MarshalEotPtr(CMarshaler* rMarshaler, NativeRecord56** pPtr)
  {
    caws(rMarshaler, pPtr, 8u);
    return rMarshaler;
  }

  internal static unsafe OpaqueNativeBlock52** IdentityEwePtr(OpaqueNativeBlock52** rParam)
  {
    return rParam;
  }

  internal static unsafe OpaqueNativeBlock35** IdentityEwfPtr(OpaqueNativeBlock35** rParam)
  {
    return rParam;
  }

  internal static unsafe void InsertAATreeElement(RecordBlock182* @this, TokenState* rElement)
  {
    // Passes the element to casm on the CAATreeBase view of the tree; InsertAATreeElementAlt makes
    // the same call.
    casm((CAATreeBase*)@this, rElement);
  }

  internal static unsafe void InsertAATreeElementAlt(RecordBlock182* @this, TokenState* rElement)
  {
    casm((CAATreeBase*)@this, rElement);
  }

  internal static unsafe int InsertAATreeZone(RecordBlock182* @this, TokenState* rElement, void** ppAllocatedZone)
  {
    // Forwards to casr with the ppAllocatedZone out-parameter and returns its int result.
    return casr((CAATreeBase*)@this, rElement, ppAllocatedZone);
  }

  internal static unsafe TokenState* CastEwgToEoy(ewg* @this)
  {
    return (TokenState*)@this;
  }

  internal static unsafe void NoOpEwg(ewg* @this)
  {
  }

  internal static unsafe ewg* IdentityEwg(ewg* @this)
  {
    return @this;
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, hr.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe CMarshaler* MarshalManagedObjectPtr(CMarshaler* rMarshaler, ManagedObject** pPtr)
  {
    caws(rMarshaler, pPtr, 8u);
    return rMarshaler;
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, ql.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void NoOpMediaManagerMessage(MediaManager* @this, [MarshalAs(UnmanagedType.U1)] bool bWaitingCompletion, uint uMessageId, CMarshaler* pParameter)
  {
  }

  internal static unsafe void NoOpMediaManagerEvent(MediaManager* @this, [MarshalAs(UnmanagedType.U1)] bool bWaitingCompletion, uint fromManager, EPialMessage what, int arg1, int arg2, ManagedObject* opq)
  {
  }

  internal static unsafe void ReserveListElement(RecordBlock36* @this, uint uIndex)
  {
    // Forwards to RemoveListItem on the CListBase view with a count of 1, acting on the single
    // item at uIndex.
    RemoveListItem((CListBase*)@this, uIndex, 1u);
  }

  internal static unsafe void NoOpListDestroy(RecordBlock36* @this, void* pvoid)
  {
  }

  internal static unsafe void CopyListElement(RecordBlock36* @this, void* pvoidDestination, void* pvoidSource)
  {
    *(long*)pvoidDestination = *(long*)pvoidSource;
  }

  internal static unsafe void NoOpListRelease(RecordBlock36* @this, void* pvoid)
  {
  }

  internal static unsafe asl** IdentityAslPtr(asl** rParam)
  {
    return rParam;
  }

  internal static unsafe int InsertMediaEventListeners(RecordBlock36* @this, uint uIndex, uint uCount, IMediaEventListener** rElement)
  {
    // Forwards every argument unchanged to RemoveListRange on the CListBase view.
    return RemoveListRange((CListBase*)@this, uIndex, uCount, (void*)rElement);
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, bo.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe OpaqueNativeBlock55** IdentityExcPtr(OpaqueNativeBlock55** rParam)
  {
    return rParam;
  }

  internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, sb.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe ERequestType GetOptionsRequestType(OptionsRequest* @this)
  {
    // Returns the constant ERequestType.Options without reading @this.
    return ERequestType.Options;
  }

  internal static unsafe CMarshaler* MarshalIGenericRequestListenerPtr(CMarshaler* rMarshaler, IGenericRequestEventListener** pPtr)
  {
    // Marshals an eight-byte pointer the same way MarshalConnectionPtr does.
    caws(rMarshaler, pPtr, 8u);
    return rMarshaler;
  }
}
