/*
 * Plays silence on a device through shared-mode WASAPI output, as a cold observable. Each
 * subscription creates its own output, picks a format the device accepts, feeds a silence provider
 * into it and starts playback. A failure in any of those steps disposes the output and reports the
 * error. After playback starts, a stop completes the stream, or errors it unless the device was
 * invalidated. Unsubscribing disposes the output.
 */
using System;
using System.Reactive.Linq;
using TalriZo.Devices;
using TalriZo.Errors;
using TalriZo.Utils;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using LanguageExt;

namespace TalriZo.Audio {
    public class SilencePlayer {
        public IObservable<Unit> Start(SourceDevice device, WaveFormat suggestedFormat) {
            return Observable.Create((IObserver<Unit> observer) => {
                // Event-driven shared output with 200 ms latency; it is created before anything
                // else, so each failure path below has to dispose it.
                var wasapiOut = new WasapiOut(device.RealDevice, AudioClientShareMode.Shared, true, 200);

                WaveFormat format;
                try {
                    format = ChooseFormat(device, suggestedFormat);
                }
                catch (Exception e) {
                    Logger.Warn($"Failed to check for a supported format, will try to play silence with this format: {suggestedFormat}");
                    // The output already holds an audio client, so it is released here too.
                    wasapiOut.Dispose();
                    observer.OnError(e);
                    return () => {};
                }

                try {
                    var silenceProvider = new SilenceProvider(format);
                    wasapiOut.Init(silenceProvider);
                }
                catch (Exception e) {
                    Logger.Error("Failed to initialize the SilencePlayer");
                    wasapiOut.Dispose();
                    observer.OnError(e);
                    return () => {};
                }

                try {
                    wasapiOut.Play();
                }
                catch (Exception e) {
                    Logger.Error("Failed to play silence");
                    wasapiOut.Dispose();
                    observer.OnError(e);
                    return () => {};
                }

                // A stop without an exception counts as normal completion.
                wasapiOut.PlaybackStopped += (sender, args) => {
                    if (args.Exception != null) {
                        // A device that disappeared ends the stream quietly rather than as an
                        // error.
                        if (args.Exception.IsDeviceInvalidated()) {
                            Logger.Info("Stopping to play silence as the device got invalidated");
                            observer.OnCompleted();
                            return;
                        }

                        Logger.Error("An error occurred while playing silence");
                        observer.OnError(args.Exception);
                        return;
                    }

                    observer.OnCompleted();
                };

                return () => {
                    wasapiOut.Dispose();
                };

            });
        }

        /// <summary>
        /// Opens a temporary audio client just to ask about the format, and disposes it once the
        /// choice is made.
        /// </summary>
        private static WaveFormat ChooseFormat(SourceDevice device, WaveFormat suggestedFormat) {
            using (var audioClient = device.RealDevice.AudioClient) {
                // When the suggested format is rejected, IsFormatSupported fills chosenFormat with
                // the closest match the device offers, and that match is returned instead.
                if ( audioClient.IsFormatSupported(AudioClientShareMode.Shared, suggestedFormat, out var chosenFormat) ) {
                    return suggestedFormat;
                }

                Logger.Warn($"Using {chosenFormat} to play silence instead of {suggestedFormat}");
                return chosenFormat;
            }
        }
    }
}
