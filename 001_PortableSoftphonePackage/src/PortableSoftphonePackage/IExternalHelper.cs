namespace PortableSoftphonePackage
{
    /// <summary>
    /// Helper the program hands to the engine through PortableSoftPhone.SetExternalHelper.
    /// </summary>
    public interface IExternalHelper
    {
    }
}
