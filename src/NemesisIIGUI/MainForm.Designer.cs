namespace NemesisIIGUI
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.chkClear = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtNVRegValue = new System.Windows.Forms.TextBox();
            this.btnWriteNVRegs = new System.Windows.Forms.Button();
            this.btnReadNVRegs = new System.Windows.Forms.Button();
            this.txtNVRegCount = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbNVReg = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblVolts = new System.Windows.Forms.Label();
            this.txtHoldingRegVolts = new System.Windows.Forms.TextBox();
            this.txtHoldingRegValue = new System.Windows.Forms.TextBox();
            this.btnWriteHoldingRegs = new System.Windows.Forms.Button();
            this.btnReadHoldingRegs = new System.Windows.Forms.Button();
            this.txtHoldingRegCount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbHoldingRegs = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnReadInputRegs = new System.Windows.Forms.Button();
            this.txtInputRegCount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbInputRegs = new System.Windows.Forms.ComboBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSetVariableValue = new System.Windows.Forms.Label();
            this.lblSetVariableDegrees = new System.Windows.Forms.Label();
            this.lblProcessDegrees = new System.Windows.Forms.Label();
            this.lblProcessVariable = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblChillerStatus = new System.Windows.Forms.Label();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblPressure = new System.Windows.Forms.Label();
            this.lblPressureUnits = new System.Windows.Forms.Label();
            this.listFaults = new System.Windows.Forms.ListBox();
            this.listAlarms = new System.Windows.Forms.ListBox();
            this.txtLog = new System.Windows.Forms.RichTextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpParameters = new System.Windows.Forms.GroupBox();
            this.lblControlOut = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblDerivativeTime = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblIntegralTime = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblProportionalBand = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblAlarmTempLowVal = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblAlarmTempHighVal = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.lblAlarmTempLowUnits = new System.Windows.Forms.Label();
            this.lblAlarmTempHighUnits = new System.Windows.Forms.Label();
            this.lblFactoryCode = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.btnReadAllParams = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.lblInputRangeLowUnits = new System.Windows.Forms.Label();
            this.lblFactSettingInputRangeLow = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.lblFactSettingCycleTime = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.lblInputRangeHighUnits = new System.Windows.Forms.Label();
            this.lblFactSettingInputRangeHigh = new System.Windows.Forms.Label();
            this.grpFactoryParams = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.cmbSetpointMode = new System.Windows.Forms.ComboBox();
            this.cmbFactSettingLOC = new System.Windows.Forms.ComboBox();
            this.cmbFactSettingPN1 = new System.Windows.Forms.ComboBox();
            this.btnReadRealTimeSection = new System.Windows.Forms.Button();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.timer1s = new System.Windows.Forms.Timer(this.components);
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radConnTCP = new System.Windows.Forms.RadioButton();
            this.radConnSerial = new System.Windows.Forms.RadioButton();
            this.upgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label9 = new System.Windows.Forms.Label();
            this.btnFactCalibration = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.lblAntiResetWindup = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbFactSettingsPressureSensor = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbFactSettingsPIDDebugOutput = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.lblPCBTempDegrees = new System.Windows.Forms.Label();
            this.lblPCBTemp = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblFactSettingRunTimeHours1 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbFactSettingsPVDecimals = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cmbFactSettingsSVDecimals = new System.Windows.Forms.ComboBox();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.lblFactSettingRunTimeHours2 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.btnSaveErrorLog = new System.Windows.Forms.Button();
            this.btnClearErrorLog = new System.Windows.Forms.Button();
            this.lblDILowerUnits = new System.Windows.Forms.Label();
            this.lblDILower = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblDIUpperUnits = new System.Windows.Forms.Label();
            this.lblDIUpper = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.cmbStartStopMode = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnFactSaveToFile = new System.Windows.Forms.Button();
            this.btnFactLoadFromFile = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTipSaveToFile = new System.Windows.Forms.ToolTip(this.components);
            this.cmbAutoRestart = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblAutoRestartDelay = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblHeaterResetUnits = new System.Windows.Forms.Label();
            this.lblFactSettingHeaterReset = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.lblHeaterTempLowUnits = new System.Windows.Forms.Label();
            this.lblFactSettingHeaterTempLow = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lblHeaterTempHighUnits = new System.Windows.Forms.Label();
            this.lblFactSettingHeaterTempHigh = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lblHeaterDeltaUnits = new System.Windows.Forms.Label();
            this.lblFactSettingHeaterDelta = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.lblFactSettingHeaterDuty = new System.Windows.Forms.Label();
            this.cmbFactSettingsHeaterEnable = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.lblHeaterTjTempDegrees = new System.Windows.Forms.Label();
            this.lblHeaterTjTemp = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbFactSettingsFlowAlarm = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cmbFactSettingsTempAlarm = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbFactSettingsLevelAlarm = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.groupBox7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.grpParameters.SuspendLayout();
            this.grpFactoryParams.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 35);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Set Point";
            // 
            // lblSetVariableValue
            // 
            this.lblSetVariableValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSetVariableValue.Location = new System.Drawing.Point(95, 32);
            this.lblSetVariableValue.Name = "lblSetVariableValue";
            this.lblSetVariableValue.Size = new System.Drawing.Size(75, 20);
            this.lblSetVariableValue.TabIndex = 1;
            this.lblSetVariableValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSetVariableValue.Click += new System.EventHandler(this.lblSetVariableValue_Click);
            // 
            // lblSetVariableDegrees
            // 
            this.lblSetVariableDegrees.AutoSize = true;
            this.lblSetVariableDegrees.Location = new System.Drawing.Point(175, 35);
            this.lblSetVariableDegrees.Name = "lblSetVariableDegrees";
            this.lblSetVariableDegrees.TabIndex = 2;
            this.lblSetVariableDegrees.Text = "°F";
            this.lblSetVariableDegrees.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 61);
            this.label6.Name = "label6";
            this.label6.TabIndex = 3;
            this.label6.Text = "Process Value";
            // 
            // lblProcessVariable
            // 
            this.lblProcessVariable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProcessVariable.Location = new System.Drawing.Point(95, 58);
            this.lblProcessVariable.Name = "lblProcessVariable";
            this.lblProcessVariable.Size = new System.Drawing.Size(75, 20);
            this.lblProcessVariable.TabIndex = 4;
            this.lblProcessVariable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProcessDegrees
            // 
            this.lblProcessDegrees.AutoSize = true;
            this.lblProcessDegrees.Location = new System.Drawing.Point(175, 61);
            this.lblProcessDegrees.Name = "lblProcessDegrees";
            this.lblProcessDegrees.TabIndex = 5;
            this.lblProcessDegrees.Text = "°F";
            this.lblProcessDegrees.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 87);
            this.label10.Name = "label10";
            this.label10.TabIndex = 6;
            this.label10.Text = "Pressure";
            // 
            // lblPressure
            // 
            this.lblPressure.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPressure.Location = new System.Drawing.Point(95, 84);
            this.lblPressure.Name = "lblPressure";
            this.lblPressure.Size = new System.Drawing.Size(75, 20);
            this.lblPressure.TabIndex = 7;
            this.lblPressure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPressure.Click += new System.EventHandler(this.lblPressure_Click);
            // 
            // lblPressureUnits
            // 
            this.lblPressureUnits.AutoSize = true;
            this.lblPressureUnits.Location = new System.Drawing.Point(175, 87);
            this.lblPressureUnits.Name = "lblPressureUnits";
            this.lblPressureUnits.TabIndex = 8;
            this.lblPressureUnits.Text = "PSIG";
            this.lblPressureUnits.Click += new System.EventHandler(this.lblPressureUnits_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 113);
            this.label8.Name = "label8";
            this.label8.TabIndex = 9;
            this.label8.Text = "Chiller Status";
            // 
            // lblChillerStatus
            // 
            this.lblChillerStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblChillerStatus.Location = new System.Drawing.Point(95, 110);
            this.lblChillerStatus.Name = "lblChillerStatus";
            this.lblChillerStatus.Size = new System.Drawing.Size(160, 20);
            this.lblChillerStatus.TabIndex = 10;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 139);
            this.label20.Name = "label20";
            this.label20.TabIndex = 11;
            this.label20.Text = "Control Output";
            // 
            // lblControlOut
            // 
            this.lblControlOut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblControlOut.Location = new System.Drawing.Point(95, 136);
            this.lblControlOut.Name = "lblControlOut";
            this.lblControlOut.Size = new System.Drawing.Size(75, 20);
            this.lblControlOut.TabIndex = 12;
            this.lblControlOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblControlOut.Click += new System.EventHandler(this.lblControlOut_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(175, 139);
            this.label32.Name = "label32";
            this.label32.TabIndex = 13;
            this.label32.Text = "%";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 164);
            this.label9.Name = "label9";
            this.label9.TabIndex = 14;
            this.label9.Text = "Faults";
            // 
            // listFaults
            // 
            this.listFaults.FormattingEnabled = true;
            this.listFaults.Location = new System.Drawing.Point(6, 180);
            this.listFaults.Name = "listFaults";
            this.listFaults.Size = new System.Drawing.Size(250, 95);
            this.listFaults.TabIndex = 15;
            // 
            // lblAlarm
            // 
            this.lblAlarm.AutoSize = true;
            this.lblAlarm.Location = new System.Drawing.Point(6, 280);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.TabIndex = 16;
            this.lblAlarm.Text = "Alarms";
            // 
            // listAlarms
            // 
            this.listAlarms.FormattingEnabled = true;
            this.listAlarms.Location = new System.Drawing.Point(6, 296);
            this.listAlarms.Name = "listAlarms";
            this.listAlarms.Size = new System.Drawing.Size(250, 69);
            this.listAlarms.TabIndex = 17;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(6, 372);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(55, 28);
            this.btnStart.TabIndex = 18;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(65, 372);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(55, 28);
            this.btnStop.TabIndex = 19;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnReadRealTimeSection
            // 
            this.btnReadRealTimeSection.Location = new System.Drawing.Point(124, 372);
            this.btnReadRealTimeSection.Name = "btnReadRealTimeSection";
            this.btnReadRealTimeSection.Size = new System.Drawing.Size(55, 28);
            this.btnReadRealTimeSection.TabIndex = 20;
            this.btnReadRealTimeSection.Text = "Read";
            this.btnReadRealTimeSection.UseVisualStyleBackColor = true;
            this.btnReadRealTimeSection.Click += new System.EventHandler(this.btnReadRealTimeSection_Click);
            // 
            // chkAutoUpdate
            // 
            this.chkAutoUpdate.AutoSize = true;
            this.chkAutoUpdate.Location = new System.Drawing.Point(184, 378);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.TabIndex = 21;
            this.chkAutoUpdate.Text = "Auto Refresh";
            this.chkAutoUpdate.UseVisualStyleBackColor = true;
            this.chkAutoUpdate.CheckedChanged += new System.EventHandler(this.chkAutoUpdate_CheckedChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.Location = new System.Drawing.Point(6, 406);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(250, 20);
            this.lblStatus.TabIndex = 22;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radConnTCP);
            this.groupBox7.Controls.Add(this.radConnSerial);
            this.groupBox7.Location = new System.Drawing.Point(6, 432);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(250, 68);
            this.groupBox7.TabIndex = 23;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Connection";
            // 
            // radConnSerial
            // 
            this.radConnSerial.Location = new System.Drawing.Point(10, 18);
            this.radConnSerial.Name = "radConnSerial";
            this.radConnSerial.Size = new System.Drawing.Size(230, 20);
            this.radConnSerial.TabIndex = 0;
            this.radConnSerial.Text = "Serial";
            this.radConnSerial.UseVisualStyleBackColor = true;
            this.radConnSerial.CheckedChanged += new System.EventHandler(this.radConnSerial_CheckedChanged);
            // 
            // radConnTCP
            // 
            this.radConnTCP.Location = new System.Drawing.Point(10, 42);
            this.radConnTCP.Name = "radConnTCP";
            this.radConnTCP.Size = new System.Drawing.Size(230, 20);
            this.radConnTCP.TabIndex = 1;
            this.radConnTCP.Text = "TCPIP";
            this.radConnTCP.UseVisualStyleBackColor = true;
            this.radConnTCP.CheckedChanged += new System.EventHandler(this.radConnTCP_CheckedChanged);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(6, 508);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(100, 28);
            this.btnAdvanced.TabIndex = 24;
            this.btnAdvanced.Text = "Advanced >>";
            this.btnAdvanced.UseVisualStyleBackColor = true;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(182, 508);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(74, 28);
            this.btnClose.TabIndex = 25;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbComm);
            this.groupBox1.Location = new System.Drawing.Point(6, 545);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(120, 48);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Comm Port";
            this.groupBox1.Visible = false;
            // 
            // cmbComm
            // 
            this.cmbComm.FormattingEnabled = true;
            this.cmbComm.Location = new System.Drawing.Point(6, 19);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Size = new System.Drawing.Size(108, 21);
            this.cmbComm.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtIPAddress);
            this.groupBox6.Location = new System.Drawing.Point(136, 545);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(120, 48);
            this.groupBox6.TabIndex = 27;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "IP Address";
            this.groupBox6.Visible = false;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(6, 19);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(108, 20);
            this.txtIPAddress.TabIndex = 0;
            // 
            // grpParameters
            // 
            this.grpParameters.Controls.Add(this.btnReadAllParams);
            this.grpParameters.Controls.Add(this.label29);
            this.grpParameters.Controls.Add(this.lblAutoRestartDelay);
            this.grpParameters.Controls.Add(this.label24);
            this.grpParameters.Controls.Add(this.cmbAutoRestart);
            this.grpParameters.Controls.Add(this.label5);
            this.grpParameters.Controls.Add(this.cmbStartStopMode);
            this.grpParameters.Controls.Add(this.label21);
            this.grpParameters.Controls.Add(this.cmbSetpointMode);
            this.grpParameters.Controls.Add(this.label36);
            this.grpParameters.Controls.Add(this.lblDIUpperUnits);
            this.grpParameters.Controls.Add(this.lblDIUpper);
            this.grpParameters.Controls.Add(this.label34);
            this.grpParameters.Controls.Add(this.lblDILowerUnits);
            this.grpParameters.Controls.Add(this.lblDILower);
            this.grpParameters.Controls.Add(this.label30);
            this.grpParameters.Controls.Add(this.lblAlarmTempLowUnits);
            this.grpParameters.Controls.Add(this.lblAlarmTempLowVal);
            this.grpParameters.Controls.Add(this.label33);
            this.grpParameters.Controls.Add(this.lblAlarmTempHighUnits);
            this.grpParameters.Controls.Add(this.lblAlarmTempHighVal);
            this.grpParameters.Controls.Add(this.label23);
            this.grpParameters.Controls.Add(this.label18);
            this.grpParameters.Controls.Add(this.lblAntiResetWindup);
            this.grpParameters.Controls.Add(this.label13);
            this.grpParameters.Controls.Add(this.label17);
            this.grpParameters.Controls.Add(this.lblDerivativeTime);
            this.grpParameters.Controls.Add(this.label15);
            this.grpParameters.Controls.Add(this.label14);
            this.grpParameters.Controls.Add(this.lblIntegralTime);
            this.grpParameters.Controls.Add(this.label11);
            this.grpParameters.Controls.Add(this.label7);
            this.grpParameters.Controls.Add(this.lblProportionalBand);
            this.grpParameters.Controls.Add(this.label3);
            this.grpParameters.Location = new System.Drawing.Point(268, 27);
            this.grpParameters.Name = "grpParameters";
            this.grpParameters.Size = new System.Drawing.Size(252, 345);
            this.grpParameters.TabIndex = 28;
            this.grpParameters.TabStop = false;
            this.grpParameters.Text = "Parameters";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 23);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            this.label3.Text = "Proportional Band";
            // 
            // lblProportionalBand
            // 
            this.lblProportionalBand.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProportionalBand.Location = new System.Drawing.Point(120, 20);
            this.lblProportionalBand.Name = "lblProportionalBand";
            this.lblProportionalBand.Size = new System.Drawing.Size(60, 20);
            this.lblProportionalBand.TabIndex = 1;
            this.lblProportionalBand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProportionalBand.Click += new System.EventHandler(this.lblProportionalBand_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(185, 23);
            this.label7.Name = "label7";
            this.label7.TabIndex = 2;
            this.label7.Text = "%";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 47);
            this.label11.Name = "label11";
            this.label11.TabIndex = 3;
            this.label11.Text = "Integral Time";
            // 
            // lblIntegralTime
            // 
            this.lblIntegralTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblIntegralTime.Location = new System.Drawing.Point(120, 44);
            this.lblIntegralTime.Name = "lblIntegralTime";
            this.lblIntegralTime.Size = new System.Drawing.Size(60, 20);
            this.lblIntegralTime.TabIndex = 4;
            this.lblIntegralTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblIntegralTime.Click += new System.EventHandler(this.lblIntegralTime_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(185, 47);
            this.label14.Name = "label14";
            this.label14.TabIndex = 5;
            this.label14.Text = "sec";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 71);
            this.label15.Name = "label15";
            this.label15.TabIndex = 6;
            this.label15.Text = "Derivative Time";
            // 
            // lblDerivativeTime
            // 
            this.lblDerivativeTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDerivativeTime.Location = new System.Drawing.Point(120, 68);
            this.lblDerivativeTime.Name = "lblDerivativeTime";
            this.lblDerivativeTime.Size = new System.Drawing.Size(60, 20);
            this.lblDerivativeTime.TabIndex = 7;
            this.lblDerivativeTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDerivativeTime.Click += new System.EventHandler(this.lblDerivativeTime_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(185, 71);
            this.label17.Name = "label17";
            this.label17.TabIndex = 8;
            this.label17.Text = "sec";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 95);
            this.label13.Name = "label13";
            this.label13.TabIndex = 9;
            this.label13.Text = "Anti-Reset Windup";
            // 
            // lblAntiResetWindup
            // 
            this.lblAntiResetWindup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAntiResetWindup.Location = new System.Drawing.Point(120, 92);
            this.lblAntiResetWindup.Name = "lblAntiResetWindup";
            this.lblAntiResetWindup.Size = new System.Drawing.Size(60, 20);
            this.lblAntiResetWindup.TabIndex = 10;
            this.lblAntiResetWindup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAntiResetWindup.Click += new System.EventHandler(this.lblAntiResetWindup_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(185, 95);
            this.label18.Name = "label18";
            this.label18.TabIndex = 11;
            this.label18.Text = "%";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 119);
            this.label23.Name = "label23";
            this.label23.TabIndex = 12;
            this.label23.Text = "Alarm Temp High";
            // 
            // lblAlarmTempHighVal
            // 
            this.lblAlarmTempHighVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAlarmTempHighVal.Location = new System.Drawing.Point(120, 116);
            this.lblAlarmTempHighVal.Name = "lblAlarmTempHighVal";
            this.lblAlarmTempHighVal.Size = new System.Drawing.Size(60, 20);
            this.lblAlarmTempHighVal.TabIndex = 13;
            this.lblAlarmTempHighVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAlarmTempHighVal.Click += new System.EventHandler(this.lblAlarmTempHighVal_Click);
            // 
            // lblAlarmTempHighUnits
            // 
            this.lblAlarmTempHighUnits.AutoSize = true;
            this.lblAlarmTempHighUnits.Location = new System.Drawing.Point(185, 119);
            this.lblAlarmTempHighUnits.Name = "lblAlarmTempHighUnits";
            this.lblAlarmTempHighUnits.TabIndex = 14;
            this.lblAlarmTempHighUnits.Text = "°F";
            this.lblAlarmTempHighUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 143);
            this.label33.Name = "label33";
            this.label33.TabIndex = 15;
            this.label33.Text = "Alarm Temp Low";
            // 
            // lblAlarmTempLowVal
            // 
            this.lblAlarmTempLowVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAlarmTempLowVal.Location = new System.Drawing.Point(120, 140);
            this.lblAlarmTempLowVal.Name = "lblAlarmTempLowVal";
            this.lblAlarmTempLowVal.Size = new System.Drawing.Size(60, 20);
            this.lblAlarmTempLowVal.TabIndex = 16;
            this.lblAlarmTempLowVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAlarmTempLowVal.Click += new System.EventHandler(this.lblAlarmTempLowVal_Click);
            // 
            // lblAlarmTempLowUnits
            // 
            this.lblAlarmTempLowUnits.AutoSize = true;
            this.lblAlarmTempLowUnits.Location = new System.Drawing.Point(185, 143);
            this.lblAlarmTempLowUnits.Name = "lblAlarmTempLowUnits";
            this.lblAlarmTempLowUnits.TabIndex = 17;
            this.lblAlarmTempLowUnits.Text = "°F";
            this.lblAlarmTempLowUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 167);
            this.label30.Name = "label30";
            this.label30.TabIndex = 18;
            this.label30.Text = "DI Lower";
            // 
            // lblDILower
            // 
            this.lblDILower.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDILower.Location = new System.Drawing.Point(120, 164);
            this.lblDILower.Name = "lblDILower";
            this.lblDILower.Size = new System.Drawing.Size(60, 20);
            this.lblDILower.TabIndex = 19;
            this.lblDILower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDILower.Click += new System.EventHandler(this.lblDILower_Click);
            // 
            // lblDILowerUnits
            // 
            this.lblDILowerUnits.AutoSize = true;
            this.lblDILowerUnits.Location = new System.Drawing.Point(185, 167);
            this.lblDILowerUnits.Name = "lblDILowerUnits";
            this.lblDILowerUnits.TabIndex = 20;
            this.lblDILowerUnits.Text = "M";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 191);
            this.label34.Name = "label34";
            this.label34.TabIndex = 21;
            this.label34.Text = "DI Upper";
            // 
            // lblDIUpper
            // 
            this.lblDIUpper.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDIUpper.Location = new System.Drawing.Point(120, 188);
            this.lblDIUpper.Name = "lblDIUpper";
            this.lblDIUpper.Size = new System.Drawing.Size(60, 20);
            this.lblDIUpper.TabIndex = 22;
            this.lblDIUpper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDIUpper.Click += new System.EventHandler(this.lblDIUpper_Click);
            // 
            // lblDIUpperUnits
            // 
            this.lblDIUpperUnits.AutoSize = true;
            this.lblDIUpperUnits.Location = new System.Drawing.Point(185, 191);
            this.lblDIUpperUnits.Name = "lblDIUpperUnits";
            this.lblDIUpperUnits.TabIndex = 23;
            this.lblDIUpperUnits.Text = "M";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 215);
            this.label36.Name = "label36";
            this.label36.TabIndex = 24;
            this.label36.Text = "Setpoint Mode";
            // 
            // cmbSetpointMode
            // 
            this.cmbSetpointMode.FormattingEnabled = true;
            this.cmbSetpointMode.Items.AddRange(new object[] {
            "LOCAL",
            "REMOTE"});
            this.cmbSetpointMode.Location = new System.Drawing.Point(120, 212);
            this.cmbSetpointMode.Name = "cmbSetpointMode";
            this.cmbSetpointMode.Size = new System.Drawing.Size(90, 21);
            this.cmbSetpointMode.TabIndex = 25;
            this.cmbSetpointMode.SelectedIndexChanged += new System.EventHandler(this.cmbManualMode_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 239);
            this.label21.Name = "label21";
            this.label21.TabIndex = 26;
            this.label21.Text = "Start/Stop Mode";
            // 
            // cmbStartStopMode
            // 
            this.cmbStartStopMode.FormattingEnabled = true;
            this.cmbStartStopMode.Items.AddRange(new object[] {
            "LOCAL",
            "REMOTE"});
            this.cmbStartStopMode.Location = new System.Drawing.Point(120, 236);
            this.cmbStartStopMode.Name = "cmbStartStopMode";
            this.cmbStartStopMode.Size = new System.Drawing.Size(90, 21);
            this.cmbStartStopMode.TabIndex = 27;
            this.cmbStartStopMode.SelectedIndexChanged += new System.EventHandler(this.cmbStartStop_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 263);
            this.label5.Name = "label5";
            this.label5.TabIndex = 28;
            this.label5.Text = "Auto Restart";
            // 
            // cmbAutoRestart
            // 
            this.cmbAutoRestart.FormattingEnabled = true;
            this.cmbAutoRestart.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cmbAutoRestart.Location = new System.Drawing.Point(120, 260);
            this.cmbAutoRestart.Name = "cmbAutoRestart";
            this.cmbAutoRestart.Size = new System.Drawing.Size(90, 21);
            this.cmbAutoRestart.TabIndex = 29;
            this.cmbAutoRestart.SelectedIndexChanged += new System.EventHandler(this.cmbAutoRestart_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 287);
            this.label24.Name = "label24";
            this.label24.TabIndex = 30;
            this.label24.Text = "Auto Restart Delay";
            // 
            // lblAutoRestartDelay
            // 
            this.lblAutoRestartDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAutoRestartDelay.Location = new System.Drawing.Point(120, 284);
            this.lblAutoRestartDelay.Name = "lblAutoRestartDelay";
            this.lblAutoRestartDelay.Size = new System.Drawing.Size(60, 20);
            this.lblAutoRestartDelay.TabIndex = 31;
            this.lblAutoRestartDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAutoRestartDelay.Click += new System.EventHandler(this.lblAutoRestartDelay_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(185, 287);
            this.label29.Name = "label29";
            this.label29.TabIndex = 32;
            this.label29.Text = "sec";
            // 
            // btnReadAllParams
            // 
            this.btnReadAllParams.Location = new System.Drawing.Point(6, 312);
            this.btnReadAllParams.Name = "btnReadAllParams";
            this.btnReadAllParams.Size = new System.Drawing.Size(100, 28);
            this.btnReadAllParams.TabIndex = 33;
            this.btnReadAllParams.Text = "Read All";
            this.btnReadAllParams.UseVisualStyleBackColor = true;
            this.btnReadAllParams.Click += new System.EventHandler(this.btnReadAllParams_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(268, 381);
            this.label38.Name = "label38";
            this.label38.TabIndex = 29;
            this.label38.Text = "Factory Code";
            // 
            // lblFactoryCode
            // 
            this.lblFactoryCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactoryCode.Location = new System.Drawing.Point(345, 378);
            this.lblFactoryCode.Name = "lblFactoryCode";
            this.lblFactoryCode.Size = new System.Drawing.Size(60, 20);
            this.lblFactoryCode.TabIndex = 30;
            this.lblFactoryCode.Text = "??????";
            this.lblFactoryCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactoryCode.Click += new System.EventHandler(this.lblFactoryCode_Click);
            // 
            // btnFactCalibration
            // 
            this.btnFactCalibration.Location = new System.Drawing.Point(420, 375);
            this.btnFactCalibration.Name = "btnFactCalibration";
            this.btnFactCalibration.Size = new System.Drawing.Size(100, 26);
            this.btnFactCalibration.TabIndex = 31;
            this.btnFactCalibration.Text = "Calibration...";
            this.btnFactCalibration.UseVisualStyleBackColor = true;
            this.btnFactCalibration.Visible = false;
            this.btnFactCalibration.Click += new System.EventHandler(this.btnFactCalibration_Click);
            // 
            // grpFactoryParams
            // 
            this.grpFactoryParams.Controls.Add(this.btnClearErrorLog);
            this.grpFactoryParams.Controls.Add(this.btnSaveErrorLog);
            this.grpFactoryParams.Controls.Add(this.btnFactLoadFromFile);
            this.grpFactoryParams.Controls.Add(this.btnFactSaveToFile);
            this.grpFactoryParams.Controls.Add(this.lblHeaterTjTempDegrees);
            this.grpFactoryParams.Controls.Add(this.lblHeaterTjTemp);
            this.grpFactoryParams.Controls.Add(this.label40);
            this.grpFactoryParams.Controls.Add(this.lblPCBTempDegrees);
            this.grpFactoryParams.Controls.Add(this.lblPCBTemp);
            this.grpFactoryParams.Controls.Add(this.label25);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsTempAlarm);
            this.grpFactoryParams.Controls.Add(this.label41);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsLevelAlarm);
            this.grpFactoryParams.Controls.Add(this.label37);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsFlowAlarm);
            this.grpFactoryParams.Controls.Add(this.label35);
            this.grpFactoryParams.Controls.Add(this.label54);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingHeaterDuty);
            this.grpFactoryParams.Controls.Add(this.label51);
            this.grpFactoryParams.Controls.Add(this.lblHeaterDeltaUnits);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingHeaterDelta);
            this.grpFactoryParams.Controls.Add(this.label57);
            this.grpFactoryParams.Controls.Add(this.lblHeaterResetUnits);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingHeaterReset);
            this.grpFactoryParams.Controls.Add(this.label49);
            this.grpFactoryParams.Controls.Add(this.lblHeaterTempLowUnits);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingHeaterTempLow);
            this.grpFactoryParams.Controls.Add(this.label43);
            this.grpFactoryParams.Controls.Add(this.lblHeaterTempHighUnits);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingHeaterTempHigh);
            this.grpFactoryParams.Controls.Add(this.label39);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsHeaterEnable);
            this.grpFactoryParams.Controls.Add(this.label31);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingRunTimeHours2);
            this.grpFactoryParams.Controls.Add(this.label27);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingRunTimeHours1);
            this.grpFactoryParams.Controls.Add(this.label22);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsPVDecimals);
            this.grpFactoryParams.Controls.Add(this.label28);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsSVDecimals);
            this.grpFactoryParams.Controls.Add(this.label26);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsPIDDebugOutput);
            this.grpFactoryParams.Controls.Add(this.label19);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingsPressureSensor);
            this.grpFactoryParams.Controls.Add(this.label16);
            this.grpFactoryParams.Controls.Add(this.lblInputRangeLowUnits);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingInputRangeLow);
            this.grpFactoryParams.Controls.Add(this.label52);
            this.grpFactoryParams.Controls.Add(this.lblInputRangeHighUnits);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingInputRangeHigh);
            this.grpFactoryParams.Controls.Add(this.label50);
            this.grpFactoryParams.Controls.Add(this.label48);
            this.grpFactoryParams.Controls.Add(this.lblFactSettingCycleTime);
            this.grpFactoryParams.Controls.Add(this.label46);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingPN1);
            this.grpFactoryParams.Controls.Add(this.label45);
            this.grpFactoryParams.Controls.Add(this.cmbFactSettingLOC);
            this.grpFactoryParams.Controls.Add(this.label42);
            this.grpFactoryParams.Location = new System.Drawing.Point(526, 27);
            this.grpFactoryParams.Name = "grpFactoryParams";
            this.grpFactoryParams.Size = new System.Drawing.Size(252, 578);
            this.grpFactoryParams.TabIndex = 32;
            this.grpFactoryParams.TabStop = false;
            this.grpFactoryParams.Text = "Factory Parameters";
            this.grpFactoryParams.Visible = false;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(6, 21);
            this.label42.Name = "label42";
            this.label42.TabIndex = 0;
            this.label42.Text = "Lock (LOC)";
            // 
            // cmbFactSettingLOC
            // 
            this.cmbFactSettingLOC.FormattingEnabled = true;
            this.cmbFactSettingLOC.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "99"});
            this.cmbFactSettingLOC.Location = new System.Drawing.Point(125, 18);
            this.cmbFactSettingLOC.Name = "cmbFactSettingLOC";
            this.cmbFactSettingLOC.Size = new System.Drawing.Size(55, 21);
            this.cmbFactSettingLOC.TabIndex = 1;
            this.cmbFactSettingLOC.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingLOC_SelectedIndexChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 43);
            this.label45.Name = "label45";
            this.label45.TabIndex = 2;
            this.label45.Text = "Control Action (PN1)";
            // 
            // cmbFactSettingPN1
            // 
            this.cmbFactSettingPN1.FormattingEnabled = true;
            this.cmbFactSettingPN1.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cmbFactSettingPN1.Location = new System.Drawing.Point(125, 40);
            this.cmbFactSettingPN1.Name = "cmbFactSettingPN1";
            this.cmbFactSettingPN1.Size = new System.Drawing.Size(60, 21);
            this.cmbFactSettingPN1.TabIndex = 3;
            this.cmbFactSettingPN1.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingPN1_SelectedIndexChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(6, 65);
            this.label46.Name = "label46";
            this.label46.TabIndex = 4;
            this.label46.Text = "Cycle Time";
            // 
            // lblFactSettingCycleTime
            // 
            this.lblFactSettingCycleTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingCycleTime.Location = new System.Drawing.Point(125, 62);
            this.lblFactSettingCycleTime.Name = "lblFactSettingCycleTime";
            this.lblFactSettingCycleTime.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingCycleTime.TabIndex = 5;
            this.lblFactSettingCycleTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingCycleTime.Click += new System.EventHandler(this.lblFactSettingCycleTime_Click);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(185, 65);
            this.label48.Name = "label48";
            this.label48.TabIndex = 6;
            this.label48.Text = "sec";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(6, 87);
            this.label50.Name = "label50";
            this.label50.TabIndex = 7;
            this.label50.Text = "Input Range High";
            // 
            // lblFactSettingInputRangeHigh
            // 
            this.lblFactSettingInputRangeHigh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingInputRangeHigh.Location = new System.Drawing.Point(125, 84);
            this.lblFactSettingInputRangeHigh.Name = "lblFactSettingInputRangeHigh";
            this.lblFactSettingInputRangeHigh.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingInputRangeHigh.TabIndex = 8;
            this.lblFactSettingInputRangeHigh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingInputRangeHigh.Click += new System.EventHandler(this.lblInputRangeHigh_Click);
            // 
            // lblInputRangeHighUnits
            // 
            this.lblInputRangeHighUnits.AutoSize = true;
            this.lblInputRangeHighUnits.Location = new System.Drawing.Point(185, 87);
            this.lblInputRangeHighUnits.Name = "lblInputRangeHighUnits";
            this.lblInputRangeHighUnits.TabIndex = 9;
            this.lblInputRangeHighUnits.Text = "°F";
            this.lblInputRangeHighUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(6, 109);
            this.label52.Name = "label52";
            this.label52.TabIndex = 10;
            this.label52.Text = "Input Range Low";
            // 
            // lblFactSettingInputRangeLow
            // 
            this.lblFactSettingInputRangeLow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingInputRangeLow.Location = new System.Drawing.Point(125, 106);
            this.lblFactSettingInputRangeLow.Name = "lblFactSettingInputRangeLow";
            this.lblFactSettingInputRangeLow.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingInputRangeLow.TabIndex = 11;
            this.lblFactSettingInputRangeLow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingInputRangeLow.Click += new System.EventHandler(this.lblInputRangeLow_Click);
            // 
            // lblInputRangeLowUnits
            // 
            this.lblInputRangeLowUnits.AutoSize = true;
            this.lblInputRangeLowUnits.Location = new System.Drawing.Point(185, 109);
            this.lblInputRangeLowUnits.Name = "lblInputRangeLowUnits";
            this.lblInputRangeLowUnits.TabIndex = 12;
            this.lblInputRangeLowUnits.Text = "°F";
            this.lblInputRangeLowUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 131);
            this.label16.Name = "label16";
            this.label16.TabIndex = 13;
            this.label16.Text = "Pressure Sensor";
            // 
            // cmbFactSettingsPressureSensor
            // 
            this.cmbFactSettingsPressureSensor.FormattingEnabled = true;
            this.cmbFactSettingsPressureSensor.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cmbFactSettingsPressureSensor.Location = new System.Drawing.Point(125, 128);
            this.cmbFactSettingsPressureSensor.Name = "cmbFactSettingsPressureSensor";
            this.cmbFactSettingsPressureSensor.Size = new System.Drawing.Size(90, 21);
            this.cmbFactSettingsPressureSensor.TabIndex = 14;
            this.cmbFactSettingsPressureSensor.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsPressureSensor_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 153);
            this.label19.Name = "label19";
            this.label19.TabIndex = 15;
            this.label19.Text = "PID Debug Output";
            // 
            // cmbFactSettingsPIDDebugOutput
            // 
            this.cmbFactSettingsPIDDebugOutput.FormattingEnabled = true;
            this.cmbFactSettingsPIDDebugOutput.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cmbFactSettingsPIDDebugOutput.Location = new System.Drawing.Point(125, 150);
            this.cmbFactSettingsPIDDebugOutput.Name = "cmbFactSettingsPIDDebugOutput";
            this.cmbFactSettingsPIDDebugOutput.Size = new System.Drawing.Size(90, 21);
            this.cmbFactSettingsPIDDebugOutput.TabIndex = 16;
            this.cmbFactSettingsPIDDebugOutput.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsPIDDebugOutput_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 175);
            this.label26.Name = "label26";
            this.label26.TabIndex = 17;
            this.label26.Text = "SV Decimals";
            // 
            // cmbFactSettingsSVDecimals
            // 
            this.cmbFactSettingsSVDecimals.FormattingEnabled = true;
            this.cmbFactSettingsSVDecimals.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cmbFactSettingsSVDecimals.Location = new System.Drawing.Point(125, 172);
            this.cmbFactSettingsSVDecimals.Name = "cmbFactSettingsSVDecimals";
            this.cmbFactSettingsSVDecimals.Size = new System.Drawing.Size(60, 21);
            this.cmbFactSettingsSVDecimals.TabIndex = 18;
            this.cmbFactSettingsSVDecimals.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsSVDecimals_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 197);
            this.label28.Name = "label28";
            this.label28.TabIndex = 19;
            this.label28.Text = "PV Decimals";
            // 
            // cmbFactSettingsPVDecimals
            // 
            this.cmbFactSettingsPVDecimals.FormattingEnabled = true;
            this.cmbFactSettingsPVDecimals.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cmbFactSettingsPVDecimals.Location = new System.Drawing.Point(125, 194);
            this.cmbFactSettingsPVDecimals.Name = "cmbFactSettingsPVDecimals";
            this.cmbFactSettingsPVDecimals.Size = new System.Drawing.Size(60, 21);
            this.cmbFactSettingsPVDecimals.TabIndex = 20;
            this.cmbFactSettingsPVDecimals.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsPVDecimals_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 219);
            this.label22.Name = "label22";
            this.label22.TabIndex = 21;
            this.label22.Text = "Run Time 1 (hours)";
            // 
            // lblFactSettingRunTimeHours1
            // 
            this.lblFactSettingRunTimeHours1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingRunTimeHours1.Location = new System.Drawing.Point(125, 216);
            this.lblFactSettingRunTimeHours1.Name = "lblFactSettingRunTimeHours1";
            this.lblFactSettingRunTimeHours1.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingRunTimeHours1.TabIndex = 22;
            this.lblFactSettingRunTimeHours1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingRunTimeHours1.Click += new System.EventHandler(this.lblFactSettingRunTimeHours1_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 241);
            this.label27.Name = "label27";
            this.label27.TabIndex = 23;
            this.label27.Text = "Run Time 2 (hours)";
            // 
            // lblFactSettingRunTimeHours2
            // 
            this.lblFactSettingRunTimeHours2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingRunTimeHours2.Location = new System.Drawing.Point(125, 238);
            this.lblFactSettingRunTimeHours2.Name = "lblFactSettingRunTimeHours2";
            this.lblFactSettingRunTimeHours2.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingRunTimeHours2.TabIndex = 24;
            this.lblFactSettingRunTimeHours2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingRunTimeHours2.Click += new System.EventHandler(this.lblFactSettingRunTimeHours2_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 263);
            this.label31.Name = "label31";
            this.label31.TabIndex = 25;
            this.label31.Text = "Heater";
            // 
            // cmbFactSettingsHeaterEnable
            // 
            this.cmbFactSettingsHeaterEnable.FormattingEnabled = true;
            this.cmbFactSettingsHeaterEnable.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cmbFactSettingsHeaterEnable.Location = new System.Drawing.Point(125, 260);
            this.cmbFactSettingsHeaterEnable.Name = "cmbFactSettingsHeaterEnable";
            this.cmbFactSettingsHeaterEnable.Size = new System.Drawing.Size(90, 21);
            this.cmbFactSettingsHeaterEnable.TabIndex = 26;
            this.cmbFactSettingsHeaterEnable.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsHeaterEnable_SelectedIndexChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 285);
            this.label39.Name = "label39";
            this.label39.TabIndex = 27;
            this.label39.Text = "Heater Temp High";
            // 
            // lblFactSettingHeaterTempHigh
            // 
            this.lblFactSettingHeaterTempHigh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingHeaterTempHigh.Location = new System.Drawing.Point(125, 282);
            this.lblFactSettingHeaterTempHigh.Name = "lblFactSettingHeaterTempHigh";
            this.lblFactSettingHeaterTempHigh.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingHeaterTempHigh.TabIndex = 28;
            this.lblFactSettingHeaterTempHigh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingHeaterTempHigh.Click += new System.EventHandler(this.lblFactSettingHeaterTempHigh_Click);
            // 
            // lblHeaterTempHighUnits
            // 
            this.lblHeaterTempHighUnits.AutoSize = true;
            this.lblHeaterTempHighUnits.Location = new System.Drawing.Point(185, 285);
            this.lblHeaterTempHighUnits.Name = "lblHeaterTempHighUnits";
            this.lblHeaterTempHighUnits.TabIndex = 29;
            this.lblHeaterTempHighUnits.Text = "°F";
            this.lblHeaterTempHighUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 307);
            this.label43.Name = "label43";
            this.label43.TabIndex = 30;
            this.label43.Text = "Heater Temp Low";
            // 
            // lblFactSettingHeaterTempLow
            // 
            this.lblFactSettingHeaterTempLow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingHeaterTempLow.Location = new System.Drawing.Point(125, 304);
            this.lblFactSettingHeaterTempLow.Name = "lblFactSettingHeaterTempLow";
            this.lblFactSettingHeaterTempLow.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingHeaterTempLow.TabIndex = 31;
            this.lblFactSettingHeaterTempLow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingHeaterTempLow.Click += new System.EventHandler(this.lblFactSettingHeaterTempLow_Click);
            // 
            // lblHeaterTempLowUnits
            // 
            this.lblHeaterTempLowUnits.AutoSize = true;
            this.lblHeaterTempLowUnits.Location = new System.Drawing.Point(185, 307);
            this.lblHeaterTempLowUnits.Name = "lblHeaterTempLowUnits";
            this.lblHeaterTempLowUnits.TabIndex = 32;
            this.lblHeaterTempLowUnits.Text = "°F";
            this.lblHeaterTempLowUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(6, 329);
            this.label49.Name = "label49";
            this.label49.TabIndex = 33;
            this.label49.Text = "Heater Reset";
            // 
            // lblFactSettingHeaterReset
            // 
            this.lblFactSettingHeaterReset.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingHeaterReset.Location = new System.Drawing.Point(125, 326);
            this.lblFactSettingHeaterReset.Name = "lblFactSettingHeaterReset";
            this.lblFactSettingHeaterReset.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingHeaterReset.TabIndex = 34;
            this.lblFactSettingHeaterReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingHeaterReset.Click += new System.EventHandler(this.lblFactSettingHeaterReset_Click);
            // 
            // lblHeaterResetUnits
            // 
            this.lblHeaterResetUnits.AutoSize = true;
            this.lblHeaterResetUnits.Location = new System.Drawing.Point(185, 329);
            this.lblHeaterResetUnits.Name = "lblHeaterResetUnits";
            this.lblHeaterResetUnits.TabIndex = 35;
            this.lblHeaterResetUnits.Text = "°F";
            this.lblHeaterResetUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(6, 351);
            this.label57.Name = "label57";
            this.label57.TabIndex = 36;
            this.label57.Text = "Heater Delta";
            // 
            // lblFactSettingHeaterDelta
            // 
            this.lblFactSettingHeaterDelta.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingHeaterDelta.Location = new System.Drawing.Point(125, 348);
            this.lblFactSettingHeaterDelta.Name = "lblFactSettingHeaterDelta";
            this.lblFactSettingHeaterDelta.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingHeaterDelta.TabIndex = 37;
            this.lblFactSettingHeaterDelta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingHeaterDelta.Click += new System.EventHandler(this.lblFactSettingHeaterDelta_Click);
            // 
            // lblHeaterDeltaUnits
            // 
            this.lblHeaterDeltaUnits.AutoSize = true;
            this.lblHeaterDeltaUnits.Location = new System.Drawing.Point(185, 351);
            this.lblHeaterDeltaUnits.Name = "lblHeaterDeltaUnits";
            this.lblHeaterDeltaUnits.TabIndex = 38;
            this.lblHeaterDeltaUnits.Text = "°F";
            this.lblHeaterDeltaUnits.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(6, 373);
            this.label51.Name = "label51";
            this.label51.TabIndex = 39;
            this.label51.Text = "Heater Duty";
            // 
            // lblFactSettingHeaterDuty
            // 
            this.lblFactSettingHeaterDuty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactSettingHeaterDuty.Location = new System.Drawing.Point(125, 370);
            this.lblFactSettingHeaterDuty.Name = "lblFactSettingHeaterDuty";
            this.lblFactSettingHeaterDuty.Size = new System.Drawing.Size(55, 20);
            this.lblFactSettingHeaterDuty.TabIndex = 40;
            this.lblFactSettingHeaterDuty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFactSettingHeaterDuty.Click += new System.EventHandler(this.lblFactSettingHeaterDuty_Click);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(185, 373);
            this.label54.Name = "label54";
            this.label54.TabIndex = 41;
            this.label54.Text = "%";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 395);
            this.label35.Name = "label35";
            this.label35.TabIndex = 42;
            this.label35.Text = "Flow Alarm Relay";
            // 
            // cmbFactSettingsFlowAlarm
            // 
            this.cmbFactSettingsFlowAlarm.FormattingEnabled = true;
            this.cmbFactSettingsFlowAlarm.Items.AddRange(new object[] {
            "Deenergize on Fault",
            "Energize on Fault"});
            this.cmbFactSettingsFlowAlarm.Location = new System.Drawing.Point(125, 392);
            this.cmbFactSettingsFlowAlarm.Name = "cmbFactSettingsFlowAlarm";
            this.cmbFactSettingsFlowAlarm.Size = new System.Drawing.Size(120, 21);
            this.cmbFactSettingsFlowAlarm.TabIndex = 43;
            this.cmbFactSettingsFlowAlarm.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsFlowAlarm_SelectedIndexChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 417);
            this.label37.Name = "label37";
            this.label37.TabIndex = 44;
            this.label37.Text = "Level Alarm Relay";
            // 
            // cmbFactSettingsLevelAlarm
            // 
            this.cmbFactSettingsLevelAlarm.FormattingEnabled = true;
            this.cmbFactSettingsLevelAlarm.Items.AddRange(new object[] {
            "Deenergize on Fault",
            "Energize on Fault"});
            this.cmbFactSettingsLevelAlarm.Location = new System.Drawing.Point(125, 414);
            this.cmbFactSettingsLevelAlarm.Name = "cmbFactSettingsLevelAlarm";
            this.cmbFactSettingsLevelAlarm.Size = new System.Drawing.Size(120, 21);
            this.cmbFactSettingsLevelAlarm.TabIndex = 45;
            this.cmbFactSettingsLevelAlarm.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsLevelAlarm_SelectedIndexChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(6, 439);
            this.label41.Name = "label41";
            this.label41.TabIndex = 46;
            this.label41.Text = "Temp Alarm Relay";
            // 
            // cmbFactSettingsTempAlarm
            // 
            this.cmbFactSettingsTempAlarm.FormattingEnabled = true;
            this.cmbFactSettingsTempAlarm.Items.AddRange(new object[] {
            "Deenergize on Fault",
            "Energize on Fault"});
            this.cmbFactSettingsTempAlarm.Location = new System.Drawing.Point(125, 436);
            this.cmbFactSettingsTempAlarm.Name = "cmbFactSettingsTempAlarm";
            this.cmbFactSettingsTempAlarm.Size = new System.Drawing.Size(120, 21);
            this.cmbFactSettingsTempAlarm.TabIndex = 47;
            this.cmbFactSettingsTempAlarm.SelectedIndexChanged += new System.EventHandler(this.cmbFactSettingsTempAlarm_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 461);
            this.label25.Name = "label25";
            this.label25.TabIndex = 48;
            this.label25.Text = "PCB Temperature";
            // 
            // lblPCBTemp
            // 
            this.lblPCBTemp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPCBTemp.Location = new System.Drawing.Point(125, 458);
            this.lblPCBTemp.Name = "lblPCBTemp";
            this.lblPCBTemp.Size = new System.Drawing.Size(55, 20);
            this.lblPCBTemp.TabIndex = 49;
            this.lblPCBTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPCBTempDegrees
            // 
            this.lblPCBTempDegrees.AutoSize = true;
            this.lblPCBTempDegrees.Location = new System.Drawing.Point(185, 461);
            this.lblPCBTempDegrees.Name = "lblPCBTempDegrees";
            this.lblPCBTempDegrees.TabIndex = 50;
            this.lblPCBTempDegrees.Text = "°F";
            this.lblPCBTempDegrees.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 483);
            this.label40.Name = "label40";
            this.label40.TabIndex = 51;
            this.label40.Text = "Heater Tj Temperature";
            // 
            // lblHeaterTjTemp
            // 
            this.lblHeaterTjTemp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeaterTjTemp.Location = new System.Drawing.Point(125, 480);
            this.lblHeaterTjTemp.Name = "lblHeaterTjTemp";
            this.lblHeaterTjTemp.Size = new System.Drawing.Size(55, 20);
            this.lblHeaterTjTemp.TabIndex = 52;
            this.lblHeaterTjTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeaterTjTempDegrees
            // 
            this.lblHeaterTjTempDegrees.AutoSize = true;
            this.lblHeaterTjTempDegrees.Location = new System.Drawing.Point(185, 483);
            this.lblHeaterTjTempDegrees.Name = "lblHeaterTjTempDegrees";
            this.lblHeaterTjTempDegrees.TabIndex = 53;
            this.lblHeaterTjTempDegrees.Text = "°F";
            this.lblHeaterTjTempDegrees.Click += new System.EventHandler(this.changeTempUnits_Click);
            // 
            // btnFactSaveToFile
            // 
            this.btnFactSaveToFile.Location = new System.Drawing.Point(6, 508);
            this.btnFactSaveToFile.Name = "btnFactSaveToFile";
            this.btnFactSaveToFile.Size = new System.Drawing.Size(117, 28);
            this.btnFactSaveToFile.TabIndex = 54;
            this.btnFactSaveToFile.Text = "Save to File";
            this.btnFactSaveToFile.UseVisualStyleBackColor = true;
            this.btnFactSaveToFile.Click += new System.EventHandler(this.btnFactSaveToFile_Click);
            // 
            // btnFactLoadFromFile
            // 
            this.btnFactLoadFromFile.Location = new System.Drawing.Point(128, 508);
            this.btnFactLoadFromFile.Name = "btnFactLoadFromFile";
            this.btnFactLoadFromFile.Size = new System.Drawing.Size(117, 28);
            this.btnFactLoadFromFile.TabIndex = 55;
            this.btnFactLoadFromFile.Text = "Load from File";
            this.btnFactLoadFromFile.UseVisualStyleBackColor = true;
            this.btnFactLoadFromFile.Click += new System.EventHandler(this.btnFactLoadFromFile_Click);
            // 
            // btnSaveErrorLog
            // 
            this.btnSaveErrorLog.Location = new System.Drawing.Point(6, 540);
            this.btnSaveErrorLog.Name = "btnSaveErrorLog";
            this.btnSaveErrorLog.Size = new System.Drawing.Size(117, 28);
            this.btnSaveErrorLog.TabIndex = 56;
            this.btnSaveErrorLog.Text = "Save Error Log";
            this.btnSaveErrorLog.UseVisualStyleBackColor = true;
            this.btnSaveErrorLog.Click += new System.EventHandler(this.btnSaveErrorLog_Click);
            // 
            // btnClearErrorLog
            // 
            this.btnClearErrorLog.Location = new System.Drawing.Point(128, 540);
            this.btnClearErrorLog.Name = "btnClearErrorLog";
            this.btnClearErrorLog.Size = new System.Drawing.Size(117, 28);
            this.btnClearErrorLog.TabIndex = 57;
            this.btnClearErrorLog.Text = "Clear Error Log";
            this.btnClearErrorLog.UseVisualStyleBackColor = true;
            this.btnClearErrorLog.Click += new System.EventHandler(this.btnClearErrorLog_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnReadInputRegs);
            this.groupBox3.Controls.Add(this.txtInputRegCount);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.cmbInputRegs);
            this.groupBox3.Location = new System.Drawing.Point(268, 407);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(252, 48);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Input Registers";
            // 
            // cmbInputRegs
            // 
            this.cmbInputRegs.FormattingEnabled = true;
            this.cmbInputRegs.Items.AddRange(new object[] {
            "FIRMWARE_APP_VERSION",
            "FIRMWARE_APP_BUILD",
            "HARDWARE_VERSION"});
            this.cmbInputRegs.Location = new System.Drawing.Point(6, 19);
            this.cmbInputRegs.Name = "cmbInputRegs";
            this.cmbInputRegs.Size = new System.Drawing.Size(120, 21);
            this.cmbInputRegs.TabIndex = 0;
            this.cmbInputRegs.Text = "FIRMWARE_APP_VERSION";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130, 22);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            this.label2.Text = "Count";
            // 
            // txtInputRegCount
            // 
            this.txtInputRegCount.Location = new System.Drawing.Point(168, 19);
            this.txtInputRegCount.Name = "txtInputRegCount";
            this.txtInputRegCount.Size = new System.Drawing.Size(30, 20);
            this.txtInputRegCount.TabIndex = 2;
            this.txtInputRegCount.Text = "1";
            // 
            // btnReadInputRegs
            // 
            this.btnReadInputRegs.Location = new System.Drawing.Point(202, 17);
            this.btnReadInputRegs.Name = "btnReadInputRegs";
            this.btnReadInputRegs.Size = new System.Drawing.Size(44, 24);
            this.btnReadInputRegs.TabIndex = 3;
            this.btnReadInputRegs.Text = "Read";
            this.btnReadInputRegs.UseVisualStyleBackColor = true;
            this.btnReadInputRegs.Click += new System.EventHandler(this.btnReadInputRegs_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnWriteHoldingRegs);
            this.groupBox4.Controls.Add(this.txtHoldingRegValue);
            this.groupBox4.Controls.Add(this.txtHoldingRegVolts);
            this.groupBox4.Controls.Add(this.lblVolts);
            this.groupBox4.Controls.Add(this.btnReadHoldingRegs);
            this.groupBox4.Controls.Add(this.txtHoldingRegCount);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.cmbHoldingRegs);
            this.groupBox4.Location = new System.Drawing.Point(268, 457);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(252, 74);
            this.groupBox4.TabIndex = 34;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Holding Registers";
            // 
            // cmbHoldingRegs
            // 
            this.cmbHoldingRegs.FormattingEnabled = true;
            this.cmbHoldingRegs.Items.AddRange(new object[] {
            "Reserved",
            "WatchdogFault",
            "FlowFault",
            "PhaseReversalFault",
            "PumpOverloadFault",
            "RefrigerationHighFault",
            "RefrigerationLowFault",
            "Reserved",
            "Reserved",
            "Reserved",
            "TemperatureAlarm",
            "LevelAlarm",
            "DripTrayLevelAlarm",
            "ErrorSystemHigh",
            "ErrorSystemLow",
            "Reserved",
            "CON1Output",
            "SSROutput",
            "RetransmissionSetPoint",
            "Reserved",
            "Reserved",
            "PCBTemperature",
            "RTDtemperature",
            "PressureInput",
            "Thermocouple",
            "ManualInputForLocalAndRemote",
            "ChillerRunCommandFromMembraneON_OFFPushButton",
            "SetVariable",
            "ProcessVariable",
            "SpareInput",
            "RemoteSetPoint",
            "RunCommandFinal",
            "Reserved",
            "Reserved",
            "AlarmTempHigh",
            "AlarmTempLow",
            "StartStopMode",
            "SetpointMode",
            "ProportionalBand",
            "IntegralTime",
            "DerivativeTimeInSeconds",
            "AntiresetWindup",
            "FahrenheitOrCelcius",
            "DILower",
            "DIUpper",
            "PressureUnits",
            "AutoRestartState",
            "AutoRestartDelay"});
            this.cmbHoldingRegs.Location = new System.Drawing.Point(6, 19);
            this.cmbHoldingRegs.Name = "cmbHoldingRegs";
            this.cmbHoldingRegs.Size = new System.Drawing.Size(120, 21);
            this.cmbHoldingRegs.TabIndex = 0;
            this.cmbHoldingRegs.Text = "Reserved";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(130, 22);
            this.label4.Name = "label4";
            this.label4.TabIndex = 1;
            this.label4.Text = "Count";
            // 
            // txtHoldingRegCount
            // 
            this.txtHoldingRegCount.Location = new System.Drawing.Point(168, 19);
            this.txtHoldingRegCount.Name = "txtHoldingRegCount";
            this.txtHoldingRegCount.Size = new System.Drawing.Size(30, 20);
            this.txtHoldingRegCount.TabIndex = 2;
            this.txtHoldingRegCount.Text = "1";
            // 
            // btnReadHoldingRegs
            // 
            this.btnReadHoldingRegs.Location = new System.Drawing.Point(202, 17);
            this.btnReadHoldingRegs.Name = "btnReadHoldingRegs";
            this.btnReadHoldingRegs.Size = new System.Drawing.Size(44, 24);
            this.btnReadHoldingRegs.TabIndex = 3;
            this.btnReadHoldingRegs.Text = "Read";
            this.btnReadHoldingRegs.UseVisualStyleBackColor = true;
            this.btnReadHoldingRegs.Click += new System.EventHandler(this.btnReadHoldingRegs_Click);
            // 
            // lblVolts
            // 
            this.lblVolts.AutoSize = true;
            this.lblVolts.Location = new System.Drawing.Point(6, 50);
            this.lblVolts.Name = "lblVolts";
            this.lblVolts.TabIndex = 4;
            this.lblVolts.Text = "Volts";
            // 
            // txtHoldingRegVolts
            // 
            this.txtHoldingRegVolts.Location = new System.Drawing.Point(45, 47);
            this.txtHoldingRegVolts.Name = "txtHoldingRegVolts";
            this.txtHoldingRegVolts.ReadOnly = true;
            this.txtHoldingRegVolts.Size = new System.Drawing.Size(55, 20);
            this.txtHoldingRegVolts.TabIndex = 5;
            // 
            // txtHoldingRegValue
            // 
            this.txtHoldingRegValue.Location = new System.Drawing.Point(168, 47);
            this.txtHoldingRegValue.Name = "txtHoldingRegValue";
            this.txtHoldingRegValue.Size = new System.Drawing.Size(30, 20);
            this.txtHoldingRegValue.TabIndex = 6;
            this.txtHoldingRegValue.Text = "0";
            // 
            // btnWriteHoldingRegs
            // 
            this.btnWriteHoldingRegs.Location = new System.Drawing.Point(202, 45);
            this.btnWriteHoldingRegs.Name = "btnWriteHoldingRegs";
            this.btnWriteHoldingRegs.Size = new System.Drawing.Size(44, 24);
            this.btnWriteHoldingRegs.TabIndex = 7;
            this.btnWriteHoldingRegs.Text = "Write";
            this.btnWriteHoldingRegs.UseVisualStyleBackColor = true;
            this.btnWriteHoldingRegs.Click += new System.EventHandler(this.btnWriteHoldingRegs_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btnWriteNVRegs);
            this.groupBox8.Controls.Add(this.txtNVRegValue);
            this.groupBox8.Controls.Add(this.btnReadNVRegs);
            this.groupBox8.Controls.Add(this.txtNVRegCount);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.cmbNVReg);
            this.groupBox8.Location = new System.Drawing.Point(268, 533);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(252, 74);
            this.groupBox8.TabIndex = 35;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "NV Registers";
            // 
            // cmbNVReg
            // 
            this.cmbNVReg.FormattingEnabled = true;
            this.cmbNVReg.Items.AddRange(new object[] {
            "NV 0",
            "NV 1",
            "NV 2",
            "NV 3",
            "NV 4",
            "NV 5",
            "NV 6",
            "NV 7",
            "NV 8",
            "NV 9",
            "NV 10",
            "NV 11",
            "NV 12",
            "NV 13",
            "NV 14",
            "NV 15"});
            this.cmbNVReg.Location = new System.Drawing.Point(6, 19);
            this.cmbNVReg.Name = "cmbNVReg";
            this.cmbNVReg.Size = new System.Drawing.Size(120, 21);
            this.cmbNVReg.TabIndex = 0;
            this.cmbNVReg.Text = "NV 0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(130, 22);
            this.label12.Name = "label12";
            this.label12.TabIndex = 1;
            this.label12.Text = "Count";
            // 
            // txtNVRegCount
            // 
            this.txtNVRegCount.Location = new System.Drawing.Point(168, 19);
            this.txtNVRegCount.Name = "txtNVRegCount";
            this.txtNVRegCount.Size = new System.Drawing.Size(30, 20);
            this.txtNVRegCount.TabIndex = 2;
            this.txtNVRegCount.Text = "1";
            // 
            // btnReadNVRegs
            // 
            this.btnReadNVRegs.Location = new System.Drawing.Point(202, 17);
            this.btnReadNVRegs.Name = "btnReadNVRegs";
            this.btnReadNVRegs.Size = new System.Drawing.Size(44, 24);
            this.btnReadNVRegs.TabIndex = 3;
            this.btnReadNVRegs.Text = "Read";
            this.btnReadNVRegs.UseVisualStyleBackColor = true;
            this.btnReadNVRegs.Click += new System.EventHandler(this.btnReadNVRegs_Click);
            // 
            // txtNVRegValue
            // 
            this.txtNVRegValue.Location = new System.Drawing.Point(168, 47);
            this.txtNVRegValue.Name = "txtNVRegValue";
            this.txtNVRegValue.Size = new System.Drawing.Size(30, 20);
            this.txtNVRegValue.TabIndex = 4;
            this.txtNVRegValue.Text = "0";
            // 
            // btnWriteNVRegs
            // 
            this.btnWriteNVRegs.Location = new System.Drawing.Point(202, 45);
            this.btnWriteNVRegs.Name = "btnWriteNVRegs";
            this.btnWriteNVRegs.Size = new System.Drawing.Size(44, 24);
            this.btnWriteNVRegs.TabIndex = 5;
            this.btnWriteNVRegs.Text = "Write";
            this.btnWriteNVRegs.UseVisualStyleBackColor = true;
            this.btnWriteNVRegs.Click += new System.EventHandler(this.btnWriteNVRegs_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(268, 614);
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(420, 112);
            this.txtLog.TabIndex = 36;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(698, 614);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 26);
            this.btnClear.TabIndex = 37;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // chkClear
            // 
            this.chkClear.AutoSize = true;
            this.chkClear.Location = new System.Drawing.Point(698, 646);
            this.chkClear.Name = "chkClear";
            this.chkClear.TabIndex = 38;
            this.chkClear.Text = "Auto Clear";
            this.chkClear.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 39;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commsToolStripMenuItem,
            this.iPSettingsToolStripMenuItem,
            this.upgradeToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Settings";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // commsToolStripMenuItem
            // 
            this.commsToolStripMenuItem.Name = "commsToolStripMenuItem";
            this.commsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.commsToolStripMenuItem.Text = "Comms...";
            this.commsToolStripMenuItem.Click += new System.EventHandler(this.commsToolStripMenuItem_Click);
            // 
            // iPSettingsToolStripMenuItem
            // 
            this.iPSettingsToolStripMenuItem.Name = "iPSettingsToolStripMenuItem";
            this.iPSettingsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.iPSettingsToolStripMenuItem.Text = "IP Settings...";
            this.iPSettingsToolStripMenuItem.Click += new System.EventHandler(this.iPSettingsToolStripMenuItem_Click);
            // 
            // upgradeToolStripMenuItem
            // 
            this.upgradeToolStripMenuItem.Name = "upgradeToolStripMenuItem";
            this.upgradeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.upgradeToolStripMenuItem.Text = "Upgrade...";
            this.upgradeToolStripMenuItem.Click += new System.EventHandler(this.upgradeToolStripMenuItem_Click);
            // 
            // timer1s
            // 
            this.timer1s.Enabled = true;
            this.timer1s.Interval = 1000;
            this.timer1s.Tick += new System.EventHandler(this.timer1s_Tick);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xml";
            this.saveFileDialog.Filter = "Configuration File|*.xml";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "xml";
            this.openFileDialog.Filter = "Configuration File|*.xml";
            // 
            // toolTipSaveToFile
            // 
            this.toolTipSaveToFile.SetToolTip(this.btnFactSaveToFile, "Saves the unit's parameters to a configuration file");
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 735);
            this.Controls.Add(this.chkClear);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpFactoryParams);
            this.Controls.Add(this.btnFactCalibration);
            this.Controls.Add(this.lblFactoryCode);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.grpParameters);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.chkAutoUpdate);
            this.Controls.Add(this.btnReadRealTimeSection);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.listAlarms);
            this.Controls.Add(this.lblAlarm);
            this.Controls.Add(this.listFaults);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.lblControlOut);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.lblChillerStatus);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblPressureUnits);
            this.Controls.Add(this.lblPressure);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblProcessDegrees);
            this.Controls.Add(this.lblProcessVariable);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblSetVariableDegrees);
            this.Controls.Add(this.lblSetVariableValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nemesis II";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.grpParameters.ResumeLayout(false);
            this.grpParameters.PerformLayout();
            this.grpFactoryParams.ResumeLayout(false);
            this.grpFactoryParams.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
