using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    /// <summary>
    /// Represents a Wcdma ModAcc measurement.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        #region Fields

        /// <summary>
        /// Tags are cached as strings because every attribute lookup in this class matches by tag
        /// string.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();
        private readonly string _numberOfDetectedChannelsToReportTag = AttributeTag.ModAcc_NumberOfDetectedChannelsToReport.ToString();

        /// <summary>
        /// These tags are the settings that change the acquisition. Tags are returned in array
        /// order, and the array is shared by every instance.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.ModAcc_SynchronizationMode,
            AttributeTag.ModAcc_MeasurementOffset,
            AttributeTag.ModAcc_MeasurementLength
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// The mutable fields are filled by the Create* overrides and stay null until those calls
        /// have happened.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        private IDriverAttribute _numberOfDetectedChannelsToReportAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private IEnumerable<IRepeatedAttributesCollection> _resultsCollections;
        private const string CarrierResultSpecifier = "CarrierResult";
        #endregion Fields
        #region Constructors

        /// <summary>
        /// Initializes the measurement with the information provided by the framework.
        /// </summary>
        /// <param name="modeAttributes">Mode level attributes.</param>
        /// <param name="modeMarkerCollection">Marker collection.</param>
        /// <param name="attributeCreationInfo">Attribute creation information.</param>
        public Measurement( IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo )
            : base( modeAttributes, modeMarkerCollection, attributeCreationInfo )
        {
            _settingsPanel = new SettingsPanel();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the measurement's name.
        /// </summary>
        public static string MeasurementName
        {
            get { return Strings.ModulationAccuracy; }
        }

        /// <summary>
        /// Gets the measurement enabled attribute identifier.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            // MeasurementAttributes passes this value for both identifier arguments of the enable
            // attribute, so changing it changes both.
            get { return 5312512; }
        }

        /// <summary>
        /// Gets the name of the measurement that is displayed on the user interface.
        /// </summary>
        public override string Name
        {
            get { return MeasurementName; }
        }

        /// <summary>
        /// Gets the short name of the measurement that is displayed on the user interface.
        /// </summary>
        public override string ShortName
        {
            get { return Strings.ModAcc; }
        }

        /// <summary>
        /// Gets a value indicating whether the RFmx Wcdma ModAcc measurement supports composite measurement.
        /// </summary>
        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the driver-level attribute that enables the measurement.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get { return _measurementEnabledAttribute; }
        }

        /// <summary>
        /// Gets the measurement settings panel.
        /// </summary>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return _settingsPanel; }
        }

        /// <summary>
        /// Gets the default visible traces for the measurement.
        /// </summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return _defaultVisibleTraces; }
        }

        /// <summary>
        /// Gets the primary results attributes for the measurement.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            // This measurement reports no primary results, so the sequence is always empty.
            get { return Enumerable.Empty<IDriverAttribute>(); }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Creates the measurement-level attributes.
        /// </summary>
        /// <returns>Measurement attributes.</returns>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> measurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();

            // The measurement-enabled and channel-count attributes are null until this runs.
            // CreateResultCollections passes the channel-count attribute on, so this method must
            // run before it.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag( measurementAttributes, _measurementEnabledTag );
            _numberOfDetectedChannelsToReportAttribute = AttributeUtility.GetAttributeFromTag( measurementAttributes, _numberOfDetectedChannelsToReportTag );

            return measurementAttributes;
        }
        /// <summary>
        /// Creates the attributes which configure the acquisition.
        /// </summary>
        /// <returns>Attributes used for data capture configuration.</returns>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select( x => x.ToString() );
        }
        /// <summary>
        /// Creates the measurement results.
        /// </summary>
        /// <returns>Measurement results.</returns>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }
        /// <summary>
        /// Creates the attribute collections.
        /// </summary>
        /// <param name="attributeCreationInfo">Attribute creation information.</param>
        /// <returns>Attributes Collection.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections( AttributeCreationInfo attributeCreationInfo )
        {
            // No repeated setting collections exist; only result collections repeat.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <summary>
        /// Creates the measurement result collections.
        /// </summary>
        /// <returns>Results Collection.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            // The collections are kept so that UpdateResultsAvailability can call CheckState on
            // each one later.
            _resultsCollections = new MeasurementResultsCollections(_numberOfDetectedChannelsToReportAttribute).CreateResultsCollections();
            return _resultsCollections;
        }

        /// <summary>
        /// Creates the measurement traces.
        /// </summary>
        /// <param name="modeAttributes">Mode attributes.</param>
        /// <param name="measurementResultCollections">Measurement result attribute collections.</param>
        /// <param name="markerCollection">Marker collection.</param>
        /// <returns>Traces.</returns>
        public override IEnumerable<ITrace> CreateTraces( IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection )
        {
            IEnumerable<ITrace> modAccMeasurementTraces = MeasurementTraces.CreateMeasurementTraces( modeAttributes, measurementResultCollections, markerCollection );
            // Take is deferred, so this re-enumerates the trace sequence each time it is read. The
            // first two traces, in MeasurementTraces order, are the defaults; if fewer exist, all
            // of them are used.
            _defaultVisibleTraces = modAccMeasurementTraces.Take( 2 );

            return modAccMeasurementTraces;
        }

        /// <summary>
        /// Updates measurement results availability data such as availability of the primary results attributes and availability of the measurement results which are read,
        /// coerced and invalidated separately.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="deviceCapabilities">Device capabilities.</param>
        /// <param name="modeAttributes">Mode attributes.</param>
        /// <param name="collectionManager">Collection manager.</param>
        protected override void UpdateResultsAvailability( IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager )
        {

            // The carrier count attribute must be an IntegerCoercibleAttribute, or the cast
            // throws. With a count of zero the per-carrier loop is skipped and only the
            // collections' CheckState runs.
            long numberOfCarriers = ( (IntegerCoercibleAttribute) AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Carrier_NumberofCarriers.ToString() ) ).CurrentValue;
            IDriverAttribute carrierIndex = AttributeUtility.GetAttributeFromTag( modeAttributes, AttributeTag.ModAcc_Results_Carrier_CarrierIndex.ToString() );

            for ( int carrier = 0; carrier < numberOfCarriers; carrier++ )
            {
                // This selector uses the literal CarrierResultSpecifier, while the carrier results
                // are keyed with SelectorStringKeywords.CarrierResult. The lookup only finds them
                // if both spell the same keyword.
                var selectorString = AttributeUtility.AppendSelectorString( carrierIndex, CarrierResultSpecifier, carrier );
                // A carrier group that has just been created is still in the add queue and not yet
                // among the mode attributes. The queued copy is tried first so that the newest
                // group's count is the one refreshed.
                IDriverAttribute numberOfDetectedChannelsDriverAttribute = AttributeUtility.GetAttributeOrDefaultFromTagAndSelectorString( collectionManager.GetAllAttributesInAddQueue(),
                                                                                                                                         AttributeTag.ModAcc_Results_DetectedChannel_NumberofDetectedChannels.ToString(),
                                                                                                                                         selectorString );
                if ( numberOfDetectedChannelsDriverAttribute != null )
                {
                    // Verification is turned off only for this one attribute while it is queried.
                    // The DisposeAction turns it back on when the block exits, including when
                    // Query throws.
                    var numberOfDetectedChannelsDriverAttributes = new VerifiableAttributes( new[] { numberOfDetectedChannelsDriverAttribute } );
                    using ( new DisposeAction( () => InstrumentMementoUtility.EnableVerify( numberOfDetectedChannelsDriverAttributes ) ) )
                    {
                        InstrumentMementoUtility.DisableVerify( numberOfDetectedChannelsDriverAttributes );
                        numberOfDetectedChannelsDriverAttribute.Query( driverOperations, null );
                    }
                }
                else
                {
                    // When nothing for this carrier is queued, the count is taken from the
                    // attributes already registered on the mode.
                    numberOfDetectedChannelsDriverAttribute = AttributeUtility.GetAttributeOrDefaultFromTagAndSelectorString( modeAttributes,
                                                                 AttributeTag.ModAcc_Results_DetectedChannel_NumberofDetectedChannels.ToString(),
                                                                 selectorString );
                        numberOfDetectedChannelsDriverAttribute.Query( driverOperations, null );
                }
            }
            // CreateResultCollections must already have run, because _resultsCollections stays
            // null until then and this loop would throw. CheckState runs after the carrier loop so
            // that every collection sees the freshly queried detected-channel counts.
            foreach ( IRepeatedAttributesCollection collection in _resultsCollections )
            {
                collection.CheckState( modeAttributes, collectionManager, deviceCapabilities );
            }
        }
        #endregion Protected Methods
    }
}
