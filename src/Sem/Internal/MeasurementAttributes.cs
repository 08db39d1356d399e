/*
 * Builds the top-level settings of the spectral emission mask measurement as a new list on each
 * call: the measurement-enabled switch, followed by sweep-time, averaging, amplitude-correction,
 * trace and threading settings. All nine attributes are read-write, update after a mode commit,
 * carry the same single-entry "WCDMASignal" selector map, and sit in one folder.
 * Measurement.CreateAttributes calls this method and then locates the enabled attribute by its
 * tag. Four of these tags are also listed there as data-capture configuration.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name shared by all nine attributes here. Offset settings use a separate folder.
        /// </summary>
        private const string MeasurementFolder = "Spectral Emission Mask";

        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            
            var attributes = new List<IDriverAttribute>();

            // The identifier from Measurement is given for both identifier arguments, and the
            // display name is the measurement's own name.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit, Measurement.MeasurementEnabledAttributeIdentifier, Measurement.MeasurementEnabledAttributeIdentifier,
                new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, Measurement.MeasurementName,
                AttributeTag.SEM_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275685, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Auto Sweep Time",
                AttributeTag.SEM_SweepTime_Auto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            // Its state checker is tied to the Auto Sweep Time tag, which links this value to that
            // switch. Values are in seconds and are range-checked from 0 upward with no upper
            // bound.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275686, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Sweep Time",
                AttributeTag.SEM_SweepTime_Interval.ToString(), MeasurementFolder, new SweepTimeStateChecker(AttributeTag.SEM_SweepTime_Auto.ToString()), 0.000666666667,
                new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275679, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Averaging Enabled",
                AttributeTag.SEM_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            // Range-checked from 1 to Int32.MaxValue, so a count of zero or a negative count fails
            // the check.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275678, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Averaging Count",
                AttributeTag.SEM_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1, Int32.MaxValue), true));

            // The choice table maps 0 through 4 to RMS, Log, Scalar, Max and Min. The 0 that
            // follows the table is the RMS entry.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<Int64>(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275681, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Averaging Type",
                AttributeTag.SEM_Averaging_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<Int64, string>() { { 0, "RMS" }, { 1, "Log" },
                { 2, "Scalar" }, { 3, "Max" }, { 4, "Min" }}, 0, true, false));

            // Two choices, 0 and 1; the 0 that follows the table is the RF Center Frequency entry.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<Int64>(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275724, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Amplitude Correction Type",
                AttributeTag.SEM_AmplitudeCorrectionType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<Int64, string>() { { 0, "RF Center Frequency" }, 
                    { 1, "Spectrum Frequency Bin" }}, 0, true, false));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275687, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "All Traces Enabled",
                AttributeTag.SEM_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
        
            // Range-checked to 1 through 10 threads, with the value 1 given before the checkers.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AfterModeCommit,
                5275677, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Number of Analysis Threads",
                AttributeTag.SEM_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1, 10), true));
        
            return attributes;
        }
    }
}
