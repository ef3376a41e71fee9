using System;
using System.Windows.Forms;

namespace OzDriverTester
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }

    /// <summary>
    /// Trace event ids of HastyPlot.
    /// </summary>
    public enum Trace { Points }

    /// <summary>
    /// Hands the number of collected points to the UI thread (frmSignalTest).
    /// </summary>
    public delegate void PointUpdateDelegate(int nPoints);
}
