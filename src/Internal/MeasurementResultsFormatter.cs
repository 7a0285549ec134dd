/*
 * Supplies an internal results formatter whose empty constructor and body leave all behavior to
 * the inherited base formatter.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public MeasurementResultsFormatter()
        {
        }
    }
}
