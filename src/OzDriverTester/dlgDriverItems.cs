/*
 * Shows each leaf value of a process object's method XML in an editable grid, beside the
 * instrument's uploaded value for the same path when the control object supports upload, and
 * writes edits back on OK. GetItems keys leaves by PathOf paths, which line up the two documents,
 * and each row's Tag holds its source node so btnOk_Click edits m_method in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.ProcessInterfaces;

namespace OzDriverTester
{
    //=================================================================
    // Shows the leaf items (elements and attributes) of the process object's
    // method, with the instrument's actual values where the control object can
    // upload, and writes the edited method back on OK.
    //=================================================================
    public partial class dlgDriverItems : Form
    {
        private IRCProcessIFMethod m_processIF;
        /// <summary>
        /// Rows point into this document, so it must stay the same instance until OK sends it back.
        /// </summary>
        private XDocument m_method;

        public dlgDriverItems(object processIF, object controlIF)
        {
            InitializeComponent();
            m_processIF = processIF as IRCProcessIFMethod;
            try
            {
                string xmlMethod = null;
                if (m_processIF != null)
                    m_processIF.GetMethodSettings(out xmlMethod);
                // Also reached when processIF isn't an IRCProcessIFMethod; OK is disabled so
                // btnOk_Click never runs without a document.
                if (string.IsNullOrEmpty(xmlMethod))
                {
                    MessageBox.Show("The process object has no method settings.", "Test Driver Items");
                    btnOk.Enabled = false;
                    return;
                }
                m_method = XDocument.Parse(xmlMethod);

                Dictionary<string, string> actual = null;
                IRCControlMethodUpload upload = controlIF as IRCControlMethodUpload;
                if (upload != null)
                {
                    string xmlActual;
                    upload.UploadSettings(out xmlActual);
                    // A path occurring twice in the uploaded XML makes ToDictionary throw, which
                    // ends in the catch below.
                    if (!string.IsNullOrEmpty(xmlActual))
                        actual = GetItems(XDocument.Parse(xmlActual)).ToDictionary(i => i.Key, i => ItemValue(i.Value));
                }
                // Without an upload the Actual column is hidden instead of being left blank.
                colActual.Visible = actual != null;

                foreach (var item in GetItems(m_method))
                {
                    string actualValue;
                    if (actual == null || !actual.TryGetValue(item.Key, out actualValue))
                        actualValue = string.Empty;
                    int row = dgvItems.Rows.Add(item.Key, ItemValue(item.Value), actualValue);
                    dgvItems.Rows[row].Tag = item.Value;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error reading the driver items:  " + exc.Message, "Test Driver Items");
                btnOk.Enabled = false;
            }
        }

        // The leaves of the document's <Method> part (the whole document when there is none), by path.
        private static IEnumerable<KeyValuePair<string, XObject>> GetItems(XDocument doc)
        {
            // Takes the first element named Method in no namespace. Example: <Method><Pump
            // Flow="1.0"/><Temp>40</Temp></Method> gives Method/Pump/@Flow = 1.0 and Method/Temp =
            // 40.
            XElement method = doc.Root.DescendantsAndSelf("Method").FirstOrDefault() ?? doc.Root;
            foreach (XElement e in method.DescendantsAndSelf())
            {
                foreach (XAttribute a in e.Attributes())
                    yield return new KeyValuePair<string, XObject>(PathOf(e, method) + "/@" + a.Name.LocalName, a);
                // Pump above has no text but has an attribute, so only its attribute is listed; an
                // empty element with no attributes is listed with an empty value.
                if (!e.HasElements && (e.Value.Length > 0 || !e.HasAttributes))
                    yield return new KeyValuePair<string, XObject>(PathOf(e, method), e);
            }
        }

        /// <summary>
        /// Builds the path down from top, adding a 1-based index when siblings share a name, as in
        /// Method/Step[2]/Time.
        /// </summary>
        private static string PathOf(XElement e, XElement top)
        {
            string path = e.Name.LocalName;
            var same = e.Parent == null ? null : e.Parent.Elements(e.Name).ToList();
            if (same != null && same.Count > 1)
                path += "[" + (same.IndexOf(e) + 1) + "]";
            return e == top || e.Parent == null ? path : PathOf(e.Parent, top) + "/" + path;
        }

        private static string ItemValue(XObject item)
        {
            XAttribute a = item as XAttribute;
            return a != null ? a.Value : ((XElement)item).Value;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                dgvItems.EndEdit();
                foreach (DataGridViewRow row in dgvItems.Rows)
                {
                    // EndEdit commits a cell still being edited so its text is read here; an empty
                    // cell gives an empty string.
                    string value = Convert.ToString(row.Cells[colValue.Index].Value);
                    XAttribute a = row.Tag as XAttribute;
                    if (a != null)
                        a.Value = value;
                    else
                        ((XElement)row.Tag).Value = value;
                }
                // The whole document goes back, not only the Method part; on an exception the
                // dialog stays open.
                m_processIF.SetMethodSettings(m_method.ToString());
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error setting the method:  " + exc.Message, "Test Driver Items");
            }
        }
    }
}
