/*
 * Provides an internal BaseMeasurementResultsFormatter subclass whose parameterless constructor
 * does nothing, leaving all behavior inherited.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Obw.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public MeasurementResultsFormatter() { }
    }
}
