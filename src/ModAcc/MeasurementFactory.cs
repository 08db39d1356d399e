using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal;
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc
{
    /// <summary>
    /// Provides access to create the Wcdma ModAcc measurement.
    /// </summary>
    [ExportMeasurementFactory( "Modulation Accuracy", "Wcdma" )]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region Public Properties

        /// <summary>
        /// Gets the name of the measurement that is displayed on the user interface.
        /// </summary>
        public string MeasurementName
        {
            // Delegates to Measurement so the factory and the measurement it creates always report
            // the same display name.
            get { return Measurement.MeasurementName; }
        }

        /// <summary>
        /// Gets the measurement enabled attribute identifier.
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier
        {
            // Delegates to Measurement so the factory and the measurement it creates always report
            // the same enabled-attribute identifier.
            get { return Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the ModAcc measurement factory.
        /// </summary>
        /// <param name="modeAttributes">Mode attributes.</param>
        /// <param name="modeMarkerCollection">Mode marker collection.</param>
        /// <param name="attributeCreationInfo">Attribute creation information.</param>
        /// <returns>
        /// Instance of the ModAcc measurement factory.
        /// </returns>
        public IMeasurement CreateMeasurement( IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo )
        {
            // Builds a new Measurement on every call; nothing is cached or shared between calls.
            return new Measurement( modeAttributes, modeMarkerCollection, attributeCreationInfo );
        }

        #endregion Public Methods
    }
}
