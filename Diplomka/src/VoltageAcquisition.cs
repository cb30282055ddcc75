using System;
using tediadaq01_dotnet;
using System.Text;
using System.Windows.Forms;

namespace Diplomka
{
    public static class VoltageAcquisition
    {
        public static bool initReady, accStarted;
        private static uint Handle;

        //Configure ADC acquisition; returns true if success
        public static bool init(string alias = "UDAQ-1408E_0")
        {
            StringBuilder deviceName = new StringBuilder(alias, 30);
            if (!(ResolveError(TediaDaq01.Td_Init_Driver(ref Handle, deviceName)))) { return false; }
            uint first_channel = 0;   //input channel of analog-in 
            uint first_range = 0;     //input range for first channel

            uint last_channel = 1;     //input channel of analog-in
            uint last_range = 0;       //input range for last channel


            // Two scan slots (0 and 1) form a list of length 2, so samples arrive interleaved:
            // slot 0, slot 1, slot 0, and so on.
            // A failed setting closes the driver again, as killConnection only closes a ready card.
            if (!ResolveError(TediaDaq01.Td_Config_Acquisition(Handle, first_channel, first_range, 0, 2))) { TediaDaq01.Td_Close_Driver(Handle); return false; }
            if (!ResolveError(TediaDaq01.Td_Config_Acquisition(Handle, last_channel, last_range, 1, 2))) { TediaDaq01.Td_Close_Driver(Handle); return false; }


            // 10000 Hz is requested. The driver may write back a different frequency, and the
            // period is derived from it.
            double frequency = 10000; //Hz
            double period = 0;
            if (!ResolveError(TediaDaq01.Td_Config_Timing_Acquisition(Handle, ref frequency, ref period))) { TediaDaq01.Td_Close_Driver(Handle); return false; }

            // start, stop and killConnection call the driver only when this flag is true.
            initReady = true;
            return true;
        }

        //Start acquisition
        public static bool start()
         {
            if (initReady)
            {
                // When init has not succeeded, start returns true without starting anything.
                if (!ResolveError(TediaDaq01.Td_Start_Acquisition(Handle, 2))) { return false; }
                accStarted = true;
                return true;
            }
            return true;
        }

        public static void getData(ref double[] calculatedVoltage, ref uint countNewRows)
        {
            uint maxRows = 5000;
            // The buffer has two values per row, one for each configured channel.
            uint[] buffer = new uint[maxRows * 2];
            //wait until some data is obtained
            do
            {
                // This keeps polling until the driver reports new data. On a driver error it
                // returns with the output left partly or entirely unfilled.
                if (!ResolveError(TediaDaq01.Td_Get_Buffer_Data(Handle, buffer, maxRows * 2, ref countNewRows))) { return; }

            } while (countNewRows <= 0);


            // Values are paired in steps of two. Even indices hold channel 1 and odd indices hold
            // channel 2.
            for (uint i=0; i<countNewRows; i+=2)//odd = channel 2; even = channel 1
            {
                calculatedVoltage[i] = calcVotage(buffer[i], 0);
                calculatedVoltage[1 + i] = calcVotage(buffer[1 + i], 0);

            }
        }

        /// <summary>
        /// Converts a 16-bit offset-binary ADC code to volts, where maxRange is the full
        /// peak-to-peak span. For range 0 (20 V), 0 gives -10 V, 32768 gives 0 V, and 49152 gives
        /// (49152-32768)*20/65536 = 5 V.
        /// </summary>
        private static double calcVotage(uint adcVal, uint range)
        {
 
            double maxRange;
            switch (range)
            {
                case 0: { maxRange = 20.0; break; }

                case 1: { maxRange = 10.0; break; }

                case 2: { maxRange = 4.0; break; }

                case 3: { maxRange = 2.0; break; }

                case 4: { maxRange = 1.0; break; }

                case 5: { maxRange = 0.4; break; }

                // An unknown range index falls back to the 20 V span.
                default: { maxRange = 20.0; break; }
            }

            double two_pow_16 = 1 << 16;
            double half_pow_16 = 1 << 15;
            double multiplier = maxRange / two_pow_16;
            return (adcVal - half_pow_16) * multiplier;
        }

        public static bool stop()
        {
            if (initReady)
            {
                if (!ResolveError(TediaDaq01.Td_Stop_Acquisition(Handle))) { return false; }
                accStarted = false;
                return true;
            }
            return true;
        }

        public static bool killConnection()
        {
            if (initReady) 
            {
                if (!(ResolveError(TediaDaq01.Td_Close_Driver(Handle)))) { return false; }
                return true;
            }
            return true; 
        }

        //Catch error; on error show error message in MessageBox and show in Console; return false if error
        private static bool ResolveError(uint Err)
        {
            // A code of 0 means success. Any other code is reported to the user, and false is
            // returned so the caller can abort.
            if (Err != 0)
            {
                StringBuilder nameOfFunction = new StringBuilder(500);
                StringBuilder nameOfError = new StringBuilder(500); 
                TediaDaq01.Td_Get_ErrorMessage(Err, nameOfError, nameOfFunction);
                MessageBox.Show("Chyba: \n" + nameOfFunction);
                Console.WriteLine("Chyba: \"" + nameOfFunction);
                return false;
            }
            return true;
        }
    }
}
