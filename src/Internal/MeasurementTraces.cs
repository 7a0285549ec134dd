/*
 * Builds the Bluetooth modulation-accuracy traces for a mode. Each trace pairs a read-only driver
 * attribute with a fetch delegate from StaticModeOperations and a visibility checker. One of three
 * helpers creates the attribute, chosen by the data's shape: point waveform, float waveform or
 * complex array. CreateMeasurementTraces calls a helper for each trace, then passes the attribute
 * to a TraceFactory method together with the measurement-enabled and all-traces-enabled attributes
 * looked up from the supplied mode attributes. Every attribute uses the selector keys BTSignal and
 * BTResult at index 0 and updates on commit or initiate. No instance state exists; only static
 * readonly tags and one shared selector dictionary are kept.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Internal
{
    internal sealed class MeasurementTraces
    {
        #region Fields
        /// <summary>
        /// Both tags are computed once from AttributeTag and reused by the state checkers and by
        /// the lookups in CreateAttributesDeterminingTraceAvailability, so both sides match on the
        /// same text.
        /// </summary>
        private static readonly string MeasurementTraceEnabledTag = AttributeTag.AllTracesEnabled.ToString();
        private static readonly string MeasurementEnabledTag = AttributeTag.ModulationAccuracyMeasurementEnabled.ToString();

        /// <summary>
        /// This map is shared by the constellation attribute and its selector-strings builder. The
        /// point and float helpers build their own dictionaries with the same two entries, so a
        /// change to the keys here does not reach them.
        /// </summary>
        private static readonly Dictionary<string, int> SelectorString = new Dictionary<string, int>()
            {
                { "BTSignal", 0 },
                { "BTResult", 0 }
            };

        #endregion

        #region Methods

        public static IEnumerable<ITrace> CreateMeasurementTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection modeMarkerCollection)
        {
            // The order of the Add calls below is the order in which callers receive the nine
            // traces.
            var traces = new List<ITrace>();

            #region Df1Max
            // The visibility checker for df1max groups three conditions: measurement and traces
            // enabled, a BR or LE 1M packet standard, and an 11110000 or standard-defined payload
            // pattern.
            var df1MaxAttribute = CreateModAccPointWaveformAttribute(
                "df1max",
                AttributeTag.Df1maxWaveform.ToString(),
                StaticModeOperations.FetchModAccDf1maxWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Br, Standard.Le1M),
                    new PayloadBitPatternStateChecker(PayloadBitPattern.Pattern_11110000, PayloadBitPattern.StandardDefined),
                }));

            // Each trace gets a fresh availability list built from modeAttributes, so no two
            // traces share one list instance.
            traces.Add(TraceFactory.CreateTimeFrequencyPointTrace(
                df1MaxAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "df1max",
                Strings.ModAcc,
                ConfigurationLexicon.ModAccDf1maxTrace));
            #endregion

            #region Df2Max
            // df2max differs from df1max only in visibility: it has no standard checker, and its
            // payload checker names only the 10101010 pattern.
            var df2MaxAttribute = CreateModAccPointWaveformAttribute(
                "df2max",
                AttributeTag.Df2maxWaveform.ToString(),
                StaticModeOperations.FetchModAccDf2maxWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new PayloadBitPatternStateChecker(PayloadBitPattern.Pattern_10101010),
                }));

            traces.Add(TraceFactory.CreateTimeFrequencyPointTrace(
                df2MaxAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "df2max",
                Strings.ModAcc,
                ConfigurationLexicon.ModAccDf2maxTrace));
            #endregion

            #region Frequency
            // Frequency is a float waveform checked for BR and LE 1M packets; unlike the point
            // traces, its Hz-with-SI-scaling units come in through the units argument.
            var modaccFrequencyWaveformAttribute = CreateAnalogWaveformAttribute(
                "Frequency",
                AttributeTag.FrequencyWaveform.ToString(),
                StaticModeOperations.FetchModAccFrequencyWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Br, Standard.Le1M),
                }),
                Units.HertzWithSiScaling);

            // This uses the dedicated ModAcc frequency factory rather than the time-frequency
            // point factory, and passes no Strings.ModAcc category.
            traces.Add(TraceFactory.CreateModAccFrequencyTrace(
                modaccFrequencyWaveformAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "Frequency",
                ConfigurationLexicon.ModAccFrequencyTrace));
            #endregion

            #region DEVM per Symbol
            // Both DEVM traces are tied to the EDR 2 Mbps standard and report percentages.
            var modaccDevmPerSymbolWaveformAttribute = CreateAnalogWaveformAttribute(
                "DEVM per Symbol",
                AttributeTag.DevmPerSymbolWaveform.ToString(),
                StaticModeOperations.FetchModAccDEVMPerSymbolWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Edr2Mbps),
                }),
                Units.Percentage);

            // "Symbol" in this position distinguishes the trace from RMS DEVM, which passes
            // "Block" there; both use the DEVM axis type.
            traces.Add(TraceFactory.CreateModAccTrace(
                modaccDevmPerSymbolWaveformAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "Symbol",
                "DEVM per Symbol",
                ConfigurationLexicon.ModAccDEVMPerSymbolTrace,
                AxisType.AxisDevm));
            #endregion

            #region Constellation
            // No checker is passed here; CreateComplexSingleArrayAttribute builds its own, fixed
            // to EDR 2 Mbps.
            var modaccConstellationTraceAttribute = CreateComplexSingleArrayAttribute(
                "Constellation",
                AttributeTag.ConstellationTrace.ToString(),
                StaticModeOperations.FetchModAccConstellationTrace);

            traces.Add(TraceFactory.CreateConstellationTrace(
                modaccConstellationTraceAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "Constellation",
                ConfigurationLexicon.ModAccConstellationTrace));
            #endregion

            #region RMS DEVM
            // RMS DEVM uses the same visibility conditions and units as DEVM per symbol.
            var modaccRmsDevmWaveformAttribute = CreateAnalogWaveformAttribute(
                "RMS DEVM",
                AttributeTag.RmsDevmWaveform.ToString(),
                StaticModeOperations.FetchModAccRmsDEVMWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Edr2Mbps),
                }),
                Units.Percentage);

            traces.Add(TraceFactory.CreateModAccTrace(
                modaccRmsDevmWaveformAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "Block",
                "RMS DEVM",
                ConfigurationLexicon.ModAccRmsDEVMTrace,
                AxisType.AxisDevm));
            #endregion

            #region Frequency Error BR
            // The three frequency-error traces share the point-waveform helper, and each names a
            // single standard: BR here, then LE 1M and EDR 2 Mbps below.
            var modaccFrequencyErrorBRWaveformAttribute = CreateModAccPointWaveformAttribute(
                "Frequency Error BR",
                AttributeTag.FrequencyErrorBrWaveform.ToString(),
                StaticModeOperations.FetchModAccFrequencyErrorBRWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Br),
                }));

            traces.Add(TraceFactory.CreateTimeFrequencyPointTrace(
                modaccFrequencyErrorBRWaveformAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "Frequency Error BR",
                Strings.ModAcc,
                ConfigurationLexicon.ModAccFrequencyErrorBRTrace));
            #endregion

            #region Frequency Error LE
            // This checker names only the LE 1M standard.
            var modaccFrequencyErrorLEWaveformAttribute = CreateModAccPointWaveformAttribute(
                "Frequency Error LE",
                AttributeTag.FrequencyErrorLeWaveform.ToString(),
                StaticModeOperations.FetchModAccFrequencyErrorLEWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Le1M),
                }));

            traces.Add(TraceFactory.CreateTimeFrequencyPointTrace(
                modaccFrequencyErrorLEWaveformAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "Frequency Error LE",
                Strings.ModAcc,
                ConfigurationLexicon.ModAccFrequencyErrorLETrace));
            #endregion

            #region Frequency Error wi+w0 EDR
            // This checker names only the EDR 2 Mbps standard, the same standard as the DEVM and
            // constellation traces.
            var modaccFrequencyErrorWiPlusW0EdrWaveformAttribute = CreateModAccPointWaveformAttribute(
                "Frequency Error wi+w0 EDR",
                AttributeTag.FrequencyErrorWiPlusW0EdrWaveform.ToString(),
                StaticModeOperations.FetchModAccFrequencyErrorWiPlusW0EdrWaveform,
                new VisibilityStateChecker(new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Edr2Mbps),
                }));

            traces.Add(TraceFactory.CreateTimeFrequencyPointTrace(
                modaccFrequencyErrorWiPlusW0EdrWaveformAttribute,
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                "Frequency Error wi+w0 EDR",
                Strings.ModAcc,
                ConfigurationLexicon.ModAccFrequencyErrorWiPlusW0EDRTrace));
            #endregion

            return traces;
        }
        #endregion

        #region helper functions

        /// <summary>
        /// Builds a read-only point-waveform attribute with a fresh BTSignal/BTResult selector map,
        /// an empty string, and Units.Count as the first units value. Its units checker is fixed to
        /// Hz with SI scaling, so every point trace here, df1max included, is checked against Hz
        /// whatever its label.
        /// </summary>
        private static IDriverAttribute CreateModAccPointWaveformAttribute(
            string label,
            string traceTag,
            AttributeFactory.FetchPointTraceDelegate fetchPointTraceDelegate,
            IStateChecker stateChecker)
        {
            return AttributeFactory.CreatePointWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.OnCommitOrInitiate, 
                0,
                new Dictionary<string, int>()
                {
                    { "BTSignal", 0 },
                    { "BTResult", 0 },
                },
                true,
                label,
                traceTag,
                string.Empty,
                stateChecker,
                fetchPointTraceDelegate, 
                Units.Count,
                new DefaultMetricUnitsChecker(Units.HertzWithSiScaling));
        }

        /// <summary>
        /// Builds a read-only float-waveform attribute. Unlike the point helper, it builds the
        /// units checker from the caller's units argument: Hz for Frequency and percent for the
        /// DEVM traces. It then passes Units.Count and double.NaN as the remaining values.
        /// </summary>
        private static IDriverAttribute CreateAnalogWaveformAttribute(
            string label,
            string traceTag,
            AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate,
            IStateChecker stateChecker,
            Units units)
        {
            return AttributeFactory.CreateFloatWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.OnCommitOrInitiate,
                0,
                new Dictionary<string, int>()
                {
                    { "BTSignal", 0 },
                    { "BTResult", 0 },
                },
                true,
                label,
                traceTag,
                string.Empty,
                stateChecker,
                fetchAnalogWaveformDelegate, 
                new DefaultMetricUnitsChecker(units), 
                Units.Count,
                double.NaN);
        }

        /// <summary>
        /// Builds the constellation attribute with a visibility checker fixed inside the helper to
        /// measurement and traces enabled plus EDR 2 Mbps, so callers cannot vary it. The shared
        /// SelectorString feeds both the attribute and a SingleElementSelectorStringsBuilder. Units
        /// are checked against Units.None, with an empty string sequence as the last argument.
        /// </summary>
        private static IDriverAttribute CreateComplexSingleArrayAttribute(
            string label,
            string traceTag,
            AttributeFactory.FetchComplexTraceArrayDelegate fetchComplexTraceArrayDelegate)
        {
            var stateCheckerForComplexArray = new VisibilityStateChecker(
                new List<IStateChecker>
                {
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    new StandardBasedPacketStateChecker(Standard.Edr2Mbps),
                });

            return AttributeFactory.CreateComplexSingleArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.OnCommitOrInitiate,
                0,
                SelectorString,
                true,
                label,
                traceTag,
                string.Empty,
                stateCheckerForComplexArray,
                new SingleElementSelectorStringsBuilder(SelectorString),
                fetchComplexTraceArrayDelegate,
                new DefaultMetricUnitsChecker(Units.None),
                Enumerable.Empty<string>());
        }

        /// <summary>
        /// Returns the measurement-enabled attribute and then the all-traces-enabled attribute,
        /// found in modeAttributes by the same tags the MeasurementTraceStateChecker instances
        /// receive; a new list is created on each call.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(
            IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementTraceEnabledTag),
            };
        }
        #endregion
    }
}
