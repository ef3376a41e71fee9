// Stand-in for Agilent.Analytical.UIShared, the shared helpers of the driver-interface library:
// parsing with a default, XML (de)serialization, object listing and XML comparison, wait cursor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Agilent.Analytical.UIShared
{
    public static class Utility
    {
        /// <summary>The text converted to T, or defaultValue when it does not convert.</summary>
        public static T TryParseDefault<T>(string text, T defaultValue)
        {
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(text);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static bool IsNullOrEmpty<T>(T[] array)
        {
            return array == null || array.Length == 0;
        }

        /// <summary>The type name, then one "name = value" line per public property and field.</summary>
        public static string ShowObject(object obj)
        {
            if (obj == null) return "(null)";
            StringBuilder sb = new StringBuilder(obj.GetType().FullName).AppendLine();
            foreach (PropertyInfo pi in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (pi.GetIndexParameters().Length == 0)
                    sb.AppendFormat("  {0} = {1}", pi.Name, pi.GetValue(obj, null)).AppendLine();
            foreach (FieldInfo fi in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                sb.AppendFormat("  {0} = {1}", fi.Name, fi.GetValue(obj)).AppendLine();
            return sb.ToString();
        }

        public static string PutToXml(object obj)
        {
            using (StringWriter sw = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(sw, obj);
                return sw.ToString();
            }
        }

        /// <summary>For T = object, any well-formed XML comes back as an element tree that AreEqual walks.</summary>
        public static T GetFromXml<T>(string xml)
        {
            if (typeof(T) == typeof(object))
                return (T)(object)XElement.Parse(xml);
            using (StringReader sr = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
        }

        /// <summary>Lists each differing path with both values, one per line.</summary>
        public static bool AreEqual(object o1, object o2, out string differences)
        {
            List<string> diffs = new List<string>();
            XElement x1 = o1 as XElement ?? (o1 == null ? null : XElement.Parse(PutToXml(o1)));
            XElement x2 = o2 as XElement ?? (o2 == null ? null : XElement.Parse(PutToXml(o2)));
            Compare(x1, x2, x1 != null ? "/" + x1.Name.LocalName : "/", diffs);
            differences = string.Join(Environment.NewLine, diffs.ToArray());
            return diffs.Count == 0;
        }

        private static void Compare(XElement a, XElement b, string path, List<string> diffs)
        {
            if (a == null || b == null)
            {
                if (a != b) diffs.Add(string.Format("{0}: {1} -> {2}", path, a == null ? "(missing)" : a.Value, b == null ? "(missing)" : b.Value));
                return;
            }
            foreach (string name in a.Attributes().Concat(b.Attributes()).Select(at => at.Name.LocalName).Distinct())
            {
                string v1 = (string)a.Attribute(name), v2 = (string)b.Attribute(name);
                if (v1 != v2) diffs.Add(string.Format("{0}/@{1}: {2} -> {3}", path, name, v1 ?? "(missing)", v2 ?? "(missing)"));
            }
            if (!a.HasElements && !b.HasElements)
            {
                if (a.Value != b.Value) diffs.Add(string.Format("{0}: {1} -> {2}", path, a.Value, b.Value));
                return;
            }
            List<XElement> ea = a.Elements().ToList(), eb = b.Elements().ToList();
            for (int i = 0; i < Math.Max(ea.Count, eb.Count); i++)
            {
                XElement ca = i < ea.Count ? ea[i] : null, cb = i < eb.Count ? eb[i] : null;
                string name = (ca ?? cb).Name.LocalName;
                Compare(ca, cb, string.Format("{0}/{1}[{2}]", path, name, i + 1), diffs);
            }
        }
    }

    /// <summary>Shows the wait cursor until disposed.</summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor m_previous;

        public WaitCursor()
        {
            m_previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_previous;
        }
    }
}
