/*
 * Builds the 44-byte RIFF/WAVE header for PCM audio from the values given to the constructor, then
 * writes that header followed by the raw sample bytes to a new file. The constructor only stores
 * the format fields and data, and WriteSoundToWaveFile does all the work and reports success as a
 * bool.
 */
using System;
using System.Text;
using System.IO;
namespace DXDSAR
{
    // This class just writes to the wav file specified  from the bit data you give it
    internal class WaveFileWriter : IDisposable
    {
        private string lamePath;
        private string fileName;
        private short format;
        private short channels;
        private int sampleRate;
        private int byteRate;
        private short blockAlign;
        private short bitPerSample;
        private byte[] data;

        public WaveFileWriter(string fileName, short format, short channels,
            int sampleRate, int byteRate, short blockAlign, short bitPerSample,
            byte[] data)
        {
            this.fileName = fileName;
            this.format = format;
            this.channels = channels;
            this.sampleRate = sampleRate;
            this.byteRate = byteRate;
            this.blockAlign = blockAlign;
            this.bitPerSample = bitPerSample;
            this.data = data;
        }

        public void Dispose()
        {
            this.data = null;
            this.fileName = string.Empty;
        }

        /// <summary>
        /// Returns false, with the file closed, if opening or writing the file throws; a null data
        /// array throws before the try and is not caught.
        /// </summary>
        public bool WriteSoundToWaveFile()
        {
            int dataSize = this.data.Length;
            // 44 bytes is 12 for the RIFF header, 24 for the fmt chunk and 8 for the data chunk
            // header, matching the writes below exactly.
            byte[] soundData = new byte[44];

            MemoryStream ms = new MemoryStream(soundData, 0,
                soundData.Length, true);
            UTF8Encoding m = new UTF8Encoding();
            ms.Write(m.GetBytes("RIFF"), 0, 4);
            // The RIFF size counts the bytes after this field: 36 more header bytes plus the data,
            // so 88200 data bytes give 88236.
            ms.Write(BitConverter.GetBytes(dataSize + 36), 0, 4);
            ms.Write(m.GetBytes("WAVE"), 0, 4);
            ms.Write(m.GetBytes("fmt "), 0, 4);
            // A PCM fmt chunk body is 16 bytes long.
            ms.Write(BitConverter.GetBytes(16), 0, 4);
            // The short fields take 2 bytes each; SoundCapture passes 1 here for PCM.
            ms.Write(BitConverter.GetBytes(this.format), 0, 2);
            ms.Write(BitConverter.GetBytes(this.channels), 0, 2);
            ms.Write(BitConverter.GetBytes(this.sampleRate), 0, 4);
            ms.Write(BitConverter.GetBytes(this.byteRate), 0, 4);
            ms.Write(BitConverter.GetBytes(this.blockAlign), 0, 2);
            ms.Write(BitConverter.GetBytes(this.bitPerSample), 0, 2);
            ms.Write(m.GetBytes("data"), 0, 4);
            ms.Write(BitConverter.GetBytes(dataSize), 0, 4);

            FileStream fs = null;
            try
            {
                // FileMode.Create replaces any existing file of that name.
                fs = new FileStream(this.fileName, FileMode.Create);
                fs.Write(soundData, 0, soundData.Length);
                // The audio bytes follow the header directly, with nothing between them.
                fs.Write(this.data, 0, dataSize);
                fs.Close();
                fs.Dispose();
                ms.Close();
                ms.Dispose();
                return true;
            }
            catch (Exception)
            {
                if( fs != null ) fs.Close();
                return false;
            }
        }
    }

}
