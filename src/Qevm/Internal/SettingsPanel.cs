/*
 * Builds the WCDMA QEVM settings panel at two tiers from attribute tags. Tier one is a fixed grid
 * of tag rows that the builder turns directly into view-model attributes. Tier two is a single
 * list item whose attributes are grouped by heading and built by a delegate that runs later. Both
 * tiers read the tag definitions held in the static fields below.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Qevm.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        public SettingsPanel()
        {
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags, attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate captures the builder and attribute dictionary, so the group attributes
            // are produced only when the list item invokes it, and each invocation builds a fresh
            // list.
            ViewModelAttributeListCreatorDelegate creator = delegate
            {
                var list = new List<IViewModelAttribute>();
                list.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));
                return list;
            };

            return new[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Resources.Strings.QEVM, Measurement.MeasurementName, creator) };
        }

        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";
        /// <summary>
        /// Each inner array is one row of two slots. The first row pairs measurement length with an
        /// empty slot, and the second pairs averaging enabled with averaging count.
        /// </summary>
        private static readonly string[][] _tier1Tags = new[]
        {
            new[] { AttributeTag.QEVM_MeasurementLength.ToString(), string.Empty },
            new[] { AttributeTag.QEVM_Averaging_Enabled.ToString(), AttributeTag.QEVM_Averaging_Count.ToString() },
        };

        private static readonly AttributeTag[] _tier2TagsWithEmptyHeaders = new[] { AttributeTag.QEVM_MeasurementLength };

        private static readonly AttributeTag[] _tier2AveragingTags = new[] { AttributeTag.QEVM_Averaging_Enabled, AttributeTag.QEVM_Averaging_Count };

        private static readonly AttributeTag[] _tier2AdvancedTags = new[] { AttributeTag.QEVM_SpectrumInverted, AttributeTag.QEVM_IQOffsetRemovalEnabled, AttributeTag.QEVM_RRCFilterEnabled, AttributeTag.QEVM_AllTracesEnabled };

        /// <summary>
        /// Maps each tier-two group heading to its tag strings. Measurement length sits under the
        /// empty heading, averaging enabled and count under Averaging, and the spectrum-inversion,
        /// IQ offset removal, RRC filter and all-traces flags under Advanced.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>
        {
            {
                string.Empty,
                _tier2TagsWithEmptyHeaders.Select(x => x.ToString()).ToList()
            },
            {
                AveragingGroup,
                _tier2AveragingTags.Select(x => x.ToString()).ToList()
            },
            {
                AdvancedGroup,
                _tier2AdvancedTags.Select(x => x.ToString()).ToList()
            },
        };
    }
}
