using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using System.Threading;
using System.Runtime.CompilerServices;


namespace DXDSAR
{
    public sealed class SoundCapture : IDisposable
    {
        public const int _11025_HZ = 11025;
        public const int _22050_HZ = 22050;
        public const int _44100_HZ = 44100;
        public const int _96000_HZ = 96000;
        public const int _8_Bit = 8;
        public const int _16_Bit = 16;
        public const int _MONO = 1;
        public const int _STEREO = 2;

        private Capture capture;
        private CaptureBuffer captureBuffer;
        private CaptureBufferDescription captureBufferDesc;
        private WaveFormat waveFormat;
        private BufferPositionNotify[] notifyPositions;
        private Notify notify;
        private AutoResetEvent notifyEvent;
        private Thread notifyThread;
        private int readPosition = 0;
        private bool isRecording = false;
        private List<byte[]> rawSoundData;
        private WaveFileWriter wfw;

        #region Properties

        public int SamplingRate
        {
            get { return this.waveFormat.SamplesPerSecond; }
        }

        public short Bit
        {
            get { return this.waveFormat.BitsPerSample; }
        }

        public short Channels
        {
            get { return this.waveFormat.Channels; }
        }

        /// <summary>
        /// Gets the bit rate in kb/s
        /// </summary>
        public int BitRate
        {
            // Integer division by 1024, so 176400 bytes per second reports 172.
            get { return this.waveFormat.AverageBytesPerSecond / 1024; }
        }

        public WaveFormat WavFormat
        {
            get { return this.waveFormat; }
        }

        #endregion

        public delegate void Complete(object sender, EventArgs e);

        /// <summary>
        /// Occurs when the wav file being recorded
        /// has been saved to disk.
        /// </summary>
        public event Complete OnWavComplete;
        
        /// <summary>
        /// Constructor for the SoundCapture object, derives bits per
        /// sample and channels from the sampling rate.
        /// </summary>
        /// <param name="samplingRate">
        /// Sampling rate in hertz(Hz). Values below _11025_HZ are
        /// raised to _11025_HZ, values between two of the constants
        /// in this class are rounded up to the next constant and
        /// values above _96000_HZ are lowered to _96000_HZ.
        /// Rates up to _22050_HZ use 8 bits per sample, mono channel;
        /// rates from _44100_HZ use 16 bits per sample, stereo channel.
        /// </param>
        public SoundCapture(int samplingRate)
        {
            if( samplingRate < _11025_HZ ) { samplingRate = _11025_HZ; }
            else if( samplingRate > _11025_HZ && samplingRate < _22050_HZ )
            { samplingRate = _22050_HZ; }
            else if( samplingRate > _22050_HZ && samplingRate < _44100_HZ )
            { samplingRate = _44100_HZ; }
            else if( samplingRate > _44100_HZ && samplingRate < _96000_HZ )
            { samplingRate = _96000_HZ; }
            else if( samplingRate > _96000_HZ) { samplingRate = _96000_HZ; }

            this.waveFormat = new WaveFormat();

            //initialize waveFormat
            this.waveFormat.SamplesPerSecond = samplingRate;

            // After rounding the rate is always one of the four constants, so one of these two
            // branches always sets the bits and channels.
            if( samplingRate <= _22050_HZ )
            { this.waveFormat.BitsPerSample = _8_Bit; }
            else if( samplingRate >= _44100_HZ )
            { this.waveFormat.BitsPerSample = _16_Bit; }

            if( samplingRate <= _22050_HZ )
            { this.waveFormat.Channels = _MONO; }
            else if( samplingRate >= _44100_HZ )
            { this.waveFormat.Channels = _STEREO; }

            this.waveFormat.FormatTag = WaveFormatTag.Pcm;

            // This is calculated in a way such that the
            // buffer holds one second of audio data
            this.waveFormat.BlockAlign =
                (short)(this.waveFormat.Channels *
                (this.waveFormat.BitsPerSample / 8));

            // 44100 Hz with block align 4 gives 176400 bytes per second.
            this.waveFormat.AverageBytesPerSecond =
                this.waveFormat.SamplesPerSecond *
                this.waveFormat.BlockAlign;

            this.captureBufferDesc = new CaptureBufferDescription();

            //do not use this.waveFormat.AverageBytesPerSecond/8; 
            //I know it is correct
            //Cut to a whole number of the BitsPerSample chunks that
            //RecordSoundData reads, so no byte of it is left unread
            this.captureBufferDesc.BufferBytes =
                this.waveFormat.AverageBytesPerSecond /
                this.waveFormat.BitsPerSample * this.waveFormat.BitsPerSample;

            this.captureBufferDesc.ControlEffects = false;

            this.captureBufferDesc.Format = this.waveFormat;

            //Make sure to add any of the
            //flags you need to do whatever you want to do
            this.captureBufferDesc.WaveMapped = true;

            //Get capture device
            this.capture = new Capture();

            this.captureBuffer = new CaptureBuffer(this.captureBufferDesc,
                this.capture);

            this.rawSoundData = new List<byte[]>();

            this.SetCaptureNotifications();
        }

