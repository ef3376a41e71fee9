namespace OzDriverTester
{
    partial class frmRunData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListBox lstSignals;
        private System.Windows.Forms.TextBox txtSummary;
        private System.Windows.Forms.DataGridView dgvPoints;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.lstSignals = new System.Windows.Forms.ListBox();
            this.txtSummary = new System.Windows.Forms.TextBox();
            this.dgvPoints = new System.Windows.Forms.DataGridView();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // lstSignals
            // 
            this.lstSignals.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstSignals.Location = new System.Drawing.Point(0, 0);
            this.lstSignals.Name = "lstSignals";
            this.lstSignals.Size = new System.Drawing.Size(160, 431);
            this.lstSignals.TabIndex = 0;
            this.lstSignals.SelectedIndexChanged += new System.EventHandler(this.lstSignals_SelectedIndexChanged);
            // 
            // txtSummary
            // 
            this.txtSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSummary.Location = new System.Drawing.Point(160, 0);
            this.txtSummary.Multiline = true;
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.ReadOnly = true;
            this.txtSummary.Size = new System.Drawing.Size(424, 80);
            this.txtSummary.TabIndex = 1;
            // 
            // dgvPoints
            // 
            this.dgvPoints.AllowUserToAddRows = false;
            this.dgvPoints.AllowUserToDeleteRows = false;
            this.dgvPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colValue});
            this.dgvPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPoints.Location = new System.Drawing.Point(160, 80);
            this.dgvPoints.Name = "dgvPoints";
            this.dgvPoints.ReadOnly = true;
            this.dgvPoints.RowHeadersVisible = false;
            this.dgvPoints.Size = new System.Drawing.Size(424, 351);
            this.dgvPoints.TabIndex = 2;
            this.dgvPoints.VirtualMode = true;
            this.dgvPoints.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPoints_CellValueNeeded);
            // 
            // colTime
            // 
            this.colTime.HeaderText = "Time (min)";
            this.colTime.Name = "colTime";
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Scaled Value";
            this.colValue.Name = "colValue";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnClose.Location = new System.Drawing.Point(0, 431);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(584, 30);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmRunData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.dgvPoints);
            this.Controls.Add(this.txtSummary);
            this.Controls.Add(this.lstSignals);
            this.Controls.Add(this.btnClose);
            this.Name = "frmRunData";
            this.ShowInTaskbar = false;
            this.Text = "Run Data";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPoints)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
