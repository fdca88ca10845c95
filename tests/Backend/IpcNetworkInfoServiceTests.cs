using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using TalriZo.Ipc;
using TalriZo.Ipc.Messages;
using TalriZo.Ipc.Network;
using TalriZo.Network;
using Xunit;

namespace TalriZo.Tests.Backend
{
    /// <summary>
    /// Changes the addresses of lo with `ip`, which needs root (CI runs as root).
    /// </summary>
    [Collection("network addresses")]
    public class IpcNetworkInfoServiceTests
    {
        // On Linux the runtime deadlocks when the last NetworkAddressChanged handler is removed
        // while its netlink reader handles an event (it closes the socket under the lock that the
        // reader waits for). This handler, never removed, keeps the service's unsubscribe on
        // NotReady from being the last one.
        static IpcNetworkInfoServiceTests() => NetworkChange.NetworkAddressChanged += (_, _) => { };

        private static void Ip(string verb, string address)
        {
            using var ip = Process.Start("ip", $"addr {verb} {address}/32 dev lo");
            ip.WaitForExit();
            Assert.Equal(0, ip.ExitCode);
        }

        [Fact]
        public void SendsNetworkInfoOnAddressChangesOnlyWhileReady()
        {
            var statusBus = new IpcStatusBus();
            var sendBus = new IpcSendMessageBus();
            var sent = new List<IpcBackendMessage>();
            using var collect = sendBus.Stream().Subscribe(m => { lock (sent) sent.Add(m); });
            var service = new IpcNetworkInfoService(new NetworkInfoProvider(), statusBus, sendBus);
            using var running = service.Start(Scheduler.Default).Subscribe();

            statusBus.Send(IpcStatus.Ready);
            var first = sendBus.Stream().FirstAsync().Timeout(TimeSpan.FromSeconds(10)).ToTask();
            Ip("add", "127.0.0.57");
            Ip("del", "127.0.0.57");

            Assert.Equal(IpcBackendMessage.MessageOneofCase.NetworkInfo, first.Result.MessageCase);

            statusBus.Send(IpcStatus.NotReady);
            Thread.Sleep(500);
            lock (sent) sent.Clear();
            Ip("add", "127.0.0.58");
            Ip("del", "127.0.0.58");
            Thread.Sleep(1500);

            lock (sent) Assert.Empty(sent);
        }
    }
}
