using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.GC7890.Driver;
using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.WS7890.Client;

namespace OzDriverTester
{
    /// <summary>
    /// This partial class represents the user interface that is used by the 
    /// OzDriverTester sample project to choose the inlets and detectors
    /// of a synthesized GC configuration
    /// </summary>
    public partial class dlgSynthesizeGC : Form
    {
        private ComboBox[] m_cboInlets;
        private ComboBox[] m_cboDets;

        /// <summary>
        /// Returns the default synthesized configuration unless exactly Shift and Control are held
        /// when this is called. Only then does the user pick inlets and detectors.
        /// </summary>
        public static GCContextualMethod SynthesizeGC()
        {
            int MaxInlet = 2;
            int MaxDet = 3;

            if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
            {
                using (dlgSynthesizeGC dlg = new dlgSynthesizeGC())
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    List<DeviceTypeID> newInlets = new List<DeviceTypeID>();
                    // m_MaxInlets must not exceed the length of m_cboInlets, which CloneCombo
                    // sized from it.
                    for (int i = 0; i < dlg.m_MaxInlets; i++)
                    {
                        // Every slot has a selection from OnDialogLoad or CloneCombo. A null
                        // SelectedItem would throw on this cast.
                        DeviceTypeID inlettype = (DeviceTypeID)dlg.m_cboInlets[i].SelectedItem;
                        // The first MaxInlet slots are kept even when None, so they hold their
                        // positions, while later None slots are dropped. Example: G1530A, None,
                        // None, G2579 gives G1530A, None, G2579.
                        if ((inlettype != DeviceTypeID.None) || (i < MaxInlet))
                        {
                            newInlets.Add(inlettype);
                        }
                    }

                    List<DeviceTypeID> newDets = new List<DeviceTypeID>();
                    for (int i = 0; i < dlg.m_MaxDets; i++)
                    {
                        DeviceTypeID dettype = (DeviceTypeID)dlg.m_cboDets[i].SelectedItem;
                        // Same rule with MaxDet: the first three detector slots are always passed,
                        // even as None.
                        if ((dettype != DeviceTypeID.None) || (i < MaxDet))
                        {
                            newDets.Add(dettype);
                        }
                    }

                    return (GasChromatograph.SynthesizeWSDLConfiguration(newInlets.ToArray(), newDets.ToArray()));
                }
            }

            return (GasChromatograph.SynthesizeWSDLConfiguration());
        }

        private int m_MaxInlets = 10;
        private int m_MaxDets = 10;

        private dlgSynthesizeGC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// count must be at least 1, and cbo must already have a parent. Clones copy only the items
        /// cbo holds at the time of the call.
        /// </summary>
        private ComboBox[] CloneCombo(ComboBox cbo, int count)
        {
            ComboBox[] arr = new ComboBox[count];

            // An array of combo boxes, to represent dynamically generated list of inlets/dets
            arr[0] = cbo; // array element [0] is the original combo box
            for (int i = 1; i < count; i++)
            {
                // construct a new combo box
                arr[i] = new ComboBox();
                arr[i].Name = cbo.Name + i.ToString(); // unique name

                // add to the same control array (adding component doesn't automatically 
                // put it in the group box)
                cbo.Parent.Controls.Add(arr[i]);

                // copy the properties from the original combo box
                arr[i].DropDownStyle = cbo.DropDownStyle;
                arr[i].FormattingEnabled = cbo.FormattingEnabled;
                arr[i].Size = cbo.Size;

                // vertically stack it
                arr[i].Left = cbo.Left;
                // Each clone sits directly below the previous one with no gap. With Top 19 and
                // height 21, the clones start at 40, 61, 82, which lines up with the labels at 43
                // and 64.
                arr[i].Top = arr[i - 1].Bottom;

                // copy the possible combo box values
                foreach (object choice in cbo.Items)
                {
                    arr[i].Items.Add(choice);
                }

                // initially select the first item in the list
                if (arr[i].Items.Count > 0)
                {
                    // Index 0 is None in both lists, so the extra slots start empty.
                    arr[i].SelectedIndex = 0;
                }
            }

            return (arr);
        }

        private void OnDialogLoad(object sender, EventArgs e)
        {
            cboInlet.Items.Add(DeviceTypeID.None);
            cboInlet.Items.Add(DeviceTypeID.G2579);
            cboInlet.Items.Add(DeviceTypeID.GH2590A);
            cboInlet.Items.Add(DeviceTypeID.G3540A);
            cboInlet.Items.Add(DeviceTypeID.G2612A);
            cboInlet.Items.Add(DeviceTypeID.G1530A);
            cboInlet.Items.Add(DeviceTypeID.G3471B);
            cboInlet.Items.Add(DeviceTypeID.G3472B);

            // Items are added before cloning, because the clones copy only the list present at
            // that point.
            m_cboInlets = CloneCombo(cboInlet, m_MaxInlets);
            m_cboInlets[0].SelectedItem = DeviceTypeID.G1530A;
            m_cboInlets[1].SelectedItem = DeviceTypeID.G2579;

            cboDet.Items.Add(DeviceTypeID.None);
            cboDet.Items.Add(DeviceTypeID.G3306B);
            cboDet.Items.Add(DeviceTypeID.G2618A);
            cboDet.Items.Add(DeviceTypeID.G2614A);
            cboDet.Items.Add(DeviceTypeID.G2616A);
            cboDet.Items.Add(DeviceTypeID.G2755A);
            cboDet.Items.Add(DeviceTypeID.G2619A);
            cboDet.Items.Add(DeviceTypeID.G2615A);
            cboDet.Items.Add(DeviceTypeID.G2617A);

            m_cboDets = CloneCombo(cboDet, m_MaxDets);
            m_cboDets[0].SelectedItem = DeviceTypeID.G2614A;
            m_cboDets[1].SelectedItem = DeviceTypeID.G2755A;
            m_cboDets[2].SelectedItem = DeviceTypeID.G2617A;
        }
    }
}
