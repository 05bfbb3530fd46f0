namespace PortableSoftphone.NET_TestApp.PSP
{
    /// <summary>
    /// Ids of the JSON messages exchanged with the softphone engine, {"messageId":N,"properties":{...}}:
    /// top-down from the app to the engine, bottom-up from the engine to the app, and the property
    /// keys. The engine and the app compile this same file, so both read the same numbers.
    /// </summary>
    class MessageIds
    {
        public enum MessageIdTopDown
        {
            /// <summary>
            /// Configures slots: each property key is a ConfigTypes slot, its value an object of
            /// ConfigTypes parameter ids and their values.
            /// </summary>
            eMessageIdPmesConfiguration = 1,
            eMessageIdPmesFinalizeSipStack = 2,
        }

        public enum MessageIdBottomUp
        {
            /// <summary>
            /// Sent once for each configured slot, with the slot as property "0".
            /// </summary>
            eMessageIdEvConfigSuccess = 1001,
            eMessageIdEvMesSipStackFinalized = 1002,
        }

        public enum PropertyId
        {
            ePropertyBoolean = 1,
        }
    }
}
