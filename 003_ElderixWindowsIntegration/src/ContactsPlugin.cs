/*
 * Declares the shared contracts: a handler that switches devices given either a device object or
 * JSON, a single-instance hook that receives forwarded command-line arguments, an observer with an
 * extra initialization callback, a read-only device description, and a COM-visible
 * contacts-changed callback.
 */
using System;
using System.Runtime.InteropServices;

namespace Elderix.WindowsIntegration
{
    public interface IDeviceHandler
    {
        void switchDevice(CMDMDevice device);
        void switchDevice(string jsonDevice);
    }
    public interface ISingleInstanceApp
    {
        bool SignalExternalCommandLineArgs(System.Collections.Generic.IList<string> args);
    }
    public interface IMDMObserver<T> : IObserver<T>
    {
        void OnInitialized(AudioInformation info);
    }
    public interface IMDMDevice
    {
        string Category { get;}
        string Class { get;}
        string Direction { get;}
        string Name { get;}
        string ID { get;}
    }

    [ComVisible(true)]
    public delegate void ContactsChangedEventHandler(object sender);
}
