// Stand-in for InstrumentStudio's measurement framework: the measurement base that the host sets up, its traces and
// its results tables (the host is not available here).
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IMeasurementSettingsPanel
    {
    }

    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public abstract class BaseMeasurement : IMeasurement
    {
        private readonly IEnumerable<IDriverAttribute> _modeAttributes;
        private readonly IMarkerCollection _modeMarkerCollection;
        private readonly AttributeCreationInfo _attributeCreationInfo;

        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            _modeAttributes = modeAttributes;
            _modeMarkerCollection = modeMarkerCollection;
            _attributeCreationInfo = attributeCreationInfo;
        }

        public abstract string Name { get; }
        public abstract string ShortName { get; }
        public abstract bool SupportsCompositeMeasurement { get; }
        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }
        public abstract IMeasurementSettingsPanel SettingsPanel { get; }
        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }
        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public IReadOnlyList<IDriverAttribute> Attributes { get; private set; }
        public IReadOnlyList<IDriverAttribute> Results { get; private set; }
        public IReadOnlyList<IRepeatedAttributesCollection> AttributeCollections { get; private set; }
        public IReadOnlyList<IRepeatedAttributesCollection> ResultCollections { get; private set; }
        public IReadOnlyList<ITrace> Traces { get; private set; }
        public IReadOnlyList<IResultsTablesGrouping> ResultsTablesGroupings { get; private set; }

        /// <summary>The measurement's own attributes, results and those of its collections.</summary>
        public IEnumerable<IDriverAttribute> AllAttributes => Attributes.Concat(Results)
            .Concat(RepeatedAttributesCollectionFactory.GetAllAttributes(AttributeCollections.Concat(ResultCollections)));

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();
        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        public abstract IEnumerable<IDriverAttribute> CreateResults();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo);
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection);

        /// <summary>Sets the measurement up in the host's order.</summary>
        public void SetUp()
        {
            Attributes = CreateAttributes().ToList();
            Results = CreateResults().ToList();
            AttributeCollections = CreateAttributeCollections(_attributeCreationInfo).ToList();
            ResultCollections = CreateResultCollections().ToList();
            Traces = CreateTraces(_modeAttributes.Concat(Attributes), ResultCollections, _modeMarkerCollection).ToList();
            ResultsTablesGroupings = CreateResultsTablesGroupings().ToList();
        }

        /// <summary>After a measurement: the result collections follow their counts, then the measurement updates its results.</summary>
        public void UpdateAfterMeasurement(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes,
            IRepeatedAttributeSourceManager collectionManager)
        {
            foreach (var collection in ResultCollections)
            {
                collection.CheckState(modeAttributes.Concat(AllAttributes).ToList(), collectionManager, deviceCapabilities);
            }
            UpdateResultsAvailability(driverOperations, deviceCapabilities, modeAttributes.Concat(AllAttributes).ToList(), collectionManager);
        }

        protected virtual IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return Enumerable.Empty<IResultsTablesGrouping>();
        }

        protected virtual void UpdateResultsAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes,
            IRepeatedAttributeSourceManager collectionManager)
        {
        }

        /// <summary>One table per results folder; its subgroups and columns come from the formatter, or else from the folder's results.</summary>
        protected IEnumerable<IResultsTablesGrouping> CreateDefaultResultsTablesGroupings(BaseMeasurementResultsFormatter formatter)
        {
            var countsAndIndexes = new HashSet<IDriverAttribute>(RepeatedAttributesCollectionFactory.GetAllCollections(ResultCollections)
                .SelectMany(collection => new[] { collection.CountAttribute, collection.IndexAttribute }));
            var results = Results.Concat(RepeatedAttributesCollectionFactory.GetAllAttributes(ResultCollections).Where(result => !countsAndIndexes.Contains(result)));
            return results.GroupBy(result => result.Folder).Select(folder =>
            {
                var subgroups = formatter.GetSubgroups(folder.Key).ToList();
                return new ResultsTablesGrouping(folder.Key, subgroups.Any()
                    ? subgroups.Select(subgroup => new ResultsTablesSubgroup(subgroup, formatter.GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subgroup)))
                    : new[] { new ResultsTablesSubgroup(string.Empty, folder.Select(result => (result.Tag, result.DisplayName)).Distinct()) });
            }).ToList();
        }

        private sealed class ResultsTablesGrouping : IResultsTablesGrouping
        {
            public ResultsTablesGrouping(string groupIdentifier, IEnumerable<ResultsTablesSubgroup> subgroups)
            {
                GroupIdentifier = groupIdentifier;
                Subgroups = subgroups.ToList();
            }

            public string GroupIdentifier { get; }
            public IEnumerable<ResultsTablesSubgroup> Subgroups { get; }
        }
    }

    public interface ITrace
    {
        string Label { get; }

        /// <summary>The attributes that hold the trace's data, one per carrier where the trace is repeated.</summary>
        IEnumerable<IDriverAttribute> DataAttributes { get; }
    }

    public static class TraceFactory
    {
        public static ITrace CreateAcpTrace(IDriverAttribute spectrum, IDriverAttribute absolutePowers, IDriverAttribute centerFrequency, IDriverAttribute referenceLevel,
            IEnumerable<IDriverAttribute> attributesForTraceAvailability, IDriverAttribute powerUnits, bool isDedicatedTrace, IMarkerCollection markerCollection,
            int sourceTraceIndex, string label, string xmlTag)
        {
            return new Trace(label, () => new[] { spectrum, absolutePowers });
        }

        public static ITrace CreateSemTrace(IDriverAttribute spectrum, IDriverAttribute absoluteMask, IDriverAttribute relativeMask, IDriverAttribute centerFrequency,
            IDriverAttribute referenceLevel, IEnumerable<IDriverAttribute> attributesForTraceAvailability, IDriverAttribute powerUnits, bool isDedicatedTrace,
            IMarkerCollection markerCollection, int sourceTraceIndex, string label, string xmlTag)
        {
            return new Trace(label, () => new[] { spectrum, absoluteMask, relativeMask });
        }

        public static ITrace CreateChPTrace(IDriverAttribute spectrumAttribute, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute,
            IEnumerable<IDriverAttribute> attributesForTraceAvailability, bool isDedicatedTrace, IMarkerCollection markerCollection, int sourceTraceIndex, string label,
            string xmlTag)
        {
            return new Trace(label, () => new[] { spectrumAttribute });
        }

        public static ITrace CreateConstellationTrace(IDriverAttribute source, IEnumerable<IDriverAttribute> attributesForTraceAvailability, string label, string xmlTag)
        {
            return new Trace(label, () => new[] { source });
        }

        public static ITrace CreateConstellationTrace(IRepeatedAttributesCollection source, IEnumerable<IDriverAttribute> attributesForTraceAvailability, string label, string xmlTag)
        {
            return new Trace(label, () => source.Groups.SelectMany(group => group.Attributes));
        }

        public static ITrace CreateModAccTrace(IDriverAttribute source, IEnumerable<IDriverAttribute> attributesForTraceAvailability, string xAxisLabel, string label, string xmlTag)
        {
            return new Trace(label, () => new[] { source });
        }

        public static ITrace CreateModAccTrace(IRepeatedAttributesCollection source, IEnumerable<IDriverAttribute> attributesForTraceAvailability, string xAxisLabel, string label,
            string xmlTag)
        {
            return new Trace(label, () => source.Groups.SelectMany(group => group.Attributes));
        }

        public static ITrace CreateCDETrace(IRepeatedAttributesCollection source, IEnumerable<IDriverAttribute> attributesForTraceAvailability, string xAxisLabel, string label,
            string xmlTag)
        {
            return new Trace(label, () => source.Groups.SelectMany(group => group.Attributes));
        }

        private sealed class Trace : ITrace
        {
            private readonly System.Func<IEnumerable<IDriverAttribute>> _dataAttributes;

            public Trace(string label, System.Func<IEnumerable<IDriverAttribute>> dataAttributes)
            {
                Label = label;
                _dataAttributes = dataAttributes;
            }

            public string Label { get; }
            public IEnumerable<IDriverAttribute> DataAttributes => _dataAttributes();
        }
    }

    public sealed class SecondsFormatter : AttributeFormatter
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Tells how a measurement's results tables split into subgroups and columns; by default, not at all.</summary>
    public class BaseMeasurementResultsFormatter
    {
        public virtual IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            return Enumerable.Empty<string>();
        }

        public virtual IEnumerable<(string AttributeIdentifier, string DisplayName)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            return Enumerable.Empty<(string, string)>();
        }

        protected static IEnumerable<(string AttributeIdentifier, string DisplayName)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier,
            Dictionary<string, List<(string AttributeIdentifier, string DisplayName)>> attributesBySubGroup)
        {
            return attributesBySubGroup.TryGetValue(subGroupIdentifier, out var attributes) ? attributes : Enumerable.Empty<(string, string)>();
        }
    }
}
