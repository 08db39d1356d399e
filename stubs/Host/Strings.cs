// Stand-in for InstrumentStudio's RFSigAn string resources (the host is not available here): plain English texts.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public static string ACP => "ACP";
        public static string AdjacentChannelPower => "Adjacent Channel Power";
        public static string CHP => "CHP";
        public static string ChannelPower => "Channel Power";
        public static string ModAcc => "ModAcc";
        public static string ModulationAccuracy => "Modulation Accuracy";
        public static string OBW => "OBW";
        public static string OccupiedBandwidth => "Occupied Bandwidth";
        public static string SEM => "SEM";
        public static string SpectralEmissionMask => "Spectral Emission Mask";
        public static string AbsoluteMask => "Absolute Mask";
        public static string RelativeMask => "Relative Mask";
        public static string SecondsAxisLabel => "Time (s)";
        public static string TraceLabel => "Spectrum";
        public static string OffsetMeasurementStatusColumnHeaderLabel => "Measurement Status";
        public static string OffsetStartFrequencyColumnHeaderLabel => "Start Frequency";
        public static string OffsetStopFrequencyColumnHeaderLabel => "Stop Frequency";
        public static string OffsetAbsoluteIntegratedPowerColumnHeaderLabel => "Absolute Integrated Power";
        public static string OffsetRelativeIntegratedPowerColumnHeaderLabel => "Relative Integrated Power";
        public static string OffsetAbsolutePeakPowerColumnHeaderLabel => "Absolute Peak Power";
        public static string OffsetRelativePeakPowerColumnHeaderLabel => "Relative Peak Power";
        public static string OffsetPeakFrequencyColumnHeaderLabel => "Peak Frequency";
        public static string OffsetMarginColumnHeaderLabel => "Margin";
        public static string OffsetMarginAbsolutePowerColumnHeaderLabel => "Margin Absolute Power";
        public static string OffsetMarginRelativePowerColumnHeaderLabel => "Margin Relative Power";
        public static string OffsetMarginFrequencyColumnHeaderLabel => "Margin Frequency";
    }
}
