// Stand-in for the GC driver's editor controls: the shared base, a grid over the leaf elements and
// attributes of one part of an XML document, plus small helpers for host requests and driver data.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCXmlView : UserControl
    {
        public event RequestDriverDataEventHandler RequestDriverData;
        public event StoreDriverDataEventHandler StoreDriverData;
        public event UnlockDriverDataEventHandler UnlockDriverData;

        protected DataGridView m_grid = new DataGridView();
        protected FlowLayoutPanel m_bar = new FlowLayoutPanel();
        protected Label m_lblPage = new Label();
        protected Label m_lblStatus = new Label();
        protected XElement m_doc;
        protected XElement m_part;
        protected bool m_bLoading;
        private string m_partName;
        private string m_page;
        private string m_pageNote = "";

        protected GCXmlView() : this(null) { }

        protected GCXmlView(string partName)
        {
            m_partName = partName;
            if (partName != null)
                m_doc = GCSettings.Parse(null);
            Size = new Size(700, 400);
            m_grid.Dock = DockStyle.Fill;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.RowHeadersVisible = false;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_grid.Columns.Add("Item", "Item");
            m_grid.Columns.Add("Value", "Value");
            m_grid.Columns[0].ReadOnly = true;
            m_grid.CellBeginEdit += delegate(object s, DataGridViewCellCancelEventArgs e) { if (!CanEdit()) e.Cancel = true; };
            m_grid.CellValueChanged += Grid_CellValueChanged;
            m_bar.Dock = DockStyle.Top;
            m_bar.AutoSize = true;
            m_lblPage.AutoSize = true;
            m_lblPage.Margin = new Padding(3, 8, 12, 3);
            m_bar.Controls.Add(m_lblPage);
            m_lblStatus.Dock = DockStyle.Bottom;
            m_lblStatus.AutoEllipsis = true;
            Controls.Add(m_grid);
            Controls.Add(m_bar);
            Controls.Add(m_lblStatus);
        }

        protected string Document { get { return m_doc.ToString(); } }

        protected Button AddButton(string text, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.AutoSize = true;
            btn.Click += click;
            m_bar.Controls.Add(btn);
            return btn;
        }

        // Replaces one part of the held document; the grid is refilled only when it shows that part.
        protected void SetPart(string xml, string partName)
        {
            XElement doc = GCSettings.Parse(partName == "Configuration" ? GCSettings.Merge(xml, Document) : GCSettings.Merge(Document, xml));
            if (partName == m_partName)
            {
                m_doc = doc;
                ShowItems(m_doc.Element(m_partName));
            }
            else
                m_doc.Element(partName).ReplaceWith(doc.Element(partName));
        }

        protected void ShowItems(XElement part)
        {
            m_part = part;
            m_bLoading = true;
            m_grid.Rows.Clear();
            if (part != null)
            {
                foreach (XElement el in part.DescendantsAndSelf())
                {
                    foreach (XAttribute a in el.Attributes())
                        AddRow(PathOf(el) + "@" + a.Name.LocalName, a.Value, a);
                    if (!el.HasElements && el != part && (!el.HasAttributes || el.Value.Length > 0))
                        AddRow(PathOf(el), el.Value, el);
                }
            }
            m_bLoading = false;
            ShowPage(m_page, m_pageNote);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BeginInvoke(new MethodInvoker(delegate { ShowPage(m_page, m_pageNote); }));
        }

        private void AddRow(string path, string value, XObject item)
        {
            DataGridViewRow row = m_grid.Rows[m_grid.Rows.Add(path, value)];
            row.Tag = item;
            double d;
            row.Cells[1].Tag = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        private string PathOf(XElement el)
        {
            string path = "";
            for (; el != null && el != m_part; el = el.Parent)
            {
                string name = el.Name.LocalName;
                if (el.Parent.Elements(el.Name).Count() > 1)
                    name += "[" + (el.ElementsBeforeSelf(el.Name).Count() + 1) + "]";
                path = path.Length == 0 ? name : name + "/" + path;
            }
            return path;
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_bLoading || e.RowIndex < 0)
                return;
            DataGridViewRow row = m_grid.Rows[e.RowIndex];
            string value = Convert.ToString(row.Cells[1].Value);
            if (row.Tag is XAttribute)
                ((XAttribute)row.Tag).Value = value;
            else
                ((XElement)row.Tag).Value = value;
            OnEdited();
        }

        protected virtual bool CanEdit() { return true; }
        protected virtual void OnEdited() { }

        // Shows which page was asked for and selects the rows whose item names hold it.
        protected void ShowPage(string page, string note)
        {
            m_page = page;
            m_pageNote = note;
            if (page == null)
                return;
            string item = page == "CONNECTIVITY" ? "Address" : page;
            DataGridViewRow[] rows = m_grid.Rows.Cast<DataGridViewRow>().Where(r => item.Length > 0 &&
                Convert.ToString(r.Cells[0].Value).IndexOf(item, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
            if (rows.Length > 0 && m_grid.IsHandleCreated)
                m_grid.CurrentCell = rows[0].Cells[1];
            m_grid.ClearSelection();
            foreach (DataGridViewRow row in rows)
                row.Selected = true;
            m_lblPage.Text = "Page: " + page + note + (rows.Length == 0 && m_grid.Rows.Count > 0 ? " (no items)" : "");
        }

        public void NavigateTo(string bookmark)
        {
            if (string.IsNullOrEmpty(bookmark))
            {
                RestorePage();
                return;
            }
            ShowPage(bookmark, "");
            GCDriverData.Update(RequestDriverData, StoreDriverData, UnlockDriverData, GetType().Name + ".LastPage", EDriverDataScope.DDScopeInstance, old => bookmark);
        }

        protected void RestorePage()
        {
            string page = GCDriverData.Read(RequestDriverData, GetType().Name + ".LastPage", EDriverDataScope.DDScopeInstance);
            if (page != null)
                ShowPage(page, " (last used)");
        }

        protected bool PageShown { get { return m_page != null; } }

        // Numbers stay numbers, and Min/Max, Low/High, First/Last pairs of one element are in order.
        protected string CheckValues()
        {
            Dictionary<XElement, Dictionary<string, Tuple<string, double>>> numbers = new Dictionary<XElement, Dictionary<string, Tuple<string, double>>>();
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                double d;
                string value = Convert.ToString(row.Cells[1].Value);
                bool isNumber = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                if (!isNumber && (bool)row.Cells[1].Tag)
                    return string.Format("{0} must be a number (\"{1}\").", row.Cells[0].Value, value);
                XAttribute a = row.Tag as XAttribute;
                XElement owner = a != null ? a.Parent : ((XElement)row.Tag).Parent;
                if (isNumber && owner != null)
                {
                    if (!numbers.ContainsKey(owner))
                        numbers[owner] = new Dictionary<string, Tuple<string, double>>();
                    string name = (a != null ? a.Name : ((XElement)row.Tag).Name).LocalName;
                    numbers[owner][name.ToLowerInvariant()] = Tuple.Create(Convert.ToString(row.Cells[0].Value), d);
                }
            }
            string[,] pairs = { { "min", "max" }, { "low", "high" }, { "first", "last" } };
            foreach (Dictionary<string, Tuple<string, double>> items in numbers.Values)
            {
                foreach (KeyValuePair<string, Tuple<string, double>> item in items)
                {
                    for (int i = 0; i < pairs.GetLength(0); i++)
                    {
                        Tuple<string, double> high;
                        string partner = item.Key.Replace(pairs[i, 0], pairs[i, 1]);
                        if (partner != item.Key && items.TryGetValue(partner, out high) && item.Value.Item2 > high.Item2)
                            return string.Format("{0} ({1}) must not exceed {2} ({3}).", item.Value.Item1, item.Value.Item2, high.Item1, high.Item2);
                    }
                }
            }
            return null;
        }

        protected bool Report(string message, string caption)
        {
            m_lblStatus.Text = message ?? "Settings are valid.";
            if (message != null)
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return message == null;
        }

        // The whole response document, or null after showing the error a response carries.
        protected string CheckResponse(string xmlResponse)
        {
            XElement response = XElement.Parse(xmlResponse);
            if (response.Attribute("error") == null)
                return xmlResponse;
            MessageBox.Show("The GC answered: " + response.Attribute("error").Value, "GC Upload");
            return null;
        }

        // Asks the host; only a clear "false" answer refuses.
        protected static bool HostAllows(DriverRequestEventHandler request, EDriverRequestedItem item, string refusal)
        {
            if (request == null)
                return true;
            IRCDriverRequest[] answers = null;
            request(new string[] { ((int)item).ToString() }, ref answers);
            IRCDriverRequestBoolean answer = answers != null && answers.Length > 0 ? answers[0] as IRCDriverRequestBoolean : null;
            if (answer == null || answer.ReturnValue != EDriverRequestReturnValue.OK || answer.RequestValue)
                return true;
            MessageBox.Show(refusal, "GC Driver", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
    }
}
