/// <summary>
/// Lock for the double-checked creation of the PortableSoftPhone singleton.
/// </summary>
internal class PSPManagedWrapperHelper
{
    public static object m_getterMutex = new object();
}
