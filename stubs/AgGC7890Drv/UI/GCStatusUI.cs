// Stand-in for the GC driver's status display: a read-only grid of the leaf values of the last
// device status XML it was handed, with the time of that update.
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Agilent.RapidControl.UI.Common;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCStatusUI : GCXmlView, IRCUIStatusBase
    {
        public GCStatusUI()
        {
            m_grid.ReadOnly = true;
            m_lblPage.Text = "No status yet";
        }

        // A host sizes its window to this (the generic status item's form does).
        public override Size GetPreferredSize(Size proposedSize)
        {
            return Size;
        }

        public void SetConfigSettings(string xmlConfig)
        {
            XElement address = GCSettings.Parse(xmlConfig).Descendants("Address").FirstOrDefault();
            m_lblPage.Text = "GC at " + (address == null || address.Value.Length == 0 ? "(synthesized)" : address.Value);
        }

        public void SetDeviceStatus(string xmlStatus)
        {
            if (string.IsNullOrEmpty(xmlStatus))
                return;
            try
            {
                int top = m_grid.FirstDisplayedScrollingRowIndex;
                ShowItems(XElement.Parse(xmlStatus));
                if (top > 0 && top < m_grid.Rows.Count)
                    m_grid.FirstDisplayedScrollingRowIndex = top;
                m_lblStatus.Text = string.Format("Last update: {0:T}", DateTime.Now);
            }
            catch (Exception ex)
            {
                m_lblStatus.Text = string.Format("Status at {0:T} not readable: {1}", DateTime.Now, ex.Message);
            }
        }
    }
}
