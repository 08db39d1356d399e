// Stand-in for InstrumentStudio's RFmx attribute enumerations (the host is not available here).
using System;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    [Flags]
    public enum AttributeAccess
    {
        Read = 1,
        Write = 2,
        GetOperation = 4,
        Fetch = 8,
        Public = 16,
        ReadOnly = Read,
        ReadWrite = Read | Write,
    }

    [Flags]
    public enum UpdateBehavior
    {
        None = 0,
        Immediate = 1 << 0,
        Lazy = 1 << 1,
        Commit = 1 << 2,
        AfterModeCommit = 1 << 3,
        UpdateOnlyAfterCommit = 1 << 4,
        AfterMeasure = 1 << 5,
        OnlyBeforeMeasure = 1 << 6,
        OnMeasureSpectrum = 1 << 7,
        ConfigurationOnly = 1 << 8,
        ResultsOnly = 1 << 9,
        MeasurementOutput = 1 << 10,
        InApplyMeasurementConfigAndAllFetch = 1 << 11,
        ForceDelayForFetch = 1 << 12,
        WriteOnly = 1 << 13,
        NonMemoryless = 1 << 14,
        PreserveAttributeValueOnly = 1 << 15,
        IgnorePropertyCacheAndResetInitComplete = 1 << 16,
        DoesNotInvalidateAllMeasurements = 1 << 17,
        DoesNotInvalidateModeSpecificSettings = 1 << 18,
        DoNotRequestUpdateAndForceSingleAcquisitionForMeasurement = 1 << 19,
    }

    public enum Units
    {
        None,
        Hertz,
        Seconds,
        Decibels,
        DecibelsWithCarrierPower,
        Dbm,
        MeasurementPowerUnits,
        Percentage,
        Ratio,
        Degrees,
        Chips,
        ChipsPerSecond,
    }

    public enum DoubleFormattingMode
    {
        SignificantDigits,
    }

    /// <summary>Tags of the instrument attributes that the host itself creates.</summary>
    public enum InstrAttributeTag
    {
        LORejection_Enabled,
        ForceTrigger,
    }

    public enum AcpPowerReferenceCarrierType { Closest, Highest, Composite, Specific }

    public enum RBWFilterType { FFTBased, Gaussian, Flat }

    public enum AcpMeasurementMethod { Normal, DynamicRange, SequentialFFT }

    public enum AveragingType { RMS, Log, Scalar, Max, Min }

    public enum AmplitudeCorrectionType { RFCenter, SpectrumFrequencyBin }

    public enum OverlapMode { Disabled, Automatic }
}
