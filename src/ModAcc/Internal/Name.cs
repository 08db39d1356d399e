/*
 * Holds display texts for ModAcc result attributes as string constants, all nested in
 * AttributeName inside Name, so code refers to them as Name.AttributeName.X. The constants fall
 * into groups: carrier count and index, the overall figures (EVM, magnitude and phase error, rho,
 * I/Q impairments, frequency and chip rate error), CDE, active CDE and RCDE peaks with their codes
 * and branches, synchronization channel powers, DPCH timing, and the detected-channel fields.
 * Because the members are const, their values are compiled into every place that reads them.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    /// <summary>
    /// Holds the display names of the ModAcc results.
    /// </summary>
    internal static class Name
    {
        /// <summary>
        /// Name itself has no members of its own, and every display text lives in this nested
        /// class.
        /// </summary>
        internal static class AttributeName
        {
            /// <summary>
            /// The two Carrier_ constants give the carrier count and the index of one carrier. The
            /// remaining constants, down to the RCDE group, carry no Carrier_ part in their names.
            /// </summary>
            public const string ModAcc_Results_Carrier_NumberofCarriers = "Number of Carriers";
            public const string ModAcc_Results_Carrier_CarrierIndex = "Carrier Index";
            public const string ModAcc_Results_RMSEVM = "RMS EVM";
            public const string ModAcc_Results_PeakEVM = "Peak EVM";
            public const string ModAcc_Results_RMSMagnitudeError = "RMS Magnitude Error";
            public const string ModAcc_Results_RMSPhaseError = "RMS Phase Error";
            public const string ModAcc_Results_Rho = "Rho";
            public const string ModAcc_Results_IQOriginOffset = "I/Q Origin Offset";
            public const string ModAcc_Results_IQGainImbalance = "I/Q Gain Imbalance";
            public const string ModAcc_Results_IQQuadratureError = "I/Q Quadrature Error";
            public const string ModAcc_Results_FrequencyError = "Frequency Error";
            public const string ModAcc_Results_ChipRateError = "Chip Rate Error";
            public const string ModAcc_Results_PeakCDE = "Peak CDE";
            public const string ModAcc_Results_PeakCDECode = "Peak CDE Code";
            public const string ModAcc_Results_PeakCDEBranch = "Peak CDE Branch";
            /// <summary>
            /// Unlike the plain Peak CDE group above, which has code and branch only, the active
            /// CDE group also reports a spreading factor.
            /// </summary>
            public const string ModAcc_Results_PeakActiveCDE = "Peak Active CDE";
            public const string ModAcc_Results_PeakActiveCDESpreadingFactor = "Peak Active CDE Spreading Factor";
            public const string ModAcc_Results_PeakActiveCDECode = "Peak Active CDE Code";
            public const string ModAcc_Results_PeakActiveCDEBranch = "Peak Active CDE Branch";
            public const string ModAcc_Results_PSCH_Power = "P-SCH Power";
            public const string ModAcc_Results_SSCH_Power = "S-SCH Power";
            public const string ModAcc_Results_DPCH_TimingOffset = "DPCH Timing Offset";
            /// <summary>
            /// The RCDE group has the same four fields as the active CDE group: value, spreading
            /// factor, code and branch.
            /// </summary>
            public const string ModAcc_Results_PeakRCDE = "Peak RCDE";
            public const string ModAcc_Results_PeakRCDESpreadingFactor = "Peak RCDE Spreading Factor";
            public const string ModAcc_Results_PeakRCDECode = "Peak RCDE Code";
            public const string ModAcc_Results_PeakRCDEBranch = "Peak RCDE Branch";
            /// <summary>
            /// The DetectedChannel_ group starts with the channel count. The rest describe one
            /// channel each, and their display texts drop the "Detected" wording.
            /// </summary>
            public const string ModAcc_Results_DetectedChannel_NumberofDetectedChannels = "Number of Detected Channels";
            public const string ModAcc_Results_DetectedChannel_ChannelIndex = "Channel Index";
            public const string ModAcc_Results_DetectedChannel_SpreadingFactor = "Spreading Factor";
            public const string ModAcc_Results_DetectedChannel_SpreadingCode = "Spreading Code";
            public const string ModAcc_Results_DetectedChannel_ModulationType = "Modulation Type";
            public const string ModAcc_Results_DetectedChannel_Branch = "Branch";
        }
    }
}
