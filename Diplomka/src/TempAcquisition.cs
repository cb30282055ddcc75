/*
 * Opens a serial port at 9600 baud, sends N1 and S1, and then waits up to about three seconds for
 * a reply line longer than ten characters, returning whether one came. The port and its open flag
 * are static, so a second init call reuses the open port, ignores its argument and only sends the
 * commands again. Each failure shows a message box and a console line and returns false.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;


namespace Diplomka 
{
    public static class TempAcquisition 
    {
        public static SerialPort ComPort; 
        /// <summary>
        /// Set only after Open succeeds, so a failed Open makes the next init build a fresh
        /// SerialPort.
        /// </summary>
        static bool portOpen = false;
        public static NumberFormatInfo provider = new NumberFormatInfo();
        public static bool init(string comPort = "COM3")
        {
            if (!portOpen) { ComPort = new SerialPort(comPort, 9600, Parity.None, 8, StopBits.One); ComPort.NewLine = "\r\n"; ComPort.Handshake = Handshake.None; }

            provider.NumberDecimalSeparator = ".";
            provider.NumberGroupSeparator = ",";

            try
            {
                if (!portOpen) { ComPort.Open(); portOpen = true; }
                ComPort.WriteLine("N1");
                Console.WriteLine("Sent: N1");
                ComPort.WriteLine("S1");
                Console.WriteLine("Sent: S1");

                Stopwatch watch = Stopwatch.StartNew();
                // A line whose end never comes is waited for no longer than the device itself.
                ComPort.ReadTimeout = 3000;
                 // A read that starts near the 3000 ms mark can block for another 3000 ms, so a
                 // failed wait may last about six seconds.
                 do
                 {
                     if (ComPort.BytesToRead > 0)
                     {
                         string vstup;
                         try { vstup = ComPort.ReadLine(); }
                         catch (TimeoutException) { break; }
                         
                         // Lines of ten characters or fewer are dropped, and polling goes on until
                         // the three seconds run out.
                         if (vstup.Length > 10)
                         {
                             return true;
                         }
                     }
                     
                 } while (watch.ElapsedMilliseconds <= 3000);

                 MessageBox.Show("Chyba: \nPřekročen čas na připojení k přístroji ALMEMO. Zkontrolujte nastavení portu.");
                Console.WriteLine("Chyba: Překročen čas na připojení k přístroji ALMEMO. Zkontrolujte nastavení portu.");
                return false;
            }
            // A port that another application holds is refused with UnauthorizedAccessException.
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                MessageBox.Show("Chyba: \nCOM port se nepodařilo otevřít. Zkontrolujte nastavení portu.");
                Console.WriteLine("Chyba: COM port se nepodařilo otevřít. Zkontrolujte nastavení portu.");
                return false;
            }
            finally
            {
                // The measurement's readings keep waiting for their whole line.
                ComPort.ReadTimeout = SerialPort.InfiniteTimeout;
            }
        }
    }
}
