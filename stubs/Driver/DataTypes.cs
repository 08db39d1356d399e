// Stand-in for the NI data types that the NI-RFmx driver exchanges (not available here): complex samples,
// complex and analog waveforms, and spectra.
using System.Collections.Generic;

namespace NationalInstruments
{
    public readonly struct ComplexSingle
    {
        public ComplexSingle(float real, float imaginary) => (Real, Imaginary) = (real, imaginary);

        public float Real { get; }
        public float Imaginary { get; }
    }

    public sealed class ComplexWaveform<T>
    {
        public ComplexWaveform(T[] samples, double sampleInterval) => (Samples, SampleInterval) = (samples, sampleInterval);

        public T[] Samples { get; }
        public double SampleInterval { get; } // seconds
    }

    public sealed class AnalogWaveform<T>
    {
        public AnalogWaveform(T[] samples) => Samples = samples;

        public T[] Samples { get; }
    }

    public sealed class Spectrum<T>
    {
        public Spectrum(T[] samples, double startFrequency, double frequencyIncrement) =>
            (Samples, StartFrequency, FrequencyIncrement) = (samples, startFrequency, frequencyIncrement);

        public T[] Samples { get; }
        public double StartFrequency { get; } // Hz
        public double FrequencyIncrement { get; } // Hz
        public string ChannelName { get; set; } = string.Empty;
        public Dictionary<string, object> ExtendedProperties { get; } = new Dictionary<string, object>();
    }
}
