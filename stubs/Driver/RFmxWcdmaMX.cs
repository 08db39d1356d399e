// Stand-in for the NI-RFmx WCDMA driver (not available here): a WCDMA signal configuration that keeps the IQ waveforms
// or spectra given to it by result name, measures them on Initiate and computes the fetched traces from them.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.WcdmaMX
{
    [Flags]
    public enum RFmxWcdmaMXMeasurementTypes { ModAcc = 1 << 2 }

    // Attribute identifiers: the plug-in only casts its own identifiers to this type.
    public enum RFmxWcdmaMXPropertyId { }

    public enum WcdmaMXResultsProperties
    {
        ModAccNumberOfCarriers = 9100001,
        ModAccRmsEvm, ModAccPeakEvm, ModAccRmsMagnitudeError, ModAccRmsPhaseError, ModAccRho,
        ModAccIqOriginOffset, ModAccIqImbalance, ModAccIqQuadratureError, ModAccFrequencyError, ModAccChipRateError,
        ModAccPeakCde, ModAccPeakCdeCode, ModAccPeakCdeBranch,
        ModAccPeakActiveCde, ModAccPeakActiveCdeSpreadingFactor, ModAccPeakActiveCdeCode, ModAccPeakActiveCdeBranch,
        ModAccPschPower, ModAccSschPower, ModAccDpchTimingOffset,
        ModAccPeakRcde, ModAccPeakRcdeSpreadingFactor, ModAccPeakRcdeCode, ModAccPeakRcdeBranch,
        ModAccDetectedChannelNumberOfDetectedChannels, ModAccDetectedChannelSpreadingFactor, ModAccDetectedChannelSpreadingCode,
        ModAccDetectedChannelModulationType, ModAccDetectedChannelBranch
    }

    public enum WcdmaMXCdeBranch { I = 0, Q = 1, Iq = 2 }

    public enum WcdmaMXWcdmaModulationType { BpskQpsk = 0, Qam4_16 = 1, Qam64 = 2 }

    public static class RFmxWcdmaMXExtensions
    {
        public static RFmxWcdmaMX GetWcdmaSignalConfiguration(this RFmxInstrMX session) => session.GetOrAddWcdmaSignal(string.Empty);
        public static RFmxWcdmaMX GetWcdmaSignalConfiguration(this RFmxInstrMX session, string signalName) => session.GetOrAddWcdmaSignal(signalName);
    }

    // Measurements run within Initiate, on the data analysed under the result name: nothing runs in the background.
    public sealed class RFmxWcdmaMX : IDisposable
    {
        private const string ResultPrefix = "result::";
        private const int NoDataToMeasureError = -1;
        private const int MeasurementNotCompleteError = -2;
        private const double AutoLevelMarginDb = 1.0;

        private readonly RFmxInstrMX _session;
        private readonly string _signalName;
        private readonly List<string> _resultNames = new List<string>(); // in the order they were first analysed
        private readonly Dictionary<string, WcdmaMXResultData> _results = new Dictionary<string, WcdmaMXResultData>();
        private double _referenceLevel;

        internal RFmxWcdmaMX(RFmxInstrMX session, string signalName)
        {
            _session = session;
            _signalName = signalName;
            Acp = new RFmxWcdmaMXMeasurement<RFmxWcdmaMXAcpResults>(new RFmxWcdmaMXAcpResults(this));
            Chp = new RFmxWcdmaMXMeasurement<RFmxWcdmaMXSpectrumResults>(new RFmxWcdmaMXSpectrumResults(this));
            ModAcc = new RFmxWcdmaMXMeasurement<RFmxWcdmaMXModAccResults>(new RFmxWcdmaMXModAccResults(this));
            Obw = new RFmxWcdmaMXMeasurement<RFmxWcdmaMXSpectrumResults>(new RFmxWcdmaMXSpectrumResults(this));
            Qevm = new RFmxWcdmaMXMeasurement<RFmxWcdmaMXModulationResults>(new RFmxWcdmaMXModulationResults(this));
            Sem = new RFmxWcdmaMXMeasurement<RFmxWcdmaMXSemResults>(new RFmxWcdmaMXSemResults(this));
        }

        public RFmxWcdmaMXMeasurement<RFmxWcdmaMXAcpResults> Acp { get; }
        public RFmxWcdmaMXMeasurement<RFmxWcdmaMXSpectrumResults> Chp { get; }
        public RFmxWcdmaMXMeasurement<RFmxWcdmaMXModAccResults> ModAcc { get; }
        public RFmxWcdmaMXMeasurement<RFmxWcdmaMXSpectrumResults> Obw { get; }
        public RFmxWcdmaMXMeasurement<RFmxWcdmaMXModulationResults> Qevm { get; }
        public RFmxWcdmaMXMeasurement<RFmxWcdmaMXSemResults> Sem { get; }

        internal bool IsCommitted { get; private set; }
        internal string ActiveResultName { get; private set; } = string.Empty;

        public static string BuildCarrierString(string selectorString, int carrierNumber) => SelectorStringUtility.AppendSelectorString(selectorString, "carrier" + carrierNumber);
        public static string BuildOffsetString(string selectorString, int offsetNumber) => SelectorStringUtility.AppendSelectorString(selectorString, "offset" + offsetNumber);
        public static string BuildChannelString(string selectorString, int channelNumber) => SelectorStringUtility.AppendSelectorString(selectorString, "channel" + channelNumber);
        public static string BuildResultString(string resultName) => string.IsNullOrEmpty(resultName) ? string.Empty : ResultPrefix + resultName;

        // Analysing replaces what was kept under the result name (reset is always treated as true).
        public int AnalyzeIQ1Waveform(string selectorString, string resultName, ComplexWaveform<ComplexSingle> waveform, bool reset, int reserved)
        {
            var copy = new ComplexWaveform<ComplexSingle>((ComplexSingle[])waveform.Samples.Clone(), waveform.SampleInterval);
            Store(resultName, new WcdmaMXResultData { Iq = copy });
            return 0;
        }

        // The spectrum is in dBm.
        public int AnalyzeSpectrum1Waveform(string selectorString, string resultName, Spectrum<float> spectrum, bool reset, int reserved)
        {
            var copy = new Spectrum<float>((float[])spectrum.Samples.Clone(), spectrum.StartFrequency, spectrum.FrequencyIncrement);
            Store(resultName, new WcdmaMXResultData { Spectrum = copy });
            return 0;
        }

        public int Initiate(string selectorString, string resultName)
        {
            IsCommitted = true;
            ActiveResultName = resultName;
            if (!_results.TryGetValue(resultName, out WcdmaMXResultData data))
                return NoDataToMeasureError;
            data.Measured = true;
            return 0;
        }

        public int Commit(string selectorString)
        {
            IsCommitted = true;
            return 0;
        }

        public int AbortMeasurements(string selectorString) => 0;
        public int SendSoftwareEdgeTrigger() => 0;
        public int WaitForMeasurementComplete(string selectorString, double timeout) => IsMeasured(selectorString) ? 0 : MeasurementNotCompleteError;

        public int CheckMeasurementStatus(string selectorString, ref bool isDone)
        {
            isDone = IsMeasured(selectorString);
            return 0;
        }

        public int GetAllNamedResultNames(string selectorString, ref string[] resultNames, ref bool defaultResultExists)
        {
            resultNames = _resultNames.Where(name => name.Length > 0).ToArray();
            defaultResultExists = _results.ContainsKey(string.Empty);
            return 0;
        }

        // Every measurement runs on Initiate, so which are selected changes nothing.
        public int SelectMeasurements(string selectorString, RFmxWcdmaMXMeasurementTypes measurements, bool enableAllTraces) => 0;

        // No attribute values are kept, so every attribute already has its default value.
        public int ResetAttribute(string selectorString, RFmxWcdmaMXPropertyId attributeId) => 0;

        // Reference level (dBm) = peak power of the kept data, rounded to 0.01 dB and then up, plus a 1 dB margin; kept as the signal's reference level.
        public int AutoLevel(string selectorString, double measurementInterval, ref double referenceLevel)
        {
            if (!_results.TryGetValue(GetSpecifierValue(selectorString, ResultPrefix) ?? ActiveResultName, out WcdmaMXResultData data))
                return NoDataToMeasureError;
            _referenceLevel = Math.Ceiling(Math.Round(WcdmaMXSignalProcessing.PeakPowerDbm(data, measurementInterval), 2)) + AutoLevelMarginDb;
            referenceLevel = _referenceLevel;
            return 0;
        }

        // The level the last auto level computed (0 before any).
        public int GetReferenceLevel(string selectorString, out double referenceLevel)
        {
            referenceLevel = _referenceLevel;
            return 0;
        }

        public int GetSelectedPorts(string selectorString, out string selectedPorts)
        {
            selectedPorts = string.Empty;
            return 0;
        }

        public void Dispose() => _session.RemoveWcdmaSignal(_signalName, this);

        // The value of the "prefix..." part of a selector string ("signal::S/result::R/carrier0"), or null if absent.
        internal static string GetSpecifierValue(string selectorString, string prefix)
        {
            string part = selectorString.Split('/').FirstOrDefault(p => p.StartsWith(prefix, StringComparison.Ordinal));
            return part?.Substring(prefix.Length);
        }

        // The data of the result named in the selector (the default result when none is named); throws when it was not measured.
        internal WcdmaMXResultData GetMeasuredResult(string selectorString)
        {
            string name = GetSpecifierValue(selectorString, ResultPrefix) ?? string.Empty;
            if (!_results.TryGetValue(name, out WcdmaMXResultData data) || !data.Measured)
                throw new InvalidOperationException($"WCDMA signal \"{_signalName}\": result \"{name}\" was not measured (analyse data under it and initiate first).");
            return data;
        }

        private bool IsMeasured(string selectorString) =>
            _results.TryGetValue(GetSpecifierValue(selectorString, ResultPrefix) ?? string.Empty, out WcdmaMXResultData data) && data.Measured;

        private void Store(string resultName, WcdmaMXResultData data)
        {
            if (!_results.ContainsKey(resultName))
                _resultNames.Add(resultName);
            _results[resultName] = data;
            ActiveResultName = resultName;
        }
    }

    // What a result holds: an IQ waveform or a spectrum (dBm), and whether it was measured.
    internal sealed class WcdmaMXResultData
    {
        public ComplexWaveform<ComplexSingle> Iq;
        public Spectrum<float> Spectrum;
        public bool Measured;
    }
}
