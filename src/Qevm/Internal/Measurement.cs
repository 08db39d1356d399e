/*
 * Describes a QEVM measurement to the host framework: its names, settings panel, attribute, result
 * and trace sets, and which attribute tags affect data capture. CreateAttributes and CreateTraces
 * do more than build and return their collections. They also store the enabled attribute and the
 * default visible traces in fields, so MeasurementEnabledAttribute and DefaultVisibleTraces stay
 * null until those methods have run. Results and traces come from helper factories, and no
 * repeated attribute or result collections are produced.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Qevm.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using Strings = NationalInstruments.InstrumentFramework.RFmx.Wcdma.Resources.Strings;

    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Built once in the constructor, so every read of SettingsPanel returns the same instance.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// The lookup key for CreateAttributes. It must match the tag string that
        /// MeasurementAttributes gives the enabled attribute, or the lookup finds nothing.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.QEVM_MeasurementEnabled.ToString();

        /// <summary>
        /// Set only by CreateAttributes and null before that call.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;

        /// <summary>
        /// Set only by CreateTraces and null before that call.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;

        public Measurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Strings.QEVM;

        /// <summary>
        /// MeasurementAttributes passes this same identifier twice when it creates the enabled
        /// attribute.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 5316608;

        public override string Name => MeasurementName;

        public override string ShortName => Strings.QEVM;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        /// <summary>
        /// This measurement exposes no primary result attributes.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributeCollection = MeasurementAttributes.CreateMeasurementAttributes();
            // Keeps a reference into the returned collection, so this field and the caller share
            // the same attribute object.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributeCollection, _measurementEnabledTag);
            return attributeCollection;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is deferred, so each enumeration projects the three static tags to strings
            // again.
            return _attributesForDataCaptureConfiguration.Select((x) => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(
            AttributeCreationInfo attributeCreationInfo)
        {
            // The attributeCreationInfo argument is not used; the result is always empty.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Take is deferred and wraps the traces sequence: it yields its first two traces, or
            // fewer if there are fewer.
            _defaultVisibleTraces = traces.Take(2);
            return traces;
        }

        /// <summary>
        /// Static and shared by all instances, and listed in this order by
        /// GetDataCaptureConfigurationAttributesTag.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.QEVM_MeasurementLength,
            AttributeTag.QEVM_Averaging_Enabled,
            AttributeTag.QEVM_Averaging_Count,
        };
    }
}
