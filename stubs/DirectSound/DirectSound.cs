// Stand-in for Managed DirectX 1.1 DirectSound (Windows only, served by no registry) and the sound
// card behind it, with only the types and members that DXDSAR and its example call. Two devices;
// a started capture buffer fills in real time, in its format, with a 440 Hz tone, and sets each
// notification's event as its write position passes that offset.
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;

namespace Microsoft.DirectX.DirectSound
{
    public enum WaveFormatTag { Pcm = 1 }
    public enum LockFlag { None = 0 }
    public enum CooperativeLevel { Normal = 1, Priority = 2, WritePrimary = 4 }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag { get; set; }
        public short Channels { get; set; }
        public int SamplesPerSecond { get; set; }
        public int AverageBytesPerSecond { get; set; }
        public short BlockAlign { get; set; }
        public short BitsPerSample { get; set; }
    }

    public struct BufferPositionNotify
    {
        public int Offset { get; set; }
        public IntPtr EventNotifyHandle { get; set; }
    }

    public struct DeviceInformation
    {
        public Guid DriverGuid { get; set; }
        public string Description { get; set; }
    }

    public class DevicesCollection : IEnumerable
    {
        /// <summary>
        /// The list is always these two entries, where the real collection enumerates the
        /// DirectSound devices found on the machine.
        /// </summary>
        private readonly DeviceInformation[] devices =
        {
            new DeviceInformation { DriverGuid = Guid.Empty, Description = "Primary Sound Driver" },
            new DeviceInformation { DriverGuid = new Guid("6a6f6e65-7300-4000-8000-000000000001"), Description = "Stand-in Sound Card" },
        };

        public int Count { get { return devices.Length; } }

        public IEnumerator GetEnumerator() { return devices.GetEnumerator(); }
    }

    public class Device : IDisposable
    {
        public Device() { }

        /// <summary>
        /// The GUID is ignored and nothing is opened, and SetCooperativeLevel does nothing, whereas
        /// the real Device opens the named driver and sets its level for the owner window.
        /// </summary>
        public Device(Guid driverGuid) { }

        public void SetCooperativeLevel(Control owner, CooperativeLevel level) { }

        public void Dispose() { }
    }

    public class Capture : IDisposable
    {
        public void Dispose() { }
    }

    public class CaptureBufferDescription
    {
        public int BufferBytes { get; set; }
        public bool ControlEffects { get; set; }
        public WaveFormat Format { get; set; }
        public bool WaveMapped { get; set; }
    }

    public class CaptureBuffer : IDisposable
    {
        private const double ToneHz = 440;
        private readonly byte[] buffer;
        private readonly WaveFormat format;
        private readonly object sync = new object();
        internal BufferPositionNotify[] Notifications = new BufferPositionNotify[0];
        private Thread writer;
        private volatile bool capturing;
        private long written;

        /// <summary>
        /// The Capture argument is ignored and only BufferBytes and Format are read; samples come
        /// from the generated tone, not from any input.
        /// </summary>
        public CaptureBuffer(CaptureBufferDescription description, Capture capture)
        {
            format = description.Format;
            buffer = new byte[description.BufferBytes];
        }

        public void Start(bool looping)
        {
            Stop();
            capturing = true;
            writer = new Thread(() => Fill(looping)) { IsBackground = true };
            writer.Start();
        }

        public void Stop()
        {
            capturing = false;
            writer?.Join();
            writer = null;
        }

        public void Read(int bufferStartingLocation, Stream stream, int numberOfBytes, LockFlag flags)
        {
            lock (sync)
            {
                for (var i = 0; i < numberOfBytes; i++)
                {
                    stream.WriteByte(buffer[(bufferStartingLocation + i) % buffer.Length]);
                }
            }
        }

        private void Fill(bool looping)
        {
            var started = DateTime.UtcNow;
            var startFrame = written / format.BlockAlign;
            while (capturing)
            {
                var due = (long)((DateTime.UtcNow - started).TotalSeconds * format.SamplesPerSecond) + startFrame;
                for (var frame = written / format.BlockAlign; frame < due && capturing; frame++)
                {
                    WriteFrame(frame);
                    if (!looping && written % buffer.Length == 0) capturing = false;
                }
                Thread.Sleep(5);
            }
        }

        private void WriteFrame(long frame)
        {
            var value = 0.5 * Math.Sin(2 * Math.PI * ToneHz * frame / format.SamplesPerSecond);
            lock (sync)
            {
                for (var channel = 0; channel < format.Channels; channel++)
                {
                    if (format.BitsPerSample == 8)
                    {
                        Put((byte)Math.Round(128 + 127 * value));
                    }
                    else
                    {
                        var sample = (short)Math.Round(short.MaxValue * value);
                        Put((byte)sample);
                        Put((byte)(sample >> 8));
                    }
                }
            }
        }

        private void Put(byte value)
        {
            var position = (int)(written % buffer.Length);
            buffer[position] = value;
            written++;
            foreach (var notify in Notifications)
            {
                if (notify.Offset == position)
                {
                    new EventWaitHandle(false, EventResetMode.AutoReset) { SafeWaitHandle = new SafeWaitHandle(notify.EventNotifyHandle, false) }.Set();
                }
            }
        }

        public void Dispose() { Stop(); }
    }

    public class Notify : IDisposable
    {
        private readonly CaptureBuffer buffer;

        public Notify(CaptureBuffer buffer) { this.buffer = buffer; }

        public void SetNotificationPositions(BufferPositionNotify[] positions, int count)
        {
            buffer.Notifications = new BufferPositionNotify[count];
            Array.Copy(positions, buffer.Notifications, count);
        }

        public void Dispose() { buffer.Notifications = new BufferPositionNotify[0]; }
    }
}
