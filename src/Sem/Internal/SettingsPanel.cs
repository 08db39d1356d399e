/*
 * Describes the SEM settings panel in two tiers. Tier one shows the sweep time auto/interval
 * composite followed by the averaging enabled and count controls. Tier two is one list item whose
 * controls a delegate builds on demand, in this order: Sweep Time, Averaging, Offset Settings
 * (drawn from the offset index collection), then Advanced. Static tag tables fix which attributes
 * appear in each group and in what order. The builders passed in turn those tags into view model
 * attributes.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal;
using NationalInstruments.InstrumentFramework.Plugin.SettingsPanel;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using AttributeTag = NationalInstruments.InstrumentFramework.RFmx.Wcdma.AttributeTag;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        // Every row represents a vertical set of controls, groups and leaves create a new row
        // Controls may be repeated but it is better to find a way to get rid of any visual artifacts
        private static readonly AttributeTag[][] _tier1Tags =
        {
            new[]
            {
                AttributeTag.SEM_Averaging_Enabled,
                AttributeTag.SEM_Averaging_Count,
            },
        };

        /// <summary>
        /// Shown after the offsets. It includes the all-traces-enabled switch, which also decides
        /// whether the SEM trace is available.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.SEM_AmplitudeCorrectionType,
            AttributeTag.SEM_AllTracesEnabled,
        };

        /// <summary>
        /// Each pair couples an auto switch with the value it controls, here sweep time auto with
        /// the sweep interval. Both tiers use this table, so they show the same composite.
        /// </summary>
        private static readonly List<(string Tag, string Selector)> _sweepTimeTagsWithAutoSwitch = new List<(string Tag, string Selector)>(new (string Tag, string Selector)[]
            {
                (AttributeTag.SEM_SweepTime_Auto.ToString(), AttributeTag.SEM_SweepTime_Interval.ToString()),
            });

        /// <summary>
        /// Tier two repeats the two tier-one averaging controls and adds the averaging type.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags =
        {
            AttributeTag.SEM_Averaging_Enabled,
            AttributeTag.SEM_Averaging_Count,
            AttributeTag.SEM_Averaging_Type,
        };

        /// <summary>
        /// These are already strings, unlike the other tables, because they go straight to
        /// CreateViewModelAttributesFromCollection. The offset index tag appears here as well as
        /// being passed as the collection key.
        /// </summary>
        private static readonly string[] _tier2OffsetTags =
        {
              AttributeTag.SEM_Offset_NumberofOffsets.ToString(),
              AttributeTag.SEM_Offset_OffsetIndex.ToString(),
              AttributeTag.SEM_Offset_StartFrequency.ToString(),
              AttributeTag.SEM_Offset_StopFrequency.ToString(),
              AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString(),
              AttributeTag.SEM_Offset_RBWFilter_Type.ToString(),
              AttributeTag.SEM_Offset_BandwidthIntegral.ToString(),
        };

        /// <summary>
        /// The group labels are literal strings, while the list item title comes from Strings.SEM.
        /// </summary>
        private const string OffsetBlock = "Offset Settings";
        private const string SweepTimeTier2GroupLabel = "Sweep Time";
        private const string AveragingTier2GroupLabel = "Averaging";
        private const string AdvancedTier2GroupLabel = "Advanced";
        /// <summary>
        /// Groups are split into before and after dictionaries so the offset block can sit between
        /// Averaging and Advanced.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeOffset = new Dictionary<string, IList<string>>
        {
            { AveragingTier2GroupLabel, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
        };

        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterOffset = new Dictionary<string, IList<string>>
        {
            { AdvancedTier2GroupLabel, _tier2AdvancedTags.Select(x => x.ToString()).ToList() },
        };

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Auto Composites first because they do sub controls
            var viewModel = new List<IViewModelAttribute>();

            viewModel.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                attributeDictionary,
                _sweepTimeTagsWithAutoSwitch));
            // Each inner array becomes a sequence of tag strings, which keeps the row and column
            // shape of _tier1Tags for the builder.
            viewModel.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1Tags.Select(row => row.Select(column => column.ToString())),
                attributeDictionary));

            return viewModel;
        }

        /// <inheritdoc/>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The lambda captures the builder and both dictionaries. Its body runs only when the
            // delegate is invoked, not during CreateTierTwoListItems, so the controls reflect the
            // dictionaries' contents at that moment.
            ViewModelAttributeListCreatorDelegate GenerateAttributeList = () =>
            {
                var tabAttributeControls = new List<IViewModelAttribute>();

                // Built ungrouped first, then wrapped under the Sweep Time label on the next line.
                var sweepTimeAttributeControls = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                    attributeDictionary,
                    _sweepTimeTagsWithAutoSwitch);

                tabAttributeControls.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeTier2GroupLabel, sweepTimeAttributeControls));
                tabAttributeControls.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeOffset));

                // Offset controls come from the repeated-attributes collection keyed by the offset
                // index tag, limited to the tags in _tier2OffsetTags, and are wrapped in the
                // Offset Settings group.
                var offsetAttributeControls = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetBlock, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SEM_Offset_OffsetIndex.ToString(), attributeCollectionDictionary, _tier2OffsetTags));
                tabAttributeControls.AddRange(offsetAttributeControls);

                // Added last so that Advanced follows the offsets.
                tabAttributeControls.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterOffset));

                return tabAttributeControls;
            };

            // A single list item titled Strings.SEM and tied to Measurement.MeasurementName. It
            // carries the delegate rather than prebuilt controls.
            return new[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.SEM, Measurement.MeasurementName, GenerateAttributeList) };
        }
    } // SettingsPanel
}
