using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OzDriverTester
{
    public partial class frmShowListing : Form
    {
        /// <summary>
        /// Shows title and string s as non-editable richtext (WordWrap = false)
        /// </summary>
        /// <param name="s">The method or config printout</param>
        static public void ShowText(string s, string title="")
        {
            // A form closed after ShowDialog is not disposed automatically, hence the using block.
            using (frmShowListing f = new frmShowListing())
            {
                // Title defaults to empty, so calling without one replaces the designer caption
                // with a blank title bar.
                f.Text = title;
                f.rtbMethodPrint.Text = s;
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Shows title and  l list of strings as non-editable richtext (wordwrap=false) using NewLine separations.
        /// </summary>
        static public  void ShowText(List<string> l, string title="")
        {
            // An empty list shows an empty listing.
            ShowText(string.Join(Environment.NewLine, l.ToArray()) , title) ;
        }

        private frmShowListing()
        {
            InitializeComponent();
        }
    }
}
