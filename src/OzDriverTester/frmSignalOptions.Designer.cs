namespace OzDriverTester
{
  public partial class frmSignalOptions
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
      this.lblFreq = new System.Windows.Forms.Label();
      this.lblSource = new System.Windows.Forms.Label();
      this.cboFreq4 = new System.Windows.Forms.ComboBox();
      this.cboSource4 = new System.Windows.Forms.ComboBox();
      this.cboFreq3 = new System.Windows.Forms.ComboBox();
      this.cboSource3 = new System.Windows.Forms.ComboBox();
      this.cboFreq2 = new System.Windows.Forms.ComboBox();
      this.cboSource2 = new System.Windows.Forms.ComboBox();
      this.cboFreq1 = new System.Windows.Forms.ComboBox();
      this.cboSource1 = new System.Windows.Forms.ComboBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblSig1 = new System.Windows.Forms.Label();
      this.lblSig2 = new System.Windows.Forms.Label();
      this.lblSig3 = new System.Windows.Forms.Label();
      this.lblSig4 = new System.Windows.Forms.Label();
      this.btnGetFilePath = new System.Windows.Forms.Button();
      this.lblPath = new System.Windows.Forms.Label();
      this.lblFilePath = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblFreq
      // 
      this.lblFreq.AutoSize = true;
      this.lblFreq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblFreq.Location = new System.Drawing.Point(260, 51);
      this.lblFreq.Name = "lblFreq";
      this.lblFreq.Size = new System.Drawing.Size(57, 13);
      this.lblFreq.TabIndex = 19;
      this.lblFreq.Text = "Frequency";
      // 
      // lblSource
      // 
      this.lblSource.AutoSize = true;
      this.lblSource.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblSource.Location = new System.Drawing.Point(80, 51);
      this.lblSource.Name = "lblSource";
      this.lblSource.Size = new System.Drawing.Size(73, 13);
      this.lblSource.TabIndex = 18;
      this.lblSource.Text = "Signal Source";
      // 
      // cboFreq4
      // 
      this.cboFreq4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFreq4.FormattingEnabled = true;
      this.cboFreq4.Location = new System.Drawing.Point(259, 151);
      this.cboFreq4.Name = "cboFreq4";
      this.cboFreq4.Size = new System.Drawing.Size(161, 21);
      this.cboFreq4.TabIndex = 17;
      // 
      // cboSource4
      // 
      this.cboSource4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboSource4.FormattingEnabled = true;
      this.cboSource4.Location = new System.Drawing.Point(80, 151);
      this.cboSource4.Name = "cboSource4";
      this.cboSource4.Size = new System.Drawing.Size(161, 21);
      this.cboSource4.TabIndex = 16;
      // 
      // cboFreq3
      // 
      this.cboFreq3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFreq3.FormattingEnabled = true;
      this.cboFreq3.Location = new System.Drawing.Point(259, 124);
      this.cboFreq3.Name = "cboFreq3";
      this.cboFreq3.Size = new System.Drawing.Size(161, 21);
      this.cboFreq3.TabIndex = 15;
      // 
      // cboSource3
      // 
      this.cboSource3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboSource3.FormattingEnabled = true;
      this.cboSource3.Location = new System.Drawing.Point(80, 124);
      this.cboSource3.Name = "cboSource3";
      this.cboSource3.Size = new System.Drawing.Size(161, 21);
      this.cboSource3.TabIndex = 14;
      // 
      // cboFreq2
      // 
      this.cboFreq2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFreq2.FormattingEnabled = true;
      this.cboFreq2.Location = new System.Drawing.Point(259, 97);
      this.cboFreq2.Name = "cboFreq2";
      this.cboFreq2.Size = new System.Drawing.Size(161, 21);
      this.cboFreq2.TabIndex = 13;
      // 
      // cboSource2
      // 
      this.cboSource2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboSource2.FormattingEnabled = true;
      this.cboSource2.Location = new System.Drawing.Point(80, 97);
      this.cboSource2.Name = "cboSource2";
      this.cboSource2.Size = new System.Drawing.Size(161, 21);
      this.cboSource2.TabIndex = 12;
      // 
      // cboFreq1
      // 
      this.cboFreq1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFreq1.FormattingEnabled = true;
      this.cboFreq1.Location = new System.Drawing.Point(259, 70);
      this.cboFreq1.Name = "cboFreq1";
      this.cboFreq1.Size = new System.Drawing.Size(161, 21);
      this.cboFreq1.TabIndex = 11;
      // 
      // cboSource1
      // 
      this.cboSource1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboSource1.FormattingEnabled = true;
      this.cboSource1.Location = new System.Drawing.Point(80, 70);
      this.cboSource1.Name = "cboSource1";
      this.cboSource1.Size = new System.Drawing.Size(161, 21);
      this.cboSource1.TabIndex = 10;
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(197, 235);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 30);
      this.btnCancel.TabIndex = 20;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(345, 235);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 30);
      this.btnOK.TabIndex = 21;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(12, 18);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(141, 20);
      this.lblTitle.TabIndex = 22;
      this.lblTitle.Text = "Signal Definition";
      // 
      // lblSig1
      // 
      this.lblSig1.AutoSize = true;
      this.lblSig1.Location = new System.Drawing.Point(20, 74);
      this.lblSig1.Name = "lblSig1";
      this.lblSig1.Size = new System.Drawing.Size(45, 13);
      this.lblSig1.TabIndex = 23;
      this.lblSig1.Text = "Signal 1";
      // 
      // lblSig2
      // 
      this.lblSig2.AutoSize = true;
      this.lblSig2.Location = new System.Drawing.Point(20, 101);
      this.lblSig2.Name = "lblSig2";
      this.lblSig2.Size = new System.Drawing.Size(45, 13);
      this.lblSig2.TabIndex = 24;
      this.lblSig2.Text = "Signal 2";
      // 
      // lblSig3
      // 
      this.lblSig3.AutoSize = true;
      this.lblSig3.Location = new System.Drawing.Point(20, 128);
      this.lblSig3.Name = "lblSig3";
      this.lblSig3.Size = new System.Drawing.Size(45, 13);
      this.lblSig3.TabIndex = 25;
      this.lblSig3.Text = "Signal 3";
      // 
      // lblSig4
      // 
      this.lblSig4.AutoSize = true;
      this.lblSig4.Location = new System.Drawing.Point(20, 155);
      this.lblSig4.Name = "lblSig4";
      this.lblSig4.Size = new System.Drawing.Size(45, 13);
      this.lblSig4.TabIndex = 26;
      this.lblSig4.Text = "Signal 4";
      // 
      // btnGetFilePath
      // 
      this.btnGetFilePath.Location = new System.Drawing.Point(25, 236);
      this.btnGetFilePath.Name = "btnGetFilePath";
      this.btnGetFilePath.Size = new System.Drawing.Size(99, 28);
      this.btnGetFilePath.TabIndex = 27;
      this.btnGetFilePath.Text = "Choose File Path";
      this.btnGetFilePath.UseVisualStyleBackColor = true;
      this.btnGetFilePath.Click += new System.EventHandler(this.btnGetFilePath_Click);
      // 
      // lblPath
      // 
      this.lblPath.AutoSize = true;
      this.lblPath.Location = new System.Drawing.Point(20, 187);
      this.lblPath.Name = "lblPath";
      this.lblPath.Size = new System.Drawing.Size(103, 13);
      this.lblPath.TabIndex = 28;
      this.lblPath.Text = "Path for Signal Files:";
      // 
      // lblFilePath
      // 
      this.lblFilePath.Location = new System.Drawing.Point(20, 205);
      this.lblFilePath.Name = "lblFilePath";
      this.lblFilePath.Size = new System.Drawing.Size(401, 13);
      this.lblFilePath.TabIndex = 29;
      this.lblFilePath.Text = "<not selected>";
      // 
      // frmSignalOptions
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(439, 277);
      this.Controls.Add(this.lblFilePath);
      this.Controls.Add(this.lblPath);
      this.Controls.Add(this.btnGetFilePath);
      this.Controls.Add(this.lblSig4);
      this.Controls.Add(this.lblSig3);
      this.Controls.Add(this.lblSig2);
      this.Controls.Add(this.lblSig1);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lblFreq);
      this.Controls.Add(this.lblSource);
      this.Controls.Add(this.cboFreq4);
      this.Controls.Add(this.cboSource4);
      this.Controls.Add(this.cboFreq3);
      this.Controls.Add(this.cboSource3);
      this.Controls.Add(this.cboFreq2);
      this.Controls.Add(this.cboSource2);
      this.Controls.Add(this.cboFreq1);
      this.Controls.Add(this.cboSource1);
      this.Name = "frmSignalOptions";
      this.Text = "frmSignalDef";
      this.Load += new System.EventHandler(this.frmSignalDef_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblFreq;
    private System.Windows.Forms.Label lblSource;
    private System.Windows.Forms.ComboBox cboFreq4;
    private System.Windows.Forms.ComboBox cboSource4;
    private System.Windows.Forms.ComboBox cboFreq3;
    private System.Windows.Forms.ComboBox cboSource3;
    private System.Windows.Forms.ComboBox cboFreq2;
    private System.Windows.Forms.ComboBox cboSource2;
    private System.Windows.Forms.ComboBox cboFreq1;
    private System.Windows.Forms.ComboBox cboSource1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;

    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblSig1;
    private System.Windows.Forms.Label lblSig2;
    private System.Windows.Forms.Label lblSig3;
    private System.Windows.Forms.Label lblSig4;

    private System.Windows.Forms.Button btnGetFilePath;
    private System.Windows.Forms.Label lblPath;
    private System.Windows.Forms.Label lblFilePath;
  }
}
