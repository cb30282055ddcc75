/*
 * Exercises DXDSAR's SoundCapture and SoundDevices on a capture source that plays a 440 Hz tone in
 * real time, so recordings are made by starting, sleeping and stopping, and their sizes are
 * checked within ranges. The tests read a saved file back field by field and follow the tone's
 * samples across the buffer's wrap. They also tie each requested rate to the rate, sample format
 * and kb/s it gives, and check the path rules, disposal and switching of the device used.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DXDSAR;
using Xunit;

namespace DXDSAR.Tests
{
    public class SoundCaptureTests
    {
        // WriteWaveFile wants a backslash; MONO_IOMAP=all maps it to the temporary folder.
        private static string WavePath()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav").Replace('/', '\\');
        }

        /// <summary>
        /// Returns everything gathered between start and stop. Its length follows the wall-clock
        /// sleep and when chunks were taken, so it varies slightly between runs.
        /// </summary>
        private static byte[] Record(SoundCapture capture, int milliseconds)
        {
            capture.StartRecording();
            Thread.Sleep(milliseconds);
            capture.StopRecording();
            return capture.GetSoundData();
        }

        [Fact]
        public void RecordingIsSavedAsPcmWaveFile()
        {
            using (var capture = new SoundCapture(44100))
            {
                var completed = 0;
                capture.OnWavComplete += (sender, e) => completed++;
                var data = Record(capture, 1200);
                var path = WavePath();
                capture.WriteWaveFile(path);

                Assert.Equal(1, completed);
                using (var reader = new BinaryReader(File.OpenRead(path.Replace('\\', '/'))))
                {
                    Assert.Equal("RIFF", new string(reader.ReadChars(4)));
                    // The RIFF size counts what follows it: 4 bytes of WAVE, 24 of the fmt chunk
                    // and 8 of the data header, so 36 plus the data.
                    Assert.Equal(data.Length + 36, reader.ReadInt32());
                    Assert.Equal("WAVEfmt ", new string(reader.ReadChars(8)));
                    Assert.Equal(16, reader.ReadInt32());
                    Assert.Equal(1, reader.ReadInt16());
                    Assert.Equal(2, reader.ReadInt16());
                    Assert.Equal(44100, reader.ReadInt32());
                    // 44100 frames a second times 4 bytes a frame (two channels of 16 bits) gives
                    // 176400, and the next field is that frame size of 4.
                    Assert.Equal(176400, reader.ReadInt32());
                    Assert.Equal(4, reader.ReadInt16());
                    Assert.Equal(16, reader.ReadInt16());
                    Assert.Equal("data", new string(reader.ReadChars(4)));
                    Assert.Equal(data.Length, reader.ReadInt32());
                    // Asking for one byte more than the data proves that the file ends right after
                    // it.
                    Assert.Equal(data, reader.ReadBytes(data.Length + 1));
                }

                // A file that can't be written is not reported as saved.
                capture.WriteWaveFile(path.Replace(".wav", @"\missing.wav"));
                Assert.Equal(1, completed);
            }
        }

        [Fact]
        public void RawDataHoldsTheCapturedSoundInChunksOfTheChosenFormat()
        {
            using (var capture = new SoundCapture(22050, 16, 1))
            {
                Assert.Empty(capture.GetSoundData());
                var data = Record(capture, 1300);

                Assert.Equal(22050, capture.SamplingRate);
                Assert.Equal(16, capture.Bit);
                Assert.Equal(1, capture.Channels);
                // A chunk is the one-second buffer split into BitsPerSample parts: 44100 / 16 bytes, 16 a second.
                Assert.Equal(0, data.Length % 2756);
                // 1.3 seconds at 16 chunks a second is about 20.8 chunks; the range allows for
                // timing and for the extra chunk read at the stop.
                Assert.InRange(data.Length, 19 * 2756, 25 * 2756);
                var samples = Enumerable.Range(0, data.Length / 2).Select(i => BitConverter.ToInt16(data, 2 * i)).ToArray();
                // Peaks beyond ±10000 both ways show the tone rather than silence.
                Assert.True(samples.Max() > 10000 && samples.Min() < -10000);
                // The 440 Hz tone goes on without a gap or a repeat across the buffer's wrap: each sample
                // of a sine follows from the two before it. The chunk read at the stop is left out.
                var step = 2 * Math.Cos(2 * Math.PI * 440 / 22050);
                for (var i = 2; i < samples.Length - 2756 / 2; i++)
                {
                    // Rounding to short errs by at most 0.5 per sample, so with step near 2 the
                    // three terms miss zero by at most about 2, inside ±3.
                    Assert.InRange(samples[i] - step * samples[i - 1] + samples[i - 2], -3, 3);
                }
            }
        }

        /// <summary>
        /// Rates round up to 11025, 22050, 44100 or 96000, capped at 96000. The first two give
        /// 8-bit mono and the others 16-bit stereo. BitRate is bytes a second over 1024, truncated:
        /// for example, 44100 × 4 = 176400, and 176400 / 1024 gives 172.
        /// </summary>
        [Theory]
        [InlineData(8000, 11025, 8, 1, 10)]
        [InlineData(11025, 11025, 8, 1, 10)]
        [InlineData(16000, 22050, 8, 1, 21)]
        [InlineData(32000, 44100, 16, 2, 172)]
        [InlineData(48000, 96000, 16, 2, 375)]
        [InlineData(192000, 96000, 16, 2, 375)]
        public void RateIsRoundedAndGivesBitsAndChannels(int rate, int chosen, int bits, int channels, int bitRate)
        {
            using (var capture = new SoundCapture(rate))
            {
                Assert.Equal(chosen, capture.SamplingRate);
                Assert.Equal(bits, capture.Bit);
                Assert.Equal(channels, capture.Channels);
                Assert.Equal(bitRate, capture.BitRate);
            }
        }

        [Theory]
        [InlineData("/tmp/recording.wav")]
        [InlineData(@"\tmp\recording.mp3")]
        public void PathWithoutBackslashOrWavIsRefused(string path)
        {
            using (var capture = new SoundCapture(11025))
            {
                Assert.Throws<ArgumentException>(() => capture.WriteWaveFile(path));
            }
        }

        [Fact]
        public void DisposedCaptureHasNoData()
        {
            var capture = new SoundCapture(11025);
            capture.Dispose();
            Assert.Throws<NullReferenceException>(() => capture.GetSoundData());
        }

        [Fact]
        public void DevicesAreListedAndSetDeviceSwitchesTheDeviceUsed()
        {
            using (var devices = new SoundDevices(new Control()))
            {
                var first = devices.DeviceUsed;
                Assert.Equal(2, devices.DevicesInfo.Length);
                devices.SetDevice(devices.DevicesInfo[1]);
                Assert.NotSame(first, devices.DeviceUsed);
                devices.Dispose();
                // The using block disposes again after this, so a second Dispose must not throw.
                Assert.Null(devices.DevicesInfo);
            }
        }
    }
}
