/*
 * Plugs the WCDMA personality into the RFmx instrument framework through MEF. The export attribute
 * registers the factory under the mode name "Wcdma", and MEF fills MeasurementFactories with every
 * exported measurement factory. GetSupportedMeasurementFactories filters these by that same mode
 * name, and the measurement list, the enabled-attribute identifiers and the created measurements
 * are all built from the filtered set. Attribute creation, repeated collections, markers and other
 * attribute queries are delegated to the static ModeAttributes, ModeRepeatedAttributesCollections
 * and ModeMarkerCollection helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma
{
    /// <summary>
    /// The first argument must match the "Wcdma" string used in the metadata filter, or this mode
    /// would find no measurements.
    /// </summary>
    [ExportModeFactory("Wcdma", RFmxInstrMXPersonalities.Wcdma,
        "WCDMA", "WCDMA", PackageNameForWcdma, RegistryLocationForWCDMACRuntime,
        "NationalInstruments.InstrumentFramework.RFSigAn", Weight, false)]
    public sealed class ModeFactory : IModeFactory
    {
        const string RegistryLocationForWCDMACRuntime = @"RFmx\WCDMA\C Runtime Support";
        private const string PackageNameForWcdma = @"ni-rfmx-wcdma-c-runtime";
        private const double Weight = 14.0;
        /// <summary>
        /// Set by MEF composition and must be set before any member that reads factories is used;
        /// Lazy defers creating each factory until Value is read.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> MeasurementFactories { get; set; }
        private IDictionary<string, int> _measurementEnabledAttributeIdentifiersByName;
        /// <summary>
        /// Built once on first read and then cached, so factories added to MeasurementFactories
        /// later are not reflected; two factories with the same MeasurementName make Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName
        {
            get
            {
                if (_measurementEnabledAttributeIdentifiersByName == null)
                {
                    _measurementEnabledAttributeIdentifiersByName = new Dictionary<string, int>();
                    GetSupportedMeasurementFactories().ForEach
                        ((factory) => _measurementEnabledAttributeIdentifiersByName.Add(factory.Value.MeasurementName, factory.Value.MeasurementEnabledAttributeIdentifier));
                }
                return _measurementEnabledAttributeIdentifiersByName;
            }
        }

        public bool IsCaptureRawIQDataSupported => true;

        public bool IsImportGenerationConfigurationFileSupported => false;

        public bool IsForceAllTracesEnabledSupported => true;

        /// <summary>
        /// Expression-bodied, so each read creates a new info object.
        /// </summary>
        public RFmxAttributeInfo SelectedPortAttributeInfo => new RFmxAttributeInfo(5246973, "WCDMASignal", AttributeTag.SelectedPort.ToString());

        public RFmxAttributeInfo DeembeddingFilePathAttributeInfo
            => new RFmxAttributeInfo("WCDMASignal", AttributeTag.DeembeddingFilePath.ToString());

        public RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo
            => new RFmxEnumAttributeInfo(5296131, "WCDMASignal", LimitedConfigurationChangeAttribute.LimitedConfigurationChangeAttributeTag, Constants.DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs);

        /// <summary>
        /// Each call creates new mode operations with a new limited-configuration-change info
        /// object.
        /// </summary>
        public IModeOperations CreateModeOperations()
        {
            return new ModeOperations(LimitedConfigurationChangeAttributeInfo);
        }

        public IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo)
        {
            return ModeAttributes.CreateModeAttributes(attributeCreationInfo);
        }

        public IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return ModeRepeatedAttributesCollections.CreateModeRepeatedAttributesCollections();
        }

        public IModeSettingsPanel CreateSettingsPanel()
        {
            return new ModeSettingsPanel(SelectedPortAttributeInfo, DeembeddingFilePathAttributeInfo);
        }

        public IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag)
        {
            return ModeAttributes.GetAttributesThatOverrideDriverDefault(modeAttributesByTag);
        }

        public IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
        {
            return ModeAttributes.GetAttributesThatNeedToBeQueriedInErroredState(modeAttributesByTag, attributes);
        }

        public IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return ModeAttributes.GetDataCaptureConfigurationAttributesTag();
        }

        public IMarkerCollection CreateModeMarkerCollection()
        {
            return ModeMarkerCollection.CreateModeMarkerCollection();
        }

        /// <summary>
        /// Creates one measurement per supported factory, in enumeration order; all of them share
        /// the same mode attributes, marker collection and creation info.
        /// </summary>
        public IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            var measurements = new List<IMeasurement>();
            foreach (var factory in GetSupportedMeasurementFactories())
                measurements.Add(factory.Value.CreateMeasurement(modeAttributes, modeMarkerCollection, attributeCreationInfo));
            return measurements;
        }

        /// <summary>
        /// Reading factory.Value here creates the factory instance if it does not exist yet.
        /// </summary>
        public IEnumerable<string> GetSupportedMeasurements()
        {
            var measurements = new List<string>();
            GetSupportedMeasurementFactories().ForEach
                ((factory) => measurements.Add(factory.Value.MeasurementName));
            return measurements;
        }

        /// <summary>
        /// A deferred query, re-evaluated on every call; Equals is ordinal and case-sensitive, so
        /// metadata with any other casing is skipped, and a null MeasurementFactories makes Where
        /// throw ArgumentNullException.
        /// </summary>
        private IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> GetSupportedMeasurementFactories()
        {
            return MeasurementFactories.Where
                ((factory) => factory.Metadata.ModeName.Equals("Wcdma"));
        }
    }
}
