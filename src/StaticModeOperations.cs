/*
 * Static entry points that fetch WCDMA spectra and traces for a driver session by reaching through
 * IDriverOperations to its mode operations. Each method casts ModeOperations to
 * IModeOperationsInternal, forwards its selector, timeout and output argument, and returns the int
 * status of the inner call. The spectrum group covers ACP, CHP, OBW and SEM, including the SEM
 * absolute and relative mask traces; the trace group covers ModAcc and QEVM constellation, EVM,
 * magnitude-error and phase-error data plus the ModAcc RCDE trace.
 */
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma
{
    public static class StaticModeOperations
    {
        #region FetchSpectrum APIs

        /// <summary>
        /// The cast throws InvalidCastException if the session's mode operations do not implement
        /// IModeOperationsInternal; ref lets the inner call fill or replace the caller's spectrum.
        /// </summary>
        public static int FetchAcpSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchAcpSpectrum(selectorString, timeout, ref spectrum);

        }

        /// <summary>
        /// Unlike the single-spectrum fetches, this passes every selector string and returns an
        /// array of spectra through out, so nothing the caller held is read.
        /// </summary>
        public static int FetchAcpAbsolutePowersTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchAcpAbsolutePowersTrace(selectorStrings, timeout, out spectrums);
        }

        public static int FetchChpSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchChpSpectrum(selectorString, timeout, ref spectrum);
        }

        public static int FetchObwSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchObwSpectrum(selectorString, timeout, ref spectrum);
        }

        public static int FetchSemSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchSemSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// The mask traces come back in the same Spectrum&lt;float&gt; form as the measured SEM
        /// spectrum.
        /// </summary>
        public static int FetchSemAbsoluteMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> absoluteMaskTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchSemAbsoluteMaskTrace(selectorString, timeout, ref absoluteMaskTrace);
        }

        public static int FetchSemRelativeMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> relativeMaskTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchSemRelativeMaskTrace(selectorString, timeout, ref relativeMaskTrace);
        }
        #endregion

        #region FetchTrace APIs
        /// <summary>
        /// Only selectorStrings[0] is used; an empty array throws IndexOutOfRangeException and a
        /// null array throws NullReferenceException before the inner call runs.
        /// </summary>
        public static int FetchModAccConstellationTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchModAccConstellationTrace(selectorStrings[0], timeout, out constellationArray);
        }

        /// <summary>
        /// EVM, magnitude-error and phase-error traces use AnalogWaveform&lt;float&gt; passed by
        /// ref, like the spectrum fetches.
        /// </summary>
        public static int FetchModAccEVMTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> evmTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchModAccEVMTrace(selectorString, timeout, ref evmTrace);
        }

        public static int FetchModAccMagnitudeErrorTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> magnitudeErrorTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchModAccMagnitudeErrorTrace(selectorString, timeout, ref magnitudeErrorTrace);
        }

        public static int FetchModAccPhaseErrorTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> phaseErrorTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchModAccPhaseErrorTrace(selectorString, timeout, ref phaseErrorTrace);
        }

        /// <summary>
        /// The caller's ref argument is passed on as out, so whatever value it held is discarded
        /// and replaced by the inner call's result.
        /// </summary>
        public static int FetchModAccRCDETrace(IDriverOperations driverOperations, string selectorString, double timeout, ref PointWaveform rcde)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchModAccRCDETrace(selectorString, timeout, out rcde);
        }

        /// <summary>
        /// Same rule as the ModAcc constellation fetch: only the first selector string is used, and
        /// an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static int FetchQEVMConstellationTrace(IDriverOperations driverOperations, string[] selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchQEVMConstellationTrace(selectorString[0], timeout, out constellationArray);
        }

        public static int FetchQEVMEVMTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> evmTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchQEVMEVMTrace(selectorString, timeout, ref evmTrace);
        }

        public static int FetchQEVMMagnitudeErrorTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> magnitudeErrorTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchQEVMMagnitudeErrorTrace(selectorString, timeout, ref magnitudeErrorTrace);
        }

        public static int FetchQEVMPhaseErrorTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> phaseErrorTrace)
        {
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchQEVMPhaseErrorTrace(selectorString, timeout, ref phaseErrorTrace);
        }
        #endregion
    }
}
