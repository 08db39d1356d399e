/*
 * Exports a factory tagged "Spectral Emission Mask" and "Wcdma". Through it, the framework reads
 * the measurement's name and enabled-attribute identifier and creates Internal.Measurement
 * instances.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;


namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem
{
    [ExportMeasurementFactory("Spectral Emission Mask", "Wcdma")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region IMeasurementFactory Members

        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call returns a new Measurement built from the caller's mode attributes, markers
            // and creation info, passed through unchanged.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);        
        }

        public string MeasurementName
        {
            get { return Internal.Measurement.MeasurementName; }
        }

        public int MeasurementEnabledAttributeIdentifier
        {
            get { return Internal.Measurement.MeasurementEnabledAttributeIdentifier; }
        }
        #endregion
    }
}
