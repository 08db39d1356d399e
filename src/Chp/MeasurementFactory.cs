/*
 * Exported factory that lets the framework find the WCDMA channel power measurement. It reports
 * the measurement's name and enabled-attribute identifier from the static members of Measurement,
 * so no instance is needed for that.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal;
using NationalInstruments.RFmx.WcdmaMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp
{
    [ExportMeasurementFactory("Channel Power", "Wcdma")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName
        {
            get
            {
                return Measurement.MeasurementName;
            }
        }

        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                return Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <summary>
        /// Each call builds a separate Measurement; the arguments are passed straight to its
        /// constructor.
        /// </summary>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
