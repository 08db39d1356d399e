/*
 * Defines the WCDMA modulation-accuracy settings panel in two tiers. Tier one asks the builder for
 * view models from a fixed grid of tag rows. Tier two returns one list item whose view models are
 * built only when its delegate runs: the tier-two tags come first, followed by an "Advanced"
 * group. Both tiers look attributes up by tag string in the dictionary the caller supplies.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.WcdmaMX;
using StringsResources = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Two rows of tier-one tags: the first holds synchronization mode, and the second holds
        /// measurement offset and length.
        /// </summary>
        private static readonly string[][] _tier1Tags = new string[][]
        {
        new string[] { AttributeTag.ModAcc_SynchronizationMode.ToString(), ""},
        new string[] { AttributeTag.ModAcc_MeasurementOffset.ToString(), AttributeTag.ModAcc_MeasurementLength.ToString()},
        };

        /// <summary>
        /// Converted to tag strings and passed, in this order, to the builder's
        /// CreateViewModelAttributesFromTags.
        /// </summary>
        private static readonly AttributeTag[] _tier2Tags = new AttributeTag[]
        {
            AttributeTag.ModAcc_SynchronizationMode,
            AttributeTag.ModAcc_MeasurementOffset,
            AttributeTag.ModAcc_MeasurementLength,
            AttributeTag.ModAcc_Downlink_TimingChannelSpreadingFactor,
            AttributeTag.ModAcc_Downlink_TimingChannelCode
        };

        /// <summary>
        /// Grouped under AdvancedBlock; the group includes the all-traces-enabled setting that
        /// MeasurementTraces uses to decide whether traces are available.
        /// </summary>
        private static readonly AttributeTag[] _advancedTier2Tags = new AttributeTag[]
        {
            AttributeTag.ModAcc_NumberOfDetectedChannelsToReport,
            AttributeTag.ModAcc_SpectrumInverted,
            AttributeTag.ModAcc_IQOffsetRemovalEnabled,
            AttributeTag.ModAcc_IQGainImbalanceRemovalEnabled,
            AttributeTag.ModAcc_IQQuadratureErrorRemovalEnabled,
            AttributeTag.ModAcc_TransientRemovalEnabled,
            AttributeTag.ModAcc_RRCFilterEnabled,
            AttributeTag.ModAcc_AllTracesEnabled,
        };

        private const string AdvancedBlock = "Advanced";

        public SettingsPanel()
        {
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags, attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The list is built lazily: no view model is created until the delegate runs, and each
            // run builds a new list from the same dictionary.
            var measurementSettingsListCreator =
                new ViewModelAttributeListCreatorDelegate(() =>
                {
                    var attributesViewModels = new List<IViewModelAttribute>();

                    attributesViewModels.AddRange(
                        tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                            from x in _tier2Tags
                            select x.ToString(), attributeDictionary));

                    // The advanced tags are added after the main tier-two list as one named group,
                    // keyed by AdvancedBlock.
                    attributesViewModels.AddRange(
                        tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary,
                            new Dictionary<string, IList<string>>
                            {
                                { AdvancedBlock, (from x in _advancedTier2Tags select x.ToString()).ToList() }
                            }));

                    return attributesViewModels;
                });

            // Returns a single tier-two item, titled with the ModAcc short name and the
            // Measurement name from this namespace.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    StringsResources.ModAcc, Measurement.MeasurementName, measurementSettingsListCreator)
            };
        }
    }
}
