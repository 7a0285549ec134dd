/*
 * Defines the modulation accuracy measurement that the plugin factory creates. It gives the base
 * measurement framework its names, settings panel, attribute and result definitions, and traces.
 * Building attributes, results and traces is handed to the MeasurementAttributes,
 * MeasurementResults and MeasurementTraces helpers, and two of those calls also cache state on the
 * instance. CreateAttributes must run before MeasurementEnabledAttribute returns anything but
 * null, and CreateTraces must run before DefaultVisibleTraces does. Data-capture configuration is
 * limited to the two averaging attributes.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Internal
{
    internal class Measurement : BaseMeasurement
    {
        #region Fields

        /// <summary>
        /// Holds the same tag string that MeasurementAttributes gives the measurement-enabled
        /// attribute, so CreateAttributes can find that attribute in the list it gets back.
        /// </summary>
        readonly string measurementEnabledTag = AttributeTag.ModulationAccuracyMeasurementEnabled.ToString();
        private readonly IMeasurementSettingsPanel settingsPanel;
        /// <summary>
        /// Stays null until CreateAttributes runs, and each later call replaces it with the
        /// matching attribute from the newest list.
        /// </summary>
        private IDriverAttribute measurementEnabledAttribute;
        /// <summary>
        /// Stays null until CreateTraces runs; after that it holds a deferred view of the first
        /// five created traces.
        /// </summary>
        private IEnumerable<ITrace> defaultVisibleTraces;

        /// <summary>
        /// Tags of the averaging attributes; their ToString forms match the tags
        /// MeasurementAttributes gives Averaging Enabled and Averaging Count.
        /// </summary>
        private static readonly AttributeTag[] AttributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.AveragingEnabled,
            AttributeTag.AveragingCount
        };
        #endregion

        #region Constructors

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
            : base(modeAttributes, modeMarkerCollection, colorManager)
        {
            this.settingsPanel = new SettingsPanel();
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Hides the base member with a static one, so MeasurementFactory can read the name without
        /// building an instance; Name and the attribute definitions reuse it.
        /// </summary>
        public new static string MeasurementName
        {
            get
            {
                return Strings.ModulationAccuracy;
            }
        }
        /// <summary>
        /// Static for the same reason; MeasurementAttributes passes this identifier to the
        /// measurement-enabled attribute it creates.
        /// </summary>
        public new static int MeasurementEnabledAttributeIdentifier
        {
            get { return 11550720; }
        }

        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        public override string Name
        {
            get
            {
                return MeasurementName;
            }
        }

        /// <summary>
        /// Gets the short name of the measurement.
        /// </summary>
        public override string ShortName
        {
            get
            {
                return Strings.ModAcc;
            }
        }

        /// <summary>
        /// Gets if the measurement supports composite.
        /// </summary>
        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get
            {
                return measurementEnabledAttribute;
            }
        }

        /// <summary>
        /// Gets the setting panel for the measurement.
        /// </summary>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return this.settingsPanel; }
        }

        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return defaultVisibleTraces; }
        }

        /// <summary>
        /// Gets the list of attributes that are results for the measurement instance.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a fresh attribute list and caches its measurement-enabled entry, so
        /// MeasurementEnabledAttribute refers to an object inside the list that was returned.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
            measurementEnabledAttribute = RFSigAn.AttributeUtility.GetAttributeFromTag(attributes, measurementEnabledTag);
            return attributes;
        }

        /// <summary>
        /// Gets the list of attributes that should be applied as data capture configurations
        /// </summary>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // The projection is deferred, so the tag strings are produced again each time the
            // returned sequence is enumerated.
            return AttributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        public override IMeasurementResultsFormatter CreateResultsFormatter()
        {
            return new MeasurementResultsFormatter();
        }

        /// <summary>
        /// This measurement defines no repeated attribute or result collections, so both collection
        /// methods return empty sequences.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Take is deferred, so the visible set is read from traces each time it is enumerated;
            // with fewer than five traces it yields all of them.
            defaultVisibleTraces = traces.Take(5); //The first five traces is a deafult set of traces which are visible
            return traces;
        }
        #endregion
    }
}
