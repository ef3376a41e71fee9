namespace OzDriverTester
{
    partial class TastyPlot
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
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            this.rtPlot = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.rtPlot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            this.SuspendLayout();
            // 
            // rtPlot
            // 
            xyDiagram1.AxisX.Title.Text = "Time, minutes";
            xyDiagram1.AxisX.Title.Visible = true;
            xyDiagram1.AxisX.GridSpacing = 0.3;
            xyDiagram1.AxisX.GridSpacingAuto = false;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = false;
            xyDiagram1.AxisY.Title.Text = "Signal, Arbs";
            xyDiagram1.AxisY.Title.Visible = true;
            xyDiagram1.AxisY.Range.AlwaysShowZeroLevel = false;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            this.rtPlot.Diagram = xyDiagram1;
            this.rtPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtPlot.Legend.Visible = false;
            this.rtPlot.Location = new System.Drawing.Point(0, 0);
            this.rtPlot.Name = "rtPlot";
            series1.Name = "Series 1";
            lineSeriesView1.LineMarkerOptions.Visible = false;
            series1.View = lineSeriesView1;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel1.Visible = false;
            series1.Label = pointSeriesLabel1;
            this.rtPlot.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
                series1};
            this.rtPlot.SeriesTemplate.View = lineSeriesView2;
            this.rtPlot.Size = new System.Drawing.Size(1070, 641);
            this.rtPlot.TabIndex = 0;
            // 
            // TastyPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtPlot);
            this.Name = "TastyPlot";
            this.Size = new System.Drawing.Size(1070, 641);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtPlot)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraCharts.ChartControl rtPlot;
    }
}
