using System;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using Xunit;

// Mono's MEF makes its metadata views with Reflection.Emit, which is not safe to run from parallel tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Tests
{
    /// <summary>Joins the plug-in as InstrumentStudio does, through the host stand-in.</summary>
    internal static class TestHost
    {
        public static Lazy<IModeFactory, IModeFactoryInformation> LoadModeFactory()
        {
            // The plug-in is loaded by assembly path and mode name, as the host loads it.
            return ModeHost.LoadModeFactory(typeof(ModeFactory).Assembly.Location, "Wcdma");
        }

        public static ModeHost Open(RFmxInstrMX instrument = null)
        {
            // Each call loads the factory again and builds a fresh host, so tests share no
            // attribute state.
            var host = new ModeHost(LoadModeFactory().Value);
            host.Open(instrument ?? new RFmxInstrMX("Test", string.Empty), string.Empty);
            return host;
        }

        /// <summary>A host whose mode operations analysed a QPSK waveform and initiated.</summary>
        public static ModeHost Measured(RFmxInstrMX instrument = null)
        {
            var host = Open(instrument);
            // Analysis and initiation only, with no wait for completion.
            host.ModeOperations.AnalyzeIQWaveform(QpskWaveform());
            host.ModeOperations.Initiate();
            return host;
        }

        public static T Attribute<T>(this ModeHost host, AttributeTag tag)
        {
            // The cast throws InvalidCastException when the attribute is not of type T.
            return (T)host.AllAttributes.GetAttributeFromTag(tag.ToString());
        }

        public static bool IsVisible(this ModeHost host, IDriverAttribute attribute)
        {
            // Only visibility is used; the second result of the check is discarded.
            attribute.StateChecker.CheckState(host.AllAttributes, host.DeviceCapabilities, out bool visible, out _);
            return visible;
        }

        /// <summary>QPSK chips at four samples a chip, 0.1 V.</summary>
        public static ComplexWaveform<ComplexSingle> QpskWaveform()
        {
            // A fixed seed gives the same waveform on every run, so results are repeatable.
            var random = new Random(7);
            var samples = Enumerable.Range(0, 512).SelectMany(chip =>
            {
                var symbol = new ComplexSingle(random.Next(2) == 0 ? -0.0707f : 0.0707f, random.Next(2) == 0 ? -0.0707f : 0.0707f);
                return Enumerable.Repeat(symbol, 4);
            }).ToArray();
            // 15.36 MS/s is four samples per chip at 3.84 Mcps. 512 chips give 2048 samples, about
            // 133.3 µs.
            return new ComplexWaveform<ComplexSingle>(samples, 1 / 15.36e6);
        }
    }
}
