using NationalInstruments.InstrumentFramework.RFmx.Mode;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Tests
{
    /// <summary>
    /// The jobs of design.md, run through the plug-in as the host stand-in loads it.
    /// </summary>
    public class ModAccTests
    {
        [Fact]
        public void LoadFindsTheFactoryThroughItsExportForModeBtAndCreatesTheMeasurement()
        {
            var host = new MeasurementHost("ModAcc", "BT");

            Assert.Equal("Modulation Accuracy", host.Factory.MeasurementName);
            Assert.Equal(11550720, host.Factory.MeasurementEnabledAttributeIdentifier);
            Assert.Equal("Modulation Accuracy", host.Measurement.Name);
        }
    }
}
