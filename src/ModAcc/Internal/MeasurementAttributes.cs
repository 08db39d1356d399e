/*
 * Builds the list of configuration attributes for the WCDMA modulation accuracy measurement and
 * returns it to the caller. Each entry comes from one AttributeFactory call. Every call gets
 * read-write access, non-memoryless updates, a numeric identifier, a selector map with the single
 * key "WCDMASignal" at index 0, a display name, a tag string from AttributeTag, the shared folder
 * name and a state checker. Most entries use a new DefaultStateChecker. The two timing channel
 * entries instead share one checker that is built first and keyed to the LinkDirection attribute.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    /// <summary>
    /// Provides a static method to create all the Wcdma ModAcc measurement attributes.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Passed as the folder argument of every attribute below. MeasurementResults keeps its own
        /// copy of the same text, so renaming the folder means changing both.
        /// </summary>
        private const string MeasurementFolder = "Modulation Accuracy";
        /// <summary>
        /// The single LinkDirection value handed to the shared visibility checker, which ties the
        /// two timing channel attributes to LinkDirection being 0.
        /// </summary>
        private const int Downlink = 0;

        /// <summary>
        /// Creates all the Wcdma ModAcc measurement attributes.
        /// </summary>
        /// <returns>Measurement attributes.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // The checker names the LinkDirection attribute by its enum name as a string and
            // compares it against the one-element list { Downlink }. It is created once per call
            // and passed to both timing channel attributes. Every other attribute gets its own
            // DefaultStateChecker.
            var downlinkVisibilityStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.LinkDirection.ToString(), new long[] { Downlink });
            // Attributes are appended in the order written below, and callers receive them in that
            // order.
            var attributes = new List<IDriverAttribute>();

            // Unlike the others, the identifier here comes from
            // Measurement.MeasurementEnabledAttributeIdentifier and is passed in both identifier
            // positions. The display name is Measurement.MeasurementName rather than a literal.
            // The tag ModAcc_MeasurementEnabled is the one MeasurementResults uses for its result
            // checker.
            attributes.Add(
                AttributeFactory.CreateMeasurementEnabledAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    Measurement.MeasurementEnabledAttributeIdentifier,
                    Measurement.MeasurementEnabledAttributeIdentifier,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    Measurement.MeasurementName,
                    AttributeTag.ModAcc_MeasurementEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false));

            // Identifiers run consecutively from 5312513 here to 5312525 at the last attribute.
            // The next number, 5312526, is already taken by the result in MeasurementResults.
            attributes.Add(
                AttributeFactory.CreateBooleanAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312513,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "All Traces Enabled",
                    AttributeTag.ModAcc_AllTracesEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    true,
                    true));

            // The map turns stored values into labels: 0 shows as "Entire Carrier" and 1 as
            // "P-CPICH". The 0 that follows the map names the "Entire Carrier" entry.
            attributes.Add(
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312514,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Synchronization Mode",
                    AttributeTag.ModAcc_SynchronizationMode.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string>
                    {
                        { 0, "Entire Carrier" },
                        { 1, "P-CPICH" }
                    },
                    0,
                    true,
                    false));

            // Counted in chips, with a default of 0 and an accepted range of 0 to int.MaxValue, so
            // the lower bound excludes any negative offset.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312515,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Measurement Offset",
                    AttributeTag.ModAcc_MeasurementOffset.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    0L,
                    new DefaultMetricUnitsChecker(Units.Chips),
                    new DefaultIntegerRangeChecker(0L, int.MaxValue),
                    true));

            // Counted in chips, with a default of 2560 and a range of 128 to 5120. The upper bound
            // is twice the default, and the lower bound is one twentieth of it.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312516,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Measurement Length",
                    AttributeTag.ModAcc_MeasurementLength.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    2560L,
                    new DefaultMetricUnitsChecker(Units.Chips),
                    new DefaultIntegerRangeChecker(128L, 5120L),
                    true));

            // Shown according to the downlink checker. The default is 256, no unit is used, and
            // the range spans every int value from int.MinValue to int.MaxValue.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312517,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Timing Channel Spreading Factor",
                    AttributeTag.ModAcc_Downlink_TimingChannelSpreadingFactor.ToString(),
                    MeasurementFolder,
                    downlinkVisibilityStateChecker,
                    256L,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    true));

            // Also tied to the downlink checker. The range 0 to 255 holds 256 codes, which is the
            // count for the default spreading factor of 256 set above. The range is fixed here and
            // is not derived from that attribute.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312518,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Timing Channel Code",
                    AttributeTag.ModAcc_Downlink_TimingChannelCode.ToString(),
                    MeasurementFolder,
                    downlinkVisibilityStateChecker,
                    0L,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(0L, 255L),
                    true));

            // Unlike the other integer attributes, this one is built with
            // CreateIntegerCoercibleAttribute and a plain Range instead of a
            // DefaultIntegerRangeChecker. The lower bound of 1 excludes zero, and the default is
            // 10.
            attributes.Add(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312519,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Number of Detected Channels to Report",
                    AttributeTag.ModAcc_NumberOfDetectedChannelsToReport.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    10L,
                    new DefaultMetricUnitsChecker(Units.None),
                    new Range(1L, int.MaxValue),
                    true));

            // The boolean-enum attributes from here to the end each take a default followed by
            // true. This one defaults to false.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312520,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Spectrum Inverted",
                    AttributeTag.ModAcc_SpectrumInverted.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            // This attribute and the next two I/Q switches (gain imbalance and quadrature error)
            // all default to false.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312521,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "I/Q Offset Removal Enabled",
                    AttributeTag.ModAcc_IQOffsetRemovalEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312522,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "I/Q Gain Imbalance Removal Enabled",
                    AttributeTag.ModAcc_IQGainImbalanceRemovalEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312523,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "I/Q Quadrature Error Removal Enabled",
                    AttributeTag.ModAcc_IQQuadratureErrorRemovalEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            // Defaults to false, like the three I/Q switches before it.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312524,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Transient Removal Enabled",
                    AttributeTag.ModAcc_TransientRemovalEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            // The only boolean-enum switch in the list whose default is true.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5312525,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "RRC Filter Enabled",
                    AttributeTag.ModAcc_RRCFilterEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    true,
                    true));

            // A new list, with new checker objects, is built on every call, so callers never share
            // attribute instances between calls.
            return attributes;
        }
    }
}
