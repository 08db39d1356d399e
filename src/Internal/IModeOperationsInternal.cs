/*
 * Extends IModeOperations with trace and spectrum fetches for ACP, CHP, ModAcc, OBW, QEVM and SEM
 * results. Every method takes a selector and a timeout and returns an int. The fetched data comes
 * back through a ref or out parameter.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;


namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal {
    internal interface IModeOperationsInternal : IModeOperations {
        /// <summary>
        /// With ref, the caller must pass an assigned spectrum variable, which the method may fill
        /// or replace.
        /// </summary>
        int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);
        /// <summary>
        /// Takes several selector strings at once and hands back the spectrums as a new array
        /// through out.
        /// </summary>
        int FetchAcpAbsolutePowersTrace(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);
        int FetchChpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);
        /// <summary>
        /// Constellation points arrive through out as an enumerable of complex-valued waveforms
        /// created by the method.
        /// </summary>
        int FetchModAccConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray);
        int FetchModAccEVMTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmTrace);
        int FetchModAccMagnitudeErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> magnitudeErrorTrace);
        int FetchModAccPhaseErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> phaseErrorTrace);
        /// <summary>
        /// Unlike the other ModAcc traces, RCDE comes back through out as a PointWaveform.
        /// </summary>
        int FetchModAccRCDETrace(string selectorString, double timeout, out PointWaveform rcdeTrace);
        int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);
        int FetchQEVMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray);
        int FetchQEVMEVMTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmTrace);
        int FetchQEVMMagnitudeErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> magnitudeErrorTrace);
        int FetchQEVMPhaseErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> phaseErrorTrace);
        int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace);
        int FetchSemAbsoluteMaskTrace(string selectorString, double timeout, ref Spectrum<float> absoluteMaskTrace);
        int FetchSemRelativeMaskTrace(string selectorString, double timeout, ref Spectrum<float> relativeMaskTrace);
    }
}
