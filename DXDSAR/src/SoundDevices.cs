using System;
using Microsoft.DirectX.DirectSound;
using System.Windows.Forms;

namespace DXDSAR
{
    public sealed class SoundDevices : IDisposable
    {
        private DevicesCollection dc;
        private DeviceInformation[] di;
        private Control owner;
        private Device device;

        #region Properties
        public Microsoft.DirectX.DirectSound.Device DeviceUsed
        {
            get { return device; }
        }

        public DeviceInformation[] DevicesInfo
        {
            get { return di; }
        }

        #endregion

        public SoundDevices(System.Windows.Forms.Control owner)
        {
            this.owner = owner;

            this.dc = new DevicesCollection();

            this.EnumerateDevices();

            // Starts on the default playback device until SetDevice picks another one.
            this.device = new Device();

            this.device.SetCooperativeLevel(owner, CooperativeLevel.Priority);
        }

        /// <summary>
        /// Copies the collection into an array so callers can index devices in enumeration order.
        /// </summary>
        private void EnumerateDevices()
        {
            this.di = new DeviceInformation[dc.Count];

            int i = 0;

            foreach( DeviceInformation inf in this.dc )
            {
                di[i] = inf;
                i++;
            }
        }

        /// <summary>
        /// Disposes the Device in use and drops the references.
        /// </summary>
        public void Dispose()
        {
            if( this.device != null )
            {
                this.device.Dispose();
                this.device = null;
            }

            this.dc = null;
            this.di = null;
            this.owner = null;
        }

        /// <summary>
        /// Sets the sound device to use when recording audio.
        /// </summary>
        /// <param name="deviceInfo">The device information of the desired sound device.</param>
        public void SetDevice(DeviceInformation deviceInfo)
        {
            // The previous Device is disposed and replaced, and the same Priority level is
            // reapplied to the new one.
            this.device.Dispose();
            this.device = new Device(deviceInfo.DriverGuid);

            this.device.SetCooperativeLevel(owner, CooperativeLevel.Priority);
        }
    }
}
