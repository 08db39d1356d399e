/*
 * Builds the list of configurable OBW attributes for the WCDMA mode: the measurement-enabled
 * switch plus resolution bandwidth, sweep time, averaging, amplitude correction, trace and
 * threading settings. Every attribute is public, uses the same update behavior, is filed under the
 * Occupied Bandwidth folder and carries the same single-entry WCDMASignal map. Each one is keyed
 * by an AttributeTag string. Measurement uses that tag to find the enabled attribute, and the
 * data-capture tag list and settings panels use it to refer to the others. A new list is built on
 * each call.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Obw.Internal
{
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// This folder name is shared by every attribute below, so changing it moves all of them
        /// together.
        /// </summary>
        private const string MeasurementFolder = "Occupied Bandwidth";

        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var attributes = new List<IDriverAttribute>();

            // The enabled attribute takes its identifier and display name from Measurement, so it
            // must stay in step with MeasurementEnabledAttributeIdentifier and MeasurementName.
            // Its tag string is what Measurement.CreateAttributes searches for.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, Measurement.MeasurementEnabledAttributeIdentifier, Measurement.MeasurementEnabledAttributeIdentifier, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, Measurement.MeasurementName, AttributeTag.OBW_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267468, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Auto RBW", AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            // RBWStateChecker is given the Auto RBW tag, which links this value to that flag. The
            // default is 30 kHz (30e3 Hz), and the range check accepts 1 Hz upward with no upper
            // bound.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267469, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "RBW", AttributeTag.OBW_RBWFilter_Bandwidth.ToString(), MeasurementFolder, new RBWStateChecker(AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString()), 30e3, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1, double.PositiveInfinity), new FrequencyFormatter(), true));

            // Maps each enum value to its display name; the default of 1 selects Gaussian.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267470, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "RBW Filter Type", AttributeTag.OBW_RBWFilter_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "FFT Based" }, { 1, "Gaussian" }, { 2, "Flat" } }, 1, true, false));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267471, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Auto Sweep Time", AttributeTag.OBW_SweepTime_Auto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            // Like RBW, sweep time is tied by tag to the Auto Sweep Time flag, here through
            // SweepTimeStateChecker. The default is 666.666667e-6 s, about 0.667 ms, and the range
            // check allows values from 0 upward.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267472, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Sweep Time", AttributeTag.OBW_SweepTime_Interval.ToString(), MeasurementFolder, new SweepTimeStateChecker(AttributeTag.OBW_SweepTime_Auto.ToString()), 666.666667e-6, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267463, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Averaging Enabled", AttributeTag.OBW_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            // The averaging count defaults to 10 and must be at least 1.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateIntegerAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267462, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Averaging Count", AttributeTag.OBW_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true));

            // The default of 0 selects RMS out of the five averaging types listed.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267465, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Averaging Type", AttributeTag.OBW_Averaging_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "RMS" }, { 1, "Log" }, { 2, "Scalar" }, { 3, "Max" }, { 4, "Min" } }, 0, true, false));

            // The default of 0 selects correction at the RF center frequency rather than per
            // spectrum frequency bin.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267482, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Amplitude Correction Type", AttributeTag.OBW_AmplitudeCorrectionType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "RF Center Frequency" }, { 1, "Spectrum Frequency Bin" } }, 0, true, false));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267474, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "All Traces Enabled", AttributeTag.OBW_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            // Analysis threads default to 1, and the range check limits them to between 1 and 10.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateIntegerAttribute(AttributeAccess.Public, UpdateBehavior.DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement, 5267459, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Number of Analysis Threads", AttributeTag.OBW_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, 10), true));

            return attributes;
        }
    }
}
