namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma
{
    /// <summary>Specifies the attribute tag.</summary>
    public enum AttributeTag : int
    {
        /// <summary>Specifies the Far IF ACLR Output Power Offset.</summary>
        ACP_Advanced_FarIFOutputPowerOffset = 0,
        
        /// <summary>Specifies whether the Near IF and Far IF ACLR Output Power calibration is performed.</summary>
        ACP_Advanced_IFOutputPowerOffsetAuto = 1,
        
        /// <summary>Specifies the Near IF ACLR Output Power Offset.</summary>
        ACP_Advanced_NearIFOutputPowerOffset = 2,
        
        /// <summary>Specifies the sequential FFT size.</summary>
        ACP_Advanced_SequentialFFTSize = 3,
        
        /// <summary>Specifies whether to enable the computation of all the traces for all carriers and offsets.</summary>
        ACP_AllTracesEnabled = 4,
        
        /// <summary>Specifies the type of amplitude correction that the analyzer applies to the spectrum.</summary>
        ACP_AmplitudeCorrectionType = 5,
        
        /// <summary>Specifies the averaging count, used only when you set the ACP Averaging Enabled attribute to TRUE.</summary>
        ACP_Averaging_Count = 6,
        
        /// <summary>Specifies whether to enable averaging for ACPR measurements.</summary>
        ACP_Averaging_Enabled = 7,
        
        /// <summary>Specifies the averaging type the ACP measurement uses when averaging is enabled.</summary>
        ACP_Averaging_Type = 8,
        
        /// <summary>Specifies the carrier index.</summary>
        ACP_Carrier_CarrierIndex = 9,
        
        /// <summary>Specifies the integration bandwidth for the carrier.</summary>
        ACP_Carrier_IntegrationBandwidth = 10,
        
        /// <summary>Specifies the percentage of FFT overlap used in processing ACLR measurements.</summary>
        ACP_FFT_Overlap = 11,
        
        /// <summary>Specifies whether RFmx chooses the percentage of FFT overlap.</summary>
        ACP_FFT_OverlapMode = 12,
        
        /// <summary>Specifies whether the ACP measurement is enabled.</summary>
        ACP_MeasurementEnabled = 13,
        
        /// <summary>Specifies the type of ACPR measurement method to use.</summary>
        ACP_MeasurementMethod = 14,
        
        /// <summary>Specifies whether to apply noise compensation during ACPR measurements.</summary>
        ACP_NoiseCompensationEnabled = 15,
        
        /// <summary>Specifies the number of analysis threads.</summary>
        ACP_NumberofAnalysisThreads = 16,
        
        /// <summary>Specifies the offset, relative to the carrier, at which the analyzer measures power.</summary>
        ACP_Offset_Frequency = 17,
        
        /// <summary>Specifies the integration bandwidth for the offset channel.</summary>
        ACP_Offset_IntegrationBandwidth = 18,
        
        /// <summary>Specifies the number of offsets.</summary>
        ACP_Offset_NumberofOffsets = 19,
        
        /// <summary>Specifies the index of the offset in the channel table to configure.</summary>
        ACP_Offset_OffsetIndex = 20,
        
        /// <summary>Specifies the carrier that the analyzer uses to compute the relative power of the given offset.</summary>
        ACP_Offset_PowerReference_Carrier = 21,
        
        /// <summary>Specifies the reference carrier that the analyzer uses to compute the relative power of the offset when the ACP Offset Power Ref Type attribute is set to ACPOffsetPowerRefTypeSpecific.</summary>
        ACP_Offset_PowerReference_Specific = 22,
        
        /// <summary>Specifies the power units that the measurement uses to report power measurements.</summary>
        ACP_PowerUnits = 23,
        
        /// <summary>Specifies whether RFmx chooses the RBW filter bandwidth automatically.</summary>
        ACP_RBWFilter_AutoBandwidth = 24,
        
        /// <summary>Specifies the bandwidth, in Hertz, of the RBW filter the analyzer uses to perform the measurement.</summary>
        ACP_RBWFilter_Bandwidth = 25,
        
        /// <summary>Specifies the type of RBW filter used in ACPR measurements.</summary>
        ACP_RBWFilter_Type = 26,
        
        /// <summary>Specifies the absolute power of the carrier measured during ACPR measurements.</summary>
        ACP_Results_Carrier_AbsolutePower = 27,
        
        /// <summary>Specifies the carrier index.</summary>
        ACP_Results_Carrier_CarrierIndex = 28,
        
        /// <summary>Specifies the integration bandwidth used to measure the power of the carrier.</summary>
        ACP_Results_Carrier_IntegrationBandwidth = 29,
        
        /// <summary>Returns the number of carriers in the WCDMA ACLR measurement.</summary>
        ACP_Results_Carrier_NumberofCarriers = 30,
        
        /// <summary>Specifies the relative power of the carrier measured during ACPR measurements.</summary>
        ACP_Results_Carrier_RelativePower = 31,
        
        /// <summary>Specifies the absolute power of the lower offset measured during ACPR measurements.</summary>
        ACP_Results_LowerOffset_AbsolutePower = 32,
        
        /// <summary>Specifies the relative power of the lower offset measured during ACPR measurements.</summary>
        ACP_Results_LowerOffset_RelativePower = 33,
        
        /// <summary>Specifies the combined power of all carriers measured during ACPR measurements.</summary>
        ACP_Results_TotalCarrierPower = 34,
        
        /// <summary>Specifies the absolute power of the upper offset measured during ACPR measurements.</summary>
        ACP_Results_UpperOffset_AbsolutePower = 35,
        
        /// <summary>Specifies the relative power of the upper offset measured during ACPR measurements.</summary>
        ACP_Results_UpperOffset_RelativePower = 36,
        
        /// <summary>Specifies the offset, relative to the carrier, at which the analyzer measures power.</summary>
        ACP_Results_Offset_Frequency = 37,
        
        /// <summary>Specifies the integration bandwidth for the offset channel.</summary>
        ACP_Results_Offset_IntegrationBandwidth = 38,
        
        /// <summary>Specifies the number of offsets.</summary>
        ACP_Results_Offset_NumberofOffsets = 39,
        
        /// <summary>Specifies the index of the offset configured.</summary>
        ACP_Results__Offset_OffsetIndex = 40,
        
        /// <summary>Specifies whether RFmx should compute the sweep time.</summary>
        ACP_SweepTime_Auto = 41,
        
        /// <summary>Specifies the sweep time of the analyzer while performing WCDMA ACPR measurement.</summary>
        ACP_SweepTime_Interval = 42,
        
        /// <summary>Specifies the absolute power of the carrier or the peak absolute power of the offset in the spectrum.</summary>
        ACP_Trace_AbsolutePowerTrace = 43,
        
        /// <summary>Specifies the array of amplitude values, in dBm, in the spectrum used to compute ACPR measurements.</summary>
        ACP_Trace_SpectrumTrace = 44,
        
        /// <summary>Specifies the initial reference level used when the auto level is performed.</summary>
        Advanced_AutoLevelInitialReferenceLevel = 45,
        
        /// <summary>Specifies whether to limit missing carriers from current configuration.</summary>
        Advanced_LimitedConfigurationChange = 46,
        
        /// <summary>Specifies whether the transmitter uses a direct conversion architecture or a super heterodyne architecture.</summary>
        Advanced_TransmitterArchitecture = 47,
        
        /// <summary>Specifies if you want the measurements that auto level supports to select the ideal reference level automatically before initiating a measurement.</summary>
        AutoLevel = 48,
        
        /// <summary>Specifies the action for the auto level measurement.</summary>
        AutoLevel_ActionButton = 49,
        
        /// <summary>Specifies the duration the analyzer analyzes the RF signal to compute peak and average powers.</summary>
        AutoLevel_Measurement_Interval = 50,
        
        /// <summary>Specifies the format for reporting band.</summary>
        Band = 51,
        
        /// <summary>Specifies the index of carrier to be configured.</summary>
        Carrier_CarrierIndex = 52,
        
        /// <summary>Specifies the downlink or uplink channel configuration mode.</summary>
        Carrier_Channel_ConfigurationMode = 53,
        
        /// <summary>The downlink test model to use for the configuration mode.</summary>
        Carrier_Channel_DownlinkTestModel = 54,
        
        /// <summary>The uplink test model to use for the configuration mode.</summary>
        Carrier_Channel_UplinkTestModel = 55,
        
        /// <summary>Specifies the channel branch index.</summary>
        Carrier_Channel_UserDefined_Branch = 56,
        
        /// <summary>Specifies the channel index in the Spreading Code, Output Power Offset, and Modulation Type arrays</summary>
        Carrier_Channel_UserDefined_ChannelIndex = 57,
        
        /// <summary>Specifies the modulation type of the channel</summary>
        Carrier_Channel_UserDefined_ModulationType = 58,
        
        /// <summary>Specifies the number of channels</summary>
        Carrier_Channel_UserDefined_NumberofChannels = 59,
        
        /// <summary>Specifies the spreading code of the channel.</summary>
        Carrier_Channel_UserDefined_SpreadingCode = 60,
        
        /// <summary>Specifies the spreading factor of the channel.</summary>
        Carrier_Channel_UserDefined_SpreadingFactor = 61,
        
        /// <summary>Specifies the center frequency of the carrier.</summary>
        Carrier_Frequency = 62,
        
        /// <summary>Specifies the number of carriers.</summary>
        Carrier_NumberofCarriers = 63,
        
        /// <summary>Specifies the frequency error of the carrier.</summary>
        Carrier_Results_FrequencyOffset = 64,
        
        /// <summary>Specifies the downlink primary scrambling code.</summary>
        Carrier_Scrambling_Downlink_PrimaryCode = 65,
        
        /// <summary>Specifies the downlink secondary scrambling code.</summary>
        Carrier_Scrambling_Downlink_SecondaryCode = 66,
        
        /// <summary>Specifies the downlink scrambling code type.</summary>
        Carrier_Scrambling_Downlink_Type = 67,
        
        /// <summary>Specifies the uplink scrambling code.</summary>
        Carrier_Scrambling_Uplink_Code = 68,
        
        /// <summary>Specifies the uplink scrambling code type.</summary>
        Carrier_Scrambling_Uplink_Type = 69,
        
        /// <summary>Specifies the expected center frequency, in Hertz, of the RF signal that you want to measure.</summary>
        CenterFrequency = 70,
        
        /// <summary>Specifies whether to enable the computation of all the traces for all carriers.</summary>
        CHP_AllTracesEnabled = 71,
        
        /// <summary>Specifies the type of amplitude correction that the analyzer applies to the spectrum.</summary>
        CHP_AmplitudeCorrectionType = 72,
        
        /// <summary>Specifies the averaging count, used only when you set the CHP Averaging Enabled attribute to TRUE.</summary>
        CHP_Averaging_Count = 73,
        
        /// <summary>Specifies whether to enable averaging for CHP measurements.</summary>
        CHP_Averaging_Enabled = 74,
        
        /// <summary>Specifies the averaging type the CHP measurement uses when averaging is enabled.</summary>
        CHP_Averaging_Type = 75,
        
        /// <summary>Specifies whether the CHP measurement is enabled.</summary>
        CHP_MeasurementEnabled = 76,
        
        /// <summary>Specifies the number of analysis threads.</summary>
        CHP_NumberofAnalysisThreads = 77,
        
        /// <summary>Specifies whether RFmx chooses the RBW filter bandwidth automatically.</summary>
        CHP_RBWFilter_AutoBandwidth = 78,
        
        /// <summary>Specifies the bandwidth, in Hertz, of the RBW filter the analyzer uses to perform the measurement.</summary>
        CHP_RBWFilter_Bandwidth = 79,
        
        /// <summary>Specifies the type of RBW filter used in CHP measurements.</summary>
        CHP_RBWFilter_Type = 80,
        
        /// <summary>Specifies the absolute power of the carrier measured during CHP measurements.</summary>
        CHP_Results_Carrier_AbsolutePower = 81,
        
        /// <summary>Specifies the carrier index.</summary>
        CHP_Results_Carrier_CarrierIndex = 82,
        
        /// <summary>Specifies the integration bandwidth of the carrier.</summary>
        CHP_Results_Carrier_IntegrationBandwidth = 83,
        
        /// <summary>Returns the number of carriers in the WCDMA CHP measurement.</summary>
        CHP_Results_Carrier_NumberofCarriers = 84,
        
        /// <summary>Specifies the relative power of the carrier measured during CHP measurements.</summary>
        CHP_Results_Carrier_RelativePower = 85,
        
        /// <summary>Specifies the combined power of all carriers measured during CHP measurements.</summary>
        CHP_Results_TotalCarrierPower = 86,
        
        /// <summary>Specifies whether RFmx should compute the sweep time.</summary>
        CHP_SweepTime_Auto = 87,
        
        /// <summary>Specifies the sweep time of the analyzer while performing CHP measurement.</summary>
        CHP_SweepTime_Interval = 88,
        
        /// <summary>Specifies the array of amplitude values in the spectrum used to compute CHP measurements.</summary>
        CHP_Trace_SpectrumTrace = 89,
        
        /// <summary>Specifies the full file path to a .s2p file containing deembedding S-parameter data.</summary>
        DeembeddingFilePath = 90,
        
        /// <summary>Specifies the external attenuation (in dB) to be applied to the input.</summary>
        ExternalAttenuation = 91,
        
        /// <summary>Specifies the link direction of the signal to be analyzed: downlink, uplink, or auto-detected.</summary>
        LinkDirection = 92,
        
        /// <summary>Specifies whether to enable the computation of EVM traces for all carriers.</summary>
        ModAcc_AllTracesEnabled = 93,
        
        /// <summary>Specifies the timing channelization code of the channel.</summary>
        ModAcc_Downlink_TimingChannelCode = 94,
        
        /// <summary>Specifies the timing channelization factor of the channel.</summary>
        ModAcc_Downlink_TimingChannelSpreadingFactor = 95,
        
        /// <summary>Specifies whether to compensate for I/Q gain imbalance before demodulation.</summary>
        ModAcc_IQGainImbalanceRemovalEnabled = 96,
        
        /// <summary>Specifies whether to compensate for I/Q origin offset before demodulation.</summary>
        ModAcc_IQOffsetRemovalEnabled = 97,
        
        /// <summary>Specifies whether to compensate for I/Q quadrature error before demodulation.</summary>
        ModAcc_IQQuadratureErrorRemovalEnabled = 98,
        
        /// <summary>Specifies whether the ModAcc measurement is enabled.</summary>
        ModAcc_MeasurementEnabled = 99,
        
        /// <summary>Specifies the measurement length in chips that the analyzer uses to perform the ModAcc measurement.</summary>
        ModAcc_MeasurementLength = 100,
        
        /// <summary>Specifies the measurement offset in chips that the analyzer uses to perform the ModAcc measurement.</summary>
        ModAcc_MeasurementOffset = 101,
        
        /// <summary>Specifies whether to apply Root Raised Cosine (RRC) filter to the acquired signal during ModAcc measurements.</summary>
        ModAcc_RRCFilterEnabled = 102,
        
        /// <summary>Specifies the desired number of channels to report in the results.</summary>
        ModAcc_NumberOfDetectedChannelsToReport = 103,
        
        /// <summary>Specifies the carrier index to fetch results.</summary>
        ModAcc_Results_Carrier_CarrierIndex = 104,
        
        /// <summary>Returns the number of carriers in the WCDMA ModAcc measurement.</summary>
        ModAcc_Results_Carrier_NumberofCarriers = 105,
        
        /// <summary>Specifies the chip rate error of the carrier measured during ModAcc measurement.</summary>
        ModAcc_Results_ChipRateError = 106,
        
        /// <summary>Specifies the branch of the detected CDE channel.</summary>
        ModAcc_Results_DetectedChannel_Branch = 107,
        
        /// <summary>Specifies the channel index of the detected CDE channel.</summary>
        ModAcc_Results_DetectedChannel_ChannelIndex = 108,
        
        /// <summary>Specifies the modulation type of the detected CDE channel.</summary>
        ModAcc_Results_DetectedChannel_ModulationType = 109,
        
        /// <summary>Specifies the total number of detected channels.</summary>
        ModAcc_Results_DetectedChannel_NumberofDetectedChannels = 110,
        
        /// <summary>Specifies the spreading code of the detected CDE channel.</summary>
        ModAcc_Results_DetectedChannel_SpreadingCode = 111,
        
        /// <summary>Specifies the spreading factor of the detected CDE channel.</summary>
        ModAcc_Results_DetectedChannel_SpreadingFactor = 112,
        
        /// <summary>Specifies the timing offset of the DPCH with respect to the P-CPICH measured during ModAcc measurement.</summary>
        ModAcc_Results_DPCH_TimingOffset = 113,
        
        /// <summary>Specifies the frequency error of the carrier measured during ModAcc measurement.</summary>
        ModAcc_Results_FrequencyError = 114,
        
        /// <summary>Specifies the I/Q gain imbalance between the I and Q components of the carrier measured during ModAcc measurement.</summary>
        ModAcc_Results_IQGainImbalance = 115,
        
        /// <summary>Specifies the I/Q origin offset of the carrier measured during ModAcc measurement.</summary>
        ModAcc_Results_IQOriginOffset = 116,
        
        /// <summary>Specifies the I/Q quadrature error of the carrier measured during ModAcc measurement.</summary>
        ModAcc_Results_IQQuadratureError = 117,
        
        /// <summary>Specifies the measured multicarrier IQ origin offset.</summary>
        ModAcc_Results_MulticarrierIQOriginOffset = 118,
        
        /// <summary>Specifies the peak CDE detected by the ModAcc measurement.</summary>
        ModAcc_Results_PeakActiveCDE = 119,
        
        /// <summary>Specifies the branch of the peak CDE detected.</summary>
        ModAcc_Results_PeakActiveCDEBranch = 120,
        
        /// <summary>Specifies the spreading code of the peak CDE detected.</summary>
        ModAcc_Results_PeakActiveCDECode = 121,
        
        /// <summary>Specifies the spreading factor of the peak CDE detected.</summary>
        ModAcc_Results_PeakActiveCDESpreadingFactor = 122,
        
        /// <summary>Specifies the peak CDE measured during ModAcc measurement.</summary>
        ModAcc_Results_PeakCDE = 123,
        
        /// <summary>Specifies the branch of the peak CDE detected.</summary>
        ModAcc_Results_PeakCDEBranch = 124,
        
        /// <summary>Specifies the spreading code of the peak CDE detected.</summary>
        ModAcc_Results_PeakCDECode = 125,
        
        /// <summary>Specifies the peak EVM measured during ModAcc measurement.</summary>
        ModAcc_Results_PeakEVM = 126,
        
        /// <summary>Specifies the peak RCDE detected by the ModAcc measurement.</summary>
        ModAcc_Results_PeakRCDE = 127,
        
        /// <summary>Specifies the branch of the peak RCDE detected by the ModAcc measurement.</summary>
        ModAcc_Results_PeakRCDEBranch = 128,
        
        /// <summary>Specifies the spreading code of the peak RCDE detected.</summary>
        ModAcc_Results_PeakRCDECode = 129,
        
        /// <summary>Specifies the spreading factor of the peak RCDE detected.</summary>
        ModAcc_Results_PeakRCDESpreadingFactor = 130,
        
        /// <summary>Specifies the power of the P-SCH channel measured during ModAcc measurement.</summary>
        ModAcc_Results_PSCH_Power = 131,
        
        /// <summary>Specifies the RMS EVM measured during ModAcc measurement.</summary>
        ModAcc_Results_RMSEVM = 132,
        
        /// <summary>Specifies the RMS magnitude error measured during ModAcc measurement.</summary>
        ModAcc_Results_RMSMagnitudeError = 133,
        
        /// <summary>Specifies the RMS phase error measured during ModAcc measurement.</summary>
        ModAcc_Results_RMSPhaseError = 134,
        
        /// <summary>Specifies the waveform quality factor measured during ModAcc measurement.</summary>
        ModAcc_Results_Rho = 135,
        
        /// <summary>Specifies the power of the S-SCH channel measured during ModAcc measurement.</summary>
        ModAcc_Results_SSCH_Power = 136,
        
        /// <summary>Specifies whether RFmx inverts the acquired complex baseband waveform before the measurement.</summary>
        ModAcc_SpectrumInverted = 137,
        
        /// <summary>Specifies whether to demodulate the entire carrier or synchronize to only the P-CPICH.</summary>
        ModAcc_SynchronizationMode = 138,
        
        /// <summary>Specifies the carrier index to fetch results.</summary>
        ModAcc_Trace_Carrier_CarrierIndex = 139,
        
        /// <summary>Returns the number of carriers in the WCDMA ModAcc measurement.</summary>
        ModAcc_Trace_Carrier_NumberofCarriers = 140,
        
        /// <summary>Specifies the array of decision points of the constellations measured during ModAcc measurement.</summary>
        ModAcc_Trace_ConstellationTrace = 141,
        
        /// <summary>Specifies the array of EVM values, in percentage, measured during ModAcc measurement.</summary>
        ModAcc_Trace_EVMTrace = 142,
        
        /// <summary>Specifies the array of Magnitude Error values, in percentage, measured during ModAcc measurement.</summary>
        ModAcc_Trace_MagnitudeErrorTrace = 143,
        
        /// <summary>Specifies the array of phase error values, in degrees, measured during ModAcc measurement.</summary>
        ModAcc_Trace_PhaseErrorTrace = 144,
        
        /// <summary>Specifies the array of Relative Code Domain Error (RCDE) floor values, in dB, measured during ModAcc measurement.</summary>
        ModAcc_Trace_RCDETrace = 145,
        
        /// <summary>Specifies whether the beginning and the end of the desired channel can be destroyed by the ramp up and the ramp down of the signal.</summary>
        ModAcc_TransientRemovalEnabled = 146,
        
        /// <summary>Specifies whether to enable the computation of all the traces for all carriers and offsets.</summary>
        OBW_AllTracesEnabled = 147,
        
        /// <summary>Specifies the type of amplitude correction that the analyzer applies to the spectrum.</summary>
        OBW_AmplitudeCorrectionType = 148,
        
        /// <summary>Specifies the averaging count, used only when you set the OBW Averaging Enabled attribute to TRUE.</summary>
        OBW_Averaging_Count = 149,
        
        /// <summary>Specifies whether to enable averaging for OBW measurements.</summary>
        OBW_Averaging_Enabled = 150,
        
        /// <summary>Specifies the averaging type the OBW measurement uses when averaging is enabled.</summary>
        OBW_Averaging_Type = 151,
        
        /// <summary>Specifies whether the OBW measurement is enabled.</summary>
        OBW_MeasurementEnabled = 152,
        
        /// <summary>Specifies the number of analysis threads.</summary>
        OBW_NumberofAnalysisThreads = 153,
        
        /// <summary>Specifies whether RFmx chooses the RBW filter bandwidth automatically.</summary>
        OBW_RBWFilter_AutoBandwidth = 154,
        
        /// <summary>Specifies the bandwidth, in Hertz, of the RBW filter the analyzer uses to perform the measurement.</summary>
        OBW_RBWFilter_Bandwidth = 155,
        
        /// <summary>Specifies the type of RBW filter used in OBW measurements.</summary>
        OBW_RBWFilter_Type = 156,
        
        /// <summary>Specifies the absolute power of the carrier or the peak absolute power of the offset in the spectrum used to compute the OBW power measurements.</summary>
        OBW_Results_AbsolutePower = 157,
        
        /// <summary>Specifies the OBW measured relative to the power reference.</summary>
        OBW_Results_OccupiedBandwidth = 158,
        
        /// <summary>Specifies the frequency span that includes all the active channels in the WCDMA signal bandwidth.</summary>
        OBW_Results_Span = 159,
        
        /// <summary>Specifies the start frequency of the span in which the OBW was measured.</summary>
        OBW_Results_StartFrequency = 160,
        
        /// <summary>Specifies the stop frequency of the span in which the OBW was measured.</summary>
        OBW_Results_StopFrequency = 161,
        
        /// <summary>Specifies the span of the acquired signal.</summary>
        OBW_Span = 162,
        
        /// <summary>Specifies whether RFmx should compute the sweep time.</summary>
        OBW_SweepTime_Auto = 163,
        
        /// <summary>Specifies the sweep time of the analyzer while performing OBW measurement.</summary>
        OBW_SweepTime_Interval = 164,
        
        /// <summary>Specifies the array of amplitude values, in dBm, in the spectrum used to compute OBW measurements.</summary>
        OBW_Trace_SpectrumTrace = 165,
        
        /// <summary>Specifies whether to enable the computation of EVM traces for all carriers.</summary>
        QEVM_AllTracesEnabled = 166,
        
        /// <summary>Specifies the averaging count, used only when you set the QEVM Averaging Enabled attribute to TRUE.</summary>
        QEVM_Averaging_Count = 167,
        
        /// <summary>Specifies whether to enable averaging for QEVM measurements.</summary>
        QEVM_Averaging_Enabled = 168,
        
        /// <summary>Specifies whether to compensate for I/Q origin offset before demodulation.</summary>
        QEVM_IQOffsetRemovalEnabled = 169,
        
        /// <summary>Specifies whether the QEVM measurement is enabled.</summary>
        QEVM_MeasurementEnabled = 170,
        
        /// <summary>Specifies the measurement length in chips that the analyzer uses to perform the QEVM measurement.</summary>
        QEVM_MeasurementLength = 171,
        
        /// <summary>Specifies the number of analysis threads.</summary>
        QEVM_NumberofAnalysisThreads = 172,
        
        /// <summary>Specifies whether to apply Root Raised Cosine (RRC) filter to the acquired signal during QEVM measurements.</summary>
        QEVM_RRCFilterEnabled = 173,
        
        /// <summary>Specifies maximum chip rate error across all carriers.</summary>
        QEVM_Results_MaximumChipRateError = 174,
        
        /// <summary>Specifies maximum frequency error across all carriers.</summary>
        QEVM_Results_MaximumFrequencyError = 175,
        
        /// <summary>Specifies the maximum I/Q origin offset across all carriers.</summary>
        QEVM_Results_MaximumIQOriginOffset = 176,
        
        /// <summary>Specifies maximum magnitude error across all carriers.</summary>
        QEVM_Results_MaximumMagnitudeError = 177,
        
        /// <summary>Specifies maximum peak EVM across all carriers.</summary>
        QEVM_Results_MaximumPeakEVM = 178,
        
        /// <summary>Specifies maximum phase error across all carriers.</summary>
        QEVM_Results_MaximumPhaseError = 179,
        
        /// <summary>Specifies maximum RMS EVM across all carriers.</summary>
        QEVM_Results_MaximumRMSEVM = 180,
        
        /// <summary>Specifies the average chip rate error across all carriers.</summary>
        QEVM_Results_MeanChipRateError = 181,
        
        /// <summary>Specifies the average frequency error across all carriers.</summary>
        QEVM_Results_MeanFrequencyError = 182,
        
        /// <summary>Specifies the average I/Q origin offset across all carriers.</summary>
        QEVM_Results_MeanIQOriginOffset = 183,
        
        /// <summary>Specifies average magnitude error across all carriers.</summary>
        QEVM_Results_MeanMagnitudeError = 184,
        
        /// <summary>Specifies average peak EVM across all carriers.</summary>
        QEVM_Results_MeanPeakEVM = 185,
        
        /// <summary>Specifies average phase error across all carriers.</summary>
        QEVM_Results_MeanPhaseError = 186,
        
        /// <summary>Specifies average RMS EVM across all carriers.</summary>
        QEVM_Results_MeanRMSEVM = 187,
        
        /// <summary>Specifies whether RFmx inverts the acquired complex baseband waveform before the measurement.</summary>
        QEVM_SpectrumInverted = 188,
        
        /// <summary>Specifies the array of decision points of the constellation measured during QEVM measurement.</summary>
        QEVM_Trace_ConstellationTrace = 189,
        
        /// <summary>Specifies the array of EVM values, in percentage, measured during QEVM measurement.</summary>
        QEVM_Trace_EVMTrace = 190,
        
        /// <summary>Specifies the array of Magnitude Error values, in percentage, measured during QEVM measurement.</summary>
        QEVM_Trace_MagnitudeErrorTrace = 191,
        
        /// <summary>Specifies the array of phase error values, in degrees, measured during QEVM measurement.</summary>
        QEVM_Trace_PhaseErrorTrace = 192,
        
        /// <summary>Specifies the reference level, which represents the maximum expected input power of the RF analyzer.</summary>
        ReferenceLevel = 193,
        
        /// <summary>Specifies the margin that the measurement adds to the reference level to prevent an overrange error.</summary>
        ReferenceLevelHeadroom = 194,
        
        /// <summary>Specifies the expected dBm unit of the RF signal at the RF input port.</summary>
        ReferenceLevelInDbmUnit = 195,
        
        /// <summary>Specifies which physical analyzer channels correspond to the channels specified in the channel string.</summary>
        SelectedPort = 196,
        
        /// <summary>Specifies whether to enable the computation of all the traces for all carriers and offsets.</summary>
        SEM_AllTracesEnabled = 197,
        
        /// <summary>Specifies the type of amplitude correction that the analyzer applies to the spectrum.</summary>
        SEM_AmplitudeCorrectionType = 198,
        
        /// <summary>Specifies the averaging count, used only when you set the SEM Averaging Enabled attribute to TRUE.</summary>
        SEM_Averaging_Count = 199,
        
        /// <summary>Specifies whether to enable averaging for SEM measurements.</summary>
        SEM_Averaging_Enabled = 200,
        
        /// <summary>Specifies the averaging type the SEM measurement uses when averaging is enabled.</summary>
        SEM_Averaging_Type = 201,
        
        /// <summary>Specifies the integration bandwidth for the carrier.</summary>
        SEM_Carrier_Results_IntegrationBandwidth = 202,
        
        /// <summary>Specifies whether the SEM measurement is enabled.</summary>
        SEM_MeasurementEnabled = 203,
        
        /// <summary>Specifies the number of analysis threads.</summary>
        SEM_NumberofAnalysisThreads = 204,
        
        /// <summary>Specifies the integration bandwidth for the offset channel.</summary>
        SEM_Offset_BandwidthIntegral = 205,
        
        /// <summary>Specifies the number of offsets for the carrier.</summary>
        SEM_Offset_NumberofOffsets = 206,
        
        /// <summary>Specifies the index of the offset configured.</summary>
        SEM_Offset_OffsetIndex = 207,
        
        /// <summary>Specifies the bandwidth, in Hertz, of a filter that the analyzer applies to the spectral region of the specified offset segment starting at the offset start frequency.</summary>
        SEM_Offset_RBWFilter_Bandwidth = 208,
        
        /// <summary>Specifies the type of RBW filter to use to compute the offset power.</summary>
        SEM_Offset_RBWFilter_Type = 209,
        
        /// <summary>Specifies the start frequency of the offset region.</summary>
        SEM_Offset_StartFrequency = 210,
        
        /// <summary>Specifies the stop frequency of the offset region.</summary>
        SEM_Offset_StopFrequency = 211,
        
        /// <summary>Specifies the power units that the measurement uses to report power measurements.</summary>
        SEM_PowerUnits = 212,
        
        /// <summary>Specifies the carrier index.</summary>
        SEM_Result_Carrier_CarrierIndex = 213,
        
        /// <summary>Specifies the number of carriers in the WCDMA SEM measurement.</summary>
        SEM_Result_Carrier_NumberofCarriers = 214,
        
        /// <summary>Specifies the absolute power of the carrier measured during SEM measurements.</summary>
        SEM_Results_Carrier_AbsoluteIntegratedPower = 215,
        
        /// <summary>Specifies the absolute peak power of the carrier measured during SEM measurements.</summary>
        SEM_Results_Carrier_AbsolutePeakPower = 216,
        
        /// <summary>Specifies the peak power frequency of the carrier measured during SEM measurements.</summary>
        SEM_Results_Carrier_PeakFrequency = 217,
        
        /// <summary>Specifies the relative power of the carrier measured during SEM measurements.</summary>
        SEM_Results_Carrier_RelativeIntegratedPower = 218,
        
        /// <summary>Specifies the absolute power of the lower offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_AbsoluteIntegratedPower = 219,
        
        /// <summary>Specifies the absolute peak power of the lower offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_AbsolutePeakPower = 220,
        
        /// <summary>Specifies the margin between the absolute integrated power of the lower offset and the offset limit defined by the SEM mask of WCDMA Base Stations.</summary>
        SEM_Results_LowerOffset_Margin = 221,
        
        /// <summary>Specifies the margin absolute power of the offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_MarginAbsolutePower = 222,
        
        /// <summary>Specifies the margin peak power frequency of the lower offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_MarginFrequency = 223,
        
        /// <summary>Specifies the margin relative power of the offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_MarginRelativePower = 224,
        
        /// <summary>Specifies the measurement status for the SEM measurement in the lower offset in the individual carrier basis.</summary>
        SEM_Results_LowerOffset_MeasurementStatus = 225,
        
        /// <summary>Specifies the peak power frequency of the absolute peak power of the lower offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_PeakFrequency = 226,
        
        /// <summary>Specifies the relative power of the lower offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_RelativeIntegratedPower = 227,
        
        /// <summary>Specifies the relative peak power of the lower offset measured during SEM measurements.</summary>
        SEM_Results_LowerOffset_RelativePeakPower = 228,
        
        /// <summary>Specifies the start frequency of the offset region.</summary>
        SEM_Results_LowerOffset_StartFrequency = 229,
        
        /// <summary>Specifies the stop frequency of the offset region.</summary>
        SEM_Results_LowerOffset_StopFrequency = 230,
        
        /// <summary>Specifies the measurement status for the SEM measurement for overall acquired signal.</summary>
        SEM_Results_MeasurementStatus = 231,
        
        /// <summary>Specifies the number of offsets for the carrier.</summary>
        SEM_Results_Offset_NumberofOffsets = 232,
        
        /// <summary>Specifies the index of the offset configured.</summary>
        SEM_Results__Offset_OffsetIndex = 233,
        
        /// <summary>Specifies the combined power of all carriers measured during SEM measurements.</summary>
        SEM_Results_TotalCarrierPower = 234,
        
        /// <summary>Specifies the absolute power of the upper offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_AbsoluteIntegratedPower = 235,
        
        /// <summary>Specifies the absolute peak power of the upper offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_AbsolutePeakPower = 236,
        
        /// <summary>Specifies the margin between the absolute integrated power of the upper offset and the offset limit defined by the SEM mask of WCDMA Base Station.</summary>
        SEM_Results_UpperOffset_Margin = 237,
        
        /// <summary>Specifies the margin absolute power of the offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_MarginAbsolutePower = 238,
        
        /// <summary>Specifies the margin peak power frequency of the upper offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_MarginFrequency = 239,
        
        /// <summary>Specifies the margin relative power from the mask limit of the offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_MarginRelativePower = 240,
        
        /// <summary>Specifies the measurement status for the SEM measurement in the upper offset in the individual carrier basis.</summary>
        SEM_Results_UpperOffset_MeasurementStatus = 241,
        
        /// <summary>Specifies the peak power frequency of the absolute peak power of the upper offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_PeakFrequency = 242,
        
        /// <summary>Specifies the relative power of the upper offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_RelativeIntegratedPower = 243,
        
        /// <summary>Specifies the relative peak power of the upper offset measured during SEM measurements.</summary>
        SEM_Results_UpperOffset_RelativePeakPower = 244,
        
        /// <summary>Specifies the start frequency of the offset region.</summary>
        SEM_Results_UpperOffset_StartFrequency = 245,
        
        /// <summary>Specifies the stop frequency of the offset region.</summary>
        SEM_Results_UpperOffset_StopFrequency = 246,
        
        /// <summary>Specifies whether RFmx should compute the sweep time.</summary>
        SEM_SweepTime_Auto = 247,
        
        /// <summary>Specifies the sweep time of the analyzer while performing SEM measurement.</summary>
        SEM_SweepTime_Interval = 248,
        
        /// <summary>Specifies the absolute mask in the region where the offset power is measured.</summary>
        SEM_Trace_AbsoluteMaskTrace = 249,
        
        /// <summary>Specifies the relative mask in the region where the offset power is measured.</summary>
        SEM_Trace_RelativeMaskTrace = 250,
        
        /// <summary>Specifies the absolute power of the carrier or the peak absolute power of the offset in the spectrum used to compute the SEM power measurements.</summary>
        SEM_Trace_SpectrumTrace = 251,
        
        /// <summary>Specifies the length of the delay, in seconds, between the selected IQ Power Edge.</summary>
        Trigger_Delay = 252,
        
        /// <summary>Specifies the polarity of the digital edge trigger.</summary>
        Trigger_DigitalEdge_Edge = 253,
        
        /// <summary>Specifies the terminal on which the analyzer expects to receive the digital edge trigger.</summary>
        Trigger_DigitalEdge_Source = 254,
        
        /// <summary>Specifies the level at which the trigger is asserted.</summary>
        Trigger_IQPowerEdge_Level = 255,
        
        /// <summary>Specifies the type of the IQ power edge trigger reference level.</summary>
        Trigger_IQPowerEdge_LevelType = 256,
        
        /// <summary>Specifies whether the analyzer asserts the trigger when the signal crosses the level with a rising slope or a falling slope.</summary>
        Trigger_IQPowerEdge_Slope = 257,
        
        /// <summary>Specifies the source of the signal that the analyzer monitors for an edge to assert the trigger.</summary>
        Trigger_IQPowerEdge_Source = 258,
        
        /// <summary>Minimum Quiet Time is the period of time during which no RF waveform is detected before an RF waveform is detected.</summary>
        Trigger_MinimumQuietTime_Duration = 259,
        
        /// <summary>Specifies whether RFmx computes the Minimum Quiet Time duration (in seconds) every time RFmx is committed.</summary>
        Trigger_MinimumQuietTime_Mode = 260,
        
        /// <summary>Specifies the trigger type for the measurement.</summary>
        Trigger_Type = 261,
    }
}
