// TEMPORARY compile-only placeholders, to be replaced by the real driver stand-in classes.
using System;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.Driver
{
    public delegate void SignalDataCallback(int signalHandle, double[] data);
    public delegate void SignalMessageCallback(int signalHandle, byte[] message);

    public class GCController
    {
        public void ConnectForTest(string ipAddress) { throw new NotImplementedException(); }
        public int StartTraceMonitoring(int channel, SubscribeToDataRequest request, SignalDataCallback dataCallback, SignalMessageCallback messageCallback) { throw new NotImplementedException(); }
        public void StopTraceMonitoring(int channel) { throw new NotImplementedException(); }
        public void TerminateDevice() { throw new NotImplementedException(); }
    }
}

namespace Agilent.Analytical.GC7890.GCModel
{
    public static class GasChromatograph
    {
        public static GCContextualMethod SynthesizeWSDLConfiguration() { throw new NotImplementedException(); }
        public static GCContextualMethod SynthesizeWSDLConfiguration(DeviceTypeID[] inlets, DeviceTypeID[] detectors) { throw new NotImplementedException(); }
    }
}

namespace Agilent.Analytical.GC7890
{
    public static class Utility
    {
        public static string PutToXml(object obj) { throw new NotImplementedException(); }
    }
}
