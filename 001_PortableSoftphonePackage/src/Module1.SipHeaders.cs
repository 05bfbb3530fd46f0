/*
 * Static helpers that sit behind native containers, SIP header values and transport objects.
 * Vector slots hold one 8-byte value: copy callbacks move those bytes, release callbacks do
 * nothing, and inserts and removals are forwarded to shared vector and list routines.
 * Destroy-style functions always release the object's contents and free the block only when bit 0
 * of their flag is set. Dispose-style functions skip null, release the contents, then pass the
 * pointer to dcjc. Other helpers classify header data types and characters for escaping, swap
 * configuration values under a critical section, map status codes to classes, and register empty
 * exit handlers.
 */
using System.Runtime.InteropServices;

static partial class Module1
{
	/// <summary>
	/// Copies exactly 8 bytes, so each slot holds one pointer-sized value; the pointer is
	/// duplicated, not the object it points to. The matching release callback below is empty, so
	/// the vector never frees what its slots point to.
	/// </summary>
	internal static unsafe void CopySlot(OpaqueRecord15* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseSlot(OpaqueRecord15* a, void* pvoid)
	{
	}

	/// <summary>
	/// Casts the record to its vector base and returns cazx's result unchanged.
	/// </summary>
	internal static unsafe int ReserveCapacity(OpaqueRecord39* a, uint uUpToCapacity)
	{
		return cazx((CVectorBase*)a, uUpToCapacity);
	}

	/// <summary>
	/// Removes a single element by passing a count of 1 to the shared range-removal routine bwrl.
	/// </summary>
	internal static unsafe void RemoveAt(OpaqueRecord39* a, uint uIndex)
	{
		bwrl((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void ReleaseElement(OpaqueRecord39* a, void* pvoid)
	{
	}

	internal static unsafe void CopyElement(OpaqueRecord39* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void ReleaseItem(OpaqueRecord39* a, void* pvoid)
	{
	}

	/// <summary>
	/// Returns its argument unchanged. The other RefIdentity helpers in this class work the same
	/// way for their own pointer types.
	/// </summary>
	internal static unsafe OpaqueNativeBlock22** RefIdentityDpb(OpaqueNativeBlock22** rParam)
	{
		return rParam;
	}

	internal static unsafe ItemRef** RefIdentityDpc(ItemRef** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// This and the other Insert forwarders share catp, which takes the index, the count and a
	/// pointer to the element value.
	/// </summary>
	internal static unsafe int InsertRawHeaders(OpaqueRecord15* a, uint uIndex, uint uCount, CRawHeader** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, rElement);
	}

	internal static unsafe int InsertSipHeaders(OpaqueRecord39* a, uint uIndex, uint uCount, CSipHeader** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, rElement);
	}

	/// <summary>
	/// Passes the same character to cayg and then to cayf, always in that order.
	/// </summary>
	internal static unsafe void ResetString(CString* a, sbyte c)
	{
		cayg(a, c);
		cayf(a, c);
	}

	/// <summary>
	/// Always returns null, whatever the mailbox URI holds.
	/// </summary>
	internal static unsafe sbyte* GetNullScheme(CMailboxUri* a)
	{
		return null;
	}

	internal static unsafe IUri.EUriType GetMailboxUriType(CMailboxUri* a)
	{
		return IUri.EUriType.ENUM_URI_MAILTO;
	}

	/// <summary>
	/// Uses the strict mode, in which a name mismatch makes the parse fail.
	/// </summary>
	internal static unsafe int ParseSummary(CMessageSummary* a, sbyte** rpcPos)
	{
		return ParseSummary(a, rpcPos, CMessageSummary.EParsingErrorBehaviour.ENUM_PES_FAIL_ON_NAME_MISMATCH);
	}

	/// <summary>
	/// Calls cmps before parsing. It runs cmpw only if cmpv returns a non-negative value, and on
	/// any negative result calls cmps again. A failed parse therefore leaves the summary as cmps
	/// sets it, while rpcPos may already have moved. The first negative code is the one returned.
	/// </summary>
	internal static unsafe int ParseSummary(CMessageSummary* a, sbyte** rpcPos, CMessageSummary.EParsingErrorBehaviour eParsingErrorBehaviour)
	{
		cmps(a);
		int result = cmpv(a, rpcPos);
		if (result >= 0)
		{
			result = cmpw(a, rpcPos, eParsingErrorBehaviour);
		}

		if (result < 0)
		{
			cmps(a);
		}

		return result;
	}

	/// <summary>
	/// Treats the summary line's address as a CString and releases it with caxt.
	/// </summary>
	internal static unsafe void ReleaseSummaryLine(CMessageSummary.SSummaryLine* a)
	{
		caxt((CString*)a);
	}

	/// <summary>
	/// Looks the line up by index in the list base and casts the returned pointer to a summary
	/// line.
	/// </summary>
	internal static unsafe CMessageSummary.SSummaryLine* GetSummaryLine(OpaqueRecord04* a, uint uIndex)
	{
		return (CMessageSummary.SSummaryLine*)cmpl((CVListBase*)a, uIndex);
	}

	internal static unsafe void ClearSummaryLines(OpaqueRecord04* a)
	{
		cbbs((CVListBase*)a);
	}

	/// <summary>
	/// Copies the summary line with bzhp, not with a raw byte copy like the pointer slots above.
	/// </summary>
	internal static unsafe void CopySummaryLine(OpaqueRecord04* a, void* pvoidDestination, void* pvoidSource)
	{
		bzhp((CMessageSummary.SSummaryLine*)pvoidDestination, (CMessageSummary.SSummaryLine*)pvoidSource);
	}

	internal static unsafe void ReleaseSummaryLineItem(OpaqueRecord04* a, void* pvoid)
	{
		caxt((CString*)pvoid);
	}

	/// <summary>
	/// Always releases the line's string contents. Bit 0 of A_0 also frees the 32-byte block: A_0 =
	/// 1 destroys and frees it, A_0 = 0 only empties it. The same address is returned either way,
	/// so after a free it must not be used.
	/// </summary>
	internal static unsafe void* DestroySummaryLine(CMessageSummary.SSummaryLine* a, uint A_0)
	{
		caxt((CString*)a);
		if ((A_0 & 1) != 0)
		{
			Module1.delete(a, 32UL);
		}

		return a;
	}

	internal static unsafe int InsertSummaryLines(OpaqueRecord04* a, uint uIndex, uint uCount, CMessageSummary.SSummaryLine* rElement)
	{
		return cbbz((CVListBase*)a, uIndex, uCount, rElement);
	}

	internal static unsafe void ReleaseNameAddr(CNameAddr* a)
	{
	}

	/// <summary>
	/// True for token, text, raw, quoted string and date; every other data type gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTextValuedType(CSipHeader* a, EDataType eConfig)
	{
		switch (eConfig)
		{
			case EDataType.ENUM_DT_TOKEN:
			case EDataType.ENUM_DT_TEXT:
			case EDataType.ENUM_DT_RAW:
			case EDataType.ENUM_DT_QUOTED_STRING:
			case EDataType.ENUM_DT_DATE:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// True for token, text, raw and the four address kinds (name-addr, name-addr list, mailbox
	/// URI, mailbox URI list). Quoted string and date give false here, though IsTextValuedType
	/// accepts them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasUriForm(CSipHeader* a, EDataType eConfig)
	{
		switch (eConfig)
		{
			case EDataType.ENUM_DT_TOKEN:
			case EDataType.ENUM_DT_TEXT:
			case EDataType.ENUM_DT_RAW:
			case EDataType.ENUM_DT_NAME_ADDR_LIST:
			case EDataType.ENUM_DT_NAME_ADDR:
			case EDataType.ENUM_DT_MAILBOX_URI:
			case EDataType.ENUM_DT_MAILBOX_URI_LIST:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// True only for the two list types, name-addr list and mailbox URI list.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindThreeOrFour(CSipHeader* a, EDataType eConfig)
	{
		switch (eConfig)
		{
			case EDataType.ENUM_DT_NAME_ADDR_LIST:
			case EDataType.ENUM_DT_MAILBOX_URI_LIST:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// True only for mailbox URI and mailbox URI list.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindTwoOrFour(CSipHeader* a, EDataType eConfig)
	{
		switch (eConfig)
		{
			case EDataType.ENUM_DT_MAILBOX_URI:
			case EDataType.ENUM_DT_MAILBOX_URI_LIST:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// True for the four address kinds and false for every text-like type.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKindOneTwoThreeFour(CSipHeader* a, EDataType eConfig)
	{
		switch (eConfig)
		{
			case EDataType.ENUM_DT_NAME_ADDR_LIST:
			case EDataType.ENUM_DT_NAME_ADDR:
			case EDataType.ENUM_DT_MAILBOX_URI:
			case EDataType.ENUM_DT_MAILBOX_URI_LIST:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// Two steps: cmki turns the name into a position, then cmko fetches the parameter at that
	/// position.
	/// </summary>
	internal static unsafe CGenericParam* FindGenericParam(CGenParamList* a, sbyte* pszName)
	{
		return cmko(a, cmki(a, pszName));
	}

	/// <summary>
	/// Negates cmsz, so the result is false whenever cmsz reports a match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDifferent(CSipHeader* a, CSipHeader* rSrc)
	{
		return !cmsz(a, rSrc);
	}

	internal static unsafe CSipHeader.SDateForm* CopyDateForm(CSipHeader.SDateForm* a, CSipHeader.SDateForm* A_0)
	{
		cmjk((CDate*)a, (CDate*)A_0);
		return a;
	}

	internal static unsafe CSipHeader.SMailboxUriForm* CopyMailboxUriForm(CSipHeader.SMailboxUriForm* a, CSipHeader.SMailboxUriForm* A_0)
	{
		cmoz((CMailboxUri*)a, (CMailboxUri*)A_0);
		return a;
	}

	/// <summary>
	/// Calls cmte only while the static flag axou is set. It falls back to cmtd when the flag is
	/// clear or when cmte returns null, so cmtd's value is used whenever the first source gives
	/// nothing.
	/// </summary>
	internal static unsafe sbyte* GetHeaderValue(CSipHeader* a)
	{
		sbyte* value = null;
		if (axou)
		{
			value = cmte(a);
		}

		if (value == null)
		{
			value = cmtd(a);
		}

		return value;
	}

	/// <summary>
	/// Runs cmjj on the date field in place and returns the same address, so the call can be
	/// chained.
	/// </summary>
	internal static unsafe CSipHeader.SDateForm* InitDateForm(CSipHeader.SDateForm* a)
	{
		cmjj((CDate*)a);
		return a;
	}

	internal static unsafe CSipHeader.SMailboxUriForm* InitMailboxUriForm(CSipHeader.SMailboxUriForm* a)
	{
		cmow((CMailboxUri*)a);
		return a;
	}

	/// <summary>
	/// Same pattern as DestroySummaryLine: cmqr always runs, and bit 0 of A_0 frees a 48-byte
	/// block.
	/// </summary>
	internal static unsafe void* DestroyNameAddrForm(CSipHeader.SNameAddrForm* a, uint A_0)
	{
		cmqr((CNameAddr*)a);
		if ((A_0 & 1) != 0)
		{
			Module1.delete(a, 48UL);
		}

		return a;
	}

	/// <summary>
	/// cmoy always runs; bit 0 of A_0 frees an 80-byte block.
	/// </summary>
	internal static unsafe void* DestroyMailboxUriForm(CSipHeader.SMailboxUriForm* a, uint A_0)
	{
		cmoy((CMailboxUri*)a);
		if ((A_0 & 1) != 0)
		{
			Module1.delete(a, 80UL);
		}

		return a;
	}

	/// <summary>
	/// cmus always runs; bit 0 of A_0 frees a 104-byte block.
	/// </summary>
	internal static unsafe void* DestroyTokenForm(CSipHeader.STokenForm* a, uint A_0)
	{
		cmus(a);
		if ((A_0 & 1) != 0)
		{
			Module1.delete(a, 104UL);
		}

		return a;
	}

	internal static unsafe void ReleaseNameAddrForm(CSipHeader.SNameAddrForm* a)
	{
		cmqr((CNameAddr*)a);
	}

	internal static unsafe void ReleaseMailboxUriForm(CSipHeader.SMailboxUriForm* a)
	{
		cmoy((CMailboxUri*)a);
	}

	internal static unsafe DjrRef** RefIdentityDjr(DjrRef** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Passes the token to cmuf as a CString, so token and string share one layout here.
	/// </summary>
	internal static unsafe int SetHeaderValue(CSipHeader* a, sbyte* szName, CToken* rValue)
	{
		return cmuf(a, szName, (CString*)rValue);
	}

	internal static unsafe void ReleaseBodySlot(OpaqueRecord40* a, void* pvoid)
	{
	}

	/// <summary>
	/// Same 8-byte pointer copy as CopySlot; release and destroy for body slots do nothing.
	/// </summary>
	internal static unsafe void CopyBodySlot(OpaqueRecord40* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyBodySlot(OpaqueRecord40* a, void* pvoid)
	{
	}

	internal static unsafe int InsertMessageBodies(OpaqueRecord40* a, uint uIndex, uint uCount, CSipMessageBody** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, rElement);
	}

	internal static unsafe DrsRef** RefIdentityDrs(DrsRef** rParam)
	{
		return rParam;
	}

	internal static unsafe DrtRef** RefIdentityDrt(DrtRef** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Always passes true as cmyj's third argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AssignUri(CSipUri* a, IUri* rSrc)
	{
		return cmyj(a, rSrc, true);
	}

	/// <summary>
	/// True only for carriage return (13) and line feed (10).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool MxStringHelperIsUnescapable(sbyte cChar)
	{
		int result;
		if (cChar != 13 && cChar != 10)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}

		return result != 0;
	}

	/// <summary>
	/// True only for the double quote (34) and the backslash (92).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool MxStringHelperIsEscapedOnly(sbyte cChar)
	{
		int result;
		if (cChar != 34 && cChar != 92)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}

		return result != 0;
	}

	/// <summary>
	/// True for 1 through 31 and for 127. NUL (0) gives false, and so do bytes 128 and above, which
	/// are negative as sbyte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool MxStringHelperIsCtrl(sbyte cChar)
	{
		int result;

		if (cChar > 0 && cChar < 32 || cChar == 127)
			result = 1;
		else
			result = 0;

		return result != 0;
	}

	/// <summary>
	/// Printable ASCII from 33 to 126, except the quote and the backslash, counts as one character.
	/// A byte with the high bit set also counts as one; it is negative as sbyte, so only the second
	/// test catches it. Everything else, space included, is measured by cmyt. Examples: 'A' (65)
	/// gives 1, 0xC3 gives 1, and '"' (34) or space (32) go to cmyt.
	/// </summary>
	internal static unsafe uint GetEscapedCharLength(sbyte* pszString)
	{
		sbyte cChar = *pszString;
		bool isPlain = cChar >= 33 && cChar <= 126 && cChar != 34 && cChar != 92;

		if (isPlain || (cChar & 128) != 0)
		{
			return 1U;
		}

		return cmyt(pszString);
	}

	/// <summary>
	/// True exactly when bit 7 is set, that is, when the sbyte is negative.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHighBitSet(sbyte cChar)
	{
		bool result = false;
		bool highBit;
		if ((cChar & 128) == 0)
		{
			highBit = result;
		}
		else
		{
			highBit = true;
		}

		result = highBit;
		return result;
	}

	/// <summary>
	/// Skips null. cmzs runs before dcjc releases the memory, so the contents are released while
	/// the block is still valid.
	/// </summary>
	internal static unsafe void DisposeSipObject(SipObjectBase* pInstance)
	{
		if (pInstance != null)
		{
			cmzs((CriticalSectionHolder*)pInstance);
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// Bit 0 of A_0 frees a 24-byte block after cmzs.
	/// </summary>
	internal static unsafe void* DestroySipObjectWithSize(SipObject* a, uint A_0)
	{
		cmzs((CriticalSectionHolder*)a);
		if ((A_0 & 1) != 0)
		{
			Module1.delete(a, 24UL);
		}

		return a;
	}

	internal static unsafe void ReleaseSipObject(SipObject* a)
	{
		cmzs((CriticalSectionHolder*)a);
	}

	internal static unsafe void ReleaseSipObjectBase(SipObjectBase* a)
	{
		cmzs((CriticalSectionHolder*)a);
	}

	internal static unsafe SipObject** RefIdentityDsh(SipObject** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Reads a pointer stored at the start of a and adds 8 bytes to reach the critical section. The
	/// read and the write happen under that lock, so the swap is atomic with respect to other users
	/// of that lock. If *pDestination holds X and source is Y, the call returns X and leaves Y
	/// stored.
	/// </summary>
	internal static unsafe CStringHelper.ESipEscapeHexCase ExchangeEscapeHexCase(CriticalSectionHolder* a, CStringHelper.ESipEscapeHexCase source, CStringHelper.ESipEscapeHexCase* pDestination)
	{
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		CStringHelper.ESipEscapeHexCase result = *pDestination;
		*pDestination = source;
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		return result;
	}

	internal static unsafe IUri.EUriType GetTelUriType(CTelUri* a)
	{
		return IUri.EUriType.ENUM_URI_TEL;
	}

	internal static unsafe IUri.ESpecialCharactersAllowed* RefIdentityEscapeFlags(IUri.ESpecialCharactersAllowed* rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Skips caxv when both pointers are the same object. The CString and char overloads below do
	/// not make this check.
	/// </summary>
	internal static unsafe CToken* AssignToken(CToken* a, CToken* rSrc)
	{
		if (rSrc != a)
		{
			caxv((CString*)a, (CString*)rSrc);
		}

		return a;
	}

	internal static unsafe CToken* AssignToken(CToken* a, CString* rstrSrc)
	{
		caxv((CString*)a, rstrSrc);
		return a;
	}

	internal static unsafe CToken* AssignToken(CToken* a, sbyte* szSrc)
	{
		caxv((CString*)a, szSrc);
		return a;
	}

	/// <summary>
	/// Negates cnav; the overload that takes a C string works the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTokenDifferent(CToken* a, CToken* rSrc)
	{
		return !cnav(a, rSrc);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTokenDifferent(CToken* a, sbyte* szSrc)
	{
		return !cnav(a, szSrc);
	}

	/// <summary>
	/// The schemes count as the same only when MxStringCaseCompare returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameScheme(sbyte* szFirstScheme, sbyte* szSecScheme)
	{
		return MxStringCaseCompare(szFirstScheme, szSecScheme) == 0;
	}

	/// <summary>
	/// Registers ShutdownStep1 with _atexit_m. The handler body is empty, so the exit call has no
	/// effect; steps 2 to 7 below follow the same pattern.
	/// </summary>
	internal static unsafe void RegisterShutdownStep1()
	{
		_atexit_m(&ShutdownStep1);
	}

	internal static void ShutdownStep1()
	{
	}

	/// <summary>
	/// Comparator callback: dereferences both pointers to get the two strings and ignores opq.
	/// </summary>
	internal static unsafe int CompareConstCharPointers(sbyte** rpszFirst, sbyte** rpszSecond, void* opq)
	{
		return MxStringCaseCompare(*rpszFirst, *rpszSecond);
	}

	/// <summary>
	/// Calls cncj with 0 on the handle's storage, then returns the same address seen as a zone
	/// entry.
	/// </summary>
	internal static unsafe RecordBlock51* InitZoneEntry(ZoneHandle* a)
	{
		cncj((RecordBlock51*)a, 0);
		return (RecordBlock51*)a;
	}

	internal static unsafe RecordBlock51* CastToZoneEntry(ZoneHandle* a)
	{
		return (RecordBlock51*)a;
	}

	internal static unsafe void ReleaseZoneHandle(ZoneHandle* a)
	{
	}

	internal static unsafe ZoneHandle* RefIdentityZoneHandle(ZoneHandle* a)
	{
		return a;
	}

	/// <summary>
	/// Forwards to casr on the AA-tree base. casr gets ppAllocatedZone to fill in and returns its
	/// own status unchanged.
	/// </summary>
	internal static unsafe int FindOrAllocateZone(RecordBlock072* a, LookupEntry* rElement, void** ppAllocatedZone)
	{
		return casr((CAATreeBase*)a, rElement, ppAllocatedZone);
	}

	/// <summary>
	/// This cast and the others around it reinterpret the same address and do no work.
	/// </summary>
	internal static unsafe sbyte** CastToStringRef(StringRefHolder* a)
	{
		return (sbyte**)a;
	}

	internal static unsafe ESipHeaderType* CastToHeaderType(HeaderTypeHolder* a)
	{
		return (ESipHeaderType*)a;
	}

	internal static unsafe void ReleaseHeaderTypeHolder(HeaderTypeHolder* a)
	{
	}

	internal static unsafe HeaderTypeHolder* RefIdentityHeaderTypeHolder(HeaderTypeHolder* a)
	{
		return a;
	}

	internal static unsafe void ReleaseStringRefHolder(StringRefHolder* a)
	{
	}

	internal static unsafe StringRefHolder* RefIdentityStringRefHolder(StringRefHolder* a)
	{
		return a;
	}

	internal static unsafe sbyte** CastToStringRefAlt(StringRefHolder* a)
	{
		return (sbyte**)a;
	}

	internal static unsafe ESipHeaderType* CastToHeaderTypeAlt(HeaderTypeHolder* a)
	{
		return (ESipHeaderType*)a;
	}

	/// <summary>
	/// The two casts keep the address unchanged; the middle type only links the two record views.
	/// </summary>
	internal static unsafe LookupEntry* CastToZoneElement(ZoneRecord* a)
	{
		RecordBlock51* dtPtr = (RecordBlock51*)a;
		return (LookupEntry*)dtPtr;
	}

	internal static unsafe void ReleaseZoneRecord(ZoneRecord* a)
	{
	}

	internal static unsafe ZoneRecord* RefIdentityZoneRecord(ZoneRecord* a)
	{
		return a;
	}

	internal static unsafe void RegisterShutdownStep2()
	{
		_atexit_m(&ShutdownStep2);
	}

	internal static void ShutdownStep2()
	{
	}

	internal static unsafe void RegisterShutdownStep3()
	{
		_atexit_m(&ShutdownStep3);
	}

	internal static void ShutdownStep3()
	{
	}

	internal static unsafe void RegisterShutdownStep4()
	{
		_atexit_m(&ShutdownStep4);
	}

	internal static void ShutdownStep4()
	{
	}

	/// <summary>
	/// Subtracting 100 in ushort wraps codes below 100 to large values, so 100 to 699 is the only
	/// range that passes the check. Inside it the class is uCode / 100 - 1; anything else gives 6.
	/// Examples: 180 gives 0, 486 gives 3, 699 gives 5, 700 (uValue 600) gives 6, and 99 (uValue
	/// 65535) gives 6.
	/// </summary>
	internal static ESipStatusClass MxGetSipStatusClass(ushort uCode)
	{
		ushort uValue = (ushort)(uCode - 100U);
		int result = 6;
		if (uValue <= 599U)
		{
			result = (int)(uCode / 100U) - 1;
		}

		return (ESipStatusClass)result;
	}

	/// <summary>
	/// True only for TCP and TLS; every other transport gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStreamTransport(ESipTransport eTransport)
	{
		int result;
		if (eTransport != ESipTransport.ENUM_ST_TCP)
		{
			result = (eTransport != ESipTransport.ENUM_ST_TLS) ? 0 : 1;
		}
		else
		{
			result = 1;
		}

		return result != 0;
	}

	/// <summary>
	/// Empty handler: the received packet is ignored.
	/// </summary>
	internal static unsafe void OnPacketReceived(CSipTransaction* a, CSipPacket* rPacket)
	{
	}

	internal static unsafe CSipTransaction.SAsyncTransportData** RefIdentityAsyncData(CSipTransaction.SAsyncTransportData** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Returns the static flag azrg.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetInitialized()
	{
		return azrg;
	}

	/// <summary>
	/// Same dispose pattern as DisposeSipObject, with cngu releasing the contents.
	/// </summary>
	internal static unsafe void DisposeSocketObject(SocketObjectBase* pInstance)
	{
		if (pInstance != null)
		{
			cngu((MatchingSchemeHolder*)pInstance);
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// Bit 0 of A_0 frees a 24-byte block after cngu.
	/// </summary>
	internal static unsafe void* DestroySocketObjectWithSize(SocketObjectImpl* a, uint A_0)
	{
		cngu((MatchingSchemeHolder*)a);
		if ((A_0 & 1) != 0)
		{
			Module1.delete(a, 24UL);
		}

		return a;
	}

	internal static unsafe void ReleaseSocketObjectImpl(SocketObjectImpl* a)
	{
		cngu((MatchingSchemeHolder*)a);
	}

	internal static unsafe void ReleaseSocketObjectBase(SocketObjectBase* a)
	{
		cngu((MatchingSchemeHolder*)a);
	}

	internal static unsafe SocketObjectImpl** RefIdentitySocketObjectImpl(SocketObjectImpl** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Same locked swap as ExchangeEscapeHexCase, using the critical section 8 bytes past the
	/// pointer stored at a.
	/// </summary>
	internal static unsafe ISipCoreConfig.ERfc3261ServerNonInviteTransactionMatchingScheme ExchangeMatchingScheme(MatchingSchemeHolder* a, ISipCoreConfig.ERfc3261ServerNonInviteTransactionMatchingScheme source, ISipCoreConfig.ERfc3261ServerNonInviteTransactionMatchingScheme* pDestination)
	{
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		ISipCoreConfig.ERfc3261ServerNonInviteTransactionMatchingScheme result = *pDestination;
		*pDestination = source;
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(*(long*)a + 8L));
		return result;
	}

	/// <summary>
	/// Returns cmtf's list pointer and leaves the status in *rres.
	/// </summary>
	internal static unsafe CGenParamList* FindGenericParamResult(CSipHeader* a, int* rres)
	{
		return cmtf(a, rres);
	}

	/// <summary>
	/// The first 8 bytes hold a handle. A non-zero handle goes to cnwt and is then zeroed, so a
	/// second call does nothing.
	/// </summary>
	internal static unsafe void ReleaseAsyncHandle(CSipTransaction.SAsyncTransportData* a)
	{
		ulong ptr = (ulong) (*(long*)a);
		if (ptr != 0ul)
		{
			cnwt(ptr);
			*(long*)a = 0L;
		}
	}

	/// <summary>
	/// Same two-step lookup as FindGenericParam: cmki gives the position and cmko fetches it.
	/// </summary>
	internal static unsafe CGenericParam* FindGenericParamByName(CGenParamList* a, sbyte* pszName)
	{
		return cmko(a, cmki(a, pszName));
	}

	/// <summary>
	/// Skips null, releases the handle as ReleaseAsyncHandle does, then passes the block to dcjc.
	/// </summary>
	internal static unsafe void DisposeAsyncData(CSipTransaction.SAsyncTransportData* pInstance)
	{
		if (pInstance != null)
		{
			ulong ptr;

			ptr = (ulong)(*(long*)pInstance);
			if (ptr != 0ul)
			{
				cnwt(ptr);
				*(long*)pInstance = 0L;
			}

			dcjc(pInstance);
		}
	}

	internal static unsafe ESipMethod* RefIdentitySipMethod(ESipMethod* rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Releases and zeroes the handle first; bit 0 of A_0 then frees a 16-byte block.
	/// </summary>
	internal static unsafe void* DestroyAsyncDataWithSize(AsyncTransportData* a, uint A_0)
	{
		ulong ptr;

		ptr = (ulong)(*(long*)a);
		if (ptr != 0ul)
		{
			cnwt(ptr);
			*(long*)a = 0L;
		}

		if ((A_0 & 1) != 0)
		{
			Module1.delete(a, 16UL);
		}

		return a;
	}

	internal static unsafe void ReleaseAsyncData(AsyncTransportData* a)
	{
		ulong ptr = (ulong) (*(long*)a);
		if (ptr != 0ul)
		{
			cnwt(ptr);
			*(long*)a = 0L;
		}
	}

	internal static unsafe AsyncTransportData** RefIdentityAsyncData(AsyncTransportData** rParam)
	{
		return rParam;
	}

	internal static unsafe AsyncTransportDataRef** RefIdentityAsyncDataRef(AsyncTransportDataRef** rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Stores both managers in the statics azqt and azqg, replacing any earlier values.
	/// </summary>
	internal static unsafe void SetTransportManagers(ISipTransportMgr* rTransportMgr, CSipTransactionMgr* rTransactionMgr)
	{
		azqt = rTransportMgr;
		azqg = rTransactionMgr;
	}

	/// <summary>
	/// Calls caws with a size of 8, exactly one pointer, and returns the marshaler so calls can be
	/// chained.
	/// </summary>
	internal static unsafe CMarshaler* CopyTransportUser(CMarshaler* rMarshaler, ISipTransportUser** pPtr)
	{
		caws(rMarshaler, pPtr, 8U);
		return rMarshaler;
	}

	/// <summary>
	/// Always returns 0 and ignores the record.
	/// </summary>
	internal static unsafe uint GetZeroCount(NativeRecord07* a)
	{
		return 0U;
	}

	/// <summary>
	/// Removes uCount elements starting at uIndex through bwrl; RemoveAt below is the same call
	/// with a count of 1.
	/// </summary>
	internal static unsafe void RemoveRange(NativeRecord07* a, uint uIndex, uint uCount)
	{
		bwrl((CVectorBase*)a, uIndex, uCount);
	}

	internal static unsafe void RemoveAt(NativeRecord07* a, uint uIndex)
	{
		bwrl((CVectorBase*)a, uIndex, 1U);
	}

	internal static unsafe void ReleaseTransaction(NativeRecord07* a, void* pvoid)
	{
	}

	/// <summary>
	/// Pointer-slot copy of 8 bytes; release and destroy for transaction slots do nothing.
	/// </summary>
	internal static unsafe void CopyTransaction(NativeRecord07* a, void* pvoidDestination, void* pvoidSource)
	{
		*(long*)pvoidDestination = *(long*)pvoidSource;
	}

	internal static unsafe void DestroyTransaction(NativeRecord07* a, void* pvoid)
	{
	}

	internal static unsafe int InsertTransactions(NativeRecord07* a, uint uIndex, uint uCount, CSipTransaction** rElement)
	{
		return catp((CVectorBase*)a, uIndex, uCount, rElement);
	}

	internal static unsafe void RegisterShutdownStep5()
	{
		_atexit_m(&ShutdownStep5);
	}

	internal static void ShutdownStep5()
	{
	}

	internal static unsafe void RegisterShutdownStep6()
	{
		_atexit_m(&ShutdownStep6);
	}

	internal static void ShutdownStep6()
	{
	}

	internal static unsafe void RegisterShutdownStep7()
	{
		_atexit_m(&ShutdownStep7);
	}

	internal static void ShutdownStep7()
	{
	}

	/// <summary>
	/// Runs cnlr on the storage in place and returns the same address with the manager type.
	/// </summary>
	internal static unsafe CSipAsyncSocketFactoryConfigurationMgr* InitSocketConfig(SocketConfig* a)
	{
		cnlr((CSipAsyncSocketFactoryConfigurationMgr*)a);
		return (CSipAsyncSocketFactoryConfigurationMgr*)a;
	}

	internal static unsafe CSipAsyncSocketFactoryConfigurationMgr* CastToSocketConfig(SocketConfig* a)
	{
		return (CSipAsyncSocketFactoryConfigurationMgr*)a;
	}

	internal static unsafe void ReleaseSocketConfig(SocketConfig* a)
	{
	}

	internal static unsafe SocketConfig* RefIdentitySocketConfig(SocketConfig* a)
	{
		return a;
	}

	/// <summary>
	/// Ignores all its arguments and always returns the constant -2147483647.
	/// </summary>
	internal static unsafe int VerifyCertificate(IAsyncTlsSocketMgr* a, CCertificate* pCertificate, int nErrorCode, int nDepth, CCertificateChain* pCertificateChain)
	{
		return -2147483647;
	}

	/// <summary>
	/// Empty callback: version changes are ignored.
	/// </summary>
	internal static unsafe void OnTlsVersionChanged(IAsyncTlsSocketMgr* a, void* opq, ETlsVersion eTlsVersion)
	{
	}

	/// <summary>
	/// Returns the static dispatcher atnf.
	/// </summary>
	internal static unsafe CSipDataLoggerDispatcher* GetDataLogger()
	{
		return atnf;
	}

	/// <summary>
	/// Casts to the OpenSSL-backed alternate-name type and forwards. The type, DNS-name and
	/// IP-address getters below follow the same pattern, taking an index below the count this call
	/// reports.
	/// </summary>
	internal static unsafe int GetAlternateNameCount(CAlternateName* a, uint* puNameCount)
	{
		return ccwg((CAlternateNameOpenSsl*)a, puNameCount);
	}

	internal static unsafe int GetAlternateNameType(CAlternateName* a, uint uName, CCertificateExtensionOpenSsl.ENameType* peNameType)
	{
		return ccwh((CAlternateNameOpenSsl*)a, uName, peNameType);
	}

	internal static unsafe int GetAlternateDnsName(CAlternateName* a, uint uName, CString* pstrDnsName)
	{
		return ccwi((CAlternateNameOpenSsl*)a, uName, pstrDnsName);
	}

	internal static unsafe int GetAlternateIpAddress(CAlternateName* a, uint uName, CString* pstrIpAddress)
	{
		return ccwj((CAlternateNameOpenSsl*)a, uName, pstrIpAddress);
	}

	/// <summary>
	/// Casts the certificate to its base type and returns ccxu's result unchanged.
	/// </summary>
	internal static unsafe int GetSubjectAlternateName(CCertificate* a, CSubjectAlternateName* pSubjectAlternateName)
	{
		return ccxu((CCertificateBase*)a, pSubjectAlternateName);
	}

	/// <summary>
	/// Returns the static bako.
	/// </summary>
	internal static unsafe RecordBlock41* GetTlsContext()
	{
		return bako;
	}

	internal static unsafe CCertificate** RefIdentityCertificate(CCertificate** rParam)
	{
		return rParam;
	}

	internal static unsafe CCertificateChain** RefIdentityCertChain(CCertificateChain** rParam)
	{
		return rParam;
	}

	internal static unsafe ETlsVersion* RefIdentityTlsVersion(ETlsVersion* rParam)
	{
		return rParam;
	}

	/// <summary>
	/// Skips null, calls cnqf with a flag of 0, then passes the block to dcjc.
	/// </summary>
	internal static unsafe void DisposeSessionCache(STlsSessionCache* pInstance)
	{
		if (pInstance != null)
		{
			cnqf((OpaqueNativeBlock61*)pInstance, 0U);
			dcjc(pInstance);
		}
	}

	/// <summary>
	/// Skips null, releases the packet data with cnmq, then passes the block to dcjc.
	/// </summary>
	internal static unsafe void DisposePacketData(CSipClientSocket.SPacketData* pInstance)
	{
		if (pInstance != null)
		{
			cnmq(pInstance);
			dcjc(pInstance);
		}
	}
}