        /// <summary>
        /// Constructor for SoundCapture, specify characteristics
        /// of the captured sound.
        /// </summary>
        /// <param name="samplingRate">Sampling rate in hertz(Hz).</param>
        /// <param name="bitsPerSample">Number of bits per sample.</param>
        /// <param name="channels">Number of channels in the sample.</param>
        public SoundCapture(int samplingRate, short bitsPerSample,
            short channels)
        {
            this.waveFormat = new WaveFormat();

            this.waveFormat.SamplesPerSecond = samplingRate;
            this.waveFormat.BitsPerSample = bitsPerSample;
            this.waveFormat.Channels = channels;
            this.waveFormat.FormatTag = WaveFormatTag.Pcm;

            // This is calculated in a way such that the
            // buffer holds one second of audio data 
            this.waveFormat.BlockAlign =
                (short)(this.waveFormat.Channels *
                (this.waveFormat.BitsPerSample / 8));

            this.waveFormat.AverageBytesPerSecond =
                this.waveFormat.SamplesPerSecond *
                this.waveFormat.BlockAlign;

            this.captureBufferDesc = new CaptureBufferDescription();

            //do not use this.waveFormat.AverageBytesPerSecond/8; 
            //I know it is correct
            //Cut to a whole number of the BitsPerSample chunks that
            //RecordSoundData reads, so no byte of it is left unread
            this.captureBufferDesc.BufferBytes =
                this.waveFormat.AverageBytesPerSecond /
                this.waveFormat.BitsPerSample * this.waveFormat.BitsPerSample;

            this.captureBufferDesc.ControlEffects = false;

            this.captureBufferDesc.Format = this.waveFormat;

            //Make sure to add any of the flags you need to do whatever
            //you want to do
            this.captureBufferDesc.WaveMapped = true;

            //Get capture device
            this.capture = new Capture();

            this.captureBuffer = new CaptureBuffer(this.captureBufferDesc,
                this.capture);

            this.rawSoundData = new List<byte[]>();

            this.SetCaptureNotifications();
        }

        private void NotifyThreadWait()
        {
            do
            {
                // Blocks until any notification point fires; all points share this one auto-reset
                // event.
                this.notifyEvent.WaitOne(Timeout.Infinite, false);
                this.RecordSoundData();
            } while( isRecording );
        }

        private void OnWavFileComplete(EventArgs e)
        {
            if( this.OnWavComplete != null )
                this.OnWavComplete(this, e);
        }

        // The notify thread and StopRecording both read chunks, one at a time.
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void RecordSoundData()
        {
            // Chunk size is the buffer divided into BitsPerSample parts: 176400 / 16 gives 11025
            // bytes, one part per notification.
            int amtOfData = this.waveFormat.AverageBytesPerSecond /
                this.waveFormat.BitsPerSample;

            byte[] soundData = new byte[amtOfData];

            this.captureBuffer.Read(readPosition,
                new System.IO.MemoryStream(soundData), amtOfData,
                LockFlag.None);

            // After BitsPerSample reads the position reaches the buffer size and wraps to 0,
            // matching the circular capture buffer.
            readPosition += amtOfData;

            // readPosition = 0 once you reached end of buffer
            if( !(this.readPosition < this.captureBufferDesc.BufferBytes) )
            {
                this.readPosition = 0;
            }

            // Every chunk is appended whole, including the one read when recording stops, whatever
            // it holds.
            this.rawSoundData.Add(soundData);
        }

