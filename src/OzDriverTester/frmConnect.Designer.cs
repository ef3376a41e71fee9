namespace OzDriverTester
{
    partial class frmConnect
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpConfigArea;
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
            this.grpConfigArea = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // grpConfigArea
            // 
            this.grpConfigArea.Location = new System.Drawing.Point(19, 19);
            this.grpConfigArea.Name = "grpConfigArea";
            this.grpConfigArea.Size = new System.Drawing.Size(382, 288);
            this.grpConfigArea.TabIndex = 0;
            this.grpConfigArea.TabStop = false;
            this.grpConfigArea.Text = "Connect Client Area";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(22, 323);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(302, 323);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 366);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpConfigArea);
            this.Name = "frmConnect";
            this.Text = "frmConnect";
            this.Load += new System.EventHandler(this.frmConnect_Load);
            this.ResumeLayout(false);
        }
    }
}
