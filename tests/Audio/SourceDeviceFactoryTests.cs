/*
 * Tests SourceDeviceFactory.Create against the default capture endpoint. EndpointSignal sets the
 * rate, channels and name that the endpoint reports. The tests check the fields copied into the
 * SourceDevice, and that a factory keeps the first display name it read for an endpoint ID while
 * other values are read again.
 */
using NAudio.CoreAudioApi;

using TalriZo.Devices;

using Xunit;

namespace TalriZo.Tests.Audio {

    [Collection("StaticState")]
    public class SourceDeviceFactoryTests {

        private static MMDevice Endpoint() => new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Capture, Role.Console);

        [Fact]
        public void CreateDescribesTheEndpoint() {
            using (new EndpointSignal(44100, 1, 441)) {
                var endpoint = Endpoint();

                // The test shows that the second argument becomes IsSystemDefault.
                var device = new SourceDeviceFactory().Create(endpoint, true);

                Assert.Equal((endpoint.ID, DataFlow.Capture, endpoint.FriendlyName, true, 44100, 1),
                    (device.Id, device.DataFlow, device.DisplayName, device.IsSystemDefault, device.SampleRate.Value, device.Channels.Value));
                // The device wraps the same MMDevice instance rather than a new one.
                Assert.Same(endpoint, device.RealDevice);
            }
        }

        [Fact]
        public void NameStaysTheFirstOneReadForTheSameId() {
            var factory = new SourceDeviceFactory();
            string firstName;
            using (new EndpointSignal(44100, 1, 441, "first")) {
                firstName = factory.Create(Endpoint(), false).DisplayName;
            }

            // The same endpoint ID now reports another name, rate and channel count.
            using (new EndpointSignal(22050, 2, 441, "second")) {
                var renamed = Endpoint();
                var device = factory.Create(renamed, false);

                Assert.NotEqual(firstName, renamed.FriendlyName);
                // The name comes from the factory's earlier read, but the sample rate is the new
                // one.
                Assert.Equal((firstName, 22050), (device.DisplayName, device.SampleRate.Value));
            }
        }
    }
}
