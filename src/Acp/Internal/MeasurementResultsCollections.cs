/*
 * Builds the read-only attribute tree for ACP results of a WCDMA signal as two repeated
 * collections, one for carriers and one for offsets. Each collection is driven by a count
 * attribute and an index enum attribute. The collection factory receives
 * CreateCarrierResultsInstance or CreateOffsetResultsInstance as a callback and calls it with an
 * instance index. That index is written into the selector dictionaries of the per-instance
 * attributes, so each instance addresses its own carrier or offset. Every attribute gets its own
 * MeasurementResultStateChecker built on the ACP measurement-enabled tag, and each call creates
 * fresh attribute objects with no state kept between calls.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// The tag string is computed once and shared by every state checker created here. Only the
        /// string is shared; each attribute still receives a new MeasurementResultStateChecker
        /// object.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();
        /// <summary>
        /// This folder name is public, unlike the carrier one. Here it is used only as a folder
        /// name, never as a selector key.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";
        /// <summary>
        /// Besides naming the folder, this value is the selector key for the carrier index in the
        /// first two carrier result attributes, so changing it also changes those selectors.
        /// </summary>
        private const string CarrierMeasurementFolder = "Carrier";

        /// <summary>
        /// Creates the list of results collections for ACP.
        /// </summary>
        /// <returns>List of results collections for ACP.</returns>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // Each collection pairs a read-only integer count attribute with a read-only index
            // enum attribute. The carrier count is given Range(1, int.MaxValue) and its index enum
            // lists only "0". The offset range starts at 0, so a zero offset count is accepted,
            // and its index enum lists "0" and "1". The integer passed just before the units
            // checker is 1 for carriers and 2 for offsets, matching the number of entries in each
            // index enum.
            List<IRepeatedAttributesCollection> resultsCollections = new();

            // Carrier Results
            resultsCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                        AttributeFactory.CreateIntegerCoercibleAttribute(
                            AttributeAccess.ReadOnly,
                            UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                            5242894,
                            new Dictionary<string, int>() { { "WCDMASignal", 0 } },
                            true,
                            true,
                            "Number of Carriers",
                            AttributeTag.ACP_Results_Carrier_NumberofCarriers.ToString(),
                            CarrierMeasurementFolder,
                            new MeasurementResultStateChecker(_measurementEnabledTag),
                            1,
                            new DefaultMetricUnitsChecker(Units.None),
                            new Range(1, int.MaxValue),
                            true),
                        AttributeFactory.CreateEnumAttribute(
                            AttributeAccess.ReadOnly,
                            UpdateBehavior.None,
                            0,
                            new Dictionary<string, int>() { { "WCDMASignal", 0 } },
                            false,
                            true,
                            "Carrier Index",
                            AttributeTag.ACP_Results_Carrier_CarrierIndex.ToString(),
                            CarrierMeasurementFolder,
                            new MeasurementResultStateChecker(_measurementEnabledTag),
                            new Dictionary<long, string>() { { 0, "0" } },
                            0,
                            true,
                            false),
                        CreateCarrierResultsInstance));

            // Offset Results
            resultsCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                        AttributeFactory.CreateIntegerCoercibleAttribute(
                            AttributeAccess.ReadOnly,
                            UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                            5246984,
                            new Dictionary<string, int>() { { "WCDMASignal", 0 } },
                            true,
                            true,
                            "Number of Offsets",
                            AttributeTag.ACP_Results_Offset_NumberofOffsets.ToString(),
                            OffsetMeasurementFolder,
                            new MeasurementResultStateChecker(_measurementEnabledTag),
                            2,
                            new DefaultMetricUnitsChecker(Units.None),
                            new Range(0, int.MaxValue),
                            true),
                        AttributeFactory.CreateEnumAttribute(
                            AttributeAccess.ReadOnly,
                            UpdateBehavior.None,
                            0,
                            new Dictionary<string, int>() { { "WCDMASignal", 0 } },
                            false,
                            true,
                            "Offset Index",
                            AttributeTag.ACP_Results__Offset_OffsetIndex.ToString(),
                            OffsetMeasurementFolder,
                            new MeasurementResultStateChecker(_measurementEnabledTag),
                            new Dictionary<long, string>() { { 0, "0" }, { 1, "1" } },
                            0,
                            true,
                            false),
                        CreateOffsetResultsInstance));

            // The returned sequence holds exactly two collections, carriers first and offsets
            // second, and new attribute objects are built on every call.
            return resultsCollections;
        }

        /// <summary>
        /// Creates an instance of Carrier Array.
        /// </summary>
        /// <param name="parent">The parent repeated attributes collection in which this instance will be added.</param>
        /// <param name="index">Index of the repeated attribute group instance.</param>
        /// <returns>Carrier results instance attribute group.</returns>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Only index is used; parent is never read. The method keeps this two-argument shape
            // because it is passed as the instance-creation callback in CreateResultsCollections.
            List<IDriverAttribute> attributes = CreateCarrierResults(index);
            // The list is created with capacity 0 and nothing is added, so a carrier instance has
            // only flat attributes and no nested repeated collections.
            List<IRepeatedAttributesCollection> collections = new(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Creates an instance of Offset Array.
        /// </summary>
        /// <param name="parent">The parent repeated attributes collection in which this instance will be added.</param>
        /// <param name="index">Index of the repeated attribute group instance.</param>
        /// <returns>Offset results instance attribute group.</returns>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // As with carriers, parent is ignored and only index reaches the selectors of the new
            // attributes.
            List<IDriverAttribute> attributes = CreateOffsetResults(index);
            // An offset instance has no nested repeated collections either, only the six flat
            // attributes.
            List<IRepeatedAttributesCollection> collections = new(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Builds four per-carrier result attributes for one carrier index: frequency offset,
        /// integration bandwidth, and absolute and relative power. The frequency-type values use
        /// Hertz with a FrequencyFormatter, and the power values use dBm or decibels with a
        /// LogUnitsFormatter. All four pass NaN in the argument just before the units checker.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(int index)
        {
            List<IDriverAttribute> results = new();

            // The first two attributes put the index under the key held by
            // CarrierMeasurementFolder, with only WCDMASignal beside it. For index 2 the selector
            // is {WCDMASignal:0, Carrier:2}.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5242895,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { CarrierMeasurementFolder, index } },
                        true,
                        true,
                        "Frequency Offset",
                        AttributeTag.Carrier_Results_FrequencyOffset.ToString(),
                        CarrierMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        double.NaN,
                        new DefaultMetricUnitsChecker(Units.Hertz),
                        new DefaultDoubleRangeChecker(),
                        new FrequencyFormatter(),
                        true));

            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5246981,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { CarrierMeasurementFolder, index } },
                        true,
                        true,
                        "Integration Bandwidth",
                        AttributeTag.ACP_Results_Carrier_IntegrationBandwidth.ToString(),
                        CarrierMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        double.NaN,
                        new DefaultMetricUnitsChecker(Units.Hertz),
                        new DefaultDoubleRangeChecker(),
                        new FrequencyFormatter(),
                        true));

            // The power attributes use a three-entry selector with a "CarrierResult" key instead
            // of the folder name. For index 2 it is {WCDMASignal:0, WCDMAResult:0,
            // CarrierResult:2}.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                    5247014,
                    new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "CarrierResult", index } },
                    true,
                    true,
                    "Absolute Power",
                    AttributeTag.ACP_Results_Carrier_AbsolutePower.ToString(),
                    CarrierMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(),
                    new LogUnitsFormatter(),
                    true));

            // Relative power is checked against Units.Decibels, unlike the dBm check on absolute
            // power above, while keeping the same selector and formatter type.
            results.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                    5247015,
                    new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "CarrierResult", index } },
                    true,
                    true,
                    "Relative Power",
                    AttributeTag.ACP_Results_Carrier_RelativePower.ToString(),
                    CarrierMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(),
                    new LogUnitsFormatter(),
                    true));

            // The list keeps the order in which attributes were added. A new dictionary is created
            // for each attribute, so no selector object is shared between attributes or between
            // instances.
            return results;
        }

        /// <summary>
        /// Builds six per-offset result attributes for one offset index: offset frequency and
        /// integration bandwidth, then absolute and relative power for the lower side and then the
        /// upper side. All six use the same selector layout; for example, index 1 gives
        /// {WCDMASignal:0, WCDMAResult:0, OffsetResult:1}.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(int index)
        {
            List<IDriverAttribute> results = new();

            // The two frequency attributes pass concrete numbers, 5E6 here and 3.84E6 next, in the
            // argument just before the units checker. The four power attributes pass NaN in that
            // position.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5246986,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "OffsetResult", index } },
                        true,
                        true,
                        "Offset Frequency",
                        AttributeTag.ACP_Results_Offset_Frequency.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        5E6,
                        new DefaultMetricUnitsChecker(Units.Hertz),
                        new DefaultDoubleRangeChecker(),
                        new FrequencyFormatter(),
                        true));

            results.Add(AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5246990,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "OffsetResult", index } },
                        true,
                        true,
                        "Offset Integration Bandwidth",
                        AttributeTag.ACP_Results_Offset_IntegrationBandwidth.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        3.84E6,
                        new DefaultMetricUnitsChecker(Units.Hertz),
                        new DefaultDoubleRangeChecker(),
                        new FrequencyFormatter(),
                        true));

            // Lower-side powers are checked as absolute in dBm and relative in decibels, both
            // formatted with LogUnitsFormatter.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5247020,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "OffsetResult", index } },
                        true,
                        true,
                        "Lower Offset Absolute Power",
                        AttributeTag.ACP_Results_LowerOffset_AbsolutePower.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        double.NaN,
                        new DefaultMetricUnitsChecker(Units.Dbm),
                        new DefaultDoubleRangeChecker(),
                        new LogUnitsFormatter(),
                        true));

            results.Add(AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5247021,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "OffsetResult", index } },
                        true,
                        true,
                        "Lower Offset Relative Power",
                        AttributeTag.ACP_Results_LowerOffset_RelativePower.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        double.NaN,
                        new DefaultMetricUnitsChecker(Units.Decibels),
                        new DefaultDoubleRangeChecker(),
                        new LogUnitsFormatter(),
                        true));

            // The upper side mirrors the lower side with the same units, formatters and selector.
            // Only the numeric identifier, description and tag differ.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5247026,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "OffsetResult", index } },
                        true,
                        true,
                        "Upper Offset Absolute Power",
                        AttributeTag.ACP_Results_UpperOffset_AbsolutePower.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        double.NaN,
                        new DefaultMetricUnitsChecker(Units.Dbm),
                        new DefaultDoubleRangeChecker(),
                        new LogUnitsFormatter(),
                        true));

            results.Add(AttributeFactory.CreateDoubleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        5247027,
                        new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "OffsetResult", index } },
                        true,
                        true,
                        "Upper Offset Relative Power",
                        AttributeTag.ACP_Results_UpperOffset_RelativePower.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        double.NaN,
                        new DefaultMetricUnitsChecker(Units.Decibels),
                        new DefaultDoubleRangeChecker(),
                        new LogUnitsFormatter(),
                        true));

            // The six attributes come back in the order they were added: frequency, bandwidth,
            // lower absolute, lower relative, upper absolute, upper relative.
            return results;
        }
    }
}
