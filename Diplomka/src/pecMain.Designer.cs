namespace Diplomka
{
    partial class pecMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tediaIniBtn = new System.Windows.Forms.Button();
            this.chartPowerSum = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.stopBtn = new System.Windows.Forms.Button();
            this.chartTemp = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TediaBox = new System.Windows.Forms.GroupBox();
            this.pictureInit = new System.Windows.Forms.PictureBox();
            this.labelAlias = new System.Windows.Forms.Label();
            this.textBoxAlias = new System.Windows.Forms.TextBox();
            this.textBoxTediaState = new System.Windows.Forms.TextBox();
            this.labelTediaState = new System.Windows.Forms.Label();
            this.labelFreq = new System.Windows.Forms.Label();
            this.textBoxFreq = new System.Windows.Forms.TextBox();
            this.measureBox = new System.Windows.Forms.GroupBox();
            this.modeBox = new System.Windows.Forms.GroupBox();
            this.settingsLabel = new System.Windows.Forms.Label();
            this.timeRadio = new System.Windows.Forms.RadioButton();
            this.furnaceTempRadio = new System.Windows.Forms.RadioButton();
            this.sampleTempRadio = new System.Windows.Forms.RadioButton();
            this.limitInput = new System.Windows.Forms.NumericUpDown();
            this.startBtn = new System.Windows.Forms.Button();
            this.InitBox = new System.Windows.Forms.GroupBox();
            this.AlmemoBox = new System.Windows.Forms.GroupBox();
            this.textBoxCom = new System.Windows.Forms.TextBox();
            this.pictureConnect = new System.Windows.Forms.PictureBox();
            this.textBoxAlmemoState = new System.Windows.Forms.TextBox();
            this.labelAlmemoState = new System.Windows.Forms.Label();
            this.labelCom = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.savePathBox = new System.Windows.Forms.GroupBox();
            this.labelPathInfo = new System.Windows.Forms.Label();
            this.selectPath = new System.Windows.Forms.Button();
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.chartPower = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.measuredValsBox = new System.Windows.Forms.GroupBox();
            this.currentVal = new System.Windows.Forms.TextBox();
            this.voltageVal = new System.Windows.Forms.TextBox();
            this.currentLabel = new System.Windows.Forms.Label();
            this.voltageLabel = new System.Windows.Forms.Label();
            this.powerSumVal = new System.Windows.Forms.TextBox();
            this.powerVal = new System.Windows.Forms.TextBox();
            this.powerSumLabel = new System.Windows.Forms.Label();
            this.powerLabel = new System.Windows.Forms.Label();
            this.ElapsedVal = new System.Windows.Forms.TextBox();
            this.elapsedLabel = new System.Windows.Forms.Label();
            this.startTimeVal = new System.Windows.Forms.TextBox();
            this.timeStartLabel = new System.Windows.Forms.Label();
            this.monitoringBox = new System.Windows.Forms.GroupBox();
            this.monitoringStop = new System.Windows.Forms.Button();
            this.monitoringStart = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chartPowerSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTemp)).BeginInit();
            this.TediaBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInit)).BeginInit();
            this.measureBox.SuspendLayout();
            this.modeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitInput)).BeginInit();
            this.InitBox.SuspendLayout();
            this.AlmemoBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureConnect)).BeginInit();
            this.savePathBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartPower)).BeginInit();
            this.measuredValsBox.SuspendLayout();
            this.monitoringBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tediaIniBtn
            // 
            this.tediaIniBtn.Location = new System.Drawing.Point(96, 185);
            this.tediaIniBtn.Name = "tediaIniBtn";
            this.tediaIniBtn.Size = new System.Drawing.Size(129, 38);
            this.tediaIniBtn.TabIndex = 0;
            this.tediaIniBtn.Text = "Inicializovat připojení";
            this.tediaIniBtn.UseVisualStyleBackColor = true;
            this.tediaIniBtn.Click += new System.EventHandler(this.tedia_ini_btn_Click);
            // 
            // chartPowerSum
            // 
            chartArea1.AxisX.Title = "Čas";
            chartArea1.AxisY.Title = "E [kWh]";
            chartArea1.Name = "Spotřebovaná energie";
            this.chartPowerSum.ChartAreas.Add(chartArea1);
            this.chartPowerSum.Location = new System.Drawing.Point(12, 12);
            this.chartPowerSum.Name = "chartPowerSum";
            series1.ChartArea = "Spotřebovaná energie";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.IsVisibleInLegend = false;
            series1.Legend = "Legend1";
            series1.Name = "Spotřebovaná energie";
            this.chartPowerSum.Series.Add(series1);
            this.chartPowerSum.Size = new System.Drawing.Size(638, 324);
            this.chartPowerSum.TabIndex = 1;
            this.chartPowerSum.Text = "Příkon";
            // 
            // stopBtn
            // 
            this.stopBtn.Location = new System.Drawing.Point(165, 112);
            this.stopBtn.Name = "stopBtn";
            this.stopBtn.Size = new System.Drawing.Size(129, 38);
            this.stopBtn.TabIndex = 2;
            this.stopBtn.Text = "Stop měření";
            this.stopBtn.UseVisualStyleBackColor = true;
            this.stopBtn.Click += new System.EventHandler(this.stop_btn_Click);
            // 
            // chartTemp
            // 
            chartArea2.AxisX.Title = "Čas";
            chartArea2.AxisY.Title = "Teplota [°C]";
            chartArea2.Name = "Teplota";
            this.chartTemp.ChartAreas.Add(chartArea2);
            this.chartTemp.Location = new System.Drawing.Point(658, 346);
            this.chartTemp.Name = "chartTemp";
            series2.ChartArea = "Teplota";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.IsVisibleInLegend = false;
            series2.Name = "Teplota 1";
            series3.ChartArea = "Teplota";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series3.Name = "Teplota 2";
            this.chartTemp.Series.Add(series2);
            this.chartTemp.Series.Add(series3);
            this.chartTemp.Size = new System.Drawing.Size(638, 324);
            this.chartTemp.TabIndex = 3;
            this.chartTemp.Text = "Teplota";
            // 
            // TediaBox
            // 
            this.TediaBox.Controls.Add(this.pictureInit);
            this.TediaBox.Controls.Add(this.labelAlias);
            this.TediaBox.Controls.Add(this.textBoxAlias);
            this.TediaBox.Controls.Add(this.textBoxTediaState);
            this.TediaBox.Controls.Add(this.labelTediaState);
            this.TediaBox.Controls.Add(this.labelFreq);
            this.TediaBox.Controls.Add(this.textBoxFreq);
            this.TediaBox.Location = new System.Drawing.Point(14, 25);
            this.TediaBox.Name = "TediaBox";
            this.TediaBox.Size = new System.Drawing.Size(143, 154);
            this.TediaBox.TabIndex = 4;
            this.TediaBox.TabStop = false;
            this.TediaBox.Text = "Tedia UDAQ-1408E";
            // 
            // pictureInit
            // 
            this.pictureInit.Image = global::Diplomka.Properties.Resources.cross_white;
            this.pictureInit.Location = new System.Drawing.Point(104, 72);
            this.pictureInit.Name = "pictureInit";
            this.pictureInit.Size = new System.Drawing.Size(21, 20);
            this.pictureInit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureInit.TabIndex = 6;
            this.pictureInit.TabStop = false;
            // 
            // labelAlias
            // 
            this.labelAlias.AutoSize = true;
            this.labelAlias.Location = new System.Drawing.Point(12, 17);
            this.labelAlias.Name = "labelAlias";
            this.labelAlias.Size = new System.Drawing.Size(55, 13);
            this.labelAlias.TabIndex = 8;
            this.labelAlias.Text = "Alias karty";
            // 
            // textBoxAlias
            // 
            this.textBoxAlias.Location = new System.Drawing.Point(15, 33);
            this.textBoxAlias.Name = "textBoxAlias";
            this.textBoxAlias.Size = new System.Drawing.Size(110, 20);
            this.textBoxAlias.TabIndex = 7;
            this.textBoxAlias.Text = "UDAQ-1408E_0";
            // 
            // textBoxTediaState
            // 
            this.textBoxTediaState.Location = new System.Drawing.Point(14, 72);
            this.textBoxTediaState.Name = "textBoxTediaState";
            this.textBoxTediaState.ReadOnly = true;
            this.textBoxTediaState.Size = new System.Drawing.Size(82, 20);
            this.textBoxTediaState.TabIndex = 6;
            this.textBoxTediaState.Text = "Nepřipojena";
            // 
            // labelTediaState
            // 
            this.labelTediaState.AutoSize = true;
            this.labelTediaState.Location = new System.Drawing.Point(12, 56);
            this.labelTediaState.Name = "labelTediaState";
            this.labelTediaState.Size = new System.Drawing.Size(55, 13);
            this.labelTediaState.TabIndex = 5;
            this.labelTediaState.Text = "Stav karty";
            // 
            // labelFreq
            // 
            this.labelFreq.AutoSize = true;
            this.labelFreq.Location = new System.Drawing.Point(12, 95);
            this.labelFreq.Name = "labelFreq";
            this.labelFreq.Size = new System.Drawing.Size(113, 13);
            this.labelFreq.TabIndex = 4;
            this.labelFreq.Text = "Vzorkovací frekvence";
            // 
            // textBoxFreq
            // 
            this.textBoxFreq.Location = new System.Drawing.Point(14, 111);
            this.textBoxFreq.Name = "textBoxFreq";
            this.textBoxFreq.ReadOnly = true;
            this.textBoxFreq.Size = new System.Drawing.Size(110, 20);
            this.textBoxFreq.TabIndex = 3;
            this.textBoxFreq.Text = "10 000 Hz";
            // 
            // measureBox
            // 
            this.measureBox.Controls.Add(this.modeBox);
            this.measureBox.Controls.Add(this.startBtn);
            this.measureBox.Controls.Add(this.stopBtn);
            this.measureBox.Location = new System.Drawing.Point(982, 12);
            this.measureBox.Name = "measureBox";
            this.measureBox.Size = new System.Drawing.Size(314, 161);
            this.measureBox.TabIndex = 5;
            this.measureBox.TabStop = false;
            this.measureBox.Text = "Měření";
            // 
            // modeBox
            // 
            this.modeBox.Controls.Add(this.settingsLabel);
            this.modeBox.Controls.Add(this.timeRadio);
            this.modeBox.Controls.Add(this.furnaceTempRadio);
            this.modeBox.Controls.Add(this.sampleTempRadio);
            this.modeBox.Controls.Add(this.limitInput);
            this.modeBox.Location = new System.Drawing.Point(7, 19);
            this.modeBox.Name = "modeBox";
            this.modeBox.Size = new System.Drawing.Size(129, 131);
            this.modeBox.TabIndex = 4;
            this.modeBox.TabStop = false;
            this.modeBox.Text = "Řežim";
            // 
            // settingsLabel
            // 
            this.settingsLabel.AutoSize = true;
            this.settingsLabel.Location = new System.Drawing.Point(7, 87);
            this.settingsLabel.Name = "settingsLabel";
            this.settingsLabel.Size = new System.Drawing.Size(85, 13);
            this.settingsLabel.TabIndex = 5;
            this.settingsLabel.Text = "Teplota / Minuty";
            // 
            // timeRadio
            // 
            this.timeRadio.AutoSize = true;
            this.timeRadio.Location = new System.Drawing.Point(7, 63);
            this.timeRadio.Name = "timeRadio";
            this.timeRadio.Size = new System.Drawing.Size(60, 17);
            this.timeRadio.TabIndex = 4;
            this.timeRadio.TabStop = true;
            this.timeRadio.Text = "Časový";
            this.timeRadio.UseVisualStyleBackColor = true;
            // 
            // furnaceTempRadio
            // 
            this.furnaceTempRadio.AutoSize = true;
            this.furnaceTempRadio.Location = new System.Drawing.Point(7, 40);
            this.furnaceTempRadio.Name = "furnaceTempRadio";
            this.furnaceTempRadio.Size = new System.Drawing.Size(88, 17);
            this.furnaceTempRadio.TabIndex = 2;
            this.furnaceTempRadio.TabStop = true;
            this.furnaceTempRadio.Text = "Teplota pece";
            this.furnaceTempRadio.UseVisualStyleBackColor = true;
            // 
            // sampleTempRadio
            // 
            this.sampleTempRadio.AutoSize = true;
            this.sampleTempRadio.Location = new System.Drawing.Point(7, 17);
            this.sampleTempRadio.Name = "sampleTempRadio";
            this.sampleTempRadio.Size = new System.Drawing.Size(97, 17);
            this.sampleTempRadio.TabIndex = 1;
            this.sampleTempRadio.TabStop = true;
            this.sampleTempRadio.Text = "Teplota vsázky";
            this.sampleTempRadio.UseVisualStyleBackColor = true;
            // 
            // limitInput
            // 
            this.limitInput.Location = new System.Drawing.Point(7, 104);
            this.limitInput.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.limitInput.Name = "limitInput";
            this.limitInput.Size = new System.Drawing.Size(116, 20);
            this.limitInput.TabIndex = 0;
            this.limitInput.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // startBtn
            // 
            this.startBtn.Location = new System.Drawing.Point(165, 25);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(129, 38);
            this.startBtn.TabIndex = 3;
            this.startBtn.Text = "Start měření";
            this.startBtn.UseVisualStyleBackColor = true;
            this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
            // 
            // InitBox
            // 
            this.InitBox.Controls.Add(this.AlmemoBox);
            this.InitBox.Controls.Add(this.TediaBox);
            this.InitBox.Controls.Add(this.tediaIniBtn);
            this.InitBox.Location = new System.Drawing.Point(656, 12);
            this.InitBox.Name = "InitBox";
            this.InitBox.Size = new System.Drawing.Size(320, 231);
            this.InitBox.TabIndex = 6;
            this.InitBox.TabStop = false;
            this.InitBox.Text = "Inicializace";
            // 
            // AlmemoBox
            // 
            this.AlmemoBox.Controls.Add(this.textBoxCom);
            this.AlmemoBox.Controls.Add(this.pictureConnect);
            this.AlmemoBox.Controls.Add(this.textBoxAlmemoState);
            this.AlmemoBox.Controls.Add(this.labelAlmemoState);
            this.AlmemoBox.Controls.Add(this.labelCom);
            this.AlmemoBox.Location = new System.Drawing.Point(163, 25);
            this.AlmemoBox.Name = "AlmemoBox";
            this.AlmemoBox.Size = new System.Drawing.Size(146, 154);
            this.AlmemoBox.TabIndex = 5;
            this.AlmemoBox.TabStop = false;
            this.AlmemoBox.Text = "ALMEMO 2390-3";
            // 
            // textBoxCom
            // 
            this.textBoxCom.Location = new System.Drawing.Point(6, 32);
            this.textBoxCom.Name = "textBoxCom";
            this.textBoxCom.Size = new System.Drawing.Size(110, 20);
            this.textBoxCom.TabIndex = 12;
            this.textBoxCom.Text = "COM3";
            // 
            // pictureConnect
            // 
            this.pictureConnect.Image = global::Diplomka.Properties.Resources.cross_white;
            this.pictureConnect.Location = new System.Drawing.Point(95, 71);
            this.pictureConnect.Name = "pictureConnect";
            this.pictureConnect.Size = new System.Drawing.Size(21, 20);
            this.pictureConnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureConnect.TabIndex = 11;
            this.pictureConnect.TabStop = false;
            // 
            // textBoxAlmemoState
            // 
            this.textBoxAlmemoState.Location = new System.Drawing.Point(6, 71);
            this.textBoxAlmemoState.Name = "textBoxAlmemoState";
            this.textBoxAlmemoState.ReadOnly = true;
            this.textBoxAlmemoState.Size = new System.Drawing.Size(82, 20);
            this.textBoxAlmemoState.TabIndex = 9;
            this.textBoxAlmemoState.Text = "Neaktivní";
            // 
            // labelAlmemoState
            // 
            this.labelAlmemoState.AutoSize = true;
            this.labelAlmemoState.Location = new System.Drawing.Point(6, 55);
            this.labelAlmemoState.Name = "labelAlmemoState";
            this.labelAlmemoState.Size = new System.Drawing.Size(74, 13);
            this.labelAlmemoState.TabIndex = 10;
            this.labelAlmemoState.Text = "Stav připojení";
            // 
            // labelCom
            // 
            this.labelCom.AutoSize = true;
            this.labelCom.Location = new System.Drawing.Point(6, 16);
            this.labelCom.Name = "labelCom";
            this.labelCom.Size = new System.Drawing.Size(52, 13);
            this.labelCom.TabIndex = 9;
            this.labelCom.Text = "COM port";
            // 
            // savePathBox
            // 
            this.savePathBox.Controls.Add(this.labelPathInfo);
            this.savePathBox.Controls.Add(this.selectPath);
            this.savePathBox.Controls.Add(this.textBoxFilePath);
            this.savePathBox.Location = new System.Drawing.Point(658, 250);
            this.savePathBox.Name = "savePathBox";
            this.savePathBox.Size = new System.Drawing.Size(320, 86);
            this.savePathBox.TabIndex = 7;
            this.savePathBox.TabStop = false;
            this.savePathBox.Text = "Cesta pro uložení výsledků";
            // 
            // labelPathInfo
            // 
            this.labelPathInfo.AutoSize = true;
            this.labelPathInfo.Location = new System.Drawing.Point(8, 55);
            this.labelPathInfo.Name = "labelPathInfo";
            this.labelPathInfo.Size = new System.Drawing.Size(217, 13);
            this.labelPathInfo.TabIndex = 2;
            this.labelPathInfo.Text = "Cestu je třeba zvolit před zahájením měření.";
            // 
            // selectPath
            // 
            this.selectPath.Location = new System.Drawing.Point(231, 50);
            this.selectPath.Name = "selectPath";
            this.selectPath.Size = new System.Drawing.Size(83, 23);
            this.selectPath.TabIndex = 1;
            this.selectPath.Text = "Vybrat složku";
            this.selectPath.UseVisualStyleBackColor = true;
            this.selectPath.Click += new System.EventHandler(this.selectPath_Click);
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.Location = new System.Drawing.Point(6, 24);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.Size = new System.Drawing.Size(308, 20);
            this.textBoxFilePath.TabIndex = 0;
            // 
            // chartPower
            // 
            chartArea3.AxisX.Title = "Čas";
            chartArea3.AxisY.Title = "P [W]";
            chartArea3.Name = "ChartArea1";
            this.chartPower.ChartAreas.Add(chartArea3);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chartPower.Legends.Add(legend1);
            this.chartPower.Location = new System.Drawing.Point(12, 346);
            this.chartPower.Name = "chartPower";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series4.Legend = "Legend1";
            series4.Name = "Výkon";
            this.chartPower.Series.Add(series4);
            this.chartPower.Size = new System.Drawing.Size(638, 324);
            this.chartPower.TabIndex = 8;
            this.chartPower.Text = "chart1";
            // 
            // measuredValsBox
            // 
            this.measuredValsBox.Controls.Add(this.currentVal);
            this.measuredValsBox.Controls.Add(this.voltageVal);
            this.measuredValsBox.Controls.Add(this.currentLabel);
            this.measuredValsBox.Controls.Add(this.voltageLabel);
            this.measuredValsBox.Controls.Add(this.powerSumVal);
            this.measuredValsBox.Controls.Add(this.powerVal);
            this.measuredValsBox.Controls.Add(this.powerSumLabel);
            this.measuredValsBox.Controls.Add(this.powerLabel);
            this.measuredValsBox.Controls.Add(this.ElapsedVal);
            this.measuredValsBox.Controls.Add(this.elapsedLabel);
            this.measuredValsBox.Controls.Add(this.startTimeVal);
            this.measuredValsBox.Controls.Add(this.timeStartLabel);
            this.measuredValsBox.Location = new System.Drawing.Point(983, 250);
            this.measuredValsBox.Name = "measuredValsBox";
            this.measuredValsBox.Size = new System.Drawing.Size(313, 86);
            this.measuredValsBox.TabIndex = 9;
            this.measuredValsBox.TabStop = false;
            this.measuredValsBox.Text = "Měřené okamžité hodnoty";
            // 
            // currentVal
            // 
            this.currentVal.Enabled = false;
            this.currentVal.Location = new System.Drawing.Point(251, 50);
            this.currentVal.Name = "currentVal";
            this.currentVal.Size = new System.Drawing.Size(56, 20);
            this.currentVal.TabIndex = 12;
            // 
            // voltageVal
            // 
            this.voltageVal.Enabled = false;
            this.voltageVal.Location = new System.Drawing.Point(251, 24);
            this.voltageVal.Name = "voltageVal";
            this.voltageVal.Size = new System.Drawing.Size(56, 20);
            this.voltageVal.TabIndex = 11;
            // 
            // currentLabel
            // 
            this.currentLabel.AutoSize = true;
            this.currentLabel.Location = new System.Drawing.Point(210, 53);
            this.currentLabel.Name = "currentLabel";
            this.currentLabel.Size = new System.Drawing.Size(37, 13);
            this.currentLabel.TabIndex = 10;
            this.currentLabel.Text = "I\u2009ₑ\u2009f [A]";
            // 
            // voltageLabel
            // 
            this.voltageLabel.AutoSize = true;
            this.voltageLabel.Location = new System.Drawing.Point(210, 27);
            this.voltageLabel.Name = "voltageLabel";
            this.voltageLabel.Size = new System.Drawing.Size(42, 13);
            this.voltageLabel.TabIndex = 9;
            this.voltageLabel.Text = "U\u2009ₑ\u2009f [V]";
            // 
            // powerSumVal
            // 
            this.powerSumVal.Enabled = false;
            this.powerSumVal.Location = new System.Drawing.Point(148, 50);
            this.powerSumVal.Name = "powerSumVal";
            this.powerSumVal.Size = new System.Drawing.Size(56, 20);
            this.powerSumVal.TabIndex = 8;
            // 
            // powerVal
            // 
            this.powerVal.Enabled = false;
            this.powerVal.Location = new System.Drawing.Point(148, 24);
            this.powerVal.Name = "powerVal";
            this.powerVal.Size = new System.Drawing.Size(56, 20);
            this.powerVal.TabIndex = 7;
            // 
            // powerSumLabel
            // 
            this.powerSumLabel.AutoSize = true;
            this.powerSumLabel.Location = new System.Drawing.Point(107, 53);
            this.powerSumLabel.Name = "powerSumLabel";
            this.powerSumLabel.Size = new System.Drawing.Size(40, 13);
            this.powerSumLabel.TabIndex = 6;
            this.powerSumLabel.Text = "E [Wh]";
            // 
            // powerLabel
            // 
            this.powerLabel.AutoSize = true;
            this.powerLabel.Location = new System.Drawing.Point(107, 27);
            this.powerLabel.Name = "powerLabel";
            this.powerLabel.Size = new System.Drawing.Size(34, 13);
            this.powerLabel.TabIndex = 4;
            this.powerLabel.Text = "P [W]";
            // 
            // ElapsedVal
            // 
            this.ElapsedVal.Enabled = false;
            this.ElapsedVal.Location = new System.Drawing.Point(45, 50);
            this.ElapsedVal.Name = "ElapsedVal";
            this.ElapsedVal.Size = new System.Drawing.Size(56, 20);
            this.ElapsedVal.TabIndex = 3;
            // 
            // elapsedLabel
            // 
            this.elapsedLabel.AutoSize = true;
            this.elapsedLabel.Location = new System.Drawing.Point(6, 53);
            this.elapsedLabel.Name = "elapsedLabel";
            this.elapsedLabel.Size = new System.Drawing.Size(41, 13);
            this.elapsedLabel.TabIndex = 2;
            this.elapsedLabel.Text = "Uběhlo";
            // 
            // startTimeVal
            // 
            this.startTimeVal.Enabled = false;
            this.startTimeVal.Location = new System.Drawing.Point(45, 24);
            this.startTimeVal.Name = "startTimeVal";
            this.startTimeVal.Size = new System.Drawing.Size(56, 20);
            this.startTimeVal.TabIndex = 1;
            // 
            // timeStartLabel
            // 
            this.timeStartLabel.AutoSize = true;
            this.timeStartLabel.Location = new System.Drawing.Point(6, 27);
            this.timeStartLabel.Name = "timeStartLabel";
            this.timeStartLabel.Size = new System.Drawing.Size(29, 13);
            this.timeStartLabel.TabIndex = 0;
            this.timeStartLabel.Text = "Start";
            // 
            // monitoringBox
            // 
            this.monitoringBox.Controls.Add(this.monitoringStop);
            this.monitoringBox.Controls.Add(this.monitoringStart);
            this.monitoringBox.Location = new System.Drawing.Point(982, 178);
            this.monitoringBox.Name = "monitoringBox";
            this.monitoringBox.Size = new System.Drawing.Size(313, 65);
            this.monitoringBox.TabIndex = 10;
            this.monitoringBox.TabStop = false;
            this.monitoringBox.Text = "Monitoring";
            // 
            // monitoringStop
            // 
            this.monitoringStop.Enabled = false;
            this.monitoringStop.Location = new System.Drawing.Point(165, 19);
            this.monitoringStop.Name = "monitoringStop";
            this.monitoringStop.Size = new System.Drawing.Size(129, 38);
            this.monitoringStop.TabIndex = 1;
            this.monitoringStop.Text = "Stop monitoring";
            this.monitoringStop.UseVisualStyleBackColor = true;
            this.monitoringStop.Click += new System.EventHandler(this.monitoringStop_Click);
            // 
            // monitoringStart
            // 
            this.monitoringStart.Enabled = false;
            this.monitoringStart.Location = new System.Drawing.Point(17, 19);
            this.monitoringStart.Name = "monitoringStart";
            this.monitoringStart.Size = new System.Drawing.Size(129, 38);
            this.monitoringStart.TabIndex = 0;
            this.monitoringStart.Text = "Start monitoring";
            this.monitoringStart.UseVisualStyleBackColor = true;
            this.monitoringStart.Click += new System.EventHandler(this.monitoringStart_Click);
            // 
            // pecMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1308, 681);
            this.Controls.Add(this.monitoringBox);
            this.Controls.Add(this.measuredValsBox);
            this.Controls.Add(this.chartPower);
            this.Controls.Add(this.savePathBox);
            this.Controls.Add(this.InitBox);
            this.Controls.Add(this.measureBox);
            this.Controls.Add(this.chartTemp);
            this.Controls.Add(this.chartPowerSum);
            this.Name = "pecMain";
            this.Text = "PEC 2.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pecMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.chartPowerSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTemp)).EndInit();
            this.TediaBox.ResumeLayout(false);
            this.TediaBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInit)).EndInit();
            this.measureBox.ResumeLayout(false);
            this.modeBox.ResumeLayout(false);
            this.modeBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitInput)).EndInit();
            this.InitBox.ResumeLayout(false);
            this.AlmemoBox.ResumeLayout(false);
            this.AlmemoBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureConnect)).EndInit();
            this.savePathBox.ResumeLayout(false);
            this.savePathBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartPower)).EndInit();
            this.measuredValsBox.ResumeLayout(false);
            this.measuredValsBox.PerformLayout();
            this.monitoringBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button tediaIniBtn;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPowerSum;
        private System.Windows.Forms.Button stopBtn;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTemp;
        private System.Windows.Forms.GroupBox TediaBox;
        private System.Windows.Forms.Label labelFreq;
        private System.Windows.Forms.TextBox textBoxFreq;
        private System.Windows.Forms.TextBox textBoxTediaState;
        private System.Windows.Forms.Label labelTediaState;
        private System.Windows.Forms.Label labelAlias;
        private System.Windows.Forms.TextBox textBoxAlias;
        private System.Windows.Forms.PictureBox pictureInit;
        private System.Windows.Forms.GroupBox measureBox;
        private System.Windows.Forms.Button startBtn;
        private System.Windows.Forms.GroupBox InitBox;
        private System.Windows.Forms.GroupBox AlmemoBox;
        private System.Windows.Forms.Label labelCom;
        private System.Windows.Forms.TextBox textBoxCom;
        private System.Windows.Forms.PictureBox pictureConnect;
        private System.Windows.Forms.TextBox textBoxAlmemoState;
        private System.Windows.Forms.Label labelAlmemoState;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox savePathBox;
        private System.Windows.Forms.Button selectPath;
        private System.Windows.Forms.TextBox textBoxFilePath;
        private System.Windows.Forms.Label labelPathInfo;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPower;
        private System.Windows.Forms.GroupBox modeBox;
        private System.Windows.Forms.RadioButton timeRadio;
        private System.Windows.Forms.RadioButton furnaceTempRadio;
        private System.Windows.Forms.RadioButton sampleTempRadio;
        private System.Windows.Forms.NumericUpDown limitInput;
        private System.Windows.Forms.GroupBox measuredValsBox;
        private System.Windows.Forms.Label settingsLabel;
        private System.Windows.Forms.GroupBox monitoringBox;
        private System.Windows.Forms.TextBox currentVal;
        private System.Windows.Forms.TextBox voltageVal;
        private System.Windows.Forms.Label currentLabel;
        private System.Windows.Forms.Label voltageLabel;
        private System.Windows.Forms.TextBox powerSumVal;
        private System.Windows.Forms.TextBox powerVal;
        private System.Windows.Forms.Label powerSumLabel;
        private System.Windows.Forms.Label powerLabel;
        private System.Windows.Forms.TextBox ElapsedVal;
        private System.Windows.Forms.Label elapsedLabel;
        private System.Windows.Forms.TextBox startTimeVal;
        private System.Windows.Forms.Label timeStartLabel;
        private System.Windows.Forms.Button monitoringStop;
        private System.Windows.Forms.Button monitoringStart;
    }
}
