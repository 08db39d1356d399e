/*
 * Gives measurements a fixed set of string keys for the trace configurations they produce, one per
 * trace kind: ACP, CHP, OBW and SEM spectra, ModAcc and QEVM constellation, EVM, magnitude-error
 * and phase-error traces, and the ModAcc RCDE trace.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma
{
    /// <summary>
    /// This class stores the keys to be used for configurations generated from various measurements.
    /// </summary>
    public static class ConfigurationLexicon
    {
        /// <summary>
        /// Each key's text equals its property name; keys must stay distinct, or configurations
        /// from two different traces would share one key.
        /// </summary>
        private const string ACPTraceKey = "ACPTrace";
        private const string CHPTraceKey = "CHPTrace";
        private const string ModAccConstellationTraceKey = "ModAccConstellationTrace";
        private const string ModAccEVMTraceKey = "ModAccEVMTrace";
        private const string ModAccMagnitudeErrorTraceKey = "ModAccMagnitudeErrorTrace";
        private const string ModAccPhaseErrorTraceKey = "ModAccPhaseErrorTrace";
        private const string ModAccRCDETraceKey = "ModAccRCDETrace";
        private const string OBWTraceKey = "OBWTrace";
        private const string QEVMConstellationTraceKey = "QEVMConstellationTrace";
        private const string QEVMEVMTraceKey = "QEVMEVMTrace";
        private const string QEVMMagnitudeErrorTraceKey = "QEVMMagnitudeErrorTrace";
        private const string QEVMPhaseErrorTraceKey = "QEVMPhaseErrorTrace";
        private const string SEMTraceKey = "SEMTrace";

        /// <summary>
        /// Read-only static properties, not public constants, so other assemblies read the value at
        /// run time instead of having the text copied in when they are compiled.
        /// </summary>
        public static string ACPTrace { get { return ACPTraceKey; } }
        public static string CHPTrace { get { return CHPTraceKey; } }
        public static string ModAccConstellationTrace { get { return ModAccConstellationTraceKey; } }
        public static string ModAccEVMTrace { get { return ModAccEVMTraceKey; } }
        public static string ModAccMagnitudeErrorTrace { get { return ModAccMagnitudeErrorTraceKey; } }
        public static string ModAccPhaseErrorTrace { get { return ModAccPhaseErrorTraceKey; } }
        public static string ModAccRCDETrace { get { return ModAccRCDETraceKey; } }
        public static string OBWTrace { get { return OBWTraceKey; } }
        public static string QEVMConstellationTrace { get { return QEVMConstellationTraceKey; } }
        public static string QEVMEVMTrace { get { return QEVMEVMTraceKey; } }
        public static string QEVMMagnitudeErrorTrace { get { return QEVMMagnitudeErrorTraceKey; } }
        public static string QEVMPhaseErrorTrace { get { return QEVMPhaseErrorTraceKey; } }
        public static string SEMTrace { get { return SEMTraceKey; } }
    }
}