        /// <summary>
        /// Sets the notifications to occur within the
        /// capture buffer.
        /// </summary>
        private void SetCaptureNotifications()
        {
            // Must match the chunk size in RecordSoundData so each read ends on a notification
            // offset.
            int amtOfData = this.waveFormat.AverageBytesPerSecond /
                this.waveFormat.BitsPerSample;

            // Creates the notification points to where
            // we will record the sound data at
            // The code segment below splits the one second buffer into
            // as many equal parts as there are bits per sample and sets
            // a notification at the end of each part

            this.notifyPositions =
                new BufferPositionNotify[this.waveFormat.BitsPerSample];

            // Event based WaitHandle
            this.notifyEvent = new AutoResetEvent(false);

            // We are only using one thread to write to the file
            // so we share the event handle for all notifications.
            IntPtr notifyEventHandle =
                this.notifyEvent.SafeWaitHandle.DangerousGetHandle();

            for( int i = 0; i < this.waveFormat.BitsPerSample; i++ )
            {
                this.notifyPositions[i] = new BufferPositionNotify();

                // Offsets land on the last byte of each part, e.g. 11024, 22049 and so on up to
                // 176399 for 16-bit 44100 Hz.
                this.notifyPositions[i].Offset =
                    (amtOfData * (i + 1)) - 1;

                this.notifyPositions[i].EventNotifyHandle =
                    notifyEventHandle;
            }

            // Create the event thread; it keeps no process from exiting
            this.notifyThread =
                new Thread(new ThreadStart(NotifyThreadWait));
            this.notifyThread.IsBackground = true;

            // Attach the notify positions used to the capture buffer
            this.notify = new Notify(captureBuffer);

            // The thread starts only after the positions are attached, so it cannot wait before
            // the buffer has notifications.
            this.notify.SetNotificationPositions(
                this.notifyPositions, this.waveFormat.BitsPerSample);

            this.notifyThread.Start();
        }

        /// <summary>
        /// Disposal order runs capture, buffer, notify, then event; a thread still blocked in
        /// WaitOne is aborted afterwards.
        /// </summary>
        public void Dispose()
        {
            if( this.capture != null )
            {
                this.capture.Dispose();
                this.capture = null;
            }

            if( this.captureBuffer != null )
            {
                this.captureBuffer.Dispose();
                this.captureBuffer = null;
            }

            if( this.notify != null )
            {
                this.notify.Dispose();
                this.notify = null;
            }

            if( this.notifyEvent != null )
            {
                this.notifyEvent.Close();
                this.notifyEvent = null;
            }

            this.notifyPositions = null;

            if( this.notifyThread.ThreadState != ThreadState.Aborted )
            {
                this.notifyThread.Abort();
            }

            // rawSoundData is set to null, so GetSoundData or WriteWaveFile after Dispose throws.
            this.rawSoundData.Clear();
            this.rawSoundData = null;

            this.OnWavComplete = null;
        }

        /// <summary>
        /// Returns a byte[] containing raw sound data.
        /// </summary>
        /// <returns>Returns data as byte[] without
        /// a file header in it.</returns>
        public byte[] GetSoundData()
        {
            // Flattens the chunks in the order they were captured; the result is empty if nothing
            // was recorded.
            List<byte> soundData = new List<byte>();
            for( int i = 0; i < this.rawSoundData.Count; i++ )
            {
                for( int j = 0; j < this.rawSoundData[i].Length; j++ )
                {
                    soundData.Add(
                        this.rawSoundData[i].ElementAt(j));
                }
            }

            return soundData.ToArray();
        }

        /// <summary>
        /// Starts recording sound data from the default sound device.
        /// </summary>
        public void StartRecording()
        {
            this.isRecording = true;
            // Looping capture, so the buffer keeps refilling until Stop.
            this.captureBuffer.Start(true);
        }

        /// <summary>
        /// Finish recording sound data.
        /// After calling StartRecording() and this method
        /// you can call WriteWaveFile in order to write
        /// recording to disk as a .wav file.
        /// </summary>
        public void StopRecording()
        {
            // Cleared before Stop so the notify thread leaves its loop after its next wake-up.
            this.isRecording = false;

            this.captureBuffer.Stop();

            // Reads one last chunk from the current position so the tail after the last
            // notification is kept.
            this.RecordSoundData();
        }

        /// <summary>
        /// Writes the captured audio to the file specified.
        /// </summary>
        /// <param name="fileName">Name of file to write to on disk.
        /// fileName must be an absolute path</param>
        public void WriteWaveFile(string fileName)
        {
            // Only checks for a backslash and a .wav ending, case-insensitively; a relative path
            // with a backslash still passes.
            if( !fileName.Contains('\\') || !fileName.ToLower().EndsWith(".wav"))
                throw new ArgumentException(
                    @"File name must be absolute path. Example: C:\Documents and Settings\Users\My Music\Example.wav",
                    "fileName");

            // Format 1 is PCM, matching the FormatTag set in both constructors.
            this.wfw = new WaveFileWriter(fileName, 1,
                this.waveFormat.Channels,
                this.waveFormat.SamplesPerSecond,
                this.waveFormat.AverageBytesPerSecond,
                this.waveFormat.BlockAlign,
                this.waveFormat.BitsPerSample,
                this.GetSoundData());
            // OnWavComplete fires only when the file was saved.
            if( this.wfw.WriteSoundToWaveFile() )
                this.OnWavFileComplete(EventArgs.Empty);
        }
    }
}
