/*
 * Declares an internal subclass of BaseMeasurementResultsFormatter that adds no members, so all
 * behavior is inherited.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public MeasurementResultsFormatter() { }
    }
}
