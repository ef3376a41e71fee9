namespace OzDriverTester
{
    partial class frmShowListing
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
            this.rtbMethodPrint = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtbMethodPrint
            // 
            this.rtbMethodPrint.BackColor = System.Drawing.SystemColors.Window;
            this.rtbMethodPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMethodPrint.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbMethodPrint.Location = new System.Drawing.Point(20, 20);
            this.rtbMethodPrint.Name = "rtbMethodPrint";
            this.rtbMethodPrint.ReadOnly = true;
            this.rtbMethodPrint.Size = new System.Drawing.Size(478, 331);
            this.rtbMethodPrint.TabIndex = 0;
            this.rtbMethodPrint.Text = "";
            this.rtbMethodPrint.WordWrap = false;
            // 
            // frmShowListing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(518, 371);
            this.Controls.Add(this.rtbMethodPrint);
            this.Name = "frmShowListing";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.Text = "Oz: Method & Config Listing";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtbMethodPrint;
    }
}
