/*
 * Records the default playback endpoint through loopback capture and writes the result as a WAV
 * file in the format given on the command line. Main builds the capture, a converter from the
 * capture's own format to the target, and a file writer. Each DataAvailable chunk is copied into a
 * pooled array, converted, and written, with the converted arrays going back to the pool. Main
 * sleeps for the requested time, stops the capture, and blocks until RecordingStopped before
 * anything is disposed.
 */
using System;
using System.IO;
using System.Threading;

using NAudio.CoreAudioApi;
using NAudio.Wave;

using TalriZo.Audio;
using TalriZo.Audio.Converter;
using TalriZo.Devices;
using TalriZo.Settings;
using TalriZo.Utils;
using TalriZo.Utils.Arrays;

namespace TalriZo.Example {

    /// <summary>
    /// Captures what the default render endpoint plays for the given seconds, converts it to the
    /// given rate, bits and channels, and writes it to a WAV file.
    /// Arguments: output file, seconds, rate, bits, channels.
    /// </summary>
    public static class Program {

        public static int Main(string[] args) {
            // Any count other than five arguments exits with code 2 before any device or file is
            // touched.
            if (args.Length != 5) {
                Console.Error.WriteLine("Usage: Example <output.wav> <seconds> <rate> <bits> <channels>");
                return 2;
            }

            var outputFile = Path.GetFullPath(args[0]);
            var seconds = double.Parse(args[1]);
            var targetFormat = new WaveFormat(int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]));

            LoggerInitializer.Initialize(Path.Combine(Path.GetTempPath(), "talrizo-example-logs"));
            var settings = new MemoryAppSettings(UseEventSyncStatus.Auto, 20, 40);
            var useEventSync = settings.AudioCaptureUseEventSync.ToBool();
            var bufferLength = useEventSync ? settings.BufferLengthInMsWithEventSync : settings.BufferLengthInMsWithoutEventSync;

            var endpoint = new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
            var device = new SourceDeviceFactory().Create(endpoint, true);
            Console.WriteLine($"Device: {device.DisplayName} ({device.Id}), {device.SampleRate} Hz, {device.Channels} channels");

            var stopped = new ManualResetEventSlim();
            // The three using blocks dispose in reverse order: the writer closes first and the
            // silence subscription ends last.
            using (new SilencePlayer().Start(device, targetFormat).Subscribe(_ => { }, e => Console.Error.WriteLine(e)))
            using (var capture = new LowLatencyCapture(device.RealDevice, AudioClientStreamFlags.Loopback, useEventSync, bufferLength, targetFormat))
            using (var writer = new WaveFileWriter(outputFile, targetFormat)) {
                var converter = new AudioConverterFactory().Create(capture.WaveFormat, targetFormat.SampleRate,
                    targetFormat.BitsPerSample, targetFormat.Channels);
                Console.WriteLine($"Capturing {capture.WaveFormat} with event sync {useEventSync} and a {bufferLength} ms buffer");
                capture.DataAvailable += (sender, e) => {
                    // Get may return a larger array than requested (for example, 1764 bytes comes
                    // from the 2048 bucket), so the segment limits the data to BytesRecorded.
                    var chunk = ArrayPool.Get(e.BytesRecorded);
                    Buffer.BlockCopy(e.Buffer, 0, chunk, 0, e.BytesRecorded);
                    foreach (var converted in converter.Convert(new ArraySegment<byte>(chunk, 0, e.BytesRecorded))) {
                        writer.Write(converted.Array, converted.Offset, converted.Count);
                        ArrayPool.Return(converted.Array);
                    }
                };
                capture.RecordingStopped += (sender, e) => stopped.Set();

                capture.StartRecording();
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
                capture.StopRecording();
                // Waiting here keeps the writer open until the capture has signalled
                // RecordingStopped.
                stopped.Wait();

                // Seconds are bytes divided by AverageBytesPerSecond: at 48000 Hz, 16 bits and 2
                // channels that is 192000 B/s, so 384000 bytes prints 2.00 s.
                Console.WriteLine($"Wrote {writer.Length} bytes ({(double)writer.Length / targetFormat.AverageBytesPerSecond:0.00} s of {targetFormat}) to {outputFile}");
            }

            LoggerInitializer.CloseAndFlush();
            return 0;
        }
    }
}
