/*
 * Looks up a contact by address on a thread-pool thread and reports it to a callback, acting as
 * the COM asynchronous-operation object. The constructor stores callback, state and address; Start
 * queues ThreadFunc, which resolves the address through UCContactManager and passes the contact
 * and this object to OnLookup.
 */
using Microsoft.Office.Uc;
using System.Threading;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
  [ComVisible(true)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(IAsynchronousOperation))]

  public class UCAsynchronousOperation : AsynchronousOperation, IAsynchronousOperation
  {
    object m_callback;
    string m_uri;
    object m_state;

    public UCAsynchronousOperation(object callback, object state, string uri)
    {
      AsyncState = state;
      m_callback = callback;
      m_uri = uri;
    }

    public void Start()
    {
      try
      {
        // Start returns at once, so OnLookup may run after the caller has already moved on.
        ThreadPool.QueueUserWorkItem(ThreadFunc, null);
      }
      catch
      {
      }
    }

    private void ThreadFunc(object state)
    {
      try
      {
        // Any other callback type casts to null; the lookup still runs but OnLookup is skipped.
        _IContactsAndGroupsCallback callback = m_callback as _IContactsAndGroupsCallback;
        Contact newContact = UCContactManager.Instance.LookupAndCreateContactByAddr(m_uri);
        if (callback != null)
          callback.OnLookup(UCContactManager.Instance, newContact, this);
      }
      catch
      {
      }
    }

    #region IDispatch Members

    public object AsyncState
    {
      get
      {
        return m_state;
      }
      set
      {
        m_state = value;
      }
    }

    public void CancelOperation()
    {
    }

    public int DiagnosticCode
    {
      get {return 0;}
    }

    public bool IsCancelable
    {
      get {return false;}
    }

    public bool IsCompleted
    {
      get { return true; }
    }

    public bool IsSucceeded
    {
      get { return true; }
    }

    public int StatusCode
    {
      get { return 0; }
    }

    #endregion
  }
}
