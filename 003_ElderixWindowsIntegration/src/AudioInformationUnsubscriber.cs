/*
 * Removes a single observer from an observer list that it shares with the player.
 */
using System;
using System.Collections.Generic;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// Helps with unsubscribing the observer
    /// </summary>
    internal class AudioInformationUnsubscriber : IDisposable
    {
        private List<IObserver<AudioInformation>> _observers;
        private IObserver<AudioInformation> _observer;

        public AudioInformationUnsubscriber(List<IObserver<AudioInformation>> observers, IObserver<AudioInformation> observer)
        {
            _observers = observers;
            _observer = observer;
        }
            /// <summary>
            /// Disposing more than once does no harm, because List.Remove returns false when the
            /// observer is already gone. A null observer, which Subscribe also returns a handle
            /// for, makes this a no-op.
            /// </summary>
            public void Dispose()
        {
            if (_observer != null)
            {
                _observers.Remove(_observer);
            }
        }
    }
}
