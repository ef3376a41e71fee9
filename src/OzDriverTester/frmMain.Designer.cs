namespace OzDriverTester
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnSelectGC = new System.Windows.Forms.Button();
            this.btnLoadControl = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblConnectString = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnCollectMonitorTrace = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnEditConfig = new System.Windows.Forms.Button();
            this.btnEditMethod = new System.Windows.Forms.Button();
            this.grpSignal = new System.Windows.Forms.GroupBox();
            this.rbTestPlot = new System.Windows.Forms.RadioButton();
            this.rbSignal4 = new System.Windows.Forms.RadioButton();
            this.rbSignal3 = new System.Windows.Forms.RadioButton();
            this.rbSignal2 = new System.Windows.Forms.RadioButton();
            this.rbSignal1 = new System.Windows.Forms.RadioButton();
            this.btnTestSignals = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grpTopArea = new System.Windows.Forms.GroupBox();
            this.lstTopClient = new System.Windows.Forms.ListBox();
            this.grpBottomArea = new System.Windows.Forms.GroupBox();
            this.btnDriverItems = new System.Windows.Forms.Button();
            this.btnDoRun = new System.Windows.Forms.Button();
            this.lblConn = new System.Windows.Forms.Label();
            this.lblConnectionState = new System.Windows.Forms.Label();
            this.lblReadyState = new System.Windows.Forms.Label();
            this.lblReady = new System.Windows.Forms.Label();
            this.lblRunState = new System.Windows.Forms.Label();
            this.lblRun = new System.Windows.Forms.Label();
            this.lblErrorState = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.btnStopRun = new System.Windows.Forms.Button();
            this.btnAbortRun = new System.Windows.Forms.Button();
            this.comboUICulture = new System.Windows.Forms.ComboBox();
            this.groupUICulture = new System.Windows.Forms.GroupBox();
            this.btnShowStatusForm = new System.Windows.Forms.Button();
            this.grpGC = new System.Windows.Forms.GroupBox();
            this.cmbGCType = new System.Windows.Forms.ComboBox();
            this.chkForbidMethodEdits = new System.Windows.Forms.CheckBox();
            this.chkForbidConfigChanges = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printOtherMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setGCFromFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGCToFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTraceDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSamplePrepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.pretreatmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reserveResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InASequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.injectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.valveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ovenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runTimeEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readinessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculatorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoConfigureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugCollectGarbage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugAutomateMethodEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugAutomateConfigEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugSendConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugICFTest = new System.Windows.Forms.ToolStripMenuItem();
            this.txtPoll = new System.Windows.Forms.TextBox();
            this.lblPoll = new System.Windows.Forms.Label();
            this.txtRuns = new System.Windows.Forms.TextBox();
            this.mnuViewData = new System.Windows.Forms.ToolStripMenuItem();
            this.grpSignal.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpTopArea.SuspendLayout();
            this.groupUICulture.SuspendLayout();
            this.grpGC.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(59, 25);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(522, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "The WSDL of OZ - The Great and Powerful RC.Net Data System";
            // 
            // btnSelectGC
            // 
            this.btnSelectGC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectGC.Location = new System.Drawing.Point(35, 660);
            this.btnSelectGC.Name = "btnSelectGC";
            this.btnSelectGC.Size = new System.Drawing.Size(112, 39);
            this.btnSelectGC.TabIndex = 34;
            this.btnSelectGC.Text = "&Select GC";
            this.btnSelectGC.UseVisualStyleBackColor = true;
            // 
            // btnLoadControl
            // 
            this.btnLoadControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLoadControl.Location = new System.Drawing.Point(318, 660);
            this.btnLoadControl.Name = "btnLoadControl";
            this.btnLoadControl.Size = new System.Drawing.Size(112, 39);
            this.btnLoadControl.TabIndex = 35;
            this.btnLoadControl.Text = "&Load Control";
            this.btnLoadControl.UseVisualStyleBackColor = true;
            this.btnLoadControl.Click += new System.EventHandler(this.btnLoadControl_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new System.Drawing.Point(35, 148);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(122, 23);
            this.btnDisconnect.TabIndex = 18;
            this.btnDisconnect.Text = "&Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(35, 86);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(122, 23);
            this.btnConnect.TabIndex = 4;
            this.btnConnect.Text = "&Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(101, 53);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(189, 20);
            this.txtIPAddress.TabIndex = 2;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            // 
            // lblConnectString
            // 
            this.lblConnectString.AutoSize = true;
            this.lblConnectString.Location = new System.Drawing.Point(34, 56);
            this.lblConnectString.Name = "lblConnectString";
            this.lblConnectString.Size = new System.Drawing.Size(61, 13);
            this.lblConnectString.TabIndex = 1;
            this.lblConnectString.Text = "IP Address:";
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(598, 660);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(112, 39);
            this.btnExit.TabIndex = 36;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "&Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnCollectMonitorTrace
            // 
            this.btnCollectMonitorTrace.Location = new System.Drawing.Point(329, 148);
            this.btnCollectMonitorTrace.Name = "btnCollectMonitorTrace";
            this.btnCollectMonitorTrace.Size = new System.Drawing.Size(122, 23);
            this.btnCollectMonitorTrace.TabIndex = 20;
            this.btnCollectMonitorTrace.Text = "Show Monitor Trace";
            this.btnCollectMonitorTrace.UseVisualStyleBackColor = true;
            this.btnCollectMonitorTrace.Click += new System.EventHandler(this.btnCollectMonitorTrace_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(329, 48);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(269, 28);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEditConfig
            // 
            this.btnEditConfig.Location = new System.Drawing.Point(519, 81);
            this.btnEditConfig.Name = "btnEditConfig";
            this.btnEditConfig.Size = new System.Drawing.Size(79, 23);
            this.btnEditConfig.TabIndex = 8;
            this.btnEditConfig.Text = "Edit Config";
            this.btnEditConfig.UseVisualStyleBackColor = true;
            this.btnEditConfig.Click += new System.EventHandler(this.btnEditConfig_Click);
            // 
            // btnEditMethod
            // 
            this.btnEditMethod.Location = new System.Drawing.Point(329, 81);
            this.btnEditMethod.Name = "btnEditMethod";
            this.btnEditMethod.Size = new System.Drawing.Size(83, 23);
            this.btnEditMethod.TabIndex = 6;
            this.btnEditMethod.Text = "Edit Method";
            this.btnEditMethod.UseVisualStyleBackColor = true;
            this.btnEditMethod.Click += new System.EventHandler(this.btnEditMethod_Click);
            // 
            // grpSignal
            // 
            this.grpSignal.Controls.Add(this.rbTestPlot);
            this.grpSignal.Controls.Add(this.rbSignal4);
            this.grpSignal.Controls.Add(this.rbSignal3);
            this.grpSignal.Controls.Add(this.rbSignal2);
            this.grpSignal.Controls.Add(this.rbSignal1);
            this.grpSignal.Location = new System.Drawing.Point(608, 32);
            this.grpSignal.Name = "grpSignal";
            this.grpSignal.Size = new System.Drawing.Size(108, 134);
            this.grpSignal.TabIndex = 32;
            this.grpSignal.TabStop = false;
            this.grpSignal.Text = "Signal to Plot";
            // 
            // rbTestPlot
            // 
            this.rbTestPlot.Location = new System.Drawing.Point(10, 110);
            this.rbTestPlot.Name = "rbTestPlot";
            this.rbTestPlot.Size = new System.Drawing.Size(95, 17);
            this.rbTestPlot.TabIndex = 4;
            this.rbTestPlot.Text = "Driver TestPlot";
            this.rbTestPlot.UseVisualStyleBackColor = true;
            this.rbTestPlot.CheckedChanged += new System.EventHandler(this.rbSignal_CheckedChanged);
            // 
            // rbSignal4
            // 
            this.rbSignal4.AutoSize = true;
            this.rbSignal4.Location = new System.Drawing.Point(10, 87);
            this.rbSignal4.Name = "rbSignal4";
            this.rbSignal4.Size = new System.Drawing.Size(63, 17);
            this.rbSignal4.TabIndex = 3;
            this.rbSignal4.Text = "Signal 4";
            this.rbSignal4.UseVisualStyleBackColor = true;
            this.rbSignal4.CheckedChanged += new System.EventHandler(this.rbSignal_CheckedChanged);
            // 
            // rbSignal3
            // 
            this.rbSignal3.AutoSize = true;
            this.rbSignal3.Location = new System.Drawing.Point(10, 64);
            this.rbSignal3.Name = "rbSignal3";
            this.rbSignal3.Size = new System.Drawing.Size(63, 17);
            this.rbSignal3.TabIndex = 2;
            this.rbSignal3.Text = "Signal 3";
            this.rbSignal3.UseVisualStyleBackColor = true;
            this.rbSignal3.CheckedChanged += new System.EventHandler(this.rbSignal_CheckedChanged);
            // 
            // rbSignal2
            // 
            this.rbSignal2.AutoSize = true;
            this.rbSignal2.Location = new System.Drawing.Point(10, 41);
            this.rbSignal2.Name = "rbSignal2";
            this.rbSignal2.Size = new System.Drawing.Size(63, 17);
            this.rbSignal2.TabIndex = 1;
            this.rbSignal2.Text = "Signal 2";
            this.rbSignal2.UseVisualStyleBackColor = true;
            this.rbSignal2.CheckedChanged += new System.EventHandler(this.rbSignal_CheckedChanged);
            // 
            // rbSignal1
            // 
            this.rbSignal1.AutoSize = true;
            this.rbSignal1.Location = new System.Drawing.Point(10, 18);
            this.rbSignal1.Name = "rbSignal1";
            this.rbSignal1.Size = new System.Drawing.Size(63, 17);
            this.rbSignal1.TabIndex = 0;
            this.rbSignal1.Text = "Signal 1";
            this.rbSignal1.UseVisualStyleBackColor = true;
            this.rbSignal1.CheckedChanged += new System.EventHandler(this.rbSignal_CheckedChanged);
            // 
            // btnTestSignals
            // 
            this.btnTestSignals.Location = new System.Drawing.Point(182, 89);
            this.btnTestSignals.Name = "btnTestSignals";
            this.btnTestSignals.Size = new System.Drawing.Size(122, 23);
            this.btnTestSignals.TabIndex = 5;
            this.btnTestSignals.Text = "Connect HWT";
            this.btnTestSignals.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(35, 235);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grpTopArea);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grpBottomArea);
            this.splitContainer1.Size = new System.Drawing.Size(672, 419);
            this.splitContainer1.SplitterDistance = 203;
            this.splitContainer1.TabIndex = 33;
            // 
            // grpTopArea
            // 
            this.grpTopArea.Controls.Add(this.lstTopClient);
            this.grpTopArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTopArea.Location = new System.Drawing.Point(0, 0);
            this.grpTopArea.Name = "grpTopArea";
            this.grpTopArea.Size = new System.Drawing.Size(668, 199);
            this.grpTopArea.TabIndex = 0;
            this.grpTopArea.TabStop = false;
            this.grpTopArea.Text = "DriverClientArea - Top";
            // 
            // lstTopClient
            // 
            this.lstTopClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTopClient.FormattingEnabled = true;
            this.lstTopClient.Location = new System.Drawing.Point(3, 16);
            this.lstTopClient.Name = "lstTopClient";
            this.lstTopClient.Size = new System.Drawing.Size(662, 180);
            this.lstTopClient.TabIndex = 0;
            // 
            // grpBottomArea
            // 
            this.grpBottomArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBottomArea.Location = new System.Drawing.Point(0, 0);
            this.grpBottomArea.Name = "grpBottomArea";
            this.grpBottomArea.Size = new System.Drawing.Size(668, 208);
            this.grpBottomArea.TabIndex = 0;
            this.grpBottomArea.TabStop = false;
            this.grpBottomArea.Text = "DriverClientArea - Bottom";
            // 
            // btnDriverItems
            // 
            this.btnDriverItems.Location = new System.Drawing.Point(182, 148);
            this.btnDriverItems.Name = "btnDriverItems";
            this.btnDriverItems.Size = new System.Drawing.Size(122, 23);
            this.btnDriverItems.TabIndex = 19;
            this.btnDriverItems.Text = "Test Driver Items";
            this.btnDriverItems.UseVisualStyleBackColor = true;
            this.btnDriverItems.Click += new System.EventHandler(this.btnDriverItems_Click);
            // 
            // btnDoRun
            // 
            this.btnDoRun.Location = new System.Drawing.Point(35, 122);
            this.btnDoRun.Name = "btnDoRun";
            this.btnDoRun.Size = new System.Drawing.Size(122, 23);
            this.btnDoRun.TabIndex = 14;
            this.btnDoRun.Text = "Papa Do Run Run";
            this.btnDoRun.UseVisualStyleBackColor = true;
            this.btnDoRun.Click += new System.EventHandler(this.btnDoRun_Click);
            // 
            // lblConn
            // 
            this.lblConn.AutoSize = true;
            this.lblConn.Location = new System.Drawing.Point(34, 183);
            this.lblConn.Name = "lblConn";
            this.lblConn.Size = new System.Drawing.Size(92, 13);
            this.lblConn.TabIndex = 22;
            this.lblConn.Text = "Connection State:";
            // 
            // lblConnectionState
            // 
            this.lblConnectionState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConnectionState.Location = new System.Drawing.Point(132, 181);
            this.lblConnectionState.Name = "lblConnectionState";
            this.lblConnectionState.Size = new System.Drawing.Size(117, 17);
            this.lblConnectionState.TabIndex = 23;
            this.lblConnectionState.Text = "n/a";
            // 
            // lblReadyState
            // 
            this.lblReadyState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblReadyState.Location = new System.Drawing.Point(132, 205);
            this.lblReadyState.Name = "lblReadyState";
            this.lblReadyState.Size = new System.Drawing.Size(117, 17);
            this.lblReadyState.TabIndex = 27;
            this.lblReadyState.Text = "n/a";
            // 
            // lblReady
            // 
            this.lblReady.AutoSize = true;
            this.lblReady.Location = new System.Drawing.Point(34, 207);
            this.lblReady.Name = "lblReady";
            this.lblReady.Size = new System.Drawing.Size(69, 13);
            this.lblReady.TabIndex = 26;
            this.lblReady.Text = "Ready State:";
            // 
            // lblRunState
            // 
            this.lblRunState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRunState.Location = new System.Drawing.Point(329, 205);
            this.lblRunState.Name = "lblRunState";
            this.lblRunState.Size = new System.Drawing.Size(117, 17);
            this.lblRunState.TabIndex = 29;
            this.lblRunState.Text = "n/a";
            // 
            // lblRun
            // 
            this.lblRun.AutoSize = true;
            this.lblRun.Location = new System.Drawing.Point(265, 207);
            this.lblRun.Name = "lblRun";
            this.lblRun.Size = new System.Drawing.Size(58, 13);
            this.lblRun.TabIndex = 28;
            this.lblRun.Text = "Run State:";
            // 
            // lblErrorState
            // 
            this.lblErrorState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblErrorState.Location = new System.Drawing.Point(329, 181);
            this.lblErrorState.Name = "lblErrorState";
            this.lblErrorState.Size = new System.Drawing.Size(117, 17);
            this.lblErrorState.TabIndex = 25;
            this.lblErrorState.Text = "n/a";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(265, 183);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(60, 13);
            this.lblError.TabIndex = 24;
            this.lblError.Text = "Error State:";
            // 
            // btnStopRun
            // 
            this.btnStopRun.Location = new System.Drawing.Point(182, 122);
            this.btnStopRun.Name = "btnStopRun";
            this.btnStopRun.Size = new System.Drawing.Size(122, 23);
            this.btnStopRun.TabIndex = 15;
            this.btnStopRun.Text = "Stop Run";
            this.btnStopRun.UseVisualStyleBackColor = true;
            // 
            // btnAbortRun
            // 
            this.btnAbortRun.Location = new System.Drawing.Point(329, 122);
            this.btnAbortRun.Name = "btnAbortRun";
            this.btnAbortRun.Size = new System.Drawing.Size(122, 23);
            this.btnAbortRun.TabIndex = 16;
            this.btnAbortRun.Text = "Abort Run";
            this.btnAbortRun.UseVisualStyleBackColor = true;
            // 
            // comboUICulture
            // 
            this.comboUICulture.DisplayMember = "EnglishName";
            this.comboUICulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUICulture.FormattingEnabled = true;
            this.comboUICulture.Location = new System.Drawing.Point(6, 18);
            this.comboUICulture.Name = "comboUICulture";
            this.comboUICulture.Size = new System.Drawing.Size(143, 21);
            this.comboUICulture.TabIndex = 0;
            this.comboUICulture.SelectedIndexChanged += new System.EventHandler(this.comboUICulture_SelectedIndexChanged);
            // 
            // groupUICulture
            // 
            this.groupUICulture.Controls.Add(this.comboUICulture);
            this.groupUICulture.Location = new System.Drawing.Point(558, 181);
            this.groupUICulture.Name = "groupUICulture";
            this.groupUICulture.Size = new System.Drawing.Size(155, 48);
            this.groupUICulture.TabIndex = 31;
            this.groupUICulture.TabStop = false;
            this.groupUICulture.Text = "UI Culture";
            // 
            // btnShowStatusForm
            // 
            this.btnShowStatusForm.Location = new System.Drawing.Point(476, 122);
            this.btnShowStatusForm.Name = "btnShowStatusForm";
            this.btnShowStatusForm.Size = new System.Drawing.Size(122, 23);
            this.btnShowStatusForm.TabIndex = 17;
            this.btnShowStatusForm.Text = "Show Status Form";
            this.btnShowStatusForm.UseVisualStyleBackColor = true;
            this.btnShowStatusForm.Click += new System.EventHandler(this.btnShowStatusForm_Click);
            // 
            // grpGC
            // 
            this.grpGC.Controls.Add(this.cmbGCType);
            this.grpGC.Location = new System.Drawing.Point(455, 181);
            this.grpGC.Name = "grpGC";
            this.grpGC.Size = new System.Drawing.Size(96, 48);
            this.grpGC.TabIndex = 30;
            this.grpGC.TabStop = false;
            this.grpGC.Text = "GC Type";
            // 
            // cmbGCType
            // 
            this.cmbGCType.FormattingEnabled = true;
            this.cmbGCType.Location = new System.Drawing.Point(6, 18);
            this.cmbGCType.Name = "cmbGCType";
            this.cmbGCType.Size = new System.Drawing.Size(87, 21);
            this.cmbGCType.TabIndex = 0;
            // 
            // chkForbidMethodEdits
            // 
            this.chkForbidMethodEdits.AutoSize = true;
            this.chkForbidMethodEdits.Checked = true;
            this.chkForbidMethodEdits.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkForbidMethodEdits.Location = new System.Drawing.Point(329, 106);
            this.chkForbidMethodEdits.Name = "chkForbidMethodEdits";
            this.chkForbidMethodEdits.Size = new System.Drawing.Size(120, 17);
            this.chkForbidMethodEdits.TabIndex = 12;
            this.chkForbidMethodEdits.Text = "Forbid Method Edits";
            this.chkForbidMethodEdits.UseVisualStyleBackColor = true;
            // 
            // chkForbidConfigChanges
            // 
            this.chkForbidConfigChanges.AutoSize = true;
            this.chkForbidConfigChanges.Checked = true;
            this.chkForbidConfigChanges.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkForbidConfigChanges.Location = new System.Drawing.Point(478, 106);
            this.chkForbidConfigChanges.Name = "chkForbidConfigChanges";
            this.chkForbidConfigChanges.Size = new System.Drawing.Size(114, 17);
            this.chkForbidConfigChanges.TabIndex = 13;
            this.chkForbidConfigChanges.Text = "Forbid Config Edits";
            this.chkForbidConfigChanges.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.pretreatmentToolStripMenuItem,
            this.sequenceToolStripMenuItem,
            this.editMenuItem,
            this.configureMenuItem,
            this.mnuDebug});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(748, 24);
            this.menuStrip1.TabIndex = 37;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printMethodToolStripMenuItem,
            this.printXMLToolStripMenuItem,
            this.printOtherMethodToolStripMenuItem,
            this.compareMethodToolStripMenuItem,
            this.setGCFromFilesToolStripMenuItem,
            this.saveGCToFilesToolStripMenuItem,
            this.saveTraceDataToolStripMenuItem,
            this.printSamplePrepToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // printMethodToolStripMenuItem
            // 
            this.printMethodToolStripMenuItem.Name = "printMethodToolStripMenuItem";
            this.printMethodToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.printMethodToolStripMenuItem.Text = "&Print Method";
            this.printMethodToolStripMenuItem.Click += new System.EventHandler(this.printMethodToolStripMenuItem_Click);
            // 
            // printXMLToolStripMenuItem
            // 
            this.printXMLToolStripMenuItem.Name = "printXMLToolStripMenuItem";
            this.printXMLToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.printXMLToolStripMenuItem.Text = "Print XML Method";
            this.printXMLToolStripMenuItem.Click += new System.EventHandler(this.printXMLToolStripMenuItem_Click);
            // 
            // printOtherMethodToolStripMenuItem
            // 
            this.printOtherMethodToolStripMenuItem.Name = "printOtherMethodToolStripMenuItem";
            this.printOtherMethodToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.printOtherMethodToolStripMenuItem.Text = "Print Other Method";
            this.printOtherMethodToolStripMenuItem.Click += new System.EventHandler(this.printOtherMethodToolStripMenuItem_Click);
            // 
            // compareMethodToolStripMenuItem
            // 
            this.compareMethodToolStripMenuItem.Name = "compareMethodToolStripMenuItem";
            this.compareMethodToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.compareMethodToolStripMenuItem.Text = "&Compare with Method...";
            this.compareMethodToolStripMenuItem.Click += new System.EventHandler(this.compareMethodToolStripMenuItem_Click);
            // 
            // setGCFromFilesToolStripMenuItem
            // 
            this.setGCFromFilesToolStripMenuItem.Name = "setGCFromFilesToolStripMenuItem";
            this.setGCFromFilesToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.setGCFromFilesToolStripMenuItem.Text = "&Set GC from Files";
            this.setGCFromFilesToolStripMenuItem.Click += new System.EventHandler(this.SetGCFromFilesToolStripMenuItem_Click);
            // 
            // saveGCToFilesToolStripMenuItem
            // 
            this.saveGCToFilesToolStripMenuItem.Name = "saveGCToFilesToolStripMenuItem";
            this.saveGCToFilesToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.saveGCToFilesToolStripMenuItem.Text = "Sa&ve GC to Files";
            this.saveGCToFilesToolStripMenuItem.Click += new System.EventHandler(this.saveGCToFilesToolStripMenuItem_Click);
            // 
            // saveTraceDataToolStripMenuItem
            // 
            this.saveTraceDataToolStripMenuItem.Name = "saveTraceDataToolStripMenuItem";
            this.saveTraceDataToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.saveTraceDataToolStripMenuItem.Text = "Save Trace &Data";
            this.saveTraceDataToolStripMenuItem.Click += new System.EventHandler(this.saveTraceDataToolStripMenuItem_Click);
            // 
            // printSamplePrepToolStripMenuItem
            // 
            this.printSamplePrepToolStripMenuItem.Name = "printSamplePrepToolStripMenuItem";
            this.printSamplePrepToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.printSamplePrepToolStripMenuItem.Text = "Print SamplePrep";
            this.printSamplePrepToolStripMenuItem.Click += new System.EventHandler(this.printSamplePrepToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusFormToolStripMenuItem,
            this.mnuViewSignals,
            this.mnuViewData});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // statusFormToolStripMenuItem
            // 
            this.statusFormToolStripMenuItem.Name = "statusFormToolStripMenuItem";
            this.statusFormToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.statusFormToolStripMenuItem.Text = "&Status Form";
            this.statusFormToolStripMenuItem.Click += new System.EventHandler(this.statusFormToolStripMenuItem_Click);
            // 
            // mnuViewSignals
            // 
            this.mnuViewSignals.Name = "mnuViewSignals";
            this.mnuViewSignals.Size = new System.Drawing.Size(152, 22);
            this.mnuViewSignals.Text = "Signals";
            // 
            // pretreatmentToolStripMenuItem
            // 
            this.pretreatmentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.pretreatmentToolStripMenuItem.Name = "pretreatmentToolStripMenuItem";
            this.pretreatmentToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.pretreatmentToolStripMenuItem.Text = "&Pretreatment";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.editToolStripMenuItem.Text = "&Edit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // sequenceToolStripMenuItem
            // 
            this.sequenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reserveResourcesToolStripMenuItem,
            this.InASequenceToolStripMenuItem});
            this.sequenceToolStripMenuItem.Name = "sequenceToolStripMenuItem";
            this.sequenceToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.sequenceToolStripMenuItem.Text = "Sequence";
            this.sequenceToolStripMenuItem.Click += new System.EventHandler(this.sequenceToolStripMenuItem_Click);
            // 
            // reserveResourcesToolStripMenuItem
            // 
            this.reserveResourcesToolStripMenuItem.Name = "reserveResourcesToolStripMenuItem";
            this.reserveResourcesToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.reserveResourcesToolStripMenuItem.Text = "ReserveResources";
            this.reserveResourcesToolStripMenuItem.Click += new System.EventHandler(this.reserveResourcesToolStripMenuItem_Click);
            // 
            // InASequenceToolStripMenuItem
            // 
            this.InASequenceToolStripMenuItem.Name = "InASequenceToolStripMenuItem";
            this.InASequenceToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.InASequenceToolStripMenuItem.Text = "In A Sequence";
            this.InASequenceToolStripMenuItem.Click += new System.EventHandler(this.InASequenceToolStripMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.injectorToolStripMenuItem,
            this.valveToolStripMenuItem,
            this.inletToolStripMenuItem,
            this.columnToolStripMenuItem,
            this.ovenToolStripMenuItem,
            this.detectorToolStripMenuItem,
            this.auxToolStripMenuItem,
            this.runTimeEventsToolStripMenuItem,
            this.signalToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.appsToolStripMenuItem,
            this.countersToolStripMenuItem,
            this.readinessToolStripMenuItem,
            this.calculatorsToolStripMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editMenuItem.Text = "&Edit";
            // 
            // injectorToolStripMenuItem
            // 
            this.injectorToolStripMenuItem.Name = "injectorToolStripMenuItem";
            this.injectorToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.injectorToolStripMenuItem.Tag = "INJ";
            this.injectorToolStripMenuItem.Text = "Injector";
            // 
            // valveToolStripMenuItem
            // 
            this.valveToolStripMenuItem.Name = "valveToolStripMenuItem";
            this.valveToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.valveToolStripMenuItem.Tag = "";
            this.valveToolStripMenuItem.Text = "Valve";
            // 
            // inletToolStripMenuItem
            // 
            this.inletToolStripMenuItem.Name = "inletToolStripMenuItem";
            this.inletToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.inletToolStripMenuItem.Text = "Inlet";
            // 
            // columnToolStripMenuItem
            // 
            this.columnToolStripMenuItem.Name = "columnToolStripMenuItem";
            this.columnToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.columnToolStripMenuItem.Tag = "CFT";
            this.columnToolStripMenuItem.Text = "Column";
            // 
            // ovenToolStripMenuItem
            // 
            this.ovenToolStripMenuItem.Name = "ovenToolStripMenuItem";
            this.ovenToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ovenToolStripMenuItem.Text = "Oven";
            // 
            // detectorToolStripMenuItem
            // 
            this.detectorToolStripMenuItem.Name = "detectorToolStripMenuItem";
            this.detectorToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.detectorToolStripMenuItem.Text = "Detector";
            // 
            // auxToolStripMenuItem
            // 
            this.auxToolStripMenuItem.Name = "auxToolStripMenuItem";
            this.auxToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.auxToolStripMenuItem.Text = "Thermal_Aux";
            // 
            // runTimeEventsToolStripMenuItem
            // 
            this.runTimeEventsToolStripMenuItem.Name = "runTimeEventsToolStripMenuItem";
            this.runTimeEventsToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.runTimeEventsToolStripMenuItem.Text = "Events";
            // 
            // signalToolStripMenuItem
            // 
            this.signalToolStripMenuItem.Name = "signalToolStripMenuItem";
            this.signalToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.signalToolStripMenuItem.Text = "Signals";
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.configurationToolStripMenuItem.Text = "Configuration";
            // 
            // appsToolStripMenuItem
            // 
            this.appsToolStripMenuItem.Name = "appsToolStripMenuItem";
            this.appsToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.appsToolStripMenuItem.Text = "Apps";
            // 
            // countersToolStripMenuItem
            // 
            this.countersToolStripMenuItem.Name = "countersToolStripMenuItem";
            this.countersToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.countersToolStripMenuItem.Text = "Counters";
            // 
            // readinessToolStripMenuItem
            // 
            this.readinessToolStripMenuItem.Name = "readinessToolStripMenuItem";
            this.readinessToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.readinessToolStripMenuItem.Text = "Readiness";
            // 
            // calculatorsToolStripMenuItem
            // 
            this.calculatorsToolStripMenuItem.Name = "calculatorsToolStripMenuItem";
            this.calculatorsToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.calculatorsToolStripMenuItem.Text = "Calculators";
            // 
            // configureMenuItem
            // 
            this.configureMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectivityToolStripMenuItem,
            this.autoConfigureToolStripMenuItem});
            this.configureMenuItem.Name = "configureMenuItem";
            this.configureMenuItem.Size = new System.Drawing.Size(72, 20);
            this.configureMenuItem.Text = "&Configure";
            // 
            // connectivityToolStripMenuItem
            // 
            this.connectivityToolStripMenuItem.Name = "connectivityToolStripMenuItem";
            this.connectivityToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.connectivityToolStripMenuItem.Text = "Connectivity";
            // 
            // autoConfigureToolStripMenuItem
            // 
            this.autoConfigureToolStripMenuItem.Name = "autoConfigureToolStripMenuItem";
            this.autoConfigureToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.autoConfigureToolStripMenuItem.Text = "Auto Configure";
            // 
            // mnuDebug
            // 
            this.mnuDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDebugSnapshot,
            this.mnuDebugCollectGarbage,
            this.mnuDebugAutomateMethodEdit,
            this.mnuDebugAutomateConfigEdit,
            this.mnuDebugSendConfig,
            this.mnuDebugICFTest});
            this.mnuDebug.Name = "mnuDebug";
            this.mnuDebug.Size = new System.Drawing.Size(54, 20);
            this.mnuDebug.Text = "&Debug";
            // 
            // mnuDebugSnapshot
            // 
            this.mnuDebugSnapshot.Name = "mnuDebugSnapshot";
            this.mnuDebugSnapshot.Size = new System.Drawing.Size(236, 22);
            this.mnuDebugSnapshot.Text = "&Snapshot";
            // 
            // mnuDebugCollectGarbage
            // 
            this.mnuDebugCollectGarbage.Name = "mnuDebugCollectGarbage";
            this.mnuDebugCollectGarbage.Size = new System.Drawing.Size(236, 22);
            this.mnuDebugCollectGarbage.Text = "Collect &Garbage";
            // 
            // mnuDebugAutomateMethodEdit
            // 
            this.mnuDebugAutomateMethodEdit.Name = "mnuDebugAutomateMethodEdit";
            this.mnuDebugAutomateMethodEdit.Size = new System.Drawing.Size(236, 22);
            this.mnuDebugAutomateMethodEdit.Text = "Automate &Method Edit";
            // 
            // mnuDebugAutomateConfigEdit
            // 
            this.mnuDebugAutomateConfigEdit.Name = "mnuDebugAutomateConfigEdit";
            this.mnuDebugAutomateConfigEdit.Size = new System.Drawing.Size(236, 22);
            this.mnuDebugAutomateConfigEdit.Text = "Automate &Config Edit";
            // 
            // mnuDebugSendConfig
            // 
            this.mnuDebugSendConfig.Name = "mnuDebugSendConfig";
            this.mnuDebugSendConfig.Size = new System.Drawing.Size(236, 22);
            this.mnuDebugSendConfig.Text = "Send Config Object to Method";
            // 
            // mnuDebugICFTest
            // 
            this.mnuDebugICFTest.Name = "mnuDebugICFTest";
            this.mnuDebugICFTest.Size = new System.Drawing.Size(236, 22);
            this.mnuDebugICFTest.Text = "ICFTest";
            // 
            // txtPoll
            // 
            this.txtPoll.Location = new System.Drawing.Point(538, 151);
            this.txtPoll.Name = "txtPoll";
            this.txtPoll.Size = new System.Drawing.Size(60, 20);
            this.txtPoll.TabIndex = 38;
            this.txtPoll.Text = "1000";
            // 
            // lblPoll
            // 
            this.lblPoll.AutoSize = true;
            this.lblPoll.Location = new System.Drawing.Point(488, 154);
            this.lblPoll.Name = "lblPoll";
            this.lblPoll.Size = new System.Drawing.Size(46, 13);
            this.lblPoll.TabIndex = 39;
            this.lblPoll.Text = "Poll, ms:";
            // 
            // txtRuns
            // 
            this.txtRuns.Location = new System.Drawing.Point(5, 123);
            this.txtRuns.Name = "txtRuns";
            this.txtRuns.Size = new System.Drawing.Size(25, 20);
            this.txtRuns.TabIndex = 40;
            this.txtRuns.Text = "1";
            this.txtRuns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // mnuViewData
            // 
            this.mnuViewData.Name = "mnuViewData";
            this.mnuViewData.Size = new System.Drawing.Size(152, 22);
            this.mnuViewData.Text = "Data";
            this.mnuViewData.Click += new System.EventHandler(this.mnuViewData_Click);
            // 
            // frmMain
            // 
            this.AcceptButton = this.btnConnect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 702);
            this.Controls.Add(this.txtRuns);
            this.Controls.Add(this.lblPoll);
            this.Controls.Add(this.txtPoll);
            this.Controls.Add(this.chkForbidMethodEdits);
            this.Controls.Add(this.grpGC);
            this.Controls.Add(this.btnShowStatusForm);
            this.Controls.Add(this.btnAbortRun);
            this.Controls.Add(this.btnStopRun);
            this.Controls.Add(this.lblErrorState);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblRunState);
            this.Controls.Add(this.lblRun);
            this.Controls.Add(this.lblReadyState);
            this.Controls.Add(this.lblReady);
            this.Controls.Add(this.lblConnectionState);
            this.Controls.Add(this.lblConn);
            this.Controls.Add(this.btnDriverItems);
            this.Controls.Add(this.btnDoRun);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnTestSignals);
            this.Controls.Add(this.grpSignal);
            this.Controls.Add(this.btnEditMethod);
            this.Controls.Add(this.btnEditConfig);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnCollectMonitorTrace);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblConnectString);
            this.Controls.Add(this.btnLoadControl);
            this.Controls.Add(this.btnSelectGC);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.groupUICulture);
            this.Controls.Add(this.chkForbidConfigChanges);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "OZ (Ohana Driver Test Data System)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.grpSignal.ResumeLayout(false);
            this.grpSignal.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.grpTopArea.ResumeLayout(false);
            this.groupUICulture.ResumeLayout(false);
            this.grpGC.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnSelectGC;
        private System.Windows.Forms.Button btnLoadControl;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblConnectString;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnCollectMonitorTrace;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnEditConfig;
        private System.Windows.Forms.Button btnEditMethod;
        private System.Windows.Forms.GroupBox grpSignal;
        private System.Windows.Forms.RadioButton rbSignal1;
        private System.Windows.Forms.RadioButton rbSignal2;
        private System.Windows.Forms.RadioButton rbSignal3;
        private System.Windows.Forms.RadioButton rbSignal4;
        private System.Windows.Forms.RadioButton rbTestPlot;
        private System.Windows.Forms.Button btnTestSignals;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox grpTopArea;
        private System.Windows.Forms.GroupBox grpBottomArea;
        private System.Windows.Forms.Button btnDriverItems;
        private System.Windows.Forms.Button btnDoRun;
        private System.Windows.Forms.Label lblConn;
        private System.Windows.Forms.Label lblConnectionState;
        private System.Windows.Forms.Label lblReadyState;
        private System.Windows.Forms.Label lblReady;
        private System.Windows.Forms.Label lblRunState;
        private System.Windows.Forms.Label lblRun;
        private System.Windows.Forms.Label lblErrorState;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Button btnStopRun;
        private System.Windows.Forms.Button btnAbortRun;
        private System.Windows.Forms.ComboBox comboUICulture;
        private System.Windows.Forms.GroupBox groupUICulture;
        private System.Windows.Forms.Button btnShowStatusForm;
        private System.Windows.Forms.GroupBox grpGC;
        private System.Windows.Forms.ComboBox cmbGCType;
        private System.Windows.Forms.CheckBox chkForbidMethodEdits;
        private System.Windows.Forms.CheckBox chkForbidConfigChanges;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pretreatmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusFormToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem injectorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem valveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inletToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem columnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reserveResourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ovenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detectorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runTimeEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectivityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMethodToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setGCFromFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuDebug;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugSnapshot;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugCollectGarbage;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugAutomateMethodEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugAutomateConfigEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuViewSignals;
        private System.Windows.Forms.ToolStripMenuItem printSamplePrepToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugSendConfig;
        private System.Windows.Forms.ListBox lstTopClient;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugICFTest;
        private System.Windows.Forms.ToolStripMenuItem InASequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGCToFilesToolStripMenuItem;
        private System.Windows.Forms.TextBox txtPoll;
        private System.Windows.Forms.Label lblPoll;
        private System.Windows.Forms.ToolStripMenuItem saveTraceDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoConfigureToolStripMenuItem;
        private System.Windows.Forms.TextBox txtRuns;
        private System.Windows.Forms.ToolStripMenuItem readinessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculatorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem appsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem countersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compareMethodToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printOtherMethodToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuViewData;
    }
}
