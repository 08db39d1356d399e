// Stand-in for the NI-RFmx instrument session (not available here): it keeps its WCDMA signal configurations by name.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.RFmx.WcdmaMX;

namespace NationalInstruments.RFmx.InstrMX
{
    public enum RFmxInstrMXPersonalities { Wcdma = 1 }

    public enum RFmxInstrMXSignalConfigurationState { Cleared = 0, Committed = 1 }

    /// <summary>
    /// Unlike NI-RFmx, whose constructor opens a session to the named instrument, this one ignores
    /// both arguments.
    /// </summary>
    public sealed class RFmxInstrMX
    {
        private readonly Dictionary<string, RFmxWcdmaMX> _wcdmaSignals = new Dictionary<string, RFmxWcdmaMX>();

        // Nothing is opened: the session only holds the signal configurations.
        public RFmxInstrMX(string resourceName, string options)
        {
        }

        // The signal handle is not modelled: always 0.
        public int GetSignalConfigurationState(string signalSelector, RFmxInstrMXPersonalities personality,
            out RFmxInstrMXSignalConfigurationState state, out ulong signalHandle)
        {
            RFmxWcdmaMX signal = FindSignal(signalSelector, personality);
            state = signal != null && signal.IsCommitted ? RFmxInstrMXSignalConfigurationState.Committed : RFmxInstrMXSignalConfigurationState.Cleared;
            signalHandle = 0;
            return 0;
        }

        public int GetActiveResultName(string signalSelector, RFmxInstrMXPersonalities personality, out string resultName, out int signalCommitted)
        {
            RFmxWcdmaMX signal = FindSignal(signalSelector, personality);
            resultName = signal?.ActiveResultName ?? string.Empty;
            signalCommitted = signal != null && signal.IsCommitted ? 1 : 0;
            return 0;
        }

        internal RFmxWcdmaMX GetOrAddWcdmaSignal(string signalName)
        {
            if (!_wcdmaSignals.TryGetValue(signalName, out RFmxWcdmaMX signal))
                _wcdmaSignals.Add(signalName, signal = new RFmxWcdmaMX(this, signalName));
            return signal;
        }

        internal void RemoveWcdmaSignal(string signalName, RFmxWcdmaMX signal)
        {
            if (_wcdmaSignals.TryGetValue(signalName, out RFmxWcdmaMX known) && known == signal)
                _wcdmaSignals.Remove(signalName);
        }

        private RFmxWcdmaMX FindSignal(string signalSelector, RFmxInstrMXPersonalities personality)
        {
            if (personality != RFmxInstrMXPersonalities.Wcdma)
                return null;
            string signalName = RFmxWcdmaMX.GetSpecifierValue(signalSelector, SelectorStringUtility.SignalPrefix) ?? string.Empty;
            return _wcdmaSignals.TryGetValue(signalName, out RFmxWcdmaMX signal) ? signal : null;
        }
    }
}
