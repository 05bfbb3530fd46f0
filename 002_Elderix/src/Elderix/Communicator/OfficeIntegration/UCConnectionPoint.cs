/*
 * Keeps event sinks registered through COM's IConnectionPoint in a dictionary keyed by a random
 * cookie. Advise stores a sink and returns its cookie, Unadvise removes it, and GetSink or
 * GetLastSink pick one stored sink for sending events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace Elderix.Communicator.OfficeIntegration
{
    class UCConnectionPoint : IConnectionPoint
    {
        /// <summary>
        /// Static, so all connection points draw cookies from one generator; Next yields
        /// non-negative values.
        /// </summary>
        private static Random ranGen = new Random();
        private Int32 _cookie;
        private Guid _riid;
        private Dictionary<Int32, object> _sinkInterfaces = new Dictionary<Int32, object>();

        public UCConnectionPoint(Guid riid)
        {
            _riid = riid;
        }

        #region IConnectionPoint Members

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            _cookie = ranGen.Next();
            // Indexer assignment, so a repeated cookie replaces the earlier sink instead of
            // throwing.
            _sinkInterfaces[_cookie] = pUnkSink;
            pdwCookie = _cookie;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            ppEnum = null;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = _riid;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void Unadvise(int dwCookie)
        {
            // Unknown or already removed cookies are ignored.
            if (_sinkInterfaces.ContainsKey(dwCookie))
            {
                _sinkInterfaces.Remove(dwCookie);
            }
        }

        #endregion

        // Ignores the cookie and simply returns the first interface pointer that was passed to Advise.
        public object GetSink()
        {
            // Returns the value at the first step of dictionary enumeration, or null when no sink
            // is registered.
            if (_sinkInterfaces.Count > 0)
            {
                foreach (KeyValuePair<int, object> item in _sinkInterfaces)
                {
                    return item.Value;
                }
            }

            return null;
        }
        
        // Returns the last sink that was added
        public object GetLastSink()
        {
            object sink=null;
            if (_sinkInterfaces.Count > 0)
            {
                // Walks every entry and keeps the value seen at the end of enumeration; null when
                // empty.
                foreach (KeyValuePair<int, object> item in _sinkInterfaces)
                {
                    sink = item.Value;
                }
            }
            return sink;
        }
    }
}
