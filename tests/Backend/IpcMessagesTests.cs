/*
 * Tests the generated IPC protobuf messages and the two message buses. It covers round-trips
 * through bytes, value equality, the oneof message case, presence of optional fields, the JSON
 * text from ToString, and delivery of a sent message to a subscriber.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using TalriZo.Ipc.Messages;
using Xunit;
using TargetFormat = TalriZo.Ipc.Messages.IpcStartCaptureMessage.Types.TargetFormat;
using DeviceType = TalriZo.Ipc.Messages.IpcSourceDevice.Types.DeviceType;

namespace TalriZo.Tests.Backend
{
    public class IpcMessagesTests
    {
        [Fact]
        public void MessagesSurviveBytesAndTheBusesDeliverThem()
        {
            var start = new IpcJvmMessage
            {
                StartCapture = new IpcStartCaptureMessage
                {
                    CaptureId = "c1", DeviceId = "d1", TcpAudioPort = 5000, PlaySilenceEnabled = true,
                    TargetFormat = new TargetFormat {SampleRate = 48000, ChannelCount = 2, Bits = 16}
                }
            };
            var devices = new IpcBackendMessage {SourceDevices = new IpcSourceDevicesMessage()};
            devices.SourceDevices.SourceDevices.Add(new IpcSourceDevice
                {Id = "a", Type = DeviceType.Capture, Name = "Mic", SampleRate = 44100, ChannelCount = 1});
            // SampleRate and ChannelCount are left unset here to test presence after parsing.
            devices.SourceDevices.SourceDevices.Add(new IpcSourceDevice {Id = "b", Name = "Speakers", IsDefault = true});

            var readStart = IpcJvmMessage.Parser.ParseFrom(start.ToByteArray());
            var readDevices = IpcBackendMessage.Parser.ParseFrom(devices.ToByteArray());

            Assert.Equal(IpcJvmMessage.MessageOneofCase.StartCapture, readStart.MessageCase);
            Assert.Equal(48000, readStart.StartCapture.TargetFormat.SampleRate);
            // Generated protobuf messages compare by value, so the parsed copy equals the
            // original.
            Assert.Equal(start, readStart);
            Assert.Equal(IpcBackendMessage.MessageOneofCase.SourceDevices, readDevices.MessageCase);
            var (set, unset) = (readDevices.SourceDevices.SourceDevices[0], readDevices.SourceDevices.SourceDevices[1]);
            // The Has properties report explicit presence, which survives serialization.
            Assert.True(set.HasSampleRate && set.HasChannelCount);
            Assert.Equal((44100, 1, DeviceType.Capture), (set.SampleRate, set.ChannelCount, set.Type));
            Assert.False(unset.HasSampleRate || unset.HasChannelCount);
            // ToString renders JSON with camelCase field names.
            Assert.Contains("\"targetFormat\": { \"sampleRate\": 48000", readStart.ToString());
            Assert.Contains("\"sampleRate\": 44100", readDevices.ToString());

            var sent = new List<IpcBackendMessage>();
            var received = new List<IpcJvmMessage>();
            var sendBus = new IpcSendMessageBus();
            var receiveBus = new IpcReceiveMessageBus();
            // Both subscriptions end before the asserts. The lists still being filled shows
            // delivery happened during Send.
            using (sendBus.Stream().Subscribe(sent.Add))
            using (receiveBus.Stream().Subscribe(received.Add))
            {
                sendBus.Send(readDevices);
                receiveBus.Send(readStart);
            }

            // The bus hands subscribers the same instance that was sent, not a copy.
            Assert.Same(readDevices, Assert.Single(sent));
            Assert.Same(readStart, Assert.Single(received));
        }

        [Fact]
        public void SettingAnotherOneofCaseClearsTheFirst()
        {
            var message = new IpcJvmMessage {StopCapture = new IpcStopCaptureMessage {CaptureId = "c1"}};
            // Setting another member of the oneof replaces StopCapture.
            message.MediaKeys = new TalriZo.Network.MediaKeyMessage();

            var read = IpcJvmMessage.Parser.ParseFrom(message.ToByteArray());

            Assert.Equal(IpcJvmMessage.MessageOneofCase.MediaKeys, read.MessageCase);
            // Only the last oneof member set is serialized, so the parsed StopCapture is null.
            Assert.Null(read.StopCapture);
        }

        [Fact]
        public void OptionalFieldsSetToDefaultsStayPresent()
        {
            // An empty string and an empty message are still serialized because the fields were
            // set explicitly.
            var response = new IpcQueryDriversResponse {Error = "", VirtualMic = new IpcDriver()};
            var exception = new IpcCaptureException {ClassName = "E", HResult = ""};

            var readResponse = IpcQueryDriversResponse.Parser.ParseFrom(response.ToByteArray());
            var readException = IpcCaptureException.Parser.ParseFrom(exception.ToByteArray());

            Assert.True(readResponse.HasError);
            Assert.NotNull(readResponse.VirtualMic);
            // VirtualSpeaker was never set, so it stays null after parsing.
            Assert.Null(readResponse.VirtualSpeaker);
            Assert.True(readException.HasHResult);
        }
    }
}
