#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TalriZo.Ipc.Messages {

  /// <summary>Holder for reflection information generated from talrizo/messages/ipc_messages.proto</summary>
  public static partial class IpcMessagesReflection {
    #region Descriptor
    /// <summary>File descriptor for talrizo/messages/ipc_messages.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The static constructor runs once, before first use of Descriptor, so the descriptor is built
    /// a single time per AppDomain.
    /// </summary>
    static IpcMessagesReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CihhdWRpb2Nvbm5lY3QvbWVzc2FnZXMvaXBjX21lc3NhZ2VzLnByb3RvEhlh",
            "dWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2VzGhthdWRpb2Nvbm5lY3QvbWVzc2Fn",
            "ZXMucHJvdG8ioQQKEUlwY0JhY2tlbmRNZXNzYWdlEl0KFmJhY2tlbmRfcmVh",
            "ZHlfcmVzcG9uc2UYASABKAsyOy5hdWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2Vz",
            "LklwY0lzQmFja2VuZFJlYWR5UmVzcG9uc2VNZXNzYWdlSAASTAoOc291cmNl",
            "X2RldmljZXMYAiABKAsyMi5hdWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2VzLklw",
            "Y1NvdXJjZURldmljZXNNZXNzYWdlSAASTwoMbmV0d29ya19pbmZvGAMgASgL",
            "MjcuYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNOZXR3b3JrSW5mb0No",
            "YW5nZWRNZXNzYWdlSAASXwoYd2luZG93c19zdGFydHVwX3Jlc3BvbnNlGAQg",
            "ASgLMjsuYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNXaW5kb3dzU3Rh",
            "cnR1cFJlc3BvbnNlTWVzc2FnZUgAElQKFnF1ZXJ5X2RyaXZlcnNfcmVzcG9u",
            "c2UYBSABKAsyMi5hdWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2VzLklwY1F1ZXJ5",
            "RHJpdmVyc1Jlc3BvbnNlSAASTAoOY2FwdHVyZV9zdGF0dXMYBiABKAsyMi5h",
            "dWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2VzLklwY0NhcHR1cmVTdGF0dXNNZXNz",
            "YWdlSABCCQoHbWVzc2FnZSLLBwoNSXBjSnZtTWVzc2FnZRJKCg1zdGFydF9j",
            "YXB0dXJlGAEgASgLMjEuYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNT",
            "dGFydENhcHR1cmVNZXNzYWdlSAASSAoMc3RvcF9jYXB0dXJlGAIgASgLMjAu",
            "YXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNTdG9wQ2FwdHVyZU1lc3Nh",
            "Z2VIABJbChViYWNrZW5kX3JlYWR5X3JlcXVlc3QYAyABKAsyOi5hdWRpb2Nv",
            "bm5lY3QuaXBjLm1lc3NhZ2VzLklwY0lzQmFja2VuZFJlYWR5UmVxdWVzdE1l",
            "c3NhZ2VIABIzCgptZWRpYV9rZXlzGAQgASgLMh0uYXVkaW9jb25uZWN0Lk1l",
            "ZGlhS2V5TWVzc2FnZUgAEl0KF3dpbmRvd3Nfc3RhcnR1cF9yZXF1ZXN0GAUg",
            "ASgLMjouYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNXaW5kb3dzU3Rh",
            "cnR1cFJlcXVlc3RNZXNzYWdlSAASXQoXZGlzYWJsZV93aW5kb3dzX3N0YXJ0",
            "dXAYBiABKAsyOi5hdWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2VzLklwY0Rpc2Fi",
            "bGVXaW5kb3dzU3RhcnR1cE1lc3NhZ2VIABJbChZlbmFibGVfd2luZG93c19z",
            "dGFydHVwGAcgASgLMjkuYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNF",
            "bmFibGVXaW5kb3dzU3RhcnR1cE1lc3NhZ2VIABJbChZlbmFibGVfZXJyb3Jf",
            "cmVwb3J0aW5nGAggASgLMjkuYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5J",
            "cGNFbmFibGVFcnJvclJlcG9ydGluZ01lc3NhZ2VIABJcChdkaXNhYmxlX2Vy",
            "cm9yX3JlcG9ydGluZxgJIAEoCzI5LmF1ZGlvY29ubmVjdC5pcGMubWVzc2Fn",
            "ZXMuSXBjRGlzYWJsZUVycm9yUmVwb3J0ZXJNZXNzYWdlSAASUgoVcXVlcnlf",
            "ZHJpdmVyc19yZXF1ZXN0GAogASgLMjEuYXVkaW9jb25uZWN0LmlwYy5tZXNz",
            "YWdlcy5JcGNRdWVyeURyaXZlcnNSZXF1ZXN0SAASXQoXY2hhbmdlX3Byb2Nl",
            "c3NfcHJpb3JpdHkYCyABKAsyOi5hdWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2Vz",
            "LklwY0NoYW5nZVByb2Nlc3NQcmlvcml0eU1lc3NhZ2VIAEIJCgdtZXNzYWdl",
            "IrICChZJcGNTdGFydENhcHR1cmVNZXNzYWdlEhIKCmNhcHR1cmVfaWQYASAB",
            "KAkSEQoJZGV2aWNlX2lkGAIgASgJEhYKDnRjcF9hdWRpb19wb3J0GAMgASgF",
            "ElUKDXRhcmdldF9mb3JtYXQYBCABKAsyPi5hdWRpb2Nvbm5lY3QuaXBjLm1l",
            "c3NhZ2VzLklwY1N0YXJ0Q2FwdHVyZU1lc3NhZ2UuVGFyZ2V0Rm9ybWF0EhoK",
            "EmV2ZW50X3N5bmNfZW5hYmxlZBgFIAEoCBIcChRwbGF5X3NpbGVuY2VfZW5h",
            "YmxlZBgGIAEoCBpICgxUYXJnZXRGb3JtYXQSEwoLc2FtcGxlX3JhdGUYASAB",
            "KAUSFQoNY2hhbm5lbF9jb3VudBgCIAEoBRIMCgRiaXRzGAMgASgFIisKFUlw",
            "Y1N0b3BDYXB0dXJlTWVzc2FnZRISCgpjYXB0dXJlX2lkGAEgASgJIiEKH0lw",
            "Y0lzQmFja2VuZFJlYWR5UmVxdWVzdE1lc3NhZ2UiIgogSXBjSXNCYWNrZW5k",
            "UmVhZHlSZXNwb25zZU1lc3NhZ2UiVgogSXBjV2luZG93c1N0YXJ0dXBSZXNw",
            "b25zZU1lc3NhZ2USEwoLaXNfc3RhcnRpbmcYASABKAgSHQoVaXNfc3RhcnRp",
            "bmdfbWluaW1pemVkGAIgASgIIi8KH0lwY1dpbmRvd3NTdGFydHVwUmVxdWVz",
            "dE1lc3NhZ2USDAoEcGF0aBgBIAEoCSIvCh9JcGNEaXNhYmxlV2luZG93c1N0",
            "YXJ0dXBNZXNzYWdlEgwKBHBhdGgYASABKAkiRwoeSXBjRW5hYmxlV2luZG93",
            "c1N0YXJ0dXBNZXNzYWdlEgwKBHBhdGgYASABKAkSFwoPc3RhcnRfbWluaW1p",
            "emVkGAIgASgIIk0KHklwY0VuYWJsZUVycm9yUmVwb3J0aW5nTWVzc2FnZRIW",
            "Cg5yYW5kb21fdXNlcl9pZBgBIAEoCRITCgthcHBfdmVyc2lvbhgCIAEoCSIg",
            "Ch5JcGNEaXNhYmxlRXJyb3JSZXBvcnRlck1lc3NhZ2Ui8QQKF0lwY0NhcHR1",
            "cmVTdGF0dXNNZXNzYWdlEhIKCmNhcHR1cmVfaWQYASABKAkSYwoTY2FwdHVy",
            "ZV9pbl9wcm9ncmVzcxgCIAEoCzJELmF1ZGlvY29ubmVjdC5pcGMubWVzc2Fn",
            "ZXMuSXBjQ2FwdHVyZVN0YXR1c01lc3NhZ2UuQ2FwdHVyZUluUHJvZ3Jlc3NI",
            "ABJaCg5jYXB0dXJlX2ZhaWxlZBgDIAEoCzJALmF1ZGlvY29ubmVjdC5pcGMu",
            "bWVzc2FnZXMuSXBjQ2FwdHVyZVN0YXR1c01lc3NhZ2UuQ2FwdHVyZUZhaWxl",
            "ZEgAEmIKE2RldmljZV9pZF9ub3RfZm91bmQYBCABKAsyQy5hdWRpb2Nvbm5l",
            "Y3QuaXBjLm1lc3NhZ2VzLklwY0NhcHR1cmVTdGF0dXNNZXNzYWdlLkRldmlj",
            "ZUlkTm90Rm91bmRIABJhChJhdWRpb19zb2NrZXRfZXJyb3IYBSABKAsyQy5h",
            "dWRpb2Nvbm5lY3QuaXBjLm1lc3NhZ2VzLklwY0NhcHR1cmVTdGF0dXNNZXNz",
            "YWdlLkF1ZGlvU29ja2V0RXJyb3JIABoTChFDYXB0dXJlSW5Qcm9ncmVzcxpy",
            "Cg1DYXB0dXJlRmFpbGVkEkwKFGV4Y2VwdGlvbl9hbmRfY2F1c2VzGAEgAygL",
            "Mi4uYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNDYXB0dXJlRXhjZXB0",
            "aW9uEhMKC3N0YWNrX3RyYWNlGAIgASgJGhIKEERldmljZUlkTm90Rm91bmQa",
            "EgoQQXVkaW9Tb2NrZXRFcnJvckIJCgdtZXNzYWdlIhgKFklwY1F1ZXJ5RHJp",
            "dmVyc1JlcXVlc3Qi3wEKF0lwY1F1ZXJ5RHJpdmVyc1Jlc3BvbnNlEhIKBWVy",
            "cm9yGAEgASgJSACIAQESPgoLdmlydHVhbF9taWMYAiABKAsyJC5hdWRpb2Nv",
            "bm5lY3QuaXBjLm1lc3NhZ2VzLklwY0RyaXZlckgBiAEBEkIKD3ZpcnR1YWxf",
            "c3BlYWtlchgDIAEoCzIkLmF1ZGlvY29ubmVjdC5pcGMubWVzc2FnZXMuSXBj",
            "RHJpdmVySAKIAQFCCAoGX2Vycm9yQg4KDF92aXJ0dWFsX21pY0ISChBfdmly",
            "dHVhbF9zcGVha2VyIhwKCUlwY0RyaXZlchIPCgd2ZXJzaW9uGAEgASgJIh4K",
            "HElwY05ldHdvcmtJbmZvQ2hhbmdlZE1lc3NhZ2UiXQoXSXBjU291cmNlRGV2",
            "aWNlc01lc3NhZ2USQgoOc291cmNlX2RldmljZXMYASADKAsyKi5hdWRpb2Nv",
            "bm5lY3QuaXBjLm1lc3NhZ2VzLklwY1NvdXJjZURldmljZSI+Ch9JcGNDaGFu",
            "Z2VQcm9jZXNzUHJpb3JpdHlNZXNzYWdlEhsKE3Nob3VsZF9iZV9pbmNyZWFz",
            "ZWQYASABKAgigwIKD0lwY1NvdXJjZURldmljZRIKCgJpZBgBIAEoCRJDCgR0",
            "eXBlGAIgASgOMjUuYXVkaW9jb25uZWN0LmlwYy5tZXNzYWdlcy5JcGNTb3Vy",
            "Y2VEZXZpY2UuRGV2aWNlVHlwZRIMCgRuYW1lGAMgASgJEhIKCmlzX2RlZmF1",
            "bHQYBCABKAgSGAoLc2FtcGxlX3JhdGUYBSABKAVIAIgBARIaCg1jaGFubmVs",
            "X2NvdW50GAYgASgFSAGIAQEiJQoKRGV2aWNlVHlwZRIKCgZSRU5ERVIQABIL",
            "CgdDQVBUVVJFEAFCDgoMX3NhbXBsZV9yYXRlQhAKDl9jaGFubmVsX2NvdW50",
            "ImAKE0lwY0NhcHR1cmVFeGNlcHRpb24SEQoJY2xhc3NOYW1lGAEgASgJEhQK",
            "DGVycm9yTWVzc2FnZRgCIAEoCRIUCgdoUmVzdWx0GAMgASgJSACIAQFCCgoI",
            "X2hSZXN1bHRCVQolY29tLmF6ZWZzdy5hdWRpb2Nvbm5lY3QuaXBjLmdlbmVy",
            "YXRlZEIJVHlwZVByb3RvSANQAaABAaoCGUF1ZGlvQ29ubmVjdC5JcGMuTWVz",
            "c2FnZXNiBnByb3RvMw=="));
      // The imported descriptor in the dependency array must be listed and initialised before this
      // one, because fields here refer to its types. The order of the type infos must match the
      // order of messages in the serialized descriptor. Each property-name array must follow the
      // field order of its message. A second array names the oneofs, such as "Message" for the
      // oneof in IpcBackendMessage, IpcJvmMessage and IpcCaptureStatusMessage.
      // IpcQueryDriversResponse, IpcSourceDevice and IpcCaptureException list their optional
      // fields again as oneof names, which is how proto3 optional fields are represented. Types
      // with no fields pass null for both arrays. Nested types such as TargetFormat and the
      // capture status cases are given as child type infos of their parent, and DeviceType is
      // registered as a nested enum. Editing these arrays by hand without changing the descriptor
      // bytes makes reflection fail at start-up, so regenerate from the proto instead.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TalriZo.Network.MessagesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcBackendMessage), global::TalriZo.Ipc.Messages.IpcBackendMessage.Parser, new[]{ "BackendReadyResponse", "SourceDevices", "NetworkInfo", "WindowsStartupResponse", "QueryDriversResponse", "CaptureStatus" }, new[]{ "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcJvmMessage), global::TalriZo.Ipc.Messages.IpcJvmMessage.Parser, new[]{ "StartCapture", "StopCapture", "BackendReadyRequest", "MediaKeys", "WindowsStartupRequest", "DisableWindowsStartup", "EnableWindowsStartup", "EnableErrorReporting", "DisableErrorReporting", "QueryDriversRequest", "ChangeProcessPriority" }, new[]{ "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcStartCaptureMessage), global::TalriZo.Ipc.Messages.IpcStartCaptureMessage.Parser, new[]{ "CaptureId", "DeviceId", "TcpAudioPort", "TargetFormat", "EventSyncEnabled", "PlaySilenceEnabled" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcStartCaptureMessage.Types.TargetFormat), global::TalriZo.Ipc.Messages.IpcStartCaptureMessage.Types.TargetFormat.Parser, new[]{ "SampleRate", "ChannelCount", "Bits" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcStopCaptureMessage), global::TalriZo.Ipc.Messages.IpcStopCaptureMessage.Parser, new[]{ "CaptureId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcIsBackendReadyRequestMessage), global::TalriZo.Ipc.Messages.IpcIsBackendReadyRequestMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcIsBackendReadyResponseMessage), global::TalriZo.Ipc.Messages.IpcIsBackendReadyResponseMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcWindowsStartupResponseMessage), global::TalriZo.Ipc.Messages.IpcWindowsStartupResponseMessage.Parser, new[]{ "IsStarting", "IsStartingMinimized" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcWindowsStartupRequestMessage), global::TalriZo.Ipc.Messages.IpcWindowsStartupRequestMessage.Parser, new[]{ "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcDisableWindowsStartupMessage), global::TalriZo.Ipc.Messages.IpcDisableWindowsStartupMessage.Parser, new[]{ "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcEnableWindowsStartupMessage), global::TalriZo.Ipc.Messages.IpcEnableWindowsStartupMessage.Parser, new[]{ "Path", "StartMinimized" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcEnableErrorReportingMessage), global::TalriZo.Ipc.Messages.IpcEnableErrorReportingMessage.Parser, new[]{ "RandomUserId", "AppVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcDisableErrorReporterMessage), global::TalriZo.Ipc.Messages.IpcDisableErrorReporterMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage), global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Parser, new[]{ "CaptureId", "CaptureInProgress", "CaptureFailed", "DeviceIdNotFound", "AudioSocketError" }, new[]{ "Message" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.CaptureInProgress), global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.CaptureInProgress.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.CaptureFailed), global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.CaptureFailed.Parser, new[]{ "ExceptionAndCauses", "StackTrace" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.DeviceIdNotFound), global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.DeviceIdNotFound.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.AudioSocketError), global::TalriZo.Ipc.Messages.IpcCaptureStatusMessage.Types.AudioSocketError.Parser, null, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcQueryDriversRequest), global::TalriZo.Ipc.Messages.IpcQueryDriversRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcQueryDriversResponse), global::TalriZo.Ipc.Messages.IpcQueryDriversResponse.Parser, new[]{ "Error", "VirtualMic", "VirtualSpeaker" }, new[]{ "Error", "VirtualMic", "VirtualSpeaker" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcDriver), global::TalriZo.Ipc.Messages.IpcDriver.Parser, new[]{ "Version" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcNetworkInfoChangedMessage), global::TalriZo.Ipc.Messages.IpcNetworkInfoChangedMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcSourceDevicesMessage), global::TalriZo.Ipc.Messages.IpcSourceDevicesMessage.Parser, new[]{ "SourceDevices" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcChangeProcessPriorityMessage), global::TalriZo.Ipc.Messages.IpcChangeProcessPriorityMessage.Parser, new[]{ "ShouldBeIncreased" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcSourceDevice), global::TalriZo.Ipc.Messages.IpcSourceDevice.Parser, new[]{ "Id", "Type", "Name", "IsDefault", "SampleRate", "ChannelCount" }, new[]{ "SampleRate", "ChannelCount" }, new[]{ typeof(global::TalriZo.Ipc.Messages.IpcSourceDevice.Types.DeviceType) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TalriZo.Ipc.Messages.IpcCaptureException), global::TalriZo.Ipc.Messages.IpcCaptureException.Parser, new[]{ "ClassName", "ErrorMessage", "HResult" }, new[]{ "HResult" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
