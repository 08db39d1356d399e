using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Obw
{
    /// <summary>
    /// Occupied Bandwidth (OBW) is an RF effect introduced by non-linear crosstalk or filter bleed that can result in
    /// interference to other carriers. Therefore, the minimization of OBW is important given the recent usage of
    /// coarser carrier allocations. To address this need, RFmx defines attributes and provides API to help users
    /// quickly determine if the standard is met with respect to different OBW types: Occupied Bandwidth at a desired
    /// percentage and Adjacent Channel Power (ACP) for a desired channel bandwidth.
    /// </summary>
    [ExportMeasurementFactory("Occupied Bandwidth", "Wcdma")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the name of the measurement service.
        /// </summary>
        public string MeasurementName => Internal.Measurement.MeasurementName;

        /// <summary>
        /// Gets the enabled attribute id for the measurement service.
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier => Internal.Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Creates a measurement. This method will be engine neutral. Measurements will pass in the desired engine specific items
        /// to Initialize. This allows the mode to set up correct Settings Panel as the backend should have already assigned the
        /// attributes to the measurement.
        /// </summary>
        /// <param name="modeAttributes">
        /// The mode attributes.
        /// This collection may need to be enumerated multiple times so to be safe its best to assume it only supports being enumerated once.
        /// </param>
        /// <param name="modeMarkerCollection">The marker collection used at the mode-level.</param>
        /// <param name="attributeCreationInfo">The AttributeCreationInfo.</param>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // A new measurement is created on every call, and the factory caches nothing. All
            // three arguments go straight to Internal.Measurement without modeAttributes being
            // enumerated here, so a single-pass sequence reaches the measurement unread. The name
            // and enabled-attribute id above come from that class's static members, so they are
            // available before any measurement exists.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
