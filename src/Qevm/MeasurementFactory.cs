/*
 * Registers a factory under "QEVM" and "Wcdma" through its export attribute. Its name and
 * enabled-attribute identifier are read straight from Measurement's static members, so the factory
 * and the measurements it builds report the same values.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Qevm.Internal;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma;


namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Qevm
{
    /// <summary>
    /// This is used to create a measurement
    /// </summary>
    [ExportMeasurementFactory("QEVM", "Wcdma")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <inheritdoc />
        public string MeasurementName => Measurement.MeasurementName;

        /// <inheritdoc />
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <inheritdoc />
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call builds a new Measurement from the caller's mode attributes, marker
            // collection and creation info. Nothing is cached or shared between calls.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
