/*
 * Unsafe helpers over native SDP structures: element callbacks (destroy, copy, init) and insert or
 * remove wrappers for typed vectors, inequality tests built by negating equality helpers,
 * self-guarded assignment for precondition attributes, fmtp lookup and removal on a media level,
 * and hex and payload-type checks. Each typed vector wrapper reinterprets its record pointer as
 * CVectorBase and forwards to catp to insert, bwrl to remove one element, or cazx for capacity, so
 * each record must begin with the layout those helpers read. Copy callbacks either assign the raw
 * element value (8 bytes as a long, one byte for characters, a whole enum value) or pass
 * destination then source to a two-argument overload. Destroy callbacks either do nothing or call
 * the matching one-argument overload on the slot.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Does nothing to the slot, so an OpaqueRecord08 element gets no per-element teardown from
    /// this callback.
    /// </summary>
    internal static unsafe void DestroyCryptoSlot(OpaqueRecord08* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Returns the crx** it was given, unchanged.
    /// </summary>
    internal static unsafe crx** IdentityCryptoRef(crx** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// Forwards straight to ciho; uIndex is not range-checked here, so any limit on it is whatever
    /// ciho applies.
    /// </summary>
    internal static unsafe CCryptoSessionParam* GetCryptoSessionParam(CCryptoSessionParamList* pThis, uint uIndex)
    {
        return ciho(pThis, uIndex);
    }

    /// <summary>
    /// Views the record as CVectorBase and lets catp insert uCount elements at uIndex, read from
    /// rElement, returning catp's int result unchanged.
    /// </summary>
    internal static unsafe int AddCryptoSessionParams(OpaqueRecord09* pThis, uint uIndex, uint uCount, CCryptoSessionParam** rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Like InitCryptoSessionParams, this leaves the element alone; elements are moved only as raw
    /// 8-byte values, and any object an element points to is not released here.
    /// </summary>
    internal static unsafe void DestroyCryptoSessionParams(OpaqueRecord09* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Copies exactly 8 bytes as one long, the size of the CCryptoSessionParam* elements
    /// AddCryptoSessionParams inserts in a 64-bit process; the pointed-to object is shared by both
    /// slots, not duplicated.
    /// </summary>
    internal static unsafe void CopyCryptoSessionParam(OpaqueRecord09* pThis, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void InitCryptoSessionParams(OpaqueRecord09* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Returns the cse** it was given, unchanged.
    /// </summary>
    internal static unsafe cse** IdentityCseRef(cse** rParam)
    {
        return rParam;
    }

    /// <summary>
    /// U1 marshalling hands the bool to native callers as a single byte; the result is just the
    /// negation of cijq, so every equality rule lives in cijq.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualList(RecordBlock14* pThis, RecordBlock14* rList)
    {
        return !cijq(pThis, rList);
    }

    /// <summary>
    /// When both pointers name the same object the copy is skipped, so cilk never copies an object
    /// onto itself; otherwise both are viewed as the CSdpFieldAttributePreCond base and cilk copies
    /// through it. Returning pThis lets assignments chain.
    /// </summary>
    internal static unsafe CSdpFieldAttributePreCondConf* AssignPreCondConf(CSdpFieldAttributePreCondConf* pThis, CSdpFieldAttributePreCondConf* rSrc)
    {
        if (pThis != rSrc)
        {
            cilk((CSdpFieldAttributePreCond*)pThis, (CSdpFieldAttributePreCond*)rSrc);
        }
        return pThis;
    }

    /// <summary>
    /// Same self-check and base-class copy through cilk as AssignPreCondConf, for the
    /// current-status variant.
    /// </summary>
    internal static unsafe CSdpFieldAttributePreCondCurr* AssignPreCondCurr(CSdpFieldAttributePreCondCurr* pThis, CSdpFieldAttributePreCondCurr* rSrc)
    {
        if (pThis != rSrc)
        {
            cilk((CSdpFieldAttributePreCond*)pThis, (CSdpFieldAttributePreCond*)rSrc);
        }
        return pThis;
    }

    /// <summary>
    /// Same self-check and base-class copy through cilk as AssignPreCondConf, for the
    /// desired-status variant.
    /// </summary>
    internal static unsafe CSdpFieldAttributePreCondDes* AssignPreCondDes(CSdpFieldAttributePreCondDes* pThis, CSdpFieldAttributePreCondDes* rSrc)
    {
        if (pThis != rSrc)
        {
            cilk((CSdpFieldAttributePreCond*)pThis, (CSdpFieldAttributePreCond*)rSrc);
        }
        return pThis;
    }

    /// <summary>
    /// The text is first converted by cjhj, called with this attribute reinterpreted as CSdpParser,
    /// and whatever cjhj returns is stored by cimw without further checks.
    /// </summary>
    internal static unsafe void SetRtcpNetworkType(CSdpFieldAttributeRtcp* pThis, sbyte* pszNetworkType)
    {
        cimw(pThis, cjhj((CSdpParser*)pThis, pszNetworkType));
    }

    /// <summary>
    /// Same two-step path as SetRtcpNetworkType, using cjhk to convert and cimx to store.
    /// </summary>
    internal static unsafe void SetRtcpAddressType(CSdpFieldAttributeRtcp* pThis, sbyte* pszAddressType)
    {
        cimx(pThis, cjhk((CSdpParser*)pThis, pszAddressType));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualVector(NativeRecord09* pThis, NativeRecord09* rVector)
    {
        // Negation of cion, returned as a one-byte bool.
        return !cion(pThis, rVector);
    }

    internal static unsafe void SetH263Value(SdpFmtpH263* pThis, sbyte* pszValue)
    {
    }

    internal static unsafe void DestroyH263Param(NativeRecordC* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Copies the whole EParameterP value in one assignment; the empty destroy and init callbacks
    /// beside it leave slots untouched.
    /// </summary>
    internal static unsafe void CopyH263Param(NativeRecordC* pThis, void* pvoidDestination, void* pvoidSource)
    {
        *(SdpFmtpH263.EParameterP*)pvoidDestination = *(SdpFmtpH263.EParameterP*)pvoidSource;
    }

    internal static unsafe void InitH263Param(NativeRecordC* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Inserts uCount H.263 parameter values at uIndex through catp, using the CVectorBase view of
    /// the record.
    /// </summary>
    internal static unsafe int AddH263Params(NativeRecordC* pThis, uint uIndex, uint uCount, SdpFmtpH263.EParameterP* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe void SetH264Value(SdpFmtpH264* pThis, sbyte* pszValue)
    {
    }

    /// <summary>
    /// Turns two hex characters into one byte, first character as the high nibble. Digits give 0 to
    /// 9 and letters count up from 10 in either case, so 'a' and 'A' both give 10.
    /// </summary>
    internal static byte HexPairToByte(sbyte cMsc, sbyte cLsc)
    {
        byte high = 0;
        if (cMsc >= '0' && cMsc <= '9')
        {
            high = (byte)(cMsc - '0');
        }
        else if (cMsc >= 'A' && cMsc <= 'Z')
        {
            high = (byte)(cMsc - 'A' + 10);
        }
        else if (cMsc >= 'a' && cMsc <= 'z')
        {
            high = (byte)(cMsc - 'a' + 10);
        }

        // Any character outside the digit and letter ranges, including NUL, leaves its nibble at
        // 0.
        byte low = 0;
        if (cLsc >= '0' && cLsc <= '9')
        {
            low = (byte)(cLsc - '0');
        }
        else if (cLsc >= 'A' && cLsc <= 'Z')
        {
            low = (byte)(cLsc - 'A' + 10);
        }
        else if (cLsc >= 'a' && cLsc <= 'z')
        {
            low = (byte)(cLsc - 'a' + 10);
        }

        // Example: 'b' and '4' give high 11 and low 4, so 11 << 4 | 4 = 176 + 4 = 180, which is
        // 0xB4.
        return (byte)(high << 4 | low);
    }

    /// <summary>
    /// Splits u into two nibbles and writes them as uppercase hex digits through the two pointers,
    /// which must both be writable. Example: 0x5C (92) gives high 5, written as '5', and low 12,
    /// written as 12 + 'A' - 10 = 'C'. Passing the two characters back to HexPairToByte yields u
    /// again.
    /// </summary>
    internal static unsafe void ByteToHexPair(byte u, sbyte* rcMsc, sbyte* rcLsc)
    {
        uint high = (uint)u >> 4;
        uint low = u & 15u;
        *rcMsc = (sbyte)(high + (high > 9u ? 'A' - 10 : '0'));
        *rcLsc = (sbyte)(low + (low > 9u ? 'A' - 10 : '0'));
    }

    /// <summary>
    /// Negation of citr, returned as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualBlobList(OpaqueRecord06* pThis, OpaqueRecord06* rVector)
    {
        return !citr(pThis, rVector);
    }

    /// <summary>
    /// Negation of citt, returned as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualParameterSets(OpaqueRecord33* pThis, OpaqueRecord33* rVector)
    {
        return !citt(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument bwpa on the slot; CopyParameterSets uses the two-argument bwpa,
    /// destination first.
    /// </summary>
    internal static unsafe void DestroyParameterSets(OpaqueRecord33* pThis, void* pvoid)
    {
        bwpa((SdpFmtpH264.CParameterSetsForOneLevel*)pvoid);
    }

    internal static unsafe void CopyParameterSets(OpaqueRecord33* pThis, void* pvoidDestination, void* pvoidSource)
    {
        bwpa((SdpFmtpH264.CParameterSetsForOneLevel*)pvoidDestination, (SdpFmtpH264.CParameterSetsForOneLevel*)pvoidSource);
    }

    /// <summary>
    /// Unlike the empty init callbacks for plain values in this class, this one prepares the slot
    /// by calling citq with 0.
    /// </summary>
    internal static unsafe void InitParameterSets(OpaqueRecord33* pThis, void* pvoid)
    {
        citq((SdpFmtpH264.CParameterSetsForOneLevel*)pvoid, 0u);
    }

    /// <summary>
    /// Inserts uCount CBlob elements at uIndex through catp and returns its result.
    /// </summary>
    internal static unsafe int AddBlobs(OpaqueRecord06* pThis, uint uIndex, uint uCount, CBlob* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Inserts uCount parameter-set elements at uIndex through catp; each is then handled by the
    /// bwpa overloads above.
    /// </summary>
    internal static unsafe int AddParameterSets(OpaqueRecord33* pThis, uint uIndex, uint uCount, SdpFmtpH264.CParameterSetsForOneLevel* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe void SetMp4VesValue(SdpFmtpMp4Ves* pThis, sbyte* pszValue)
    {
    }

    internal static unsafe void SetRedundancyValue(CSdpFmtpRedundancy* pThis, sbyte* pszValue)
    {
    }

    internal static unsafe void SetTelEventValue(CSdpFmtpTelEvent* pThis, sbyte* pszValue)
    {
    }

    /// <summary>
    /// Returns the static field amwr as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetAmwrFlag()
    {
        return amwr;
    }

    /// <summary>
    /// Forwards the ushort index to cixa and returns its pointer unchanged.
    /// </summary>
    internal static unsafe CSdpFieldConnectionData* GetConnectionData(CSdpLevelMedia* pThis, ushort uIndex)
    {
        return cixa(pThis, uIndex);
    }

    /// <summary>
    /// Looks up the fmtp attribute for an encoding name in two steps; null is returned when either
    /// step finds nothing.
    /// </summary>
    internal static unsafe CSdpFieldAttributeFmtp* FindFmtpAttribute(CSdpLevelMedia* pThis, sbyte* pszEncodingName)
    {
        CSdpFieldAttributeFmtp* aFmtp = null;

        // cixe maps the name to a value that is checked against the sentinel alra; only a
        // non-sentinel value goes on to cixw.
        uint uIndex = cixe(pThis, pszEncodingName);
        if (uIndex != alra)
        {
            uint uAttribute = cixw(pThis, uIndex);
            // cixw reports a miss as uint.MaxValue; any other value is narrowed to ushort before
            // chsq fetches the attribute.
            if (uAttribute != uint.MaxValue)
            {
                aFmtp = chsq(pThis, (ushort)uAttribute);
            }
        }

        return aFmtp;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RemoveFmtpAttribute(CSdpLevelMedia* pThis, sbyte* pszEncodingName)
    {
        bool bFound = false;

        uint uIndex = cixe(pThis, pszEncodingName);
        if (uIndex != alra)
        {
            uint uAttribute = cixw(pThis, uIndex);
            if (uAttribute != uint.MaxValue)
            {
                byom(pThis, (ushort)uAttribute);
                bFound = true;
            }
        }

        return bFound;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RemoveFmtpByPayloadType(CSdpLevelMedia* pThis, uint uPayloadType)
    {
        bool bFound = false;

        uint uAttribute = cixw(pThis, uPayloadType);
        if (uAttribute != uint.MaxValue)
        {
            byom(pThis, (ushort)uAttribute);
            bFound = true;
        }

        return bFound;
    }

    /// <summary>
    /// Starting at -1 means a failed cixe lookup returns (uint)-1, which is uint.MaxValue
    /// (4294967295), the same value cixw reports when it finds nothing, so one comparison covers
    /// both misses.
    /// </summary>
    internal static unsafe uint FindEncodingPayloadType(CSdpLevelMedia* pThis, sbyte* pszEncodingName)
    {
        int miPayloadType = -1;

        uint uIndex = cixe(pThis, pszEncodingName);
        if (uIndex != alra)
        {
            // The uint from cixw is cast to int and back again, which leaves its bits as they
            // were.
            miPayloadType = (int)cixw(pThis, uIndex);
        }

        return (uint)miPayloadType;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualOtherAttributes(OpaqueRecord23* pThis, OpaqueRecord23* rVector)
    {
        return !cjcr(pThis, rVector);
    }

    /// <summary>
    /// Inserts uCount CSdpFieldAttributeOther values at uIndex through catp.
    /// </summary>
    internal static unsafe int AddOtherAttributes(OpaqueRecord23* pThis, uint uIndex, uint uCount, CSdpFieldAttributeOther* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Asks bwrl to remove a count of exactly one element, starting at uIndex.
    /// </summary>
    internal static unsafe void RemoveOtherAttributeAt(OpaqueRecord23* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// Calls the one-argument cikv on the slot; CopyOtherAttribute uses the two-argument cikv,
    /// destination first.
    /// </summary>
    internal static unsafe void DestroyOtherAttribute(OpaqueRecord23* pThis, void* pvoid)
    {
        cikv((CSdpFieldAttributeOther*)pvoid);
    }

    internal static unsafe void CopyOtherAttribute(OpaqueRecord23* pThis, void* pvoidDestination, void* pvoidSource)
    {
        cikv((CSdpFieldAttributeOther*)pvoidDestination, (CSdpFieldAttributeOther*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualPreCondDesList(OpaqueRecord26* pThis, OpaqueRecord26* rVector)
    {
        return !cjcs(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument cily on the slot; CopyPreCondDes passes destination then source to
    /// the two-argument cily.
    /// </summary>
    internal static unsafe void DestroyPreCondDes(OpaqueRecord26* pThis, void* pvoid)
    {
        cily((CSdpFieldAttributePreCondDes*)pvoid);
    }

    internal static unsafe void CopyPreCondDes(OpaqueRecord26* pThis, void* pvoidDestination, void* pvoidSource)
    {
        cily((CSdpFieldAttributePreCondDes*)pvoidDestination, (CSdpFieldAttributePreCondDes*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualPreCondCurrList(OpaqueRecord25* pThis, OpaqueRecord25* rVector)
    {
        return !cjcv(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument cilu on the slot; CopyPreCondCurr passes destination then source to
    /// the two-argument cilu.
    /// </summary>
    internal static unsafe void DestroyPreCondCurr(OpaqueRecord25* pThis, void* pvoid)
    {
        cilu((CSdpFieldAttributePreCondCurr*)pvoid);
    }

    internal static unsafe void CopyPreCondCurr(OpaqueRecord25* pThis, void* pvoidDestination, void* pvoidSource)
    {
        cilu((CSdpFieldAttributePreCondCurr*)pvoidDestination, (CSdpFieldAttributePreCondCurr*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualPreCondConfList(OpaqueRecord24* pThis, OpaqueRecord24* rVector)
    {
        return !cjcy(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument cilq on the slot; CopyPreCondConf passes destination then source to
    /// the two-argument cilq.
    /// </summary>
    internal static unsafe void DestroyPreCondConf(OpaqueRecord24* pThis, void* pvoid)
    {
        cilq((CSdpFieldAttributePreCondConf*)pvoid);
    }

    internal static unsafe void CopyPreCondConf(OpaqueRecord24* pThis, void* pvoidDestination, void* pvoidSource)
    {
        cilq((CSdpFieldAttributePreCondConf*)pvoidDestination, (CSdpFieldAttributePreCondConf*)pvoidSource);
    }

    /// <summary>
    /// Removes one element at uIndex through bwrl, using the CVectorBase view of the record.
    /// </summary>
    internal static unsafe void RemoveAttributeAt(NativeRecord65* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// The elements are attribute pointers, so CopyFmtpAttribute copies 8 raw bytes and
    /// DestroyFmtpAttribute releases nothing the pointers refer to.
    /// </summary>
    internal static unsafe int AddFmtpAttributes(OpaqueRecord20* pThis, uint uIndex, uint uCount, CSdpFieldAttributeFmtp** rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe void DestroyFmtpAttribute(OpaqueRecord20* pThis, void* pvoid)
    {
    }

    internal static unsafe void CopyFmtpAttribute(OpaqueRecord20* pThis, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void InitFmtpAttribute(OpaqueRecord20* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Removes one RTCP feedback element at uIndex; its destroy and init callbacks do nothing and
    /// its copy moves 8 raw bytes.
    /// </summary>
    internal static unsafe void RemoveRtcpFbAt(OpaqueRecord22* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    internal static unsafe void DestroyRtcpFb(OpaqueRecord22* pThis, void* pvoid)
    {
    }

    internal static unsafe void CopyRtcpFb(OpaqueRecord22* pThis, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void InitRtcpFb(OpaqueRecord22* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Removes one RTCP XR element at uIndex; as with the feedback vector, copy moves 8 raw bytes
    /// and destroy and init leave slots alone.
    /// </summary>
    internal static unsafe void RemoveRtcpXrAt(OpaqueRecord34* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    internal static unsafe void DestroyRtcpXr(OpaqueRecord34* pThis, void* pvoid)
    {
    }

    internal static unsafe void CopyRtcpXr(OpaqueRecord34* pThis, void* pvoidDestination, void* pvoidSource)
    {
        *(long*)pvoidDestination = *(long*)pvoidSource;
    }

    internal static unsafe void InitRtcpXr(OpaqueRecord34* pThis, void* pvoid)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualConnectionDataList(OpaqueRecord29* pThis, OpaqueRecord29* rVector)
    {
        return !cjdb(pThis, rVector);
    }

    /// <summary>
    /// Passes null as the element source, so catp gets only the position and count for the uCount
    /// new slots.
    /// </summary>
    internal static unsafe int AddConnectionDataSlots(OpaqueRecord29* pThis, uint uIndex, uint uCount)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, null);
    }

    internal static unsafe void RemoveConnectionDataAt(OpaqueRecord29* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// Calls the one-argument cinr on the slot; CopyConnectionData uses the two-argument cinr,
    /// destination first.
    /// </summary>
    internal static unsafe void DestroyConnectionData(OpaqueRecord29* pThis, void* pvoid)
    {
        cinr((CSdpFieldConnectionData*)pvoid);
    }

    internal static unsafe void CopyConnectionData(OpaqueRecord29* pThis, void* pvoidDestination, void* pvoidSource)
    {
        cinr((CSdpFieldConnectionData*)pvoidDestination, (CSdpFieldConnectionData*)pvoidSource);
    }

    /// <summary>
    /// Bandwidth elements are VectorState values; destroy and copy go through the bwba overloads.
    /// </summary>
    internal static unsafe void RemoveBandwidthAt(OpaqueRecord13* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    internal static unsafe void DestroyBandwidth(OpaqueRecord13* pThis, void* pvoid)
    {
        bwba((VectorState*)pvoid);
    }

    internal static unsafe void CopyBandwidth(OpaqueRecord13* pThis, void* pvoidDestination, void* pvoidSource)
    {
        bwba((VectorState*)pvoidDestination, (VectorState*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualTimeList(OpaqueRecord28* pThis, OpaqueRecord28* rVector)
    {
        return !cjdf(pThis, rVector);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualRtcpFbList(OpaqueRecord27* pThis, OpaqueRecord27* rVector)
    {
        return !cjdg(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument cjiz on the slot; CopyRtcpFbItem passes destination then source to
    /// the two-argument cjiz.
    /// </summary>
    internal static unsafe void DestroyRtcpFbItem(OpaqueRecord27* pThis, void* pvoid)
    {
        cjiz((CSdpFieldAttributeRtcpFb*)pvoid);
    }

    internal static unsafe void CopyRtcpFbItem(OpaqueRecord27* pThis, void* pvoidDestination, void* pvoidSource)
    {
        cjiz((CSdpFieldAttributeRtcpFb*)pvoidDestination, (CSdpFieldAttributeRtcpFb*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualKeyList(OpaqueRecord19* pThis, OpaqueRecord19* rVector)
    {
        return !cjdh(pThis, rVector);
    }

    /// <summary>
    /// Returns the argument unchanged; IdentityYfRef below does the same for its type.
    /// </summary>
    internal static unsafe ye** IdentityYeRef(ye** rParam)
    {
        return rParam;
    }

    internal static unsafe yf** IdentityYfRef(yf** rParam)
    {
        return rParam;
    }

    internal static unsafe int AddPreCondDes(OpaqueRecord26* pThis, uint uIndex, uint uCount, CSdpFieldAttributePreCondDes* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe int AddPreCondCurr(OpaqueRecord25* pThis, uint uIndex, uint uCount, CSdpFieldAttributePreCondCurr* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe int AddPreCondConf(OpaqueRecord24* pThis, uint uIndex, uint uCount, CSdpFieldAttributePreCondConf* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    internal static unsafe int AddBandwidths(OpaqueRecord13* pThis, uint uIndex, uint uCount, VectorState* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Forwards uUpToCapacity to cazx and returns its int result as is; GetRtcpXrCapacity does the
    /// same for the XR vector.
    /// </summary>
    internal static unsafe int GetRtcpFbCapacity(OpaqueRecord22* pThis, uint uUpToCapacity)
    {
        return cazx((CVectorBase*)pThis, uUpToCapacity);
    }

    internal static unsafe int GetRtcpXrCapacity(OpaqueRecord34* pThis, uint uUpToCapacity)
    {
        return cazx((CVectorBase*)pThis, uUpToCapacity);
    }

    /// <summary>
    /// Works through CListBase rather than CVectorBase, asking bxin to remove one entry at uIndex.
    /// </summary>
    internal static unsafe void RemoveListAt(RecordBlock14* pThis, uint uIndex)
    {
        bxin((CListBase*)pThis, uIndex, 1u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualTimeDescList(OpaqueRecord31* pThis, OpaqueRecord31* rVector)
    {
        return !cjgd(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument cipy on the slot; CopyFieldTime passes destination then source to the
    /// two-argument cipy.
    /// </summary>
    internal static unsafe void DestroyFieldTime(OpaqueRecord31* pThis, void* pvoid)
    {
        cipy((CSdpFieldTime*)pvoid);
    }

    internal static unsafe void CopyFieldTime(OpaqueRecord31* pThis, void* pvoidDestination, void* pvoidSource)
    {
        cipy((CSdpFieldTime*)pvoidDestination, (CSdpFieldTime*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualMediaList(OpaqueRecord35* pThis, OpaqueRecord35* rVector)
    {
        return !cjge(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument ciwn on the slot; CopyLevelMedia passes destination then source to
    /// the two-argument ciwn.
    /// </summary>
    internal static unsafe void DestroyLevelMedia(OpaqueRecord35* pThis, void* pvoid)
    {
        ciwn((CSdpLevelMedia*)pvoid);
    }

    internal static unsafe void CopyLevelMedia(OpaqueRecord35* pThis, void* pvoidDestination, void* pvoidSource)
    {
        ciwn((CSdpLevelMedia*)pvoidDestination, (CSdpLevelMedia*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualPhoneList(OpaqueRecord30* pThis, OpaqueRecord30* rVector)
    {
        return !cjgf(pThis, rVector);
    }

    /// <summary>
    /// Calls the one-argument ciox on the slot; CopyFieldPhone passes destination then source to
    /// the two-argument ciox.
    /// </summary>
    internal static unsafe void DestroyFieldPhone(OpaqueRecord30* pThis, void* pvoid)
    {
        ciox((CSdpFieldPhone*)pvoid);
    }

    internal static unsafe void CopyFieldPhone(OpaqueRecord30* pThis, void* pvoidDestination, void* pvoidSource)
    {
        ciox((CSdpFieldPhone*)pvoidDestination, (CSdpFieldPhone*)pvoidSource);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualFieldList(OpaqueRecord21* pThis, OpaqueRecord21* rVector)
    {
        return !cjgg(pThis, rVector);
    }

    /// <summary>
    /// Removes one field at uIndex through bwrl.
    /// </summary>
    internal static unsafe void RemoveFieldAt(OpaqueRecord21* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// True for any byte except NUL, CR and LF, so a value runs until the end of the string or a
    /// line break; the parser instance is never read. Example: ' ' and '=' give true, '\n' gives
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsValueChar(CSdpParser* pThis, sbyte ch)
    {
        return ch != 0 && ch != '\r' && ch != '\n';
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsValidPayloadType(int nPayloadType)
    {
        bool bValid = false;
        if ((nPayloadType >= 0 && nPayloadType < 128) || nPayloadType == -1 || nPayloadType == -2)
        {
            bValid = true;
        }
        return bValid;
    }

    /// <summary>
    /// Views the CBlob itself as CVectorBase and removes one element at uIndex.
    /// </summary>
    internal static unsafe void RemoveBlobAt(CBlob* pThis, uint uIndex)
    {
        bwrl((CVectorBase*)pThis, uIndex, 1u);
    }

    /// <summary>
    /// Negation of cjke, returned as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualRtcpXrStatistics(CSdpFieldAttributeRtcpXr* pThis, CSdpFieldAttributeRtcpXr* rFrom)
    {
        return !cjke(pThis, rFrom);
    }

    /// <summary>
    /// Character elements need no teardown or setup here; CopyCharItem copies a single byte.
    /// </summary>
    internal static unsafe void DestroyCharItem(NativeRecord66* pThis, void* pvoid)
    {
    }

    internal static unsafe void CopyCharItem(NativeRecord66* pThis, void* pvoidDestination, void* pvoidSource)
    {
        *(sbyte*)pvoidDestination = *(sbyte*)pvoidSource;
    }

    internal static unsafe void InitCharItem(NativeRecord66* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Flag elements are enum values: destroy and init do nothing, and CopyStatisticsFlag assigns
    /// the whole value.
    /// </summary>
    internal static unsafe void DestroyStatisticsFlag(NativeRecordB* pThis, void* pvoid)
    {
    }

    internal static unsafe void CopyStatisticsFlag(NativeRecordB* pThis, void* pvoidDestination, void* pvoidSource)
    {
        *(CSdpFieldAttributeRtcpXr.EStatisticsFlag*)pvoidDestination = *(CSdpFieldAttributeRtcpXr.EStatisticsFlag*)pvoidSource;
    }

    internal static unsafe void InitStatisticsFlag(NativeRecordB* pThis, void* pvoid)
    {
    }

    /// <summary>
    /// Inserts uCount characters at uIndex through catp, reading them from rElement.
    /// </summary>
    internal static unsafe int AddCharItems(NativeRecord66* pThis, uint uIndex, uint uCount, sbyte* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }

    /// <summary>
    /// Inserts uCount statistics flags at uIndex through catp and returns its result.
    /// </summary>
    internal static unsafe int AddStatisticsFlags(NativeRecordB* pThis, uint uIndex, uint uCount, CSdpFieldAttributeRtcpXr.EStatisticsFlag* rElement)
    {
        return catp((CVectorBase*)pThis, uIndex, uCount, rElement);
    }
}
