/*
 * Describes the WCDMA occupied-bandwidth measurement to the RFmx mode framework: its names,
 * configuration attributes, results, traces, result tables and settings panel. Attributes come
 * from MeasurementAttributes, and results and traces come from companion factories.
 * CreateAttributes and CreateTraces also cache the enabled attribute and the trace list, so
 * MeasurementEnabledAttribute and DefaultVisibleTraces stay null until those calls have run. No
 * repeated attribute or result collections are created, and the primary results list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Obw.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => InstrumentFramework.RFSigAn.Resources.Strings.OccupiedBandwidth;

        /// <summary>
        /// MeasurementAttributes passes this same identifier as both identifier arguments when it
        /// builds the enabled attribute, and MeasurementFactory exposes it publicly.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 5267456;

        public override string Name => MeasurementName;

        public override string ShortName => InstrumentFramework.RFSigAn.Resources.Strings.OBW;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The enabled attribute is found by the OBW_MeasurementEnabled tag string, which is
            // the tag MeasurementAttributes gives it. The cached result is what
            // MeasurementEnabledAttribute returns.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        /// <summary>
        /// Returns the four sweep-time and averaging tags converted with ToString, so they match
        /// the string tags the attributes were created with.
        /// </summary>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
            => _attributesForDataCaptureConfiguration.Select(x => x.ToString());

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace becomes default-visible, and the stored sequence is the same one
            // returned to the caller.
            _defaultVisibleTraces = traces;

            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the default results-table grouping, with values formatted through
            // MeasurementResultsFormatter.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }

        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
            {
                AttributeTag.OBW_SweepTime_Auto,
                AttributeTag.OBW_SweepTime_Interval,
                AttributeTag.OBW_Averaging_Enabled,
                AttributeTag.OBW_Averaging_Count
            };

        private readonly IMeasurementSettingsPanel _settingsPanel;
        private readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();

        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
    }
}
