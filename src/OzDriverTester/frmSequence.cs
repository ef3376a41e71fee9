/*
 * The caller sets XmlPretreatSettings and Driver after construction, before the buttons are used.
 * Both buttons then go through DoResources, which passes the stored XML text unchanged to the
 * matching driver call. Each answer is appended as one list line, so repeated clicks build a
 * running log of Reserve and Release results.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.SequenceInterfaces;

namespace OzDriverTester
{
    //=================================================================
    // Shows the sample-prep program and reserves / releases the resources it
    // needs through the driver, listing the driver's answers.
    //=================================================================
    public partial class frmSequence : Form
    {
        /// <summary>
        /// Holds the raw text as the caller set it; the driver receives this, not the reformatted
        /// text shown in the box.
        /// </summary>
        private string m_xmlPretreatSettings;

        public string XmlPretreatSettings
        {
            set
            {
                m_xmlPretreatSettings = value;
                try
                {
                    // Well-formed XML is re-indented for display only; the stored value keeps its
                    // original layout.
                    txtProgram.Text = XElement.Parse(value).ToString().Replace("\n", Environment.NewLine);
                }
                catch (Exception)
                {
                    // Null or malformed text ends up here and is shown as given, so the driver
                    // still receives exactly that text on the next click.
                    txtProgram.Text = value;
                }
            }
        }

        public IRCControlFullSequenceResources Driver { private get; set; }
        public IRCGenericIF GenericIF { private get; set; }

        public frmSequence()
        {
            InitializeComponent();
        }

        private void btnReserve_Click(object sender, EventArgs e)
        {
            DoResources("Reserve", xml => Driver.ReserveFullSequenceResources(xml));
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            DoResources("Release", xml => Driver.ReleaseFullSequenceResources(xml));
        }

        /// <summary>
        /// action labels both the list line and the error caption, and call receives the stored
        /// XML. Example: a Reserve that answers RESOURCEOK with "Reserved: Syringe" adds the line
        /// "Reserve: RESOURCEOK  Reserved: Syringe", since the enum formats as its name.
        /// </summary>
        private void DoResources(string action, Func<string, IRCResourceResult> call)
        {
            // A null Driver is treated as a driver without the full-sequence resource interface:
            // warn and touch nothing.
            if (Driver == null)
            {
                MessageBox.Show("The driver does not support IRCControlFullSequenceResources.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                IRCResourceResult result = call(m_xmlPretreatSettings);
                // A null answer still adds a line, so every click that reaches the driver leaves
                // exactly one entry.
                lstResults.Items.Add(result == null ? action + ": no answer from the driver"
                    : string.Format("{0}: {1}  {2}", action, result.ResourceResult, result.ResultString));
            }
            catch (Exception exc)
            {
                // A thrown error shows a message box and adds no list line; the form stays open
                // for another try.
                MessageBox.Show(exc.Message, action + " Resources Error");
            }
        }
    }
}
