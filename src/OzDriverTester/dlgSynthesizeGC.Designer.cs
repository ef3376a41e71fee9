namespace OzDriverTester
{
    partial class dlgSynthesizeGC
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cboInlet;
        private System.Windows.Forms.ComboBox cboDet;
        private System.Windows.Forms.GroupBox grpInlets;
        private System.Windows.Forms.Label lblBackInlet;
        private System.Windows.Forms.Label lblFrontInlet;
        private System.Windows.Forms.Label lblFrontDet;
        private System.Windows.Forms.Label lblBackDet;
        private System.Windows.Forms.GroupBox grpDetectors;
        private System.Windows.Forms.Label lblAuxDet;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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
            this.cboInlet = new System.Windows.Forms.ComboBox();
            this.cboDet = new System.Windows.Forms.ComboBox();
            this.grpInlets = new System.Windows.Forms.GroupBox();
            this.lblBackInlet = new System.Windows.Forms.Label();
            this.lblFrontInlet = new System.Windows.Forms.Label();
            this.lblFrontDet = new System.Windows.Forms.Label();
            this.lblBackDet = new System.Windows.Forms.Label();
            this.grpDetectors = new System.Windows.Forms.GroupBox();
            this.lblAuxDet = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpInlets.SuspendLayout();
            this.grpDetectors.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboInlet
            // 
            this.cboInlet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInlet.FormattingEnabled = true;
            this.cboInlet.Location = new System.Drawing.Point(91, 19);
            this.cboInlet.Name = "cboInlet";
            this.cboInlet.Size = new System.Drawing.Size(142, 21);
            this.cboInlet.TabIndex = 2;
            // 
            // cboDet
            // 
            this.cboDet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDet.FormattingEnabled = true;
            this.cboDet.Location = new System.Drawing.Point(91, 19);
            this.cboDet.Name = "cboDet";
            this.cboDet.Size = new System.Drawing.Size(142, 21);
            this.cboDet.TabIndex = 7;
            // 
            // grpInlets
            // 
            this.grpInlets.Controls.Add(this.lblBackInlet);
            this.grpInlets.Controls.Add(this.lblFrontInlet);
            this.grpInlets.Controls.Add(this.cboInlet);
            this.grpInlets.Location = new System.Drawing.Point(38, 32);
            this.grpInlets.Name = "grpInlets";
            this.grpInlets.Size = new System.Drawing.Size(252, 284);
            this.grpInlets.TabIndex = 8;
            this.grpInlets.TabStop = false;
            this.grpInlets.Text = "Inlets";
            // 
            // lblBackInlet
            // 
            this.lblBackInlet.AutoSize = true;
            this.lblBackInlet.Location = new System.Drawing.Point(44, 43);
            this.lblBackInlet.Name = "lblBackInlet";
            this.lblBackInlet.Size = new System.Drawing.Size(32, 13);
            this.lblBackInlet.TabIndex = 4;
            this.lblBackInlet.Text = "Back";
            // 
            // lblFrontInlet
            // 
            this.lblFrontInlet.AutoSize = true;
            this.lblFrontInlet.Location = new System.Drawing.Point(44, 22);
            this.lblFrontInlet.Name = "lblFrontInlet";
            this.lblFrontInlet.Size = new System.Drawing.Size(31, 13);
            this.lblFrontInlet.TabIndex = 3;
            this.lblFrontInlet.Text = "Front";
            // 
            // lblFrontDet
            // 
            this.lblFrontDet.AutoSize = true;
            this.lblFrontDet.Location = new System.Drawing.Point(44, 43);
            this.lblFrontDet.Name = "lblFrontDet";
            this.lblFrontDet.Size = new System.Drawing.Size(32, 13);
            this.lblFrontDet.TabIndex = 4;
            this.lblFrontDet.Text = "Back";
            // 
            // lblBackDet
            // 
            this.lblBackDet.AutoSize = true;
            this.lblBackDet.Location = new System.Drawing.Point(44, 22);
            this.lblBackDet.Name = "lblBackDet";
            this.lblBackDet.Size = new System.Drawing.Size(31, 13);
            this.lblBackDet.TabIndex = 3;
            this.lblBackDet.Text = "Front";
            // 
            // grpDetectors
            // 
            this.grpDetectors.Controls.Add(this.lblAuxDet);
            this.grpDetectors.Controls.Add(this.lblFrontDet);
            this.grpDetectors.Controls.Add(this.lblBackDet);
            this.grpDetectors.Controls.Add(this.cboDet);
            this.grpDetectors.Location = new System.Drawing.Point(349, 32);
            this.grpDetectors.Name = "grpDetectors";
            this.grpDetectors.Size = new System.Drawing.Size(252, 284);
            this.grpDetectors.TabIndex = 9;
            this.grpDetectors.TabStop = false;
            this.grpDetectors.Text = "Detectors";
            // 
            // lblAuxDet
            // 
            this.lblAuxDet.AutoSize = true;
            this.lblAuxDet.Location = new System.Drawing.Point(44, 64);
            this.lblAuxDet.Name = "lblAuxDet";
            this.lblAuxDet.Size = new System.Drawing.Size(25, 13);
            this.lblAuxDet.TabIndex = 8;
            this.lblAuxDet.Text = "Aux";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(435, 342);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(526, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dlgSynthesizeGC
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(647, 405);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpDetectors);
            this.Controls.Add(this.grpInlets);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSynthesizeGC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Specify GC Inlets and Detectors";
            this.Load += new System.EventHandler(this.OnDialogLoad);
            this.grpInlets.ResumeLayout(false);
            this.grpInlets.PerformLayout();
            this.grpDetectors.ResumeLayout(false);
            this.grpDetectors.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
