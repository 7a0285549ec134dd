// Stand-in for the RFmx Bluetooth analyzer (the device, not rebuilt): it measures nothing and returns the readings
// it is given, from a plain text file of "key = values" lines: a result value by attribute id, trace values by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class BluetoothAnalyzer
    {
        private static Dictionary<string, double[]> readings = new Dictionary<string, double[]>();

        /// <summary>
        /// Reads the readings file; lines without "=" and lines starting with "#" are passed over.
        /// </summary>
        public static void Load(string path)
        {
            readings = File.ReadLines(path)
                .Where(line => line.Contains('=') && !line.StartsWith('#'))
                .Select(line => line.Split('=', 2))
                .ToDictionary(
                    pair => pair[0].Trim(),
                    pair => pair[1].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// Gets the result of the attribute id; NaN where the readings hold none.
        /// </summary>
        public static double GetResult(int identifier)
        {
            return readings.TryGetValue(identifier.ToString(CultureInfo.InvariantCulture), out double[] values) ? values[0] : double.NaN;
        }

        /// <summary>
        /// Gets the trace of the name; empty where the readings hold none.
        /// </summary>
        public static double[] FetchTrace(string name)
        {
            return readings.TryGetValue(name, out double[] values) ? values : Array.Empty<double>();
        }
    }
}
