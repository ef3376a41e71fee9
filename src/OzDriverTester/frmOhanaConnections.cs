/*
 * A Windows Forms editor for the XML connections file in the working directory: on load it shows
 * the file's raw text, fills the combo box with every inst/name, and selects the first entry,
 * which copies that entry's IP address and location into the text boxes. Update and Remove each
 * re-read the file into an XmlDocument, find the inst element by name, change it and save the
 * whole file back. The IP button lists every IPAddress in the info box. The XPath navigator built
 * in Load is reused by the selection handler, and oldTitle carries the last selected name so
 * Update can find the element after the name box is edited.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath ;


namespace OzDriverTester
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class frmOhanaConnections : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Label lblConfig;
		private System.Windows.Forms.TextBox txtIPAddress;
		private System.Windows.Forms.Label lblGCName;
		private System.Windows.Forms.Label lblIPAddress;
		private System.Windows.Forms.ComboBox cmbGCName;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.Button btnRemoveGC;
		private System.Windows.Forms.Button btnAddGC;
		private System.Windows.Forms.Button btnUpdateGC;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtXML;
		private System.Windows.Forms.Button btnIPAddressInUse;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// A relative name, so every read and save resolves it against the process's current
		/// directory.
		/// </summary>
		private const string CONNECTIONS_FILENAME = "OhanaConnect.xml";
		/// <summary>
		/// Name of the entry last picked in the combo box; Update locates the element to replace by
		/// this name rather than the edited text, which lets an entry be renamed.
		/// </summary>
		string oldTitle = "";
		/// <summary>
		/// These four are set only in Load, and the selection handler reuses nav, so they stay null
		/// when the file was missing at load.
		/// </summary>
		private System.Xml.XPath.XPathDocument doc;
		private System.Xml.XPath.XPathNavigator nav;
		private System.Xml.XPath.XPathExpression expr;
		private System.Xml.XPath.XPathNodeIterator iterator;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmOhanaConnections()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblConfig = new System.Windows.Forms.Label();
			this.txtIPAddress = new System.Windows.Forms.TextBox();
			this.lblGCName = new System.Windows.Forms.Label();
			this.lblIPAddress = new System.Windows.Forms.Label();
			this.cmbGCName = new System.Windows.Forms.ComboBox();
			this.lblLocation = new System.Windows.Forms.Label();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.btnRemoveGC = new System.Windows.Forms.Button();
			this.btnAddGC = new System.Windows.Forms.Button();
			this.btnUpdateGC = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtXML = new System.Windows.Forms.TextBox();
			this.btnIPAddressInUse = new System.Windows.Forms.Button();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblConfig
			// 
			this.lblConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConfig.Location = new System.Drawing.Point(41, 25);
			this.lblConfig.Name = "lblConfig";
			this.lblConfig.Size = new System.Drawing.Size(202, 24);
			this.lblConfig.TabIndex = 0;
			this.lblConfig.Text = "Ohana Connections";
			// 
			// txtIPAddress
			// 
			this.txtIPAddress.Location = new System.Drawing.Point(45, 134);
			this.txtIPAddress.Name = "txtIPAddress";
			this.txtIPAddress.Size = new System.Drawing.Size(198, 20);
			this.txtIPAddress.TabIndex = 2;
			// 
			// lblGcName
			// 
			this.lblGCName.AutoSize = true;
			this.lblGCName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGCName.Location = new System.Drawing.Point(42, 64);
			this.lblGCName.Name = "lblGCName";
			this.lblGCName.Size = new System.Drawing.Size(60, 13);
			this.lblGCName.TabIndex = 3;
			this.lblGCName.Text = "GC Name";
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.AutoSize = true;
			this.lblIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblIPAddress.Location = new System.Drawing.Point(42, 114);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(68, 13);
			this.lblIPAddress.TabIndex = 4;
			this.lblIPAddress.Text = "IP Address";
			// 
			// cmbGCName
			// 
			this.cmbGCName.Location = new System.Drawing.Point(45, 80);
			this.cmbGCName.Name = "cmbGCName";
			this.cmbGCName.Size = new System.Drawing.Size(198, 21);
			this.cmbGCName.TabIndex = 12;
			this.cmbGCName.SelectedIndexChanged += new System.EventHandler(this.cmbGCName_SelectedIndexChanged);
			// 
			// lblLocation
			// 
			this.lblLocation.AutoSize = true;
			this.lblLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLocation.Location = new System.Drawing.Point(42, 162);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(56, 13);
			this.lblLocation.TabIndex = 15;
			this.lblLocation.Text = "Location";
			// 
			// txtLocation
			// 
			this.txtLocation.Location = new System.Drawing.Point(45, 182);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(274, 20);
			this.txtLocation.TabIndex = 14;
			// 
			// btnRemoveGC
			// 
			this.btnRemoveGC.Location = new System.Drawing.Point(247, 226);
			this.btnRemoveGC.Name = "btnRemoveGC";
			this.btnRemoveGC.Size = new System.Drawing.Size(82, 24);
			this.btnRemoveGC.TabIndex = 18;
			this.btnRemoveGC.Text = "Remove GC";
			this.btnRemoveGC.Click += new System.EventHandler(this.btnRemoveGC_Click);
			// 
			// btnAddGC
			// 
			this.btnAddGC.Location = new System.Drawing.Point(45, 226);
			this.btnAddGC.Name = "btnAddGC";
			this.btnAddGC.Size = new System.Drawing.Size(82, 24);
			this.btnAddGC.TabIndex = 17;
			this.btnAddGC.Text = "Add New GC";
			this.btnAddGC.Click += new System.EventHandler(this.btnAddGC_Click);
			// 
			// btnUpdateGC
			// 
			this.btnUpdateGC.Location = new System.Drawing.Point(146, 226);
			this.btnUpdateGC.Name = "btnUpdateGC";
			this.btnUpdateGC.Size = new System.Drawing.Size(82, 24);
			this.btnUpdateGC.TabIndex = 16;
			this.btnUpdateGC.Text = "Update GC";
			this.btnUpdateGC.Click += new System.EventHandler(this.btnUpdateGC_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(539, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 20;
			this.label1.Text = "source xml data:";
			// 
			// txtXML
			// 
			this.txtXML.Location = new System.Drawing.Point(539, 34);
			this.txtXML.Multiline = true;
			this.txtXML.Name = "txtXML";
			this.txtXML.ReadOnly = true;
			this.txtXML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtXML.Size = new System.Drawing.Size(264, 216);
			this.txtXML.TabIndex = 19;
			this.txtXML.Text = "XML text";
			// 
			// btnIPAddressInUse
			// 
			this.btnIPAddressInUse.Location = new System.Drawing.Point(351, 226);
			this.btnIPAddressInUse.Name = "btnIPAddressInUse";
			this.btnIPAddressInUse.Size = new System.Drawing.Size(164, 24);
			this.btnIPAddressInUse.TabIndex = 21;
			this.btnIPAddressInUse.Text = "IP Addresses in Use";
			this.btnIPAddressInUse.Click += new System.EventHandler(this.btnIPAddressInUse_Click_1);
			// 
			// txtInfo
			// 
			this.txtInfo.BackColor = System.Drawing.SystemColors.Control;
			this.txtInfo.Location = new System.Drawing.Point(336, 33);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.Size = new System.Drawing.Size(178, 169);
			this.txtInfo.TabIndex = 24;
			this.txtInfo.Text = "info";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(333, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 25;
			this.label2.Text = "location";
			// 
			// frmOhanaConnections
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(823, 268);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.btnIPAddressInUse);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtXML);
			this.Controls.Add(this.btnRemoveGC);
			this.Controls.Add(this.btnAddGC);
			this.Controls.Add(this.btnUpdateGC);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.cmbGCName);
			this.Controls.Add(this.lblIPAddress);
			this.Controls.Add(this.lblGCName);
			this.Controls.Add(this.txtIPAddress);
			this.Controls.Add(this.lblConfig);
			this.Name = "frmOhanaConnections";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.frmOhanaConnections_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void frmOhanaConnections_Load(object sender, System.EventArgs e)
		{
			this.Text = "Configure your Ohana";

			// Returning here leaves the combo box empty and nav unset.
			if(!File.Exists(CONNECTIONS_FILENAME))
			{
				Console.WriteLine("{0} does not exist.", CONNECTIONS_FILENAME);
				txtInfo.Text = String.Format("   File \"{0}\" does not exist.", CONNECTIONS_FILENAME); 
				return;
			}
			LoadXml(CONNECTIONS_FILENAME);

			doc = new XPathDocument(CONNECTIONS_FILENAME);
			nav = doc.CreateNavigator() ;

			expr = nav.Compile("/OhanaConnections/inst/name") ;

			// Select the node and place the results in an iterator.
			iterator = nav.Select(expr);

			// An empty name list also returns before any item exists to select.
			if(iterator.Count == 0)
			{
				Console.WriteLine("Oh Oh - NO GCs returned");
				txtInfo.Text = "   Oh Oh - NO GCs returned";
				return;
			}
			// Iterate on the node set.


			cmbGCName.Items.Clear();
			try
			{
				while (iterator.MoveNext())
				{
					XPathNavigator nav2 = iterator.Current.Clone();
					cmbGCName.Items.Add(nav2.Value);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			// Setting the index raises SelectedIndexChanged, which fills the IP address, location
			// and info boxes from the first entry.
			cmbGCName.SelectedIndex = 0;
			// Repeats what the handler already stored, so oldTitle matches the first name.
			oldTitle = cmbGCName.Text;

		}
		public void SetConnnectObject(IXPathNavigable xmlConnect)
		{

		}


		/// <summary>
		/// Re-reads the file rather than using the Load fields, so entries saved since the form
		/// opened are included; the info box is replaced by one "address:" line per matched node.
		/// </summary>
		private void GetElements(string expression)
		{
			// Without the file, the info box keeps the notice that Load put there.
			if(!File.Exists(CONNECTIONS_FILENAME))
				return;
			// Open the XML.
			XPathDocument doc = new XPathDocument(CONNECTIONS_FILENAME);
			// Create a navigator to query with XPath.
			XPathNavigator nav = doc.CreateNavigator();

			// Compile a standard XPath expression
			XPathExpression expr;
			expr = nav.Compile(expression);
			XPathNodeIterator iterator = nav.Select(expr);

			txtInfo.Clear();
			// Iterate on the node set
			try
			{

				while (iterator.MoveNext())
				{
					XPathNavigator nav2 = iterator.Current.Clone();
					// Print out the result.
					txtInfo.Text += "address: " + nav2.Value + Environment.NewLine;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}



		}

		private void cmbGCName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			XmlTextReader reader = new XmlTextReader(CONNECTIONS_FILENAME);
			XmlDocument doc = new XmlDocument(); 

			doc.Load(reader);
			reader.Close();

			string selectedGCName = cmbGCName.Text; 
			// Empty text leaves oldTitle and the boxes unchanged.
			if(selectedGCName == "")
				return;
			
			oldTitle = selectedGCName; 

			// Relies on the nav field built in Load, so it is only set if the file existed when
			// the form loaded. The name is placed in the XPath predicate as a string literal.
			expr = nav.Compile("/OhanaConnections/inst[name=" + XPathLiteral(selectedGCName) + "]");
			iterator = nav.Select(expr);

			// With duplicate names only the first matching inst is shown.
			if(iterator.MoveNext())
			{
				XPathNavigator nav2 = iterator.Current.Clone();
				// Reads children by position, first name, then IPAddress, then location, which is
				// the order Add and Update write; a file with another order shows the wrong
				// values.
				nav2.MoveToFirstChild(); 
				nav2.MoveToNext(); 
				txtIPAddress.Text = nav2.Value;
				nav2.MoveToNext(); 
				txtLocation.Text = nav2.Value; 
				txtInfo.Clear(); 
				// The info box shows the location again, replacing any address list.
				txtInfo.Text = nav2.Value;
			}
		}

		private void btnAddGC_Click(object sender, System.EventArgs e)
		{

			try
			{
				frmConnect con = new frmConnect(); 
				DialogResult result = con.ShowDialog();
				if(result == DialogResult.OK)
				{
					Console.WriteLine("OK"); 
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("Exception: {0}", ex.ToString()); 
				// On a form shown with ShowDialog, setting DialogResult closes it.
				this.DialogResult = DialogResult.Cancel; 
			}
		}
		
		private void btnAddGC_orig_Click(object sender, System.EventArgs e)
		{
			try
			{
				XmlTextReader reader = new XmlTextReader(CONNECTIONS_FILENAME);
				XmlDocument doc = new XmlDocument(); 

				doc.Load(reader);
				reader.Close();
				XmlNode parent;

				XmlDocumentFragment docFrag = doc.CreateDocumentFragment();
				// SecurityElement.Escape turns markup characters such as <, & and quotes into
				// entities, so typed text cannot break the fragment; the new inst goes after the
				// root's last child.
				docFrag.InnerXml = "<inst>" + 
					"<name>" + SecurityElement.Escape(cmbGCName.Text) + "</name>" +
					"<IPAddress>" + SecurityElement.Escape(txtIPAddress.Text) + "</IPAddress>" + 
					"<location>" + SecurityElement.Escape(txtLocation.Text) + "</location>" + 
					"</inst>";

				parent=doc.DocumentElement;

				// this adds at the end of the child nodes. 
				parent.InsertAfter(docFrag,parent.LastChild) ;
				doc.Save(CONNECTIONS_FILENAME);
			}
			catch(Exception ex)
			{
				Console.WriteLine("Exception: {0}", ex.ToString()); 
				this.DialogResult = DialogResult.Cancel; 
			}

		}
		private void btnUpdateGC_Click(object sender, System.EventArgs e)
		{
			try
			{
				XmlTextReader reader = new XmlTextReader(CONNECTIONS_FILENAME);
				XmlDocument doc = new XmlDocument(); 

				doc.Load(reader);
				reader.Close();
				XmlNode parent;
				XmlNode child; 

				// Find the correct GC configuration to update
				parent = doc.DocumentElement; 
				// Looks up by oldTitle, not the current combo text. If no inst has that name,
				// child is null, ReplaceChild throws, and the catch shows the message.
				child = parent.SelectSingleNode("/OhanaConnections/inst[name=" + XPathLiteral(this.oldTitle) + "]") ;

                // Create new element
				XmlElement root = doc.CreateElement("inst");
				root.InnerXml = "<name>" + SecurityElement.Escape(cmbGCName.Text) + "</name>" +
					"<IPAddress>" + SecurityElement.Escape(txtIPAddress.Text) + "</IPAddress>" +
					"<location>" + SecurityElement.Escape(txtLocation.Text) + "</location>"; 

				// Replace the old configuration node with the new values 
				parent.ReplaceChild(root, child); 

				// The combo box list is not rebuilt after saving, so a renamed entry still shows
				// its old name there.
				doc.Save(CONNECTIONS_FILENAME); 
				// When shown as a dialog this closes the form with OK, which is what
				// btnEditGC_Click checks before reloading.
				this.DialogResult = DialogResult.OK; 
			}
			catch(Exception ex)
			{
				Console.WriteLine("Exception: {0}", ex.ToString()); 
				MessageBox.Show(ex.Message, "Configure your Ohana");
				this.DialogResult = DialogResult.Cancel; 
			}

		}


		private void btnRemoveGC_Click(object sender, System.EventArgs e)
		{
			try
			{
				XmlTextReader reader = new XmlTextReader(CONNECTIONS_FILENAME);
				XmlDocument doc = new XmlDocument(); 

				doc.Load(reader);
				reader.Close();
				XmlNode parent;
				XmlNode child; 

				// Find the correct GC configuration to remove
				parent = doc.DocumentElement; 
				// Unlike Update, this matches the current combo text, so an edited name that no
				// entry has leads to a failed removal reported in the message box.
				child = parent.SelectSingleNode("/OhanaConnections/inst[name=" + XPathLiteral(cmbGCName.Text) + "]") ;

				parent.RemoveChild(child); 

				doc.Save(CONNECTIONS_FILENAME); 
				this.DialogResult = DialogResult.OK; 
			}
			catch(Exception ex)
			{
				Console.WriteLine("Exception: {0}", ex.ToString()); 
				MessageBox.Show(ex.Message, "Configure your Ohana");
				this.DialogResult = DialogResult.Cancel; 
			}

		}

		private void OnFormClosing(object sender, System.ComponentModel.CancelEventArgs e) 
		{
		}
		private void OnFormClosed(object sender, System.EventArgs e) 
		{
		}

		/// <summary>
		/// The text as an XPath string literal: in apostrophes, in quotes when it holds an
		/// apostrophe, or joined by concat() when it holds both.
		/// </summary>
		private static string XPathLiteral(string text)
		{
			// Example: O'Brien becomes "O'Brien"; a'b"c holds both marks, so each apostrophe is
			// split out and the result is concat('a', "'", 'b"c').
			if (!text.Contains("'"))
				return "'" + text + "'";
			if (!text.Contains("\""))
				return "\"" + text + "\"";
			return "concat('" + text.Replace("'", "', \"'\", '") + "')";
		}

		private void LoadXml(string fileName)
		{
			if(!File.Exists(fileName))
			{
				Console.WriteLine("{0} does not exist.", fileName);
				txtXML.Text = String.Format("   File \"{0}\" does not exist.", fileName); 
				return;
			}

			// read the data

			StreamReader sr = File.OpenText(fileName) ;
			string input = sr.ReadToEnd();
			sr.Close() ;

			txtXML.Text = input;
		}

		private void btnIPAddressInUse_Click(object sender, System.EventArgs e)
		{
			// The relative path is evaluated from the document root, so it selects the same nodes
			// as the absolute form.
			GetElements("OhanaConnections/inst/IPAddress"); 
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;  
			// Exits the whole application, not just this form.
			Application.Exit(); 
		}

		private void btnEditGC_Click(object sender, System.EventArgs e)
		{
			// The new instance reads the file itself in its own Load; after OK only the raw XML
			// box here is refreshed, not the combo list.
			frmOhanaConnections oConEdit = new frmOhanaConnections();
			DialogResult returnCode;
			returnCode = oConEdit.ShowDialog();
			if(returnCode == DialogResult.OK)
			{
				// Load Configuration file into form
				LoadXml(CONNECTIONS_FILENAME);
			}
		}

		private void btnIPAddressInUse_Click_1(object sender, System.EventArgs e)
		{
			// Same query as the handler above; both list every IPAddress in the file.
			GetElements("OhanaConnections/inst/IPAddress"); 
		}
	}
}
