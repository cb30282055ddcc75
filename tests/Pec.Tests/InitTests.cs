/*
 * Drives the window's initialisation of the card and the logger through PecWindow and checks the
 * status texts, the enabled buttons and the single message box shown. It covers success with the
 * defaults, one failure for each bad alias or port, and a logger on a pseudo-terminal whose line
 * never ends in time.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Pec.Tests
{
    public class InitTests
    {
        /// <summary>
        /// These libc calls make a pseudo-terminal pair, so a test can act as a serial logger; they
        /// exist only on Unix-like systems.
        /// </summary>
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        private static void Send(int fd, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            write(fd, bytes, (IntPtr)bytes.Length);
        }

        [Fact]
        public void InitialisingOpensCardAndLoggerAndTurnsOnStart()
        {
            PecWindow.Run(window =>
            {
                window.Initialise();
                Assert.Empty(window.Messages);
                Assert.Equal("Inicializována", window.Get<TextBox>("textBoxTediaState").Text);
                Assert.Equal("Spuštěno", window.Get<TextBox>("textBoxAlmemoState").Text);
                Assert.True(window.Get<Button>("startBtn").Enabled);
                Assert.True(window.Get<Button>("monitoringStart").Enabled);
                Assert.False(window.Get<Button>("tediaIniBtn").Enabled);
            });
        }

        /// <summary>
        /// The rows are an empty alias with no port, a port path that cannot be opened, and an
        /// alias that matches no device. Each gives exactly one message and leaves both states off.
        /// </summary>
        [Theory]
        [InlineData("", null, "Je třeba vyplnit Alias a COM port.")]
        [InlineData("UDAQ-1408E_0", "/nonexistent/almemo", "COM port se nepodařilo otevřít")]
        [InlineData("UDAQ-1408E_9", null, "Zařízení s tímto aliasem nebylo nalezeno.")]
        public void InitialisingFailsWithItsMessageAndTurnsNothingOn(string alias, string port, string message)
        {
            PecWindow.Run(window =>
            {
                window.Initialise(alias, port);
                Assert.Contains(message, Assert.Single(window.Messages));
                Assert.Equal("Nepřipojena", window.Get<TextBox>("textBoxTediaState").Text);
                Assert.Equal("Neaktivní", window.Get<TextBox>("textBoxAlmemoState").Text);
                Assert.False(window.Get<Button>("startBtn").Enabled);
                Assert.False(window.Get<Button>("monitoringStart").Enabled);
            });
        }

        [Fact]
        public void InitialisingGivesUpOnALoggerLineWithoutItsEnd()
        {
            // A logger on a pseudo-terminal that starts its line after a second and ends it only after eight.
            var logger = posix_openpt(2 | 0x100);
            // The posix_openpt flags are O_RDWR and O_NOCTTY. grantpt and unlockpt must come
            // before the slave side, named by ptsname, can be opened as the port.
            grantpt(logger);
            unlockpt(logger);
            var port = Marshal.PtrToStringAnsi(ptsname(logger));
            // The reading's line starts after one second, but its CR LF end only comes eight
            // seconds in, after the window's wait has given up. It is a background thread so it
            // cannot hold the test process open.
            new Thread(() =>
            {
                Thread.Sleep(1000);
                Send(logger, "12:00:00  00: +0020.0");
                Thread.Sleep(7000);
                Send(logger, "  C\r\n");
            }) { IsBackground = true }.Start();

            PecWindow.Run(window =>
            {
                window.Initialise(port: port);
                Assert.Contains("Překročen čas na připojení k přístroji ALMEMO", Assert.Single(window.Messages));
                Assert.Equal("Neaktivní", window.Get<TextBox>("textBoxAlmemoState").Text);
            });
        }
    }
}
