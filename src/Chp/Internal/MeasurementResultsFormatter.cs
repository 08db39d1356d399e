/*
 * Subclasses BaseMeasurementResultsFormatter without adding members, giving this namespace its own
 * internal type with inherited behavior.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public MeasurementResultsFormatter() { }
    }
}
