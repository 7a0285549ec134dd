// Stand-in for InstrumentStudio's RFmx framework (NI's host program, not rebuilt): the driver attributes,
// their tags and the factory that the ModAcc plug-in creates them with. Only what the plug-in and the start use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public enum AttributeAccess
    {
        ReadOnly,
        ReadWrite
    }

    public enum UpdateBehavior
    {
        CoerceImmediate,
        UpdateOnGet,
        OnCommitOrInitiate
    }

    public enum Units
    {
        None,
        Unitless,
        Count,
        Hertz,
        HertzWithSiScaling,
        Percent,
        Percentage,
        Decibels
    }

    public enum AttributeTag
    {
        PacketStandard,
        PayloadBitPattern,
        ModulationAccuracyMeasurementEnabled,
        BurstSynchronizationType,
        IqOriginOffsetCorrectionEnabled,
        AveragingEnabled,
        AveragingCount,
        AllTracesEnabled,
        ModAccMeasurementLocation,
        ModAccMeasurementOffset,
        Df1AverageMean,
        Df1AverageMaximum,
        Df1AverageMinimum,
        Df1MaxMaximum,
        Df1MaxMinimum,
        PercentagePkDf1ThresholdCrossMaximum,
        Df2AverageMean,
        Df2AverageMaximum,
        Df2AverageMinimum,
        Df2MaxMaximum,
        Df2MaxMinimum,
        PercentagePkDf2ThresholdCrossMaximum,
        BREInitialFrequencyErrorMaximum,
        BRPeakFrequencyDriftMaximum,
        BRPeakFrequencyDriftRateMaximum,
        EDRHeaderFrequencyErrorwiMaximum,
        EDRPeakFrequencyErrorwiw0Maximum,
        EDRPeakFrequencyErrorw0Maximum,
        LEPeakFrequencyErrorMaximum,
        LEInitialFrequencyDriftMaximum,
        LEPeakFrequencyDriftMaximum,
        LEPeakFrequencyDriftRateMaximum,
        PeakRMSDEVMMaximum,
        RMSDEVMMean,
        PeakDEVMMaximum,
        DEVM99Percentage,
        PercentageSymbolsbelow99DEVM,
        IQOriginOffsetMean,
        Df1maxWaveform,
        Df2maxWaveform,
        FrequencyWaveform,
        DevmPerSymbolWaveform,
        ConstellationTrace,
        RmsDevmWaveform,
        FrequencyErrorBrWaveform,
        FrequencyErrorLeWaveform,
        FrequencyErrorWiPlusW0EdrWaveform
    }

    /// <summary>
    /// A setting, result or trace of a measurement, found by its tag.
    /// </summary>
    public interface IDriverAttribute
    {
        int Identifier { get; }

        string Name { get; }

        string Tag { get; }

        /// <summary>
        /// Gets the checker that tells, from the current attribute values, whether the attribute shows.
        /// </summary>
        IStateChecker StateChecker { get; }

        /// <summary>
        /// Gets the names of the values an enum attribute takes, by value; null for other attributes.
        /// </summary>
        IDictionary Choices { get; }

        IRangeChecker RangeChecker { get; }

        IFormatter Formatter { get; }

        /// <summary>
        /// Gets or sets the value; a CoerceImmediate attribute coerces what is set into its range at once.
        /// </summary>
        object Value { get; set; }
    }

    public interface IRepeatedAttributesCollection
    {
    }

    public sealed class DriverAttribute : IDriverAttribute
    {
        private readonly UpdateBehavior updateBehavior;
        private object value;

        public DriverAttribute(int identifier, UpdateBehavior updateBehavior, string name, string tag, IStateChecker stateChecker, object defaultValue)
        {
            this.Identifier = identifier;
            this.updateBehavior = updateBehavior;
            this.Name = name;
            this.Tag = tag;
            this.StateChecker = stateChecker;
            this.value = defaultValue;
        }

        public int Identifier { get; }

        public string Name { get; }

        public string Tag { get; }

        public IStateChecker StateChecker { get; }

        public IDictionary Choices { get; init; }

        public IRangeChecker RangeChecker { get; init; }

        public IFormatter Formatter { get; init; }

        /// <summary>
        /// Gets the read of a result or trace from the analyzer; null where the value is kept here.
        /// </summary>
        public Func<object> Fetch { get; init; }

        public object Value
        {
            get
            {
                return this.Fetch != null ? this.Fetch() : this.value;
            }

            set
            {
                this.value = this.updateBehavior == UpdateBehavior.CoerceImmediate && this.RangeChecker != null
                    ? this.RangeChecker.Coerce(value)
                    : value;
            }
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute.Tag == tag);
        }
    }

    /// <summary>
    /// Creates the attributes. The selector strings, folders and flags are the real framework's business:
    /// the stand-in takes them and does not use them.
    /// </summary>
    public static class AttributeFactory
    {
        public delegate double[] FetchPointTraceDelegate();

        public delegate double[] FetchAnalogWaveformDelegate();

        public delegate Complex[] FetchComplexTraceArrayDelegate();

        public static IDriverAttribute CreateMeasurementEnabledAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, int tracesEnabledIdentifier,
            Dictionary<string, int> selectorStrings, bool isSignalBased, bool isResult, string name, string tag,
            string folder, IStateChecker stateChecker, bool defaultValue)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateEnumAttribute<T>(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, bool isResult, string name, string tag, string folder, IStateChecker stateChecker,
            Dictionary<T, string> choices, T defaultValue, bool isPersisted, bool isSorted)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, defaultValue) { Choices = choices };
        }

        public static IDriverAttribute CreateBooleanEnumAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, bool isResult, string name, string tag, string folder, IStateChecker stateChecker,
            bool defaultValue, bool isPersisted)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateBooleanAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, bool isResult, string name, string tag, string folder, IStateChecker stateChecker,
            bool defaultValue, bool isPersisted)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, defaultValue);
        }

        public static IDriverAttribute CreateIntegerAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, bool isResult, string name, string tag, string folder, IStateChecker stateChecker,
            int defaultValue, DefaultMetricUnitsChecker unitsChecker, DefaultIntegerRangeChecker rangeChecker, bool isPersisted)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, defaultValue) { RangeChecker = rangeChecker };
        }

        /// <summary>
        /// Creates a double attribute; an UpdateOnGet one (a result) is read from the analyzer by its identifier.
        /// </summary>
        public static IDriverAttribute CreateDoubleAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, bool isResult, string name, string tag, string folder, IStateChecker stateChecker,
            double defaultValue, DefaultMetricUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker,
            IFormatter formatter, bool isPersisted)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, defaultValue)
            {
                RangeChecker = rangeChecker,
                Formatter = formatter,
                Fetch = updateBehavior == UpdateBehavior.UpdateOnGet ? () => BluetoothAnalyzer.GetResult(identifier) : null
            };
        }

        public static IDriverAttribute CreatePointWaveformAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, string name, string tag, string folder, IStateChecker stateChecker,
            FetchPointTraceDelegate fetchPointTraceDelegate, Units xUnits, DefaultMetricUnitsChecker unitsChecker)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, null) { Fetch = fetchPointTraceDelegate.Invoke };
        }

        public static IDriverAttribute CreateFloatWaveformAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, string name, string tag, string folder, IStateChecker stateChecker,
            FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, DefaultMetricUnitsChecker unitsChecker, Units xUnits,
            double defaultValue)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, null) { Fetch = fetchAnalogWaveformDelegate.Invoke };
        }

        public static IDriverAttribute CreateComplexSingleArrayAttribute(
            AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorStrings,
            bool isSignalBased, string name, string tag, string folder, IStateChecker stateChecker,
            SingleElementSelectorStringsBuilder selectorStringsBuilder, FetchComplexTraceArrayDelegate fetchComplexTraceArrayDelegate,
            DefaultMetricUnitsChecker unitsChecker, IEnumerable<string> channelNames)
        {
            return new DriverAttribute(identifier, updateBehavior, name, tag, stateChecker, null) { Fetch = fetchComplexTraceArrayDelegate.Invoke };
        }
    }
}
