/*
 * Builds the QEVM measurement's nine settings attributes as a fresh list on each call.
 * Measurement.CreateAttributes calls this and then finds the enabled attribute by its tag. Every
 * attribute is read-write and NonMemoryless, carries the same single-entry "WCDMASignal" to 0 map
 * and the same two flags (true, false), uses a new DefaultStateChecker, and is filed under the
 * QEVM folder. The integer settings add a unit checker and an inclusive range checker, while the
 * boolean settings take two trailing flags.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Qevm.Internal
{
    using System.Collections.Generic;
    using RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    internal static class MeasurementAttributes
    {
        /// <summary>
        /// The folder name shared by all nine attributes created below.
        /// </summary>
        private const string MeasurementFolder = "QEVM";

        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Items are added in order, so the returned list follows the same order.
            var attributes = new List<IDriverAttribute>();

            // The identifier is passed twice, and the tag string here is the key that Measurement
            // looks up. If either side changes its tag, MeasurementEnabledAttribute stays null.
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
                    AttributeTag.QEVM_MeasurementEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false));

            // Length is measured in chips and checked against 128 to 5120. The value 2560 sits
            // inside that range.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316611,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Measurement Length",
                    AttributeTag.QEVM_MeasurementLength.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    2560L,
                    new DefaultMetricUnitsChecker(Units.Chips),
                    new DefaultIntegerRangeChecker(128L, 5120L),
                    true));

            // A boolean shown as an enumeration, with false and true as its trailing arguments.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316613,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Averaging Enabled",
                    AttributeTag.QEVM_Averaging_Enabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            // The range check allows 1 up to int.MaxValue, so zero and negative counts fail it.
            // The value 10 lies inside that range.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316614,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Averaging Count",
                    AttributeTag.QEVM_Averaging_Count.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    10L,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(1L, int.MaxValue),
                    true));

            // Built the same way as Averaging Enabled, with false and true as the trailing
            // arguments.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316615,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Spectrum Inverted",
                    AttributeTag.QEVM_SpectrumInverted.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            // Built the same way as Spectrum Inverted, with false and true as the trailing
            // arguments.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316616,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "I/Q Offset Removal Enabled",
                    AttributeTag.QEVM_IQOffsetRemovalEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));

            // Unlike the other boolean enumerations, it passes true as its first trailing argument
            // instead of false.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316619,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "RRC Filter Enabled",
                    AttributeTag.QEVM_RRCFilterEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    true,
                    true));

            // Made with CreateBooleanAttribute rather than the enumeration variant used for the
            // other boolean settings.
            attributes.Add(
                AttributeFactory.CreateBooleanAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316620,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "All Traces Enabled",
                    AttributeTag.QEVM_AllTracesEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    true,
                    true));

            // The thread count is checked against 1 to 10 inclusive, and unitless 1 lies at the
            // bottom of that range.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.NonMemoryless,
                    5316621,
                    new Dictionary<string, int>
                    {
                        { "WCDMASignal", 0 },
                    },
                    true,
                    false,
                    "Number of Analysis Threads",
                    AttributeTag.QEVM_NumberofAnalysisThreads.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    1L,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(1L, 10L),
                    true));

            // No caching is done, so each call gives attribute objects that are separate from any
            // earlier call's.
            return attributes;
        }
    }
}
