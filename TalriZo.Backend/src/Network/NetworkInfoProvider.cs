using System;
using System.Net.NetworkInformation;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace TalriZo.Network {

    /// <summary>
    /// Tells when the machine's network addresses change.
    /// </summary>
    public class NetworkInfoProvider {

        /// <summary>
        /// Emits on the given scheduler each time an address is added or removed, until disposed.
        /// </summary>
        public IObservable<Unit> WatchChanges(IScheduler scheduler)
            => Observable.FromEventPattern<NetworkAddressChangedEventHandler, EventArgs>(
                    handler => NetworkChange.NetworkAddressChanged += handler,
                    handler => NetworkChange.NetworkAddressChanged -= handler)
                .Select(_ => Unit.Default)
                .ObserveOn(scheduler);
    }
}
