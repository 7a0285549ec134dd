using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Internal;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc
{
    /// <summary>
    /// Provides a way to create measurement plugin components.
    /// </summary>
    [ExportMeasurementFactory("ModAcc", "BT")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region IMeasurementFactory Members

        /// <summary>
        /// Gets the raw name of the measurement provided by this factory.
        /// </summary>
        public string MeasurementName
        {
            get
            {
                // Forwards the static name so it is known before any measurement is created.
                return Measurement.MeasurementName;
            }
        }

        /// <summary>
        /// Gets the attribute identifier for the measurement enabled attribute.
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier
        {
            // Forwards the static identifier, so it always matches the measurement's own value.
            get { return Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        /// <summary>
        /// Create the Mode level Measurement component.
        /// </summary>
        /// <param name="modeAttributes">The Mode level attributes.</param>
        /// <param name="modeMarkerCollection">The Mode level IMarkerCollection component.</param>
        /// <param name="colorManager">
        /// This parameter holds a Color Manager component. All measurements instance share the 
        /// same IColorManager.
        /// </param>
        /// <returns> An initialized IMeasurement instance. </returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IColorManager colorManager)
        {
            // Each call builds a separate instance with its own settings panel. Attributes,
            // results and traces are created later through that instance's Create methods.
            return new Measurement(modeAttributes, modeMarkerCollection, colorManager);
        }
        #endregion
    }
}
