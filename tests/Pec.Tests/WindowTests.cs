/*
 * Opens a fresh window per test through PecWindow.Run. The first test checks the title, the three
 * chart titles, that the start, stop and monitoring buttons are disabled, and the default save
 * path. The second clicks the folder button and expects the path box to hold the personal folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Pec.Tests
{
    public class WindowTests
    {
        [Fact]
        public void WindowOpensWithThreeTitledChartsAndStartAndStopOff()
        {
            PecWindow.Run(window =>
            {
                Assert.Equal("PEC 2.0", window.Form.Text);
                Assert.Equal("Spotřebovaná energie", window.Get<Chart>("chartPowerSum").Titles[0].Text);
                Assert.Equal("Měřený výkon", window.Get<Chart>("chartPower").Titles[0].Text);
                Assert.Equal("Teplota na čidlech", window.Get<Chart>("chartTemp").Titles[0].Text);
                Assert.False(window.Get<Button>("startBtn").Enabled);
                Assert.False(window.Get<Button>("stopBtn").Enabled);
                Assert.False(window.Get<Button>("monitoringStart").Enabled);
                // The default path is the personal folder plus the "Pec 2.0" folder and a
                // subfolder named with today's date in yyyy-MM-dd form.
                Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Pec 2.0", "Měření " + DateTime.Now.ToString("yyyy-MM-dd")),
                    window.Get<TextBox>("textBoxFilePath").Text);
            });
        }

        [Fact]
        public void ChosenFolderBecomesTheSavePath()
        {
            PecWindow.Run(window =>
            {
                // The dialog that opens is answered by the window's timer, so this click returns.
                window.Click("selectPath");
                // The expected path has no "Pec 2.0" folder or dated subfolder.
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), window.Get<TextBox>("textBoxFilePath").Text);
            });
        }
    }
}
