// Stand-in for the GC model (GasChromatograph: synthesized settings documents) and the driver's
// serialization helper (Agilent.Analytical.GC7890.Utility).
using Agilent.Analytical.GC7890.Driver;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    public static class GasChromatograph
    {
        public static GCContextualMethod SynthesizeWSDLConfiguration()
        {
            return new GCContextualMethod { Xml = GCSettings.DefaultDocument() };
        }

        public static GCContextualMethod SynthesizeWSDLConfiguration(DeviceTypeID[] inlets, DeviceTypeID[] detectors)
        {
            return new GCContextualMethod { Xml = GCSettings.Build(inlets, detectors).ToString() };
        }
    }
}

namespace Agilent.Analytical.GC7890
{
    public static class Utility
    {
        public static string PutToXml(object obj)
        {
            return Agilent.Analytical.UIShared.Utility.PutToXml(obj);
        }
    }
}
