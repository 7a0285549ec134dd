// Stand-in for InstrumentStudio (NI's host program, not rebuilt): it loads a measurement plug-in as the host does,
// through its MEF export, creates the measurement on the mode's attributes and gathers its settings, results and
// traces. The start and the tests join the plug-in through it.
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    public sealed class MeasurementHost
    {
        public MeasurementHost(string plugInAssemblyName, string mode)
        {
            using (var container = new CompositionContainer(new AssemblyCatalog(Assembly.Load(plugInAssemblyName))))
            {
                this.Factory = container.GetExports<IMeasurementFactory, IDictionary<string, object>>()
                    .Single(export => mode.Equals(export.Metadata["Mode"])).Value;
            }

            IEnumerable<IDriverAttribute> modeAttributes = ModeAttributes.Create();
            var markerCollection = new MarkerCollection();
            this.Measurement = this.Factory.CreateMeasurement(modeAttributes, markerCollection, new ColorManager());
            this.Attributes = modeAttributes.Concat(this.Measurement.CreateAttributes()).ToDictionary(attribute => attribute.Tag);
            this.Results = this.Measurement.CreateResults().ToList();
            this.Traces = this.Measurement.CreateTraces(this.Attributes.Values, this.Measurement.CreateResultCollections(), markerCollection).ToList();
        }

        public IMeasurementFactory Factory { get; }

        public IMeasurement Measurement { get; }

        /// <summary>
        /// Gets the mode's and the measurement's attributes, by tag.
        /// </summary>
        public Dictionary<string, IDriverAttribute> Attributes { get; }

        public IReadOnlyList<IDriverAttribute> Results { get; }

        public IReadOnlyList<ITrace> Traces { get; }

        /// <summary>
        /// Gets the results that show with the current attribute values.
        /// </summary>
        public IEnumerable<IDriverAttribute> ShownResults()
        {
            return this.Results.Where(result => result.StateChecker.IsEnabled(this.Attributes));
        }

        /// <summary>
        /// Gets the traces that are available with the current attribute values.
        /// </summary>
        public IEnumerable<ITrace> AvailableTraces()
        {
            return this.Traces.Where(trace => trace.Attribute.StateChecker.IsEnabled(this.Attributes));
        }
    }
}
