namespace OzDriverTester
{
    public partial class frmMethod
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
                // User-defined shutdown code
                Shutdown();

                // Framework-generated code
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
            this.components = new System.ComponentModel.Container();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpMethod = new System.Windows.Forms.GroupBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoad.Click += new System.EventHandler(mnuFileLoad_Click);
            this.mnuFileLoadMethRes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoadMethRes.Click += new System.EventHandler(mnuFileLoadMethRes_Click);
            this.mnuFileLoadReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoadReadOnly.Click += new System.EventHandler(mnuFileLoadReadOnly_Click);
            this.mnuFileIsMethodDirty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileIsMethodDirty.Click += new System.EventHandler(this.mnuFileIsMethodDirty_Click);
            this.mnuFileReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave.Click += new System.EventHandler(mnuFileSave_Click);
            this.mnuFileShowMethodListing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileShowMethodListing.Click += new System.EventHandler(this.mnuFileShowMethodListing_Click);
            this.mnuFileShowXML = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileShowXML.Click += new System.EventHandler(mnuFileShowXML_Click);
            this.mnuFileShowAuditTrail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileShowAuditTrail.Click += new System.EventHandler(this.mnuFileShowAuditTrail_Click);
            this.mnuFileShowXmlAuditTrail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileShowXmlAuditTrail.Click += new System.EventHandler(mnuFileShowXmlAuditTrail_Click);
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExit.Click += new System.EventHandler(mnuFileExit_Click);
            this.mnuDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugReload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugCollectGarbage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnDownload.Click += new System.EventHandler(this.btnOK_Click);
            this.btnGetSignalInfo = new System.Windows.Forms.Button();
            this.btnGetSignalInfo.Click += new System.EventHandler(this.btnGetSignalInfo_Click);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.btnDownloadWithAuditTrail = new System.Windows.Forms.Button();
            this.btnDownloadWithAuditTrail.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Location = new System.Drawing.Point(16, 502);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(96, 44);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // grpMethod
            // 
            this.grpMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMethod.Location = new System.Drawing.Point(15, 39);
            this.grpMethod.Name = "grpMethod";
            this.grpMethod.Size = new System.Drawing.Size(749, 450);
            this.grpMethod.TabIndex = 5;
            this.grpMethod.TabStop = false;
            this.grpMethod.Text = "Edit Method Area";
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(664, 502);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(96, 44);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "Done\r\n(Cancel)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFle,
            this.mnuDebug});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(776, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFle
            // 
            this.mnuFle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileLoad,
            this.mnuFileLoadMethRes,
            this.mnuFileLoadReadOnly,
            this.mnuFileIsMethodDirty,
            this.mnuFileReadOnly,
            this.mnuFileSave,
            this.mnuFileShowMethodListing,
            this.mnuFileShowXML,
            this.mnuFileShowAuditTrail,
            this.mnuFileShowXmlAuditTrail,
            this.mnuFileExit});
            this.mnuFle.Name = "mnuFle";
            this.mnuFle.Size = new System.Drawing.Size(37, 20);
            this.mnuFle.Text = "&File";
            // 
            // mnuFileLoad
            // 
            this.mnuFileLoad.Name = "mnuFileLoad";
            this.mnuFileLoad.Size = new System.Drawing.Size(218, 22);
            this.mnuFileLoad.Text = "&Load";
            // 
            // mnuFileLoadMethRes
            // 
            this.mnuFileLoadMethRes.Name = "mnuFileLoadMethRes";
            this.mnuFileLoadMethRes.Size = new System.Drawing.Size(218, 22);
            this.mnuFileLoadMethRes.Text = "Load w/Method &Resolution";
            // 
            // mnuFileLoadReadOnly
            // 
            this.mnuFileLoadReadOnly.Name = "mnuFileLoadReadOnly";
            this.mnuFileLoadReadOnly.Size = new System.Drawing.Size(218, 22);
            this.mnuFileLoadReadOnly.Text = "Load Read-&Only Method";
            // 
            // mnuFileIsMethodDirty
            // 
            this.mnuFileIsMethodDirty.Name = "mnuFileIsMethodDirty";
            this.mnuFileIsMethodDirty.Size = new System.Drawing.Size(218, 22);
            this.mnuFileIsMethodDirty.Text = "Is Method &Dirty ?";
            // 
            // mnuFileReadOnly
            // 
            this.mnuFileReadOnly.Name = "mnuFileReadOnly";
            this.mnuFileReadOnly.Size = new System.Drawing.Size(218, 22);
            this.mnuFileReadOnly.Text = "Read Only";
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Size = new System.Drawing.Size(218, 22);
            this.mnuFileSave.Text = "&Save Method to Disk";
            // 
            // mnuFileShowMethodListing
            // 
            this.mnuFileShowMethodListing.Name = "mnuFileShowMethodListing";
            this.mnuFileShowMethodListing.Size = new System.Drawing.Size(218, 22);
            this.mnuFileShowMethodListing.Text = "Show Method &Listing";
            // 
            // mnuFileShowXML
            // 
            this.mnuFileShowXML.Name = "mnuFileShowXML";
            this.mnuFileShowXML.Size = new System.Drawing.Size(218, 22);
            this.mnuFileShowXML.Text = "Show Method XML Listing";
            // 
            // mnuFileShowAuditTrail
            // 
            this.mnuFileShowAuditTrail.Name = "mnuFileShowAuditTrail";
            this.mnuFileShowAuditTrail.Size = new System.Drawing.Size(218, 22);
            this.mnuFileShowAuditTrail.Text = "Show Audit Trail";
            // 
            // mnuFileShowXmlAuditTrail
            // 
            this.mnuFileShowXmlAuditTrail.Name = "mnuFileShowXmlAuditTrail";
            this.mnuFileShowXmlAuditTrail.Size = new System.Drawing.Size(218, 22);
            this.mnuFileShowXmlAuditTrail.Text = "Show XML Audit Trail";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(218, 22);
            this.mnuFileExit.Text = "E&xit";
            // 
            // mnuDebug
            // 
            this.mnuDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDebugReload,
            this.mnuDebugSnapshot,
            this.mnuDebugCollectGarbage});
            this.mnuDebug.Name = "mnuDebug";
            this.mnuDebug.Size = new System.Drawing.Size(54, 20);
            this.mnuDebug.Text = "&Debug";
            // 
            // mnuDebugReload
            // 
            this.mnuDebugReload.Name = "mnuDebugReload";
            this.mnuDebugReload.Size = new System.Drawing.Size(158, 22);
            this.mnuDebugReload.Text = "&Reload Method";
            // 
            // mnuDebugSnapshot
            // 
            this.mnuDebugSnapshot.Name = "mnuDebugSnapshot";
            this.mnuDebugSnapshot.Size = new System.Drawing.Size(158, 22);
            this.mnuDebugSnapshot.Text = "&Snapshot";
            // 
            // mnuDebugCollectGarbage
            // 
            this.mnuDebugCollectGarbage.Name = "mnuDebugCollectGarbage";
            this.mnuDebugCollectGarbage.Size = new System.Drawing.Size(158, 22);
            this.mnuDebugCollectGarbage.Text = "Collect &Garbage";
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(448, 502);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(96, 44);
            this.btnDownload.TabIndex = 10;
            this.btnDownload.Text = "Apply\r\n(Download)";
            this.btnDownload.UseVisualStyleBackColor = true;
            // 
            // btnGetSignalInfo
            // 
            this.btnGetSignalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetSignalInfo.Location = new System.Drawing.Point(124, 502);
            this.btnGetSignalInfo.Name = "btnGetSignalInfo";
            this.btnGetSignalInfo.Size = new System.Drawing.Size(96, 44);
            this.btnGetSignalInfo.TabIndex = 11;
            this.btnGetSignalInfo.Text = "Get Signal Info";
            this.btnGetSignalInfo.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            // 
            // btnDownloadWithAuditTrail
            // 
            this.btnDownloadWithAuditTrail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadWithAuditTrail.Location = new System.Drawing.Point(340, 502);
            this.btnDownloadWithAuditTrail.Name = "btnDownloadWithAuditTrail";
            this.btnDownloadWithAuditTrail.Size = new System.Drawing.Size(96, 44);
            this.btnDownloadWithAuditTrail.TabIndex = 12;
            this.btnDownloadWithAuditTrail.Text = "Download with Audit Trail";
            this.btnDownloadWithAuditTrail.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(556, 502);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 44);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK (Exit&&Download!)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.Location = new System.Drawing.Point(232, 502);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(96, 44);
            this.btnUpload.TabIndex = 13;
            this.btnUpload.Text = "Upload Method from GC";
            this.btnUpload.UseVisualStyleBackColor = true;
            // 
            // frmMethod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 560);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnDownloadWithAuditTrail);
            this.Controls.Add(this.btnGetSignalInfo);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.grpMethod);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMethod";
            this.ShowInTaskbar = false;
            this.Text = "Method Dialog";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox grpMethod;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFle;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLoad;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnGetSignalInfo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLoadMethRes;
        private System.Windows.Forms.Button btnDownloadWithAuditTrail;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLoadReadOnly;
        private System.Windows.Forms.ToolStripMenuItem mnuFileIsMethodDirty;
        private System.Windows.Forms.ToolStripMenuItem mnuFileShowMethodListing;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.ToolStripMenuItem mnuDebug;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugReload;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugSnapshot;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugCollectGarbage;
        private System.Windows.Forms.ToolStripMenuItem mnuFileReadOnly;
        private System.Windows.Forms.ToolStripMenuItem mnuFileShowXML;
        private System.Windows.Forms.ToolStripMenuItem mnuFileShowAuditTrail;
        private System.Windows.Forms.ToolStripMenuItem mnuFileShowXmlAuditTrail;
    }
}
