/*
 * Runs whole measurements in the window through PecWindow: each test starts a run with StartRun,
 * then waits on charts and text boxes while the run goes on. After a run the tests read its files
 * back: the .txt log, the CSV whose columns CsvRows turns into numbers, and one PNG per chart when
 * a run stops by hand or at its limit. They also check that monitoring writes nothing and that
 * closing mid-run stops the card's acquisition.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Diplomka;
using tediadaq01_dotnet;
using Xunit;

namespace Pec.Tests
{
    public class MeasurementTests
    {
        private static readonly string[] Charts = { "Průběh teplot", "Průběh výkonu", "Průběh spotřebované enegie" };

        /// <summary>
        /// The returned folder is where the assertions later look for the run's .txt, .csv and .png
        /// files.
        /// </summary>
        private static string StartRun(PecWindow window, string mode, int limit)
        {
            // A fresh folder per test keeps the single-file and file-count checks to this run's
            // files.
            var folder = Path.Combine(Path.GetTempPath(), "pec-tests-" + Guid.NewGuid().ToString("N"), "Měření");
            window.Initialise();
            window.Get<TextBox>("textBoxFilePath").Text = folder;
            window.Get<RadioButton>(mode).Checked = true;
            window.Get<NumericUpDown>("limitInput").Value = limit;
            window.Click("startBtn");
            return folder;
        }

        private static double[][] CsvRows(string folder, out string[] header)
        {
            var lines = File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single());
            Assert.Equal("sep=,", lines[0]);
            header = lines[1].Split(',');
            // The first two columns, the times, are dropped, so in each row index 0 is power, 1
            // energy, 2 and 3 the temperatures, 4 voltage and 5 current.
            return lines.Skip(2).Select(l => l.Split(',').Skip(2).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        }

        [Fact]
        public void MeasuringWritesTheFilesAndGrowsChartsAndValues()
        {
            PecWindow.Run(window =>
            {
                var folder = StartRun(window, "sampleTempRadio", 100000);
                // Each logged second adds a point to all three charts, one Invoke after another.
                Assert.True(window.WaitFor(() => new[] { "chartPower", "chartPowerSum", "chartTemp" }.All(c => window.Get<Chart>(c).Series.All(s => s.Points.Count >= 3))));
                // With a precision of 1, both values are rounded to one decimal place before they
                // are compared.
                Assert.Equal(230, double.Parse(window.Get<TextBox>("voltageVal").Text), 1);
                // The E box sums the seconds, in Wh.
                Assert.True(window.WaitFor(() => double.Parse(window.Get<TextBox>("powerSumVal").Text) > 1.5 * 1150 / 3600));
                window.Form.Close();

                var txt = File.ReadAllLines(Directory.GetFiles(folder, "*.txt").Single());
                Assert.Contains("Měření programu Pec 2.0", txt[0]);
                Assert.Contains("======== Start měření ========", txt);
                var rows = CsvRows(folder, out var header);
                Assert.Equal(new[] { "Cas", "Ubehly_cas", "Vykon", "Spotrebovana_energie", "Teplota_1", "Teplota_2", "Napeti", "Proud" }, header);
                Assert.True(rows.Length >= 3);
                // The first row holds zero power, energy, voltage and current.
                Assert.Equal(new double[] { 0, 0, 0, 0 }, new[] { rows[0][0], rows[0][1], rows[0][4], rows[0][5] });
                foreach (var row in rows.Skip(1))
                {
                    // The card's signal: 230 V RMS mains and 5 A RMS in phase, so 1150 W.
                    Assert.Equal(1150, row[0], 0);
                    Assert.Equal(230, row[4], 1);
                    Assert.Equal(5, row[5], 2);
                    // The logger heats the furnace faster than the sample.
                    Assert.InRange(row[2], 20, 1000);
                    Assert.True(row[3] > row[2]);
                }
                // Each second adds 1150 Ws, in kWh.
                Assert.Equal(2 * rows[1][1], rows[2][1], 9);
                Assert.Equal(1150.0 / 3600 / 1000, rows[1][1], 6);
            });
        }

        [Fact]
        public void SecondsLoggedAtOnceAreAllWritten()
        {
            PecWindow.Run(window =>
            {
                var folder = StartRun(window, "sampleTempRadio", 100000);
                // The busy window holds the run's first seconds back; then they are logged at once.
                System.Threading.Thread.Sleep(4000);
                Assert.True(window.WaitFor(() => window.Get<Chart>("chartPower").Series["Výkon"].Points.Count >= 5));
                // 2 + 5 is the sep and header lines plus five data rows.
                Assert.True(window.WaitFor(() => File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single()).Length >= 2 + 5, 700));
            });
        }

        [Fact]
        public void StoppingByHandAsksAndSavesTheCharts()
        {
            PecWindow.Run(window =>
            {
                var folder = StartRun(window, "sampleTempRadio", 100000);
                // Answer is the reply the harness gives the confirmation box. No leaves the run
                // going, so stop stays enabled and no chart is saved.
                window.Answer = DialogResult.No;
                window.Click("stopBtn");
                Assert.Equal("Opravdu chcete měření ukončit?", Assert.Single(window.Messages));
                Assert.True(window.Get<Button>("stopBtn").Enabled);
                Assert.Empty(Directory.GetFiles(folder, "*.png"));

                window.Answer = DialogResult.Yes;
                window.Click("stopBtn");
                // Each click asks the question again, so the Yes click brings the count to two.
                Assert.Equal(2, window.Messages.Count);
                Assert.True(window.Get<Button>("startBtn").Enabled);
                Assert.False(window.Get<Button>("stopBtn").Enabled);
                // Each chart's PNG name starts with its title and a space, and exactly one must
                // exist per chart.
                Assert.Equal(3, Charts.Count(c => Directory.GetFiles(folder, c + " *.png").Length == 1));
            });
        }

        /// <summary>
        /// A temperature limit of 1 is below the readings, which the CSV test finds at 20 or more,
        /// and a time limit of 0 is reached at once. Each run therefore ends by itself soon after
        /// the start.
        /// </summary>
        [Theory]
        [InlineData("sampleTempRadio", 1, "Bylo dasaženo požadované teploty a měření bylo ukončeno.")]
        [InlineData("furnaceTempRadio", 1, "Bylo dasaženo požadované teploty a měření bylo ukončeno.")]
        [InlineData("timeRadio", 0, "Uplynul požadovaný čas a měření bylo ukončeno.")]
        public void RunEndsByItselfAtItsLimit(string mode, int limit, string message)
        {
            PecWindow.Run(window =>
            {
                var folder = StartRun(window, mode, limit);
                Assert.True(window.WaitFor(() => window.Messages.Count == 1));
                Assert.Equal(message, window.Messages[0]);
                Assert.True(window.Get<Button>("startBtn").Enabled);
                Assert.Equal(3, Charts.Count(c => Directory.GetFiles(folder, c + " *.png").Length == 1));
                // The card's acquisition must have stopped together with the run.
                Assert.False(VoltageAcquisition.accStarted);
            });
        }

        [Fact]
        public void MonitoringShowsLiveValuesAndWritesNoFile()
        {
            PecWindow.Run(window =>
            {
                var folder = Path.Combine(Path.GetTempPath(), "pec-tests-" + Guid.NewGuid().ToString("N"));
                window.Initialise();
                window.Get<TextBox>("textBoxFilePath").Text = folder;
                window.Click("monitoringStart");
                Assert.False(window.Get<Button>("startBtn").Enabled);
                Assert.True(window.WaitFor(() => window.Get<Chart>("chartTemp").Series["Teplota 2"].Points.Count >= 3));
                Assert.Equal(5, double.Parse(window.Get<TextBox>("currentVal").Text), 2);

                window.Click("monitoringStop");
                Assert.True(window.Get<Button>("startBtn").Enabled);
                Assert.True(window.Get<Button>("monitoringStart").Enabled);
                // Monitoring never creates the output folder, and stopping it shows no message.
                Assert.False(Directory.Exists(folder));
                Assert.Empty(window.Messages);
            });
        }

        [Fact]
        public void ClosingDuringARunStopsTheCardAndClosesItsDriver()
        {
            PecWindow.Run(window =>
            {
                StartRun(window, "sampleTempRadio", 100000);
                // Waiting until acquisition has started means the close interrupts a running card,
                // so the check right after Close sees it stopped by the close itself.
                Assert.True(window.WaitFor(() => VoltageAcquisition.accStarted));
                window.Form.Close();
                Assert.False(VoltageAcquisition.accStarted);
                // The driver refuses the card's handle once it is closed.
                Assert.NotEqual(0u, TediaDaq01.Td_Stop_Acquisition(1));
            });
        }
    }
}
