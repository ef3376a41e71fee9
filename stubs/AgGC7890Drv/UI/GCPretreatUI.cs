// Stand-in for the GC driver's sample-prep (pretreatment) editor: one grid row per step of
// <SamplePrep><Step action vial volume seconds/></SamplePrep>, checked against the configuration's
// tray and syringe ranges.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.UI.Common;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCPretreatUI : UserControl, IRCUIPretreatControl
    {
        private static readonly string[] s_attributes = { "action", "vial", "volume", "seconds" };
        private DataGridView m_grid = new DataGridView();
        private Label m_lblRanges = new Label();
        private string m_xmlConfig;

        public GCPretreatUI()
        {
            Size = new Size(540, 340);
            m_grid.Dock = DockStyle.Fill;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewComboBoxColumn action = new DataGridViewComboBoxColumn();
            action.Name = action.HeaderText = "action";
            action.Items.AddRange("Draw", "Dispense", "Mix", "Wait", "Inject");
            m_grid.Columns.Add(action);
            for (int i = 1; i < s_attributes.Length; i++)
                m_grid.Columns.Add(s_attributes[i], s_attributes[i]);
            m_lblRanges.Dock = DockStyle.Bottom;
            Controls.Add(m_grid);
            Controls.Add(m_lblRanges);
        }

        public void SetConfigSettings(string xmlConfig)
        {
            m_xmlConfig = xmlConfig;
            double[] vials = Range("vial"), volumes = Range("volume");
            m_lblRanges.Text = string.Format("Vials {0} to {1}, syringe volume {2} to {3} uL", vials[0], vials[1], volumes[0], volumes[1]);
        }

        public void SetPretreatSettings(string xmlPretreatSettings)
        {
            if (string.IsNullOrEmpty(xmlPretreatSettings))
            {
                GCProcessIF process = new GCProcessIF();
                process.SetConfigSettings(m_xmlConfig);
                process.GetDefaultPretreatSettings(out xmlPretreatSettings);
            }
            m_grid.Rows.Clear();
            foreach (XElement step in XElement.Parse(xmlPretreatSettings).Elements("Step"))
                m_grid.Rows.Add(s_attributes.Select(a => (object)(string)step.Attribute(a)).ToArray());
        }

        public void GetPretreatSettings(out string xmlPretreatSettings)
        {
            XElement program = new XElement("SamplePrep");
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                if (row.IsNewRow)
                    continue;
                XElement step = new XElement("Step");
                for (int i = 0; i < s_attributes.Length; i++)
                {
                    string value = Convert.ToString(row.Cells[i].Value).Trim();
                    if (value.Length > 0)
                        step.SetAttributeValue(s_attributes[i], value);
                }
                program.Add(step);
            }
            xmlPretreatSettings = program.ToString();
        }

        public bool ValidatePretreatSettings()
        {
            double[] vials = Range("vial"), volumes = Range("volume");
            string message = null;
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                if (row.IsNewRow || message != null)
                    continue;
                if (row.Cells[0].Value == null)
                    message = string.Format("Step {0}: choose an action.", row.Index + 1);
                else
                    message = Check(row, 1, vials, "vial") ?? Check(row, 2, volumes, "volume (uL)") ?? Check(row, 3, new[] { 0, double.MaxValue }, "seconds");
            }
            if (message != null)
                MessageBox.Show(message, "GC Sample Prep", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return message == null;
        }

        private static string Check(DataGridViewRow row, int column, double[] range, string what)
        {
            string text = Convert.ToString(row.Cells[column].Value).Trim();
            double value;
            if (text.Length == 0)
                return null;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < range[0] || value > range[1])
                return string.Format("Step {0}: {1} {2} is outside {3} to {4}.", row.Index + 1, what, text, range[0], range[1]);
            return null;
        }

        // Low and high end of the configuration's tray (vial) or syringe (volume) range.
        private double[] Range(string what)
        {
            XElement sampler = GCSettings.Parse(m_xmlConfig).Element("Configuration").Element("Autosampler");
            XElement e = sampler == null ? null : sampler.Element(what == "vial" ? "Tray" : "Syringe");
            if (what == "vial")
                return new[] { GCSettings.D(e, "firstVial", 1), GCSettings.D(e, "lastVial", 1) };
            return new[] { GCSettings.D(e, "minVolume", 0), GCSettings.D(e, "maxVolume", 0) };
        }
    }
}
