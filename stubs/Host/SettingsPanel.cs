// Stand-in for InstrumentStudio's settings-panel framework: the items that a panel shows and the builders that make them
// (the host is not available here). Every tag is looked up in the attribute dictionary; a missing tag fails.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework
{
    public interface IViewModelAttribute
    {
        string Tag { get; }
        string DisplayName { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        IReadOnlyList<IViewModelAttribute> Children { get; }
    }

    public interface IInstrumentPanelsTierTwoListItem
    {
        string ShortName { get; }
        string Name { get; }
        IEnumerable<IViewModelAttribute> CreateViewModelAttributes();
    }

    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    public interface ISettingsPanelViewModelAttributeBuilder
    {
        void AddItem(IViewModelAttribute item);
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface ITierOneSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string AutoTag, string ValueTag)> tags);
    }

    public interface ITierTwoSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string AutoTag, string ValueTag)> tags);
        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> tagsByGroup);
        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupLabel, IEnumerable<IViewModelAttribute> viewModelAttributes);
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary,
            IEnumerable<string> tags);
        IInstrumentPanelsTierTwoListItem CreateRepeatedCapabilityUI(string shortName, string name, IEnumerable<IRepeatedAttributesCollection> collections,
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator);
    }

    public interface IModeSettingsPanel
    {
        string ModeName { get; }
        void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction);
        ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface IModeSettingsPanelMultipleMeasurements
    {
        string PersonalityTier2PanelIdentifier { get; }
        IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary);
        ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>An item of a settings panel: an attribute's control, or a group of items.</summary>
    public sealed class SettingsPanelItem : IViewModelAttribute
    {
        private readonly IDriverAttribute _attribute;
        private readonly Func<IEnumerable<IDriverAttribute>> _attributes;
        private readonly IDeviceCapabilities _deviceCapabilities;

        public SettingsPanelItem(IDriverAttribute attribute, Func<IEnumerable<IDriverAttribute>> attributes, IDeviceCapabilities deviceCapabilities)
        {
            _attribute = attribute;
            _attributes = attributes;
            _deviceCapabilities = deviceCapabilities;
            Tag = attribute.Tag;
            DisplayName = attribute.DisplayName;
            Children = new IViewModelAttribute[0];
        }

        public SettingsPanelItem(string tag, string displayName, IEnumerable<IViewModelAttribute> children)
        {
            Tag = tag;
            DisplayName = displayName;
            Children = children.ToList();
        }

        public string Tag { get; }
        public string DisplayName { get; }
        public IReadOnlyList<IViewModelAttribute> Children { get; }
        public bool IsVisible => _attribute == null ? Children.Any(child => child.IsVisible) : CheckState().Visible;
        public bool IsEnabled => _attribute == null || CheckState().Enabled;

        private (bool Visible, bool Enabled) CheckState()
        {
            _attribute.StateChecker.CheckState(_attributes(), _deviceCapabilities, out bool visible, out bool enabled);
            return (visible, enabled);
        }
    }

    /// <summary>Makes settings-panel items; their state is checked against all the attributes that the host holds.</summary>
    public sealed class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder, ISettingsPanelViewModelAttributeBuilder
    {
        private readonly Func<IEnumerable<IDriverAttribute>> _attributes;
        private readonly IDeviceCapabilities _deviceCapabilities;

        public SettingsPanelBuilder(Func<IEnumerable<IDriverAttribute>> attributes, IDeviceCapabilities deviceCapabilities)
        {
            _attributes = attributes;
            _deviceCapabilities = deviceCapabilities;
        }

        /// <summary>The items added one by one, as a trigger section adds them.</summary>
        public List<IViewModelAttribute> Items { get; } = new List<IViewModelAttribute>();

        public void AddItem(IViewModelAttribute item) => Items.Add(item);

        private IViewModelAttribute CreateItem(IDriverAttribute attribute) => new SettingsPanelItem(attribute, _attributes, _deviceCapabilities);

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // An empty tag is an empty cell of its row.
            return tagRows.SelectMany(row => CreateViewModelAttributesFromTags(row.Where(tag => tag.Length > 0), attributeDictionary)).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Select(tag => CreateItem(attributeDictionary[tag])).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string AutoTag, string ValueTag)> tags)
        {
            return tags.Select(pair => (IViewModelAttribute)new SettingsPanelItem(pair.ValueTag, attributeDictionary[pair.ValueTag].DisplayName,
                CreateViewModelAttributesFromTags(new[] { pair.AutoTag, pair.ValueTag }, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> tagsByGroup)
        {
            return tagsByGroup.SelectMany(group => CreateGroupWithAttributes(group.Key, CreateViewModelAttributesFromTags(group.Value, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupLabel, IEnumerable<IViewModelAttribute> viewModelAttributes)
        {
            return new[] { new SettingsPanelItem(null, groupLabel, viewModelAttributes) };
        }

        /// <summary>Items for the collection's count and index and, for the other tags, the attributes of the group that the index selects.</summary>
        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary,
            IEnumerable<string> tags)
        {
            var collection = attributeCollectionDictionary[indexTag];
            var selectedGroup = collection.Groups.ElementAtOrDefault((int)Convert.ToInt64(((DriverAttribute)collection.IndexAttribute).Value));
            var attributes = new[] { collection.CountAttribute, collection.IndexAttribute }.Concat(selectedGroup?.Attributes ?? Enumerable.Empty<IDriverAttribute>())
                .ToDictionary(attribute => attribute.Tag);
            // With no group to show (a count of 0), only the count and the index show.
            return CreateViewModelAttributesFromTags(tags.Where(tag => selectedGroup != null || attributes.ContainsKey(tag)), attributes);
        }

        public IInstrumentPanelsTierTwoListItem CreateRepeatedCapabilityUI(string shortName, string name, IEnumerable<IRepeatedAttributesCollection> collections,
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator)
        {
            return InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(shortName, name, viewModelAttributeListCreator);
        }
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string shortName, string measurementName,
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator)
        {
            return new TierTwoListItem(shortName, measurementName, viewModelAttributeListCreator);
        }

        private sealed class TierTwoListItem : IInstrumentPanelsTierTwoListItem
        {
            private readonly ViewModelAttributeListCreatorDelegate _creator;

            public TierTwoListItem(string shortName, string name, ViewModelAttributeListCreatorDelegate creator)
            {
                ShortName = shortName;
                Name = name;
                _creator = creator;
            }

            public string ShortName { get; }
            public string Name { get; }
            public IEnumerable<IViewModelAttribute> CreateViewModelAttributes() => _creator().ToList();
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>The host's part of an RFmx mode's settings panel: the instrument-level groups of the host's own attributes.</summary>
    public abstract class BaseRFSigAnModeSettingsPanel
    {
        private readonly RFmxAttributeInfo _selectedPortAttributeInfo;
        private readonly RFmxAttributeInfo _deembeddingFilePathAttributeInfo;

        protected BaseRFSigAnModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo)
        {
            _selectedPortAttributeInfo = selectedPortAttributeInfo;
            _deembeddingFilePathAttributeInfo = deembeddingFilePathAttributeInfo;
        }

        public abstract string ModeName { get; }

        public abstract void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction);

        public abstract ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary);

        public abstract IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        // The host stand-in creates only the instrument attributes that the mode names, so the groups below that hold
        // none of those are empty.
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencyReferenceGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2LOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2RepeatedLOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary) => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencySettlingGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2BandwidthGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, string advancedGroupLabel) => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2StartTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2AdvanceTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateDeembeddingViewModelAttributeList(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new[] { _deembeddingFilePathAttributeInfo.Tag }, attributeDictionary);
        }

        protected IEnumerable<IViewModelAttribute> GetAmplitudeTier2Attributes(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new[] { _selectedPortAttributeInfo.Tag }, attributeDictionary);
        }
    }
}
