/*
 * Builds the read-only result attributes for the ModAcc measurement, each bound to a rule for when
 * it is shown. CreateMeasurementResults first sets up six visibility checkers. Each one pairs a
 * single shared checker, keyed on the ModAcc measurement-enabled tag, with filters on the
 * Bluetooth standard and/or the payload bit pattern. It then returns 28 double attributes, and
 * each attribute is assigned one of those checkers. All 28 share the same settings: read-only
 * access, UpdateOnGet, a NaN default, an unbounded range and the same two-entry dictionary. They
 * differ in ID, display name, tag, checker, unit and formatter. Results are placed under the
 * "ModAcc" folder.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Internal
{
    /// <summary>
    /// The class holds only static members and is sealed, so its job is done by the static factory
    /// method below. Nothing here keeps per-instance state. Callers use CreateMeasurementResults
    /// directly rather than creating an object. Any new result attribute belongs in that method's
    /// returned list, next to the others that share its visibility rule. That keeps each group of
    /// results easy to find. It also ensures a new entry reuses an existing checker instead of
    /// building a near-duplicate one.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// This folder name is passed to every attribute built below, so all ModAcc results are
        /// grouped together in the same folder. Changing it moves the whole set at once. A new
        /// attribute that passes a different string would sit outside that group. Because the field
        /// is a static readonly member, it is set once when the type is first used. The same string
        /// instance is then shared by every list the factory method returns.
        /// </summary>
        static readonly string MeasurementFolder = "ModAcc";
        /// <summary>
        /// The string form of the measurement-enabled tag is computed once when the type is first
        /// used. It is then shared by every call to the factory method. This string is what the
        /// MeasurementResultStateChecker is keyed on. So every result's visibility depends on that
        /// one tag, whatever extra standard or bit-pattern filter it has. The result attributes
        /// also use ToString on their own tags, so tags here are passed to the framework in string
        /// form throughout.
        /// </summary>
        static readonly string MeasurementEnabledTag = AttributeTag.ModulationAccuracyMeasurementEnabled.ToString();

        /// <summary>
        /// Each call builds fresh objects: new checker instances and a new list of 28 attributes.
        /// Nothing is cached, so two calls return separate collections that do not share attribute
        /// objects. The measurement-enabled checker is created once per call. That same instance is
        /// then placed in all six visibility checkers, and the six checkers differ only in their
        /// standard and payload filters. Entries are returned in the order they are written. The
        /// IDs rise by one per entry, except the sixth entry, which uses 11550764.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // State Checkers
            var measurementEnabledRC = new MeasurementResultStateChecker(MeasurementEnabledTag);

            // This is the visibility rule for the six df1 results: the df1avg mean, maximum and
            // minimum, the df1max maximum and minimum, and the percentage of symbols above the
            // df1max threshold. Besides the shared measurement-enabled checker, it limits the
            // standard to Br or Le1M and the payload to PRBS9 or PRBS15. It is the only checker
            // here that lists PRBS patterns. A new result meant to appear under those PRBS
            // payloads should reuse this checker.
            var commonMeasurementCondition = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    measurementEnabledRC,
                    new StandardBasedPacketStateChecker( new[] { Standard.Br, Standard.Le1M }),
                    new PayloadBitPatternStateChecker(new[] { PayloadBitPattern.PRBS9, PayloadBitPattern.PRBS15})
                });

            // This checker has the same standard filter as the df1 group, Br or Le1M. The
            // difference is that it requires the A10AA payload instead of PRBS9 or PRBS15. Only
            // one result uses it: the percentage of symbols above the df2max threshold. The other
            // df2 results use the checker built next, which has no standard filter. Moving the
            // threshold result onto that checker would also show it for standards other than Br
            // and Le1M.
            var commonModulationQualityMeasurementCondition = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    measurementEnabledRC,
                    new StandardBasedPacketStateChecker( new[] { Standard.Br, Standard.Le1M }),
                    new PayloadBitPatternStateChecker(new[] { PayloadBitPattern.A10AA })
                });

            // Five df2 results use this checker: the df2avg mean, maximum and minimum, and the
            // df2max maximum and minimum. Unlike every other checker here, it adds only a payload
            // filter, A10AA, and has no StandardBasedPacketStateChecker. Their visibility
            // therefore depends on the measurement-enabled tag and the bit pattern alone. The
            // standard is not taken into account, so these five results can be shown under
            // standards that the df1 and threshold groups exclude.
            var commonMeasurementConditionForA10AA = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    measurementEnabledRC,
                    new PayloadBitPatternStateChecker(new[] { PayloadBitPattern.A10AA })
                });

            // This checker narrows the A10AA rule to the Br standard alone. Three results use it:
            // the BR initial frequency error maximum, the BR peak frequency drift maximum and the
            // BR peak frequency drift rate maximum. All three are reported in Hertz with a
            // FrequencyFormatter. Adding Le1M here would also show the BR-named results for LE
            // packets. For that reason, LE results are given their own checker below instead.
            var measurementConditionBRForA10AA = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    measurementEnabledRC,
                    new StandardBasedPacketStateChecker( new[] { Standard.Br }),
                    new PayloadBitPatternStateChecker(new[] { PayloadBitPattern.A10AA })
                });

            // This checker has no payload filter, only the Edr2Mbps standard, so its results
            // ignore the bit pattern. Nine results use it. Three are frequency errors in Hertz:
            // the header wi maximum, peak wi+w0 maximum and peak w0 maximum. Five DEVM figures are
            // in Percent with a PercentageFormatter. The ninth, the I/Q origin offset mean, is in
            // Decibels with a LogUnitsFormatter. This group makes up most of the entries in the
            // returned list.
            var measurementConditionEDR = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    measurementEnabledRC,
                    new StandardBasedPacketStateChecker( new[] { Standard.Edr2Mbps}),
                });

            var measurementConditionLE = new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    measurementEnabledRC,
                    new StandardBasedPacketStateChecker( new[] { Standard.Le1M }),
                });
            // Results
            return new List<IDriverAttribute>() {
            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550729,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "df1avg Mean",
                    AttributeTag.Df1AverageMean.ToString(),
                    MeasurementFolder,
                    commonMeasurementCondition,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550730,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "df1avg Maximum",
                    AttributeTag.Df1AverageMaximum.ToString(),
                    MeasurementFolder,
                    commonMeasurementCondition,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550731,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "df1avg Minimum",
                    AttributeTag.Df1AverageMinimum.ToString(),
                    MeasurementFolder,
                    commonMeasurementCondition,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550732,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Peak df1max Maximum",
                    AttributeTag.Df1MaxMaximum.ToString(),
                    MeasurementFolder,
                    commonMeasurementCondition,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550733,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Minimum df1max Minimum",
                    AttributeTag.Df1MaxMinimum.ToString(),
                    MeasurementFolder,
                    commonMeasurementCondition,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550764,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Percentage of Symbols above df1max Threshold",
                    AttributeTag.PercentagePkDf1ThresholdCrossMaximum.ToString(),
                    MeasurementFolder,
                    commonMeasurementCondition,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Percent),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new PercentageFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550734,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "df2avg Mean",
                    AttributeTag.Df2AverageMean.ToString(),
                    MeasurementFolder,
                    commonMeasurementConditionForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550735,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "df2avg Maximum",
                    AttributeTag.Df2AverageMaximum.ToString(),
                    MeasurementFolder,
                    commonMeasurementConditionForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550736,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "df2avg Minimum",
                    AttributeTag.Df2AverageMinimum.ToString(),
                    MeasurementFolder,
                    commonMeasurementConditionForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550737,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Peak df2max Maximum",
                    AttributeTag.Df2MaxMaximum.ToString(),
                    MeasurementFolder,
                    commonMeasurementConditionForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550738,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Minimum df2max Minimum",
                    AttributeTag.Df2MaxMinimum.ToString(),
                    MeasurementFolder,
                    commonMeasurementConditionForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550739,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Percentage of Symbols above df2max Threshold",
                    AttributeTag.PercentagePkDf2ThresholdCrossMaximum.ToString(),
                    MeasurementFolder,
                    commonModulationQualityMeasurementCondition,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Percent),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new PercentageFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550740,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "BR Initial Frequency Error Maximum",
                    AttributeTag.BREInitialFrequencyErrorMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionBRForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550741,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "BR Peak Frequency Drift Maximum",
                    AttributeTag.BRPeakFrequencyDriftMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionBRForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550742,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "BR Peak Frequency Drift Rate Maximum",
                    AttributeTag.BRPeakFrequencyDriftRateMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionBRForA10AA,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550743,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "EDR Header Frequency Error wi Maximum",
                    AttributeTag.EDRHeaderFrequencyErrorwiMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550744,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "EDR Peak Frequency Error wi+w0 Maximum",
                    AttributeTag.EDRPeakFrequencyErrorwiw0Maximum.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550745,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "EDR Peak Frequency Error w0 Maximum",
                    AttributeTag.EDRPeakFrequencyErrorw0Maximum.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550746,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "LE Peak Frequency Error Maximum",
                    AttributeTag.LEPeakFrequencyErrorMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionLE,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550747,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "LE Initial Frequency Drift Maximum",
                    AttributeTag.LEInitialFrequencyDriftMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionLE,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550748,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "LE Peak Frequency Drift Maximum",
                    AttributeTag.LEPeakFrequencyDriftMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionLE,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550749,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "LE Peak Frequency Drift Rate Maximum",
                    AttributeTag.LEPeakFrequencyDriftRateMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionLE,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550750,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Peak RMS DEVM Maximum",
                    AttributeTag.PeakRMSDEVMMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Percent),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new PercentageFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550751,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "RMS DEVM Mean",
                    AttributeTag.RMSDEVMMean.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Percent),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new PercentageFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550752,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Peak DEVM Maximum",
                    AttributeTag.PeakDEVMMaximum.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Percent),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new PercentageFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550753,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "99% DEVM",
                    AttributeTag.DEVM99Percentage.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Percent),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new PercentageFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550754,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "Percentage of Symbols below 99% DEVM Limit",
                    AttributeTag.PercentageSymbolsbelow99DEVM.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Percent),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new PercentageFormatter(),
                    true
                    ),

            AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.UpdateOnGet,
                    11550755,
                    new Dictionary<string, int>() { { "BTSignal", 0 }, { "BTResult", 0 } },
                    true,
                    true,
                    "I/Q Origin Offset Mean",
                    AttributeTag.IQOriginOffsetMean.ToString(),
                    MeasurementFolder,
                    measurementConditionEDR,
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true
                    ),
        };
        }
    }
}
