/*
 * Contract for a disposable audio source that has a wave format and pushes captured byte segments
 * to observers.
 */
using System;

using NAudio.Wave;

namespace TalriZo.Audio.Capture {

    public interface IAudioCapture : IDisposable {

        WaveFormat WaveFormat { get; }

        IObservable<ArraySegment<byte>> Capture();
    }
}
