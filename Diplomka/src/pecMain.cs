/*
 * Runs the furnace measurement form. After the voltage card and the temperature logger are
 * initialised, a start or monitoring click launches eval on a background thread. eval reads
 * interleaved voltage and current samples and sums power, energy and RMS values over blocks of
 * 10000 sample pairs. After each block it starts a thread running logData, which reads both
 * temperatures over the serial port and pushes the values to the charts and boxes through
 * uiUpdateClass. Outside monitoring, logData also appends a row to the text and CSV files and
 * checks the stop limit. The shared running flag ties the threads together, and the stop paths
 * save the three charts as PNG files.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using CsvHelper;
using System.Globalization;
using CsvHelper.Configuration;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using Diplomka.Properties;

namespace Diplomka
{
    public partial class pecMain : Form
    {
        /// <summary>
        /// Shared by the UI thread, eval and every logData thread; eval loops while it is true, and
        /// getTemp queries the serial port only while it is true.
        /// </summary>
        bool running;
        DateTime startTime;
        Thread mainLoop, logDataThread;
        /// <summary>
        /// measurementType holds the Name of the checked mode radio button, and logData's switch
        /// matches these exact names, so renaming a radio button stops its limit from ever
        /// matching.
        /// </summary>
        string txtFile, csvFile, measurementType = "sampleTempRadio";
        /// <summary>
        /// True during monitoring: eval and logData then write no files, and logData checks no stop
        /// limit.
        /// </summary>
        bool monitoring;
        /// <summary>
        /// Copied from limitInput at start (0 to 100000 in the designer, default 500); it is read
        /// as degrees or minutes depending on measurementType.
        /// </summary>
        int limitVal;
        /// <summary>
        /// Serialises appends to txtFile and csvFile from logData threads that may run at the same
        /// time.
        /// </summary>
        readonly object logFileLock = new object();

        /// <summary>
        /// Delegate types for the UI-updating methods below; eval and logData run off the UI thread
        /// and reach the form through uiUpdateClass, which is given this form.
        /// </summary>
        public delegate void setPowerSumChartData(double value);
        public delegate void setPowerChartData(double value);
        public delegate void setTempChartData(double value, double value2);
        public delegate void setMeasuredValues(double power, double powerSum, double voltage, double current);
        public delegate void stopClick();

        public setPowerSumChartData setPowerSumChartDataDelegate;
        public setPowerChartData setPowerChartDataDelegate;
        public setTempChartData setTempChartDataDelegate;
        public setMeasuredValues setMeasuredValuesDelegate;
        public stopClick stopClickDelegate;

        public pecMain()
        {
            InitializeComponent();

            // Each delegate is bound to the matching private method, which touches form controls.
            setPowerSumChartDataDelegate = new setPowerSumChartData(setPowerSumChartDataMethod);
            setPowerChartDataDelegate = new setPowerChartData(setPowerChartDataMethod);
            setTempChartDataDelegate = new setTempChartData(setTempChartDataMethod);
            setMeasuredValuesDelegate = new setMeasuredValues(setMeasuredValuesMethod);
            stopClickDelegate = new stopClick(stopClickMethod);

            chartPowerSum.Titles.Add("Spotřebovaná energie");
            chartPower.Titles.Add("Měřený výkon");
            chartTemp.Titles.Add("Teplota na čidlech");
            // The designer gives chartTemp no legend, so one is added here and both temperature
            // series are attached to it with readable names.
            chartTemp.Legends.Add(new Legend("Teplota"));
            chartTemp.Series["Teplota 1"].Legend = "Teplota";
            chartTemp.Series["Teplota 2"].Legend = "Teplota";
            chartTemp.Series["Teplota 1"].LegendText = "Teplota vsázky";
            chartTemp.Series["Teplota 2"].LegendText = "Teplota pece";
            chartTemp.Series["Teplota 1"].IsVisibleInLegend = true;
            chartTemp.Legends["Teplota"].LegendStyle = LegendStyle.Column;
            chartTemp.Legends["Teplota"].Docking = Docking.Right;

            // Default mode; measurementType is later taken from whichever radio button is checked.
            sampleTempRadio.Checked = true;
            // Default folder: Documents\Pec 2.0\Měření plus today's date as yyyy-MM-dd.
            textBoxFilePath.Text = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                "Pec 2.0",
                "Měření " + DateTime.Now.ToString("yyyy-MM-dd")
            );

            // Measuring stays blocked until tedia_ini_btn_Click has initialised both devices.
            stopBtn.Enabled = false;
            startBtn.Enabled = false;
        }

        private void tedia_ini_btn_Click(object sender, System.EventArgs e)
        {
            // Both fields must be non-empty. Because of the &&, the temperature logger is
            // initialised only after the card succeeds, and a failure of either leaves the form
            // unchanged with no message.
            if (textBoxAlias.Text != "" && textBoxCom.Text != "")
            {
                if (VoltageAcquisition.init(textBoxAlias.Text) && TempAcquisition.init(textBoxCom.Text))
                {
                    textBoxAlias.ReadOnly = true;
                    textBoxTediaState.Text = "Inicializována";
                    pictureInit.Image = Resources.check_white;

                    textBoxCom.ReadOnly = true;
                    textBoxAlmemoState.Text = "Spuštěno";
                    pictureConnect.Image = Resources.check_white;

                    // Initialisation happens once: the button is disabled and both inputs become
                    // read-only.
                    tediaIniBtn.Enabled = false;
                    pictureInit.Focus();
                    startBtn.Enabled = true;
                    monitoringStart.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("Chyba: \n" + "Je třeba vyplnit Alias a COM port.");
            }
        }

        public void stop_btn_Click(object sender, System.EventArgs e)
        {
            // Only a Yes answer stops the run; No leaves eval and the files untouched.
            if (MessageBox.Show("Opravdu chcete měření ukončit?", "Konec měření", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                startBtn.Enabled = true;
                stopBtn.Enabled = false;
                running = false;
                monitoringStart.Enabled = true;
                modeBox.Enabled = true;
                // eval is aborted rather than waited for, and a logData thread that is still
                // running is aborted too.
                mainLoop.Abort();

                if (logDataThread.IsAlive)
                {
                    logDataThread.Abort();
                }

                VoltageAcquisition.stop();
                // Clearing initReady makes the next eval call VoltageAcquisition.init again before
                // start.
                VoltageAcquisition.initReady = false;
                string pic = Path.Combine(textBoxFilePath.Text, "Průběh teplot " + startTime.ToString("HH-mm-ss") + ".png");
                chartTemp.SaveImage(pic, ChartImageFormat.Png);
                pic = Path.Combine(textBoxFilePath.Text, "Průběh výkonu " + startTime.ToString("HH-mm-ss") + ".png");
                chartPower.SaveImage(pic, ChartImageFormat.Png);
                pic = Path.Combine(textBoxFilePath.Text, "Průběh spotřebované enegie " + startTime.ToString("HH-mm-ss") + ".png");
                chartPowerSum.SaveImage(pic, ChartImageFormat.Png);
                savePathBox.Enabled = true;
                textBoxFilePath.ReadOnly = false;
            }
        }

        private void startBtn_Click(object sender, EventArgs e)
        {

            try
            {
                // CreateDirectory builds every missing folder on the path and does nothing if the
                // folder exists; any failure aborts the start.
                Directory.CreateDirectory(textBoxFilePath.Text);

            }
            catch (Exception)
            {
                MessageBox.Show("Chyba: \n" + " Nepodařilo se vytvořit požadovavné složky.");
                return;
            }

            try
            {
                DateTime dt = DateTime.Now;
                // Both result files share one timestamp; for example, a start at 14:05:09 gives
                // "Hodnoty měření 14-05-09.txt" and ".csv". A second start in the same second and
                // folder deletes and replaces them.
                string path = Path.Combine(textBoxFilePath.Text, "Hodnoty měření " + dt.ToString("HH-mm-ss") + ".txt");
                string csv = Path.Combine(textBoxFilePath.Text, "Hodnoty měření " + dt.ToString("HH-mm-ss") + ".csv");
                txtFile = path;
                csvFile = csv;

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                using (StreamWriter sw = File.CreateText(path))
                {
                    // The text file begins with a date line; eval later appends the start marker,
                    // the column header and the first row.
                    sw.WriteLine(dt.ToString("dd.MM.yyyy HH:mm:ss") + " - Měření programu Pec 2.0 \n");
                    sw.Close();
                }

                if (File.Exists(csv))
                {
                    File.Delete(csv);
                }

                using (TextWriter outputFile = new StreamWriter(csv))
                {
                    using (CsvWriter csvFileWriter = new CsvWriter(outputFile, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        csvFileWriter.WriteField(dt.ToString("dd.MM.yyyy HH:mm:ss") + " - Mereni programu Pec 2.0");
                    }
                }

            }
            catch (Exception)
            {
                MessageBox.Show("Chyba: \n" + " Nepodařilo se vytvořit potřebné soubory.");
                return;
            }

            // Run state is set only after both files exist, so a failed start leaves the form
            // ready for another try.
            monitoring = false;
            running = true;
            startBtn.Enabled = false;
            stopBtn.Enabled = true;
            savePathBox.Enabled = false;
            textBoxFilePath.ReadOnly = true;
            monitoringStart.Enabled = false;
            monitoringStop.Enabled = false;

            // Takes the Name of the checked radio button; the constructor checks sampleTempRadio,
            // so one is checked at first.
            measurementType = modeBox.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked).Name;
            limitVal = (int)limitInput.Value;
            modeBox.Enabled = false;

            clearCharts();

            // eval runs as a background thread, so it does not keep the process alive after the
            // form closes.
            mainLoop = new Thread(eval);
            mainLoop.IsBackground = true;
            mainLoop.Start();

            // An unstarted thread is assigned here, so logDataThread is not null when the stop or
            // closing handlers read IsAlive (false for an unstarted thread) before eval's first
            // block replaces it.
            logDataThread = new Thread(() => { logData(0, 0, 0, 0); });
            logDataThread.IsBackground = true;

        }

        private void setPowerSumChartDataMethod(double value)
        {

            // Elapsed time since startTime is shown as HH:mm:ss by building a date from its hours,
            // minutes and seconds; TimeSpan.Hours drops whole days, so 25 h 3 min shows as
            // 01:03:00.
            var t = (DateTime.Now - startTime).Duration();
            DateTime dt = new DateTime(1970, 1, 1, t.Hours, t.Minutes, t.Seconds);
            chartPowerSum.Series["Spotřebovaná energie"].Points.AddXY(dt.ToString("HH:mm:ss"), value);
        }

        private void setPowerChartDataMethod(double value)
        {

            var t = (DateTime.Now - startTime).Duration();
            DateTime dt = new DateTime(1970, 1, 1, t.Hours, t.Minutes, t.Seconds);
            chartPower.Series["Výkon"].Points.AddXY(dt.ToString("HH:mm:ss"), value);

        }

        private void setTempChartDataMethod(double value, double value2)
        {

            var t = (DateTime.Now - startTime).Duration();
            DateTime dt = new DateTime(1970, 1, 1, t.Hours, t.Minutes, t.Seconds);
            // Both series get one point per call; with a single sensor, temp2 is -999 from
            // getTemp, or 0 when getTemp did not read.
            chartTemp.Series["Teplota 1"].Points.AddXY(dt.ToString("HH:mm:ss"), value);
            chartTemp.Series["Teplota 2"].Points.AddXY(dt.ToString("HH:mm:ss"), value2);
        }
        private void setMeasuredValuesMethod(double power, double powerSum, double voltage, double current)
        {

            var t = (DateTime.Now - startTime).Duration();
            DateTime dt = new DateTime(1970, 1, 1, t.Hours, t.Minutes, t.Seconds);
            // Fills the read-only boxes with at most three decimals; for example, 1234.56789 shows
            // as 1234.568.
            startTimeVal.Text = startTime.ToString("HH:mm:ss");
            ElapsedVal.Text = dt.ToString("HH:mm:ss");
            powerVal.Text = power.ToString("0.###");
            powerSumVal.Text = powerSum.ToString("0.###");
            voltageVal.Text = voltage.ToString("0.###");
            currentVal.Text = current.ToString("0.###");
        }

        /// <summary>
        /// Runs when logData reaches the stop limit. It restores the controls like stop_btn_Click
        /// and saves the same three PNG files, but logData has already stopped the acquisition.
        /// </summary>
        public void stopClickMethod()
        {
            startBtn.Enabled = true;
            stopBtn.Enabled = false;
            monitoringStart.Enabled = true;
            modeBox.Enabled = true;
            savePathBox.Enabled = true;
            textBoxFilePath.ReadOnly = false;
            string pic = Path.Combine(textBoxFilePath.Text, "Průběh teplot " + startTime.ToString("HH-mm-ss") + ".png");
            chartTemp.SaveImage(pic, ChartImageFormat.Png);
            pic = Path.Combine(textBoxFilePath.Text, "Průběh výkonu " + startTime.ToString("HH-mm-ss") + ".png");
            chartPower.SaveImage(pic, ChartImageFormat.Png);
            pic = Path.Combine(textBoxFilePath.Text, "Průběh spotřebované enegie " + startTime.ToString("HH-mm-ss") + ".png");
            chartPowerSum.SaveImage(pic, ChartImageFormat.Png);
            // The message depends only on the mode, not on which reading reached the limit.
            if (measurementType == "timeRadio")
            {
                MessageBox.Show("Uplynul požadovaný čas a měření bylo ukončeno.");
            }
            else
            {
                MessageBox.Show("Bylo dasaženo požadované teploty a měření bylo ukončeno.");
            }
        }

        /// <summary>
        /// Worker loop for a run or monitoring session; it reads samples until running is cleared.
        /// </summary>
        private void eval()
        {

            uiUpdateClass uiUpdate = new uiUpdateClass(this);
            double k = 53.3;//Konstanta napětí
            double m = 1.04; //Konstanta proudu
            // Time step per sample pair: 10000 pairs times dt gives total = 1.0, the length of one
            // block.
            double dt = 0.0001;
            double powerSum = 0, power = 0, powerPlaceholder = 0, sumOfSquaresCurrent = 0, sumOfSquaresVoltage = 0, voltage = 0, intCurrent = 0, intVoltage = 0, current = 0;
            int i = 0;
            Stopwatch timer = Stopwatch.StartNew();


            // A run or monitoring stop clears initReady, so the card is initialised again here
            // before the next start, with the alias read on the UI thread.
            if (!VoltageAcquisition.initReady)
            {
                VoltageAcquisition.init((string)Invoke(new Func<string>(() => textBoxAlias.Text)));
            }
            // startTime is taken after start, so elapsed times count from the start of
            // acquisition.
            VoltageAcquisition.start();
            startTime = DateTime.Now;

            double temp1 = 0, temp2 = 0;
            // The first temperature reading and zero power give the charts their first point at
            // 00:00:00.
            getTemp(ref temp1, ref temp2);
            uiUpdate.setTempChartData(temp1, temp2);

            uiUpdate.setPowerSumChartData(powerSum);
            uiUpdate.setPowerChartData(power);
            uiUpdate.setMeasuredValues(0, 0, 0, 0);
            // Only a measurement writes the opening text and CSV rows; monitoring only draws.
            if (!monitoring)
            {
                using (StreamWriter sw = new StreamWriter(txtFile, true))
                {
                    sw.WriteLine("======== Start měření ========\n");
                    sw.WriteLine("Čas; Uběhlý čas; Napětí; Proud; Výkon; Spotřebovaná energie; Teplota 1; Teplota 2;\n");
                    sw.WriteLine(startTime.ToString("dd.MM.yyyy HH:mm:ss") + "; " + "00:00:00" + "; " + voltage.ToString() + "; " + current.ToString() + "; " + power.ToString() + "; " + powerSum.ToString() + "; " + temp1.ToString() + "; " + temp2.ToString() + ";");
                    sw.Close();
                }
            }

            if (!monitoring)
            {
                var values = new List<csvDataSet>{
                             new csvDataSet { Cas = startTime.ToString("dd.MM.yyyy HH:mm:ss"), Ubehly_cas = "00:00:00", Vykon = power, Napeti = voltage, Proud = current, Spotrebovana_energie = powerSum, Teplota_1 = temp1, Teplota_2 = temp2},
                             };  

                // Opened without append, so this replaces the CSV content written by
                // startBtn_Click. The "sep=," line names the separator for spreadsheet programs,
                // and WriteRecords adds a header row from csvDataSet.
                using (TextWriter outputFile = new StreamWriter(csvFile))
                {
                    outputFile.WriteLine("sep=,");
                    using (CsvWriter csvFileWriter = new CsvWriter(outputFile, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        csvFileWriter.WriteRecords(values);
                    }

                }
            }

            // Each pass takes however many samples getData returns; a dataNumber of zero just
            // repeats the loop.
            while (running)
            {
                double[] data = new double[10000];
                uint dataNumber = 0;
                VoltageAcquisition.getData(ref data, ref dataNumber);
                // Samples are interleaved: even indexes hold voltage and odd indexes hold current,
                // each taken as an absolute value and scaled by k or m.
                for (int j = 0; j < dataNumber; j += 2)
                {
                    intVoltage = Math.Abs(data[j]);
                    intCurrent = Math.Abs(data[j + 1]);
                    // power sums u*i*dt, so after one block it equals the block's mean power in W;
                    // the sums of squares feed the RMS values.
                    power += intVoltage * k * intCurrent * m * dt;//Výkon automaticky v ampérech a voltech
                    sumOfSquaresVoltage += intVoltage * k * intVoltage * k * dt;
                    sumOfSquaresCurrent += intCurrent * m * intCurrent * m * dt;
                    i++;

                    // Runs once per 10000 pairs. For example, a block averaging 2000 W gives power
                    // 2000 and adds 2000/3600/1000 ≈ 0.000556 kWh to powerSum; voltage and current
                    // become RMS values over total = 1.0.
                    if (i % 10000 == 0)
                    {
                        double total = i * dt;
                        Console.WriteLine(total);
                        powerSum += power * 1 / 3600 / 1000;//Převod na kwh
                        powerPlaceholder = power;
                        voltage = Math.Sqrt(sumOfSquaresVoltage / total);
                        current = Math.Sqrt(sumOfSquaresCurrent / total);
                        // Logging runs on its own thread, so the serial temperature query and the
                        // file writes do not hold up sample reading.
                        logDataThread = new Thread(() => { logData(powerPlaceholder, powerSum, voltage, current); });
                        logDataThread.IsBackground = true;
                        logDataThread.Start();
                        Console.WriteLine(timer.ElapsedMilliseconds);
                        Console.WriteLine(i);
                        Console.WriteLine("---------");
                        // The per-block sums restart, while powerSum keeps growing for the whole
                        // run.
                        sumOfSquaresCurrent = 0;
                        sumOfSquaresVoltage = 0;
                        power = 0;
                        i = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Called once per block with that block's values; it timestamps the row itself, so dt here
        /// is wall-clock time, not the sample step.
        /// </summary>
        private void logData(double power, double powerSum, double voltage, double current)
        {
            uiUpdateClass uiUpdate = new uiUpdateClass(this);
            DateTime dt = DateTime.Now;
            var elapsed = (dt - startTime).Duration();
            DateTime elapsedDateTime = new DateTime(1970, 1, 1, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
            double temp1 = 0, temp2 = 0;
            getTemp(ref temp1, ref temp2);

            uiUpdate.setPowerSumChartData(powerSum);
            uiUpdate.setPowerChartData(power);
            uiUpdate.setTempChartData(temp1, temp2);

            // The E box shows the running total powerSum in Wh; the chart and the files keep kWh.
            uiUpdate.setMeasuredValues(power, powerSum * 1000, voltage, current);
            Console.WriteLine(power);
            Console.WriteLine(voltage);
            Console.WriteLine(current);
            Console.WriteLine("===========");
            // Logging threads of seconds that overlap write their rows one after another.
            if (!monitoring)
            {
                lock (logFileLock)
                using (StreamWriter sw = new StreamWriter(txtFile, true))
                {
                    sw.WriteLine(dt.ToString("dd.MM.yyyy HH:mm:ss") + "; " + elapsedDateTime.ToString("HH:mm:ss") + "; " + voltage.ToString() + "; " + current.ToString() + "; " + power.ToString() + "; " + powerSum.ToString() + "; " + temp1.ToString() + "; " + temp2.ToString() + ";");
                    sw.Close();
                }
            }

            if (!monitoring)
            {
                var values = new List<csvDataSet>{
                                     new csvDataSet { Cas = dt.ToString("dd.MM.yyyy HH:mm:ss"), Ubehly_cas = elapsedDateTime.ToString("HH:mm:ss"), Napeti = voltage, Proud = current, Vykon = power, Spotrebovana_energie = powerSum, Teplota_1 = temp1, Teplota_2 = temp2},
                                    };

                // HasHeaderRecord is off because eval already wrote the header, so only data rows
                // are appended.
                var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    HasHeaderRecord = false
                };
                lock (logFileLock)
                using (var stream = File.Open(csvFile, FileMode.Append))
                {
                    using (var streamWriter = new StreamWriter(stream))
                    {
                        using (var csvFileWriter = new CsvWriter(streamWriter, csvConfig))
                        {
                            csvFileWriter.WriteRecords(values);
                        }
                    }
                }
            }
            
            if(!monitoring) 
            {
                // Stop rules use sample temperature temp1, furnace temperature temp2 or whole
                // elapsed minutes, each truncated to int before comparing; with limit 500, 499.9
                // °C continues and 500.2 °C stops.
                switch(measurementType)
                {
                    case "sampleTempRadio":
                        if ((int)temp1 >= limitVal)
                        {
                            running = false;
                        }
                        break;
                    case "furnaceTempRadio":
                        if ((int)temp2 >= limitVal)
                        {
                            running = false;
                        }
                        break;
                    case "timeRadio":
                        // For example, limit 30 stops in the first block logged after 30 full
                        // minutes since startTime.
                        if ((int)dt.Subtract(startTime).TotalMinutes >= limitVal)
                        {
                            running = false;
                        }
                        break;
                }
                if (!running)
                {
                    // This thread stops eval, the card and its init state itself, then calls
                    // uiUpdate.stopClick.
                    mainLoop.Abort();
                    VoltageAcquisition.stop();
                    VoltageAcquisition.initReady = false;
                    uiUpdate.stopClick();
                }
            }

        }

        /// <summary>
        /// Queries the logger only while running; otherwise temp1 and temp2 keep the caller's
        /// zeros.
        /// </summary>
        private void getTemp(ref double temp1, ref double temp2)
        {
            if (running)
            {
                // Sends S1, waits 10 ms and then polls the port until a line longer than 10
                // characters arrives, skipping shorter lines.
                TempAcquisition.ComPort.WriteLine("S1");
                Thread.Sleep(10);
                string data;
                while (true)
                {
                    if (TempAcquisition.ComPort.BytesToRead > 0)
                    {
                        data = TempAcquisition.ComPort.ReadLine();

                        // Lines of 11 to 29 characters carry one reading at offset 13, which
                        // leaves temp2 at -999. Longer lines carry two readings at offsets 14 and
                        // 29. Each reading is 7 characters, parsed with TempAcquisition.provider.
                        if (data.Length < 30 && data.Length > 10)
                        {
                            temp1 = Convert.ToDouble(data.Substring(13, 7), TempAcquisition.provider);
                            temp2 = -999;
                            break;
                        }
                        else if (data.Length > 10)
                        {
                            temp1 = Convert.ToDouble(data.Substring(14, 7), TempAcquisition.provider);
                            temp2 = Convert.ToDouble(data.Substring(29, 7), TempAcquisition.provider);
                            break;
                        }
                    }
                }

            }

        }

        private void pecMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Worker threads are aborted only when a run or monitoring is active.
            if (running)
            {
                mainLoop.Abort();

                if (logDataThread.IsAlive)
                {
                    logDataThread.Abort();
                }

            }
            running = false;
            // The card is stopped only if it was initialised and acquiring; killConnection is
            // called in every case.
            if (VoltageAcquisition.initReady && VoltageAcquisition.accStarted)
            {
                VoltageAcquisition.stop();
            }
            VoltageAcquisition.killConnection();
        }

        private void selectPath_Click(object sender, EventArgs e)
        {
            // A new dialog opens at Documents each time; Cancel keeps the current path.
            var fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                textBoxFilePath.Text = fbd.SelectedPath;
            }
        }

        private void monitoringStart_Click(object sender, EventArgs e)
        {
            // Monitoring reuses eval and logData with files and stop limits switched off; the mode
            // box and save path stay editable.
            monitoring = true;
            running = true;

            startBtn.Enabled = false;
            stopBtn.Enabled = false;

            monitoringStart.Enabled = false;
            monitoringStop.Enabled = true;

            clearCharts();

            mainLoop = new Thread(eval);
            mainLoop.IsBackground = true;
            mainLoop.Start();

            logDataThread = new Thread(() => { logData(0, 0, 0, 0); });

            logDataThread.IsBackground = true;
        }

        /// <summary>
        /// Ends monitoring like stop_btn_Click, but without a prompt or chart images.
        /// </summary>
        private void monitoringStop_Click(object sender, EventArgs e)
        {
            startBtn.Enabled = true;
            stopBtn.Enabled = false;
            running = false;
            monitoringStart.Enabled = true;
            monitoringStop.Enabled = false;
            mainLoop.Abort();

            if (logDataThread.IsAlive)
            {
                logDataThread.Abort();
            }

            VoltageAcquisition.stop();
            VoltageAcquisition.initReady = false;
        }

        /// <summary>
        /// Empties all four series, so a new run or monitoring session starts its charts at
        /// 00:00:00.
        /// </summary>
        private void clearCharts()
        {
            chartTemp.Series["Teplota 1"].Points.Clear();
            chartTemp.Series["Teplota 2"].Points.Clear();
            chartPower.Series["Výkon"].Points.Clear();
            chartPowerSum.Series["Spotřebovaná energie"].Points.Clear();
        }
    }
}
