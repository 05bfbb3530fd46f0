/// <summary>
/// Lock for the double-checked creation of the PspRustBridge singleton.
/// </summary>
internal class RustManagedWrapperHelper
{
    public static object m_getterMutex = new object();
}
