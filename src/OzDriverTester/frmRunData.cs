/*
 * Opens a modal viewer over an array of signals: non-null signals fill the list, and selecting one
 * shows its summary and feeds its time and scaled-value arrays to a virtual-mode grid, which asks
 * for each cell through CellValueNeeded.
 */
using System;
using System.Windows.Forms;

namespace OzDriverTester
{
    //=================================================================
    // Shows the chromatographic signals of the last run: name, summary and
    // the points (time in minutes, scaled value) of the selected signal.
    //=================================================================
    public partial class frmRunData : Form
    {
        private double[] m_times = new double[0];
        private double[] m_values = new double[0];

        public static void ShowData(ChromatographicSignal[] signals)
        {
            using (frmRunData f = new frmRunData())
            {
                foreach (ChromatographicSignal signal in signals)
                {
                    if (signal != null)
                        f.lstSignals.Items.Add(signal);
                }
                // Setting the index raises SelectedIndexChanged, so the first signal is shown when
                // the dialog opens.
                if (f.lstSignals.Items.Count > 0)
                    f.lstSignals.SelectedIndex = 0;
                f.ShowDialog();
            }
        }

        private frmRunData()
        {
            InitializeComponent();
        }

        private void lstSignals_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChromatographicSignal signal = lstSignals.SelectedItem as ChromatographicSignal;
            if (signal == null)
                return;
            try
            {
                // The multiline TextBox needs Environment.NewLine to break lines; a failing getter
                // shows its message instead.
                txtSummary.Text = signal.Summary.Replace("\n", Environment.NewLine);
            }
            catch (Exception exc)
            {
                txtSummary.Text = exc.Message;
            }
            try
            {
                m_times = signal.XAxis;
                m_values = signal.ScaledData;
            }
            catch (Exception)
            {
                m_times = m_values = new double[0];
            }
            // Clearing the rows first discards the existing ones, so the grid asks for every cell
            // again even when both signals have the same point count.
            dgvPoints.RowCount = 0;
            dgvPoints.RowCount = m_values.Length;
            dgvPoints.Invalidate();
        }

        private void dgvPoints_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Column 0 shows the time, any other column the scaled value; the bound check guards
            // against rows beyond the current arrays.
            if (e.RowIndex < m_values.Length)
                e.Value = e.ColumnIndex == 0 ? m_times[e.RowIndex] : m_values[e.RowIndex];
        }
    }
}
