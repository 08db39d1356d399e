/*
 * Represents the WCDMA spectral emission mask measurement to the instrument framework by
 * overriding BaseMeasurement. It hands the building of attributes, results, repeated collections
 * and traces to the static Measurement* helper classes. Two fields keep state produced by those
 * builders: CreateAttributes sets the measurement-enabled attribute, and CreateTraces sets the
 * default visible traces. Until those methods have run, MeasurementEnabledAttribute and
 * DefaultVisibleTraces return null, so callers must invoke them first.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.RFmx.WcdmaMX;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Created once in the constructor; every read of SettingsPanel returns this same instance.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Null until CreateAttributes runs. Each later call rebinds it to the matching attribute
        /// in the newest list.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;

        private IEnumerable<ITrace> _defaultVisibleTraces;

        /// <summary>
        /// Tags of the four sweep-time and averaging settings that are reported as data-capture
        /// configuration. Other settings, such as averaging type, are not in this set.
        /// </summary>
        static readonly AttributeTag[] _attributesForDataCaptureConfiguration = {
                                                                                     AttributeTag.SEM_SweepTime_Auto,
                                                                                     AttributeTag.SEM_SweepTime_Interval,
                                                                                     AttributeTag.SEM_Averaging_Enabled,
                                                                                     AttributeTag.SEM_Averaging_Count
                                                                                 };

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Holds the same tag text that MeasurementAttributes gives the enabled attribute, so the
        /// lookup in CreateAttributes finds that attribute. As an instance field initializer, it is
        /// set before the base constructor runs.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// Also used by MeasurementFactory and as the display name of the enabled attribute, so all
        /// three show the same resource string.
        /// </summary>
        public static string MeasurementName
        {
            get { return global::NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.SpectralEmissionMask; }
        }

        /// <summary>
        /// Fixed identifier. MeasurementAttributes passes it for both identifier arguments of the
        /// enabled attribute, and MeasurementFactory exposes it.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            get { return 5275648; }
        }

        public override string Name
        {
            get { return MeasurementName; }
        }

        public override string ShortName
        {
            get { return global::NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.SEM; }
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
        /// No attributes are marked as primary results, so the sequence returned is always empty.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get { return Enumerable.Empty<IDriverAttribute>(); }
        }

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();

            // Picks the enabled attribute out of the freshly built list by tag, so the property
            // always refers to an attribute in the most recently returned list.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Turns each tag into its name. The Select is deferred, so the strings are produced
            // again on each enumeration.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every trace built here is also reported as default visible, until a later call
            // replaces the sequence.
            _defaultVisibleTraces = traces;
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the base class's default grouping, with this measurement's formatter deciding
            // how results are presented.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
