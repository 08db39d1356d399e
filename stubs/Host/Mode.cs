// Stand-in for InstrumentStudio's RFmx mode framework: the MEF contracts that load a mode plug-in, the mode's operations
// and results, and the instrument attributes that the host creates itself (the host is not available here).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    public interface IModeFactory
    {
        IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName { get; }
        bool IsCaptureRawIQDataSupported { get; }
        bool IsImportGenerationConfigurationFileSupported { get; }
        bool IsForceAllTracesEnabledSupported { get; }
        RFmxAttributeInfo SelectedPortAttributeInfo { get; }
        RFmxAttributeInfo DeembeddingFilePathAttributeInfo { get; }
        RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }
        IModeOperations CreateModeOperations();
        IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo);
        IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes);
        IModeSettingsPanel CreateSettingsPanel();
        IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag);
        IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes);
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        IMarkerCollection CreateModeMarkerCollection();
        IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);
        IEnumerable<string> GetSupportedMeasurements();
    }

    /// <summary>The metadata that a mode factory is exported with.</summary>
    public interface IModeFactoryInformation
    {
        string ModeName { get; }
        RFmxInstrMXPersonalities Personality { get; }
        string DisplayName { get; }
        double Weight { get; }
    }

    [MetadataAttribute, AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportModeFactoryAttribute : ExportAttribute, IModeFactoryInformation
    {
        public ExportModeFactoryAttribute(string modeName, RFmxInstrMXPersonalities personality, string displayName, string shortName, string packageName,
            string runtimeRegistryLocation, string frameworkName, double weight, bool isHidden)
            : base(typeof(IModeFactory))
        {
            ModeName = modeName;
            Personality = personality;
            DisplayName = displayName;
            Weight = weight;
        }

        public string ModeName { get; }
        public RFmxInstrMXPersonalities Personality { get; }
        public string DisplayName { get; }
        public double Weight { get; }
    }

    public interface IMeasurementFactory
    {
        string MeasurementName { get; }
        int MeasurementEnabledAttributeIdentifier { get; }
        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);
    }

    /// <summary>The metadata that a measurement factory is exported with.</summary>
    public interface IMeasurementFactoryInformation
    {
        string ModeName { get; }
    }

    [MetadataAttribute, AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportMeasurementFactoryAttribute : ExportAttribute, IMeasurementFactoryInformation
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName) : base(typeof(IMeasurementFactory))
        {
            ModeName = modeName;
        }

        public string ModeName { get; }
    }

    public interface IMeasurement
    {
    }

    public interface IInstrumentNotificationCollection
    {
    }

    public interface IModeOperations : IDisposable
    {
        string ActiveSignalName { get; }
        string CurrentResultName { get; }
        Result CurrentResult { get; }
        RFmxInstrMXPersonalities PersonalityID { get; }
        bool CachedResultAvailable { get; }
        RFmxAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }
        void Initialize(string signalName, RFmxInstrMX instrSession);
        void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession);
        void ChangeSignalConfigurationName(string newSignalName, RFmxInstrMX instrSession);
        void ChangeResult(Result newResult);
        IEnumerable<Result> GetAllResults();
        int AbortMeasurements(string selectorString);
        int Commit(string selectorString);
        int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null);
        void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString);
        int Initiate();
        void AnalyzeIQWaveform(ComplexWaveform<ComplexSingle> waveform);
        void AnalyzeSpectrumWaveform(Spectrum<float> spectrum);
        int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection);
        int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency);
        int EnableDefaultMeasurement();
        int ResetAttribute(string selectorString, int identifier);
        int ImportGenerationConfiguration(string filePath);
        bool IsMeasurementDone();
        void AutoLevel(double measurementInterval, double measurementBandwidth);
        void GetSelectedPorts(out string selectedPorts);
        void SendSoftwareEdgeTrigger();
    }

    public enum ResultType
    {
        Active,
        Named,
        Snapshot,
    }

    public class Result
    {
        public Result(string resultName, ResultType resultType) : this(resultName, resultName, resultType)
        {
        }

        public Result(string resultName, string displayName, ResultType resultType)
        {
            ResultName = resultName;
            DisplayName = displayName;
            ResultType = resultType;
        }

        public string ResultName { get; }
        public string DisplayName { get; }
        public ResultType ResultType { get; }

        /// <summary>The name of the result that a snapshot was taken into.</summary>
        public string SnapshotResultName { get; set; }

        public bool IsSnapshot() => ResultType == ResultType.Snapshot;
    }

    public sealed class SelectorStringActionBuilder
    {
        public delegate void ModeSelectorStringBuilderDelegate(IModeOperations modeOperations, IDictionary<string, int> selectorStringDictionary, ref string selectorString);

        public List<ModeSelectorStringBuilderDelegate> ModeSelectorStringAppendActions { get; } = new List<ModeSelectorStringBuilderDelegate>();
    }

    public interface IResultsTablesGrouping
    {
        string GroupIdentifier { get; }
        IEnumerable<ResultsTablesSubgroup> Subgroups { get; }
    }

    public sealed class ResultsTablesSubgroup
    {
        public ResultsTablesSubgroup(string subgroupIdentifier, IEnumerable<(string AttributeIdentifier, string DisplayName)> columns)
        {
            SubgroupIdentifier = subgroupIdentifier;
            Columns = columns.ToList();
        }

        public string SubgroupIdentifier { get; }
        public IReadOnlyList<(string AttributeIdentifier, string DisplayName)> Columns { get; }
    }

    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static int RemoveWhere<T>(this List<T> items, Predicate<T> match) => items.RemoveAll(match);
    }

    /// <summary>The instrument attributes that the host creates itself and adds to a mode's attributes.</summary>
    public static class InstrumentAttributes
    {
        public static IEnumerable<IDriverAttribute> CreateInstrumentAttributes(IModeFactory modeFactory)
        {
            var limitedConfigurationChange = modeFactory.LimitedConfigurationChangeAttributeInfo;
            return new List<IDriverAttribute>
            {
                new BooleanAttribute(Info(string.Empty, InstrAttributeTag.LORejection_Enabled.ToString(), "LO Rejection Enabled"), false),
                new BooleanAttribute(Info(string.Empty, ForceTriggerAttribute.ForceTriggerAttributeTag, "Force Trigger"), false),
                new StringAttribute(Info(modeFactory.SelectedPortAttributeInfo, "Selected Port"), string.Empty),
                new StringAttribute(Info(modeFactory.DeembeddingFilePathAttributeInfo, "De-embedding File"), string.Empty),
                new EnumAttribute<long>(Info(limitedConfigurationChange, "Limited Configuration Change"), limitedConfigurationChange.Values.Keys.First()),
            };
        }

        private static AttributeInfo Info(RFmxAttributeInfo info, string displayName) => Info(info.SignalSpecifier, info.Tag, displayName);

        private static AttributeInfo Info(string signalSpecifier, string tag, string displayName)
        {
            var selector = string.IsNullOrEmpty(signalSpecifier) ? new Dictionary<string, int>() : new Dictionary<string, int> { { signalSpecifier, 0 } };
            return AttributeFactory.Info(selector, displayName, tag, "Instrument", new DefaultStateChecker());
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Describes a mode attribute that the host creates for the mode.</summary>
    public class RFmxAttributeInfo
    {
        public RFmxAttributeInfo(int identifier, string signalSpecifier, string tag)
        {
            SignalSpecifier = signalSpecifier;
            Tag = tag;
        }

        public RFmxAttributeInfo(string signalSpecifier, string tag) : this(0, signalSpecifier, tag)
        {
        }

        public string SignalSpecifier { get; }
        public string Tag { get; }
    }

    public sealed class RFmxEnumAttributeInfo : RFmxAttributeInfo
    {
        public RFmxEnumAttributeInfo(int identifier, string signalSpecifier, string tag, Dictionary<long, string> values)
            : base(identifier, signalSpecifier, tag)
        {
            Values = values;
        }

        public Dictionary<long, string> Values { get; }
    }

    public static class LimitedConfigurationChangeAttribute
    {
        public static string LimitedConfigurationChangeAttributeTag => "LimitedConfigurationChange";
    }

    public static class ForceTriggerAttribute
    {
        public static string ForceTriggerAttributeTag => InstrAttributeTag.ForceTrigger.ToString();
    }
}
