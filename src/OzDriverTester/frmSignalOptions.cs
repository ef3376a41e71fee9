/*
 * A dialog where the user assigns each of four signal slots a source and a sampling frequency, and
 * picks a folder for signal files. Load fills every row's two combo boxes from shared tables,
 * defaults each row to the first source and 10 Hz, and leaves only the first row enabled. The
 * caller reads the choices back through GetSignalDefinitions and GetSignalFilePath, which depend
 * on the arrays Load builds and on the folder button's handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;

namespace OzDriverTester
{
  public partial class frmSignalOptions : Form
  {
    /// <summary>
    /// Shared by every instance; each row's frequency combo box lists these entries in this order,
    /// so index 1 is the 10 Hz default chosen in Load.
    /// </summary>
    static private FrequencyInfo[] s_FrequencyChoices =
    {
      new FrequencyInfo("  5 Hz",   5),
      new FrequencyInfo(" 10 Hz",  10),
      new FrequencyInfo(" 20 Hz",  20),
      new FrequencyInfo(" 50 Hz",  50),
      new FrequencyInfo("100 Hz", 100),
      new FrequencyInfo("200 Hz", 200),
      new FrequencyInfo("500 Hz", 500)
    };
    
    /// <summary>
    /// One entry of a source combo box; P0 to P3 are copied as they stand into a SignalSourceInfo
    /// when the entry is selected.
    /// </summary>
    public class SignalDescription
    {
      public string ComboboxRepresentation;
      public SignalSourceModuleID P0;
      public SignalSourceSubSystemID P1;
      public SignalSourceSignalID P2;
      public uint P3;
      /// <summary>
      /// When true, P3 comes from the row's frequency combo box instead of the stored P3.
      /// </summary>
      public bool IsFrequencyVariable;

      public SignalDescription(string comboboxRepresentation, bool isFrequencyVariable,
        SignalSourceModuleID p0, SignalSourceSubSystemID p1, SignalSourceSignalID p2, uint p3)
      {
        ComboboxRepresentation = comboboxRepresentation;
        IsFrequencyVariable = isFrequencyVariable;
        P0 = p0;
        P1 = p1;
        P2 = p2;
        P3 = p3;
      }
      /// <summary>
      /// ComboBox shows an item by calling ToString, so this text is what the user sees.
      /// </summary>
      public override string ToString()
      {
        return ComboboxRepresentation;
      }
    }

    public class FrequencyInfo
    {
      public string ComboboxRepresentation;
      public uint Hertz;

      public FrequencyInfo(string comboboxRepresentation, uint hertz)
      {
        ComboboxRepresentation = comboboxRepresentation;
        Hertz = hertz;
      }
      public override string ToString()
      {
        return ComboboxRepresentation;
      }
    }

    static SignalDescription[] s_SignalSource;

    private ComboBox[] m_source;
    private ComboBox[] m_freq;
    private string m_strFilePath = string.Empty;

    public frmSignalOptions()
    {
      InitializeComponent();
      m_strFilePath = @"c:\";
      lblFilePath.Text = m_strFilePath;
    }

    private void frmSignalDef_Load(object sender, EventArgs e)
    {
      // Rebuilt on every Load and held in a static field. Position 0 must stay the "None" entry,
      // because GetSignalDefinitions and Extract treat index 0 as an empty slot.
      s_SignalSource = new SignalDescription[]
      {
        new SignalDescription("None", false,
          SignalSourceModuleID.InstrumentAccessSupervisor,
          SignalSourceSubSystemID.Undefined,
          SignalSourceSignalID.Undefined, 0),
        new SignalDescription("Front Detector", true,
          SignalSourceModuleID.FlameIonizationDetector1,
          SignalSourceSubSystemID.HighSpeedDataCollection,
          SignalSourceSignalID.Undefined, 0),
        new SignalDescription("Back Detector", true,
          SignalSourceModuleID.FlameIonizationDetector2,
          SignalSourceSubSystemID.HighSpeedDataCollection,
          SignalSourceSignalID.Undefined, 0),
        new SignalDescription("Side Detector", true,
          SignalSourceModuleID.FlameIonizationDetector3,
          SignalSourceSubSystemID.HighSpeedDataCollection,
          SignalSourceSignalID.Undefined, 0),
        new SignalDescription("Fourth Detector", true,
          SignalSourceModuleID.FlameIonizationDetector4,
          SignalSourceSubSystemID.HighSpeedDataCollection,
          SignalSourceSignalID.Undefined, 0),
        new SignalDescription("Oven Temp", false,
          SignalSourceModuleID.OvenForColumn,
          SignalSourceSubSystemID.ThermalControl,
          SignalSourceSignalID.CurrentTemp, 0),
        new SignalDescription("Atmospheric Pressure", false,
          SignalSourceModuleID.VialEject,
          SignalSourceSubSystemID.Undefined,
          SignalSourceSignalID.Undefined, 0),
      };

		  m_source = new ComboBox[] { cboSource1, cboSource2, cboSource3, cboSource4 };
		  m_freq = new ComboBox[] { cboFreq1, cboFreq2, cboFreq3, cboFreq4 };

      // m_freq.Length is used as the row count for both arrays, so m_source and m_freq must stay
      // the same length and in matching order.
      for (int i = 0; i < m_freq.Length; i++)
      {
        m_source[i].Items.AddRange(s_SignalSource);
        m_source[i].SelectedIndex = 0;

        m_freq[i].Items.AddRange(s_FrequencyChoices);
        m_freq[i].SelectedIndex = 1;
      }
      // Only the first row stays enabled, so the user can set just Signal 1; rows 2 to 4 keep
      // their defaults.
      for (int i = 1; i < m_freq.Length; i++)
      {
        m_source[i].Enabled = false;
        m_freq[i].Enabled = false;
      }
    }
    public string GetSignalFilePath()
    {
      return m_strFilePath;
    }
    
    /// <summary>
    /// Returns one element per row, always four. A row set to "None" gives null. For example,
    /// "Front Detector" with "100 Hz" gives P3 = 100, while "Oven Temp" takes its fixed P3 of 0
    /// whatever the frequency row shows. Must run after Load, since m_freq and m_source are null
    /// before that.
    /// </summary>
    public SignalSourceInfo[] GetSignalDefinitions()
    {
      SignalSourceInfo[] ss = new SignalSourceInfo[m_freq.Length];
      for (int i = 0; i < m_freq.Length; i++)
      {
        // SelectedIndex is -1 with no selection and 0 for "None"; both leave the slot null.
        if (m_source[i].SelectedIndex <= 0) ss[i] = null;
        else
        {
          SignalSourceInfo s = new SignalSourceInfo();
          SignalDescription d = (SignalDescription)m_source[i].SelectedItem;
          s.P0 = d.P0;
          s.P1 = d.P1;
          s.P2 = d.P2;
          if (d.IsFrequencyVariable)
            s.P3 = ((FrequencyInfo)m_freq[i].SelectedItem).Hertz;
          else
            s.P3 = d.P3;
          ss[i] = s;
        }
      }
      return ss;
    }

    public void Extract()
    {
	  int nSigCount = 0;
      int index = 0;
	  
      // Counts the rows whose source is past index 0, that is, not "None".
      for (int i = 0; i < m_freq.Length; i++) 
      {
        if (m_source[i].SelectedIndex > index) 
        {
          nSigCount++;
        }
      }
	  
      // Returns at once when every row is set to "None".
      if (nSigCount <= 0)
        return;
      
      int n = 0;
      for (int i = 0; i < m_freq.Length; i++) 
      {
        if (m_source[i].SelectedIndex > index) 
        {
          SignalSourceInfo s = new SignalSourceInfo();
          SignalDescription d = (SignalDescription)m_source[i].SelectedItem;
          s.P0 = d.P0;
          s.P1 = d.P1;
          s.P2 = d.P2;
          if (d.IsFrequencyVariable)
            s.P3 = ((FrequencyInfo)m_freq[i].SelectedItem).Hertz;
          else
            s.P3 = d.P3;
          n++;
        }
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }
    
    /// <summary>
    /// Browsing starts at My Computer. Cancelling the folder dialog resets the path to c:\ rather
    /// than keeping the earlier choice.
    /// </summary>
    private void btnGetFilePath_Click(object sender, EventArgs e)
    {
      FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
      folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
      DialogResult result = folderBrowserDialog1.ShowDialog();
      if (result == DialogResult.OK)
      {
        m_strFilePath = folderBrowserDialog1.SelectedPath;
      }
      else
      {
        m_strFilePath = @"c:\";
      }
      lblFilePath.Text = m_strFilePath;
    }
  }
}
