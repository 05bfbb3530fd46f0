/*
 * Defines numeric codes for softphone configuration: configuration slot and parameter ids, PBX
 * types, audio codecs, media types and DTMF methods as public enums, plus audio paths, features,
 * stack errors and video inputs as private ones. Values are written out explicitly almost
 * everywhere, so a name keeps its number if members are reordered.
 */
namespace PortableSoftphone.NET_TestApp.PSP
{
    /// <summary>
    /// No access modifier, so the class and its public enums are visible only inside this assembly;
    /// the private enums are usable only within ConfigTypes.
    /// </summary>
    class ConfigTypes
    {
        /// <summary>
        /// One enum holds three id ranges: slots below 100, parameter ids 1000 to 1999 and server
        /// capabilities 2000 to 2099, each capped by a Max member at the top of its range.
        /// </summary>
        public enum ConfigId
        {
            /// <summary>
            /// -1 sits outside every range, so it can't collide with a real slot or id.
            /// </summary>
            eConfigSlotInvalid = -1,
            eConfigSlotGlobal = 0,
            /// <summary>
            /// Registration slots run contiguously from 50, so slot n has the value 49 + n; slot 3
            /// is 52 and slot 10 is 59.
            /// </summary>
            eConfigSlotSipRegistration1 = 50,
            eConfigSlotSipRegistration2 = 51,
            eConfigSlotSipRegistration3 = 52,
            eConfigSlotSipRegistration4 = 53,
            eConfigSlotSipRegistration5 = 54,
            eConfigSlotSipRegistration6 = 55,
            eConfigSlotSipRegistration7 = 56,
            eConfigSlotSipRegistration8 = 57,
            eConfigSlotSipRegistration9 = 58,
            eConfigSlotSipRegistration10 = 59,
            /// <summary>
            /// Upper bound of the slot range; 60 to 98 have no names.
            /// </summary>
            eConfigSlotSipRegistrationMax = 99,

            // Supported config parameter ids
            eConfigRegistrarHost = 1000,
            /// <summary>
            /// Parameter ids follow one another without gaps from 1000 to 1041.
            /// </summary>
            eConfigRegistrarPort = 1001,
            eConfigUsername = 1002,
            eConfigPassword = 1003,
            eConfigAuthName = 1004,
            eConfigLocalHost = 1005,
            eConfigLocalPort = 1006,
            eConfigApplicationId = 1007,
            eConfigSupportedTransports = 1008,
            eConfigOutboundProxyHost = 1009,
            eConfigOutboundProxyPort = 1010,
            eConfigMacAddress = 1011,
            eConfigApplicationVersion = 1012,
            eConfigApplicationBuild = 1013,
            eConfigClientType = 1014,
            eConfigClientModel = 1015,
            eConfigPreferredAudioCodecs = 1016,
            eConfigJitterBufferSizeMs = 1017,
            eConfigPreferredTransport = 1018,
            eConfigUseEchoCancelation = 1019,
            eConfigPreferredDtmfMethod = 1020,
            eConfigIsTablet = 1021,
            eConfigCallForwardAlwaysNr = 1022,
            eConfigCallForwardOnBusyNr = 1023,
            eConfigCallForwardOnNoAnswerNr = 1024,
            eConfigLogInEnabled = 1025,
            eConfigSipDscpValue = 1026,
            eConfigAudioRtpTosValue = 1027,
            eConfigVideoRtpTosValue = 1028,
            eConfigCallMode = 1029,
            eConfigDisplayName = 1030,
            eConfigPbxType = 1031,
            eConfigSrtpModeAudio = 1032,
            eConfigSrtpModeVideo = 1033,
            eConfigVideoMaxTxRate = 1034,
            eConfigVideoMaxRxRate = 1035,
            eConfigFeatureIdConference = 1036,
            eConfigRtpInterruptDelayMs = 1037,
            eConfigCallWaitingEnabled  = 1038,
            eConfigSipExpires = 1039,
            eConfigSipExpirationThreshold = 1040,
            eConfigVideoAllowed = 1041,
            /// <summary>
            /// Bounds the parameter range well above the last named id, leaving 1042 to 1998
            /// unnamed.
            /// </summary>
            eConfigMax = 1999,

            // Sever caps
            eConfigSrvCapIsValidPBX = 2000,
            eConfigSrvCapNeedsMWISubscribe = 2001,
            eConfigSrvCapSupportsCallForwarding = 2002,
            eConfigSrvCapSupportsVideoVoiceMail = 2003,
            eConfigSrvCapIsVideoAllowed = 2004,
            eConfigSrvCapIsEnterpriseClient =2005,
            eConfigSrvCapUsesReasonHeaderAndCorrectPAsserted = 2006,
            /// <summary>
            /// The trailing comma is allowed by C#; the capability block stops at 2006 under this
            /// bound.
            /// </summary>
            eConfigSrvCapMax = 2099,
        }

        private enum EAudioPaths
        {
            eAUDIO_PATH_NONE = 0,
            eAUDIO_PATH_EARPIECE = 1,
            eAUDIO_PATH_SPEAKER = 2,
            eAUDIO_PATH_BLUETOOTH_GENERIC = 3,
            eAUDIO_PATH_WIRED_HEADSET = 4,
            eAUDIO_PATH_UNKNOWN = 5,
        }

        public enum EPbxTypes
        {
            ePBX_TYPE_UNKNOWN = 0,
            ePBX_TYPE_MCD = 1,
            ePBX_TYPE_MXONE = 2,
            ePBX_TYPE_A5000 = 3,
            ePBX_TYPE_FMC = 4,
            ePBX_TYPE_BSS = 5
        }
        public enum AudioCodecs
        {
            eAUDIOCODEC_G722 = 0,
            eAUDIOCODEC_PCMU = 1,
            eAUDIOCODEC_PCMA = 2,
            eAUDIOCODEC_G729 = 3,
            eAUDIOCODEC_ILBC = 4,
            eAUDIOCODEC_G7221 = 5,
        }

        private enum EFeatures
        {
            eFEATURE_NONE = 0,
            eFEATURE_CALLS = 1,
            eFEATURE_AUDIO = 2,
            eFEATURE_VIDEO = 3,
            eFEATURE_DTMF = 4,
            eFEATURE_HOLD_RESUME = 5,
            eFEATURE_BLIND_TRANSFER = 6,
            eFEATURE_CONSULTATION = 7,
            eFEATURE_CALL_WAITING = 8,
            eFEATURE_ATTENDED_TRANSFER = 9,
            eFEATURE_CONFERENCE_PBX_REQUEST = 10
        }

        private enum EStackError
        {
            eSTACK_ERROR_ALREADY_INITIALIZED = 0,
            eSTACK_ERROR_NOT_INITIALIZED = 1,
            eSTACK_ERROR_SIP_CORE_INITIALIZATION_FAILURE = 2
        }

        /// <summary>
        /// Only the first member has an explicit value; the rest follow implicitly, giving front 1,
        /// back 2 and external 3.
        /// </summary>
        private enum EVideoInputs
        {
            eVIDEO_INPUT_NONE = 0,
            eVIDEO_INPUT_FRONT_CAMERA,
            eVIDEO_INPUT_BACK_CAMERA,
            eVIDEO_INPUT_EXTERNAL_CAMERA
        }

        public enum eMediaTypes
        {
            eMEDIATYPE_AUDIO = 0,
            eMEDIATYPE_VIDEO = 1
        }


        public enum DtmfMethods
        {
            eDTMF_METHOD_RFC_2833 = 0,
            eDTMF_METHOD_SIP_INFO = 1
        }

    }
}
