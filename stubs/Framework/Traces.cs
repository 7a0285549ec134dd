// Stand-in for InstrumentStudio's RFmx framework (NI's host program, not rebuilt): the traces, their factory and
// the mode operations that fetch trace data, here from the analyzer stand-in.
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// A trace: its attribute tells whether it shows and fetches its data.
    /// </summary>
    public interface ITrace
    {
        string Name { get; }

        IDriverAttribute Attribute { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public enum AxisType
    {
        AxisDevm
    }

    public sealed class Trace : ITrace
    {
        public Trace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string name, string configurationName)
        {
            this.Attribute = attribute;
            this.AvailabilityAttributes = availabilityAttributes;
            this.Name = name;
            this.ConfigurationName = configurationName;
        }

        public IDriverAttribute Attribute { get; }

        public IEnumerable<IDriverAttribute> AvailabilityAttributes { get; }

        public string Name { get; }

        public string ConfigurationName { get; }

        public string GroupName { get; init; }

        public string XAxisName { get; init; }

        public AxisType? AxisType { get; init; }
    }

    public static class TraceFactory
    {
        public static ITrace CreateTimeFrequencyPointTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string name, string groupName, string configurationName)
        {
            return new Trace(attribute, availabilityAttributes, name, configurationName) { GroupName = groupName };
        }

        public static ITrace CreateModAccFrequencyTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string name, string configurationName)
        {
            return new Trace(attribute, availabilityAttributes, name, configurationName);
        }

        public static ITrace CreateModAccTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string xAxisName, string name, string configurationName, AxisType axisType)
        {
            return new Trace(attribute, availabilityAttributes, name, configurationName) { XAxisName = xAxisName, AxisType = axisType };
        }

        public static ITrace CreateConstellationTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string name, string configurationName)
        {
            return new Trace(attribute, availabilityAttributes, name, configurationName);
        }
    }

    public sealed class SingleElementSelectorStringsBuilder
    {
        public SingleElementSelectorStringsBuilder(Dictionary<string, int> selectorStrings)
        {
            this.SelectorStrings = selectorStrings;
        }

        public Dictionary<string, int> SelectorStrings { get; }
    }

    /// <summary>
    /// Fetches the ModAcc traces from the analyzer, by trace name.
    /// </summary>
    public static class StaticModeOperations
    {
        public static double[] FetchModAccDf1maxWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("df1max");
        }

        public static double[] FetchModAccDf2maxWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("df2max");
        }

        public static double[] FetchModAccFrequencyWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("Frequency");
        }

        public static double[] FetchModAccDEVMPerSymbolWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("DEVM per Symbol");
        }

        public static double[] FetchModAccRmsDEVMWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("RMS DEVM");
        }

        public static double[] FetchModAccFrequencyErrorBRWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("Frequency Error BR");
        }

        public static double[] FetchModAccFrequencyErrorLEWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("Frequency Error LE");
        }

        public static double[] FetchModAccFrequencyErrorWiPlusW0EdrWaveform()
        {
            return BluetoothAnalyzer.FetchTrace("Frequency Error wi+w0 EDR");
        }

        /// <summary>
        /// Fetches the constellation, read as I and Q in turn.
        /// </summary>
        public static Complex[] FetchModAccConstellationTrace()
        {
            double[] values = BluetoothAnalyzer.FetchTrace("Constellation");
            return Enumerable.Range(0, values.Length / 2).Select(i => new Complex(values[2 * i], values[(2 * i) + 1])).ToArray();
        }
    }
}
