/*
 * Loads the mode factory through the test host and checks what the composed mode exposes: its six
 * measurement names, its display name, the enabled-attribute identifiers of two measurements, that
 * all six identifiers differ, and the assembly and file versions of the assembly that holds the
 * factory.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Tests
{
    public class LoadTests
    {
        [Fact]
        public void ComposedModeFactoryImportsTheSixMeasurementFactories()
        {
            var modeFactory = TestHost.LoadModeFactory();

            // The names are sorted before the comparison, so the order in which
            // GetSupportedMeasurements returns them does not matter.
            Assert.Equal(new[] { "Adjacent Channel Power", "Channel Power", "Modulation Accuracy", "Occupied Bandwidth", "QEVM", "Spectral Emission Mask" },
                modeFactory.Value.GetSupportedMeasurements().OrderBy(name => name));
            Assert.Equal("WCDMA", modeFactory.Metadata.DisplayName);
            Assert.Equal(5312512, modeFactory.Value.MeasurementEnabledAttributeIdentifiersByName["Modulation Accuracy"]);
            Assert.Equal(5255168, modeFactory.Value.MeasurementEnabledAttributeIdentifiersByName["Channel Power"]);
            // A count of six distinct values means no two measurements share an enabled-attribute
            // identifier.
            Assert.Equal(6, modeFactory.Value.MeasurementEnabledAttributeIdentifiersByName.Values.Distinct().Count());
            var assembly = modeFactory.Value.GetType().Assembly;
            // Both versions are compared as one tuple, so a failure reports the two values
            // together.
            Assert.Equal(("24.0.0.0", "24.0.0.49505"), (assembly.GetName().Version.ToString(), FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion));
        }
    }
}
