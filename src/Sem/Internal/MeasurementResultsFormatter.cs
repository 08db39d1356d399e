/*
 * Supplies the layout of the SEM results table: one group, "Offset", split into "Lower" and
 * "Upper" subgroups. Each subgroup maps to an ordered list of result attribute tags paired with
 * column header labels. A caller asks GetSubgroups for a group's subgroups, then asks for each
 * subgroup's column pairs; both lookups read static dictionaries that are built once when the type
 * initializes. The Lower and Upper lists use the same headers in the same order and differ only in
 * their tags, so the two tables line up column by column.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    /// <summary>
    /// Overrides only the two lookups. The column pairs are resolved by the base class overload,
    /// which is handed the subgroup table defined below.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// The order here is the order GetSubgroups returns, so Lower comes before Upper.
        /// </summary>
        private static readonly string[] _offsetSubGroups = { "Lower", "Upper" };
        /// <summary>
        /// Only "Offset" has subgroups; any other group identifier falls through to the empty array
        /// in GetSubgroups.
        /// </summary>
        private static readonly Dictionary<string, string[]> _groupDictionary = new Dictionary<string, string[]>
        {
            {"Offset", _offsetSubGroups},
        };

        /// <summary>
        /// Twelve columns per offset. The tags are turned into strings once, at type
        /// initialization, and the order of the entries sets the column order.
        /// </summary>
        private static readonly List<(string AttributeIdentifier, string DisplayName)> _lowerOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.SEM_Results_LowerOffset_MeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_StartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_StopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_AbsoluteIntegratedPower.ToString(), Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_RelativeIntegratedPower.ToString(), Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_AbsolutePeakPower.ToString(), Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_RelativePeakPower.ToString(), Strings.OffsetRelativePeakPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_PeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_Margin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel),
        };

        /// <summary>
        /// Mirrors the lower list entry for entry, using the UpperOffset tags. A column added to
        /// one list needs the matching entry in the other for the two tables to stay aligned.
        /// </summary>
        private static readonly List<(string AttributeIdentifier, string DisplayName)> _upperOffsetAttributeList = new List<(string, string)>
        {
            (AttributeTag.SEM_Results_UpperOffset_MeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_StartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_StopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_AbsoluteIntegratedPower.ToString(), Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_RelativeIntegratedPower.ToString(), Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_AbsolutePeakPower.ToString(), Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_RelativePeakPower.ToString(), Strings.OffsetRelativePeakPowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_PeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_Margin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel),
        };

        /// <summary>
        /// The keys must match the strings in _offsetSubGroups exactly, because the identifiers
        /// returned by GetSubgroups are what callers pass back to look up columns here.
        /// </summary>
        private static readonly Dictionary<string, List<(string AttributeIdentifier, string DisplayName)>> _subGroupDictionary = new Dictionary<string, List<(string AttributeIdentifier, string DisplayName)>>
        {
            {"Lower", _lowerOffsetAttributeList},
            {"Upper", _upperOffsetAttributeList},
        };

        /// <inheritdoc/>
        public override IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            // An unknown group yields an empty sequence instead of an exception. For example,
            // "Offset" gives {"Lower", "Upper"} and "Foo" gives nothing.
            return _groupDictionary.GetValueOrDefault(groupIdentifier, Array.Empty<string>());
        }

        /// <inheritdoc/>
        public override IEnumerable<(string AttributeIdentifier, string DisplayName)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            // Passes this type's subgroup table to the base overload, which performs the actual
            // lookup by subgroup identifier.
            return GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subGroupIdentifier, _subGroupDictionary);
        }
    }
}
