/*
 * Gives the desktop tester its shared helpers: console dumps of assembly types, status-label
 * updates, XML file reading and writing through file dialogs, and creation of driver objects from
 * assembly-qualified type names. The open and save dialogs start in a directory stored under one
 * app-settings key and write the chosen directory back to the executable's configuration.
 * ParseInstConfigXml and FindInstInConfigXml read the instrument config file beside the executable
 * into RCDriverObjectInfo records, each holding a map from interface element name to type name.
 * MakeRCObject turns an interface type into that key through LookupAqnKey and creates the
 * instance. SaveUICulture and SetUICulture carry one UI culture across threads through AppDomain
 * data.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Xml.Linq;
using System.Collections.Generic;

using Agilent.RapidControl.DataInterfaces;

namespace OzDriverTester
{
    /// <summary>
    /// A class to contain static utility methods to use from the desktop OzDriverTester.
    /// </summary>
    public class OzUtils
    {
        const string m_strOZINSTCONFIGFILE = "OzInstConfig.xml";
        /// <summary>
        /// Separators for the config entries parsed by TryAQN; either one splits a field.
        /// </summary>
        static readonly char[] aqnDelimiters = { ';', ':' };

        /// <summary>
        /// App-settings key holding the directory of the last file opened or saved. GetFile and
        /// SaveFile read it and rewrite it after each success.
        /// </summary>
        const string LASTFILEPATHKEY = "gcLastMethodAndConfigPath";
        public string m_strFN;
        const string m_OzMethodFile = "OzMethod";
        const string m_OzConfigFile = "OzConfig";
        /// <summary>
        /// AppDomain data slot shared by SaveUICulture and SetUICulture.
        /// </summary>
        static readonly string s_cultureKey = "UICulture";

        /// <summary>
        /// Show the assembly types in the console
        /// </summary>
        /// <param name="a">The assembly of interest</param>
        public static void ShowAssemblyTypes(Assembly a)
        {
            if (a != null)
            {
                string stype = string.Empty;
                foreach (Type t in a.GetExportedTypes())
                {
                    Show(1, "Type: {0}", t);
                    // DeclaredOnly limits this to members defined on the type itself, including
                    // non-public ones, and leaves out inherited ones.
                    MemberInfo[] mi = t.GetMembers(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                    foreach (MemberInfo item in mi)
                    {
                        stype = string.Empty;
                        // The member kinds are exclusive, so at most one of these tests matches;
                        // any other kind prints with an empty label.
                        if (item is System.Type) stype = "(Nested) Type";
                        if (item is System.Reflection.FieldInfo) stype = "FieldInfo";
                        if (item is System.Reflection.MethodInfo) stype = "MethodInfo";
                        if (item is System.Reflection.ConstructorInfo) stype = "ConstructorInfo";
                        if (item is System.Reflection.PropertyInfo) stype = "PropertyInfo";
                        if (item is System.Reflection.EventInfo) stype = "EventInfo";

                        Show(2, "{0}: {1}", stype, item);
                    }
                }
            }
        }

        /// <summary>
        /// Print item information to the console
        /// </summary>
        /// <param name="indent">Number of spaces to indent</param>
        /// <param name="format">A formatting string</param>
        /// <param name="args">Arguments to use with a formatting string</param>
        public static void Show(Int32 indent, string format, params Object[] args)
        {
            // Indent is 3 spaces per level: level 2 prints 6 spaces before the formatted text.
            Console.WriteLine(new String(' ', 3 * indent) + format, args);
        }

        /// <summary>
        /// Set a label to show status emphasis  
        /// </summary>
        /// <param name="lblStatus"></param>
        /// <param name="newText"></param>
        /// <param name="backColor"></param>
        /// <param name="textColor"></param>
        public static void SetStatus(Label lblStatus, string newText, Color backColor, Color textColor)
        {
            lblStatus.Text = newText;
            lblStatus.BackColor = backColor;
            lblStatus.ForeColor = textColor;
            // Refresh repaints at once, so the new status shows even while the UI thread stays
            // busy.
            lblStatus.Refresh();
        }

        public static void WriteXmlStringToFile(string strXML, string strFN)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(strFN))
                {
                    // WriteLine adds a line terminator after the XML text. Errors are shown in a
                    // message box and not rethrown, so callers cannot tell that a write failed.
                    sw.WriteLine(strXML);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error Writing XML String to File");
            }
        }

        public static string ReadXmlStringFromFile(string strFN)
        {
            try
            {
                using (StreamReader sr = new StreamReader(strFN))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception exp)
            {
                // After a read error the caller gets null, whereas GetFile returns an empty string
                // when no file was chosen.
                MessageBox.Show(exp.ToString(), "Error Getting XML String from File");
            }
            return null;
        }

        public static string GetFile(string title, ref string fileName, bool useExisting)
        {
            NameValueCollection appSettings = ConfigurationManager.AppSettings;

            string strLastRead = appSettings[LASTFILEPATHKEY];
            string strResult = string.Empty;

            bool bFound = false;
            if (useExisting)
            {
                // With useExisting, the name is resolved against the last directory, and the
                // dialog is skipped if that file exists: last directory D and name m.xml check
                // D\m.xml.
                fileName = Path.Combine(strLastRead, fileName);
                bFound = File.Exists(fileName);
            }

            if (!bFound)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = strLastRead;
                ofd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.Title = title;
                ofd.RestoreDirectory = true;
                ofd.FileName = fileName;

                // Cancelling leaves bFound false, so an empty string is returned and fileName
                // keeps the combined path or the original name.
                bFound = (ofd.ShowDialog() == DialogResult.OK);

                if (bFound)
                    fileName = ofd.FileName;
            }

            if (bFound)
            {
                try
                {
                    // The directory is saved only once a file is chosen, and fileName then holds
                    // its full path for the caller.
                    strLastRead = Path.GetDirectoryName(fileName);
                    strResult = ReadXmlStringFromFile(fileName);

                    Configuration p = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    // Removing first leaves one entry for the key holding the new directory;
                    // RefreshSection makes later AppSettings reads see the saved value.
                    p.AppSettings.Settings.Remove(LASTFILEPATHKEY);
                    p.AppSettings.Settings.Add(LASTFILEPATHKEY, strLastRead);
                    p.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                catch (Exception exp)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + exp.Message);
                }
            }

            return strResult;
        }

        public static void SaveFile(string prompt, string xmlMethod)
        {
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            string strLastRead = appSettings[LASTFILEPATHKEY];
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = prompt;
                dlg.InitialDirectory = strLastRead;
                dlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;
                // The suggested name is always OzMethod, whatever content is saved.
                dlg.FileName = m_OzMethodFile;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string fileName = dlg.FileName;
                    strLastRead = Path.GetDirectoryName(fileName);
                    // A failed write is reported inside WriteXmlStringToFile, and the directory
                    // below is stored regardless.
                    OzUtils.WriteXmlStringToFile(xmlMethod, fileName);

                    Configuration p = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    p.AppSettings.Settings.Remove(LASTFILEPATHKEY);
                    p.AppSettings.Settings.Add(LASTFILEPATHKEY, strLastRead);
                    p.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
            }
        }

        /// <summary>
        /// Create an instance of a type from its assembly-qualified name
        /// </summary>
        /// <param name="aqn">Name of the type</param>
        /// <returns>Instance of the type</returns>
        public static object GetObjectFromAqn(string aqn)
        {
            if (aqn == null || aqn.Length == 0) return null;
            try
            {
                // Both flags are true: a type that cannot be found throws instead of returning
                // null, and name matching ignores case.
                Type type = Type.GetType(aqn, true, true);
                if (type == null) return null;

                // Creation goes through the type's public parameterless constructor. Any failure
                // shows a message and returns null, and a failure to show that message is also
                // swallowed.
                return type.Assembly.CreateInstance(type.FullName);
            }
            catch (Exception exp)
            {
                try { MessageBox.Show(exp.Message, "Exception"); }
                catch { }
                return null;
            }
        }
        /// <summary>        
        /// Create instance of an RC Config Interface
        /// </summary>
        /// <param name="sObj">Interface name</param>
        /// <returns>Instance of the interface</returns>
        public static Object GetObjectFromAqn(Dictionary<string, string> doi, string sObj)
        {
            string strRCConfigObj = null;
            // A missing key returns null without any message.
            bool lookSuccessful = doi.TryGetValue(sObj, out strRCConfigObj);
            if (!lookSuccessful) return null;

            return GetObjectFromAqn(strRCConfigObj);
        }

        private static bool TryAQN(string input, out string aqn)
        {
            aqn = null;
            // Needs exactly four fields: NETASM, an assembly path, NETIF and a type name.
            // NETASM;Lib.dll;NETIF;Ns.Type gives Ns.Type,Lib. A path containing a colon, such as
            // one with a drive letter, splits into more fields and is rejected.
            string[] strs = input.Split(aqnDelimiters);
            if (strs.Length != 4 || strs[0] != "NETASM" || strs[2] != "NETIF" 
                || strs[1].Length <= 0 || strs[3].Length <= 0) return false;

            aqn = strs[3] + "," + Path.GetFileNameWithoutExtension(strs[1]);
            return true;
        }

        public static List<RCDriverObjectInfo> ParseInstConfigXml()
        {
            // The config file is read from the executable's directory; a missing file makes
            // XElement.Load throw to the caller.
            string strInstallPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string configName = Path.Combine(strInstallPath, m_strOZINSTCONFIGFILE);
            XElement xml = XElement.Load(configName);
            List<RCDriverObjectInfo> dInfo = new List<RCDriverObjectInfo>();
            foreach (XElement itype in xml.Elements())
            {
                if (itype.Name != "InstrumentType") continue;
                // Shown as name (description). Both attributes are read through Value, while
                // module attributes use casts that give null when absent.
                string itypeName = string.Format("{0} ({1})",
                    itype.Attribute("name").Value,
                    itype.Attribute("description").Value);
                foreach (XElement module in itype.Elements())
                {
                    if (module.Name != "Module") continue;
                    RCDriverObjectInfo rcdInfo = new RCDriverObjectInfo();
                    // Added before its fields are filled; the list holds the same object, so the
                    // assignments below still show in it.
                    dInfo.Add(rcdInfo);
                    rcdInfo.InstrumentType = itypeName;
                    rcdInfo.ModuleName = (string)module.Attribute("name");
                    rcdInfo.ModuleDescription = (string)module.Attribute("description");
                    foreach (XElement ifName in module.Elements())
                    {
                        string aqn;
                        // Each child element whose text parses becomes an entry keyed by its
                        // element name. Text that does not parse is skipped, and a repeated
                        // element name within one module makes Add throw.
                        if (TryAQN(ifName.Value, out aqn)) rcdInfo.RCObj.Add(ifName.Name.ToString(), aqn);
                    }
                }
            }
            return dInfo;
        }

        public static RCDriverObjectInfo FindInstInConfigXml(string instrName)
        {
            string strInstallPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string configName = Path.Combine(strInstallPath, m_strOZINSTCONFIGFILE);
            XElement xml = XElement.Load(configName);
            foreach (XElement itype in xml.Elements())
            {
                if (itype.Name != "InstrumentType") continue;
                string itypeName = string.Format("{0} ({1})",
                    itype.Attribute("name").Value,
                    itype.Attribute("description").Value);
                foreach (XElement module in itype.Elements())
                {
                    if (module.Name != "Module") continue;
                    // The first Module with that name in any instrument type wins; null is
                    // returned if none matches.
                    if ((string)module.Attribute("name") != instrName) continue;
                    RCDriverObjectInfo rcdInfo = new RCDriverObjectInfo();
                    rcdInfo.InstrumentType = itypeName;
                    rcdInfo.ModuleName = instrName;
                    rcdInfo.ModuleDescription = (string)module.Attribute("description");
                    foreach (XElement ifName in module.Elements())
                    {
                        string aqn;
                        if (TryAQN(ifName.Value, out aqn)) rcdInfo.RCObj.Add(ifName.Name.ToString(), aqn);
                    }
                    return rcdInfo;
                }
            }
            return null;
        }

        public static void SaveUICulture(CultureInfo info = null)
        {
            // With no argument, the calling thread's current UI culture is stored.
            if (info == null)
                info = Thread.CurrentThread.CurrentUICulture;
            AppDomain.CurrentDomain.SetData(s_cultureKey, info);
        }

        public static void SetUICulture()
        {
            // Nothing changes if no culture was saved in this AppDomain.
            CultureInfo info = AppDomain.CurrentDomain.GetData(s_cultureKey) as CultureInfo;
            if (info != null)
                Thread.CurrentThread.CurrentUICulture = info;
        }
    }

    /// <summary>
    /// Class that encapsulates all RC IF objects.
    /// </summary>
    public class RCDriverObjectInfo
    {
        public string InstrumentType { get; set; }
        public string ModuleName { get; set; }
        public string ModuleDescription { get; set; }

        /// <summary>
        /// Maps config element names to assembly-qualified type names; filled by the parsers in
        /// OzUtils and read by MakeRCObject.
        /// </summary>
        public Dictionary<string, string> RCObj { get; private set; }

        public RCDriverObjectInfo()
        {
            RCObj = new Dictionary<string, string>();
        }

        public T MakeRCObject<T>(string objectName) where T : class
        {
            string aqn = null;
            try
            {
                // Every failure below is caught, shown in a message box and turned into a null
                // return.
                if (!RCObj.TryGetValue(objectName, out aqn))
                    throw new ArgumentException(objectName + " not found in object dictionary");
                if (string.IsNullOrEmpty(aqn))
                    throw new InvalidOperationException(objectName + " has invalid info in object dictionary");
                Type theType = Type.GetType(aqn, true, true);
                if (theType == null)
                    throw new TypeLoadException(objectName + "'s aqn is not a valid type");
                // as T gives null, not an exception, when the created object is not a T.
                return theType.Assembly.CreateInstance(theType.FullName) as T;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error Creating RC object " + objectName);
            }
            return null;
        }

        public T MakeRCObject<T>() where T: class
        {
            // The generic type's simple name picks the key: MakeRCObject<IRCControlRun>() looks up
            // ControlIF.
            return MakeRCObject<T>(LookupAqnKey(typeof(T).Name));
        }

        private string LookupAqnKey(string interfaceName)
        {
            // Unmapped names pass through unchanged, so RCObj must then hold an element named
            // after the interface itself.
            string returnValue = interfaceName; // provide interace name if not found
            switch (interfaceName)
            {
                case "IRCConfigIFBase":
                case "IRCConfigIFChromTrace":
                case "IRCConfigIFAutoCFGBase":
                case "IRCConfigIFConfigAuditTrail":
                case "IRCConfigIFFormatConfigSettings":
                    returnValue = "ConfigIF";
                    break;

                case "IRCUIConfigBase":
                case "IRCUIConfigControl":
                    returnValue = "ConfigUI";
                    break;

                case "IRCUIMethodBase":
                    returnValue = "MethodUI";
                    break;

                case "IRCControlIFBase":
                case "IRCControlRun":
                    returnValue = "ControlIF";
                    break;

                case "IRCUIStatusBase":
                    returnValue = "StatusUI";
                    break;

                case "IRCProcessIFBase":
                case "IRCProcessIFChromTrace":
                case "IRCProcessIFMethodSettingsAuditTrail":
                case "IRCProcessIFMethodSettingsAuditTrailXML":
                    returnValue = "ProcessIF";
                    break;

                case "IRCUIPretreatControl":
                    returnValue = "PretreatUI";
                    break;

                case "IRCGenericIF":
                    returnValue = "GenericIF";
                    break;

                case "IRCUIAutoConfig":
                    returnValue = "AutoConfigUI";
                    break;

                case "IRCAutoConfigControlIF":
                    returnValue = "AutoConfigControl";
                    break;
            }

            return returnValue;
        }
    }
}
