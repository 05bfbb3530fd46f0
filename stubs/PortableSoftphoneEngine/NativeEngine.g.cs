// Generated declarations of the native softphone engine that Module1 (the managed half of the
// mixed-mode engine) calls: its native types as empty structs, and as enums with only the members
// Module1 names (their values are placeholders), its native functions as [DllImport] externs of
// the engine's native library, which is not in the repository, so nothing native runs, and its
// native globals as static fields. Made from the compiler's errors by a generator run outside the
// repository.
using System.Runtime.InteropServices;

internal struct AATreeNode { }
internal struct AATreeNodeBase { }
internal struct AoaRef { }
internal struct AobRef { }
internal struct AssertCallStackHandlerHolder { }
internal struct AssertFailHandlerHolder { }
internal struct AssertFinalBehaviorHandlerHolder { }
internal struct AssertTraceHandlerHolder { }
internal struct AsyncTransportData { }
internal struct AsyncTransportDataRef { }
internal struct AudioEngineWindowsLegacy
{
    internal struct SBufferNode { }
}
internal struct AvdHandle { }
internal struct BcnRef { }
internal struct BcoRef { }
internal struct BcpRef { }
internal struct BcqRef { }
internal struct BlobHolder { }
internal struct BlobList { }
internal struct BlockHolder { }
internal struct BlockState { }
internal struct BlockStateEntry { }
internal struct BoolPointerHolder { }
internal struct BufferHandle { }
internal struct BuiHandle { }
internal struct CAATreeBase
{
    internal struct CAATreeNode { }
}
internal struct CAbsoluteUri { }
internal struct CAes { }
internal struct CAesOpenSsl { }
internal struct CAliveObj { }
internal struct CAlternateName { }
internal struct CAlternateNameOpenSsl { }
internal struct CAsyncResolver
{
    internal struct SQuery { }
}
internal struct CAsyncTcpSocket
{
    internal enum EAsyncTcpSocketState { }
}
internal struct CAsyncTlsSocket
{
    internal struct STlsRetryStatus { }
}
internal struct CAsyncTlsSocketFactoryCreationMgr { }
internal struct CBase64 { }
internal struct CBasicConstraints { }
internal struct CBasicConstraintsOpenSsl { }
internal struct CBinarySemaphore
{
    internal enum EInitValue { }
}
internal struct CBlob { }
internal struct CCertificate { }
internal struct CCertificateBase
{
    internal enum EEncoding { }
    internal enum EVersion { }
}
internal struct CCertificateChain { }
internal struct CCertificateChainBase { }
internal struct CCertificateChainOpenSsl { }
internal struct CCertificateExtension { }
internal struct CCertificateExtensionOpenSsl
{
    internal enum ENameType { }
    internal enum EType { }
}
internal struct CCertificateIssuer { }
internal struct CCertificateIssuerOpenSsl
{
    internal enum EName { }
}
internal struct CCertificateOpenSsl { }
internal struct CCertificateSubject { }
internal struct CCertificateSubjectOpenSsl
{
    internal enum EName { }
}
internal struct CChannelTransportMgr { }
internal struct CCipher
{
    internal enum EAlgorithm { CIPHER_ALGO_NULL, eAES128_CBC }
    internal enum EMode { }
}
internal struct CCountingSemaphore { }
internal struct CCrypto { }
internal struct CCryptoKeyParam { }
internal struct CCryptoKeyParamList { }
internal struct CCryptoSessionParam { }
internal struct CCryptoSessionParamList { }
internal struct CDate { }
internal struct CDnsPacket
{
    internal struct SNaptrRecordData { }
    internal struct SOptRecordData { }
    internal struct SQuestion { }
    internal struct SRecord { }
    internal struct SSrvRecordData { }
}
internal struct CEComUnknown { }
internal struct CEventDriven { }
internal struct CExtendedKeyUsage { }
internal struct CExtendedKeyUsageOpenSsl { }
internal struct CFile
{
    internal enum EMode { }
}
internal struct CFqdn { }
internal struct CFrameworkInitializer
{
    internal struct SFrameworkFinalizeInfo { }
}
internal struct CFsmBaseState { }
internal struct CGenParamList { }
internal struct CGenericParam { }
internal struct CHMac
{
    internal enum EAlgorithm { HMAC_ALGO_SHA_1 }
}
internal struct CHash
{
    internal enum EAlgorithm { EAlgSHA256, eMD5, eSHA1 }
}
internal struct CHeaderList
{
    internal enum EInsertPosition { eEnd }
}
internal struct CHostPort { }
internal struct CIssuerAlternateName { }
internal struct CKeyUsage { }
internal struct CKeyUsageOpenSsl { }
internal struct CListBase
{
    internal struct SPtr { }
}
internal struct CMailboxUri { }
internal struct CMarshaler { }
internal struct CMd5 { }
internal struct CMd5OpenSsl { }
internal struct CMediaManager
{
    internal struct SMediaChannel { }
}
internal struct CMemoryAllocator
{
    internal struct CDefaultMemoryBlockAllocator { }
    internal struct CMemoryBlock { }
    internal struct CMemoryBlockList { }
    internal struct CMemoryTracker { }
    internal struct SMemoryStatistics { }
}
internal struct CMemoryQueue { }
internal struct CMessageSummary
{
    internal enum EParsingErrorBehaviour { ENUM_PES_FAIL_ON_NAME_MISMATCH }
    internal struct SSummaryLine { }
}
internal struct CMspAudioChannel { }
internal struct CMspVideoChannel { }
internal struct CMspWindowsLegacyAudioChannel { }
internal struct CMutex { }
internal struct CNameAddr { }
internal struct CNetscapeCertificateType { }
internal struct COsVersion
{
    internal enum EOsVersion { eUnknownSystem, eUnknownVersion, eWindows10, eWindows2000, eWindows2003, eWindows7, eWindows8, eWindows81, eWindows98, eWindowsVista, eWindowsXP }
}
internal struct CPidf { }
internal struct CPki { }
internal struct CPlatformManager { }
internal struct CPortableResolver
{
    internal struct SNameServer { }
}
internal struct CPrivateKey { }
internal struct CPrivateKeyOpenSsl { }
internal struct CPublicKey { }
internal struct CPublicKeyOpenSsl
{
    internal enum EAlgorithm { }
}
internal struct CRawHeader { }
internal struct CRequestLine { }
internal struct CResolver
{
    internal enum ERecordSorting { ARecord, NaptrRecord, SrvRecord }
    internal struct SNameServer { }
}
internal struct CResolverCore
{
    internal struct STransaction { }
}
internal struct CRtcpPacket { }
internal struct CRtcpPacketBye
{
    internal struct SRtcpByeInfo { }
}
internal struct CRtcpPacketFactory
{
    internal enum ERtcpType { eRtcpPacketTypeApp, eRtcpPacketTypeBye, eRtcpPacketTypeRr, eRtcpPacketTypeSdes, eRtcpPacketTypeSr }
}
internal struct CRtcpPacketRr
{
    internal struct SRtcpReceiverReport { }
    internal struct SRtcpReceiverReportBlock { }
    internal struct SRtcpRrInfo { }
}
internal struct CRtcpPacketSdes
{
    internal struct SRtcpSdesInfo { }
    internal struct SSdes { }
    internal struct SSdesChunk { }
    internal struct SSdesItem { }
}
internal struct CRtcpPacketSingle
{
    internal struct SRtcpRegListInfo { }
}
internal struct CRtcpPacketSr
{
    internal struct SRtcpSenderReport { }
    internal struct SRtcpSrInfo { }
}
internal struct CRtcpSession
{
    internal struct CDefaultTimeSource { }
}
internal struct CRtpAudioEvent { }
internal struct CRtpAudioSessionMgr { }
internal struct CRtpCoreEvent { }
internal struct CRtpEndSystemBinding { }
internal struct CRtpEvent
{
    internal enum ERtpEventType { eRTP_EVENT_AUDIO, eUndefined }
}
internal struct CRtpPacket { }
internal struct CRtpPacketPool { }
internal struct CRtpSsrcCollisionMgr { }
internal struct CRtpStdIncomingOutgoingStep { }
internal struct CRtpTransportAsyncSocket { }
internal struct CRtpTransportBase { }
internal struct CSdpCapabilitiesMgr
{
    internal struct SRtpPayloadNegotiated { }
}
internal struct CSdpFieldAttributeCrypto { }
internal struct CSdpFieldAttributeFmtp
{
    internal enum EFmtpType { eAAC, eAC3, eAMRWideBand, eAudioVideo, eEVS, eG722, eQcelp, eUnknown, eVideo }
}
internal struct CSdpFieldAttributeGroup { }
internal struct CSdpFieldAttributeKeyMgmt { }
internal struct CSdpFieldAttributeOther { }
internal struct CSdpFieldAttributePreCond { }
internal struct CSdpFieldAttributePreCondConf { }
internal struct CSdpFieldAttributePreCondCurr { }
internal struct CSdpFieldAttributePreCondDes { }
internal struct CSdpFieldAttributeRtcp { }
internal struct CSdpFieldAttributeRtcpFb { }
internal struct CSdpFieldAttributeRtcpXr
{
    internal enum EStatisticsFlag { }
}
internal struct CSdpFieldAttributeRtpmap { }
internal struct CSdpFieldConnectionData { }
internal struct CSdpFieldPhone { }
internal struct CSdpFieldTime { }
internal struct CSdpFmtpRedundancy { }
internal struct CSdpFmtpTelEvent { }
internal struct CSdpKeyManagementParameter { }
internal struct CSdpLevelMedia { }
internal struct CSdpLevelSession { }
internal struct CSdpPacket { }
internal struct CSdpParser
{
    internal enum EAddressType { eIP4, eIP6 }
    internal enum EMediaType { }
    internal enum ERtpCompressionAlgorithm { eCOMPRESSION_802_3RED, eCOMPRESSION_TEL_EVENT }
    internal enum ETransportProtocol { eTRANSPORT_DCCP, eTRANSPORT_DCCP_CCIDX, eTRANSPORT_DCCP_RFC4342, eTRANSPORT_DCCP_TFRC, eTRANSPORT_DCCP_TFRCEXT, eTRANSPORT_DCCP_TFRCEXT_TSLOC, eTRANSPORT_DCCP_TFRC_BULK, eTRANSPORT_DCCP_TFRC_TSLOC, eTRANSPORT_FINGERPRINT, eTRANSPORT_SCTP_DTLS }
}
internal struct CSemaphore
{
    internal enum ETimeSource { eTimeSourceUnknown }
}
internal struct CServerLocator { }
internal struct CServicingThread
{
    internal struct SSocket { }
}
internal struct CServicingThreadDelegate
{
    internal struct STimerInfo { }
}
internal struct CSha1 { }
internal struct CSha1Mac { }
internal struct CSha1MacOpenSsl { }
internal struct CSha1OpenSsl { }
internal struct CSha2 { }
internal struct CSha2OpenSsl { }
internal struct CSimpleTimer { }
internal struct CSipAsyncSocketFactoryConfigurationMgr { }
internal struct CSipClientSocket
{
    internal struct SPacketData { }
}
internal struct CSipConnectionSvc { }
internal struct CSipCoreConfig
{
    internal enum EMessage { }
}
internal struct CSipCoreEventList
{
    internal struct SSipCoreEvent { }
}
internal struct CSipDataLoggerDispatcher { }
internal struct CSipDestinationSelectionSvc { }
internal struct CSipDialogMatcherList { }
internal struct CSipDigestClientAuthSvc
{
    internal struct SEventData { }
}
internal struct CSipEntityPacketList
{
    internal struct SPacketListItem { }
}
internal struct CSipHeader
{
    internal enum EHeaderNameForm { ECompactForm }
    internal enum EParameterCreationBehavior { eDontCreate }
    internal struct SDateForm { }
    internal struct SMailboxUriForm { }
    internal struct SNameAddrForm { }
    internal struct STokenForm { }
}
internal struct CSipMessageBody { }
internal struct CSipNetworkInterfaceList
{
    internal struct SListeningInfo { }
    internal struct SNetworkInterface { }
    internal struct STransportUserPendingEvent { }
    internal struct SVisibleAddrInfo { }
}
internal struct CSipNotifierSvc
{
    internal struct SEventInfo { }
    internal struct SSubscription { }
}
internal struct CSipPacket { }
internal struct CSipParserSvc
{
    internal struct SListenAddress { }
    internal struct SStreamReceptionState { }
}
internal struct CSipPersistentConnectionList
{
    internal enum EReconnectionScheme { }
    internal struct SConnectionData { }
    internal struct SPacketUpdatedParams { }
    internal struct STransportMgrData { }
}
internal struct CSipPersistentConnectionManagement
{
    internal struct SPersistentConnection { }
}
internal struct CSipRefereeSvc
{
    internal struct SReferIdInformation { }
}
internal struct CSipRegistrationSvc
{
    internal struct SRegistration { }
}
internal struct CSipReliableProvisionalResponseSvc
{
    internal struct SReIssueData { }
}
internal struct CSipRequestContext
{
    internal struct SBufferedEvent { }
}
internal struct CSipServerLocationSvc
{
    internal struct SServerLocationListModifier { }
}
internal struct CSipServerSocket { }
internal struct CSipSessionSvc
{
    internal struct SForkedDialogGrouperData { }
}
internal struct CSipStatusLine { }
internal struct CSipSubscriberSvc
{
    internal struct CTimerId
    {
        internal enum EType { }
    }
    internal struct SEventInfo { }
    internal struct SSubscription { }
}
internal struct CSipTarget { }
internal struct CSipTlsContextFactory
{
    internal struct SClientSpecificTlsContext { }
    internal struct SListeningSpecificTlsContext { }
}
internal struct CSipTransaction
{
    internal struct SAsyncTransportData { }
}
internal struct CSipTransactionMgr { }
internal struct CSipTransportSvc { }
internal struct CSipUri
{
    internal enum EParameterCreationBehavior { }
}
internal struct CSipViaManagementSvc { }
internal struct CSocket { }
internal struct CSocketAddr
{
    internal enum EAddressFamily { eFAMILY_INET }
}
internal struct CSrtpInitializer
{
    internal enum EInitialization { INITIALIZATION_ERROR_RELEASE }
}
internal struct CStaticMediaBuffer { }
internal struct CString
{
    internal struct SStringInfo { }
}
internal struct CStringHelper
{
    internal enum EAllowLws { EAllow, EDontAllow }
    internal enum ESipEscapeHexCase { }
}
internal struct CSubAllocator { }
internal struct CSubjectAlternateName { }
internal struct CTcpServerSocket { }
internal struct CTcpSocket { }
internal struct CTelUri { }
internal struct CThread
{
    internal enum EPriority { }
    internal struct STsdElement { }
    internal struct STsdKey { }
    internal struct ThreadSpecificData { }
}
internal struct CThreadSwitcher
{
    internal struct SQueryData { }
}
internal struct CTime { }
internal struct CTimeZone
{
    internal struct STimeZone { }
}
internal struct CTimer
{
    internal enum ETimerSource { uiz }
}
internal struct CTlsContext { }
internal struct CTlsSession { }
internal struct CTlsSessionOpenSsl { }
internal struct CToken
{
    internal enum ECharSet { E_0_93_95_127, E_0_9_11_12_14_127 }
}
internal struct CUAAuthentication
{
    internal struct SChallenge { }
    internal struct SCredential { }
}
internal struct CUABasicCall
{
    internal struct SDtmf { }
    internal struct SMediaStream { }
}
internal struct CUABlindNotifyMwi { }
internal struct CUANetworkInterface
{
    internal struct SManagedConnections { }
}
internal struct CUAOptionsKeepAlive { }
internal struct CUAPresencePublication
{
    internal enum EState { }
}
internal struct CUAStackController { }
internal struct CUAUserAppearance { }
internal struct CUAVoiceQualityReporter { }
internal struct CUdpSocket { }
internal struct CUdpTracing { }
internal struct CUuidGenerator { }
internal struct CUuidGeneratorMitosFw { }
internal struct CVListBase { }
internal struct CVectorBase { }
internal struct CVersion { }
internal struct CWatcherInfo
{
    internal struct SWatcher { }
}
internal struct CWrappedByteBuffer { }
internal struct CXmlElement
{
    internal enum ECreatePosition { }
    internal enum ENsDeclarationBehavior { }
    internal enum ENsDeclarationPosition { }
    internal struct SNamespace { }
}
internal struct CXmlGenericWriter
{
    internal struct STElement { }
}
internal struct CXmlParserExpat
{
    internal struct SNamespace { }
}
internal struct CandidateHolder { }
internal struct CipherVectorBase { }
internal struct ClientTxnMapRef { }
internal struct ComRefBase { }
internal struct ComRefCounter { }
internal struct ComRefHandle { }
internal struct ComRefHolder { }
internal struct ConfigIdNode { }
internal struct Connection { }
internal struct ConnectionHandle { }
internal struct ConnectionNode { }
internal struct CredentialRef { }
internal struct CriticalSectionHolder { }
internal struct CryptoBase { }
internal struct CursorState { }
internal struct DirectoryDownloader { }
internal struct DjrRef { }
internal struct DmbRef { }
internal struct DmyRef { }
internal struct DosRef { }
internal struct DrsRef { }
internal struct DrtRef { }
internal enum EDataType { ENUM_DT_DATE, ENUM_DT_MAILBOX_URI, ENUM_DT_MAILBOX_URI_LIST, ENUM_DT_NAME_ADDR, ENUM_DT_NAME_ADDR_LIST, ENUM_DT_QUOTED_STRING, ENUM_DT_RAW, ENUM_DT_TEXT, ENUM_DT_TOKEN }
internal enum EPialMessage { }
internal enum ERequestType { Options }
internal enum ESipHeaderType { }
internal enum ESipMethod { }
internal enum ESipStatusClass { }
internal enum ESipTransport { ENUM_ST_TCP, ENUM_ST_TLS, eTLS }
internal enum ETlsVersion { }
internal struct EncoderState { }
internal struct EventHandle { }
internal struct EventInfoHandle { }
internal struct EventInfoStorage { }
internal struct EventInfoTreeElementHandle { }
internal struct FchPointerSlot { }
internal struct FecIterator { }
internal struct FedIterator { }
internal struct FedNode { }
internal struct FeeIterator { }
internal struct FeeNode { }
internal struct FelContainer { }
internal struct FelIterator { }
internal struct FelValue { }
internal struct FemContainer { }
internal struct FemIterator { }
internal struct FemValue { }
internal struct FenBase { }
internal struct FenContainer { }
internal struct FesBase { }
internal struct FesContainer { }
internal struct FesHead { }
internal struct FetBase { }
internal struct FetContainer { }
internal struct FetHead { }
internal struct FevIterator { }
internal struct FexIterator { }
internal struct FeyIterator { }
internal struct FezHolder { }
internal struct FilterState { }
internal struct ForkedDialogDataHandle { }
internal struct ForkedDialogHandle { }
internal struct ForkedDialogListHandle { }
internal struct FqdnHandle { }
internal struct GenericRequestManager
{
    internal struct SRequestParams { }
}
internal struct H264DecoderWin { }
internal struct HandleBlock { }
internal struct HeaderTypeHolder { }
internal struct HttpBlockA { }
internal struct HttpBlockB { }
internal struct HttpListenerNode { }
internal struct HttpsClientWindowsLegacy { }
internal struct IAsyncClientSocketMgr { }
internal struct IAsyncIoSocket { }
internal struct IAsyncIoSocketMgr { }
internal struct IAsyncResolverUser
{
    internal struct SAddressRecord { }
    internal struct SDnsRecord { }
    internal struct SNaptrRecord { }
    internal struct SSrvRecord { }
}
internal struct IAsyncServerSocketMgr { }
internal struct IAsyncSocket { }
internal struct IAsyncSocketFactoryConfigurationMgr { }
internal struct IAsyncSocketFactoryCreationMgr { }
internal struct IAsyncSocketMgr { }
internal struct IAsyncTlsObserver { }
internal struct IAsyncTlsRenegotiationMgr { }
internal struct IAsyncTlsSocketMgr { }
internal struct IEComUnknown { }
internal struct IGenericRequest { }
internal struct IGenericRequestEventListener { }
internal struct IMFMediaSource { }
internal struct IMFTransform { }
internal struct IMMDeviceEnumerator { }
internal struct IMediaBuffer { }
internal struct IMediaEventListener { }
internal struct IMediaObserver
{
    internal enum EMediaError { }
}
internal struct IMessageService { }
internal struct IMspVideoChannelMgr { }
internal struct IPassPhrase { }
internal struct IPrivateRtcpExtension { }
internal struct IPrivateRtcpIncomingRtcpExtension { }
internal struct IPrivateRtcpIncomingRtpExtension { }
internal struct IPrivateRtcpOutgoingRtcpExtension { }
internal struct IPrivateRtcpOutgoingRtpExtension { }
internal struct IPrivateRtpIncomingStep { }
internal struct IPrivateRtpOutgoingStep { }
internal struct IPrivateRtpSession { }
internal struct IPrivateRtpStep
{
    internal enum ERtpStep { eChild, eRTP_STEP_COLLISION_MGR, eRTP_STEP_END_SYSTEM, eRTP_STEP_SRTP, eRTP_STEP_TRANSDUCER_OUTGOING }
}
internal struct IPrivateRtpUnknownPacketHandler { }
internal struct IPrivateSipContext { }
internal struct IPrivateSipResponseSender { }
internal struct IRtcpExtensionPacketGenerator { }
internal struct IRtcpSession
{
    internal struct SSessionStatistics { }
}
internal struct IRtpEventHandler { }
internal struct IRtpSession { }
internal struct IServerLocatorMgr { }
internal struct IServerLocatorSimpleMgr
{
    internal struct SSimpleDnsResult { }
}
internal struct ISipClientEventControl { }
internal struct ISipConnectionManagement { }
internal struct ISipConnectionSvc
{
    internal enum EDirection { }
}
internal struct ISipContext { }
internal struct ISipContextObserver { }
internal struct ISipCoreConfig
{
    internal enum EClientTransactionTimeoutCustomBehaviour { }
    internal enum EIpVersionConfig { }
    internal enum ERfc3261ServerNonInviteTransactionMatchingScheme { }
    internal enum EServiceUnavailableFailoverRule { }
    internal struct SNetworkIf { }
}
internal struct ISipCoreSvc
{
    internal enum EDirection { }
}
internal struct ISipCoreUser { }
internal struct ISipDataLogger
{
    internal enum EDirection { }
}
internal struct ISipDialogMatcher { }
internal struct ISipDigestClientAuthSvc
{
    internal struct SChallengeData { }
}
internal struct ISipForkedDialogGrouperMgr { }
internal struct ISipGenericSvc { }
internal struct ISipMwiSvc { }
internal struct ISipNotifierSvc
{
    internal struct SSubscriptionInfo { }
}
internal struct ISipPersistentConnectionSvc { }
internal struct ISipPublishSvc { }
internal struct ISipRedirectionSvc { }
internal struct ISipRefereeSvc { }
internal struct ISipReferrerMgr
{
    internal enum EState { }
}
internal struct ISipReferrerSvc { }
internal struct ISipRegistrationSvc { }
internal struct ISipReliableProvisionalResponseSvc { }
internal struct ISipReplacesSvc { }
internal struct ISipReqCtxConnectionSvc
{
    internal enum EPacketSendingAction { }
    internal enum ETargetListGenerationStep { }
}
internal struct ISipReqCtxCoreSvc { }
internal struct ISipReqCtxTargetListHandlerSvc
{
    internal struct SFailingTarget { }
}
internal struct ISipRequestContext
{
    internal enum ETargetListUpdateRestriction { }
}
internal struct ISipServerEventControl { }
internal struct ISipSessionSvc { }
internal struct ISipSessionTimerSvc { }
internal struct ISipSessionTransaction
{
    internal enum ESessionDialogState { }
}
internal struct ISipSessionTransactionController
{
    internal enum ESessionDialogTerminationType { }
}
internal struct ISipSubscriberSvc { }
internal struct ISipSwitchbackPersistentConnection { }
internal struct ISipSwitchbackPersistentConnectionMgr
{
    internal struct SResolvedTarget { }
}
internal struct ISipTlsContextFactory { }
internal struct ISipTransferSvc07 { }
internal struct ISipTransportMgr { }
internal struct ISipTransportObserver
{
    internal enum EClosureType { }
}
internal struct ISipTransportUser { }
internal struct ISipUpdateSvc { }
internal struct ISipUserAgentSvc { }
internal struct ISocket
{
    internal enum ECloseBehavior { }
}
internal struct ISrtpCfg
{
    internal struct SSrtpConfigParams { }
}
internal struct ITimerService { }
internal struct ITimerServiceMgr { }
internal struct IUAOodRequestHandler { }
internal struct IUAPresencePublicationMgr { }
internal struct IUAPresenceSubscriptionMgr { }
internal struct IUAVoiceQualityReporterMgr { }
internal struct IUnknown { }
internal struct IUri
{
    internal enum ESpecialCharactersAllowed { }
    internal enum EUriType { ENUM_URI_MAILTO, ENUM_URI_TEL, EOther }
}
internal struct IntSlot { }
internal struct ItemRef { }
internal struct ItemViewHandle { }
internal struct JBPacket { }
internal struct JSONNode
{
    internal struct const_iterator { }
    internal struct iterator { }
    internal struct reverse_const_iterator { }
    internal struct reverse_iterator { }
}
internal struct LinkCell { }
internal struct LinkedEntryA { }
internal struct LinkedEntryB { }
internal struct LinkedEntryC { }
internal struct ListViewHandle { }
internal struct ListenAddressPointerRef { }
internal struct ListeningInfoStorage { }
internal struct LockHandle { }
internal struct LockableBase { }
internal struct LockableCell { }
internal struct LookupEntry { }
internal struct ManagedObject { }
internal struct ManagerObserver { }
internal struct MarshalerAuxBlock { }
internal struct MarshalerHandle { }
internal struct MatchingSchemeHolder { }
internal struct MediaEngine
{
    internal struct SRtpInterruptListener { }
    internal struct SRtpSessionStateListener { }
}
internal struct MediaManager { }
internal struct MemoryAllocatorBase { }
internal struct MemoryQueueBase { }
internal struct MemoryTrackerBase { }
internal struct MutexHolder { }
internal struct NALUnitContainer { }
internal struct NalAllocator { }
internal struct NalArray { }
internal struct NalBlock { }
internal struct NalContainerBase { }
internal struct NalCursor { }
internal struct NalPointerSlot { }
internal struct NalSlot { }
internal struct NaptrRecordList { }
internal struct NativeRecord01 { }
internal struct NativeRecord02 { }
internal struct NativeRecord03 { }
internal struct NativeRecord04 { }
internal struct NativeRecord05 { }
internal struct NativeRecord06 { }
internal struct NativeRecord07 { }
internal struct NativeRecord08 { }
internal struct NativeRecord09 { }
internal struct NativeRecord10 { }
internal struct NativeRecord11 { }
internal struct NativeRecord12 { }
internal struct NativeRecord13 { }
internal struct NativeRecord14 { }
internal struct NativeRecord15 { }
internal struct NativeRecord16 { }
internal struct NativeRecord17 { }
internal struct NativeRecord18 { }
internal struct NativeRecord19 { }
internal struct NativeRecord21 { }
internal struct NativeRecord22 { }
internal struct NativeRecord23 { }
internal struct NativeRecord24 { }
internal struct NativeRecord25 { }
internal struct NativeRecord26 { }
internal struct NativeRecord27 { }
internal struct NativeRecord28 { }
internal struct NativeRecord29 { }
internal struct NativeRecord30 { }
internal struct NativeRecord31 { }
internal struct NativeRecord32 { }
internal struct NativeRecord33 { }
internal struct NativeRecord34 { }
internal struct NativeRecord35 { }
internal struct NativeRecord36 { }
internal struct NativeRecord37 { }
internal struct NativeRecord38 { }
internal struct NativeRecord39 { }
internal struct NativeRecord40 { }
internal struct NativeRecord41 { }
internal struct NativeRecord42 { }
internal struct NativeRecord43 { }
internal struct NativeRecord44 { }
internal struct NativeRecord45 { }
internal struct NativeRecord46 { }
internal struct NativeRecord47 { }
internal struct NativeRecord48 { }
internal struct NativeRecord49 { }
internal struct NativeRecord50 { }
internal struct NativeRecord51 { }
internal struct NativeRecord52 { }
internal struct NativeRecord53 { }
internal struct NativeRecord54 { }
internal struct NativeRecord55 { }
internal struct NativeRecord56 { }
internal struct NativeRecord57 { }
internal struct NativeRecord58 { }
internal struct NativeRecord59 { }
internal struct NativeRecord60 { }
internal struct NativeRecord61 { }
internal struct NativeRecord62 { }
internal struct NativeRecord63 { }
internal struct NativeRecord64 { }
internal struct NativeRecord65 { }
internal struct NativeRecord66 { }
internal struct NativeRecordA { }
internal struct NativeRecordB { }
internal struct NativeRecordC { }
internal struct NativeRecordD { }
internal struct NativeRecordE { }
internal struct NativeRecordF { }
internal struct NativeRecordG { }
internal struct NativeRecordH { }
internal struct NativeRecordI { }
internal struct NegotiatedPayloadsHolder { }
internal struct NetworkInterfaceStorage { }
internal struct NteData { }
internal struct NteReceiver { }
internal struct NteTransmitter { }
internal struct OpaqueNativeBlock01 { }
internal struct OpaqueNativeBlock02 { }
internal struct OpaqueNativeBlock03 { }
internal struct OpaqueNativeBlock04 { }
internal struct OpaqueNativeBlock05 { }
internal struct OpaqueNativeBlock06 { }
internal struct OpaqueNativeBlock07 { }
internal struct OpaqueNativeBlock08 { }
internal struct OpaqueNativeBlock09 { }
internal struct OpaqueNativeBlock10 { }
internal struct OpaqueNativeBlock11 { }
internal struct OpaqueNativeBlock12 { }
internal struct OpaqueNativeBlock13 { }
internal struct OpaqueNativeBlock14 { }
internal struct OpaqueNativeBlock15 { }
internal struct OpaqueNativeBlock16 { }
internal struct OpaqueNativeBlock17 { }
internal struct OpaqueNativeBlock18 { }
internal struct OpaqueNativeBlock19 { }
internal struct OpaqueNativeBlock20 { }
internal struct OpaqueNativeBlock21 { }
internal struct OpaqueNativeBlock22 { }
internal struct OpaqueNativeBlock23 { }
internal struct OpaqueNativeBlock24 { }
internal struct OpaqueNativeBlock25 { }
internal struct OpaqueNativeBlock26 { }
internal struct OpaqueNativeBlock27 { }
internal struct OpaqueNativeBlock28 { }
internal struct OpaqueNativeBlock29 { }
internal struct OpaqueNativeBlock30 { }
internal struct OpaqueNativeBlock31 { }
internal struct OpaqueNativeBlock32 { }
internal struct OpaqueNativeBlock33 { }
internal struct OpaqueNativeBlock34 { }
internal struct OpaqueNativeBlock35 { }
internal struct OpaqueNativeBlock36 { }
internal struct OpaqueNativeBlock37 { }
internal struct OpaqueNativeBlock38 { }
internal struct OpaqueNativeBlock39 { }
internal struct OpaqueNativeBlock40 { }
internal struct OpaqueNativeBlock41 { }
internal struct OpaqueNativeBlock42 { }
internal struct OpaqueNativeBlock43 { }
internal struct OpaqueNativeBlock44 { }
internal struct OpaqueNativeBlock45 { }
internal struct OpaqueNativeBlock46 { }
internal struct OpaqueNativeBlock47 { }
internal struct OpaqueNativeBlock48 { }
internal struct OpaqueNativeBlock49 { }
internal struct OpaqueNativeBlock50 { }
internal struct OpaqueNativeBlock51 { }
internal struct OpaqueNativeBlock52 { }
internal struct OpaqueNativeBlock53 { }
internal struct OpaqueNativeBlock54 { }
internal struct OpaqueNativeBlock55 { }
internal struct OpaqueNativeBlock56 { }
internal struct OpaqueNativeBlock57 { }
internal struct OpaqueNativeBlock58 { }
internal struct OpaqueNativeBlock59 { }
internal struct OpaqueNativeBlock60 { }
internal struct OpaqueNativeBlock61 { }
internal struct OpaqueRecord01 { }
internal struct OpaqueRecord03 { }
internal struct OpaqueRecord04 { }
internal struct OpaqueRecord05 { }
internal struct OpaqueRecord06 { }
internal struct OpaqueRecord07 { }
internal struct OpaqueRecord08 { }
internal struct OpaqueRecord09 { }
internal struct OpaqueRecord10 { }
internal struct OpaqueRecord11 { }
internal struct OpaqueRecord12 { }
internal struct OpaqueRecord13 { }
internal struct OpaqueRecord14 { }
internal struct OpaqueRecord15 { }
internal struct OpaqueRecord16 { }
internal struct OpaqueRecord17 { }
internal struct OpaqueRecord18 { }
internal struct OpaqueRecord19 { }
internal struct OpaqueRecord20 { }
internal struct OpaqueRecord21 { }
internal struct OpaqueRecord22 { }
internal struct OpaqueRecord23 { }
internal struct OpaqueRecord24 { }
internal struct OpaqueRecord25 { }
internal struct OpaqueRecord26 { }
internal struct OpaqueRecord27 { }
internal struct OpaqueRecord28 { }
internal struct OpaqueRecord29 { }
internal struct OpaqueRecord30 { }
internal struct OpaqueRecord31 { }
internal struct OpaqueRecord32 { }
internal struct OpaqueRecord33 { }
internal struct OpaqueRecord34 { }
internal struct OpaqueRecord35 { }
internal struct OpaqueRecord36 { }
internal struct OpaqueRecord37 { }
internal struct OpaqueRecord38 { }
internal struct OpaqueRecord39 { }
internal struct OpaqueRecord40 { }
internal struct OpaqueRecord41 { }
internal struct OpaqueRecord42 { }
internal struct OpaqueRecord43 { }
internal struct OpaqueRecord44 { }
internal struct OpaqueRecord45 { }
internal struct OpaqueRecord46 { }
internal struct OpaqueRecord47 { }
internal struct OpaqueRecord48 { }
internal struct OpaqueRecord49 { }
internal struct OpaqueRecord50 { }
internal struct OptionsRequest { }
internal struct OwningEndpointPtr { }
internal struct OwningPtrA { }
internal struct PSPWrapperHelper { }
internal struct PacketDataHandle { }
internal struct PacketNode { }
internal struct PacketParamsBlock { }
internal struct PacketParamsHandle { }
internal struct PacketPoolHolder { }
internal struct ParserState { }
internal struct ParserStateEntry { }
internal struct PendingRequestRef { }
internal struct PipeListHandle { }
internal struct PipeState { }
internal struct PipeStateNode { }
internal struct PipeTreeHandle { }
internal struct PlacementScope01
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope02
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope03
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope04
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope05
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope06
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope07
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope08
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope09
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope10
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope11
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope12
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope13
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope14
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope15
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope16
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope17
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope18
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope19
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope20
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope21
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope22
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope23
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope24
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope25
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope26
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope27
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope28
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope29
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope30
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope31
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope32
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementScope33
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagAm
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagAo
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagBc
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagCk
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagEf
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagFf
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagFp
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagFq
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagFy
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagGd
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagGl
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagI
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagLf
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagLg
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagLu
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagNn
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagNu
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagQj
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagTb
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsAlpha
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsBravo
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsCharlie
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsDelta
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsEcho
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsFoxtrot
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsGolf
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsHotel
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsIndia
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsJuliet
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsKilo
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsLima
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsMike
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsNovember
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsOscar
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsPapa
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsQuebec
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsRomeo
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsSierra
{
    internal struct __clr_placement_new_t { }
}
internal struct PlacementTagsTango
{
    internal struct __clr_placement_new_t { }
}
internal struct PointerSlotHandle { }
internal struct PoolHandle { }
internal struct PoolHandleBlock { }
internal struct PresenceRegistrationsHolder { }
internal struct ProfileRecord { }
internal struct ReIssueDataHandle { }
internal struct ReaderHandleWrapper { }
internal struct ReaderState { }
internal struct RecordBlock01 { }
internal struct RecordBlock012 { }
internal struct RecordBlock02 { }
internal struct RecordBlock03 { }
internal struct RecordBlock032 { }
internal struct RecordBlock04 { }
internal struct RecordBlock042 { }
internal struct RecordBlock05 { }
internal struct RecordBlock052 { }
internal struct RecordBlock06 { }
internal struct RecordBlock062 { }
internal struct RecordBlock07 { }
internal struct RecordBlock072 { }
internal struct RecordBlock08 { }
internal struct RecordBlock082 { }
internal struct RecordBlock09 { }
internal struct RecordBlock092 { }
internal struct RecordBlock10 { }
internal struct RecordBlock102 { }
internal struct RecordBlock112 { }
internal struct RecordBlock12 { }
internal struct RecordBlock122 { }
internal struct RecordBlock13 { }
internal struct RecordBlock132 { }
internal struct RecordBlock14 { }
internal struct RecordBlock15 { }
internal struct RecordBlock152 { }
internal struct RecordBlock16 { }
internal struct RecordBlock162 { }
internal struct RecordBlock17 { }
internal struct RecordBlock172 { }
internal struct RecordBlock18 { }
internal struct RecordBlock182 { }
internal struct RecordBlock19 { }
internal struct RecordBlock192 { }
internal struct RecordBlock20 { }
internal struct RecordBlock202 { }
internal struct RecordBlock21 { }
internal struct RecordBlock212 { }
internal struct RecordBlock22 { }
internal struct RecordBlock222 { }
internal struct RecordBlock23 { }
internal struct RecordBlock232 { }
internal struct RecordBlock24 { }
internal struct RecordBlock242 { }
internal struct RecordBlock25 { }
internal struct RecordBlock252 { }
internal struct RecordBlock26 { }
internal struct RecordBlock262 { }
internal struct RecordBlock27 { }
internal struct RecordBlock272 { }
internal struct RecordBlock28 { }
internal struct RecordBlock29 { }
internal struct RecordBlock30 { }
internal struct RecordBlock31 { }
internal struct RecordBlock32 { }
internal struct RecordBlock33 { }
internal struct RecordBlock34 { }
internal struct RecordBlock35 { }
internal struct RecordBlock36 { }
internal struct RecordBlock37 { }
internal struct RecordBlock38 { }
internal struct RecordBlock39 { }
internal struct RecordBlock40 { }
internal struct RecordBlock41 { }
internal struct RecordBlock42 { }
internal struct RecordBlock43 { }
internal struct RecordBlock44 { }
internal struct RecordBlock51 { }
internal struct RecordBlock52 { }
internal struct RecordBlock53 { }
internal struct RecordBlock54 { }
internal struct RecordBlock59 { }
internal struct RecordBlock60 { }
internal struct ResultMessageHolder { }
internal struct RouteEntry { }
internal struct RouteEntryNode { }
internal struct RtcpByeData { }
internal struct RtcpExtensionEntry { }
internal struct RtpSrtp { }
internal struct RustWrapperHelper { }
internal struct SAddressRecord { }
internal struct SAssertCallStackTraceHandler { }
internal struct SAssertFailHandler { }
internal struct SAssertFinalBehaviorHandler { }
internal struct SAssertTraceHandler { }
internal struct SChannelLocalStatistics { }
internal struct SChannelRemoteStatistics { }
internal struct SCodecConfiguration { }
internal struct SConnectionItem { }
internal struct SEComClsInfo { }
internal struct SEComGuid { }
internal struct SEnumService { }
internal struct SLocalIpAddress { }
internal struct SNaptrRecord { }
internal struct SResultPkgMsg { }
internal struct SSrvRecord { }
internal struct STlsSessionCache { }
internal struct STraceNode { }
internal struct ScannerState { }
internal struct SdpFmtpH263
{
    internal enum EParameterP { }
    internal struct SResolutionMpi { }
}
internal struct SdpFmtpH264
{
    internal struct CParameterSetsForOneLevel { }
}
internal struct SdpFmtpMp4Ves { }
internal struct SemaphoreBase { }
internal struct ServerTxnMapRef { }
internal struct SessionRef { }
internal struct ShardHandle { }
internal struct SipObject { }
internal struct SipObjectBase { }
internal struct SlotHandle { }
internal struct SocketAddrHandle { }
internal struct SocketConfig { }
internal struct SocketHandle { }
internal struct SocketHandleBlock { }
internal struct SocketObjectBase { }
internal struct SocketObjectImpl { }
internal struct SocketOptions { }
internal struct StampPair { }
internal struct StdStringBase { }
internal struct StdStringHandle { }
internal struct StreamBuffer { }
internal struct StreamBufferHeader { }
internal struct StreamHandle { }
internal struct StreamIterator { }
internal struct StreamState { }
internal struct StreamView { }
internal struct StringInfoCell { }
internal struct StringPosHandle { }
internal struct StringRefHandle { }
internal struct StringRefHolder { }
internal struct SubscriptionHandle { }
internal struct SubscriptionListHandle { }
internal struct SubscriptionTreeNode { }
internal struct TcpServerHandle { }
internal struct ThreadContextBlock { }
internal struct ThreadSlot { }
internal struct TimerState { }
internal struct TlsSlot { }
internal struct TokenHandle { }
internal struct TokenState { }
internal struct TokenStorage { }
internal struct TreeElementRef { }
internal struct TreeEntrySlot { }
internal struct TreeNodeDnu { }
internal struct TreeNodeSlot { }
internal struct URtcpPacket { }
internal struct UaMwi { }
internal struct UdpSocketBaseHandle { }
internal struct UdpSocketHandle { }
internal struct VectorState { }
internal struct VectorViewHandle { }
internal partial struct VideoEngineWindowsLegacy
{
    internal struct VideoEngineWindowsLegacyCapture { }
}
internal struct VisibleAddrInfoStorage { }
internal struct VoiceQualityReport { }
internal struct WideStringBase { }
internal struct WideStringHandle { }
internal struct WorkItemBlock { }
internal struct WriterState { }
internal struct XML_Encoding { }
internal struct XfRtpJitterBufferStats { }
internal struct ZoneHandle { }
internal struct ZoneRecord { }
internal struct _Collvec { }
internal struct _GUID { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _Zero_then_variadic_args_t { }
internal struct ab
{
    internal struct __clr_placement_new_t { }
}
internal struct ac
{
    internal struct __clr_placement_new_t { }
}
internal struct adi { }
internal struct ae
{
    internal struct __clr_placement_new_t { }
}
internal struct aoc { }
internal struct aol { }
internal struct aom { }
internal struct aon { }
internal struct aoo { }
internal struct ap
{
    internal struct __clr_placement_new_t { }
}
internal struct aph { }
internal struct api { }
internal struct aq
{
    internal struct __clr_placement_new_t { }
}
internal struct aqd { }
internal struct aqe { }
internal struct asl { }
internal struct aso { }
internal struct atb { }
internal struct atc { }
internal struct atd { }
internal struct avc { }
internal struct avk { }
internal struct aw
{
    internal struct __clr_placement_new_t { }
}
internal struct awg { }
internal struct awm { }
internal struct awt { }
internal struct az
{
    internal struct __clr_placement_new_t { }
}
internal struct be
{
    internal struct __clr_placement_new_t { }
}
internal struct bf
{
    internal struct __clr_placement_new_t { }
}
internal struct bfr { }
internal struct bft { }
internal struct bfu { }
internal struct bfv { }
internal struct bfw { }
internal struct bfx { }
internal struct bfy { }
internal struct bfz { }
internal struct bga { }
internal struct bh
{
    internal struct __clr_placement_new_t { }
}
internal struct bio_st { }
internal struct bn
{
    internal struct __clr_placement_new_t { }
}
internal struct bo
{
    internal struct __clr_placement_new_t { }
}
internal struct bp
{
    internal struct __clr_placement_new_t { }
}
internal struct bq
{
    internal struct __clr_placement_new_t { }
}
internal struct br
{
    internal struct __clr_placement_new_t { }
}
internal struct bu
{
    internal struct __clr_placement_new_t { }
}
internal struct bw
{
    internal struct __clr_placement_new_t { }
}
internal struct ca
{
    internal struct __clr_placement_new_t { }
}
internal struct callback_t { }
internal struct cbr { }
internal struct cca { }
internal struct cct { }
internal struct ccu { }
internal struct ccw { }
internal struct cdc { }
internal struct cdd { }
internal struct cde { }
internal struct cdf { }
internal struct cdg { }
internal struct cdp { }
internal struct cdq { }
internal struct cdr { }
internal struct ce
{
    internal struct __clr_placement_new_t { }
}
internal struct cew { }
internal struct cf
{
    internal struct __clr_placement_new_t { }
}
internal struct cfe { }
internal struct cff { }
internal struct cfj { }
internal struct cfk { }
internal struct cfl { }
internal struct cgd { }
internal struct cge { }
internal struct cgf { }
internal struct cgh { }
internal struct cgt { }
internal struct chr { }
internal struct chz { }
internal struct cib { }
internal struct cik { }
internal struct ciu { }
internal struct civ { }
internal struct ciw { }
internal struct cj
{
    internal struct __clr_placement_new_t { }
}
internal struct cjc { }
internal struct ckd { }
internal struct clk { }
internal struct cma { }
internal struct cmf { }
internal struct cmg { }
internal struct cml { }
internal struct cp
{
    internal struct __clr_placement_new_t { }
}
internal struct crx { }
internal struct cse { }
internal struct cv
{
    internal struct __clr_placement_new_t { }
}
internal struct cw
{
    internal struct __clr_placement_new_t { }
}
internal struct dar { }
internal struct dd
{
    internal struct __clr_placement_new_t { }
}
internal struct dda { }
internal struct dde { }
internal struct ddr { }
internal struct dep { }
internal struct dfe { }
internal struct dg
{
    internal struct __clr_placement_new_t { }
}
internal struct dgc { }
internal struct dh
{
    internal struct __clr_placement_new_t { }
}
internal struct di
{
    internal struct __clr_placement_new_t { }
}
internal struct din { }
internal struct dt
{
    internal struct __clr_placement_new_t { }
}
internal struct dxk { }
internal struct dxl { }
internal struct dxm { }
internal struct dyj { }
internal struct dyv { }
internal struct dyx { }
internal struct dyy { }
internal struct dz
{
    internal struct __clr_placement_new_t { }
}
internal struct eax { }
internal struct ebo { }
internal struct eck { }
internal struct eei { }
internal struct efs { }
internal struct egi { }
internal struct em
{
    internal struct __clr_placement_new_t { }
}
internal struct ep
{
    internal struct __clr_placement_new_t { }
}
internal struct eq
{
    internal struct __clr_placement_new_t { }
}
internal struct ew
{
    internal struct __clr_placement_new_t { }
}
internal struct ewg { }
internal struct ex
{
    internal struct __clr_placement_new_t { }
}
internal struct fc
{
    internal struct __clr_placement_new_t { }
}
internal struct fm
{
    internal struct __clr_placement_new_t { }
}
internal struct fo
{
    internal struct __clr_placement_new_t { }
}
internal struct fz
{
    internal struct __clr_placement_new_t { }
}
internal struct gb
{
    internal struct __clr_placement_new_t { }
}
internal struct gc
{
    internal struct __clr_placement_new_t { }
}
internal struct gf
{
    internal struct __clr_placement_new_t { }
}
internal struct gi
{
    internal struct __clr_placement_new_t { }
}
internal struct gk
{
    internal struct __clr_placement_new_t { }
}
internal struct gr
{
    internal struct __clr_placement_new_t { }
}
internal struct gx
{
    internal struct __clr_placement_new_t { }
}
internal struct gz
{
    internal struct __clr_placement_new_t { }
}
internal struct hc
{
    internal struct __clr_placement_new_t { }
}
internal struct hf
{
    internal struct __clr_placement_new_t { }
}
internal struct hi
{
    internal struct __clr_placement_new_t { }
}
internal struct hj
{
    internal struct __clr_placement_new_t { }
}
internal struct hn
{
    internal struct __clr_placement_new_t { }
}
internal struct ho
{
    internal struct __clr_placement_new_t { }
}
internal struct hq
{
    internal struct __clr_placement_new_t { }
}
internal struct hr
{
    internal struct __clr_placement_new_t { }
}
internal struct ht
{
    internal struct __clr_placement_new_t { }
}
internal struct ia
{
    internal struct __clr_placement_new_t { }
}
internal struct ib
{
    internal struct __clr_placement_new_t { }
}
internal struct ij
{
    internal struct __clr_placement_new_t { }
}
internal struct internalJSONNode { }
internal struct io
{
    internal struct __clr_placement_new_t { }
}
internal struct iy
{
    internal struct __clr_placement_new_t { }
}
internal struct ja
{
    internal struct __clr_placement_new_t { }
}
internal struct jd
{
    internal struct __clr_placement_new_t { }
}
internal struct ji
{
    internal struct __clr_placement_new_t { }
}
internal struct jn
{
    internal struct __clr_placement_new_t { }
}
internal struct jp
{
    internal struct __clr_placement_new_t { }
}
internal struct js
{
    internal struct __clr_placement_new_t { }
}
internal struct jsonChildren { }
internal struct jsonSingletonEMPTY_JSON_STRING { }
internal struct kd
{
    internal struct __clr_placement_new_t { }
}
internal struct ke
{
    internal struct __clr_placement_new_t { }
}
internal struct ki
{
    internal struct __clr_placement_new_t { }
}
internal struct kk
{
    internal struct __clr_placement_new_t { }
}
internal struct kn
{
    internal struct __clr_placement_new_t { }
}
internal struct ks
{
    internal struct __clr_placement_new_t { }
}
internal struct kv
{
    internal struct __clr_placement_new_t { }
}
internal struct kw
{
    internal struct __clr_placement_new_t { }
}
internal struct kz
{
    internal struct __clr_placement_new_t { }
}
internal struct lb
{
    internal struct __clr_placement_new_t { }
}
internal struct lc
{
    internal struct __clr_placement_new_t { }
}
internal struct ll
{
    internal struct __clr_placement_new_t { }
}
internal struct lp
{
    internal struct __clr_placement_new_t { }
}
internal struct me
{
    internal struct __clr_placement_new_t { }
}
internal struct mm
{
    internal struct __clr_placement_new_t { }
}
internal struct mq
{
    internal struct __clr_placement_new_t { }
}
internal struct mt
{
    internal struct __clr_placement_new_t { }
}
internal struct mu
{
    internal struct __clr_placement_new_t { }
}
internal struct mw
{
    internal struct __clr_placement_new_t { }
}
internal struct mx
{
    internal struct __clr_placement_new_t { }
}
internal struct my
{
    internal struct __clr_placement_new_t { }
}
internal struct na
{
    internal struct __clr_placement_new_t { }
}
internal struct nb
{
    internal struct __clr_placement_new_t { }
}
internal struct nj
{
    internal struct __clr_placement_new_t { }
}
internal struct nk
{
    internal struct __clr_placement_new_t { }
}
internal struct nm
{
    internal struct __clr_placement_new_t { }
}
internal struct nt
{
    internal struct __clr_placement_new_t { }
}
internal struct nz
{
    internal struct __clr_placement_new_t { }
}
internal struct og
{
    internal struct __clr_placement_new_t { }
}
internal struct op
{
    internal struct __clr_placement_new_t { }
}
internal struct ot
{
    internal struct __clr_placement_new_t { }
}
internal struct ov
{
    internal struct __clr_placement_new_t { }
}
internal struct pb
{
    internal struct __clr_placement_new_t { }
}
internal struct pc
{
    internal struct __clr_placement_new_t { }
}
internal struct pn
{
    internal struct __clr_placement_new_t { }
}
internal struct px
{
    internal struct __clr_placement_new_t { }
}
internal struct pz
{
    internal struct __clr_placement_new_t { }
}
internal struct qb
{
    internal struct __clr_placement_new_t { }
}
internal struct qc
{
    internal struct __clr_placement_new_t { }
}
internal struct qi
{
    internal struct __clr_placement_new_t { }
}
internal struct ql
{
    internal struct __clr_placement_new_t { }
}
internal struct qo
{
    internal struct __clr_placement_new_t { }
}
internal struct qs
{
    internal struct __clr_placement_new_t { }
}
internal struct qu
{
    internal struct __clr_placement_new_t { }
}
internal struct qv
{
    internal struct __clr_placement_new_t { }
}
internal struct qw
{
    internal struct __clr_placement_new_t { }
}
internal struct qx
{
    internal struct __clr_placement_new_t { }
}
internal struct rb
{
    internal struct __clr_placement_new_t { }
}
internal struct rc
{
    internal struct __clr_placement_new_t { }
}
internal struct re
{
    internal struct __clr_placement_new_t { }
}
internal struct rf
{
    internal struct __clr_placement_new_t { }
}
internal struct ri
{
    internal struct __clr_placement_new_t { }
}
internal struct rn
{
    internal struct __clr_placement_new_t { }
}
internal struct rz
{
    internal struct __clr_placement_new_t { }
}
internal struct sb
{
    internal struct __clr_placement_new_t { }
}
internal struct sd
{
    internal struct __clr_placement_new_t { }
}
internal struct se
{
    internal struct __clr_placement_new_t { }
}
internal struct so
{
    internal struct __clr_placement_new_t { }
}
internal struct sq
{
    internal struct __clr_placement_new_t { }
}
internal struct ss
{
    internal struct __clr_placement_new_t { }
}
internal struct ssl_ctx_st { }
internal struct ssl_st { }
internal struct stack_st { }
internal struct stack_st_ACCESS_DESCRIPTION { }
internal struct stack_st_ASN1_OBJECT { }
internal struct stack_st_CONF_VALUE { }
internal struct stack_st_GENERAL_NAME { }
internal struct stack_st_X509 { }
internal struct ta
{
    internal struct __clr_placement_new_t { }
}
internal enum tagCLSCTX { }
internal struct td
{
    internal struct __clr_placement_new_t { }
}
internal struct th
{
    internal struct __clr_placement_new_t { }
}
internal struct tj
{
    internal struct __clr_placement_new_t { }
}
internal struct tm { }
internal struct w
{
    internal struct __clr_placement_new_t { }
}
internal struct x509_store_ctx_st { }
internal struct yd { }
internal struct ye { }
internal struct yf { }
internal struct yk { }
internal struct yl { }
internal struct ym { }
internal struct yn { }
internal struct yo { }
internal struct yp { }
namespace std
{
    internal struct CharIterator { }
    internal struct RandomAdapter { }
    internal struct RandomEngine { }
    internal struct RandomSource { }
    internal struct RegexTraits { }
    internal struct StdHandle { }
    internal struct StdStringBase
    {
        internal struct _Bxty { }
    }
    internal struct StdStringHandle { }
    internal struct StreamBuffer { }
    internal struct StringPosHandle { }
    internal struct StringRefHandle { }
    internal struct _Basic_container_proxy_ptr12 { }
    internal struct _Cl_names { }
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    internal struct _Container_proxy { }
    internal struct _Exact_args_t { }
    internal struct _Fake_allocator { }
    internal struct _Fake_proxy_ptr_impl { }
    internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { }
    internal struct _Loop_vals_t { }
    internal struct _Node_assert { }
    internal struct _Node_base { }
    internal enum _Node_flags { }
    internal struct _Node_type { }
    internal struct _One_then_variadic_args_t { }
    internal struct _Zero_then_variadic_args_t { }
    internal struct ahc { }
    internal struct ahk { }
    internal struct aly { }
    internal struct arn { }
    internal struct aro { }
    internal struct art { }
    internal struct aru { }
    internal struct arw { }
    internal struct arx { }
    internal struct ase { }
    internal struct asy { }
    internal struct asz { }
    internal struct ata { }
    internal struct ate { }
    internal struct atf { }
    internal struct atg { }
    internal struct atj { }
    internal struct atk { }
    internal struct auy { }
    internal struct ava { }
    internal struct ave { }
    internal struct avf { }
    internal struct avh { }
    internal struct avj { }
    internal struct avm { }
    internal struct ayf { }
    internal struct bjl { }
    internal struct bjo { }
    internal struct bjq { }
    internal struct chrono
    {
        internal struct ajx { }
        internal struct ajz { }
        internal struct ake { }
        internal struct akj { }
        internal struct akk { }
    }
    internal struct eqf { }
    internal struct eqj { }
    internal struct eqq { }
    internal struct eqv { }
    internal struct erm { }
    internal struct ero { }
    internal struct ert
    {
        internal struct _Grp_t { }
    }
    internal struct eru
    {
        internal struct _Grp_t { }
    }
    internal struct erx { }
    internal struct esb { }
    internal struct ese { }
    internal struct esf { }
    internal struct esj { }
    internal struct eso { }
    internal struct esq { }
    internal struct esr { }
    internal struct est { }
    internal struct esz { }
    internal struct etd { }
    internal struct etg { }
    internal struct etp { }
    internal struct ett { }
    internal struct etw { }
    internal struct etx { }
    internal struct ety { }
    internal struct eua { }
    internal struct eub { }
    internal struct euz { }
    internal struct evb { }
    internal struct evc { }
    internal struct evd { }
    internal struct eve { }
    internal struct evf { }
    internal struct evh { }
    internal struct evi { }
    internal struct evk { }
    internal struct evl { }
    internal struct evo { }
    internal struct evp { }
    internal struct evr { }
    internal struct evs { }
    internal struct exception_ptr { }
    internal struct piecewise_construct_t { }
    internal struct random_device { }
    internal struct regex_constants
    {
        internal enum match_flag_type { }
        internal enum syntax_option_type { }
    }
}
namespace PIAL
{
    internal struct AsyncMesQueue
    {
        internal struct SMesMessage { }
    }
    internal struct CallManager
    {
        internal struct SCallCommand { }
        internal struct SCallParams { }
    }
    internal struct Config { }
    internal struct Connection { }
    internal enum EAudioPaths { }
    internal enum EDataType { }
    internal enum EPialMessage { }
    internal enum EPropertyType { ePropertyType_Unknown }
    internal enum EQueueError { }
    internal enum ERequestType { eRequestType_Notify }
    internal enum EVideoInputs { }
    internal struct IAudioHandler { }
    internal struct ICall { }
    internal struct IConfigurationChangedListener { }
    internal struct IHotdeskEventListener { }
    internal struct IHttpsClient
    {
        internal struct SHttpHeader { }
    }
    internal struct IHttpsEventListener { }
    internal struct IMgrSipPacketHandler { }
    internal struct IMwiEventListener { }
    internal struct IPresenceRegistration { }
    internal struct IRegistration { }
    internal struct IRegistrationEventListener { }
    internal struct IVideoHandler { }
    internal struct ManagedObject { }
    internal struct ManagerObserver { }
    internal struct MesMessageQueue { }
    internal struct PresenceManager { }
    internal struct RegistrationManager { }
    internal struct SPropertyValue { }
    internal struct SipCall { }
    internal struct SipRegistration { }
    internal struct TlsHelper { }
    internal struct UacstaNotifyRequest { }
    internal struct eConfigId { }
    internal struct ePropertyId { }
}
internal static unsafe partial class Module1
{
    private const string EngineLibrary = "PortableSoftphoneEngine";
    [DllImport(EngineLibrary)] internal static extern void AATreeInsert(CAATreeBase* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void* AllocateAligned(ulong p0);
    [DllImport(EngineLibrary)] internal static extern void* AllocateMarshalerStorage();
    [DllImport(EngineLibrary)] internal static extern void* AllocateMemory(ulong p0);
    [DllImport(EngineLibrary)] internal static extern int AllocateTreeElement(CAATreeBase* p0, void* p1, void** p2);
    [DllImport(EngineLibrary)] internal static extern bool AlternateNameOpenSslEqual(CAlternateNameOpenSsl* p0, CAlternateNameOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern bool AreGenericParamsEqual(CGenericParam* p0, CGenericParam* p1);
    [DllImport(EngineLibrary)] internal static extern bool AreHeaderListsEqual(CHeaderList* p0, CHeaderList* p1);
    [DllImport(EngineLibrary)] internal static extern void AssignCertificateOpenSsl(CCertificateOpenSsl* p0, CCertificateOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern void AssignFezValue(FezHolder* p0, void* p1, callback_t* p2);
    [DllImport(EngineLibrary)] internal static extern void AssignPrivateKeyOpenSsl(CPrivateKeyOpenSsl* p0, CPrivateKeyOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern void AssignSocketAddress(CSocketAddr* p0, CSocketAddr* p1);
    [DllImport(EngineLibrary)] internal static extern bool BasicConstraintsOpenSslEqual(CBasicConstraintsOpenSsl* p0, CBasicConstraintsOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern bool CertificateBaseEquals(CCertificateBase* p0, CCertificateBase* p1);
    [DllImport(EngineLibrary)] internal static extern bool CertificateVectorsEqual(OpaqueRecord07* p0, OpaqueRecord07* p1);
    [DllImport(EngineLibrary)] internal static extern int CheckKeyUsageBits(CKeyUsageOpenSsl* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void ClearStreamRange(StreamBufferHeader* p0, StreamIterator* p1);
    [DllImport(EngineLibrary)] internal static extern void ClearVectorBase(CVectorBase* p0);
    [DllImport(EngineLibrary)] internal static extern bool CompareToken(sbyte* p0);
    [DllImport(EngineLibrary)] internal static extern int ComputeOpenSslDigest(CSha2OpenSsl* p0, CHash.EAlgorithm p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructBlob(CBlob* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructCodecConfiguration(SCodecConfiguration* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructCodecConfiguration(SCodecConfiguration* p0, SCodecConfiguration* p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructCrypto(CSdpFieldAttributeCrypto* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructCrypto(CSdpFieldAttributeCrypto* p0, CSdpFieldAttributeCrypto* p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructFenBase(FenBase* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructMarshaler(CMarshaler* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructNameAddr(CNameAddr* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructNameAddr(CNameAddr* p0, CNameAddr* p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructNaptrRecord(CDnsPacket.SNaptrRecordData* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructNaptrRecord(CDnsPacket.SNaptrRecordData* p0, CDnsPacket.SNaptrRecordData* p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructRtpmap(CSdpFieldAttributeRtpmap* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructRtpmap(CSdpFieldAttributeRtpmap* p0, CSdpFieldAttributeRtpmap* p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructString(CString* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructString(CString* p0, CString* p1);
    [DllImport(EngineLibrary)] internal static extern void ConstructWatcher(CWatcherInfo.SWatcher* p0);
    [DllImport(EngineLibrary)] internal static extern void ConstructWatcher(CWatcherInfo.SWatcher* p0, CWatcherInfo.SWatcher* p1);
    [DllImport(EngineLibrary)] internal static extern void CopyConstructBlob(CBlob* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern void CopyFenBase(FenBase* p0, FenBase* p1);
    [DllImport(EngineLibrary)] internal static extern void CopyHostPort(CHostPort* p0, CHostPort* p1);
    [DllImport(EngineLibrary)] internal static extern NALUnitContainer** CopyNalMemory(NALUnitContainer** p0, NALUnitContainer** p1, NALUnitContainer** p2);
    [DllImport(EngineLibrary)] internal static extern int CountInternalChildren(internalJSONNode* p0);
    [DllImport(EngineLibrary)] internal static extern int CreateRtcpPacket(CRtcpPacketFactory.ERtcpType p0, void* p1, CRtcpPacket* p2, void** p3);
    [DllImport(EngineLibrary)] internal static extern void DestroyComRefCounter(ComRefCounter* p0);
    [DllImport(EngineLibrary)] internal static extern void DestroyFenBase(FenBase* p0);
    [DllImport(EngineLibrary)] internal static extern void DestroyNaptrRecord(CDnsPacket.SNaptrRecordData* p0);
    [DllImport(EngineLibrary)] internal static extern void DestroyPacketPoolObject(CRtpPacketPool* p0);
    [DllImport(EngineLibrary)] internal static extern void DestroyString(CString* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructCodecConfiguration(SCodecConfiguration* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void DestructCredential(CUAAuthentication.SCredential* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructListeningInfo(CSipNetworkInterfaceList.SListeningInfo* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructMarshaler(CMarshaler* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructNetworkInterface(CSipNetworkInterfaceList.SNetworkInterface* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructSocketAddr(CSocketAddr* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructString(CString* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructVisibleAddrInfo(CSipNetworkInterfaceList.SVisibleAddrInfo* p0);
    [DllImport(EngineLibrary)] internal static extern void DestructWatcher(CWatcherInfo.SWatcher* p0);
    [DllImport(EngineLibrary)] internal static extern void DetachJsonNode(JSONNode* p0);
    [DllImport(EngineLibrary)] internal static extern bool DisableTraceNodeLevel(void* p0, EMxTraceLevel p1, bool p2);
    [DllImport(EngineLibrary)] internal static extern void DisposePacketListItemCore(CSipEntityPacketList.SPacketListItem* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void EmplaceNalUnit(NalContainerBase* p0, NALUnitContainer* p1);
    [DllImport(EngineLibrary)] internal static extern bool EnableTraceNodeLevel(void* p0, EMxTraceLevel p1, bool p2);
    [DllImport(EngineLibrary)] internal static extern void EnterCriticalSection(void* p0);
    [DllImport(EngineLibrary)] internal static extern void EraseFesTree(FesBase* p0, FesHead* p1);
    [DllImport(EngineLibrary)] internal static extern void EraseFetTree(FetBase* p0, FetHead* p1);
    [DllImport(EngineLibrary)] internal static extern bool ExtendedKeyUsageOpenSslEqual(CExtendedKeyUsageOpenSsl* p0, CExtendedKeyUsageOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern bool ExtensionOpenSslEquals(CCertificateExtensionOpenSsl* p0, CCertificateExtensionOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern int FillRandomBytes(uint p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void FinalizeEventDriven(CEventDriven* p0);
    [DllImport(EngineLibrary)] internal static extern void FinalizeMarshalerBase(CMarshaler* p0);
    [DllImport(EngineLibrary)] internal static extern void FinalizePacketUpdatedParams(CSipPersistentConnectionList.SPacketUpdatedParams* p0);
    [DllImport(EngineLibrary)] internal static extern void FinalizeSocketAddrCore();
    [DllImport(EngineLibrary)] internal static extern void FinalizeUuidGeneratorBase(CUuidGeneratorMitosFw* p0);
    [DllImport(EngineLibrary)] internal static extern void* FindFesLowerBound(FesContainer* p0, int* p1);
    [DllImport(EngineLibrary)] internal static extern void* FindFetLowerBound(FetContainer* p0, int* p1);
    [DllImport(EngineLibrary)] internal static extern CSdpFieldAttributeFmtp* FindFmtpAttribute(CSdpLevelMedia* p0, CSdpParser.ERtpCompressionAlgorithm p1);
    [DllImport(EngineLibrary)] internal static extern CSdpFieldAttributeFmtp* FindFmtpByPayloadType(CSdpLevelMedia* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern CSipHeader* FindHeaderByType(CHeaderList* p0, CString* p1, int* p2, uint p3);
    [DllImport(EngineLibrary)] internal static extern CSipHeader* FindHeaderByTypeCore(CHeaderList* p0, ESipHeaderType p1, int* p2, uint p3);
    [DllImport(EngineLibrary)] internal static extern CSipHeader* FindHeaderCore(CHeaderList* p0, CString* p1, int* p2, uint p3);
    [DllImport(EngineLibrary)] internal static extern CSipHeader* FindHeaderCore(CHeaderList* p0, ESipHeaderType p1, int* p2, uint p3);
    [DllImport(EngineLibrary)] internal static extern CToken* FindHeaderToken(CSipHeader* p0, sbyte* p1, CSipHeader.EParameterCreationBehavior p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern void* FindTraceNode(sbyte* p0);
    [DllImport(EngineLibrary)] internal static extern uint FormatMessageW(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);
    [DllImport(EngineLibrary)] internal static extern int FormatSocketAddrCore(CSocketAddr* p0, uint p1, sbyte* p2, bool p3);
    [DllImport(EngineLibrary)] internal static extern void FreeCString(CString* p0);
    [DllImport(EngineLibrary)] internal static extern void FreeMemory(void* p0);
    [DllImport(EngineLibrary)] internal static extern void FreeNativeMemory(void* p0);
    [DllImport(EngineLibrary)] internal static extern void FreeObject(void* p0);
    [DllImport(EngineLibrary)] internal static extern void FreePoolMemory(CRtpPacketPool* p0);
    [DllImport(EngineLibrary)] internal static extern void GenerateUuidBase(CUuidGeneratorMitosFw* p0, CHash.EAlgorithm p1, CString* p2, uint p3, CString* p4);
    [DllImport(EngineLibrary)] internal static extern int GetBasicConstraintsBase(CCertificateBase* p0, CBasicConstraints* p1);
    [DllImport(EngineLibrary)] internal static extern int GetChainCertificatesBase(CCertificateChainBase* p0, OpaqueRecord07* p1);
    [DllImport(EngineLibrary)] internal static extern sbyte* GetEncodingName(CSdpParser.ERtpCompressionAlgorithm p0);
    [DllImport(EngineLibrary)] internal static extern int GetExtensionTypeCore(CCertificateExtensionOpenSsl* p0, CCertificateExtensionOpenSsl.EType* p1);
    [DllImport(EngineLibrary)] internal static extern CGenericParam* GetGenericParamAtCore(CGenParamList* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern CSipHeader* GetHeaderAtIndex(CSipHeader* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern CSipHeader* GetHeaderByType(CHeaderList* p0, ESipHeaderType p1, int* p2, uint p3);
    [DllImport(EngineLibrary)] internal static extern CGenParamList* GetHeaderParamList(CSipHeader* p0, int* p1);
    [DllImport(EngineLibrary)] internal static extern CGenParamList* GetHeaderParamsCore(CSipHeader* p0, int* p1);
    [DllImport(EngineLibrary)] internal static extern int GetIssuerNamesCore(CCertificateIssuerOpenSsl* p0, CCertificateIssuerOpenSsl.EName p1, NativeRecord09* p2);
    [DllImport(EngineLibrary)] internal static extern CCryptoKeyParam* GetKeyParamItem(CCryptoKeyParamList* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int GetKeyUsageBase(CCertificateBase* p0, CKeyUsage* p1);
    [DllImport(EngineLibrary)] internal static extern NALUnitContainer* GetNalUnitAt(NalContainerBase* p0, ulong p1);
    [DllImport(EngineLibrary)] internal static extern CGenericParam* GetParamAt(CGenParamList* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int GetPathLengthConstraintOpenSsl(CBasicConstraintsOpenSsl* p0, uint* p1);
    [DllImport(EngineLibrary)] internal static extern long GetStreamStart(StreamIterator* p0);
    [DllImport(EngineLibrary)] internal static extern sbyte* GetStringData(StdStringBase* p0);
    [DllImport(EngineLibrary)] internal static extern int GetSubjectNamesCore(CCertificateSubjectOpenSsl* p0, CCertificateSubjectOpenSsl.EName p1, NativeRecord09* p2);
    [DllImport(EngineLibrary)] internal static extern void* GetUdpTracing();
    [DllImport(EngineLibrary)] internal static extern CSipUri* GetUriNoDefault(CNameAddr* p0);
    [DllImport(EngineLibrary)] internal static extern CMessageSummary.SSummaryLine* GetVListItem(CVListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern char* GetWideStringData(WideStringBase* p0);
    [DllImport(EngineLibrary)] internal static extern int GrowListBase(CListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void InitAttributeGroup(CSdpFieldAttributeGroup* p0);
    [DllImport(EngineLibrary)] internal static extern void InitAttributeGroup(CSdpFieldAttributeGroup* p0, CSdpFieldAttributeGroup* p1);
    [DllImport(EngineLibrary)] internal static extern void InitEventHandlerList(RecordBlock29* p0, RecordBlock29* p1);
    [DllImport(EngineLibrary)] internal static extern void InitNteReceiver(NteReceiver* p0);
    [DllImport(EngineLibrary)] internal static extern void InitNteReceiver(NteReceiver* p0, NteReceiver* p1);
    [DllImport(EngineLibrary)] internal static extern void InitNteTransmitter(NteTransmitter* p0);
    [DllImport(EngineLibrary)] internal static extern void InitNteTransmitter(NteTransmitter* p0, NteTransmitter* p1);
    [DllImport(EngineLibrary)] internal static extern void InitRtpPacketBase(CRtpPacket* p0, ushort p1);
    [DllImport(EngineLibrary)] internal static extern int InitializeAATreeBaseState();
    [DllImport(EngineLibrary)] internal static extern int InitializeFromCertificate(CCertificateOpenSsl* p0, CCertificateOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern int InitializeSocketAddrCore();
    [DllImport(EngineLibrary)] internal static extern void InitializeUuidGeneratorBase(CUuidGeneratorMitosFw* p0);
    [DllImport(EngineLibrary)] internal static extern int InsertAaTreeNode(CAATreeBase* p0, void* p1, void** p2);
    [DllImport(EngineLibrary)] internal static extern void InsertFesValue(FesContainer* p0, FemIterator* p1, FemValue* p2);
    [DllImport(EngineLibrary)] internal static extern void InsertFetValue(FetContainer* p0, FelIterator* p1, FelValue* p2);
    [DllImport(EngineLibrary)] internal static extern int InsertHeaderAt(CHeaderList* p0, CSipHeader* p1, CHeaderList.EInsertPosition p2, bool p3, bool p4);
    [DllImport(EngineLibrary)] internal static extern int InsertListElements(CListBase* p0, uint p1, CListBase* p2);
    [DllImport(EngineLibrary)] internal static extern int InsertListElements(CListBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern int InsertListRange(CListBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern void InsertTreeElement(CAATreeBase* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern int InsertTreeElement(CAATreeBase* p0, void* p1, void** p2);
    [DllImport(EngineLibrary)] internal static extern int InsertTreeElementWithZone(CAATreeBase* p0, void* p1, void** p2);
    [DllImport(EngineLibrary)] internal static extern int InsertVectorElements(CVectorBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern int InsertVectorRange(CVectorBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern uint InternalNodeSize(internalJSONNode* p0);
    [DllImport(EngineLibrary)] internal static extern int InvokeConfigMessageCore(CSipCoreConfig* p0, IEComUnknown* p1, bool p2, CSipCoreConfig.EMessage p3, CMarshaler* p4);
    [DllImport(EngineLibrary)] internal static extern int IsEqualGUID(_GUID* p0, _GUID* p1);
    [DllImport(EngineLibrary)] internal static extern bool IsEqualSEComGuid(SEComGuid* p0, SEComGuid* p1);
    [DllImport(EngineLibrary)] internal static extern bool IsSocketAddrInvalid(CSocketAddr* p0);
    [DllImport(EngineLibrary)] internal static extern bool IsSocketAddrIpv4(CSocketAddr* p0);
    [DllImport(EngineLibrary)] internal static extern bool IsSocketAddrIpv6(CSocketAddr* p0);
    [DllImport(EngineLibrary)] internal static extern bool IsStringGreater(CString* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern bool IsStringLess(CString* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern bool IssuerOpenSslEquals(CCertificateIssuerOpenSsl* p0, CCertificateIssuerOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern bool KeyUsageOpenSslEqual(CKeyUsageOpenSsl* p0, CKeyUsageOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern void LeaveCriticalSection(void* p0);
    [DllImport(EngineLibrary)] internal static extern int LoadCertificateBase(CCertificateBase* p0, CBlob* p1, CCertificateBase.EEncoding p2);
    [DllImport(EngineLibrary)] internal static extern int LoadPrivateKeyOpenSsl(CPrivateKeyOpenSsl* p0, CBlob* p1, IPassPhrase* p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern void MarshalBytes(CMarshaler* p0, void* p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void MarshalRaw(CMarshaler* p0, void* p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void MarshalerInsert(CMarshaler* p0, void* p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern int MxCalculateAuthIntA2(CString* p0, CString* p1, CBlob* p2, CHash.EAlgorithm p3, CString* p4);
    [DllImport(EngineLibrary)] internal static extern bool NetscapeCertificateTypeEqual(CNetscapeCertificateType* p0, CNetscapeCertificateType* p1);
    [DllImport(EngineLibrary)] internal static extern uint NextRandom(std.RandomEngine* p0);
    [DllImport(EngineLibrary)] internal static extern bool NteEquals(NteData* p0, NteData* p1);
    [DllImport(EngineLibrary)] internal static extern void OnWebRequestCompleted(object p0, string p1, System.Collections.Generic.Dictionary<string, string> p2);
    [DllImport(EngineLibrary)] internal static extern void OutputDebugStringA(sbyte* p0);
    [DllImport(EngineLibrary)] internal static extern void PreparePlatformCore();
    [DllImport(EngineLibrary)] internal static extern void PreparePlatformServices();
    [DllImport(EngineLibrary)] internal static extern bool PublicKeyOpenSslEquals(CPublicKeyOpenSsl* p0, CPublicKeyOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern void PushBackChar(StdStringHandle* p0, sbyte p1);
    [DllImport(EngineLibrary)] internal static extern int QueryBasicConstraintsOpenSsl(CBasicConstraintsOpenSsl* p0);
    [DllImport(EngineLibrary)] internal static extern int QueryExtensionOpenSsl(CCertificateExtensionOpenSsl* p0);
    [DllImport(EngineLibrary)] internal static extern void ReleaseSocketHandle(SocketHandle* p0);
    [DllImport(EngineLibrary)] internal static extern void ReleaseUdpSocketBase(UdpSocketBaseHandle* p0);
    [DllImport(EngineLibrary)] internal static extern void RemoveListItem(CListBase* p0, CListBase.SPtr p1);
    [DllImport(EngineLibrary)] internal static extern void RemoveListItem(CListBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void RemoveListItems(CListBase* p0, int p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void RemoveListItems(CListBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern int RemoveListRange(CListBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern void RemoveStringChars(CString* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void RemoveVectorElement(CVectorBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void RemoveVectorElements(CVectorBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern int RemoveVectorRange(CVectorBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern int ReserveCapacity(CVectorBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int ReserveListBaseCapacity(CListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int ReserveVectorBase(CVectorBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int ReserveVectorCapacity(CVectorBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int ResetCertificateBase(CCertificateBase* p0);
    [DllImport(EngineLibrary)] internal static extern void ResetMarshaler(CMarshaler* p0);
    [DllImport(EngineLibrary)] internal static extern void ResetResponseSender(BufferHandle* p0, IPrivateSipResponseSender* p1);
    [DllImport(EngineLibrary)] internal static extern int RestoreCertificate(CCertificateBase* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern void RunAsyncMesQueue(PIAL.AsyncMesQueue* p0);
    [DllImport(EngineLibrary)] internal static extern int SeedRandom(uint p0, byte* p1);
    [DllImport(EngineLibrary)] internal static extern void SemaphoreCleanup(CSemaphore* p0);
    [DllImport(EngineLibrary)] internal static extern void SemaphoreInitialize(CSemaphore* p0, uint p1, uint p2, bool p3);
    [DllImport(EngineLibrary)] internal static extern void SemaphoreSignal(CSemaphore* p0, bool p1);
    [DllImport(EngineLibrary)] internal static extern bool SemaphoreTryWait(CSemaphore* p0);
    [DllImport(EngineLibrary)] internal static extern void SendUdpTraceCore(void* p0, EMxTraceLevel p1, uint p2, sbyte* p3, int p4);
    [DllImport(EngineLibrary)] internal static extern void SetInternalNodeString(internalJSONNode* p0, StdStringHandle* p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketBlocking(CSocket* p0, bool p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketBroadcast(CSocket* p0, bool p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketKeepAlive(CSocket* p0, bool p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketNagle(CSocket* p0, bool p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketReceiveBufferSize(CSocket* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketReuseAddress(CSocket* p0, bool p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketTos(CSocket* p0, byte p1);
    [DllImport(EngineLibrary)] internal static extern int SetSocketTransmitBufferSize(CSocket* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int ShrinkListBase(CListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int StartUdpTracingCore(void* p0, CFqdn* p1, CSocketAddr* p2, uint p3);
    [DllImport(EngineLibrary)] internal static extern void StopUdpTracing();
    [DllImport(EngineLibrary)] internal static extern sbyte* StringCharAt(CString* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern bool StringEquals(CString* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern bool SubjectOpenSslEquals(CCertificateSubjectOpenSsl* p0, CCertificateSubjectOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern void SwapVectorElements(CVectorBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void ThrowLengthError();
    [DllImport(EngineLibrary)] internal static extern void* VectorGetAt(CVectorBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int VerifyCertificateIssuerBase(CCertificateBase* p0, CCertificateBase* p1);
    [DllImport(EngineLibrary)] internal static extern int _Strcoll(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, _Collvec* p4);
    [DllImport(EngineLibrary)] internal static extern ulong _Strxfrm(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, _Collvec* p4);
    [DllImport(EngineLibrary)] internal static extern void __ExceptionPtrDestroy(void* p0);
    [DllImport(EngineLibrary)] internal static extern sbyte* __std_find_trivial_1(sbyte* p0, sbyte* p1, byte p2);
    [DllImport(EngineLibrary)] internal static extern sbyte* __std_search_1(sbyte* p0, sbyte* p1, sbyte* p2, ulong p3);
    [DllImport(EngineLibrary)] internal static extern void _atexit_m(delegate*<void> p0);
    [DllImport(EngineLibrary)] internal static extern int _gmtime64_s(tm* p0, long* p1);
    [DllImport(EngineLibrary)] internal static extern int _stricmp(sbyte* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern int _strnicmp(sbyte* p0, sbyte* p1, ulong p2);
    [DllImport(EngineLibrary)] internal static extern long _time64(long* p0);
    [DllImport(EngineLibrary)] internal static extern int _vsnprintf(sbyte* p0, ulong p1, sbyte* p2, sbyte* p3);
    [DllImport(EngineLibrary)] internal static extern void bvys(XfRtpJitterBufferStats* p0);
    [DllImport(EngineLibrary)] internal static extern void bwba(VectorState* p0);
    [DllImport(EngineLibrary)] internal static extern void bwba(VectorState* p0, VectorState* p1);
    [DllImport(EngineLibrary)] internal static extern void bwfc(IAsyncResolverUser.SSrvRecord* p0);
    [DllImport(EngineLibrary)] internal static extern void bwfc(IAsyncResolverUser.SSrvRecord* p0, IAsyncResolverUser.SSrvRecord* p1);
    [DllImport(EngineLibrary)] internal static extern void bwff(IAsyncResolverUser.SSrvRecord* p0);
    [DllImport(EngineLibrary)] internal static extern void bwfh(SSrvRecord* p0);
    [DllImport(EngineLibrary)] internal static extern void bwfh(SSrvRecord* p0, SSrvRecord* p1);
    [DllImport(EngineLibrary)] internal static extern void bwfi(SEnumService* p0);
    [DllImport(EngineLibrary)] internal static extern void bwfk(SSrvRecord* p0);
    [DllImport(EngineLibrary)] internal static extern void bwir(CDnsPacket.SSrvRecordData* p0);
    [DllImport(EngineLibrary)] internal static extern void bwir(CDnsPacket.SSrvRecordData* p0, CDnsPacket.SSrvRecordData* p1);
    [DllImport(EngineLibrary)] internal static extern void bwiz(IAsyncResolverUser.SNaptrRecord* p0);
    [DllImport(EngineLibrary)] internal static extern void bwiz(IAsyncResolverUser.SNaptrRecord* p0, IAsyncResolverUser.SNaptrRecord* p1);
    [DllImport(EngineLibrary)] internal static extern void bwjh(CDnsPacket.SSrvRecordData* p0);
    [DllImport(EngineLibrary)] internal static extern void bwji(SEnumService* p0);
    [DllImport(EngineLibrary)] internal static extern void bwlt();
    [DllImport(EngineLibrary)] internal static extern void bwnf(std.StdStringHandle* p0);
    [DllImport(EngineLibrary)] internal static extern sbyte* bwnn(std.StdStringBase* p0);
    [DllImport(EngineLibrary)] internal static extern void* bwoy(ulong p0);
    [DllImport(EngineLibrary)] internal static extern void bwpa(SdpFmtpH264.CParameterSetsForOneLevel* p0);
    [DllImport(EngineLibrary)] internal static extern void bwpa(SdpFmtpH264.CParameterSetsForOneLevel* p0, SdpFmtpH264.CParameterSetsForOneLevel* p1);
    [DllImport(EngineLibrary)] internal static extern void bwrl(CVectorBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void bxdu(std.StreamBuffer* p0, std.arx* p1, std.arw* p2);
    [DllImport(EngineLibrary)] internal static extern long bxdv(std.StreamBuffer* p0, IMediaObserver** p1);
    [DllImport(EngineLibrary)] internal static extern void bxfu(std.arn* p0);
    [DllImport(EngineLibrary)] internal static extern void bxgw(std.ate* p0);
    [DllImport(EngineLibrary)] internal static extern void bxin(CListBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void bxjd(CSimpleTimer* p0);
    [DllImport(EngineLibrary)] internal static extern void bxjs(CWrappedByteBuffer* p0);
    [DllImport(EngineLibrary)] internal static extern void bxmg(AudioEngineWindowsLegacy* p0);
    [DllImport(EngineLibrary)] internal static extern void bxmi(AudioEngineWindowsLegacy* p0);
    [DllImport(EngineLibrary)] internal static extern void bxml(AudioEngineWindowsLegacy* p0);
    [DllImport(EngineLibrary)] internal static extern void bxnx(std.ava* p0);
    [DllImport(EngineLibrary)] internal static extern void bxov(std.ava* p0);
    [DllImport(EngineLibrary)] internal static extern void bxow(std.ava* p0);
    [DllImport(EngineLibrary)] internal static extern void bxpf(std.ava* p0, AudioEngineWindowsLegacy.SBufferNode* p1);
    [DllImport(EngineLibrary)] internal static extern AudioEngineWindowsLegacy.SBufferNode* bxpp(std.ava* p0, ulong p1);
    [DllImport(EngineLibrary)] internal static extern AudioEngineWindowsLegacy.SBufferNode** bxrl(AudioEngineWindowsLegacy.SBufferNode** p0, AudioEngineWindowsLegacy.SBufferNode** p1, AudioEngineWindowsLegacy.SBufferNode** p2);
    [DllImport(EngineLibrary)] internal static extern void bxxp(PIAL.EVideoInputs p0);
    [DllImport(EngineLibrary)] internal static extern VideoEngineWindowsLegacy* bxyf(VideoEngineWindowsLegacy* p0);
    [DllImport(EngineLibrary)] internal static extern void byav(NalContainerBase* p0);
    [DllImport(EngineLibrary)] internal static extern void bybx(NalContainerBase* p0);
    [DllImport(EngineLibrary)] internal static extern void byby(NalContainerBase* p0);
    [DllImport(EngineLibrary)] internal static extern void byce(NalContainerBase* p0, NALUnitContainer* p1);
    [DllImport(EngineLibrary)] internal static extern NALUnitContainer* byck(NalContainerBase* p0, ulong p1);
    [DllImport(EngineLibrary)] internal static extern void byfr(CMarshaler* p0);
    [DllImport(EngineLibrary)] internal static extern void byid(MarshalerHandle* p0);
    [DllImport(EngineLibrary)] internal static extern bool bykt(CSocketAddr* p0, CSocketAddr* p1);
    [DllImport(EngineLibrary)] internal static extern void byom(CSdpLevelMedia* p0, ushort p1);
    [DllImport(EngineLibrary)] internal static extern void bzhp(CMessageSummary.SSummaryLine* p0, CMessageSummary.SSummaryLine* p1);
    [DllImport(EngineLibrary)] internal static extern void bzux(SNaptrRecord* p0);
    [DllImport(EngineLibrary)] internal static extern void bzux(SNaptrRecord* p0, SNaptrRecord* p1);
    [DllImport(EngineLibrary)] internal static extern int canq(CListBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern int casl(CAATreeBase* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void casm(CAATreeBase* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern int casr(CAATreeBase* p0, void* p1, void** p2);
    [DllImport(EngineLibrary)] internal static extern int catp(CVectorBase* p0, uint p1, uint p2, void* p3);
    [DllImport(EngineLibrary)] internal static extern void catv(CBlob* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern void catv(CBlob* p0, long p1);
    [DllImport(EngineLibrary)] internal static extern int cavu(CListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int cavv(CListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void* cavx(CListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int cavy(CListBase* p0, uint p1, CListBase* p2);
    [DllImport(EngineLibrary)] internal static extern void cawa(CListBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void cawc(CListBase* p0, CListBase.SPtr p1);
    [DllImport(EngineLibrary)] internal static extern long cawe(CListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void cawo(CMarshaler* p0, CMarshaler* p1);
    [DllImport(EngineLibrary)] internal static extern void cawr(CMarshaler* p0, void* p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void caws(CMarshaler* p0, void* p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern void cawt(CMarshaler* p0);
    [DllImport(EngineLibrary)] internal static extern void cawx(bool p0, uint p1, bool p2, long p3);
    [DllImport(EngineLibrary)] internal static extern void cawy();
    [DllImport(EngineLibrary)] internal static extern void caxd(CMemoryQueue* p0);
    [DllImport(EngineLibrary)] internal static extern void caxr(CString* p0);
    [DllImport(EngineLibrary)] internal static extern void caxr(CString* p0, CString* p1);
    [DllImport(EngineLibrary)] internal static extern void caxt(CString* p0);
    [DllImport(EngineLibrary)] internal static extern void caxv(CString* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void cayf(CString* p0, sbyte p1);
    [DllImport(EngineLibrary)] internal static extern void cayg(CString* p0, sbyte p1);
    [DllImport(EngineLibrary)] internal static extern int cayl();
    [DllImport(EngineLibrary)] internal static extern void cazc(LockableBase* p0);
    [DllImport(EngineLibrary)] internal static extern void cazd(LockableBase* p0);
    [DllImport(EngineLibrary)] internal static extern bool cazu(CVectorBase* p0, CVectorBase* p1);
    [DllImport(EngineLibrary)] internal static extern int cazw(CVectorBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int cazx(CVectorBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void cbac(CVectorBase* p0, uint p1, uint p2);
    [DllImport(EngineLibrary)] internal static extern bool cbaz(CVersion* p0, CVersion* p1);
    [DllImport(EngineLibrary)] internal static extern bool cbbb(CVersion* p0, CVersion* p1);
    [DllImport(EngineLibrary)] internal static extern void cbbs(CVListBase* p0);
    [DllImport(EngineLibrary)] internal static extern int cbbz(CVListBase* p0, uint p1, uint p2, CMessageSummary.SSummaryLine* p3);
    [DllImport(EngineLibrary)] internal static extern int cbcz();
    [DllImport(EngineLibrary)] internal static extern void cbda();
    [DllImport(EngineLibrary)] internal static extern int cbez();
    [DllImport(EngineLibrary)] internal static extern int cbgt();
    [DllImport(EngineLibrary)] internal static extern uint cbib(CSha2OpenSsl* p0);
    [DllImport(EngineLibrary)] internal static extern int cbjl();
    [DllImport(EngineLibrary)] internal static extern int cbkd();
    [DllImport(EngineLibrary)] internal static extern void cblq(ComRefCounter* p0);
    [DllImport(EngineLibrary)] internal static extern void cbmp(RecordBlock27* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern int cbpq();
    [DllImport(EngineLibrary)] internal static extern void cbpr();
    [DllImport(EngineLibrary)] internal static extern void cbqe(nint p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern bool cbre();
    [DllImport(EngineLibrary)] internal static extern bool cbrg(int p0, int p1);
    [DllImport(EngineLibrary)] internal static extern bool cbrg(int p0, int p1, int p2);
    [DllImport(EngineLibrary)] internal static extern void cbrh(CSemaphore* p0, uint p1, uint p2, bool p3);
    [DllImport(EngineLibrary)] internal static extern void cbrj(CSemaphore* p0);
    [DllImport(EngineLibrary)] internal static extern bool cbrk(CSemaphore* p0);
    [DllImport(EngineLibrary)] internal static extern bool cbrk(CSemaphore* p0, ulong p1);
    [DllImport(EngineLibrary)] internal static extern void cbrl(CSemaphore* p0, bool p1);
    [DllImport(EngineLibrary)] internal static extern void cbrt(CThread* p0);
    [DllImport(EngineLibrary)] internal static extern int cbsr();
    [DllImport(EngineLibrary)] internal static extern void cbss();
    [DllImport(EngineLibrary)] internal static extern ulong cbtl();
    [DllImport(EngineLibrary)] internal static extern int cbts();
    [DllImport(EngineLibrary)] internal static extern void cbtt();
    [DllImport(EngineLibrary)] internal static extern void ccmz(CSocketAddr* p0);
    [DllImport(EngineLibrary)] internal static extern void ccmz(CSocketAddr* p0, CSocketAddr* p1);
    [DllImport(EngineLibrary)] internal static extern void ccnb(CSocketAddr* p0);
    [DllImport(EngineLibrary)] internal static extern void ccvg(CDnsPacket.SNaptrRecordData* p0);
    [DllImport(EngineLibrary)] internal static extern bool ccwf(CAlternateNameOpenSsl* p0, CAlternateNameOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern int ccwg(CAlternateNameOpenSsl* p0, uint* p1);
    [DllImport(EngineLibrary)] internal static extern int ccwh(CAlternateNameOpenSsl* p0, uint p1, CCertificateExtensionOpenSsl.ENameType* p2);
    [DllImport(EngineLibrary)] internal static extern int ccwi(CAlternateNameOpenSsl* p0, uint p1, CString* p2);
    [DllImport(EngineLibrary)] internal static extern int ccwj(CAlternateNameOpenSsl* p0, uint p1, CString* p2);
    [DllImport(EngineLibrary)] internal static extern int ccxm(CCertificateBase* p0, CPrivateKey* p1);
    [DllImport(EngineLibrary)] internal static extern int ccxu(CCertificateBase* p0, CSubjectAlternateName* p1);
    [DllImport(EngineLibrary)] internal static extern void ccyi(CCertificateChainBase* p0);
    [DllImport(EngineLibrary)] internal static extern bool ccyq(CCertificateChainBase* p0, CCertificateChainBase* p1);
    [DllImport(EngineLibrary)] internal static extern int ccyr(CCertificateChainBase* p0, CCertificate* p1, bool p2);
    [DllImport(EngineLibrary)] internal static extern int ccyr(CCertificateChainBase* p0, OpaqueRecord07* p1, bool p2, bool p3);
    [DllImport(EngineLibrary)] internal static extern void cczt(CCertificateChainOpenSsl* p0, CCertificateChainOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern bool cdbp(CCertificateExtensionOpenSsl* p0, CCertificateExtensionOpenSsl* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcm(CCertificateOpenSsl* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcn(CCertificateOpenSsl* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern int cdco(CCertificateOpenSsl* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcp(CCertificateOpenSsl* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcq(CCertificateOpenSsl* p0, CCertificateBase.EVersion* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcr(CCertificateOpenSsl* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcs(CCertificateOpenSsl* p0, CTime* p1);
    [DllImport(EngineLibrary)] internal static extern int cdct(CCertificateOpenSsl* p0, CTime* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcu(CCertificateOpenSsl* p0, CCertificateIssuer* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcv(CCertificateOpenSsl* p0, CCertificateSubject* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcw(CCertificateOpenSsl* p0, CPublicKey* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcx(CCertificateOpenSsl* p0, CPublicKeyOpenSsl.EAlgorithm* p1, CBlob* p2);
    [DllImport(EngineLibrary)] internal static extern int cdcy(CCertificateOpenSsl* p0, CHash.EAlgorithm* p1);
    [DllImport(EngineLibrary)] internal static extern int cdcz(CCertificateOpenSsl* p0, CHash.EAlgorithm p1, CString* p2);
    [DllImport(EngineLibrary)] internal static extern int cdda(CCertificateOpenSsl* p0, CHash.EAlgorithm* p1, CString* p2);
    [DllImport(EngineLibrary)] internal static extern int cddb(CCertificateOpenSsl* p0, uint p1, CCertificateExtension* p2);
    [DllImport(EngineLibrary)] internal static extern int cddc(CCertificateOpenSsl* p0, CCertificateExtensionOpenSsl.EType p1, CCertificateExtension* p2);
    [DllImport(EngineLibrary)] internal static extern int cddd(CCertificateOpenSsl* p0, uint* p1);
    [DllImport(EngineLibrary)] internal static extern int cddf(CCertificateOpenSsl* p0, CPublicKey* p1);
    [DllImport(EngineLibrary)] internal static extern int cddz(CExtendedKeyUsageOpenSsl* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int cdej(CKeyUsageOpenSsl* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int cdes(CNetscapeCertificateType* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void cdgx(IAsyncResolverUser.SNaptrRecord* p0);
    [DllImport(EngineLibrary)] internal static extern CAsyncResolver* cdhh();
    [DllImport(EngineLibrary)] internal static extern int cdif(CAsyncResolver* p0);
    [DllImport(EngineLibrary)] internal static extern void cdit(long p0);
    [DllImport(EngineLibrary)] internal static extern void cdln(CAsyncResolver.SQuery* p0);
    [DllImport(EngineLibrary)] internal static extern void cdqi(CPortableResolver* p0, CMarshaler* p1);
    [DllImport(EngineLibrary)] internal static extern void cdqm(CPortableResolver* p0, CMarshaler* p1);
    [DllImport(EngineLibrary)] internal static extern void cdsb(cdq* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void cduv(CResolverCore* p0, bool p1, uint p2, CMarshaler* p3);
    [DllImport(EngineLibrary)] internal static extern int cdzj();
    [DllImport(EngineLibrary)] internal static extern void cdzk();
    [DllImport(EngineLibrary)] internal static extern void cecl(CServicingThreadDelegate.STimerInfo* p0);
    [DllImport(EngineLibrary)] internal static extern void cecm(CServicingThreadDelegate.STimerInfo* p0);
    [DllImport(EngineLibrary)] internal static extern void cefb(StreamHandle* p0, ITimerService* p1);
    [DllImport(EngineLibrary)] internal static extern int cegx(long p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void cegy(long p0);
    [DllImport(EngineLibrary)] internal static extern uint ceic(ushort p0, int p1, int p2);
    [DllImport(EngineLibrary)] internal static extern uint ceic(ushort p0, ushort p1, ushort p2);
    [DllImport(EngineLibrary)] internal static extern int ceig();
    [DllImport(EngineLibrary)] internal static extern void ceih();
    [DllImport(EngineLibrary)] internal static extern bool ceja(CTimeZone* p0, uint p1, uint p2, bool p3);
    [DllImport(EngineLibrary)] internal static extern void cevk(CAsyncTlsSocketFactoryCreationMgr* p0);
    [DllImport(EngineLibrary)] internal static extern int cevo();
    [DllImport(EngineLibrary)] internal static extern void cevp();
    [DllImport(EngineLibrary)] internal static extern int ceya(CAsyncTlsSocket* p0, long p1);
    [DllImport(EngineLibrary)] internal static extern void cfaa(ulong p0);
    [DllImport(EngineLibrary)] internal static extern int cfdf(CTlsSessionOpenSsl* p0, CBlob* p1);
    [DllImport(EngineLibrary)] internal static extern int cfft();
    [DllImport(EngineLibrary)] internal static extern void cffu();
    [DllImport(EngineLibrary)] internal static extern int cfht();
    [DllImport(EngineLibrary)] internal static extern void cfhu();
    [DllImport(EngineLibrary)] internal static extern int cfiy(CXmlElement* p0, sbyte* p1, bool p2);
    [DllImport(EngineLibrary)] internal static extern int cfja(CXmlElement* p0, sbyte* p1, sbyte* p2, CXmlElement.ENsDeclarationBehavior p3, CXmlElement.ENsDeclarationPosition p4, bool p5, bool p6);
    [DllImport(EngineLibrary)] internal static extern void cfjd(CXmlElement* p0, sbyte* p1, bool p2);
    [DllImport(EngineLibrary)] internal static extern int cfje(CXmlElement* p0, sbyte* p1, sbyte* p2, sbyte* p3, bool p4);
    [DllImport(EngineLibrary)] internal static extern CXmlElement* cfjg(CXmlElement* p0, sbyte* p1, sbyte* p2, sbyte* p3, CXmlElement.ECreatePosition p4, bool p5);
    [DllImport(EngineLibrary)] internal static extern CXmlElement* cfjg(CXmlElement* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, CXmlElement.ECreatePosition p5, CXmlElement.ENsDeclarationBehavior p6, CXmlElement.ENsDeclarationPosition p7, bool p8);
    [DllImport(EngineLibrary)] internal static extern int cfkk(CXmlElement* p0, sbyte* p1, sbyte* p2);
    [DllImport(EngineLibrary)] internal static extern int cflu();
    [DllImport(EngineLibrary)] internal static extern void cflv();
    [DllImport(EngineLibrary)] internal static extern int cfom();
    [DllImport(EngineLibrary)] internal static extern void cfon();
    [DllImport(EngineLibrary)] internal static extern void cfvv(CRtcpPacketFactory.ERtcpType p0);
    [DllImport(EngineLibrary)] internal static extern int chmod(sbyte* p0, int p1);
    [DllImport(EngineLibrary)] internal static extern CSdpFieldAttributeFmtp* chsq(CSdpLevelMedia* p0, ushort p1);
    [DllImport(EngineLibrary)] internal static extern CCryptoSessionParam* ciho(CCryptoSessionParamList* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern bool cijq(RecordBlock14* p0, RecordBlock14* p1);
    [DllImport(EngineLibrary)] internal static extern void cikv(CSdpFieldAttributeOther* p0);
    [DllImport(EngineLibrary)] internal static extern void cikv(CSdpFieldAttributeOther* p0, CSdpFieldAttributeOther* p1);
    [DllImport(EngineLibrary)] internal static extern void cilk(CSdpFieldAttributePreCond* p0, CSdpFieldAttributePreCond* p1);
    [DllImport(EngineLibrary)] internal static extern void cilq(CSdpFieldAttributePreCondConf* p0);
    [DllImport(EngineLibrary)] internal static extern void cilq(CSdpFieldAttributePreCondConf* p0, CSdpFieldAttributePreCondConf* p1);
    [DllImport(EngineLibrary)] internal static extern void cilu(CSdpFieldAttributePreCondCurr* p0);
    [DllImport(EngineLibrary)] internal static extern void cilu(CSdpFieldAttributePreCondCurr* p0, CSdpFieldAttributePreCondCurr* p1);
    [DllImport(EngineLibrary)] internal static extern void cily(CSdpFieldAttributePreCondDes* p0);
    [DllImport(EngineLibrary)] internal static extern void cily(CSdpFieldAttributePreCondDes* p0, CSdpFieldAttributePreCondDes* p1);
    [DllImport(EngineLibrary)] internal static extern void cimw(CSdpFieldAttributeRtcp* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void cimx(CSdpFieldAttributeRtcp* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void cinr(CSdpFieldConnectionData* p0);
    [DllImport(EngineLibrary)] internal static extern void cinr(CSdpFieldConnectionData* p0, CSdpFieldConnectionData* p1);
    [DllImport(EngineLibrary)] internal static extern bool cion(NativeRecord09* p0, NativeRecord09* p1);
    [DllImport(EngineLibrary)] internal static extern void ciox(CSdpFieldPhone* p0);
    [DllImport(EngineLibrary)] internal static extern void ciox(CSdpFieldPhone* p0, CSdpFieldPhone* p1);
    [DllImport(EngineLibrary)] internal static extern void cipy(CSdpFieldTime* p0);
    [DllImport(EngineLibrary)] internal static extern void cipy(CSdpFieldTime* p0, CSdpFieldTime* p1);
    [DllImport(EngineLibrary)] internal static extern void citq(SdpFmtpH264.CParameterSetsForOneLevel* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern bool citr(OpaqueRecord06* p0, OpaqueRecord06* p1);
    [DllImport(EngineLibrary)] internal static extern bool citt(OpaqueRecord33* p0, OpaqueRecord33* p1);
    [DllImport(EngineLibrary)] internal static extern void ciwn(CSdpLevelMedia* p0);
    [DllImport(EngineLibrary)] internal static extern void ciwn(CSdpLevelMedia* p0, CSdpLevelMedia* p1);
    [DllImport(EngineLibrary)] internal static extern CSdpFieldConnectionData* cixa(CSdpLevelMedia* p0, ushort p1);
    [DllImport(EngineLibrary)] internal static extern uint cixe(CSdpLevelMedia* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern uint cixw(CSdpLevelMedia* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern bool cjcr(OpaqueRecord23* p0, OpaqueRecord23* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjcs(OpaqueRecord26* p0, OpaqueRecord26* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjcv(OpaqueRecord25* p0, OpaqueRecord25* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjcy(OpaqueRecord24* p0, OpaqueRecord24* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjdb(OpaqueRecord29* p0, OpaqueRecord29* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjdf(OpaqueRecord28* p0, OpaqueRecord28* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjdg(OpaqueRecord27* p0, OpaqueRecord27* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjdh(OpaqueRecord19* p0, OpaqueRecord19* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjgd(OpaqueRecord31* p0, OpaqueRecord31* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjge(OpaqueRecord35* p0, OpaqueRecord35* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjgf(OpaqueRecord30* p0, OpaqueRecord30* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjgg(OpaqueRecord21* p0, OpaqueRecord21* p1);
    [DllImport(EngineLibrary)] internal static extern void* cjhj(CSdpParser* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern void* cjhk(CSdpParser* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern void cjiz(CSdpFieldAttributeRtcpFb* p0);
    [DllImport(EngineLibrary)] internal static extern void cjiz(CSdpFieldAttributeRtcpFb* p0, CSdpFieldAttributeRtcpFb* p1);
    [DllImport(EngineLibrary)] internal static extern bool cjke(CSdpFieldAttributeRtcpXr* p0, CSdpFieldAttributeRtcpXr* p1);
    [DllImport(EngineLibrary)] internal static extern void cjma(SNaptrRecord* p0);
    [DllImport(EngineLibrary)] internal static extern CToken* cjmb(CSipUri* p0, sbyte* p1, CSipUri.EParameterCreationBehavior p2);
    [DllImport(EngineLibrary)] internal static extern void cjuh(CSipPersistentConnectionList.SConnectionData* p0);
    [DllImport(EngineLibrary)] internal static extern void ckfh(ISipSwitchbackPersistentConnectionMgr.SResolvedTarget* p0);
    [DllImport(EngineLibrary)] internal static extern void ckfk(ISipSwitchbackPersistentConnectionMgr.SResolvedTarget* p0);
    [DllImport(EngineLibrary)] internal static extern void ckfp(ConnectionHandle* p0, IEComUnknown* p1);
    [DllImport(EngineLibrary)] internal static extern int closesocket(ulong p0);
    [DllImport(EngineLibrary)] internal static extern void cmhm(CSipTarget* p0);
    [DllImport(EngineLibrary)] internal static extern void cmhm(CSipTarget* p0, CSipTarget* p1);
    [DllImport(EngineLibrary)] internal static extern void cmho(CSipTarget* p0);
    [DllImport(EngineLibrary)] internal static extern bool cmhq(CSipTarget* p0, CSipTarget* p1);
    [DllImport(EngineLibrary)] internal static extern bool cmhr(CSipTarget* p0, CSipTarget* p1);
    [DllImport(EngineLibrary)] internal static extern void cmjj(CDate* p0);
    [DllImport(EngineLibrary)] internal static extern void cmjk(CDate* p0, CDate* p1);
    [DllImport(EngineLibrary)] internal static extern void* cmki(CGenParamList* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern CGenericParam* cmko(CGenParamList* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void cmoa(CHostPort* p0);
    [DllImport(EngineLibrary)] internal static extern bool cmoc(CHostPort* p0, CHostPort* p1);
    [DllImport(EngineLibrary)] internal static extern void cmow(CMailboxUri* p0);
    [DllImport(EngineLibrary)] internal static extern void cmoy(CMailboxUri* p0);
    [DllImport(EngineLibrary)] internal static extern void cmoz(CMailboxUri* p0, CMailboxUri* p1);
    [DllImport(EngineLibrary)] internal static extern CMessageSummary.SSummaryLine* cmpl(CVListBase* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void cmps(CMessageSummary* p0);
    [DllImport(EngineLibrary)] internal static extern int cmpv(CMessageSummary* p0, sbyte** p1);
    [DllImport(EngineLibrary)] internal static extern int cmpw(CMessageSummary* p0, sbyte** p1, CMessageSummary.EParsingErrorBehaviour p2);
    [DllImport(EngineLibrary)] internal static extern void cmqr(CNameAddr* p0);
    [DllImport(EngineLibrary)] internal static extern CSipUri* cmrw(CRequestLine* p0);
    [DllImport(EngineLibrary)] internal static extern bool cmsz(CSipHeader* p0, CSipHeader* p1);
    [DllImport(EngineLibrary)] internal static extern sbyte* cmtd(CSipHeader* p0);
    [DllImport(EngineLibrary)] internal static extern sbyte* cmte(CSipHeader* p0);
    [DllImport(EngineLibrary)] internal static extern CGenParamList* cmtf(CSipHeader* p0, int* p1);
    [DllImport(EngineLibrary)] internal static extern CSipHeader* cmth(CSipHeader* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern int cmuf(CSipHeader* p0, sbyte* p1, CString* p2);
    [DllImport(EngineLibrary)] internal static extern void cmus(CSipHeader.STokenForm* p0);
    [DllImport(EngineLibrary)] internal static extern bool cmyj(CSipUri* p0, IUri* p1, bool p2);
    [DllImport(EngineLibrary)] internal static extern uint cmyt(sbyte* p0);
    [DllImport(EngineLibrary)] internal static extern void cmzs(CriticalSectionHolder* p0);
    [DllImport(EngineLibrary)] internal static extern bool cnav(CToken* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern void cncj(RecordBlock51* p0, int p1);
    [DllImport(EngineLibrary)] internal static extern void cngu(MatchingSchemeHolder* p0);
    [DllImport(EngineLibrary)] internal static extern void cnlr(CSipAsyncSocketFactoryConfigurationMgr* p0);
    [DllImport(EngineLibrary)] internal static extern void cnmn(CListBase* p0);
    [DllImport(EngineLibrary)] internal static extern bool cnmo(CListBase* p0);
    [DllImport(EngineLibrary)] internal static extern void cnmq(CSipClientSocket.SPacketData* p0);
    [DllImport(EngineLibrary)] internal static extern void cnqf(OpaqueNativeBlock61* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern void cnwt(ulong p0);
    [DllImport(EngineLibrary)] internal static extern void coaz(CSipTlsContextFactory.SClientSpecificTlsContext* p0, CSipTlsContextFactory.SClientSpecificTlsContext* p1);
    [DllImport(EngineLibrary)] internal static extern void coba(CSipTlsContextFactory.SListeningSpecificTlsContext* p0, CSipTlsContextFactory.SListeningSpecificTlsContext* p1);
    [DllImport(EngineLibrary)] internal static extern void cobb(CSipTlsContextFactory.SClientSpecificTlsContext* p0);
    [DllImport(EngineLibrary)] internal static extern void cobc(CSipTlsContextFactory.SListeningSpecificTlsContext* p0);
    [DllImport(EngineLibrary)] internal static extern int cogm(CSipTransportSvc* p0, CSipTransportSvc* p1, CSipTransportSvc* p2);
    [DllImport(EngineLibrary)] internal static extern void cojq(ISipDigestClientAuthSvc.SChallengeData* p0);
    [DllImport(EngineLibrary)] internal static extern void cott(CSipNotifierSvc.SSubscription* p0);
    [DllImport(EngineLibrary)] internal static extern void cpmq(CSipReliableProvisionalResponseSvc.SReIssueData* p0);
    [DllImport(EngineLibrary)] internal static extern void cprv(CSipSessionSvc.SForkedDialogGrouperData* p0);
    [DllImport(EngineLibrary)] internal static extern void cqes(CSipSubscriberSvc.SSubscription* p0);
    [DllImport(EngineLibrary)] internal static extern void cqzm(CSrtpInitializer.EInitialization p0);
    [DllImport(EngineLibrary)] internal static extern void crbv(JSONNode* p0);
    [DllImport(EngineLibrary)] internal static extern void crbw(JSONNode* p0);
    [DllImport(EngineLibrary)] internal static extern long crmu(long p0);
    [DllImport(EngineLibrary)] internal static extern void* crrq();
    [DllImport(EngineLibrary)] internal static extern void crsc(void* p0, CString* p1);
    [DllImport(EngineLibrary)] internal static extern long cruw(long p0);
    [DllImport(EngineLibrary)] internal static extern bool csbq(std.StdStringHandle* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern void csnl(ulong p0);
    [DllImport(EngineLibrary)] internal static extern bool csyj(sbyte* p0, sbyte* p1, sbyte* p2, std.eqj p3);
    [DllImport(EngineLibrary)] internal static extern void ctac();
    [DllImport(EngineLibrary)] internal static extern void ctae(std.bjl* p0, ulong p1);
    [DllImport(EngineLibrary)] internal static extern sbyte* ctas(sbyte* p0, sbyte* p1, sbyte* p2);
    [DllImport(EngineLibrary)] internal static extern bool ctep(long p0);
    [DllImport(EngineLibrary)] internal static extern void ctfd(DirectoryDownloader* p0);
    [DllImport(EngineLibrary)] internal static extern void ctgn(std.eve* p0, std.evf* p1);
    [DllImport(EngineLibrary)] internal static extern long cthn(std.evf* p0);
    [DllImport(EngineLibrary)] internal static extern void ctil(std.evp* p0);
    [DllImport(EngineLibrary)] internal static extern uint cvji();
    [DllImport(EngineLibrary)] internal static extern long cvjj(sbyte p0);
    [DllImport(EngineLibrary)] internal static extern void cvjl(long p0, JSONNode* p1);
    [DllImport(EngineLibrary)] internal static extern void dcjc(void* p0);
    [DllImport(EngineLibrary)] internal static extern sbyte* dcoq(sbyte* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern CXmlElement* dcpw(CXmlElement* p0, uint p1);
    [DllImport(EngineLibrary)] internal static extern CXmlElement* dcpy(CXmlElement* p0);
    [DllImport(EngineLibrary)] internal static extern CXmlElement.SNamespace* dcpz(CXmlElement* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern CSipPersistentConnectionList.SConnectionData* dcry(CSipPersistentConnectionList* p0, void* p1, uint* p2);
    [DllImport(EngineLibrary)] internal static extern CSipPersistentConnectionManagement.SPersistentConnection* dcsa(CSipPersistentConnectionManagement* p0, void* p1);
    [DllImport(EngineLibrary)] internal static extern int isupper(int p0);
    [DllImport(EngineLibrary)] internal static extern void memmove(sbyte* p0, sbyte* p1, ulong p2);
    [DllImport(EngineLibrary)] internal static extern void* @new(ulong p0);
    [DllImport(EngineLibrary)] internal static extern int rename(sbyte* p0, sbyte* p1);
    [DllImport(EngineLibrary)] internal static extern ulong strnlen(sbyte* p0, ulong p1);
    [DllImport(EngineLibrary)] internal static extern int tolower(int p0);
    internal static uint CpuInfoFlags;
    internal static CSocketAddr* DefaultSocketAddr;
    internal static uint ProcessorCount;
    internal static CSocketAddr* SharedSocketAddress;
    internal static uint alra;
    internal static bool amwr;
    internal static int aokq;
    internal static CSipDialogMatcherList* atms;
    internal static CSipDataLoggerDispatcher* atnf;
    internal static bool atok;
    internal static PIAL.EAudioPaths audioPath;
    internal static bool axou;
    internal static bool axyk;
    internal static CSipTransactionMgr* azqg;
    internal static uint azqi;
    internal static ISipTransportMgr* azqt;
    internal static bool azrg;
    internal static RecordBlock41* bako;
    internal static byte bbhc;
    internal static uint bboz;
    internal static uint bbpr;
    internal static uint bjtx;
    internal static uint bmjr;
    internal static PIAL.IAudioHandler* bupl;
    internal static PIAL.IVideoHandler* bupm;
    internal static COsVersion.EOsVersion g_eOsVersion;
    internal static int g_pstAssertCallStackTraceHandler;
    internal static int g_pstAssertFailHandler;
    internal static int g_pstAssertFinalBehaviorHandler;
    internal static int g_pstAssertTraceHandler;
    internal static int g_pstResultMsgTbleMX_PKG_MITOSFWeMX_RESULT_CODE_ID_TYPE_FAIL_ERROR;
    internal static int g_pstResultMsgTbleMX_PKG_MITOSFWeMX_RESULT_CODE_ID_TYPE_SUCCESS_INFORMATION;
    internal static ulong g_pstResultMsgTbleMX_PKG_RTPeMX_RESULT_CODE_ID_TYPE_FAIL_ERROR;
    internal static uint g_uTraceMessagesPerPeriod;
    internal static uint g_uTracePeriodMs;
    internal static int initializedState2;
    internal static int instanceCounter;
    internal static VideoEngineWindowsLegacy* kaj;
    internal static uint knj;
    internal static long kog;
    internal static long koi;
    internal static uint kqf;
    internal static uint kqj;
    internal static uint maxSemaphoreCount;
    internal static PIAL.MesMessageQueue* messageQueue;
    internal static uint platformTimerFlag;
    internal static bool s_compactHeaderNames;
    internal static ISipCoreUser* s_coreUser;
    internal static uint s_dialogTimeoutMs;
    internal static uint s_idleTimeoutMs;
    internal static ISipCoreConfig.EIpVersionConfig s_ipVersionConfig;
    internal static uint s_lingerTimeoutMs;
    internal static uint s_maxBufferSize;
    internal static ComRefBase* s_puTlsSocketReceptionBufferSizeLimitB;
    internal static uint s_registrationTimeoutMs;
    internal static int s_retryLimit;
    internal static ISipCoreConfig.EServiceUnavailableFailoverRule s_serviceUnavailableFailoverRule;
    internal static uint s_subscriptionTimeoutMs;
    internal static uint s_t1Ms;
    internal static uint s_t2Ms;
    internal static uint s_t4Ms;
    internal static sbyte s_terminatorChar;
    internal static uint s_timeoutMs;
    internal static uint s_timeoutTicks;
    internal static bool s_traceEnabled;
    internal static ISipTransportMgr* s_transportManager;
    internal static uint tgf;
    internal static int uSERVER_IN_RESPONSE;
    internal static int uUSER_AGENT_IN_REQUEST;
    internal static nint ube;
    internal static uint uee;
    internal static CSemaphore.ETimeSource uej;
    internal static long ugm;
    internal static bool useLocalPayloadTypes;
    internal static PIAL.EVideoInputs videoInput;
    internal static CSocketAddr* wjw;
    internal static long zfw;
}
