namespace PortableSoftphonePackage
{
    /// <summary>
    /// Receives the engine's messages: OnMessageReceived gets each JSON message read from the
    /// engine's pipe, OnJsonMessageReceived a typed event with its properties as JSON text.
    /// </summary>
    public interface IPspMsgCallback
    {
        enum EDataType
        {
        }

        void OnMessageReceived(string message);

        void OnJsonMessageReceived(int messageId, string properties, EDataType dataType);
    }
}
