/*
 * Builds the WCDMA ACP settings panel: a tier-one set of quick controls and a single tier-two list
 * item whose controls are grouped under labels. Static tag tables list the driver attributes for
 * each group, and the enum tags are turned into strings before they reach the builders. Tier two
 * adds the Offset group first, then the RBW and Sweep Time groups made from auto/value composite
 * controls, then the Averaging, FFT and Advanced groups. The tier-two controls come from a
 * delegate handed to the list-item factory rather than being built inside CreateTierTwoListItems.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    internal sealed class SettingsPanel: IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Group headings shown in tier two; they are also used as dictionary keys below, so each
        /// label must stay unique.
        /// </summary>
        private const string OffsetTier2GroupLabel = "Offset Settings";
        private const string RBWTier2GroupLabel = "RBW";
        private const string SweepTimeTier2GroupLabel = "Sweep Time";
        private const string AveragingTier2GroupLabel = "Averaging";
        private const string FFTTier2GroupLabel = "FFT";
        private const string AdvancedTier2GroupLabel = "Advanced";

        /// <summary>
        /// Jagged table that the tier-one method walks as rows of column tags; it holds one row
        /// with the averaging enable and count.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new[]
        {
            new[]
            {
                AttributeTag.ACP_Averaging_Enabled,
                AttributeTag.ACP_Averaging_Count,
            },
        };

        private static readonly AttributeTag[] _tier2OffsetTags = new[]
        {
            AttributeTag.ACP_Offset_NumberofOffsets,
            AttributeTag.ACP_Offset_PowerReference_Carrier,
            AttributeTag.ACP_Offset_PowerReference_Specific,
        };

        /// <summary>
        /// Each pair joins an auto-mode attribute with the value attribute it switches, so the
        /// builder can make one composite control per pair.
        /// </summary>
        private static readonly List<(string auto, string toggle)> _tier2RBWTagsWithAutoSwitch = new List<(string auto, string toggle)>
        {
                (AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(), AttributeTag.ACP_RBWFilter_Bandwidth.ToString()),
        };

        /// <summary>
        /// Shared by both tiers, so sweep time shows in tier one and also as its own tier-two
        /// group.
        /// </summary>
        private static readonly List<(string auto, string toggle)> _sweepTimeTagsWithAutoSwitch = new List<(string auto, string toggle)>
        {
                (AttributeTag.ACP_SweepTime_Auto.ToString(), AttributeTag.ACP_SweepTime_Interval.ToString()),
        };
        
        /// <summary>
        /// Enabled and Count also appear in the tier-one table, so the same attributes are editable
        /// from both tiers.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags = new[]
        {
            AttributeTag.ACP_Averaging_Enabled,
            AttributeTag.ACP_Averaging_Count,
            AttributeTag.ACP_Averaging_Type
        };

        private static readonly AttributeTag[] _tier2FFTAttributeTags = new[]
        {
            AttributeTag.ACP_FFT_OverlapMode,
            AttributeTag.ACP_FFT_Overlap,
        };
     
        private static readonly AttributeTag[] _tier2AdvancedTags = new[]
        {
            AttributeTag.ACP_NoiseCompensationEnabled,
            AttributeTag.ACP_MeasurementMethod,
            AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto,
            AttributeTag.ACP_Advanced_NearIFOutputPowerOffset,
            AttributeTag.ACP_Advanced_FarIFOutputPowerOffset,
            AttributeTag.ACP_Advanced_SequentialFFTSize,
            AttributeTag.ACP_AmplitudeCorrectionType,
            AttributeTag.ACP_AllTracesEnabled,
        };

        /// <summary>
        /// Groups are split into two dictionaries so that the plain groups can be placed before and
        /// after the composite RBW and Sweep Time groups.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeAutoCompositeControls = new Dictionary<string, IList<string>>
        {
            [OffsetTier2GroupLabel] = _tier2OffsetTags.Select(x => x.ToString()).ToList(),
        };

        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterAutoCompositeControls = new Dictionary<string, IList<string>>
        {
            [AveragingTier2GroupLabel] = _tier2AveragingTags.Select(x => x.ToString()).ToList(),
            [FFTTier2GroupLabel] = _tier2FFTAttributeTags.Select(x => x.ToString()).ToList(),
            [AdvancedTier2GroupLabel] = _tier2AdvancedTags.Select(x => x.ToString()).ToList(),
        };

        /// <summary>
        /// Constructs a new instance of the <see cref="SettingsPanel"/> class.
        /// </summary>
        public SettingsPanel()
        {
        }

        /// <summary>
        /// Puts the sweep-time composite control ahead of the averaging row from the tier-one
        /// table.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));
            return viewModelAttributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Defines the work but doesn't run it; the factory below keeps the delegate and calls
            // it to get the tier-two controls.
            ViewModelAttributeListCreatorDelegate viewModelListCreator = () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeAutoCompositeControls));                

                // The RBW group mixes a composite auto-bandwidth control with a plain control for
                // the filter type, so its list is filled by hand and then wrapped with
                // CreateGroupWithAttributes.
                var rbwViewModelAttributes = new List<IViewModelAttribute>();
                rbwViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));
                // ToEnumerable turns the single filter-type tag into a sequence, because
                // CreateViewModelAttributesFromTags takes a sequence of tags.
                rbwViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(AttributeTag.ACP_RBWFilter_Type.ToString().ToEnumerable(), attributeDictionary));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWTier2GroupLabel, rbwViewModelAttributes));

                var sweepTimeViewModelAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeTier2GroupLabel, sweepTimeViewModelAttributes));

                // Appends the remaining tag groups after the composite groups, which keeps them at
                // the end of the panel.
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterAutoCompositeControls));

                return viewModelAttributes;
            };

            // Returns exactly one tier-two item, named with the ACP resource string and the
            // measurement name.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.ACP, Measurement.MeasurementName, viewModelListCreator),
            };
        }
    }
}
