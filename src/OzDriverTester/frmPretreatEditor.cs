/*
 * Shows a pretreatment editor control created from the type named by EditorAQN, fed with ConfigXml
 * and PretreatmentProgram when the form loads, and on a valid OK puts the edited program back into
 * PretreatmentProgram. The caller sets the three properties before showing the form and reads
 * PretreatmentProgram after an OK result.
 */
using System;
using System.Windows.Forms;
using Agilent.RapidControl.UI.Common;

namespace OzDriverTester
{
    //=================================================================
    // Hosts the driver's sample-prep (pretreatment) editor, named by EditorAQN.
    //=================================================================
    public partial class frmPretreatEditor : Form
    {
        private IRCUIPretreatControl m_editor;

        public string EditorAQN { private get; set; }
        public string ConfigXml { private get; set; }
        public string PretreatmentProgram { get; set; }

        public frmPretreatEditor()
        {
            InitializeComponent();
        }

        //-----------------------------------------------
        //  Create the editor and put it on the dialog box
        //-----------------------------------------------
        private void frmPretreatEditor_Load(object sender, EventArgs e)
        {
            try
            {
                // A type that can't be created or doesn't implement IRCUIPretreatControl disables
                // OK, which btnOk_Click relies on since it uses m_editor without a null check.
                m_editor = OzUtils.GetObjectFromAqn(EditorAQN) as IRCUIPretreatControl;
                if (m_editor == null)
                {
                    MessageBox.Show("Could not create an instance of the Pretreat UI!");
                    btnOk.Enabled = false;
                    return;
                }
                var editorControl = (UserControl)m_editor;
                grpEditor.Controls.Add(editorControl);
                editorControl.Dock = DockStyle.Fill;
                // The editor is docked first, then given the configuration and then the program,
                // in that order.
                m_editor.SetConfigSettings(ConfigXml);
                m_editor.SetPretreatSettings(PretreatmentProgram);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error creating an instance of the Pretreat UI:  " + exc.Message);
                btnOk.Enabled = false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Failed validation keeps the dialog open with the editor's content as it is, so the
            // user can correct it.
            if (!m_editor.ValidatePretreatSettings())
            {
                MessageBox.Show("Pretreatment Settings failed validation.", "Oz");
                return;
            }
            string xmlPretreat;
            m_editor.GetPretreatSettings(out xmlPretreat);
            PretreatmentProgram = xmlPretreat;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
