/*
 * Static lock objects shared by PortableSoftPhone's pipe operations and message-callback updates.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;

internal class Mutexes
{
    /// <summary>
    /// Serializes Initialize, WriteToPipe and Shutdown against each other.
    /// </summary>
    public static object readWriteLock = new object();

    public static object callbackModifyLock = new object();
}
