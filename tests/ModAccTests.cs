/*
 * xUnit tests that load the ModAcc measurement for mode "BT" through MeasurementHost, set its
 * attributes by tag and check what the host sees: the factory, the settings and their defaults,
 * the two settings-panel tiers, the formatted results and the fetched traces. The Enabled helper
 * gives each check a fresh host with the measurement turned on and a chosen packet standard and
 * payload bit pattern. Only the tests that read result values or trace data call
 * BluetoothAnalyzer.Load first, because the analyzer's readings are held statically and not per
 * host. Assertions compare whole sequences, so they check order as well as members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Tests
{
    /// <summary>
    /// The plug-in's jobs, then the rules they rest on, run through the plug-in as the host stand-in loads it.
    /// </summary>
    public class ModAccTests
    {
        /// <summary>
        /// Tag of the switch that gates every result and trace. It is false by default, and the
        /// Enabled helper sets it true before any result or trace check.
        /// </summary>
        private const string MeasurementEnabled = "ModulationAccuracyMeasurementEnabled";

        /// <summary>
        /// Results expected for BR with PRBS9. They are also the first six for LE 1M with PRBS15,
        /// which adds LeResults after them in that order.
        /// </summary>
        private static readonly string[] Df1Results =
        {
            "Df1AverageMean", "Df1AverageMaximum", "Df1AverageMinimum", "Df1MaxMaximum", "Df1MaxMinimum", "PercentagePkDf1ThresholdCrossMaximum"
        };

        private static readonly string[] LeResults =
        {
            "LEPeakFrequencyErrorMaximum", "LEInitialFrequencyDriftMaximum", "LEPeakFrequencyDriftMaximum", "LEPeakFrequencyDriftRateMaximum"
        };

        #region Jobs

        [Fact]
        public void LoadFindsTheFactoryThroughItsExportForModeBtAndCreatesTheMeasurement()
        {
            var host = new MeasurementHost("ModAcc", "BT");

            Assert.Equal("Modulation Accuracy", host.Factory.MeasurementName);
            Assert.Equal(11550720, host.Factory.MeasurementEnabledAttributeIdentifier);
            Assert.Equal("Modulation Accuracy", host.Measurement.Name);
        }

        [Fact]
        public void SettingsAreTheSixModAccAttributesWithTheirDefaultsAndChoices()
        {
            var host = new MeasurementHost("ModAcc", "BT");
            // Skip(2) leaves out the first two entries of host.Attributes, so the checks below
            // cover only the six ModAcc settings that follow, by position.
            IDriverAttribute[] settings = host.Attributes.Values.Skip(2).ToArray();

            Assert.Equal(
                new[] { MeasurementEnabled, "BurstSynchronizationType", "IqOriginOffsetCorrectionEnabled", "AveragingEnabled", "AveragingCount", "AllTracesEnabled" },
                settings.Select(attribute => attribute.Tag));
            // Values are compared as boxed objects, so their types must match. 1L is a long and 10
            // an int, and an int 1 would not equal the long 1L here.
            Assert.Equal(new object[] { false, 1L, false, false, 10, true }, settings.Select(attribute => attribute.Value));
            Assert.Equal(new[] { "None", "Preamble", "Sync Word" }, settings[1].Choices.Values.Cast<string>());
            // The measurement's enabled attribute must be the very instance in host.Attributes, so
            // setting it through the host by tag also switches the measurement.
            Assert.Same(settings[0], host.Measurement.MeasurementEnabledAttribute);
            Assert.Equal(new[] { "AveragingEnabled", "AveragingCount" }, host.Measurement.GetDataCaptureConfigurationAttributesTag());
        }

        [Fact]
        public void SettingsPanelShowsAveragingOnTierOneAndItsThreeGroupsOnTierTwo()
        {
            var host = new MeasurementHost("ModAcc", "BT");
            var builder = new SettingsPanelBuilder();
            var attributeCollections = new Dictionary<string, IRepeatedAttributesCollection>();

            // Both tiers are built with the same builder and collection dictionary, as a host
            // panel would build them.
            IEnumerable<IViewModelAttribute> tierOne = host.Measurement.SettingsPanel.CreateTier1ViewModelAttributes(builder, host.Attributes, attributeCollections);
            // Single() also asserts that tier two has exactly one list item.
            IInstrumentPanelsTierTwoListItem tierTwo = ((IMeasurementSettingsPanelMultipleMeasurements)host.Measurement.SettingsPanel)
                .CreateTierTwoListItems(builder, host.Attributes, attributeCollections).Single();

            Assert.Equal(new[] { "Averaging Enabled", "Averaging Count" }, tierOne.Single().Attributes.Select(attribute => attribute.Name));
            Assert.Equal(("ModAcc", "Modulation Accuracy"), (tierTwo.ShortName, tierTwo.Name));
            // The first group has an empty label and no attributes, so it formats as ": ".
            Assert.Equal(
                new[] { ": ", "Averaging: Averaging Enabled, Averaging Count", "Advanced: All Traces Enabled" },
                tierTwo.CreateViewModelAttributes().Select(group => $"{group.Label}: {string.Join(", ", group.Attributes.Select(attribute => attribute.Name))}"));
        }

        [Fact]
        public void ResultsOfAnEdrPacketShowTheAnalyzerReadingsThroughTheResultsFormatter()
        {
            // The readings file is loaded before values are read, since results and traces are
            // fetched from the static analyzer state.
            BluetoothAnalyzer.Load("readings.txt");
            MeasurementHost host = Enabled(Standard.Edr2Mbps, PayloadBitPattern.StandardDefined);
            IMeasurementResultsFormatter formatter = host.Measurement.CreateResultsFormatter();

            // All 28 results exist on the host, but for an EDR packet only nine are shown. The
            // formatter adds their units, as in "15 kHz" and "%".
            Assert.Equal(28, host.Results.Count);
            Assert.Equal(
                new[]
                {
                    "EDR Header Frequency Error wi Maximum = 15 kHz",
                    "EDR Peak Frequency Error wi+w0 Maximum = 18 kHz",
                    "EDR Peak Frequency Error w0 Maximum = 3 kHz",
                    "Peak RMS DEVM Maximum = 6.2 %",
                    "RMS DEVM Mean = 5.1 %",
                    "Peak DEVM Maximum = 14.8 %",
                    "99% DEVM = 11.3 %",
                    "Percentage of Symbols below 99% DEVM Limit = 100 %",
                    "I/Q Origin Offset Mean = -38.5 dB",
                },
                host.ShownResults().Select(result => $"{result.Name} = {formatter.Format(result)}"));
        }

        [Fact]
        public void TracesOfABrPacketWith11110000AreFetchedFromTheAnalyzer()
        {
            BluetoothAnalyzer.Load("readings.txt");
            MeasurementHost host = Enabled(Standard.Br, PayloadBitPattern.Pattern_11110000);
            ITrace[] available = host.AvailableTraces().ToArray();

            // Of the nine traces, BR with 11110000 leaves three available. The first is df1max,
            // whose values come from the loaded file.
            Assert.Equal(9, host.Traces.Count);
            Assert.Equal(new[] { "df1max", "Frequency", "Frequency Error BR" }, available.Select(trace => trace.Name));
            // Attribute.Value is an object, so it is cast to double[] before the array is compared
            // element by element.
            Assert.Equal(new[] { 251000.0, 249500, 250300, 252100 }, (double[])available[0].Attribute.Value);
        }

        #endregion

        #region Rules

        [Fact]
        public void ResultsAndTracesAreHiddenWhileTheMeasurementOrItsTracesAreDisabled()
        {
            // Every combination of standard and bit pattern is tried, so the gating rule cannot
            // depend on either attribute.
            foreach (Standard standard in Enum.GetValues<Standard>())
            {
                foreach (PayloadBitPattern payloadBitPattern in Enum.GetValues<PayloadBitPattern>())
                {
                    MeasurementHost host = Enabled(standard, payloadBitPattern);
                    // With the measurement on but AllTracesEnabled off, no trace may be available.
                    host.Attributes["AllTracesEnabled"].Value = false;

                    Assert.Empty(host.AvailableTraces());

                    // Turning the measurement off while traces are back on must still hide both
                    // results and traces, so the enabled switch alone is enough to gate them.
                    host.Attributes[MeasurementEnabled].Value = false;
                    host.Attributes["AllTracesEnabled"].Value = true;

                    Assert.Empty(host.ShownResults());
                    Assert.Empty(host.AvailableTraces());
                }
            }
        }

        [Fact]
        public void ResultsFollowThePacketStandardAndPayloadBitPattern()
        {
            // BR with PRBS9 shows only the df1 results. LE 1M keeps them and appends the four LE
            // frequency results.
            Assert.Equal(Df1Results, ShownResults(Standard.Br, PayloadBitPattern.PRBS9));
            Assert.Equal(Df1Results.Concat(LeResults), ShownResults(Standard.Le1M, PayloadBitPattern.PRBS15));
            // The A10AA pattern on BR switches from the df1 set to the df2 set and adds the three
            // BR frequency results.
            Assert.Equal(
                new[]
                {
                    "Df2AverageMean", "Df2AverageMaximum", "Df2AverageMinimum", "Df2MaxMaximum", "Df2MaxMinimum", "PercentagePkDf2ThresholdCrossMaximum",
                    "BREInitialFrequencyErrorMaximum", "BRPeakFrequencyDriftMaximum", "BRPeakFrequencyDriftRateMaximum"
                },
                ShownResults(Standard.Br, PayloadBitPattern.A10AA));
            // An EDR packet shows none of the df1 or df2 results, only the EDR frequency, DEVM and
            // I/Q origin offset results, even with PRBS9.
            Assert.Equal(
                new[]
                {
                    "EDRHeaderFrequencyErrorwiMaximum", "EDRPeakFrequencyErrorwiw0Maximum", "EDRPeakFrequencyErrorw0Maximum",
                    "PeakRMSDEVMMaximum", "RMSDEVMMean", "PeakDEVMMaximum", "DEVM99Percentage", "PercentageSymbolsbelow99DEVM", "IQOriginOffsetMean"
                },
                ShownResults(Standard.Edr2Mbps, PayloadBitPattern.PRBS9));
        }

        [Fact]
        public void TracesFollowThePacketStandardAndPayloadBitPattern()
        {
            // BR with 10101010 gives df2max in place of df1max, while LE 1M with the
            // standard-defined pattern gives df1max. Both keep Frequency and their own
            // frequency-error trace.
            Assert.Equal(new[] { "df2max", "Frequency", "Frequency Error BR" }, AvailableTraces(Standard.Br, PayloadBitPattern.Pattern_10101010));
            Assert.Equal(new[] { "df1max", "Frequency", "Frequency Error LE" }, AvailableTraces(Standard.Le1M, PayloadBitPattern.StandardDefined));
            // EDR gives four traces, including the constellation, and neither df1max nor df2max.
            Assert.Equal(
                new[] { "DEVM per Symbol", "Constellation", "RMS DEVM", "Frequency Error wi+w0 EDR" },
                AvailableTraces(Standard.Edr2Mbps, PayloadBitPattern.StandardDefined));
        }

        [Fact]
        public void AveragingCountIsCoercedIntoItsRangeAtOnce()
        {
            IDriverAttribute averagingCount = new MeasurementHost("ModAcc", "BT").Attributes["AveragingCount"];

            // Coercion happens on assignment: 0 is raised to the lower bound 1 at once.
            // int.MaxValue is kept, so no upper bound below it applies.
            averagingCount.Value = 0;
            Assert.Equal(1, averagingCount.Value);
            averagingCount.Value = int.MaxValue;
            Assert.Equal(int.MaxValue, averagingCount.Value);
        }

        [Fact]
        public void TheFirstFiveTracesAreTheDefaultVisibleSet()
        {
            var host = new MeasurementHost("ModAcc", "BT");

            // Trace does not override Equals, so this compares references. The default-visible set
            // must be the same first five trace objects, in order.
            Assert.Equal(host.Traces.Take(5), host.Measurement.DefaultVisibleTraces);
            Assert.Equal(
                new[] { "df1max", "df2max", "Frequency", "DEVM per Symbol", "Constellation" },
                host.Measurement.DefaultVisibleTraces.Select(trace => trace.Name));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each call builds a new host, so attribute changes never carry over between tests. The
        /// enum values are assigned directly because these attributes hold enum values.
        /// </summary>
        private static MeasurementHost Enabled(Standard standard, PayloadBitPattern payloadBitPattern)
        {
            var host = new MeasurementHost("ModAcc", "BT");
            host.Attributes[MeasurementEnabled].Value = true;
            host.Attributes["PacketStandard"].Value = standard;
            host.Attributes["PayloadBitPattern"].Value = payloadBitPattern;
            return host;
        }

        private static IEnumerable<string> ShownResults(Standard standard, PayloadBitPattern payloadBitPattern)
        {
            return Enabled(standard, payloadBitPattern).ShownResults().Select(result => result.Tag);
        }

        private static IEnumerable<string> AvailableTraces(Standard standard, PayloadBitPattern payloadBitPattern)
        {
            return Enabled(standard, payloadBitPattern).AvailableTraces().Select(trace => trace.Name);
        }

        #endregion
    }
}
