/*
 * Describes the WCDMA channel power measurement to the host framework. It builds its settings
 * panel at construction. Through overrides of the base measurement, it hands out its attributes,
 * results, result collections, traces and result-table groupings. Two fields are filled only as
 * side effects of factory calls: CreateAttributes sets the enabled attribute and CreateTraces sets
 * the default visible traces, so the matching properties return null until those calls have run.
 * Static name and identifier members let the factory report them without creating an instance.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.WcdmaMX;
using StringsResources = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal
{
    sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Sweep-time and averaging settings, returned as tag strings by
        /// GetDataCaptureConfigurationAttributesTag; adding a tag here adds it to that sequence.
        /// </summary>
        static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        new AttributeTag[]
        {
            AttributeTag.CHP_SweepTime_Auto,
            AttributeTag.CHP_SweepTime_Interval,
            AttributeTag.CHP_Averaging_Enabled,
            AttributeTag.CHP_Averaging_Count
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // Built once per instance and returned unchanged by SettingsPanel on every call.
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Static so MeasurementFactory can read the name before any instance exists; the Name
        /// override returns this same value.
        /// </summary>
        public static string MeasurementName
        {
            get { return StringsResources.ChannelPower; }
        }
        public static int MeasurementEnabledAttributeIdentifier
        {
            get { return 5255168; }
        }

        public override string Name
        {
            get { return MeasurementName; }
        }

        public override string ShortName
        {
            get { return StringsResources.CHP; }
        }

        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get { return _measurementEnabledAttribute; }
        }

        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return _settingsPanel; }
        }
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return _defaultVisibleTraces; }
        }

        /// <summary>
        /// No attribute is marked as a primary result, so this is empty on every call.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get { return Enumerable.Empty<IDriverAttribute>(); }
        }

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var measurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Found by the CHP_MeasurementEnabled tag string among the attributes just created and
            // kept for MeasurementEnabledAttribute; a second call replaces it with the attribute
            // from the new set.
            _measurementEnabledAttribute =
                AttributeUtility.GetAttributeFromTag(measurementAttributes, _measurementEnabledTag);
            return measurementAttributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }
        /// <summary>
        /// The channel power measurement has no repeated attribute collections, so the passed
        /// creation info is not used and the sequence is empty.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var measurementTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace is treated as visible by default; the same sequence instance is
            // stored and returned.
            _defaultVisibleTraces = measurementTraces;
            return measurementTraces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the base class's default grouping, with this measurement's formatter applied to
            // result values.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
