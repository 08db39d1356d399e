/*
 * Wraps a WCDMA signal configuration obtained from an instrument session, tracks which signal and
 * result the caller is working on, and forwards measurement control and trace fetches to it.
 * Initialize, InitializeForMonitorMode or ChangeSignalConfigurationName must run first, since they
 * set Wcdma, which most other methods dereference; Dispose releases it and sets it to null.
 * _activeResult holds the result the session reports as active, while _currentResult is the one
 * Initiate, analysis, waits and status checks name; ChangeResult moves only the latter. Selector
 * strings are built from a dictionary of keys: signal and result keys become signal and result
 * specifiers, while carrier, offset and channel keys append indexed parts. Fetch methods strip the
 * signal specifier before passing a string on.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.WcdmaMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

#pragma warning disable 1591

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal
{
    internal sealed class ModeOperations : IModeOperationsInternal, IModeOperations
    {
        #region Fields

        /// <summary>
        /// Personality passed to the session when querying the signal configuration state and the
        /// active result name.
        /// </summary>
        private readonly RFmxInstrMXPersonalities _personalityID = RFmxInstrMXPersonalities.Wcdma;
        private const string PlotVisualSpecifierTag = "PlotVisualSpecifier";
        private string _activeSignalName = "";
        /// <summary>
        /// Both results start with an empty name; _currentResult is the one named by Initiate, the
        /// analyze calls, WaitForMeasurementComplete and IsMeasurementDone, while _activeResult is
        /// placed first by GetAllResults.
        /// </summary>
        private Result _currentResult = new Result(string.Empty, ResultType.Active);
        private Result _activeResult = new Result(string.Empty, ResultType.Active);

        /// <summary>
        /// Fixed selector keys used only by FetchAcpAbsolutePowersTrace; both keys make
        /// GetStringSpecifiers emit a signal specifier followed by a result specifier, and
        /// GetSelectorString skips these two keys in its loop, so their values have no effect.
        /// </summary>
        private readonly Dictionary<string, int> _acpAbsolutePowersTraceSelectorStringDictionary = new Dictionary<string, int>()
        {
            {"WCDMASignal", 0 },
            {"WCDMAResult", 0 }
        };

        /// <summary>
        /// Channel name given to the waveforms returned by both constellation fetches.
        /// </summary>
        private const string Constellation = "Constellation";

        #endregion

        #region Constructors

        public ModeOperations( RFmxAttributeInfo limitedConfigurationChangeAttributeInfo)
        {
            LimitedConfigurationChangeAttributeInfo = limitedConfigurationChangeAttributeInfo;
        }

        #endregion

        #region Properties

        public string ActiveSignalName => _activeSignalName;

        public string CurrentResultName => _currentResult.ResultName;

        public Result CurrentResult => _currentResult;

        public RFmxInstrMXPersonalities PersonalityID => _personalityID;

        public bool CachedResultAvailable => false;

        public RFmxAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }

        /// <summary>
        /// Set by the initialize and change-signal methods and cleared by Dispose; most members
        /// throw if it is null.
        /// </summary>
        private RFmxWcdmaMX Wcdma { get; set; }

        #endregion

        #region Members
        /// <summary>
        /// Runs the full signal change, including the committed-state query, so the active result
        /// is read back from the session.
        /// </summary>
        public void Initialize(string signalName, RFmxInstrMX instrSession)
        {
            ChangeSignalConfigurationName(signalName, instrSession);
        }

        /// <summary>
        /// Unlike ChangeSignalConfigurationName, the session is not asked for the configuration
        /// state; the caller's result becomes both the active and the current result.
        /// </summary>
        public void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession)
        {
            _activeSignalName = signalName;
            // A null or empty name selects the session's default WCDMA signal configuration; any
            // other name selects that named configuration.
            if (String.IsNullOrEmpty(signalName) || signalName.Equals(String.Empty))
                Wcdma = instrSession.GetWcdmaSignalConfiguration();
            else
                Wcdma = instrSession.GetWcdmaSignalConfiguration(signalName);
            _activeResult = result;
            _currentResult = result;
        }

        public void ChangeSignalConfigurationName(string newSignalName, RFmxInstrMX instrSession)
        {
            _activeSignalName = newSignalName;
            if (String.IsNullOrEmpty(newSignalName) || newSignalName.Equals(String.Empty))
                Wcdma = instrSession.GetWcdmaSignalConfiguration();
            else
                Wcdma = instrSession.GetWcdmaSignalConfiguration(newSignalName);
            // Starts as Cleared so that if the state query throws, the active result falls back to
            // an empty name.
            RFmxInstrMXSignalConfigurationState state = RFmxInstrMXSignalConfigurationState.Cleared;
            ulong handle = 0;

            try
            {
                string signalString = SelectorStringUtility.BuildSignalString(_activeSignalName);
                // Errors from the query are swallowed, leaving state at Cleared.
                instrSession.GetSignalConfigurationState(signalString, _personalityID, out state, out handle);
            }
            catch (Exception)
            {
                // Ignore the errors.
            }

            // Only a committed configuration has its active result name read back from the
            // session; the current result is then reset to the active one, discarding any earlier
            // ChangeResult.
            if (state == RFmxInstrMXSignalConfigurationState.Committed)
                _activeResult = new Result(GetActiveResultName(instrSession), ResultType.Active);
            else
                _activeResult = new Result("", ResultType.Active);
            _currentResult = _activeResult;
        }

        /// <summary>
        /// Leaves _activeResult untouched, so GetAllResults still lists the session's active result
        /// first.
        /// </summary>
        public void ChangeResult(Result newResult)
        {
            _currentResult = newResult;
        }

        /// <summary>
        /// Lists named results, then the default result if present, then removes anything sharing
        /// the active name and puts _activeResult at index 0. Example: names A and B, default
        /// found, active B: the list A, B(Active), "" labelled **Result becomes B, A, "". If the
        /// active name is empty, the default entry is dropped and the active result stands in for
        /// it at the front.
        /// </summary>
        public IEnumerable<Result> GetAllResults()
        {
            // Starts empty so a failing query still yields a list holding only the active result.
            string[] allNamedResultsArray = new string[0];
            bool defaultResultFound = false;

            try
            {
                //This function does not require a selector string
                Wcdma.GetAllNamedResultNames(String.Empty, ref allNamedResultsArray, ref defaultResultFound);
            }
            catch (Exception)
            {
                // Ignore the errors.
            }

            var returnResults = new List<Result>();
            foreach (string resultName in allNamedResultsArray)
            {
                ResultType resultType = resultName.Equals(_activeResult.ResultName) ? ResultType.Active : ResultType.Named;
                returnResults.Add(new Result(resultName, resultType));
            }

            if (defaultResultFound)
            {
                string defaultResultName = "";
                ResultType resultType = defaultResultName.Equals(_activeResult.ResultName) ? ResultType.Active : ResultType.Named;
                returnResults.Add(new Result(defaultResultName, "**Result", resultType));
            }

            // Ensures the active name appears exactly once, as the entry inserted next.
            returnResults.RemoveWhere((result) => result.ResultName.Equals(_activeResult.ResultName));
            returnResults.Insert(0, _activeResult);
            return returnResults;
        }

        public int AbortMeasurements(string selectorString)
        {
            return Wcdma.AbortMeasurements(selectorString);
        }

        public int Commit(string selectorString)
        {
            return Wcdma.Commit(selectorString);
        }

        /// <summary>
        /// The null check and reset make a second Dispose call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (Wcdma != null)
            {
                Wcdma.Dispose();
                Wcdma = null;
            }
        }

        /// <summary>
        /// Builds the signal and result parts first, then walks the dictionary in its enumeration
        /// order, appending a carrier, offset or channel part with the key's value as index. Keys
        /// are tested by case-sensitive substring in that order, so a key containing both Carrier
        /// and Offset yields a carrier part; other keys add nothing. Example: {WCDMASignal:0,
        /// Carrier1:1} gives the signal specifier with carrier index 1 built onto it. The return
        /// value is 0 in every path.
        /// </summary>
        public int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null)
        {
            // A null builder means no mode-specific append actions run.
            var modeSelectorStringAppendActions = selectorStringActionBuilder?.ModeSelectorStringAppendActions ?? new List<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate>();
            string selectorString = GetStringSpecifiers(selectorStringDictionary, modeSelectorStringAppendActions);

            foreach (KeyValuePair<string, int> selector in selectorStringDictionary)
            {
                if (!selector.Key.Equals("WCDMASignal") && !selector.Key.Equals("WCDMAResult"))
                {
                    if (selector.Key.Contains("Carrier"))
                    {
                        selectorString = RFmxWcdmaMX.BuildCarrierString(selectorString, selector.Value);
                    }
                    else if (selector.Key.Contains("Offset"))
                    {
                        selectorString = RFmxWcdmaMX.BuildOffsetString(selectorString, selector.Value);
                    }
                    else if (selector.Key.Contains("Channel"))
                    {
                        selectorString = RFmxWcdmaMX.BuildChannelString(selectorString, selector.Value);
                    }
                    else
                        selectorString += String.Empty;
                }
            }
            value = selectorString;
            return 0;
        }

        /// <summary>
        /// Adds the snapshot's result specifier only when the caller asked for the signal but not
        /// the result, since GetStringSpecifiers already covers the case where the result key is
        /// present.
        /// </summary>
        public void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString)
        {
            if (_currentResult.IsSnapshot() && selectorStringDictionary.ContainsKey("WCDMASignal") && !selectorStringDictionary.ContainsKey("WCDMAResult"))
            {
                string resultName = CurrentResult.SnapshotResultName;
                selectorString = SelectorStringUtility.AppendSelectorString(selectorString, RFmxWcdmaMX.BuildResultString(resultName));
            }
        }

        /// <summary>
        /// An empty selector targets the whole signal, with the current result name choosing where
        /// results are stored.
        /// </summary>
        public int Initiate()
        {
            return Wcdma.Initiate(String.Empty, CurrentResultName);
        }

        public void AnalyzeIQWaveform(NationalInstruments.ComplexWaveform<NationalInstruments.ComplexSingle> waveform)
        {
            Wcdma.AnalyzeIQ1Waveform(String.Empty, CurrentResultName, waveform, true, 0);
        }

        public void AnalyzeSpectrumWaveform(NationalInstruments.Spectrum<float> spectrum)
        {
            Wcdma.AnalyzeSpectrum1Waveform(String.Empty, CurrentResultName, spectrum, true, 0);
        }

        /// <summary>
        /// Waits on the current result, the same one Initiate started.
        /// </summary>
        public int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection)
        {
            return Wcdma.WaitForMeasurementComplete(RFmxWcdmaMX.BuildResultString(CurrentResultName), timeout);
        }

        public int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency)
        {
            // Not supported for this personality.
            return 0;
        }

        /// <summary>
        /// Selects ModAcc for the whole signal, as the empty selector implies.
        /// </summary>
        public int EnableDefaultMeasurement()
        {
            return Wcdma.SelectMeasurements(String.Empty, RFmxWcdmaMXMeasurementTypes.ModAcc, true);
        }

        /// <summary>
        /// The integer identifier is cast to a WCDMA property id, and the signal specifier is
        /// removed as in the fetch methods.
        /// </summary>
        public int ResetAttribute(string selectorString, int identifier)
        {
            return Wcdma.ResetAttribute(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), (RFmxWcdmaMXPropertyId) identifier);
        }

        public int ImportGenerationConfiguration(string filePath)
        {
            // Not supported for this personality.
            return 0;
        }

        public bool IsMeasurementDone()
        {
            bool acqDone = false;
            // CheckMeasurementStatus writes the done flag into acqDone, which stays false if it
            // does not set it.
            Wcdma.CheckMeasurementStatus(RFmxWcdmaMX.BuildResultString(CurrentResultName), ref acqDone);
            return acqDone;
        }

        public void AutoLevel(double measurementInterval, double measurementBandwidth)
        {
            double referenceLevel = 0;
            Wcdma.AutoLevel(String.Empty, measurementInterval, ref referenceLevel);
        }

        public void GetSelectedPorts(out string selectedPorts)
        {
            Wcdma.GetSelectedPorts(String.Empty, out selectedPorts);
        }

        public int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
           return Wcdma.Acp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <summary>
        /// Builds a single selector from the fixed signal-and-result dictionary and reuses it for
        /// every fetch, so selectorStrings supplies only the count and the offset test. Trace index
        /// i is stored at position Length - i - 1, reversing the order. Only the last fetch's error
        /// code is returned, because each one overwrites the previous.
        /// </summary>
        public int FetchAcpAbsolutePowersTrace(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            if (selectorStrings == null)
            {
                throw new ArgumentNullException(nameof(selectorStrings));
            }

            int errorCode = 0;
            // Starts at -1 and is rounded up after each step. Example for carrier, offset, offset:
            // -1+1=0 gives 0, +0.5=0.5 gives 1, +0.5=1.0 gives 1, so the stored tags are 0, 1, 1
            // in reversed slots 2, 1, 0.
            double plotVisualSpecifier = -1;
            spectrums = new Spectrum<float>[selectorStrings.Length];

            GetSelectorString(_acpAbsolutePowersTraceSelectorStringDictionary, out string selectorString);
            for (int i = 0; i < selectorStrings.Length; i++)
            {
                errorCode = this.Wcdma.Acp.Results.FetchAbsolutePowersTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, i, ref spectrums[selectorStrings.Length - i - 1]);

                // Case-sensitive test; a string containing only Offset with a capital O counts as
                // a full step.
                if (selectorStrings[i].Contains("offset"))
                {
                    plotVisualSpecifier += 0.5;
                }
                else
                {
                    plotVisualSpecifier += 1;
                }

                spectrums[selectorStrings.Length - i - 1].ExtendedProperties.Add(PlotVisualSpecifierTag, (int)Math.Ceiling(plotVisualSpecifier));
            }

            return errorCode;
        }

        public int FetchChpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return Wcdma.Chp.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <summary>
        /// The raw constellation points become one named waveform wrapped in a single-element
        /// sequence.
        /// </summary>
        public int FetchModAccConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            ComplexSingle[] rawConstellationArray = new ComplexSingle[0];
            int errorCode = Wcdma.ModAcc.Results.FetchConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rawConstellationArray);
            constellationArray = new GenericWaveform<ComplexSingle>(Constellation, rawConstellationArray).ToEnumerable();
            return errorCode;
        }

        public int FetchModAccEVMTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmTrace)
        {
            return Wcdma.ModAcc.Results.FetchEvmTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref evmTrace);
        }

        public int FetchModAccMagnitudeErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> magnitudeErrorTrace)
        {
            return Wcdma.ModAcc.Results.FetchMagnitudeErrorTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref magnitudeErrorTrace);
        }

        public int FetchModAccPhaseErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> phaseErrorTrace)
        {
            return Wcdma.ModAcc.Results.FetchPhaseErrorTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref phaseErrorTrace);
        }

        /// <summary>
        /// Each RCDE value becomes a point with its array index as x and the value as y; for
        /// example, values 0.2 and 0.5 give points (0, 0.2) and (1, 0.5).
        /// </summary>
        public int FetchModAccRCDETrace(string selectorString, double timeout, out PointWaveform rcdeTrace)
        {
            float[] rawRcdeTrace = null;
            int errorCode = Wcdma.ModAcc.Results.FetchRcdeTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rawRcdeTrace);

            Point[] rcdePointTrace = new Point[rawRcdeTrace.Length];
            for (int i = 0; i < rawRcdeTrace.Length; i++)
            {
                rcdePointTrace[i] = new Point(i, rawRcdeTrace[i]);
            }

            rcdeTrace = new PointWaveform(Resources.Strings.RCDE, rcdePointTrace);
            return errorCode;
        }

        public int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            return Wcdma.Obw.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref spectrum);
        }

        /// <summary>
        /// Same wrapping as the ModAcc constellation, but from the QEVM results.
        /// </summary>
        public int FetchQEVMConstellationTrace(string selectorString, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellationArray)
        {
            ComplexSingle[] rawConstellationArray = new ComplexSingle[0];
            int errorCode = Wcdma.Qevm.Results.FetchConstellationTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref rawConstellationArray);
            constellationArray = new GenericWaveform<ComplexSingle>(Constellation, rawConstellationArray).ToEnumerable();

            return errorCode;
        }

        public int FetchQEVMEVMTrace(string selectorString, double timeout, ref AnalogWaveform<float> evmTrace)
        {
            return Wcdma.Qevm.Results.FetchEvmTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref evmTrace);
        }

        public int FetchQEVMMagnitudeErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> magnitudeErrorTrace)
        {
            return Wcdma.Qevm.Results.FetchMagnitudeErrorTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref magnitudeErrorTrace);
        }

        public int FetchQEVMPhaseErrorTrace(string selectorString, double timeout, ref AnalogWaveform<float> phaseErrorTrace)
        {
            return Wcdma.Qevm.Results.FetchPhaseErrorTrace(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref phaseErrorTrace);
        }

        /// <summary>
        /// The SEM fetch returns the spectrum and both masks at once; only the spectrum is kept and
        /// the two mask traces are discarded.
        /// </summary>
        public int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> semTrace)
        {
            Spectrum<float> absoluteMaskTrace = null, relativeMaskTrace = null;
            return Wcdma.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref semTrace, ref relativeMaskTrace, ref absoluteMaskTrace);
        }

        /// <summary>
        /// Same SEM fetch as FetchSemSpectrum, keeping only the absolute mask, whose channel name
        /// is then set for display.
        /// </summary>
        public int FetchSemAbsoluteMaskTrace(string selectorString, double timeout, ref Spectrum<float> absoluteMaskTrace)
        {
            Spectrum<float> semTrace = null, relativeMaskTrace = null;
            int errorCode = Wcdma.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref semTrace, ref relativeMaskTrace, ref absoluteMaskTrace);
            absoluteMaskTrace.ChannelName = Strings.AbsoluteMask;
            return errorCode;
        }

        /// <summary>
        /// Same SEM fetch, keeping only the relative mask; the relative mask is the earlier of the
        /// two mask arguments in the call.
        /// </summary>
        public int FetchSemRelativeMaskTrace(string selectorString, double timeout, ref Spectrum<float> relativeMaskTrace)
        {
            Spectrum<float> semTrace = null, absoluteMaskTrace = null;
            int errorCode = Wcdma.Sem.Results.FetchSpectrum(SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString), timeout, ref semTrace, ref relativeMaskTrace, ref absoluteMaskTrace);
            relativeMaskTrace.ChannelName = Strings.RelativeMask;
            return errorCode;
        }

        public void SendSoftwareEdgeTrigger()
        {
            Wcdma.SendSoftwareEdgeTrigger();
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Any exception from the session yields an empty name, which later matches the default
        /// result in GetAllResults; the committed flag it returns is not used.
        /// </summary>
        private string GetActiveResultName(RFmxInstrMX instrSession)
        {
            string resultName = string.Empty;
            int committed = 0;
            try
            {
                string signalString = SelectorStringUtility.BuildSignalString(ActiveSignalName);
                instrSession.GetActiveResultName(signalString, PersonalityID, out resultName, out committed);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return resultName;
        }

        /// <summary>
        /// Runs the append actions on an empty string first, then puts the signal specifier in
        /// front of whatever they built and the result specifier after it, giving signal, action
        /// parts, result. A snapshot result contributes its SnapshotResultName rather than its
        /// plain name.
        /// </summary>
        private string GetStringSpecifiers(IDictionary<string, int> selectorStringDictionary, IEnumerable<SelectorStringActionBuilder.ModeSelectorStringBuilderDelegate> stringAppendActions)
        {
            string selectorString = string.Empty;
            foreach (var append in stringAppendActions)
            {
                append(this, selectorStringDictionary, ref selectorString);
            }

            if (selectorStringDictionary.ContainsKey("WCDMASignal"))
            {
                selectorString = SelectorStringUtility.AppendSelectorString(SelectorStringUtility.BuildSignalString(_activeSignalName), selectorString);
            }
            if (selectorStringDictionary.ContainsKey("WCDMAResult"))
            {
                string resultName = CurrentResult.ResultType == ResultType.Snapshot ? CurrentResult.SnapshotResultName : CurrentResult.ResultName;
                selectorString = SelectorStringUtility.AppendSelectorString(selectorString, RFmxWcdmaMX.BuildResultString(resultName));
            }

            return selectorString;
        }
        #endregion

    }
}
