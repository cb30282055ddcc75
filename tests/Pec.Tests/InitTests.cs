using System.Windows.Forms;
using Xunit;

namespace Pec.Tests
{
    public class InitTests
    {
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
    }
}
