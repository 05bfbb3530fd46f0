/*
 * Maps typed native structures for certificates, the DNS resolver and a servicing thread onto a
 * small set of generic helpers. Most methods reinterpret a typed pointer as a base type
 * (CListBase, CVectorBase, CAATreeBase, stack_st, and others) and delegate to it, so the object
 * keeps its address and whoever owned it still owns it. Delete* members check for null, run a
 * type-specific cleanup and then free through dcjc, while the matching Destroy* members run only
 * the cleanup. List and vector element hooks come in Construct/Copy/Destruct sets; for
 * pointer-sized elements, construct and destruct do nothing and copy moves 8 bytes. Only a few
 * members hold real logic: decoding record-sorting flags, comparing timer keys, routing resolver
 * messages and reading or swapping flags under a lock.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SubjectAlternateNameNotEquals(CSubjectAlternateName* a, CSubjectAlternateName* rSubjectAlternateName)
	{
		// Returns the negation of ccwf's result for the same two pointers, so this is true exactly
		// when ccwf reports false. The CSubjectAlternateName pointers are passed on as
		// CAlternateNameOpenSsl without any conversion.
		return !ccwf((CAlternateNameOpenSsl*)(nint)a, (CAlternateNameOpenSsl*)(nint)rSubjectAlternateName);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CertificateExtensionNotEquals(CCertificateExtensionOpenSsl* a, CCertificateExtensionOpenSsl* rCertificateExtension)
	{
		// Returns the opposite of cdbp's result for the same pair of extensions, so any change to
		// what cdbp compares changes this method too.
		return !cdbp((CCertificateExtensionOpenSsl*)(nint)a, (CCertificateExtensionOpenSsl*)(nint)rCertificateExtension);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, hi.__clr_placement_new_t tag)
	{
		// Returns the storage address it was given. The size is ignored, and the tag type only
		// picks this overload among the many PlacementNew variants. Any construction has to happen
		// on the returned address afterwards.
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, qi.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, pb.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, ss.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static stack_st* AsnObjectStackToStack(stack_st_ASN1_OBJECT* sk)
	{
		// The element-typed stack is the same memory as the generic stack_st, so the cast changes
		// only the static type. No copy is made, and the result aliases sk.
		return (stack_st*)(nint)sk;
	}

	internal unsafe static stack_st* ConstAsnObjectStackToStack(stack_st_ASN1_OBJECT* sk)
	{
		return (stack_st*)(nint)sk;
	}

	internal unsafe static int ExtendedKeyUsageIsClientAuthentication(CExtendedKeyUsageOpenSsl* a)
	{
		// Every ExtendedKeyUsageIs* method passes cddz a different single-bit mask: 1, 2, 4, 8, 32
		// or 64. For example, 2u has only bit 1 set. To add a new query, use the next unused bit
		// and do not reuse one of these.
		return cddz((CExtendedKeyUsageOpenSsl*)(nint)a, 2u);
	}

	internal unsafe static int ExtendedKeyUsageIsCodeSigning(CExtendedKeyUsageOpenSsl* a)
	{
		return cddz((CExtendedKeyUsageOpenSsl*)(nint)a, 8u);
	}

	internal unsafe static int ExtendedKeyUsageIsOcspSigning(CExtendedKeyUsageOpenSsl* a)
	{
		return cddz((CExtendedKeyUsageOpenSsl*)(nint)a, 32u);
	}

	internal unsafe static int ExtendedKeyUsageIsServerAuthentication(CExtendedKeyUsageOpenSsl* a)
	{
		return cddz((CExtendedKeyUsageOpenSsl*)(nint)a, 1u);
	}

	internal unsafe static int ExtendedKeyUsageIsEmailProtection(CExtendedKeyUsageOpenSsl* a)
	{
		return cddz((CExtendedKeyUsageOpenSsl*)(nint)a, 4u);
	}

	internal unsafe static int ExtendedKeyUsageIsTimeStamping(CExtendedKeyUsageOpenSsl* a)
	{
		return cddz((CExtendedKeyUsageOpenSsl*)(nint)a, 64u);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, ta.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static int KeyUsageIsCrlSign(CKeyUsageOpenSsl* a)
	{
		// Every KeyUsageIs* method gives cdej one single-bit mask. The masks run from 1u (bit 0)
		// up to 32768u (bit 15), and no two methods share a bit.
		return cdej((CKeyUsageOpenSsl*)(nint)a, 2u);
	}

	internal unsafe static int KeyUsageIsDataEncipherment(CKeyUsageOpenSsl* a)
	{
		return cdej((CKeyUsageOpenSsl*)(nint)a, 16u);
	}

	internal unsafe static int KeyUsageIsDecipherOnly(CKeyUsageOpenSsl* a)
	{
		return cdej((CKeyUsageOpenSsl*)(nint)a, 32768u);
	}

	internal unsafe static int KeyUsageIsDigitalSignature(CKeyUsageOpenSsl* a)
	{
		return cdej((CKeyUsageOpenSsl*)(nint)a, 128u);
	}

	internal unsafe static int KeyUsageIsEncipherOnly(CKeyUsageOpenSsl* a)
	{
		return cdej((CKeyUsageOpenSsl*)(nint)a, 1u);
	}

	internal unsafe static int KeyUsageIsKeyAgreement(CKeyUsageOpenSsl* a)
	{
		return cdej((CKeyUsageOpenSsl*)(nint)a, 8u);
	}

	internal unsafe static int KeyUsageIsKeyEncipherment(CKeyUsageOpenSsl* a)
	{
		return cdej((CKeyUsageOpenSsl*)(nint)a, 32u);
	}

	internal unsafe static int KeyUsageIsNonRepudiation(CKeyUsageOpenSsl* a)
	{
		return cdej((CKeyUsageOpenSsl*)(nint)a, 64u);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, hn.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static int NetscapeCertificateTypeIsSslClient(CNetscapeCertificateType* a)
	{
		// Every NetscapeCertificateTypeIs* method passes cdes its own single bit: 1, 2, 4, 16, 32,
		// 64 or 128. Bit 3 (value 8) is not used by any of them.
		return cdes((CNetscapeCertificateType*)(nint)a, 128u);
	}

	internal unsafe static int NetscapeCertificateTypeIsObjectSigning(CNetscapeCertificateType* a)
	{
		return cdes((CNetscapeCertificateType*)(nint)a, 16u);
	}

	internal unsafe static int NetscapeCertificateTypeIsObjectSigningCa(CNetscapeCertificateType* a)
	{
		return cdes((CNetscapeCertificateType*)(nint)a, 1u);
	}

	internal unsafe static int NetscapeCertificateTypeIsSslServer(CNetscapeCertificateType* a)
	{
		return cdes((CNetscapeCertificateType*)(nint)a, 64u);
	}

	internal unsafe static int NetscapeCertificateTypeIsSmime(CNetscapeCertificateType* a)
	{
		return cdes((CNetscapeCertificateType*)(nint)a, 32u);
	}

	internal unsafe static int NetscapeCertificateTypeIsSmimeCa(CNetscapeCertificateType* a)
	{
		return cdes((CNetscapeCertificateType*)(nint)a, 2u);
	}

	internal unsafe static int NetscapeCertificateTypeIsSslCa(CNetscapeCertificateType* a)
	{
		return cdes((CNetscapeCertificateType*)(nint)a, 4u);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, ij.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static stack_st* X509StackToStack(stack_st_X509* sk)
	{
		return (stack_st*)(nint)sk;
	}

	internal unsafe static stack_st* ConstX509StackToStack(stack_st_X509* sk)
	{
		return (stack_st*)(nint)sk;
	}

	internal unsafe static void ResetCertificateChain(CCertificateChain* a)
	{
		// Treats the chain as its CCertificateChainBase and lets ccyi do all the work. No state is
		// kept here.
		ccyi((CCertificateChainBase*)(nint)a);
	}

	internal unsafe static int AddToCertificateChain(CCertificateChain* a, CCertificate* pCertificate, [MarshalAs(UnmanagedType.U1)] bool bInsertRootCertificate)
	{
		// Adds one certificate by passing it and the bInsertRootCertificate flag to the base-chain
		// ccyr overload that takes a single CCertificate. The return code from ccyr comes back
		// unchanged.
		return ccyr((CCertificateChainBase*)(nint)a, (CCertificate*)(nint)pCertificate, bInsertRootCertificate);
	}

	internal unsafe static int AddToCertificateChain(CCertificateChain* a, OpaqueRecord07* pvecCertificates, [MarshalAs(UnmanagedType.U1)] bool bInsertRootCertificate, [MarshalAs(UnmanagedType.U1)] bool bEnforceRelation)
	{
		// Adds a whole collection through the ccyr overload that also takes bEnforceRelation. The
		// collection pointer's type is not changed.
		return ccyr((CCertificateChainBase*)(nint)a, (OpaqueRecord07*)(nint)pvecCertificates, bInsertRootCertificate, bEnforceRelation);
	}

	internal unsafe static cbr** Forward(cbr** rParam)
	{
		// Each Forward overload returns its argument untouched and exists only so a
		// pointer-to-pointer can be passed through with its type kept.
		return rParam;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, hq.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static stack_st* ChainX509StackToStack(stack_st_X509* sk)
	{
		return (stack_st*)(nint)sk;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, ex.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static CPki* ToPki(cca* a)
	{
		// Gives the handle's memory back as a CPki without any lookup. ReleasePkiHandle does
		// nothing and GetPkiHandle returns its input, so a handle obtained this way needs no
		// matching release.
		return (CPki*)(nint)a;
	}

	internal unsafe static void ReleasePkiHandle(cca* a)
	{
	}

	internal unsafe static cca* GetPkiHandle(cca* a)
	{
		return a;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, op.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, gc.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static stack_st* AccessDescriptionStackToStack(stack_st_ACCESS_DESCRIPTION* sk)
	{
		return (stack_st*)(nint)sk;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, hf.__clr_placement_new_t tag)
	{
		return where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PlatformManagerIsEnabled(CPlatformManager* a)
	{
		// The enabled state lives in the first byte of the manager. Any nonzero byte counts as
		// enabled, and PlatformManagerSetEnabled writes the same byte.
		return *(byte*)a != 0;
	}

	internal unsafe static int PlatformManagerVerifyCallback(CPlatformManager* a, int nOk, x509_store_ctx_st* pStore, RecordBlock14* hostnames)
	{
		// Returns the verification result it was given, nOk, unchanged, so this manager never
		// overrides a verdict. The store context and hostnames are not read.
		return nOk;
	}

	internal unsafe static void PlatformManagerSetEnabled(CPlatformManager* a, [MarshalAs(UnmanagedType.U1)] bool bEnabled)
	{
		*(bool*)a = bEnabled;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, rc.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, ho.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static CSocketAddr* GetUnspecifiedAddress()
	{
		// Returns the address held in the static field wjw, so every caller gets the same object.
		return wjw;
	}

	internal static CResolver.ERecordSorting ToRecordSorting(int nRecordSorting)
	{
		// Only the low three bits of nRecordSorting are looked at. If any of them is set and bit 0
		// is clear, bit 1 selects SrvRecord and otherwise bit 2 selects NaptrRecord. For example,
		// 2 gives SrvRecord, 4 gives NaptrRecord and 6 gives SrvRecord because bit 1 is checked
		// first. 3 gives ARecord because bit 0 is set, and 8 gives ARecord because its low three
		// bits are zero. Reaching the inner branch means bit 1 or bit 2 must be set, so the
		// starting value is always replaced there.
		CResolver.ERecordSorting result = CResolver.ERecordSorting.ARecord;
		if (((nRecordSorting >> 0) & 7) != 0 && ((nRecordSorting >> 0) & 1) == 0)
		{
			if (((nRecordSorting >> 1) & 1) != 0)
			{
				result = CResolver.ERecordSorting.SrvRecord;
			}
			else if (((nRecordSorting >> 2) & 1) != 0)
			{
				result = CResolver.ERecordSorting.NaptrRecord;
			}
		}
		else
		{
			result = CResolver.ERecordSorting.ARecord;
		}
		return result;
	}

	internal unsafe static void ReleaseAsyncResolver()
	{
		// ReleaseAsyncResolver and FinalizeCAsyncResolver do the same thing: they pass zfw to cdit
		// and then clear it to zero. A second call therefore passes zero to cdit.
		cdit(zfw);
		zfw = 0L;
	}

	internal unsafe static void FinalizeCAsyncResolver()
	{
		cdit(zfw);
		zfw = 0L;
	}

	internal unsafe static int InitializeCAsyncResolver()
	{
		CAsyncResolver* ptr = cdhh();
		// When cdhh returns null, the fixed error code -2147483647 is returned and cdif is not
		// called. Otherwise the result is whatever cdif returns for that instance.
		return (ptr != null) ? cdif(ptr) : -2147483647;
	}

	internal unsafe static void DeleteQuery(CAsyncResolver.SQuery* pInstance)
	{
		if (pInstance != null)
		{
			// First cleans up the query's contents with cdln, then frees the block with dcjc.
			// Doing this in the other order would clean up memory that has already been freed. A
			// null pointer does nothing.
			cdln((CAsyncResolver.SQuery*)(nint)pInstance);
			dcjc(pInstance);
		}
	}

	internal unsafe static CMarshaler* MarshalQuestionPointer(CMarshaler* rMarshaler, CDnsPacket.SQuestion** pPtr)
	{
		// Each Marshal*Pointer method passes caws the address of the pointer slot and the count 8.
		// It returns the same marshaler, so calls can be chained.
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CMarshaler* MarshalResolverUserPointer(CMarshaler* rMarshaler, IAsyncResolverUser** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CMarshaler* MarshalInFilterPointer(CMarshaler* rMarshaler, int** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CMarshaler* MarshalOutFilterPointer(CMarshaler* rMarshaler, RecordBlock04** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CMarshaler* MarshalDnsPacketPointer(CMarshaler* rMarshaler, CDnsPacket** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CMarshaler* MarshalQueryPointer(CMarshaler* rMarshaler, CAsyncResolver.SQuery** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static void EraseDnsRecordAt(RecordBlock01* a, uint uIndex)
	{
		// Every Erase*At method removes exactly one element at uIndex from the list or vector
		// base. What happens with an out-of-range index depends on RemoveListItem or
		// RemoveVectorElement.
		RemoveListItem((CListBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static int InsertAddressRecords(RecordBlock20* a, uint uIndex, uint uCount, IAsyncResolverUser.SAddressRecord* rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static int InsertAddressRecords(RecordBlock20* a, uint uIndex, uint uCount)
	{
		// Passes null for the element, so the new slots get no source value from the caller.
		// uCount of them are inserted at uIndex.
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, null);
	}

	internal unsafe static void EraseAddressRecordAt(RecordBlock20* a, uint uIndex)
	{
		RemoveListItem((CListBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static int InsertQueries(RecordBlock22* a, uint uIndex, uint uCount)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, null);
	}

	internal unsafe static void ConstructElement(RecordBlock21* a, void* pvoid)
	{
		// NAPTR record elements need real construction, copying and destruction: bwiz builds or
		// copies a record and cdgx tears it down. This differs from the pointer-sized element
		// types in this file, where these hooks are nearly empty.
		bwiz((IAsyncResolverUser.SNaptrRecord*)pvoid);
	}

	internal unsafe static void CopyElement(RecordBlock21* a, void* pvoidDestination, void* pvoidSource)
	{
		bwiz((IAsyncResolverUser.SNaptrRecord*)pvoidDestination, (IAsyncResolverUser.SNaptrRecord*)pvoidSource);
	}

	internal unsafe static void DestructElement(RecordBlock21* a, void* pvoid)
	{
		cdgx((IAsyncResolverUser.SNaptrRecord*)pvoid);
	}

	internal unsafe static void EraseQueryVectorItemAt(OpaqueRecord05* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)(nint)a, uIndex, 1u);
	}

	/// <summary>
	/// Elements of this vector are 8-byte values such as query pointers. Constructing and
	/// destructing them does nothing, and copying moves the 8 bytes, so the vector never owns the
	/// queries it points to.
	/// </summary>
	internal unsafe static void ConstructElement(OpaqueRecord05* a, void* pvoid)
	{
	}

	internal unsafe static void CopyElement(OpaqueRecord05* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void DestructElement(OpaqueRecord05* a, void* pvoid)
	{
	}

	internal unsafe static void DestroyQuery(cct* a)
	{
		// Runs only the query cleanup cdln and does not free the memory. DeleteQuery, by contrast,
		// also calls dcjc.
		cdln((CAsyncResolver.SQuery*)(nint)a);
	}

	internal unsafe static ccu** Forward(ccu** rParam)
	{
		return rParam;
	}

	internal unsafe static cct** Forward(cct** rParam)
	{
		return rParam;
	}

	internal unsafe static ccw** Forward(ccw** rParam)
	{
		return rParam;
	}

	internal unsafe static int InsertQuestions(adi* a, uint uIndex, uint uCount, CDnsPacket.SQuestion** rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static int InsertDnsRecords(RecordBlock01* a, uint uIndex, uint uCount, CDnsPacket.SRecord** rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static int InsertSrvRecords(RecordBlock24* a, uint uIndex, uint uCount, IAsyncResolverUser.SSrvRecord* rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static int InsertVectorQueries(OpaqueRecord05* a, uint uIndex, uint uCount, CAsyncResolver.SQuery** rElement)
	{
		// Vector insertion goes through CVectorBase, while the similar list inserts go through
		// CListBase. The element type decides which base each container uses.
		return InsertVectorElements((CVectorBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static void ConstructElement(RecordBlock23* a, void* pvoid)
	{
	}

	internal unsafe static void CopyElement(RecordBlock23* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void DestructElement(RecordBlock23* a, void* pvoid)
	{
	}

	internal unsafe static int InsertSrvRecordPointers(RecordBlock23* a, uint uIndex, RecordBlock23* rList)
	{
		// This overload copies every element of rList into a at uIndex as one list-to-list insert.
		// It does not insert a counted run taken from a single source value.
		return InsertListElements((CListBase*)(nint)a, uIndex, (CListBase*)(nint)rList);
	}

	internal unsafe static int InsertSrvRecordPointers(RecordBlock23* a, uint uIndex, uint uCount, IAsyncResolverUser.SSrvRecord** rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static void EraseSrvRecordPointerAt(RecordBlock23* a, uint uIndex)
	{
		RemoveListItem((CListBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, cv.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void DeleteSrvRecordData(CDnsPacket.SSrvRecordData* pInstance)
	{
		if (pInstance != null)
		{
			// bwjh cleans up the SRV data before dcjc frees it. DeleteOptRecordData skips this
			// cleanup step and only frees the block.
			bwjh((CDnsPacket.SSrvRecordData*)(nint)pInstance);
			dcjc(pInstance);
		}
	}

	internal unsafe static void DeleteNaptrRecordData(CDnsPacket.SNaptrRecordData* pInstance)
	{
		if (pInstance != null)
		{
			ccvg((CDnsPacket.SNaptrRecordData*)(nint)pInstance);
			dcjc(pInstance);
		}
	}

	internal unsafe static void DeleteOptRecordData(CDnsPacket.SOptRecordData* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal unsafe static void DeleteQuestion(CDnsPacket.SQuestion* pInstance)
	{
		if (pInstance != null)
		{
			// The question pointer is treated as a CString for caxt, which relies on the
			// question's layout starting with that string. The block is then freed.
			caxt((CString*)(nint)pInstance);
			dcjc(pInstance);
		}
	}

	internal unsafe static uint GetDefaultCount(adi* a)
	{
		// Every GetDefaultCount overload in this file returns 0 for its container.
		return 0u;
	}

	internal unsafe static void EraseQuestionAt(adi* a, uint uIndex)
	{
		RemoveListItem((CListBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static void ConstructElement(adi* a, void* pvoid)
	{
	}

	internal unsafe static void CopyElement(adi* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void DestructElement(adi* a, void* pvoid)
	{
	}

	internal unsafe static uint GetDefaultCount(RecordBlock01* a)
	{
		return 0u;
	}

	internal unsafe static void ConstructElement(RecordBlock01* a, void* pvoid)
	{
	}

	internal unsafe static void CopyElement(RecordBlock01* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void DestructElement(RecordBlock01* a, void* pvoid)
	{
	}

	internal unsafe static void DestroySrvRecordData(cdd* a)
	{
		// Destroy* versions run the same cleanup as their Delete* counterparts but never call
		// dcjc, so the caller keeps responsibility for the memory.
		bwjh((CDnsPacket.SSrvRecordData*)(nint)a);
	}

	internal unsafe static void DestroyNaptrRecordData(cde* a)
	{
		ccvg((CDnsPacket.SNaptrRecordData*)(nint)a);
	}

	internal unsafe static void DestroyQuestion(cdf* a)
	{
		caxt((CString*)(nint)a);
	}

	internal unsafe static cdc** Forward(cdc** rParam)
	{
		return rParam;
	}

	internal unsafe static cdd** Forward(cdd** rParam)
	{
		return rParam;
	}

	internal unsafe static cde** Forward(cde** rParam)
	{
		return rParam;
	}

	internal unsafe static cdg** Forward(cdg** rParam)
	{
		return rParam;
	}

	internal unsafe static cdf** Forward(cdf** rParam)
	{
		return rParam;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, bu.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, dg.__clr_placement_new_t tag)
	{
		return where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SocketAddrNotEquals(CSocketAddr* a, CSocketAddr* rFrom)
	{
		// Passes the operands to bykt in the order rFrom then a, and negates the result.
		return !bykt(rFrom, a);
	}

	internal unsafe static void ProcessResolverMessage(CPortableResolver* a, [MarshalAs(UnmanagedType.U1)] bool bWaitingCompletion, uint uMessage, CMarshaler* pParameter)
	{
		// Messages 4 and 5 stay with the portable resolver. Every other code is forwarded to cduv
		// as a CResolverCore message and the method returns right away, so the second switch only
		// ever sees 4 or 5.
		switch (uMessage)
		{
		case 4:
		case 5:
			break;
		default:
			cduv((CResolverCore*)(nint)a, bWaitingCompletion, uMessage, (CMarshaler*)(nint)pParameter);
			return;
		}
		switch (uMessage)
		{
		case 5:
			// Message 5 goes to cdqm and message 4 goes to cdqi. Both receive the marshaled
			// parameter untouched.
			cdqm((CPortableResolver*)(nint)a, (CMarshaler*)(nint)pParameter);
			break;
		case 4:
			cdqi((CPortableResolver*)(nint)a, (CMarshaler*)(nint)pParameter);
			break;
		}
	}

	internal unsafe static CSocketAddr** Forward(CSocketAddr** rParam)
	{
		return rParam;
	}

	internal unsafe static void DeleteTransaction(CResolverCore.STransaction* pInstance)
	{
		if (pInstance != null)
		{
			// Calls cdsb on the transaction with 0 before the memory is freed.
			cdsb((cdq*)(nint)pInstance, 0u);
			dcjc(pInstance);
		}
	}

	internal unsafe static void EraseOutFilterAt(RecordBlock04* a, uint uIndex)
	{
		RemoveListItem((CListBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static void EraseTransactionAt(OpaqueRecord16* a, uint uIndex)
	{
		RemoveVectorElement((CVectorBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static uint GetDefaultCount(RecordBlock032* a)
	{
		return 0u;
	}

	internal unsafe static void EraseNameServerAt(RecordBlock032* a, uint uIndex)
	{
		RemoveListItem((CListBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static void ConstructElement(RecordBlock032* a, void* pvoid)
	{
	}

	internal unsafe static void CopyElement(RecordBlock032* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void DestructElement(RecordBlock032* a, void* pvoid)
	{
	}

	internal unsafe static cdp** Forward(cdp** rParam)
	{
		return rParam;
	}

	internal unsafe static cdr** Forward(cdr** rParam)
	{
		return rParam;
	}

	internal unsafe static cdq** Forward(cdq** rParam)
	{
		return rParam;
	}

	internal unsafe static int InsertResolverNameServers(RecordBlock04* a, uint uIndex, uint uCount, CResolver.SNameServer* rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static int InsertNameServerPointers(RecordBlock032* a, uint uIndex, uint uCount, CPortableResolver.SNameServer** rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, bw.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static int InsertSocketAddresses(RecordBlock13* a, uint uIndex, uint uCount, CSocketAddr* rElement)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, nb.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, ce.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void ConstructElement(OpaqueRecord16* a, void* pvoid)
	{
	}

	internal unsafe static void CopyElement(OpaqueRecord16* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal unsafe static void DestructElement(OpaqueRecord16* a, void* pvoid)
	{
	}

	internal unsafe static int InsertTransactions(OpaqueRecord16* a, uint uIndex, uint uCount, CResolverCore.STransaction** rElement)
	{
		// Transactions are stored as pointers in a vector. Their element hooks copy 8 bytes and
		// construct or destruct nothing, so removing one does not delete the transaction;
		// DeleteTransaction has to be called separately.
		return InsertVectorElements((CVectorBase*)(nint)a, uIndex, uCount, rElement);
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, qu.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, hj.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, fo.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, dz.__clr_placement_new_t tag)
	{
		return where;
	}

	internal static int ToLowerAscii(int ch)
	{
		// Casting to uint makes negative inputs very large, so only 0 to 127 reach isupper. For
		// example, 65 ('A') becomes 97 ('a'), while -1 and 200 come back unchanged.
		if ((uint)ch < 128u && isupper(ch) != 0)
		{
			return tolower(ch);
		}
		return ch;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, ae.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static cew** Forward(cew** rParam)
	{
		return rParam;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, kw.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static CMarshaler* WriteULongData(CMarshaler* a, ulong* rData)
	{
		// Passes caws the address of the 64-bit value and the count 8, then returns the same
		// marshaler so further writes can be chained.
		caws(a, rData, 8u);
		return a;
	}

	internal unsafe static int CompareTimerInfoKeys(cff* rstOneElement, cff* rstOtherElement, void* opq)
	{
		int num = 0;
		// Reads the first 8 bytes of each key as an unsigned 64-bit value and returns 1, 0 or -1.
		// Because the comparison is unsigned, a stored -1 becomes the largest possible value:
		// comparing it with 5 returns 1. The opq argument is never used.
		ulong num2 = (ulong)(*(long*)rstOneElement);
		ulong num3 = (ulong)(*(long*)rstOtherElement);
		if (num2 > num3)
		{
			num = 1;
		}
		else
		{
			int num5;
			if (num2 >= num3)
			{
				num5 = num;
			}
			else
			{
				num5 = -1;
			}
			num = num5;
		}
		return num;
	}

	internal static int InitializeCServicingThread()
	{
		return cdzj();
	}

	internal static void FinalizeCServicingThread()
	{
		cdzk();
	}

	internal unsafe static void DeleteSocketInfo(CServicingThread.SSocket* pInstance)
	{
		if (pInstance != null)
		{
			dcjc(pInstance);
		}
	}

	internal unsafe static CMarshaler* MarshalTimerServiceMgrPointer(CMarshaler* rMarshaler, ITimerServiceMgr** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CBinarySemaphore* ConstructBinarySemaphore(SemaphoreBase* a)
	{
		// Sets up the memory as a CSemaphore using cbrh with the arguments 0, 1 and true, then
		// returns the same address typed as a CBinarySemaphore.
		cbrh((CSemaphore*)(nint)a, 0u, 1u, true);
		return (CBinarySemaphore*)(nint)a;
	}

	internal unsafe static void DestructTimerInfo(cfe* a)
	{
	}

	internal unsafe static void DestructTimerInfoKey(cff* a)
	{
	}

	internal unsafe static uint GetDefaultCount(RecordBlock08* a)
	{
		return 0u;
	}

	internal unsafe static void EraseTimerIndexAt(RecordBlock08* a, uint uIndex)
	{
		RemoveListItem((CListBase*)(nint)a, uIndex, 1u);
	}

	internal unsafe static void* GetTimerIndexAt(RecordBlock08* a, uint uIndex)
	{
		// Returns the address of the element at uIndex as cavx gives it, not a copy. The address
		// may stop being valid after the list is changed.
		return cavx((CListBase*)(nint)a, uIndex);
	}

	internal unsafe static void ConstructElement(RecordBlock08* a, void* pvoid)
	{
	}

	internal unsafe static void DestructElement(RecordBlock08* a, void* pvoid)
	{
	}

	internal unsafe static uint GetDefaultCount(RecordBlock252* a)
	{
		return 0u;
	}

	internal unsafe static int InsertTreeElement(RecordBlock252* a, cfe* rElement)
	{
		// Insertion and removal for both AA trees are done by casl and casm on CAATreeBase. The
		// return code from casl is passed back unchanged.
		return casl((CAATreeBase*)(nint)a, rElement);
	}

	internal unsafe static void RemoveTreeElement(RecordBlock252* a, cfe* rElement)
	{
		casm((CAATreeBase*)(nint)a, rElement);
	}

	internal unsafe static void DestructElement(RecordBlock252* a, void* pvoid)
	{
	}

	internal unsafe static int InsertTreeElement(RecordBlock26* a, cff* rElement)
	{
		return casl((CAATreeBase*)(nint)a, rElement);
	}

	internal unsafe static void RemoveTreeElement(RecordBlock26* a, cff* rElement)
	{
		casm((CAATreeBase*)(nint)a, rElement);
	}

	internal unsafe static void DestructElement(RecordBlock26* a, void* pvoid)
	{
	}

	internal unsafe static cfj** Forward(cfj** rParam)
	{
		return rParam;
	}

	internal unsafe static cfk** Forward(cfk** rParam)
	{
		return rParam;
	}

	internal unsafe static cfl** Forward(cfl** rParam)
	{
		return rParam;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExchangeFlag(UdpSocketBaseHandle* a, [MarshalAs(UnmanagedType.U1)] bool source, bool* pDestination)
	{
		// The lock is a critical section found by reading the pointer stored at the start of the
		// handle and moving two ints past it. The old flag value is read and the new one written
		// while the lock is held, so no other user of the same lock can slip in between.
		EnterCriticalSection(*(int**)a + 2);
		bool result = *(bool*)pDestination != false;
		*pDestination = source;
		LeaveCriticalSection(*(int**)a + 2);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReadFlag(UdpSocketBaseHandle* a, bool* pValue)
	{
		EnterCriticalSection(*(int**)a + 2);
		// Reads the flag while holding the same critical section as ExchangeFlag, so it never sees
		// a write that is only half done.
		bool result = *(bool*)pValue != false;
		LeaveCriticalSection(*(int**)a + 2);
		return result;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, tj.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, js.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void* PlacementNew(ulong size, void* where, w.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static CMarshaler* MarshalTimerServicePointer(CMarshaler* rMarshaler, ITimerService** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CMarshaler* MarshalMessageServicePointer(CMarshaler* rMarshaler, IMessageService** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static CMarshaler* MarshalMarshalerPointer(CMarshaler* rMarshaler, CMarshaler** pPtr)
	{
		caws(rMarshaler, pPtr, 8u);
		return rMarshaler;
	}

	internal unsafe static StreamHandle* AssignTimerServiceEntry(StreamHandle* a, ITimerService* pObject)
	{
		// Stores the service through cefb and returns the entry itself, so assignments can be
		// chained.
		cefb(a, pObject);
		return a;
	}

	internal unsafe static ITimerService* GetTimerService(StreamHandle* a)
	{
		// The service pointer occupies the first 8 bytes of the entry. GetMessageService reads an
		// EventHandle in the same way.
		return *(ITimerService**)a;
	}

	internal unsafe static int InsertTimerInfos(RecordBlock092* a, uint uIndex, uint uCount)
	{
		return InsertListElements((CListBase*)(nint)a, uIndex, uCount, null);
	}

	internal unsafe static void ConstructElement(RecordBlock092* a, void* pvoid)
	{
		// Timer info elements have their own construction and destruction, done by cecl and cecm
		// on STimerInfo. No copy hook is defined for this list here.
		cecl((CServicingThreadDelegate.STimerInfo*)pvoid);
	}

	internal unsafe static void DestructElement(RecordBlock092* a, void* pvoid)
	{
		cecm((CServicingThreadDelegate.STimerInfo*)pvoid);
	}

	internal unsafe static IMessageService* GetMessageService(EventHandle* a)
	{
		return *(IMessageService**)a;
	}

	internal unsafe static cgd** Forward(cgd** rParam)
	{
		return rParam;
	}

	internal unsafe static StreamHandle* CopyTimerServiceEntry(StreamHandle* a, StreamHandle* rSrc)
	{
		*(long*)a = 0L;
		if ((nint)rSrc != (nint)a)
		{
			cefb(a, *(ITimerService**)rSrc);
		}
		return a;
	}

	internal unsafe static void RemoveTreeElement(RecordBlock202* a, ScannerState* rElement)
	{
		casm((CAATreeBase*)(nint)a, rElement);
	}

	internal unsafe static uint* GetUIntReference(cge* a)
	{
		return (uint*)(nint)a;
	}

	internal unsafe static CMarshaler** GetMarshalerReference(cgf* a)
	{
		return (CMarshaler**)(nint)a;
	}

	internal unsafe static void DestructMarshalerReference(cgf* a)
	{
	}

	internal unsafe static StreamHandle* AssignTimerServiceEntry(StreamHandle* a, StreamHandle* rRhs)
	{
		// Assigning an entry to itself skips cefb completely and returns the entry unchanged.
		if ((nint)rRhs != (nint)a)
		{
			cefb(a, *(ITimerService**)rRhs);
		}
		return a;
	}

	internal unsafe static void EraseTreeElement(RecordBlock202* a, ScannerState* rElement)
	{
		casm((CAATreeBase*)(nint)a, rElement);
	}

	internal unsafe static int AllocateTreeElement(RecordBlock202* a, ScannerState* rElement, void** ppAllocatedZone)
	{
		// Passes the tree, the element and the output pointer to casr and returns its result.
		// Where the allocated zone is written depends on casr.
		return casr((CAATreeBase*)(nint)a, rElement, ppAllocatedZone);
	}

	internal unsafe static ScannerState* GetKeyReference(cgh* a)
	{
		// The holder's memory is the key itself, so the cast returns a pointer to that same
		// storage. DestructKeyReference does nothing in return.
		return (ScannerState*)(nint)a;
	}

	internal unsafe static void DestructKeyReference(cgh* a)
	{
	}

	internal unsafe static cgh* GetKeyHolder(cgh* a)
	{
		return a;
	}

	internal unsafe static cgf* GetMarshalerHolder(cgf* a)
	{
		return a;
	}

	internal unsafe static CMarshaler** GetConstMarshalerReference(cgf* a)
	{
		// Works the same way as GetMarshalerReference: it returns the holder's own storage as a
		// CMarshaler slot without copying.
		return (CMarshaler**)(nint)a;
	}
}
