// Stand-in for NAudio.Wasapi's MMDeviceEnumerator: the system has one endpoint device.
namespace NAudio.CoreAudioApi {

    public class MMDeviceEnumerator {

        /// <summary>
        /// Every flow and role has the same one endpoint, read anew from TALRIZO_ENDPOINT_WAV.
        /// </summary>
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role)
            => new MMDevice(dataFlow);
    }
}
