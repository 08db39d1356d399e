/*
 * Returns a new MarkerCollection on each call as the WCDMA mode's marker collection.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal
{
    internal static class ModeMarkerCollection
    {
        public static IMarkerCollection CreateModeMarkerCollection()
        {
            return new MarkerCollection();
        }
    }
}
