/*
 * Registers the adjacent channel power measurement for the Wcdma mode through the export attribute
 * and creates Measurement instances on request. Its name and enabled-attribute identifier are
 * forwarded from Measurement's static members, so they are available before any instance exists.
 */
using System.Collections.Generic;
using NationalInstruments.ApplicationFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp
{
  [ExportMeasurementFactory("Adjacent Channel Power", "Wcdma")]
  public sealed class MeasurementFactory : IMeasurementFactory
  {
    #region IMeasurementFactory Members

    public string MeasurementName =>
      Measurement.MeasurementName;

    public int MeasurementEnabledAttributeIdentifier =>
      Measurement.MeasurementEnabledAttributeIdentifier;

    public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
    {
      // Each call builds a separate instance, so the state cached by one measurement is not shared
      // with another.
      return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
    }
    #endregion
  }
}
