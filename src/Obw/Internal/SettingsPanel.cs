/*
 * Lays out the Wcdma OBW settings in two tiers, using view-model builders supplied by the caller.
 * Tier one shows the sweep-time auto switch, followed by a row holding averaging enabled and
 * averaging count. Tier two returns one list item whose delegate, when invoked, builds the RBW,
 * Sweep Time, Averaging and Advanced groups in that order. Both methods share the static tag
 * tables, so the sweep-time pair and the averaging enabled and count tags appear in both tiers.
 */
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Obw.Internal
{
    sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        private const string RBWTier2GroupLabel = "RBW";
        private const string SweepTimeTier2GroupLabel = "Sweep Time";
        private const string AveragingTier2GroupLabel = "Averaging";
        private const string AdvancedTier2GroupLabel = "Advanced";

        /// <summary>
        /// Each inner array is one row. CreateTier1ViewModelAttributes converts the tags to strings
        /// with a nested Select, which keeps the row-by-column shape.
        /// </summary>
        private static readonly AttributeTag[][] _tier1Tags = new[]
        {
            //          Column0                                     Column1
            new[] { AttributeTag.OBW_Averaging_Enabled,     AttributeTag.OBW_Averaging_Count },
        };

        private static readonly AttributeTag[] _tier2AdvancedTags = new[]
        {
            AttributeTag.OBW_AmplitudeCorrectionType,
            AttributeTag.OBW_AllTracesEnabled,
        };

        // Defines a prioritized list of candidates for a 2-attribute auto-switch
        private static readonly List<(string autoBoolAttributeTag, string corrAttributeTag)> _tier2RBWTagsWithAutoSwitch =
            new List<(string, string)>
            {
                (AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(), AttributeTag.OBW_RBWFilter_Bandwidth.ToString()),
            };

        private static readonly List<(string autoAttributeTag, string corrAttributeTag)> _sweepTimeTagsWithAutoSwitch =
            new List<(string, string)>
            {
                (AttributeTag.OBW_SweepTime_Auto.ToString(), AttributeTag.OBW_SweepTime_Interval.ToString()),
            };

        private static readonly AttributeTag[] _tier2AveragingTags = new[]
        {
            AttributeTag.OBW_Averaging_Enabled,
            AttributeTag.OBW_Averaging_Count,
            AttributeTag.OBW_Averaging_Type
        };

        /// <summary>
        /// Static field initializers run in textual order, so this dictionary must stay below
        /// _tier2AveragingTags and _tier2AdvancedTags. Placed above them, it would call Select on
        /// null arrays during type initialization. Only Averaging and Advanced go through this
        /// table; RBW and Sweep Time need auto-switch composites and are built separately.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>
        {
            { AveragingTier2GroupLabel, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
            { AdvancedTier2GroupLabel, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes( ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
                                                                                Dictionary<string, IDriverAttribute> attributeDictionary,
                                                                                Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary )
        {
            var attributes = new List<IViewModelAttribute>();
            // The sweep-time auto composite is added before the averaging row, so it comes first
            // in the returned tier-one list.
            attributes.AddRange( tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes( attributeDictionary, _sweepTimeTagsWithAutoSwitch ) );
            attributes.AddRange( tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags( _tier1Tags.Select( row => row.Select( column => column.ToString() ) ), attributeDictionary ) );
            return attributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems( ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
                                                                                     Dictionary<string, IDriverAttribute> attributeDictionary,
                                                                                     Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary )
        {
            // The groups are built inside a delegate, so no tier-two view-model attributes exist
            // until it is invoked. Each invocation creates a new set from the captured builder and
            // attribute dictionary.
            ViewModelAttributeListCreatorDelegate attributeListCreator = () =>
            {
                var attributes = new List<IViewModelAttribute>();

                var rbwAttributes = new List<IViewModelAttribute>();
                rbwAttributes.AddRange( tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes( attributeDictionary, _tier2RBWTagsWithAutoSwitch ) );
                // RBW filter type is appended after the RBW auto composite, so both end up in the
                // same RBW group.
                rbwAttributes.AddRange( tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags( EnumerableHelper.ToEnumerable( AttributeTag.OBW_RBWFilter_Type.ToString() ), attributeDictionary ) );

                attributes.AddRange( tierTwoSettingsPanelBuilder.CreateGroupWithAttributes( RBWTier2GroupLabel, rbwAttributes ) );

                var sweepTimeAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes( attributeDictionary, _sweepTimeTagsWithAutoSwitch );
                attributes.AddRange( tierTwoSettingsPanelBuilder.CreateGroupWithAttributes( SweepTimeTier2GroupLabel, sweepTimeAttributes ) );

                // Averaging and Advanced are added last, after the RBW and Sweep Time groups.
                attributes.AddRange( tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes( attributeDictionary, _tier2TagsByGroup ) );

                return attributes;
            };

            // A single list item carries the delegate, labelled with the OBW resource string and
            // the measurement name.
            return new IInstrumentPanelsTierTwoListItem[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem( InstrumentFramework.RFSigAn.Resources.Strings.OBW,
                                                                                              Measurement.MeasurementName,
                                                                                              attributeListCreator )
            };
        }
    }
}
