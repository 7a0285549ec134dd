// Stand-in for InstrumentStudio's RFmx framework (NI's host program, not rebuilt): the measurement plug-in contract,
// its MEF export, the results formatter and the BT mode's own attributes (packet standard, payload bit pattern).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IMarkerCollection
    {
    }

    public interface IColorManager
    {
    }

    public sealed class MarkerCollection : IMarkerCollection
    {
    }

    public sealed class ColorManager : IColorManager
    {
    }

    public interface IMeasurementResultsFormatter
    {
        string Format(IDriverAttribute result);
    }

    /// <summary>
    /// Formats a result's value with the result's own formatter.
    /// </summary>
    public class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
    {
        public virtual string Format(IDriverAttribute result)
        {
            return result.Formatter.Format((double)result.Value);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>
    /// What the host calls on a measurement.
    /// </summary>
    public interface IMeasurement
    {
        string Name { get; }

        string ShortName { get; }

        IDriverAttribute MeasurementEnabledAttribute { get; }

        IMeasurementSettingsPanel SettingsPanel { get; }

        IEnumerable<ITrace> DefaultVisibleTraces { get; }

        IEnumerable<IDriverAttribute> CreateAttributes();

        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        IEnumerable<IDriverAttribute> CreateResults();

        IMeasurementResultsFormatter CreateResultsFormatter();

        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    public interface IMeasurementFactory
    {
        string MeasurementName { get; }

        int MeasurementEnabledAttributeIdentifier { get; }

        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager);
    }

    /// <summary>
    /// Exports a measurement factory to the host through MEF, with the measurement and mode names as metadata.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportMeasurementFactoryAttribute : ExportAttribute
    {
        public ExportMeasurementFactoryAttribute(string measurement, string mode)
            : base(typeof(IMeasurementFactory))
        {
            this.Measurement = measurement;
            this.Mode = mode;
        }

        public string Measurement { get; }

        public string Mode { get; }
    }

    /// <summary>
    /// Creates the BT mode's attributes that the measurements' state checkers read.
    /// </summary>
    public static class ModeAttributes
    {
        public static IEnumerable<IDriverAttribute> Create()
        {
            return new IDriverAttribute[]
            {
                new DriverAttribute(0, UpdateBehavior.CoerceImmediate, "Packet Standard", AttributeTag.PacketStandard.ToString(), new DefaultStateChecker(), Standard.Br),
                new DriverAttribute(0, UpdateBehavior.CoerceImmediate, "Payload Bit Pattern", AttributeTag.PayloadBitPattern.ToString(), new DefaultStateChecker(), PayloadBitPattern.StandardDefined),
            };
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public enum Standard
    {
        Br,
        Le1M,
        Edr2Mbps
    }

    public enum PayloadBitPattern
    {
        StandardDefined,
        Pattern_11110000,
        Pattern_10101010,
        PRBS9,
        PRBS15,
        A10AA
    }

    public abstract class BaseMeasurement : IMeasurement
    {
        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
        {
            this.ModeAttributes = modeAttributes;
            this.ModeMarkerCollection = modeMarkerCollection;
            this.ColorManager = colorManager;
        }

        protected IEnumerable<IDriverAttribute> ModeAttributes { get; }

        protected IMarkerCollection ModeMarkerCollection { get; }

        protected IColorManager ColorManager { get; }

        public abstract string Name { get; }

        public abstract string ShortName { get; }

        public virtual bool SupportsCompositeMeasurement => false;

        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }

        public abstract IMeasurementSettingsPanel SettingsPanel { get; }

        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }

        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();

        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        public abstract IEnumerable<IDriverAttribute> CreateResults();

        public abstract IMeasurementResultsFormatter CreateResultsFormatter();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }
}
