/*
 * Builds the settings panel content for the CHP measurement in two tiers. Tier one holds the sweep
 * time auto/value pair followed by averaging enabled and count. Tier two is built inside a
 * delegate and holds RBW, Sweep Time, Averaging and Advanced groups. The static tag tables below
 * drive both tiers, and the builders receive them as tag strings together with the attribute
 * dictionary supplied by the caller.
 */
using NationalInstruments.ApplicationFramework;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal
{
  internal sealed class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
  {
    #region Labels

    private const string RBWTier2GroupLabel = "RBW";

    private const string SweepTimeTier2GroupLabel = "Sweep Time";

    private const string AveragingTier2GroupLabel = "Averaging";
    private const string AdvancedTier2GroupLabel = "Advanced";

    #endregion

    #region Tag lists

    /// <summary>
    /// Each inner array is one row of tier one tags; here a single row pairs averaging enable with
    /// averaging count.
    /// </summary>
    private static readonly AttributeTag[][] _tier1Tags =
      {
        new[] {AttributeTag.CHP_Averaging_Enabled, AttributeTag.CHP_Averaging_Count},
      };

    private static readonly AttributeTag[] _tier2AdvancedTags =
      {
        AttributeTag.CHP_AmplitudeCorrectionType,
        AttributeTag.CHP_AllTracesEnabled
      };

    /// <summary>
    /// Pairs an auto switch tag with the value tag it governs, in the form
    /// CreateAutoCompositeViewModelAttributes takes.
    /// </summary>
    private static readonly List<(string AutoTag, string ValueTag)> _tier2RBWTagsWithAutoSwitch =
      new List<(string AutoTag, string ValueTag)>
      {
        (AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString(), AttributeTag.CHP_RBWFilter_Bandwidth.ToString()),
      };

    /// <summary>
    /// Shared by tier one and by the Sweep Time group in tier two, so both tiers are built from the
    /// same pair.
    /// </summary>
    private static readonly List<(string AutoTag, string ValueTag)> _sweepTimeTagsWithAutoSwitch =
      new List<(string AutoTag, string ValueTag)>
      {
        (AttributeTag.CHP_SweepTime_Auto.ToString(), AttributeTag.CHP_SweepTime_Interval.ToString()),
      };

    private static readonly AttributeTag[] _tier2AveragingTags =
      {
        AttributeTag.CHP_Averaging_Enabled,
        AttributeTag.CHP_Averaging_Count,
        AttributeTag.CHP_Averaging_Type
      };

    /// <summary>
    /// Groups built generically by CreateGroupViewModelAttributes and keyed by label; RBW and Sweep
    /// Time are left out because they are assembled by hand with auto switches. This field is
    /// declared after the arrays it reads because static initializers run in textual order, and an
    /// earlier position would see them as null.
    /// </summary>
    private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup =
      new Dictionary<string, IList<string>>
      {
        {
          AveragingTier2GroupLabel,
          _tier2AveragingTags.Select(x => x.ToString()).ToList()
        },
        {
          AdvancedTier2GroupLabel,
          _tier2AdvancedTags.Select(x => x.ToString()).ToList()
        },
      };

    #endregion

    #region IMeasurementSettingsPanel Members

    public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
    {
      // The auto composite sweep time attributes are added first, so they precede the averaging
      // row in the returned list.
      var tier1Attributes = new List<IViewModelAttribute>();
      tier1Attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
      // Converts each row of enum tags to strings while keeping the row structure.
      tier1Attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));
      return tier1Attributes;
    }

    public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
    {
      // Wrapping the work in a delegate means the tier two attributes are built only when the
      // delegate is invoked, not during this call.
      ViewModelAttributeListCreatorDelegate attributeCreatorDelegate = () =>
      {
        var tier2Attributes = new List<IViewModelAttribute>();
        var rBwAttributes = new List<IViewModelAttribute>();
        rBwAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch));
        // RBW filter type has no auto switch, so it is created from its plain tag and placed after
        // the bandwidth composite in the same group.
        rBwAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(AttributeTag.CHP_RBWFilter_Type.ToString().ToEnumerable(), attributeDictionary));
        tier2Attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWTier2GroupLabel, rBwAttributes));
        var sweepAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
        tier2Attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeTier2GroupLabel, sweepAttributes));
        // Adds the Averaging and Advanced groups from the dictionary after the two hand-built
        // groups.
        tier2Attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));
        return tier2Attributes;
      };

      // Returns one tier two item labelled with the CHP string and the measurement name; the
      // delegate captures the builder and attribute dictionary passed to this call.
      return
        new[]
        {
        InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.CHP, Measurement.MeasurementName, attributeCreatorDelegate)
        };
    }

    #endregion
  }
}
