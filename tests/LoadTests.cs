using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Tests
{
    public class LoadTests
    {
        [Fact]
        public void ComposedModeFactoryImportsTheSixMeasurementFactories()
        {
            var modeFactory = TestHost.LoadModeFactory();

            Assert.Equal(new[] { "Adjacent Channel Power", "Channel Power", "Modulation Accuracy", "Occupied Bandwidth", "QEVM", "Spectral Emission Mask" },
                modeFactory.Value.GetSupportedMeasurements().OrderBy(name => name));
            Assert.Equal("WCDMA", modeFactory.Metadata.DisplayName);
            Assert.Equal(5312512, modeFactory.Value.MeasurementEnabledAttributeIdentifiersByName["Modulation Accuracy"]);
            Assert.Equal(6, modeFactory.Value.MeasurementEnabledAttributeIdentifiersByName.Values.Distinct().Count());
        }
    }

    internal static class TestHost
    {
        public static System.Lazy<IModeFactory, IModeFactoryInformation> LoadModeFactory()
        {
            return ModeHost.LoadModeFactory(typeof(ModeFactory).Assembly.Location, "Wcdma");
        }
    }
}
