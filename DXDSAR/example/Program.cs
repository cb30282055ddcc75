/*
 * Prints each sound device's description and disposes the device list before recording. It then
 * records from a SoundCapture at SoundCapture._44100_HZ, stops, and saves to the path in the first
 * argument, and the OnWavComplete handler prints that path.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DXDSAR;

namespace Example
{
    /// <summary>
    /// Lists the sound devices, records a few seconds and writes them as a .wav file.
    /// Usage: Example.exe PATH.wav [SECONDS]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            using (var devices = new SoundDevices(new Control()))
            {
                foreach (var device in devices.DevicesInfo)
                {
                    Console.WriteLine("Device: " + device.Description);
                }
            }

            using (var capture = new SoundCapture(SoundCapture._44100_HZ))
            {
                capture.OnWavComplete += (sender, e) => Console.WriteLine("Saved " + args[0]);
                Console.WriteLine("Recording {0} Hz, {1} bit, {2} channel(s), {3} kb/s", capture.SamplingRate, capture.Bit, capture.Channels, capture.BitRate);
                capture.StartRecording();
                // The main thread only waits while the capture runs. A second argument such as 1.5
                // sets the seconds, otherwise 3.
                Thread.Sleep(TimeSpan.FromSeconds(args.Length > 1 ? double.Parse(args[1]) : 3));
                capture.StopRecording();
                capture.WriteWaveFile(args[0]);
            }
        }
    }
}
