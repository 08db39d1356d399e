// Stand-in for the NI-RFmx WCDMA driver's measurement results (not available here): each fetch computes its trace from
// the data measured under the result named in the selector, and throws when that result was not measured.
using System;
using System.Linq;
using static NationalInstruments.RFmx.WcdmaMX.WcdmaMXSignalProcessing;

namespace NationalInstruments.RFmx.WcdmaMX
{
    public sealed class RFmxWcdmaMXMeasurement<TResults>
    {
        internal RFmxWcdmaMXMeasurement(TResults results) => Results = results;

        public TResults Results { get; }
    }

    // Chp and Obw: the trace is the power spectrum (dBm per bin) of the measured data.
    public class RFmxWcdmaMXSpectrumResults
    {
        internal RFmxWcdmaMXSpectrumResults(RFmxWcdmaMX signal) => Signal = signal;

        internal RFmxWcdmaMX Signal { get; }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            spectrum = PowerSpectrum(Signal.GetMeasuredResult(selectorString));
            return 0;
        }
    }

    public sealed class RFmxWcdmaMXAcpResults : RFmxWcdmaMXSpectrumResults
    {
        internal RFmxWcdmaMXAcpResults(RFmxWcdmaMX signal) : base(signal) { }

        // The part of the power spectrum in the band of the trace: 0 = carrier, 2k-1 / 2k = lower / upper offset k.
        public int FetchAbsolutePowersTrace(string selectorString, double timeout, int traceIndex, ref Spectrum<float> spectrum)
        {
            Spectrum<float> power = PowerSpectrum(Signal.GetMeasuredResult(selectorString));
            int offset = (traceIndex + 1) / 2;
            int side = traceIndex % 2 == 1 ? -1 : 1;
            double centre = CentreFrequency(power) + side * offset * ChannelSpacing;
            spectrum = Band(power, centre, ChipRate);
            return 0;
        }
    }

    public sealed class RFmxWcdmaMXSemResults
    {
        private readonly RFmxWcdmaMX _signal;

        internal RFmxWcdmaMXSemResults(RFmxWcdmaMX signal) => _signal = signal;

        // The power spectrum (dBm), the relative mask (dBc over the frequency axis) and the absolute mask (spectrum peak plus relative mask, dBm).
        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum, ref Spectrum<float> relativeMask, ref Spectrum<float> absoluteMask)
        {
            Spectrum<float> power = PowerSpectrum(_signal.GetMeasuredResult(selectorString));
            double centre = CentreFrequency(power);
            float peak = power.Samples.Length > 0 ? power.Samples.Max() : 0f;
            float[] relative = new float[power.Samples.Length];
            for (int i = 0; i < relative.Length; i++)
                relative[i] = RelativeMaskDbc(power.StartFrequency + i * power.FrequencyIncrement - centre);
            spectrum = power;
            relativeMask = new Spectrum<float>(relative, power.StartFrequency, power.FrequencyIncrement);
            absoluteMask = new Spectrum<float>(relative.Select(limit => peak + limit).ToArray(), power.StartFrequency, power.FrequencyIncrement);
            return 0;
        }
    }

    // ModAcc and Qevm: computed from the IQ samples normalised to unit RMS, against the nearest QPSK point of each sample.
    public class RFmxWcdmaMXModulationResults
    {
        internal RFmxWcdmaMXModulationResults(RFmxWcdmaMX signal) => Signal = signal;

        internal RFmxWcdmaMX Signal { get; }

        public int FetchConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] constellation)
        {
            constellation = NormalisedSamples(Signal.GetMeasuredResult(selectorString));
            return 0;
        }

        // EVM of each sample, in %.
        public int FetchEvmTrace(string selectorString, double timeout, ref AnalogWaveform<float> evm)
        {
            evm = ErrorTrace(Signal.GetMeasuredResult(selectorString), (re, im, refRe, refIm) => 100 * Math.Sqrt((re - refRe) * (re - refRe) + (im - refIm) * (im - refIm)));
            return 0;
        }

        // Magnitude error of each sample, in % of the (unit) reference magnitude.
        public int FetchMagnitudeErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> magnitudeError)
        {
            magnitudeError = ErrorTrace(Signal.GetMeasuredResult(selectorString), (re, im, refRe, refIm) => 100 * (Math.Sqrt(re * re + im * im) - 1));
            return 0;
        }

        // Phase error of each sample, in degrees within (-180, 180].
        public int FetchPhaseErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> phaseError)
        {
            phaseError = ErrorTrace(Signal.GetMeasuredResult(selectorString), (re, im, refRe, refIm) =>
            {
                double degrees = (Math.Atan2(im, re) - Math.Atan2(refIm, refRe)) * 180 / Math.PI;
                return degrees > 180 ? degrees - 360 : degrees <= -180 ? degrees + 360 : degrees;
            });
            return 0;
        }
    }

    public sealed class RFmxWcdmaMXModAccResults : RFmxWcdmaMXModulationResults
    {
        internal RFmxWcdmaMXModAccResults(RFmxWcdmaMX signal) : base(signal) { }

        // Relative code domain error per code (dB), spreading factor 16.
        public int FetchRcdeTrace(string selectorString, double timeout, ref float[] rcde)
        {
            rcde = RcdeTrace(Signal.GetMeasuredResult(selectorString));
            return 0;
        }
    }

    // The computations behind the fetches. Power of an IQ sample (volts across 50 ohm): P(dBm) = 10 log10((I^2 + Q^2) / (2 * 50) / 1 mW).
    internal static class WcdmaMXSignalProcessing
    {
        internal const double ChipRate = 3.84e6;
        internal const double ChannelSpacing = 5e6;
        private const double LoadResistance = 50;
        private const double MinimumPowerWatts = 1e-20;
        private const int MaximumSegmentLength = 1024;
        private const int RcdeSpreadingFactor = 16;
        private const double MinimumRcdeRatio = 1e-15;

        internal static double PowerDbm(double real, double imaginary) => WattsToDbm((real * real + imaginary * imaginary) / (2 * LoadResistance));

        // Peak sample power (dBm) over the first measurementInterval seconds of the IQ data (all if not positive), or the spectrum peak.
        internal static double PeakPowerDbm(WcdmaMXResultData data, double measurementInterval)
        {
            if (data.Iq == null)
                return data.Spectrum.Samples.Length > 0 ? data.Spectrum.Samples.Max() : WattsToDbm(0);
            ComplexSingle[] samples = data.Iq.Samples;
            int count = measurementInterval > 0 ? (int)Math.Min(samples.Length, Math.Max(1, Math.Round(measurementInterval / data.Iq.SampleInterval))) : samples.Length;
            return count > 0 ? samples.Take(count).Max(s => PowerDbm(s.Real, s.Imaginary)) : WattsToDbm(0);
        }

        // A new spectrum: a copy of the analysed spectrum, or the power (dBm per bin) of the IQ data, averaged over segments
        // of up to 1024 samples (L), from -fs/2 to fs/2 - fs/L. The bins add up to the mean power of the samples.
        internal static Spectrum<float> PowerSpectrum(WcdmaMXResultData data)
        {
            if (data.Iq == null)
                return new Spectrum<float>((float[])data.Spectrum.Samples.Clone(), data.Spectrum.StartFrequency, data.Spectrum.FrequencyIncrement);

            ComplexSingle[] samples = data.Iq.Samples;
            if (samples.Length == 0)
                return new Spectrum<float>(new float[0], 0, 1.0 / data.Iq.SampleInterval);
            int length = 1;
            while (length * 2 <= Math.Min(samples.Length, MaximumSegmentLength))
                length *= 2;
            int segments = samples.Length / length;
            double[] power = new double[length];
            double[] re = new double[length];
            double[] im = new double[length];
            for (int segment = 0; segment < segments; segment++)
            {
                for (int n = 0; n < length; n++)
                {
                    re[n] = samples[segment * length + n].Real;
                    im[n] = samples[segment * length + n].Imaginary;
                }
                Transform(re, im, fourier: true);
                for (int k = 0; k < length; k++)
                    power[k] += re[k] * re[k] + im[k] * im[k];
            }

            float[] dbm = new float[length];
            double scale = 1.0 / ((double)length * length * segments * 2 * LoadResistance);
            for (int k = 0; k < length; k++)
                dbm[k] = (float)WattsToDbm(power[(k + length / 2) % length] * scale);
            double increment = 1.0 / data.Iq.SampleInterval / length;
            return new Spectrum<float>(dbm, -(length / 2) * increment, increment);
        }

        internal static double CentreFrequency(Spectrum<float> spectrum) => spectrum.StartFrequency + (spectrum.Samples.Length - 1) * spectrum.FrequencyIncrement / 2;

        // A new spectrum with the bins of the given one that lie within centre ± width / 2 (none if the band lies outside).
        internal static Spectrum<float> Band(Spectrum<float> spectrum, double centre, double width)
        {
            double increment = spectrum.FrequencyIncrement;
            int first = Math.Max(0, (int)Math.Ceiling((centre - width / 2 - spectrum.StartFrequency) / increment));
            int last = Math.Min(spectrum.Samples.Length - 1, (int)Math.Floor((centre + width / 2 - spectrum.StartFrequency) / increment));
            float[] samples = new float[Math.Max(0, last - first + 1)];
            if (samples.Length > 0)
                Array.Copy(spectrum.Samples, first, samples, 0, samples.Length);
            double startFrequency = samples.Length > 0 ? spectrum.StartFrequency + first * increment : centre - width / 2;
            return new Spectrum<float>(samples, startFrequency, increment);
        }

        // 0 dBc within half a channel spacing of the carrier, then -30 dBc falling 10 dB per MHz, down to -70 dBc.
        internal static float RelativeMaskDbc(double frequencyOffset)
        {
            double beyondChannel = Math.Abs(frequencyOffset) - ChannelSpacing / 2;
            return beyondChannel <= 0 ? 0f : (float)Math.Max(-70, -30 - 10 * beyondChannel / 1e6);
        }

        internal static ComplexSingle[] NormalisedSamples(WcdmaMXResultData data)
        {
            if (data.Iq == null)
                throw new InvalidOperationException("The result was measured on a spectrum: modulation results need IQ data.");
            ComplexSingle[] samples = data.Iq.Samples;
            double meanPower = samples.Length > 0 ? samples.Average(s => (double)s.Real * s.Real + (double)s.Imaginary * s.Imaginary) : 0;
            double scale = meanPower > 0 ? 1 / Math.Sqrt(meanPower) : 0;
            return samples.Select(s => new ComplexSingle((float)(s.Real * scale), (float)(s.Imaginary * scale))).ToArray();
        }

        // error(re, im, refRe, refIm) of each normalised sample against its nearest QPSK point (unit magnitude).
        internal static AnalogWaveform<float> ErrorTrace(WcdmaMXResultData data, Func<double, double, double, double, double> error)
        {
            float[] trace = NormalisedSamples(data).Select(s => (float)error(s.Real, s.Imaginary, NearestQpsk(s.Real), NearestQpsk(s.Imaginary))).ToArray();
            return new AnalogWaveform<float>(trace);
        }

        // Per Walsh-Hadamard code of spreading factor 16: the mean power of the error vector despread by that code
        // (blocks of 16 samples), relative to the unit reference power per sample, in dB.
        internal static float[] RcdeTrace(WcdmaMXResultData data)
        {
            ComplexSingle[] samples = NormalisedSamples(data);
            int blocks = samples.Length / RcdeSpreadingFactor;
            if (blocks == 0)
                return new float[0];
            double[] errorPower = new double[RcdeSpreadingFactor];
            double[] re = new double[RcdeSpreadingFactor];
            double[] im = new double[RcdeSpreadingFactor];
            for (int block = 0; block < blocks; block++)
            {
                for (int n = 0; n < RcdeSpreadingFactor; n++)
                {
                    ComplexSingle s = samples[block * RcdeSpreadingFactor + n];
                    re[n] = s.Real - NearestQpsk(s.Real);
                    im[n] = s.Imaginary - NearestQpsk(s.Imaginary);
                }
                Transform(re, im, fourier: false);
                for (int code = 0; code < RcdeSpreadingFactor; code++)
                    errorPower[code] += (re[code] * re[code] + im[code] * im[code]) / ((double)RcdeSpreadingFactor * RcdeSpreadingFactor);
            }
            return errorPower.Select(p => (float)(10 * Math.Log10(Math.Max(p / blocks, MinimumRcdeRatio)))).ToArray();
        }

        private static double NearestQpsk(double component) => (component < 0 ? -1 : 1) / Math.Sqrt(2);

        private static double WattsToDbm(double watts) => 10 * Math.Log10(Math.Max(watts, MinimumPowerWatts) / 1e-3);

        // In place, unscaled, length a power of two: the radix-2 FFT, or with fourier false (no bit-reversal reordering, every
        // twiddle factor 1) the fast Walsh-Hadamard transform in natural order, applied to re and im alike.
        private static void Transform(double[] re, double[] im, bool fourier)
        {
            int n = re.Length;
            for (int i = 1, j = 0; fourier && i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                    j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    (re[i], re[j]) = (re[j], re[i]);
                    (im[i], im[j]) = (im[j], im[i]);
                }
            }
            for (int size = 2; size <= n; size *= 2)
            {
                double angle = fourier ? -2 * Math.PI / size : 0;
                for (int start = 0; start < n; start += size)
                {
                    for (int k = 0; k < size / 2; k++)
                    {
                        double wr = Math.Cos(angle * k), wi = Math.Sin(angle * k);
                        int a = start + k, b = a + size / 2;
                        double xr = re[b] * wr - im[b] * wi, xi = re[b] * wi + im[b] * wr;
                        re[b] = re[a] - xr;
                        im[b] = im[a] - xi;
                        re[a] += xr;
                        im[a] += xi;
                    }
                }
            }
        }
    }
}
