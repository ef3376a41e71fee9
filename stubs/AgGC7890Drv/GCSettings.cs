// Stand-in for the GC driver's settings document: one XML text <GCSettings> holding a <Configuration>
// part and a <Method> part, with the helpers every driver object uses to read, build and compare it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.Driver
{
    public static class GCSettings
    {
        private static readonly string[] s_positions = { "Front", "Back", "Aux1", "Aux2", "Aux3" };
        private static readonly DeviceTypeID[] s_defaultInlets = { DeviceTypeID.G1530A, DeviceTypeID.G2579 };
        private static readonly DeviceTypeID[] s_defaultDetectors =
            { DeviceTypeID.G2614A, DeviceTypeID.G2755A, DeviceTypeID.G2617A, DeviceTypeID.G2618A, DeviceTypeID.G3306B };

        public static string DefaultDocument()
        {
            return Build(s_defaultInlets, s_defaultDetectors).ToString();
        }

        /// <summary>A whole document for exactly these inlets and detectors; None keeps its position empty.</summary>
        public static XElement Build(DeviceTypeID[] inlets, DeviceTypeID[] detectors)
        {
            XElement cfg = new XElement("Configuration",
                new XElement("Address", ""),
                new XElement("Inlets", inlets.Select((t, i) => t == DeviceTypeID.None ? null :
                    new XElement("Inlet", new XAttribute("position", Position(i)), new XAttribute("type", t)))),
                new XElement("Detectors", detectors.Select((t, i) => t == DeviceTypeID.None ? null :
                    new XElement("Detector", new XAttribute("position", Position(i)), new XAttribute("type", t),
                        new XAttribute("name", Position(i) + " " + t), new XAttribute("units", "pA"), new XAttribute("yMult", "1")))),
                new XElement("Autosampler",
                    new XElement("Tray", new XAttribute("firstVial", 1), new XAttribute("lastVial", 150)),
                    new XElement("Syringe", new XAttribute("minVolume", "0.2"), new XAttribute("maxVolume", "5"))),
                new XElement("PrePostSequencePhases", "true"));
            return new XElement("GCSettings", cfg, DefaultMethod(cfg));
        }

        private static string Position(int i)
        {
            return i < s_positions.Length ? s_positions[i] : "Aux" + (i - 1);
        }

        /// <summary>A method for the configuration's detectors: three peaks each, spread over the run.</summary>
        public static XElement DefaultMethod(XElement cfg)
        {
            const double runTime = 0.2;
            return new XElement("Method",
                new XElement("RunTime", F(runTime)),
                new XElement("SampleRate", "20"),
                new XElement("InjectionVolume", "1"),
                new XElement("Oven", new XAttribute("initialTemp", "50"), new XAttribute("rate", "600"), new XAttribute("finalTemp", "250")),
                new XElement("Signals", Detectors(cfg).Select((d, i) => new XElement("Signal",
                    new XAttribute("detector", (string)d.Attribute("name")),
                    Enumerable.Range(1, 3).Select(k => new XElement("Peak",
                        new XAttribute("rt", F(runTime * k / 4)), new XAttribute("height", F(40.0 * k + 25.0 * i)),
                        new XAttribute("width", F(Math.Round(runTime / 50, 4)))))))));
        }

        /// <summary>null, empty or "?" give the default document; a missing part is filled with its default.</summary>
        public static XElement Parse(string xml)
        {
            if (string.IsNullOrEmpty(xml) || xml.Trim() == "?")
                return XElement.Parse(DefaultDocument());
            XElement root = XDocument.Parse(xml).Root;
            if (root.Name.LocalName == "GCConnectionConfiguration")
            {
                XElement doc = XElement.Parse(DefaultDocument());
                XElement spec = root.Descendants("ConnectionSpecification").FirstOrDefault();
                doc.Element("Configuration").SetElementValue("Address", spec == null ? "" : spec.Value);
                return doc;
            }
            if (root.Name.LocalName != "GCSettings")
                throw new ArgumentException("Not a GC settings document: the root element is <" + root.Name.LocalName + ">, expected <GCSettings>.");
            if (root.Element("Configuration") == null)
                root.AddFirst(XElement.Parse(DefaultDocument()).Element("Configuration"));
            if (root.Element("Method") == null)
                root.Add(DefaultMethod(root.Element("Configuration")));
            return root;
        }

        public static string Merge(string configFrom, string methodFrom)
        {
            return Doc(Parse(configFrom).Element("Configuration"), Parse(methodFrom).Element("Method")).ToString();
        }

        public static XElement Doc(XElement cfg, XElement method)
        {
            return new XElement("GCSettings", new XElement(cfg), new XElement(method));
        }

        public static List<XElement> Detectors(XElement cfg)
        {
            XElement d = cfg == null ? null : cfg.Element("Detectors");
            return d == null ? new List<XElement>() : d.Elements("Detector").ToList();
        }

        public static bool WantsSequencePhases(XElement cfg)
        {
            return string.Equals((string)cfg.Element("PrePostSequencePhases"), "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A number from an attribute or child element of e (invariant culture), or def.</summary>
        public static double D(XElement e, string name, double def)
        {
            if (e == null)
                return def;
            string s = e.Attribute(name) != null ? e.Attribute(name).Value : e.Element(name) != null ? e.Element(name).Value : null;
            double v;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        public static string F(double v)
        {
            return v.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Detector d's signal (its units) at tMin minutes into a run: baseline plus the method's peaks.</summary>
        public static double SignalValue(XElement cfg, XElement method, int d, double tMin)
        {
            List<XElement> dets = Detectors(cfg);
            if (d < 0 || d >= dets.Count)
                return 0;
            string name = (string)dets[d].Attribute("name");
            double v = 2 + d + 0.05 * Math.Sin(300 * tMin + d);
            XElement signals = method == null ? null : method.Element("Signals");
            XElement sig = signals == null ? null : signals.Elements("Signal").FirstOrDefault(s => (string)s.Attribute("detector") == name);
            if (sig != null)
                foreach (XElement p in sig.Elements("Peak"))
                {
                    double w = D(p, "width", 0.01);
                    double x = w > 0 ? (tMin - D(p, "rt", 0)) / w : double.MaxValue;
                    v += D(p, "height", 0) * Math.Exp(-0.5 * x * x);
                }
            return v;
        }

        public static double OvenTemp(XElement method, double tMin)
        {
            XElement oven = method == null ? null : method.Element("Oven");
            double t0 = D(oven, "initialTemp", 50);
            return Math.Min(D(oven, "finalTemp", 250), t0 + D(oven, "rate", 0) * tMin);
        }

        /// <summary>Every attribute and leaf element value under e, by path (Detectors/Detector[2]/@name).</summary>
        public static List<KeyValuePair<string, string>> Leaves(XElement e)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            if (e != null)
                Leaves(e, e.Name.LocalName, list);
            return list;
        }

        private static void Leaves(XElement e, string path, List<KeyValuePair<string, string>> list)
        {
            foreach (XAttribute a in e.Attributes().Where(a => !a.IsNamespaceDeclaration))
                list.Add(new KeyValuePair<string, string>(path + "/@" + a.Name.LocalName, a.Value));
            if (!e.HasElements && (e.Value.Length > 0 || !e.HasAttributes))
                list.Add(new KeyValuePair<string, string>(path, e.Value));
            foreach (var g in e.Elements().GroupBy(c => c.Name.LocalName))
            {
                int i = 0, n = g.Count();
                foreach (XElement c in g)
                    Leaves(c, path + "/" + g.Key + (n > 1 ? "[" + (++i) + "]" : ""), list);
            }
        }

        /// <summary>Each changed, added or removed leaf: { path, old value, new value }.</summary>
        public static List<string[]> Changes(XElement before, XElement after)
        {
            Dictionary<string, string> a = Leaves(before).ToDictionary(p => p.Key, p => p.Value);
            Dictionary<string, string> b = Leaves(after).ToDictionary(p => p.Key, p => p.Value);
            List<string[]> changes = new List<string[]>();
            foreach (var p in a)
                if (!b.ContainsKey(p.Key) || b[p.Key] != p.Value)
                    changes.Add(new[] { p.Key, p.Value, b.ContainsKey(p.Key) ? b[p.Key] : "(none)" });
            foreach (var p in b.Where(p => !a.ContainsKey(p.Key)))
                changes.Add(new[] { p.Key, "(none)", p.Value });
            return changes;
        }

        public static string AuditTrailText(string title, XElement before, XElement after)
        {
            StringBuilder sb = new StringBuilder(title).AppendLine();
            List<string[]> changes = Changes(before, after);
            foreach (string[] c in changes)
                sb.AppendFormat("  {0}: {1} -> {2}", c[0], c[1], c[2]).AppendLine();
            if (changes.Count == 0)
                sb.AppendLine("  No changes.");
            return sb.ToString();
        }

        public static string Listing(string title, XElement e)
        {
            StringBuilder sb = new StringBuilder(title).AppendLine();
            foreach (var p in Leaves(e))
                sb.AppendFormat("  {0} = {1}", p.Key, p.Value).AppendLine();
            return sb.ToString();
        }
    }
}
