/*
 * Drives ModeOperations, created from the loaded mode factory, against RFmxInstrMX instruments
 * opened as "Test". The tests cover the measurement-done state and result lists, monitor mode, and
 * selector and snapshot strings. They also cover results following a signal's commit state, ACP
 * plot specifiers, SEM mask names, and static fetch helpers compared with direct driver fetches.
 * Tests that need a fresh instance create it from the factory and initialize it with a signal name
 * and an instrument before any other call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.WcdmaMX;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Tests
{
    public class ModeOperationsTests
    {
        /// <summary>
        /// The factory result is cast to the concrete ModeOperations so the tests can reach members
        /// such as ChangeResult and the fetch methods.
        /// </summary>
        private static ModeOperations Open(RFmxInstrMX instrument, string signalName)
        {
            var modeOperations = (ModeOperations)TestHost.LoadModeFactory().Value.CreateModeOperations();
            modeOperations.Initialize(signalName, instrument);
            return modeOperations;
        }

        [Fact]
        public void AfterAnalysingAndInitiatingTheMeasurementIsDoneAndTheNamedResultIsListedAfterTheActiveOne()
        {
            var modeOperations = Open(new RFmxInstrMX("Test", string.Empty), "S");
            modeOperations.ChangeResult(new Result("R1", ResultType.Named));
            // Selecting a named result alone does not mark the measurement as done.
            Assert.False(modeOperations.IsMeasurementDone());

            modeOperations.AnalyzeIQWaveform(TestHost.QpskWaveform());
            Assert.Equal(0, modeOperations.Initiate());

            // Initiate and WaitForMeasurementComplete both return status 0. Only after both calls
            // is the measurement reported done.
            Assert.Equal(0, modeOperations.WaitForMeasurementComplete(1, null));
            Assert.True(modeOperations.IsMeasurementDone());
            // The active result, named with the empty string, is listed before the named result
            // R1.
            Assert.Equal(new[] { ("", ResultType.Active), ("R1", ResultType.Named) },
                modeOperations.GetAllResults().Select(result => (result.ResultName, result.ResultType)));
        }

        [Fact]
        public void InMonitorModeAnAnalysedSpectrumIsMeasuredUnderTheGivenResult()
        {
            var modeOperations = (ModeOperations)TestHost.LoadModeFactory().Value.CreateModeOperations();
            // Monitor mode takes the result at initialization instead of through ChangeResult. The
            // signal and result names are then readable straight away.
            modeOperations.InitializeForMonitorMode("S", new Result("R", ResultType.Named), new RFmxInstrMX("Test", string.Empty));
            Assert.Equal(("S", "R"), (modeOperations.ActiveSignalName, modeOperations.CurrentResultName));

            modeOperations.AnalyzeSpectrumWaveform(new Spectrum<float>(new float[] { -60, -10, -60 }, 1e9, 1e6));
            // Analysing the spectrum does not mark the measurement done; only Initiate does.
            Assert.False(modeOperations.IsMeasurementDone());
            Assert.Equal(0, modeOperations.Initiate());
            Assert.True(modeOperations.IsMeasurementDone());
        }

        [Fact]
        public void SelectorStringsHoldTheSignalResultCarrierOffsetAndChannelSpecifiers()
        {
            var modeOperations = Open(new RFmxInstrMX("Test", string.Empty), "S");
            modeOperations.ChangeResult(new Result("R", ResultType.Named));
            // Traced key by key: WCDMASignal gives "signal::S", WCDMAResult gives "result::R",
            // ACPCarrier 1 gives "carrier1", ACPOffset 2 gives "offset2" and ChannelResult 3 gives
            // "channel3". The "Other" key adds nothing, and the parts are joined with "/".
            var dictionary = new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "ACPCarrier", 1 }, { "ACPOffset", 2 }, { "ChannelResult", 3 }, { "Other", 4 } };

            modeOperations.GetSelectorString(dictionary, out string selectorString);
            Assert.Equal("signal::S/result::R/carrier1/offset2/channel3", selectorString);
            // With only CarrierResult present, the string is "carrier0" with no signal or result
            // prefix.
            modeOperations.GetSelectorString(new Dictionary<string, int> { { "CarrierResult", 0 } }, out selectorString);
            Assert.Equal("carrier0", selectorString);

            modeOperations.ChangeResult(new Result("R", ResultType.Snapshot) { SnapshotResultName = "Snap" });
            // For a snapshot result, the result specifier uses SnapshotResultName ("Snap"), not
            // the result name "R".
            modeOperations.GetSelectorString(new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, out selectorString);
            Assert.Equal("signal::S/result::Snap", selectorString);
            string signalOnly = "signal::S";
            // A string that holds only the signal gets "/result::Snap" appended. A string that
            // already holds the result is left unchanged.
            modeOperations.GetSnapshotStringSpecifiers(new Dictionary<string, int> { { "WCDMASignal", 0 } }, ref signalOnly);
            Assert.Equal("signal::S/result::Snap", signalOnly);
            string withResult = "signal::S/result::Snap";
            modeOperations.GetSnapshotStringSpecifiers(new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, ref withResult);
            Assert.Equal("signal::S/result::Snap", withResult);
        }

        [Fact]
        public void ResultsListTheActiveResultFirstLabelTheDefaultResultAndFollowTheSignalsCommitState()
        {
            var instrument = new RFmxInstrMX("Test", string.Empty);
            var signal = instrument.GetWcdmaSignalConfiguration("S");
            // IQ waveforms are analysed for the empty-named result and for R1, and the signal is
            // then committed.
            signal.AnalyzeIQ1Waveform(string.Empty, string.Empty, TestHost.QpskWaveform(), true, 0);
            signal.AnalyzeIQ1Waveform(string.Empty, "R1", TestHost.QpskWaveform(), true, 0);
            signal.Commit(string.Empty);

            var committed = Open(instrument, "S");
            // Opening the committed signal makes R1 current. R1 is listed first as the active
            // result with display name "R1", and the empty-named result follows as a named result
            // shown as "**Result".
            Assert.Equal("R1", committed.CurrentResultName);
            Assert.Equal(new[] { ("R1", "R1", ResultType.Active), ("", "**Result", ResultType.Named) },
                committed.GetAllResults().Select(result => (result.ResultName, result.DisplayName, result.ResultType)));

            // Switching to a signal named "Uncommitted" resets the current result to the empty
            // name and lists only that one.
            committed.ChangeSignalConfigurationName("Uncommitted", instrument);
            Assert.Equal("Uncommitted", committed.ActiveSignalName);
            Assert.Equal(string.Empty, committed.CurrentResultName);
            Assert.Equal(new[] { "" }, committed.GetAllResults().Select(result => result.ResultName));
        }

        [Fact]
        public void AcpAbsolutePowersComeInReverseOrderWithTheLowerAndUpperSideOfAnOffsetSharingAPlotVisualSpecifier()
        {
            var modeOperations = (ModeOperations)TestHost.Measured().ModeOperations;

            // Five selector strings are given: one carrier, then two strings for each of two
            // offsets. The call returns status 0.
            Assert.Equal(0, modeOperations.FetchAcpAbsolutePowersTrace(new[] { "carrier0", "offset0", "offset0", "offset1", "offset1" }, 1, out var spectra));

            // The specifiers 2, 2, 1, 1, 0 match the input read backwards. The offset1 pair gets
            // 2, the offset0 pair gets 1 and the carrier gets 0, so both sides of an offset share
            // one value.
            Assert.Equal(new object[] { 2, 2, 1, 1, 0 }, spectra.Select(spectrum => spectrum.ExtendedProperties["PlotVisualSpecifier"]));
            // A null selector array throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => modeOperations.FetchAcpAbsolutePowersTrace(null, 1, out _));
        }

        [Fact]
        public void SemMasksAreNamed()
        {
            var modeOperations = (ModeOperations)TestHost.Measured().ModeOperations;
            Spectrum<float> absoluteMask = null, relativeMask = null;

            // Both spectra start as null and are filled by reference.
            modeOperations.FetchSemAbsoluteMaskTrace(string.Empty, 1, ref absoluteMask);
            modeOperations.FetchSemRelativeMaskTrace(string.Empty, 1, ref relativeMask);

            // The channel names are the AbsoluteMask and RelativeMask texts from Strings.
            Assert.Equal("Absolute Mask", absoluteMask.ChannelName);
            Assert.Equal("Relative Mask", relativeMask.ChannelName);
        }

        [Fact]
        public void StaticModeOperationsHandOnWhatTheDriverFetches()
        {
            var instrument = new RFmxInstrMX("Test", string.Empty);
            // The host is measured on this same instrument, so the direct driver fetches below
            // read the same measurement as the static helpers.
            var host = TestHost.Measured(instrument);
            var signal = instrument.GetWcdmaSignalConfiguration();
            ComplexSingle[] driverConstellation = null;
            signal.ModAcc.Results.FetchConstellationTrace(string.Empty, 1, ref driverConstellation);
            AnalogWaveform<float> driverEvm = null;
            signal.Qevm.Results.FetchEvmTrace(string.Empty, 1, ref driverEvm);

            // The constellation helper takes an array of selector strings. One selector yields one
            // entry, which Single checks.
            StaticModeOperations.FetchModAccConstellationTrace(host.DriverOperations, new[] { string.Empty }, 1, out var constellation);
            AnalogWaveform<float> evm = null;
            StaticModeOperations.FetchQEVMEVMTrace(host.DriverOperations, string.Empty, 1, ref evm);

            Assert.Equal(driverConstellation, constellation.Single().Data);
            Assert.Equal(driverEvm.Samples, evm.Samples);
        }
    }
}
