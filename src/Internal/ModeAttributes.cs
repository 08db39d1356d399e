/*
 * Defines the WCDMA mode's driver attributes and the tag lists that other code uses to pick
 * subsets of them. CreateModeAttributes builds a fresh list on each call, creating every attribute
 * through AttributeFactory with its folder, default, units, range and formatter. Trigger-specific
 * attributes get visibility checkers keyed on the Trigger_Type and minimum quiet time mode tags,
 * so which of them apply depends on those two values. The three lookup methods read static tag
 * arrays and either resolve them to attributes through a caller-supplied tag dictionary or return
 * them as plain strings.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal
{
    internal static class ModeAttributes
    {
        /// <summary>
        /// Folder names passed to AttributeFactory with each attribute; ModeFolder holds the
        /// top-level signal settings and the others hold carrier, advanced, auto level and trigger
        /// settings.
        /// </summary>
        private const string ModeFolder = "WCDMA";
        private const string CarrierModeFolder = "Carrier";
        private const string AdvancedModeFolder = "Advanced";
        private const string AutoLevelModeFolder = "Auto Level";
        private const string TriggerModeFolder = "Trigger";
        /// <summary>
        /// Integer codes stored as enum attribute values and shown with the labels given at
        /// creation. The trigger and quiet-time codes are also the values the visibility checkers
        /// compare against, so changing one changes both the stored value and which attributes the
        /// checkers match.
        /// </summary>
        private const int Downlink = 0;
        private const int Uplink = 1;
        private const int LOPerCarrier = 0;
        private const int LOPerBand = 1;
        private const int NoTrigger = 0;
        private const int DigitalEdgeTrigger = 1;
        private const int IQPowerEdgeTrigger = 2;
        private const int SoftwareTrigger = 3;
        private const int ManualMinimumQuietTimeMode = 0;
        private const int AutoMinimumQuietTimeMode = 1;

        /// <summary>
        /// Center frequency, reference level, attenuation and every trigger tag, returned as
        /// strings by GetDataCaptureConfigurationAttributesTag; reference level headroom, link
        /// direction, band, carrier and auto level tags are left out.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.ReferenceLevel,
            AttributeTag.ExternalAttenuation,
            AttributeTag.Trigger_Type,
            AttributeTag.Trigger_IQPowerEdge_Source,
            AttributeTag.Trigger_IQPowerEdge_LevelType,
            AttributeTag.Trigger_IQPowerEdge_Level,
            AttributeTag.Trigger_IQPowerEdge_Slope,
            AttributeTag.Trigger_DigitalEdge_Source,
            AttributeTag.Trigger_DigitalEdge_Edge,
            AttributeTag.Trigger_Delay,
            AttributeTag.Trigger_MinimumQuietTime_Mode,
            AttributeTag.Trigger_MinimumQuietTime_Duration
        };

        /// <summary>
        /// Resolved by GetAttributesThatNeedToBeQueriedInErroredState; the array order sets the
        /// order of its result, with reference level first.
        /// </summary>
        private static readonly AttributeTag[] _attributesThatNeedToBeQueriedInErroredState =
        {
            AttributeTag.ReferenceLevel,
            AttributeTag.Trigger_MinimumQuietTime_Duration
        };

        /// <summary>
        /// Single tag resolved by GetAttributesThatOverrideDriverDefault; its attribute is created
        /// below with Test Model as its default.
        /// </summary>
        private static readonly AttributeTag[] _attributesThatOverrideDriverDefault =
        {
            AttributeTag.Carrier_Channel_ConfigurationMode
        };

        /// <summary>
        /// Returns a new list with new attribute instances on each call, in the order of the Add
        /// calls below. attributeCreationInfo is not read.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo)
        {
            // Each checker is built from a tag string and a set of codes and is reused by several
            // attributes below: digital edge only, IQ power edge only, and any Trigger_Type other
            // than NoTrigger; the fourth reads the quiet-time mode tag and matches only Manual.
            EnumValueBasedVisibilityStateChecker<long> digitalEdgeTriggerStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.Trigger_Type.ToString(), new long[] { DigitalEdgeTrigger });
            EnumValueBasedVisibilityStateChecker<long> iqPowerEdgeTriggerStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.Trigger_Type.ToString(), new long[] { IQPowerEdgeTrigger });
            EnumValueBasedVisibilityStateChecker<long> triggerEnabledStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.Trigger_Type.ToString(), new long[] { DigitalEdgeTrigger, IQPowerEdgeTrigger, SoftwareTrigger });
            EnumValueBasedVisibilityStateChecker<long> manualMinimumQuietTimeStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(), new long[] { ManualMinimumQuietTimeMode });

            List<IDriverAttribute> modeAttributes = new List<IDriverAttribute>();

            // Defaults to 1e9 Hz with an unbounded range. The same argument pattern repeats below
            // with per-attribute id, label, tag, folder, state checker, default, units, range and
            // formatter.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242880, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Center Frequency", AttributeTag.CenterFrequency.ToString(), ModeFolder, new DefaultStateChecker(), 1e9, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Defaults to 0 dBm; this attribute is in both the data-capture list and the
            // errored-state query list.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242881, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Reference Level", AttributeTag.ReferenceLevel.ToString(), ModeFolder, new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242882, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "External Attenuation", AttributeTag.ExternalAttenuation.ToString(), ModeFolder, new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Created with the other mode attributes but absent from the data-capture tag list.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242883, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Reference Level Headroom", AttributeTag.ReferenceLevelHeadroom.ToString(), ModeFolder, new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Enum over the Downlink and Uplink codes, defaulting to Downlink (0).
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242884, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Link Direction", AttributeTag.LinkDirection.ToString(), ModeFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { Downlink, "Downlink" }, { Uplink, "Uplink" } }, Downlink, true, false));
            // Defaults to 1 and accepts the whole int range, so its range checker rejects no int
            // value.
            modeAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242885, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Band", AttributeTag.Band.ToString(), ModeFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));
            // Uses the generic overload with enum members cast to long, so stored values follow
            // ChannelConfigurationModeEnum. This is the attribute
            // GetAttributesThatOverrideDriverDefault returns.
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242886, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Channel Configuration Mode", AttributeTag.Carrier_Channel_ConfigurationMode.ToString(), CarrierModeFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { (long)ChannelConfigurationModeEnum.AutoDetect, "Auto Detect" }, { (long)ChannelConfigurationModeEnum.UserDefined, "User Defined" }, { (long)ChannelConfigurationModeEnum.TestModel, "Test Model" } }, (long)ChannelConfigurationModeEnum.TestModel, true, false));
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242887, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Transmitter Architecture", AttributeTag.Advanced_TransmitterArchitecture.ToString(), AdvancedModeFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { LOPerCarrier, "LO per Carrier" }, { LOPerBand, "LO per Band" } }, LOPerCarrier, true, false));
            // The only attribute with UpdateBehavior.Immediate; it defaults to false, and
            // ModeSettingsPanel places it in the same tier one row as the reference level.
            modeAttributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Immediate, 0, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Auto Level", AttributeTag.AutoLevel_ActionButton.ToString(), AutoLevelModeFolder, new DefaultStateChecker(), false, true));
            // Defaults to 0.01 s; the range checker starts at 0, so negative intervals fall
            // outside it.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 0, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Measurement Interval", AttributeTag.AutoLevel_Measurement_Interval.ToString(), AutoLevelModeFolder, new DefaultStateChecker(), 0.01, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));
            // Defaults to 30 dBm and sits in the Advanced folder, though ModeSettingsPanel lists
            // it with the auto level tags.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242890, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Initial Reference Level", AttributeTag.Advanced_AutoLevelInitialReferenceLevel.ToString(), AdvancedModeFolder, new DefaultStateChecker(), 30, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));

            // Uses the default checker and defaults to None; its value is what the three
            // Trigger_Type checkers compare against.
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242891, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Trigger Type", AttributeTag.Trigger_Type.ToString(), TriggerModeFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { NoTrigger, "None" }, { DigitalEdgeTrigger, "Digital Edge" }, { IQPowerEdgeTrigger, "IQ Power Edge" }, { SoftwareTrigger, "Software" } }, NoTrigger, true, false));
            // Uses the IQ power edge checker and lists a single code.
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242892, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "IQ Power Edge Source", AttributeTag.Trigger_IQPowerEdge_Source.ToString(), TriggerModeFolder, iqPowerEdgeTriggerStateChecker, new Dictionary<long, string>() { { 0, "0" } }, 0, true, false));
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242893, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "IQ Power Edge Level Type", AttributeTag.Trigger_IQPowerEdge_LevelType.ToString(), TriggerModeFolder, iqPowerEdgeTriggerStateChecker, new Dictionary<long, string>() { { 0, "Relative" }, { 1, "Absolute" } }, 0, true, false));
            // Defaults to -20 dB with no range limit; like the source, level type and slope, it
            // uses the IQ power edge checker.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242896, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "IQ Power Edge Level", AttributeTag.Trigger_IQPowerEdge_Level.ToString(), TriggerModeFolder, iqPowerEdgeTriggerStateChecker, -20, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242897, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "IQ Power Edge Slope", AttributeTag.Trigger_IQPowerEdge_Slope.ToString(), TriggerModeFolder, iqPowerEdgeTriggerStateChecker, new Dictionary<long, string>() { { 0, "Rising Slope" }, { 1, "Falling Slope" } }, 0, true, false));
            // Maps codes 0 to 10 to the listed terminal names, defaulting to code 0; it and the
            // edge attribute use the digital edge checker.
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242898, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Digital Edge Source", AttributeTag.Trigger_DigitalEdge_Source.ToString(), TriggerModeFolder, digitalEdgeTriggerStateChecker, new Dictionary<long, string>() { { 0, "PFI0" }, { 1, "PFI1" }, { 2, "PXI_Trig0" }, { 3, "PXI_Trig1" }, { 4, "PXI_Trig2" }, { 5, "PXI_Trig3" }, { 6, "PXI_Trig4" }, { 7, "PXI_Trig5" }, { 8, "PXI_Trig6" }, { 9, "PXI_Trig7" }, { 10, "PXI_STAR" } }, 0, true, false));
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242899, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Digital Edge", AttributeTag.Trigger_DigitalEdge_Edge.ToString(), TriggerModeFolder, digitalEdgeTriggerStateChecker, new Dictionary<long, string>() { { 0, "Rising Edge" }, { 1, "Falling Edge" } }, 0, true, false));
            // Uses the checker that matches every trigger type except None; for example, a
            // Trigger_Type of 3 (Software) matches and 0 does not.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242912, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Trigger Delay", AttributeTag.Trigger_Delay.ToString(), TriggerModeFolder, triggerEnabledStateChecker, 0, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            // Tied to the IQ power edge checker rather than the general trigger one, and defaults
            // to Auto.
            modeAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242913, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Minimum Quiet Time Mode", AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(), TriggerModeFolder, iqPowerEdgeTriggerStateChecker, new Dictionary<long, string>() { { ManualMinimumQuietTimeMode, "Manual" }, { AutoMinimumQuietTimeMode, "Auto" } }, AutoMinimumQuietTimeMode, true, false));
            // Wraps both the IQ power edge and manual-mode checkers in one VisibilityStateChecker.
            // With Trigger_Type 2 and mode 0 (Manual), both match; with the default Auto mode, the
            // manual checker does not. The range starts at 0.
            modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242914, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Minimum Quiet Time", AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(), TriggerModeFolder, new VisibilityStateChecker(new List<IStateChecker>() { iqPowerEdgeTriggerStateChecker, manualMinimumQuietTimeStateChecker }), 0, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));

            return modeAttributes;
        }

        /// <summary>
        /// Looks up each override tag by its string in modeAttributesByTag and copies the results
        /// into a list; a missing tag makes the indexer throw KeyNotFoundException instead of being
        /// skipped.
        /// </summary>
        public static IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag)
        {
            return _attributesThatOverrideDriverDefault.Select(x => modeAttributesByTag[x.ToString()]).ToList();
        }

        public static IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
        {
            // Resolves every errored-state tag through the dictionary first, so a missing tag
            // throws even if it would have been filtered out. It then keeps only the attributes
            // that attributes contains; if that holds only the minimum quiet time attribute, the
            // result has that one element.
            return _attributesThatNeedToBeQueriedInErroredState.Select(x => modeAttributesByTag[x.ToString()]).Where(x => attributes.Contains(x)).ToList();
        }

        public static IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Returns a deferred Select over the static array without ToList, so each enumeration
            // converts the tags again; the thirteen strings come back in array order.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }
    }
}
