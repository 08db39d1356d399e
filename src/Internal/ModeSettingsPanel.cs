using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal
{
    /// <summary>
    /// Settings panel for the WCDMA mode. It supplies the tier one and tier two layouts on top of
    /// the shared RFSigAn panel.
    /// </summary>
    internal sealed class ModeSettingsPanel : BaseRFSigAnModeSettingsPanel, IModeSettingsPanelMultipleMeasurements, IModeSettingsPanel
    {
        /// <summary>
        /// Header of the advanced group in both the amplitude and bandwidth sections.
        /// </summary>
        private const string AdvancedBlock = "Advanced";
        /// <summary>
        /// Used as a key in _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel to name the auto level
        /// group.
        /// </summary>
        private const string AutoLevelBlock = "Auto Level";
        public ModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo) : 
                base(selectedPortAttributeInfo, deembeddingFilePathAttributeInfo)
        {
        }

        /// <summary>Returns the string representation of the <see cref="ModeName"/>.</summary>
        public override string ModeName
        {
            get
            {
                // A fixed literal, unlike the displayed label below, which comes from localized
                // resources.
                return "WCDMA";
            }
        }

        /// <summary>Returns the label to be used for <see cref="ModeName"/> under the personality panel tree.</summary>
        public string PersonalityTier2PanelIdentifier
        {
            get
            {
                return Resources.Strings.WcdmaLabel;
            }
        }

        /// <summary>
        /// Creates the tier one personality attributes.
        /// The attributes in the personality attributes list are added to the personality group.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">Key value pair of attribute with its tag as key.</param>
        /// <returns>The tier one personality view model attributes.</returns>
        public IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The nested tag arrays are passed as they stand, so their grouping and order carry
            // through to the personality section.
            var viewmodelAttributes = new List<IViewModelAttribute>();
            viewmodelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_personalitySectionTier1Tags, attributeDictionary));
            return viewmodelAttributes;
        }

        /// <summary>Creates the trigger section.</summary>
        /// <param name="builder">The builder.</param>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <param name="createTriggerHeaderSectionAction">The create trigger header section action.</param>
        public override void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction)
        {
            var viewmodelAttributes = new List<IViewModelAttribute>();
            viewmodelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerSectionTier1Tags, attributeDictionary));
            // The dictionary indexers throw if the trigger type or force-trigger tag is absent.
            // "as" yields null if an entry has another attribute type.
            using (var headerGroup = createTriggerHeaderSectionAction(attributeDictionary[AttributeTag.Trigger_Type.ToString()] as IEnumAttribute<long>, attributeDictionary[ForceTriggerAttribute.ForceTriggerAttributeTag] as IBooleanAttribute))
            {
                // Items are added while the header object is still undisposed. This keeps them
                // inside the trigger header section, so they must stay within the using block.
                foreach (var viewmodelAttribute in viewmodelAttributes)
                {
                    builder.AddItem(viewmodelAttribute);
                }
            }
        }

        /// <summary>
        /// Create Tier 2 ViewModelAttribute List Creator Delegate for RFmx specific frequency item
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">TierTwoSettingsPanelBuilder used to build the UI.</param>
        /// <param name="attributeDictionary">Dictionary of attributes, with their tags as its key.</param>
        /// <param name="attributeCollectionDictionary">Dictionary of attribute collection, with their tags as its key.</param>
        /// <returns>Return RFmx specific ViewModelAttribute List Creator Delegate for frequency item.</returns>
        public ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Deferred: the list is built each time the delegate runs, from the dictionaries as
            // they are then. Order is center frequency and LO rejection, then reference, LO,
            // repeated LO and settling groups.
            return () =>
                {
                    var viewModelAttributes = new List<IViewModelAttribute>();
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_frequencyTier2Tags.Select(x => x.ToString()), attributeDictionary));
                    viewModelAttributes.AddRange(CreateInstrumentTier2FrequencyReferenceGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                    viewModelAttributes.AddRange(CreateInstrumentTier2LOGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                    viewModelAttributes.AddRange(CreateInstrumentTier2RepeatedLOGroup(tierTwoSettingsPanelBuilder, attributeCollectionDictionary));
                    viewModelAttributes.AddRange(CreateInstrumentTier2FrequencySettlingGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                    return viewModelAttributes;
                };
        }

        /// <summary>Create Tier 2 ViewModelAttribute List Creator Delegate for RFmx specific amplitude item.</summary>
        /// <param name="tierTwoSettingsPanelBuilder">TierTwoSettingsPanelBuilder used to build the UI.</param>
        /// <param name="attributeDictionary">Dictionary of attributes, with their tags as its key.</param>
        /// <param name="attributeCollectionDictionary">Dictionary of attribute collection, with their tags as its key.</param>
        /// <returns>Return RFmx specific ViewModelAttribute List Creator Delegate for amplitude item.</returns>
        public ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Order is the ungrouped amplitude tags, the auto level group, de-embedding, and last
            // the Advanced group.
            return () =>
                {
                    var viewModelAttribute = new List<IViewModelAttribute>();
                    viewModelAttribute.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel));
                    viewModelAttribute.AddRange(base.CreateDeembeddingViewModelAttributeList(tierTwoSettingsPanelBuilder, attributeDictionary));
                    viewModelAttribute.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(AdvancedBlock, GetAmplitudeTier2Attributes(tierTwoSettingsPanelBuilder, attributeDictionary)));
                    return viewModelAttribute;
                };
        }

        /// <summary>
        /// Create Tier 2 ViewModelAttribute List Creator Delegate for RFmx specific bandwidth item
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">TierTwoSettingsPanelBuilder used to build the UI.</param>
        /// <param name="attributeDictionary">Dictionary of attributes, with their tags as its key.</param>
        /// <param name="attributeCollectionDictionary">Dictionary of attribute collection, with their tags as its key.</param>
        /// <returns>Return RFmx specific ViewModelAttribute List Creator Delegate for bandwidth item.</returns>
        public ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Bandwidth uses only the shared instrument group, with AdvancedBlock as its header.
            return () =>
                {
                    return CreateInstrumentTier2BandwidthGroup(tierTwoSettingsPanelBuilder, attributeDictionary, AdvancedBlock);
                };
        }

        /// <summary>
        /// Create Tier 2 ViewModelAttribute List Creator Delegate for RFmx specific trigger item
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">TierTwoSettingsPanelBuilder used to build the UI.</param>
        /// <param name="attributeDictionary">Dictionary of attributes, with their tags as its key.</param>
        /// <returns>Return RFmx specific ViewModelAttribute List Creator Delegate for trigger item.</returns>
        public override ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The mode trigger tags come first, then the start and advance trigger groups from the
            // base panel.
            return () =>
                {
                    var viewModelAttributes = new List<IViewModelAttribute>();
                    viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerTier2Tags.Select(x => x.ToString()), attributeDictionary));
                    viewModelAttributes.AddRange(CreateInstrumentTier2StartTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                    viewModelAttributes.AddRange(CreateInstrumentTier2AdvanceTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
                    return viewModelAttributes;
                };
        }

        /// <summary>
        /// Create RFmx specific tier two list items.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">TierTwoSettingsPanelBuilder used to build the UI.</param>
        /// <param name="attributeDictionary">Dictionary of attributes, with their tags as its key.</param>
        /// <param name="attributeCollectionDictionary">Dictionary of attribute collection, with their tags as its key.</param>
        /// <returns>Return tier two list items for instrument settings panel view model</returns>
        public override IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Throws if the carrier collection was not registered under the Carrier Index tag,
            // which is the index attribute ModeRepeatedAttributesCollections gives that
            // collection.
            var carrierIndexAttributeCollection = attributeCollectionDictionary[AttributeTag.Carrier_CarrierIndex.ToString()];
            ViewModelAttributeListCreatorDelegate attributeListCreatorDelegate = () =>
                {
                    return CollectViewModelAttributes(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
                };
            // The carrier collection alone drives the repeated UI. The WCDMA label is passed for
            // both text arguments.
            return new[] { tierTwoSettingsPanelBuilder.CreateRepeatedCapabilityUI(Resources.Strings.WcdmaLabel, Resources.Strings.WcdmaLabel, new[] { carrierIndexAttributeCollection }, attributeListCreatorDelegate) };
        }

        /// <summary>
        /// Order is band, the per-carrier controls from the carrier collection with Number of
        /// Carriers, then link direction, configuration mode and transmitter architecture.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CollectViewModelAttributes(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new List<string>() { AttributeTag.Band.ToString() }, attributeDictionary));
            var attributeCollectionTags = new List<string>() { AttributeTag.Carrier_NumberofCarriers.ToString() };
            // ToList evaluates the collection-based attributes now rather than each time the
            // result is enumerated.
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.Carrier_CarrierIndex.ToString(), attributeCollectionDictionary, attributeCollectionTags).ToList());
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_personalitySectionTier2TagsWithNoGroupHeader.Select(x => x.ToString()), attributeDictionary));
            return viewModelAttributes;
        }

        // Additional RFmx Mode Tier1 settings.
        private static readonly IList<string>[] _personalitySectionTier1Tags = new[]
        {
            new[] { AttributeTag.CenterFrequency.ToString(), AttributeTag.LinkDirection.ToString() },
            new[] { AttributeTag.ReferenceLevel.ToString(), AttributeTag.AutoLevel_ActionButton.ToString() }
        };

        /// <summary>Represents the tier one trigger section tags.</summary>
        private static readonly IList<string>[] _triggerSectionTier1Tags = new[]
        {
            new[]
            {
                AttributeTag.Trigger_IQPowerEdge_Level.ToString(),
                AttributeTag.Trigger_Delay.ToString(),
                AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(),
                AttributeTag.Trigger_DigitalEdge_Source.ToString()
            }
        };

        // Additional RFmx Mode Tier2 settings.
        /// <summary>
        /// Represents the Tier2 AttributeTags which are added to Personality Attribute Section, and don't have group header,
        /// but these are in a fixed order.
        /// </summary>
        private static readonly AttributeTag[] _personalitySectionTier2TagsWithNoGroupHeader =
        {
            AttributeTag.LinkDirection,
            AttributeTag.Carrier_Channel_ConfigurationMode,
            AttributeTag.Advanced_TransmitterArchitecture
        };

        /// <summary>represents the frequency section tier2 tags.</summary>
        private static readonly IEnumerable<string> _frequencyTier2Tags = new List<string>()
        {
            AttributeTag.CenterFrequency.ToString(),
            InstrAttributeTag.LORejection_Enabled.ToString()
        };

        /// <summary>represents the amplitude section tier2 tags.</summary>
        private static readonly IEnumerable<string> _amplitudeTier2TagsBeforeAutoLevel = new List<string>()
        {
            AttributeTag.ReferenceLevel.ToString(),
            AttributeTag.ExternalAttenuation.ToString(),
            AttributeTag.ReferenceLevelHeadroom.ToString()
        };

        /// <summary>represents the amplitude section auto level tier2 tags.</summary>
        private static readonly IEnumerable<string> _autoLevelTier2Tags = new List<string>()
        {
            AttributeTag.AutoLevel_ActionButton.ToString(),
            AttributeTag.AutoLevel_Measurement_Interval.ToString(),
            AttributeTag.Advanced_AutoLevelInitialReferenceLevel.ToString()
        };

        /// <summary>Represents the trigger section tier2 tags.</summary>
        private static readonly IEnumerable<string> _triggerTier2Tags = new List<string>()
        {
            AttributeTag.Trigger_Type.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Source.ToString(),
            AttributeTag.Trigger_IQPowerEdge_LevelType.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Level.ToString(),
            AttributeTag.Trigger_IQPowerEdge_Slope.ToString(),
            AttributeTag.Trigger_DigitalEdge_Source.ToString(),
            AttributeTag.Trigger_DigitalEdge_Edge.ToString(),
            AttributeTag.Trigger_Delay.ToString(),
            AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(),
            AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(),
            InstrAttributeTag.ForceTrigger.ToString()
        };

        /// <summary>
        /// Static fields initialize in textual order, so this must stay below the two tag lists it
        /// reads. If it is moved above them, they are still null and Select throws.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _amplitudeTier2TagsBeforeAutoLevelAndAutoLevel = new Dictionary<string, IList<string>>()
        {
            [string.Empty] = _amplitudeTier2TagsBeforeAutoLevel.Select(x => x.ToString()).ToList(),
            [AutoLevelBlock] = _autoLevelTier2Tags.Select(x => x.ToString()).ToList(),
        };
    }
}
