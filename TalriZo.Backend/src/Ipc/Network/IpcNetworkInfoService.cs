/*
 * Forwards network change notices to the outgoing IPC bus, but only while the IPC status stream
 * reports Ready. Start maps each status through SwitchMap to either a provider watch or an empty
 * stream. It sends each resulting message wrapped in an IpcBackendMessage and emits Unit for each
 * send. Sending happens only while the caller keeps the returned stream subscribed.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using TalriZo.Ipc.Messages;
using TalriZo.Network;
using TalriZo.Rx;
using TalriZo.Services;

namespace TalriZo.Ipc.Network
{
    public class IpcNetworkInfoService : IStartupService
    {
        private readonly IpcSendMessageBus _messageBus;
        private readonly NetworkInfoProvider _provider;
        private readonly IpcStatusBus _statusBus;

        public IpcNetworkInfoService(
            NetworkInfoProvider provider,
            IpcStatusBus statusBus,
            IpcSendMessageBus messageBus)
        {
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
            _statusBus = statusBus ?? throw new ArgumentNullException(nameof(statusBus));
            _messageBus = messageBus ?? throw new ArgumentNullException(nameof(messageBus));
        }

        public IObservable<Unit> Start(IScheduler scheduler)
        {
            return _statusBus.Stream()
                .SwitchMap(status => WatchIfReady(status, scheduler))
                .Do(Send)
                .Select(t => Unit.Default);
        }

        private void Send(IpcNetworkInfoChangedMessage message)
        {
            _messageBus.Send(new IpcBackendMessage {NetworkInfo = message});
        }

        private IObservable<IpcNetworkInfoChangedMessage> WatchIfReady(IpcStatus status,
            IScheduler scheduler)
        {
            // NotReady yields an empty stream, so nothing is sent until a later Ready status.
            switch (status)
            {
                case IpcStatus.Ready:
                    return WatchNetworkInfo(scheduler);
                case IpcStatus.NotReady:
                    return Observable.Empty<IpcNetworkInfoChangedMessage>();
                default:
                    // Any other status value throws here.
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        private IObservable<IpcNetworkInfoChangedMessage> WatchNetworkInfo(IScheduler scheduler)
        {
            // One instance is shared by every change this watch reports.
            var message = new IpcNetworkInfoChangedMessage();

            return _provider.WatchChanges(scheduler)
                .Select(_ => message)
                .DelayedRetry(TimeSpan.FromSeconds(3));
        }
    }
}
