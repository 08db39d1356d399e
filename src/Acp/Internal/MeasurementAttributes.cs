/*
 * Builds the configuration attribute descriptors for the WCDMA Adjacent Channel Power measurement
 * and returns them as one list. Each descriptor comes from an AttributeFactory call and gets the
 * same update flags, the same dependency on the signal name at index 0, the repeated flag and the
 * same folder. Some state checkers receive another attribute's tag string, which links them to it:
 * RBW to Auto RBW, Sweep Time to Auto Sweep Time, and the IF offset and sequential FFT entries to
 * Measurement Method. Each call builds fresh descriptors and checker instances, so no state is
 * shared between calls.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    /// <summary>
    /// Stateless holder whose one method is the only source of the ACP configuration descriptors;
    /// it keeps no data besides the folder constant.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every descriptor below is filed under this folder. MeasurementResults repeats the same
        /// literal instead of using this constant, so renaming the folder means editing both places
        /// to keep the two strings equal.
        /// </summary>
        private const string MeasurementFolder = "Adjacent Channel Power";

        /// <summary>
        /// Adds 23 descriptors one after another to a new list and returns that list, so callers
        /// see them in this order. Nothing is cached, and repeated calls give distinct objects.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> measurementAttributes = new List<IDriverAttribute>();
            // The enable switch for the measurement.
            // Measurement.MeasurementEnabledAttributeIdentifier fills both leading identifier
            // parameters, and the display name comes from Measurement.MeasurementName rather than
            // a literal. Its tag is what MeasurementResults passes to the result's state checker.
            measurementAttributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.ReadWrite,
                 UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                 Measurement.MeasurementEnabledAttributeIdentifier,
                 Measurement.MeasurementEnabledAttributeIdentifier,
                 new Dictionary<string, int>()
                 {
                     { SignalConfiguration.SignalName, 0 }
                 },
                 isRepeated: true,
                 isSemiHidden: false,
                 displayName: Measurement.MeasurementName,
                 attributeTag: AttributeTag.ACP_MeasurementEnabled.ToString(),
                 folder: MeasurementFolder,
                 stateChecker: new DefaultStateChecker(),
                 supportsExpert: true));

            // Chooses which carrier is the power reference, storing each
            // AcpPowerReferenceCarrierType value as a long keyed to its display text, with
            // Composite as the default. It uses AcpNumberOfOffsetsBasedVisibilityStateChecker
            // instead of the default checker, the same checker as Power Reference Specific below.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5246988,
                attributeDependencies: new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Power Reference Carrier",
                attributeTag: AttributeTag.ACP_Offset_PowerReference_Carrier.ToString(),
                folder: MeasurementFolder,
                stateChecker: new AcpNumberOfOffsetsBasedVisibilityStateChecker(),
                values: new Dictionary<long, string>()
                {
                    { (long)AcpPowerReferenceCarrierType.Closest, "Closest" },
                    { (long)AcpPowerReferenceCarrierType.Highest, "Highest" },
                    { (long)AcpPowerReferenceCarrierType.Composite, "Composite" },
                    { (long)AcpPowerReferenceCarrierType.Specific, "Specific" },
                },
                defaultValue: (long)AcpPowerReferenceCarrierType.Composite,
                supportsExpert: true));

            // An integer with no effective range limit, because the checker spans int.MinValue to
            // int.MaxValue, so any Int32 value passes range checking. The default is 0 and it has
            // no units. It shares its state checker type with Power Reference Carrier.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5246989,
                attributeDependencies: new Dictionary<string, int>()
                {
                        { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Power Reference Specific",
                attributeTag: AttributeTag.ACP_Offset_PowerReference_Specific.ToString(),
                folder: MeasurementFolder,
                stateChecker: new AcpNumberOfOffsetsBasedVisibilityStateChecker(),
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(min: int.MinValue, max: int.MaxValue),
                supportsExpert: true));

            // Defaults to true. The RBW entry's checker is given this entry's tag string, so
            // changing the tag here without changing it there would break the link. Both currently
            // use the same AttributeTag member's ToString, so they match.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247003,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Auto RBW",
                attributeTag: AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                supportsExpert: true
            ));

            // The default of 38.4e3 is 38.4 kHz, shown through FrequencyFormatter. The range
            // checker's lower bound is 1.0 Hz with no upper limit. RBWStateChecker gets the Auto
            // RBW tag, which ties this value's state to that flag.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247004,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "RBW",
                attributeTag: AttributeTag.ACP_RBWFilter_Bandwidth.ToString(),
                folder: MeasurementFolder,
                stateChecker: new RBWStateChecker(AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString()),
                defaultValue: 38.4e3,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(min: 1.0, max: double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                supportsExpert: true));

            // Offers three filter shapes stored as longs, with FFT Based as the default.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247005,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "RBW Filter Type",
                attributeTag: AttributeTag.ACP_RBWFilter_Type.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                values: new Dictionary<long, string>()
                {
                    { (long)RBWFilterType.FFTBased, "FFT Based" },
                    { (long)RBWFilterType.Gaussian, "Gaussian" },
                    { (long)RBWFilterType.Flat, "Flat" }
                },
                defaultValue: (long)RBWFilterType.FFTBased,
                supportsExpert: true));

            // Defaults to true. Its tag is passed to the Sweep Time checker below, so the two must
            // keep the same AttributeTag member.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247006,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Auto Sweep Time",
                attributeTag: AttributeTag.ACP_SweepTime_Auto.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                supportsExpert: true
            ));

            // The default of 666.666666667e-6 seconds is about 666.67 µs (2/3000 s), shown through
            // SecondsFormatter. The range starts at 0.0 with no upper limit. SweepTimeStateChecker
            // gets the Auto Sweep Time tag.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
               5247007,
               new Dictionary<string, int>()
               {
                    { SignalConfiguration.SignalName, 0 }
               },
               isRepeated: true,
               isSemiHidden: false,
               displayName: "Sweep Time",
               attributeTag: AttributeTag.ACP_SweepTime_Interval.ToString(),
               folder: MeasurementFolder,
               stateChecker: new SweepTimeStateChecker(AttributeTag.ACP_SweepTime_Auto.ToString()),
               defaultValue: 666.666666667e-6,
               unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
               rangeChecker: new DefaultDoubleRangeChecker(min: 0.0, max: double.PositiveInfinity),
               formatter: new SecondsFormatter(),
               supportsExpert: true));

            // Offers three methods, with Normal as the default. Four later checkers receive this
            // entry's tag string: IF Output Power Offset Auto, the Near and Far IF Output Power
            // Offset entries and Sequential FFT Size. Renaming the tag would affect all four.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5246994,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Measurement Method",
                attributeTag: AttributeTag.ACP_MeasurementMethod.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                values: new Dictionary<long, string>()
                {
                    { (long)AcpMeasurementMethod.Normal, "Normal" },
                    { (long)AcpMeasurementMethod.DynamicRange, "Dynamic Range" },
                    { (long)AcpMeasurementMethod.SequentialFFT, "Sequential FFT" }
                },
                defaultValue: (long)AcpMeasurementMethod.Normal,
                supportsExpert: true));

            // Defaults to false. Unlike the tag-linked checkers,
            // SpectralNoiseCompensationStateChecker is built with no arguments.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247008,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Noise Compensation Enabled",
                attributeTag: AttributeTag.ACP_NoiseCompensationEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new SpectralNoiseCompensationStateChecker(),
                defaultValue: false,
                supportsExpert: true
            ));

            // Defaults to false. Averaging Count and Averaging Type use DefaultStateChecker and
            // get no tag from this entry, so no checker shown here links them to it.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5246998,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Averaging Enabled",
                attributeTag: AttributeTag.ACP_Averaging_Enabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: false,
                supportsExpert: true
            ));

            // Defaults to 10. The range checker requires at least 1, so a count of 0 or below
            // fails range checking.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5246997,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Averaging Count",
                attributeTag: AttributeTag.ACP_Averaging_Count.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 10,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(min: 1, max: int.MaxValue),
                supportsExpert: true
            ));

            // Offers five averaging modes stored as longs, with RMS as the default.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247000,
                attributeDependencies: new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Averaging Type",
                attributeTag: AttributeTag.ACP_Averaging_Type.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                values: new Dictionary<long, string>()
                {
                    { (long)AveragingType.RMS, "RMS" },
                    { (long)AveragingType.Log, "Log" },
                    { (long)AveragingType.Scalar, "Scalar" },
                    { (long)AveragingType.Max, "Max" },
                    { (long)AveragingType.Min, "Min" }
                },
                defaultValue: (long)AveragingType.RMS,
                supportsExpert: true));

            // Defaults to true. Its checker receives only the Measurement Method tag, and its own
            // tag is in turn passed to the Near and Far IF offset checkers.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247028,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "IF Output Power Offset Auto",
                attributeTag: AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString(),
                folder: MeasurementFolder,
                stateChecker: new IFOutputPowerOffsetAutoStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()),
                defaultValue: true,
                supportsExpert: true
            ));

            // A ratio shown through LogUnitsFormatter, with a default of 10. The range checker
            // gets no bounds arguments. IFOutputPowerOffsetStateChecker takes the method tag first
            // and the auto tag second, and the Far entry uses the same order.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247029,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Near IF Output Power Offset",
                attributeTag: AttributeTag.ACP_Advanced_NearIFOutputPowerOffset.ToString(),
                folder: MeasurementFolder,
                stateChecker: new IFOutputPowerOffsetStateChecker(
                    AttributeTag.ACP_MeasurementMethod.ToString(),
                    AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()),
                defaultValue: 10,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Ratio),
                rangeChecker: new DefaultDoubleRangeChecker(),
                formatter: new LogUnitsFormatter(),
                supportsExpert: true));

            // Built the same way as the Near entry: same checker arguments, units and formatter.
            // The only differences are the default of 20 and its own identifier and tag.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
               5247030,
               new Dictionary<string, int>()
               {
                    { SignalConfiguration.SignalName, 0 }
               },
               isRepeated: true,
               isSemiHidden: false,
               displayName: "Far IF Output Power Offset",
               attributeTag: AttributeTag.ACP_Advanced_FarIFOutputPowerOffset.ToString(),
               folder: MeasurementFolder,
               stateChecker: new IFOutputPowerOffsetStateChecker(
                    AttributeTag.ACP_MeasurementMethod.ToString(),
                    AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()),
               defaultValue: 20,
               unitsChecker: new DefaultMetricUnitsChecker(Units.Ratio),
               rangeChecker: new DefaultDoubleRangeChecker(),
               formatter: new LogUnitsFormatter(),
               supportsExpert: true));

            // Defaults to 512. The range checker sets a lower bound of 16 with no practical upper
            // limit. Its SequentialFFTSizeStateChecker gets the Measurement Method tag.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
               5247033,
               new Dictionary<string, int>()
               {
                    { SignalConfiguration.SignalName, 0 }
               },
               isRepeated: true,
               isSemiHidden: false,
               displayName: "Sequential FFT Size",
               attributeTag: AttributeTag.ACP_Advanced_SequentialFFTSize.ToString(),
               folder: MeasurementFolder,
               stateChecker: new SequentialFFTSizeStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()),
               defaultValue: 512,
               unitsChecker: new DefaultMetricUnitsChecker(Units.None),
               rangeChecker: new DefaultIntegerRangeChecker(min: 16, max: int.MaxValue),
               supportsExpert: true));

            // Two choices stored as longs, with RFCenter (shown as "RF Center Frequency") as the
            // default.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247032,
                attributeDependencies: new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Amplitude Correction Type",
                attributeTag: AttributeTag.ACP_AmplitudeCorrectionType.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                values: new Dictionary<long, string>()
                {
                    { (long)AmplitudeCorrectionType.RFCenter, "RF Center Frequency" },
                    { (long)AmplitudeCorrectionType.SpectrumFrequencyBin, "Spectrum Frequency Bin" }
                },
                defaultValue: (long)AmplitudeCorrectionType.RFCenter,
                supportsExpert: true));

            // The only entry built with CreateIntegerCoercibleAttribute, which takes a Range(0,
            // int.MaxValue) instead of a rangeChecker. Zero offsets is within that range. The
            // default is 2.
            measurementAttributes.Add(AttributeFactory.CreateIntegerCoercibleAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
               5246984,
               new Dictionary<string, int>()
               {
                    { SignalConfiguration.SignalName, 0 }
               },
               isRepeated: true,
               isSemiHidden: false,
               displayName: "Number of Offsets",
               attributeTag: AttributeTag.ACP_Offset_NumberofOffsets.ToString(),
               folder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               defaultValue: 2,
               unitsChecker: new DefaultMetricUnitsChecker(Units.None),
               range: new Range(0, int.MaxValue),
               supportsExpert: true));

            // Two overlap modes stored as longs, with Disabled as the default.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247034,
                attributeDependencies: new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "FFT Overlap Mode",
                attributeTag: AttributeTag.ACP_FFT_OverlapMode.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                values: new Dictionary<long, string>()
                {
                    { (long)OverlapMode.Disabled, "Disabled" },
                    { (long)OverlapMode.Automatic, "Automatic" }
                },
                defaultValue: (long)OverlapMode.Disabled,
                supportsExpert: true));

            // The only ReadOnly entry in this list, so it cannot be written through this
            // attribute. It is a percentage checked against 0.0 to 100.0, defaults to 0 and is
            // shown through PercentageFormatter.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
                5247035,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "FFT Overlap",
                attributeTag: AttributeTag.ACP_FFT_Overlap.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Percentage),
                rangeChecker: new DefaultDoubleRangeChecker(0.0, 100.0),
                formatter: new PercentageFormatter(),
                supportsExpert: true));

            // Built with CreateBooleanAttribute, unlike the other flags here, which use
            // CreateBooleanEnumAttribute. Defaults to true.
            measurementAttributes.Add(AttributeFactory.CreateBooleanAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
               5247009,
                new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "All Traces Enabled",
                attributeTag: AttributeTag.ACP_AllTracesEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                supportsExpert: true
            ));

            // Defaults to 1 thread. The range checker limits the value to between 1 and 10.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
               5246996,
               new Dictionary<string, int>()
                {
                    { SignalConfiguration.SignalName, 0 }
                },
                isRepeated: true,
                isSemiHidden: false,
                displayName: "Number of Analysis Threads",
                attributeTag: AttributeTag.ACP_NumberofAnalysisThreads.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, 10),
                supportsExpert: true));

            // The list is returned as IEnumerable, and its order matches the order of the Add
            // calls above.
            return measurementAttributes;
        }
    }
}
