/*
 * Static helpers in one partial class act on native structures through raw pointers. They read and
 * update counters under a critical section found through each object's first field, recast
 * pointers between related structures, and wrap shared vector, AA-tree and comparison routines.
 * Other members return fixed hash sizes. Init/finalize pairs reset static fields (kog, knj, kqf,
 * kqj, koi, tgf, uee, uej) or forward to other routines, and many Register methods hand empty exit
 * handlers to _atexit_m. GetOsVersion caches its first result in g_eOsVersion, so only the first
 * call probes the system.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The four ReleaseFsmState methods, A to D, have empty bodies, so each call returns without
    /// touching the state object.
    /// </summary>
    internal static unsafe void ReleaseFsmStateA(CFsmBaseState* self)
    {
    }

    internal static unsafe void ReleaseFsmStateB(CFsmBaseState* self)
    {
    }

    internal static unsafe void ReleaseFsmStateC(CFsmBaseState* self)
    {
    }

    internal static unsafe void ReleaseFsmStateD(CFsmBaseState* self)
    {
    }

    /// <summary>
    /// Passes the marshaler, data pointer and size unchanged to cawr; any copying, size check or
    /// growth happens there.
    /// </summary>
    internal static unsafe void CopyMarshalData(CMarshaler* self, void* pData, uint uSize)
    {
        cawr(self, pData, uSize);
    }

    /// <summary>
    /// Clears the same five static fields as ResetCMarshalerState, then calls cawx, and reports 0
    /// whatever cawx does.
    /// </summary>
    internal static unsafe int InitializeCMarshalerState()
    {
        kog = 0L;
        knj = 0u;
        kqf = 0u;
        kqj = 0u;
        koi = 0L;
        // This cawx call is the only step that ResetCMarshalerState lacks. The fields are already
        // zero when it runs.
        cawx(true, 0u, false, 0L);
        return 0;
    }

    /// <summary>
    /// Does the same thing as FinalizeCMarshaler: both only call cawy.
    /// </summary>
    internal static void ShutdownCMarshaler()
    {
        cawy();
    }

    /// <summary>
    /// Returns InitializeCMarshalerState's result, which is always 0.
    /// </summary>
    internal static int InitializeCMarshaler()
    {
        return InitializeCMarshalerState();
    }

    internal static void FinalizeCMarshaler()
    {
        cawy();
    }

    /// <summary>
    /// Zeroes the marshaler statics without the cawx call that InitializeCMarshalerState makes
    /// after the same five assignments.
    /// </summary>
    internal static unsafe int ResetCMarshalerState()
    {
        kog = 0L;
        knj = 0u;
        kqf = 0u;
        kqj = 0u;
        koi = 0L;
        return 0;
    }

    internal static void ReleaseCMarshalerResources()
    {
    }

    internal static unsafe HandleBlock** GetHandleBlockPointer(HandleBlock** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Rounds val up to the next multiple of alignment. alignment must be a power of two for the
    /// mask to work. For example, val 13 and alignment 8 give mask 7, and (13 + 7) &amp; ~7 = 16,
    /// while val 16 stays 16. Alignment 0 makes the mask 0xFFFFFFFF and the result 0. A val within
    /// alignment-1 of uint's top wraps: 0xFFFFFFFD with alignment 8 gives 0.
    /// </summary>
    internal static uint AlignUpToPowerOfTwo(uint val, ulong alignment)
    {
        uint num = (uint)(alignment - 1);
        return (num + val) & ~num;
    }

    /// <summary>
    /// Hands the address of OnCStringExitA to _atexit_m as an unmanaged function pointer. The
    /// handler body is empty, so running it changes nothing.
    /// </summary>
    internal static unsafe void RegisterCStringExitHandlerA()
    {
        _atexit_m((delegate*<void>)(&OnCStringExitA));
    }

    internal static void OnCStringExitA()
    {
    }

    /// <summary>
    /// Same registration pattern as the A variant, with OnCStringExitB, which also has an empty
    /// body.
    /// </summary>
    internal static unsafe void RegisterCStringExitHandlerB()
    {
        _atexit_m((delegate*<void>)(&OnCStringExitB));
    }

    internal static void OnCStringExitB()
    {
    }

    /// <summary>
    /// Returns cayl's status unchanged.
    /// </summary>
    internal static int InitializeCString()
    {
        return cayl();
    }

    /// <summary>
    /// The lock is reached by reading the first 8 bytes of self as an address and adding 8. The
    /// same rule is used by every locked accessor here, so they all exclude each other on the same
    /// object. The new value is captured before leaving, so the caller gets the value this call
    /// wrote, not one from a later writer. 65535 wraps to 0.
    /// </summary>
    internal static unsafe ushort IncrementLockedUInt16(LockableBase* self, ushort* pValue)
    {
        EnterCriticalSection((long*)(*(long*)self + 8L));
        ushort num = (ushort)(*pValue + 1);
        *pValue = num;
        ushort result = num;
        LeaveCriticalSection((long*)(*(long*)self + 8L));
        return result;
    }

    internal static unsafe ushort DecrementLockedUInt16(LockableBase* self, ushort* pValue)
    {
        EnterCriticalSection((long*)(*(long*)self + 8L));
        // Adding 65535 and truncating to 16 bits subtracts one. For example, 5 + 65535 = 65540
        // truncates to 4, and 0 becomes 65535.
        ushort num = (ushort)(*pValue + 65535);
        *pValue = num;
        ushort result = num;
        LeaveCriticalSection((long*)(*(long*)self + 8L));
        return result;
    }

    internal static unsafe ushort ReadLockedUInt16(LockableBase* self, ushort* pValue)
    {
        // Reading under the same lock keeps the read from interleaving with a concurrent increment
        // or decrement that uses the same object.
        EnterCriticalSection((long*)(*(long*)self + 8L));
        ushort result = *pValue;
        LeaveCriticalSection((long*)(*(long*)self + 8L));
        return result;
    }

    /// <summary>
    /// Runs cazc on the cell viewed as its base and returns the same address, so the cell is used
    /// as if its layout begins with the base.
    /// </summary>
    internal static unsafe LockableBase* InitializeLockableCell(LockableCell* self)
    {
        cazc((LockableBase*)self);
        return (LockableBase*)self;
    }

    internal static unsafe void FinalizeLockableCell(LockableCell* self)
    {
        // Uses cazd, the same call DeleteLockableBase makes before it frees memory.
        cazd((LockableBase*)self);
    }

    internal static unsafe LockableBase* GetLockableBase(LockableCell* self)
    {
        return (LockableBase*)self;
    }

    internal static unsafe void ReleaseStringInfoCell(StringInfoCell* self)
    {
    }

    internal static unsafe CString.SStringInfo* GetStringInfoFromCell(StringInfoCell* self)
    {
        return (CString.SStringInfo*)self;
    }

    internal static unsafe void ResetStringInfoCell(StringInfoCell* self)
    {
    }

    internal static unsafe StringInfoCell* GetStringInfoCellSelf(StringInfoCell* self)
    {
        return self;
    }

    internal static unsafe void ResetLockableCell(LockableCell* self)
    {
    }

    internal static unsafe LockableCell* GetLockableCellSelf(LockableCell* self)
    {
        return self;
    }

    /// <summary>
    /// Runs cazd first, then frees the 16-byte block only when bit 0 of flags is set. Flags 1 or 3
    /// free it, while 0 or 2 only run the cleanup. self is returned either way, so after a freeing
    /// call the returned address no longer refers to live memory.
    /// </summary>
    internal static unsafe void* DeleteLockableBase(LockableBase* self, uint flags)
    {
        cazd(self);
        if ((flags & 1u) != 0)
        {
            delete((void*)self, 16ul);
        }
        return (void*)self;
    }

    /// <summary>
    /// Both sub-allocator count getters, A and B, return 0 for any allocator.
    /// </summary>
    internal static unsafe uint GetSubAllocatorCountA(CSubAllocator* self)
    {
        return 0u;
    }

    internal static unsafe uint GetSubAllocatorCountB(CSubAllocator* self)
    {
        return 0u;
    }

    /// <summary>
    /// Has an empty body, so the requested block size is not recorded anywhere.
    /// </summary>
    internal static unsafe void SetSubAllocatorBlockSize(CSubAllocator* self, uint uMemoryBlockSizeInBytes)
    {
    }

    /// <summary>
    /// Negates cazu's result, so this is true exactly when cazu reports false for the pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreVectorsNotEqual(CVectorBase* self, CVectorBase* rVectorBase)
    {
        return !cazu(self, rVectorBase);
    }

    internal static unsafe void ResetVersion(CVersion* self)
    {
    }

    /// <summary>
    /// The major number is the first byte of the version structure. SetVersionMajor writes that
    /// same byte.
    /// </summary>
    internal static unsafe byte GetVersionMajor(CVersion* self)
    {
        return *(byte*)self;
    }

    internal static unsafe void SetVersionMajor(CVersion* self, byte unMajor)
    {
        *(byte*)self = unMajor;
    }

    /// <summary>
    /// Negates cbaz's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVersionNotEqual(CVersion* self, CVersion* rVersion)
    {
        return !cbaz(self, rVersion);
    }

    /// <summary>
    /// True when either cbbb or cbaz holds for the pair. If cbbb and cbaz report false, cbaz is not
    /// evaluated twice, since || stops at the first true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVersionAtLeast(CVersion* self, CVersion* rVersion)
    {
        return cbbb(self, rVersion) || cbaz(self, rVersion);
    }

    /// <summary>
    /// The exact negation of IsVersionAtLeast, so for any pair exactly one of the two is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVersionLess(CVersion* self, CVersion* rVersion)
    {
        return !(cbbb(self, rVersion) || cbaz(self, rVersion));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVersionNotLess(CVersion* self, CVersion* rVersion)
    {
        // "Not less" is true when either of the two comparisons holds, the same test as
        // IsVersionAtLeast, so equal versions also give true.
        return cbbb(self, rVersion) || cbaz(self, rVersion);
    }

    /// <summary>
    /// Returns 0 for any list.
    /// </summary>
    internal static unsafe uint GetListBaseCount(CVListBase* self)
    {
        return 0u;
    }

    /// <summary>
    /// The record is passed on as a CVectorBase, so it must begin with the vector base layout. The
    /// status comes from cazw.
    /// </summary>
    internal static unsafe int ShrinkVectorToCapacity(NativeRecordI* self, uint uDownToCapacity)
    {
        return cazw((CVectorBase*)self, uDownToCapacity);
    }

    /// <summary>
    /// Forwards to cazx with the requested capacity and returns its status.
    /// </summary>
    internal static unsafe int GrowVectorToCapacity(NativeRecordI* self, uint uUpToCapacity)
    {
        return cazx((CVectorBase*)self, uUpToCapacity);
    }

    /// <summary>
    /// Passes null as the element source, so what the new slots hold is left to catp.
    /// </summary>
    internal static unsafe int InsertVectorRange(NativeRecordI* self, uint uIndex, uint uCount)
    {
        return catp((CVectorBase*)self, uIndex, uCount, null);
    }

    /// <summary>
    /// Forwards index and count to bwrl. No status is returned to the caller.
    /// </summary>
    internal static unsafe void RemoveVectorRange(NativeRecordI* self, uint uIndex, uint uCount)
    {
        bwrl((CVectorBase*)self, uIndex, uCount);
    }

    /// <summary>
    /// Returns cbcz's status. FinalizeCStringsDictionary pairs with it through cbda.
    /// </summary>
    internal static int InitializeCStringsDictionary()
    {
        return cbcz();
    }

    internal static void FinalizeCStringsDictionary()
    {
        cbda();
    }

    internal static unsafe OpaqueRecord03* GetByteBlockSelf(OpaqueRecord03* self)
    {
        return self;
    }

    internal static unsafe void ReleaseByteBlock(OpaqueRecord03* self)
    {
    }

    internal static unsafe void ConstructByteBlockElement(NativeRecord15* self, void* pvoid)
    {
    }

    internal static unsafe void DestroyByteBlockElement(NativeRecord15* self, void* pvoid)
    {
    }

    /// <summary>
    /// Unlike DeleteLockableBase, no cleanup call runs before the optional free. Bit 0 of flags
    /// alone decides whether the 16 bytes are released, and self is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteByteBlock(OpaqueRecord03* self, uint flags)
    {
        if ((flags & 1u) != 0)
        {
            delete((void*)self, 16ul);
        }
        return (void*)self;
    }

    internal static unsafe OpaqueNativeBlock27** GetBlockHandlePointer(OpaqueNativeBlock27** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Returns eAES128_CBC for any instance, without reading self.
    /// </summary>
    internal static unsafe CCipher.EAlgorithm GetBase64Algorithm(CBase64* self)
    {
        return CCipher.EAlgorithm.eAES128_CBC;
    }

    /// <summary>
    /// The three getters below return 0, 0 and null for any instance.
    /// </summary>
    internal static unsafe uint GetBase64Count(CBase64* self)
    {
        return 0u;
    }

    internal static unsafe uint GetBase64Size(CBase64* self)
    {
        return 0u;
    }

    internal static unsafe NativeRecordA* GetBase64Buffer(CBase64* self)
    {
        return null;
    }

    internal static unsafe CCipher.EMode* GetCipherModePointer(CCipher.EMode* rParam)
    {
        return rParam;
    }

    internal static unsafe CBlob** GetBlobPointer(CBlob** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Reverses the byte order of a 32-bit value. For 0x11223344, the left half gives (0x3300 |
    /// 0x33440000) &lt;&lt; 8 = 0x44330000. The right half gives (0x220000 | 0x1122) &gt;&gt; 8 =
    /// 0x2211. OR-ing them yields 0x44332211.
    /// </summary>
    internal static uint MX_SWAPBYTES(uint un)
    {
        return (((un & 0xFF00u) | (un << 16)) << 8) | (((un & 0xFF0000u) | (un >> 16)) >> 8);
    }

    internal static unsafe void RegisterCCryptoExitHandlerA()
    {
        // Registers OnCCryptoExitA, whose body is empty.
        _atexit_m((delegate*<void>)(&OnCCryptoExitA));
    }

    internal static void OnCCryptoExitA()
    {
    }

    internal static int InitializeCCrypto()
    {
        // Returns cbez's status unchanged.
        return cbez();
    }

    internal static unsafe CCrypto* GetCCryptoFromBase(CryptoBase* self)
    {
        return (CCrypto*)self;
    }

    internal static unsafe void ReleaseCryptoBase(CryptoBase* self)
    {
    }

    internal static unsafe CryptoBase* GetCryptoBaseSelf(CryptoBase* self)
    {
        return self;
    }

    /// <summary>
    /// Reuses the vector comparison, so a blob is compared as the vector base its layout begins
    /// with.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreBlobsNotEqual(CBlob* self, CBlob* rBlob)
    {
        return AreVectorsNotEqual((CVectorBase*)self, (CVectorBase*)rBlob);
    }

    internal static void ReleaseSecurePrng()
    {
    }

    internal static int InitializeCSecurePrngOpenSsl()
    {
        // Returns cbgt's status. The matching finalize method does nothing.
        return cbgt();
    }

    internal static void FinalizeCSecurePrngOpenSsl()
    {
    }

    /// <summary>
    /// These getters report SHA-1's fixed digest: 160 bits, which is 20 bytes.
    /// </summary>
    internal static unsafe CHash.EAlgorithm GetSha1OpenSslAlgorithm(CSha1OpenSsl* self)
    {
        return CHash.EAlgorithm.eSHA1;
    }

    internal static unsafe uint GetSha1OpenSslDigestBits(CSha1OpenSsl* self)
    {
        return 160u;
    }

    internal static unsafe uint GetSha1OpenSslDigestBytes(CSha1OpenSsl* self)
    {
        return 20u;
    }

    internal static unsafe CHash.EAlgorithm GetSha1Algorithm(CSha1* self)
    {
        return CHash.EAlgorithm.eSHA1;
    }

    internal static unsafe uint GetSha1DigestBits(CSha1* self)
    {
        return 160u;
    }

    internal static unsafe uint GetSha1DigestBytes(CSha1* self)
    {
        return 20u;
    }

    /// <summary>
    /// Only clears tgf and reports 0. InitializeCSecureSeedMitosFw does the same.
    /// </summary>
    internal static int InitializeSecureSeedState()
    {
        tgf = 0u;
        return 0;
    }

    internal static void ReleaseSecureSeedState()
    {
    }

    internal static int InitializeCSecureSeedMitosFw()
    {
        tgf = 0u;
        return 0;
    }

    internal static void FinalizeCSecureSeedMitosFw()
    {
    }

    internal static unsafe CHash.EAlgorithm* GetHashAlgorithmPointer(CHash.EAlgorithm* rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Shifting right by 3 divides cbib's result by 8 and drops any remainder. For example, 256
    /// gives 32, and 260 also gives 32.
    /// </summary>
    internal static unsafe uint GetSha2OpenSslBlockBytes(CSha2OpenSsl* self)
    {
        return cbib(self) >> 3;
    }

    /// <summary>
    /// Returns 128 for MD5, which equals the 16-byte digest below times 8.
    /// </summary>
    internal static unsafe uint GetMd5OpenSslBlockBits(CMd5OpenSsl* self)
    {
        return 128u;
    }

    internal static unsafe uint GetMd5OpenSslDigestBytes(CMd5OpenSsl* self)
    {
        return 16u;
    }

    internal static unsafe CHash.EAlgorithm GetMd5OpenSslAlgorithm(CMd5OpenSsl* self)
    {
        return CHash.EAlgorithm.eMD5;
    }

    /// <summary>
    /// The plain MD5 getters return the same fixed values as the OpenSSL-backed ones.
    /// </summary>
    internal static unsafe CHash.EAlgorithm GetMd5Algorithm(CMd5* self)
    {
        return CHash.EAlgorithm.eMD5;
    }

    internal static unsafe uint GetMd5BlockBits(CMd5* self)
    {
        return 128u;
    }

    internal static unsafe uint GetMd5DigestBytes(CMd5* self)
    {
        return 16u;
    }

    internal static void ReleaseUuidGenerator()
    {
    }

    internal static int InitializeCUuidGeneratorMitosFw()
    {
        // Returns cbjl's status unchanged.
        return cbjl();
    }

    internal static void FinalizeCUuidGeneratorMitosFw()
    {
    }

    /// <summary>
    /// Returns its argument unchanged. No random source is used here.
    /// </summary>
    internal static uint GetRandomUInt32(uint random)
    {
        return random;
    }

    internal static unsafe void RegisterCAesExitHandler()
    {
        _atexit_m((delegate*<void>)(&OnCAesExit));
    }

    internal static void OnCAesExit()
    {
    }

    internal static int InitializeCAesOpenSsl()
    {
        // Returns cbkd's status unchanged.
        return cbkd();
    }

    /// <summary>
    /// Cipher modes are held in a shared vector base. Growth, insert and comparison go through the
    /// same vector routines as the other typed vectors.
    /// </summary>
    internal static unsafe int GrowCipherVector(NativeRecordA* self, uint uUpToCapacity)
    {
        return cazx((CVectorBase*)self, uUpToCapacity);
    }

    internal static unsafe void ReleaseCipherVectorItem(NativeRecordA* self, void* pvoid)
    {
    }

    /// <summary>
    /// Each element is copied as one 4-byte int. The release and destroy callbacks around it do
    /// nothing.
    /// </summary>
    internal static unsafe void CopyCipherVectorItem(NativeRecordA* self, void* pvoidDestination, void* pvoidSource)
    {
        *(int*)pvoidDestination = *(int*)pvoidSource;
    }

    internal static unsafe void DestroyCipherVectorItem(NativeRecordA* self, void* pvoid)
    {
    }

    internal static unsafe NativeRecordA* GetCipherVectorFromBase(CipherVectorBase* self)
    {
        return (NativeRecordA*)self;
    }

    internal static unsafe void ReleaseCipherVectorBase(CipherVectorBase* self)
    {
    }

    internal static unsafe CipherVectorBase* GetCipherVectorBaseSelf(CipherVectorBase* self)
    {
        return self;
    }

    /// <summary>
    /// Unlike InsertVectorRange, this passes rElement, so catp has a source element for the new
    /// slots.
    /// </summary>
    internal static unsafe int InsertCipherModes(NativeRecordA* self, uint uIndex, uint uCount, CCipher.EMode* rElement)
    {
        return catp((CVectorBase*)self, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Reinterprets the typed stack as the generic stack pointer without changing the address.
    /// </summary>
    internal static unsafe stack_st* GetGeneralNameStack(stack_st_GENERAL_NAME* sk)
    {
        return (stack_st*)sk;
    }

    internal static unsafe void ReleaseComRefBase(ComRefBase* self)
    {
        // Runs cblq on the object viewed as its reference counter.
        cblq((ComRefCounter*)self);
    }

    internal static unsafe IEComUnknown** GetComUnknownPointer(IEComUnknown** rParam)
    {
        return rParam;
    }

    internal static unsafe ComRefHandle** GetComRefHandlePointer(ComRefHandle** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Same lock rule as the 16-bit helpers: the critical section sits 8 bytes into the block that
    /// self's first field points to. The count is updated as a signed int and read back before
    /// unlocking, so the caller sees the value this call produced.
    /// </summary>
    internal static unsafe uint AddComRef(ComRefCounter* self, uint* pValue)
    {
        EnterCriticalSection((long*)(*(long*)self + 8L));
        (*(int*)pValue)++;
        int num = *(int*)pValue;
        LeaveCriticalSection((long*)(*(long*)self + 8L));
        return (uint)num;
    }

    internal static unsafe uint ReleaseComRef(ComRefCounter* self, uint* pValue)
    {
        // A count of 0 becomes -1 here, which the cast returns as 4294967295.
        EnterCriticalSection((long*)(*(long*)self + 8L));
        (*(int*)pValue)--;
        int num = *(int*)pValue;
        LeaveCriticalSection((long*)(*(long*)self + 8L));
        return (uint)num;
    }

    /// <summary>
    /// Stores source and returns the value that was there before, both under one lock, so no other
    /// locked accessor can slip between the read and the write.
    /// </summary>
    internal static unsafe uint ExchangeComRef(ComRefCounter* self, uint source, uint* pDestination)
    {
        EnterCriticalSection((long*)(*(long*)self + 8L));
        int result = *(int*)pDestination;
        *(int*)pDestination = (int)source;
        LeaveCriticalSection((long*)(*(long*)self + 8L));
        return (uint)result;
    }

    internal static unsafe uint ReadComRef(ComRefCounter* self, uint* pValue)
    {
        // Reads the counter under the same lock used by add, release and exchange on this object.
        EnterCriticalSection((long*)(*(long*)self + 8L));
        int result = *(int*)pValue;
        LeaveCriticalSection((long*)(*(long*)self + 8L));
        return (uint)result;
    }

    internal static unsafe void RegisterComRefExitHandlerA()
    {
        // Registers OnComRefExitA, whose body is empty. The B variant below does the same.
        _atexit_m((delegate*<void>)(&OnComRefExitA));
    }

    internal static void OnComRefExitA()
    {
    }

    internal static unsafe void RegisterComRefExitHandlerB()
    {
        _atexit_m((delegate*<void>)(&OnComRefExitB));
    }

    internal static void OnComRefExitB()
    {
    }

    /// <summary>
    /// Returns casl's result for the class-info element. The record is used as an AA-tree base.
    /// </summary>
    internal static unsafe int FindAATreeClass(RecordBlock27* self, SEComClsInfo* rElement)
    {
        return casl((CAATreeBase*)self, rElement);
    }

    internal static unsafe void InsertAATreeClass(RecordBlock27* self, SEComClsInfo* rElement)
    {
        // Delegates to casm. No status reaches the caller.
        casm((CAATreeBase*)self, rElement);
    }

    internal static unsafe void ReleaseAATreeHandle(RecordBlock27* self, void* pvoid)
    {
    }

    internal static unsafe RecordBlock27* GetAATreeHandle(AATreeNodeBase* self)
    {
        // cbmp is called with null before the pointer is returned. GetAATreeNodeBase gives the
        // same address without this call.
        cbmp((RecordBlock27*)self, null);
        return (RecordBlock27*)self;
    }

    internal static unsafe RecordBlock27* GetAATreeNodeBase(AATreeNodeBase* self)
    {
        return (RecordBlock27*)self;
    }

    internal static unsafe void ReleaseAATreeNode(AATreeNodeBase* self)
    {
    }

    internal static unsafe AATreeNodeBase* GetAATreeNodeSelf(AATreeNodeBase* self)
    {
        return self;
    }

    internal static unsafe IEComUnknown* GetComUnknownFromEComUnknown(CEComUnknown* self)
    {
        return (IEComUnknown*)self;
    }

    internal static unsafe int GrowComUnknownVector(NativeRecord19* self, uint uUpToCapacity)
    {
        return cazx((CVectorBase*)self, uUpToCapacity);
    }

    internal static unsafe void ReleaseComUnknownVectorItem(NativeRecord19* self, void* pvoid)
    {
    }

    /// <summary>
    /// Copies only the pointer value. No reference-count call is made here, and the release and
    /// destroy callbacks are empty.
    /// </summary>
    internal static unsafe void CopyComUnknownVectorItem(NativeRecord19* self, void* pvoidDestination, void* pvoidSource)
    {
        *(IEComUnknown**)pvoidDestination = *(IEComUnknown**)pvoidSource;
    }

    internal static unsafe void DestroyComUnknownVectorItem(NativeRecord19* self, void* pvoid)
    {
    }

    /// <summary>
    /// Passes rElement to catp as the source for the inserted pointer slots.
    /// </summary>
    internal static unsafe int InsertComUnknowns(NativeRecord19* self, uint uIndex, uint uCount, IEComUnknown** rElement)
    {
        return catp((CVectorBase*)self, uIndex, uCount, rElement);
    }

    internal static unsafe void ReleaseAliveObject(CAliveObj* self)
    {
    }

    internal static unsafe int RenameFileOrPath(sbyte* pszOldPathName, sbyte* pszNewPathName)
    {
        // Both paths must be non-null. Otherwise the result is -2147483645 and rename is not
        // called. A zero from rename maps to 0, and any other result maps to -2147483647.
        if (pszOldPathName != null && pszNewPathName != null)
        {
            return (rename(pszOldPathName, pszNewPathName) == 0) ? 0 : (-2147483647);
        }
        return -2147483645;
    }

    /// <summary>
    /// The enum's integer value is passed directly as the mode argument. Null gives -2147483645,
    /// and a nonzero chmod result gives -2147483647.
    /// </summary>
    internal static unsafe int ChangeFileMode(sbyte* pszPathName, CFile.EMode eMode)
    {
        if (pszPathName == null)
        {
            return -2147483645;
        }
        return (chmod(pszPathName, (int)eMode) == 0) ? 0 : (-2147483647);
    }

    internal static unsafe void RegisterMemoryAllocatorExitHandlerA()
    {
        // The three memory-allocator exit registrations, A to C, each hand an empty handler to
        // _atexit_m.
        _atexit_m((delegate*<void>)(&OnMemoryAllocatorExitA));
    }

    internal static void OnMemoryAllocatorExitA()
    {
    }

    internal static unsafe void RegisterMemoryAllocatorExitHandlerB()
    {
        _atexit_m((delegate*<void>)(&OnMemoryAllocatorExitB));
    }

    internal static void OnMemoryAllocatorExitB()
    {
    }

    internal static unsafe void RegisterMemoryAllocatorExitHandlerC()
    {
        _atexit_m((delegate*<void>)(&OnMemoryAllocatorExitC));
    }

    internal static void OnMemoryAllocatorExitC()
    {
    }

    internal static unsafe void NotifyMemoryAllocatorStatisticsNull()
    {
        // Calls cbqe with null only while ube is set. When ube is zero, nothing happens.
        if ((nint)ube != 0)
        {
            cbqe(ube, null);
        }
    }

    internal static unsafe void NotifyMemoryAllocatorStatistics(CMemoryAllocator.SMemoryStatistics* pstMemoryStatistics)
    {
        // Same guard as the null variant, but forwards the caller's statistics pointer.
        if ((nint)ube != 0)
        {
            cbqe(ube, pstMemoryStatistics);
        }
    }

    internal static int InitializeCMemoryAllocator()
    {
        // Returns cbpq's status. FinalizeCMemoryAllocator pairs with it through cbpr.
        return cbpq();
    }

    internal static void FinalizeCMemoryAllocator()
    {
        cbpr();
    }

    /// <summary>
    /// Enters the list's critical section. The caller must pair each call with
    /// UnlockMemoryBlockList on the same list, because the lock is held after return.
    /// </summary>
    internal static unsafe void LockMemoryBlockList(CMemoryAllocator.CMemoryBlockList* self)
    {
        EnterCriticalSection((long*)(*(long*)self + 8L));
    }

    internal static unsafe void UnlockMemoryBlockList(CMemoryAllocator.CMemoryBlockList* self)
    {
        LeaveCriticalSection((long*)(*(long*)self + 8L));
    }

    /// <summary>
    /// Reports true for any size. No limit is checked here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanAllocateMemoryBlock(CMemoryAllocator.CDefaultMemoryBlockAllocator* self, ulong uSize)
    {
        return true;
    }

    internal static unsafe ulong* GetUInt64Pointer(ulong* rParam)
    {
        return rParam;
    }

    /// <summary>
    /// These accessors reinterpret base pointers as their derived types without changing the
    /// address.
    /// </summary>
    internal static unsafe CMemoryAllocator.CMemoryTracker* GetMemoryTracker(MemoryTrackerBase* self)
    {
        return (CMemoryAllocator.CMemoryTracker*)self;
    }

    internal static unsafe CMemoryAllocator.CDefaultMemoryBlockAllocator* GetDefaultMemoryBlockAllocator(MemoryAllocatorBase* self)
    {
        return (CMemoryAllocator.CDefaultMemoryBlockAllocator*)self;
    }

    internal static unsafe void ReleaseMemoryAllocatorBase(MemoryAllocatorBase* self)
    {
    }

    internal static unsafe MemoryAllocatorBase* GetMemoryAllocatorBaseSelf(MemoryAllocatorBase* self)
    {
        return self;
    }

    internal static unsafe void ReleaseMemoryTracker(MemoryTrackerBase* self)
    {
    }

    internal static unsafe MemoryTrackerBase* GetMemoryTrackerSelf(MemoryTrackerBase* self)
    {
        return self;
    }

    /// <summary>
    /// Probes only while the cached value is eUnknownVersion. Every branch assigns another value,
    /// so later calls return the cache. If cbre is true, the result is eWindows98. Otherwise cbrg
    /// is tried with each argument set in order, the first true selects the version, and if none
    /// match the result is eUnknownSystem.
    /// </summary>
    internal static COsVersion.EOsVersion GetOsVersion()
    {
        if (g_eOsVersion == COsVersion.EOsVersion.eUnknownVersion)
        {
            g_eOsVersion = ((!cbre()) ? (cbrg(2, 5, 0) ? COsVersion.EOsVersion.eWindows2000 : (cbrg(2, 5, 1) ? COsVersion.EOsVersion.eWindowsXP : (cbrg(2, 5, 2) ? COsVersion.EOsVersion.eWindows2003 : (cbrg(2, 6, 0) ? COsVersion.EOsVersion.eWindowsVista : (cbrg(2, 6, 1) ? COsVersion.EOsVersion.eWindows7 : (cbrg(2, 6, 2) ? COsVersion.EOsVersion.eWindows8 : (cbrg(2, 6, 3) ? COsVersion.EOsVersion.eWindows81 : ((!cbrg(2, 10)) ? COsVersion.EOsVersion.eUnknownSystem : COsVersion.EOsVersion.eWindows10)))))))) : COsVersion.EOsVersion.eWindows98);
        }
        return g_eOsVersion;
    }

    /// <summary>
    /// Same body as InitializeCSemaphore. uee becomes int.MaxValue, and uej is reset only when it
    /// currently holds 3, leaving other time sources as they are.
    /// </summary>
    internal static void ResetSemaphoreTimeSource()
    {
        uee = 2147483647u;
        if ((int)uej == 3)
        {
            uej = CSemaphore.ETimeSource.eTimeSourceUnknown;
        }
    }

    /// <summary>
    /// Sets uee to 0, the same as FinalizeCSemaphore.
    /// </summary>
    internal static void ClearSemaphoreTimeout()
    {
        uee = 0u;
    }

    internal static void InitializeCSemaphore()
    {
        uee = 2147483647u;
        if ((int)uej == 3)
        {
            uej = CSemaphore.ETimeSource.eTimeSourceUnknown;
        }
    }

    internal static void FinalizeCSemaphore()
    {
        uee = 0u;
    }

    internal static unsafe void RegisterSemaphoreExitHandlerA()
    {
        // Both semaphore exit registrations, A and B, hand empty handlers to _atexit_m.
        _atexit_m((delegate*<void>)(&OnSemaphoreExitA));
    }

    internal static void OnSemaphoreExitA()
    {
    }

    internal static unsafe void RegisterSemaphoreExitHandlerB()
    {
        _atexit_m((delegate*<void>)(&OnSemaphoreExitB));
    }

    internal static void OnSemaphoreExitB()
    {
    }

    /// <summary>
    /// Returns -2147483644 without writing to rnNativeThreadId, so callers must not read it after
    /// this call.
    /// </summary>
    internal static unsafe int GetNativeThreadId(CThread* self, int* rnNativeThreadId)
    {
        return -2147483644;
    }

    /// <summary>
    /// Copies the key's first 8 bytes into the static ugm when no previous-key slot is given,
    /// otherwise into that slot. The copy is made before dcjc(pKey) is called in both branches.
    /// </summary>
    internal static unsafe void SetThreadLocalKey(CThread.STsdKey* pKey, CThread.STsdKey* pPreviousKey)
    {
        if (pPreviousKey == null)
        {
            ugm = *(long*)pKey;
        }
        else
        {
            *(long*)pPreviousKey = *(long*)pKey;
        }
        dcjc(pKey);
    }

    internal static int InitializeCThread()
    {
        // Returns cbsr's status. FinalizeCThread pairs with it through cbss.
        return cbsr();
    }

    internal static void FinalizeCThread()
    {
        cbss();
    }

    /// <summary>
    /// The three Destroy helpers skip null and otherwise pass the instance to dcjc.
    /// </summary>
    internal static unsafe void DestroyThreadLocalElement(CThread.STsdElement* pInstance)
    {
        if (pInstance != null)
        {
            dcjc(pInstance);
        }
    }

    internal static unsafe CThread.EPriority* GetThreadPriorityPointer(CThread.EPriority* rParam)
    {
        return rParam;
    }

    internal static unsafe void DestroyThreadLocalKey(CThread.STsdKey* pInstance)
    {
        if (pInstance != null)
        {
            dcjc(pInstance);
        }
    }

    internal static unsafe void DestroyThreadLocalData(CThread.ThreadSpecificData* pInstance)
    {
        if (pInstance != null)
        {
            dcjc(pInstance);
        }
    }

    internal static unsafe void ReleaseSemaphoreBase(SemaphoreBase* self)
    {
        // Runs cbrj on the object viewed as a CSemaphore.
        cbrj((CSemaphore*)self);
    }

    internal static unsafe CBinarySemaphore* GetBinarySemaphore(SemaphoreBase* self)
    {
        return (CBinarySemaphore*)self;
    }

    internal static unsafe void ReleaseSemaphoreHandle(SemaphoreBase* self)
    {
    }

    internal static unsafe SemaphoreBase* GetSemaphoreBaseSelf(SemaphoreBase* self)
    {
        return self;
    }

    /// <summary>
    /// Runs cbrj first, then frees 24 bytes only when bit 0 of flags is set. self is returned
    /// either way.
    /// </summary>
    internal static unsafe void* DeleteBinarySemaphore(CBinarySemaphore* self, uint flags)
    {
        cbrj((CSemaphore*)self);
        if ((flags & 1u) != 0)
        {
            delete((void*)self, 24ul);
        }
        return (void*)self;
    }

    internal static unsafe OpaqueNativeBlock04** GetThreadHandlePointer(OpaqueNativeBlock04** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock05** GetThreadKeyHandlePointer(OpaqueNativeBlock05** rParam)
    {
        return rParam;
    }

    internal static unsafe OpaqueNativeBlock03** GetThreadDataHandlePointer(OpaqueNativeBlock03** rParam)
    {
        return rParam;
    }

    internal static unsafe void RegisterTimerExitHandlerA()
    {
        // Timer and thread exit registrations below follow the same pattern, each with an empty
        // handler.
        _atexit_m((delegate*<void>)(&OnTimerExitA));
    }

    internal static void OnTimerExitA()
    {
    }

    internal static unsafe void RegisterTimerExitHandlerB()
    {
        _atexit_m((delegate*<void>)(&OnTimerExitB));
    }

    internal static void OnTimerExitB()
    {
    }

    internal static int InitializeCTimer()
    {
        // Returns cbts's status. FinalizeCTimer pairs with it through cbtt.
        return cbts();
    }

    internal static void FinalizeCTimer()
    {
        cbtt();
    }

    internal static unsafe void RegisterThreadExitHandlerA()
    {
        _atexit_m((delegate*<void>)(&OnThreadExitA));
    }

    internal static void OnThreadExitA()
    {
    }

    internal static unsafe void RegisterThreadExitHandlerB()
    {
        _atexit_m((delegate*<void>)(&OnThreadExitB));
    }

    internal static void OnThreadExitB()
    {
    }

    internal static unsafe void RegisterThreadExitHandlerC()
    {
        _atexit_m((delegate*<void>)(&OnThreadExitC));
    }

    internal static void OnThreadExitC()
    {
    }

    /// <summary>
    /// Has an empty body, so no call stacks are traced for any level or node.
    /// </summary>
    internal static unsafe void MxTraceAllCallStacks(EMxTraceLevel eLevel, uint uTraceUniqueId, STraceNode* pstNode)
    {
    }

    internal static void MxTraceSetThreadMessagesPerPeriod(uint uTraceMessagesPerPeriod)
    {
        // A value of 0 is ignored and the previous setting stays. Any value of 1 or more replaces
        // it.
        if (uTraceMessagesPerPeriod >= 1)
        {
            g_uTraceMessagesPerPeriod = uTraceMessagesPerPeriod;
        }
    }

    internal static void MxTraceSetThreadPeriodMs(uint uTracePeriodMs)
    {
        // Values below 10 are ignored. For example, 5 leaves the old period in place, while 10 is
        // stored.
        if (uTracePeriodMs >= 10)
        {
            g_uTracePeriodMs = uTracePeriodMs;
        }
    }

    internal static unsafe STraceNode** GetTraceNodePointer(STraceNode** rParam)
    {
        return rParam;
    }

    internal static unsafe CThread* ReleaseThreadBase(BuiHandle* self)
    {
        // Runs cbrt and then returns the same address typed as CThread.
        cbrt((CThread*)self);
        return (CThread*)self;
    }

    internal static unsafe CThread* GetThreadFromBase(BuiHandle* self)
    {
        return (CThread*)self;
    }

    internal static unsafe CMemoryQueue* ReleaseMemoryQueueBase(MemoryQueueBase* self)
    {
        // Runs caxd on the queue and returns the same address typed as CMemoryQueue.
        caxd((CMemoryQueue*)self);
        return (CMemoryQueue*)self;
    }

    internal static unsafe CMemoryQueue* GetMemoryQueueFromBase(MemoryQueueBase* self)
    {
        return (CMemoryQueue*)self;
    }

    /// <summary>
    /// Has an empty body. Unlike ReleaseMemoryQueueBase, it makes no caxd call.
    /// </summary>
    internal static unsafe void ReleaseMemoryQueueBaseSelf(MemoryQueueBase* self)
    {
    }
}
