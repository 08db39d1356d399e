/*
 * Builds the single SEM trace for the measurement. The trace combines three read-only float
 * spectrum attributes (the SEM spectrum and the absolute and relative masks), each fetched through
 * its own StaticModeOperations method. It also takes the parent mode's center frequency and
 * reference level, a power units attribute, and the two mode attributes that decide trace
 * availability. All three spectrum attributes share one selector map and a state checker built
 * from the measurement-enabled and all-traces-enabled tags.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// These tag strings are computed once and used both to build the state checkers and to
        /// look up the availability attributes in the mode, so both stay keyed to the same
        /// attributes.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.SEM_AllTracesEnabled.ToString();

        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        private static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Shared by every attribute created here; both keys map to 0.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString = new Dictionary<string, int>
        {
            { "WCDMASignal", 0 },
            { "WCDMAResult", 0 },
        };

        /// <summary>
        /// Returns a list holding exactly one trace. Center frequency and reference level are
        /// looked up from the parent mode's attributes, while the spectrum, mask and power units
        /// attributes are created anew on every call.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // For each trace, we need an ITrace object and corresponding attributes from each parent mode.
            return new List<ITrace>
            {
                TraceFactory.CreateSemTrace(
                    CreateSemSpectrumAttribute(),
                    CreateAbsoluteMaskSpectrumAttribute(),
                    CreateRelativeMaskSpectrumAttribute(),
                    modeAttributes.GetAttributeFromTag(AttributeTag.CenterFrequency.ToString()),
                    modeAttributes.GetAttributeFromTag(AttributeTag.ReferenceLevel.ToString()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    CreatePowerUnitsAttribute(),
                    false,
                    modeMarkerCollection,
                    -1,
                    _traceLabel,
                    ConfigurationLexicon.SEMTrace),
            };
        }

        /// <summary>
        /// The three spectrum creators differ only in display name, tag and fetch method. A change
        /// to any shared argument has to be repeated in all three to keep the traces consistent.
        /// </summary>
        private static IDriverAttribute CreateSemSpectrumAttribute() => AttributeFactory.CreateFloatSpectrumAttribute(
            AttributeAccess.Read,
            UpdateBehavior.Commit | UpdateBehavior.ResultsOnly,
            0,
            _selectorString,
            true,
            "SEM Trace",
            AttributeTag.SEM_Trace_SpectrumTrace.ToString(),
            string.Empty,
            new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
            StaticModeOperations.FetchSemSpectrum,
            new DefaultMetricUnitsChecker(Units.Decibels));

        /// <summary>
        /// Same arguments as the SEM spectrum, except for the Strings.AbsoluteMask label, its own
        /// tag and FetchSemAbsoluteMaskTrace as the fetch method.
        /// </summary>
        private static IDriverAttribute CreateAbsoluteMaskSpectrumAttribute() => AttributeFactory.CreateFloatSpectrumAttribute(
            AttributeAccess.Read,
            UpdateBehavior.Commit | UpdateBehavior.ResultsOnly,
            0,
            _selectorString,
            true,
            Strings.AbsoluteMask,
            AttributeTag.SEM_Trace_AbsoluteMaskTrace.ToString(),
            string.Empty,
            new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
            StaticModeOperations.FetchSemAbsoluteMaskTrace,
            new DefaultMetricUnitsChecker(Units.Decibels));

        /// <summary>
        /// Same arguments as the SEM spectrum, except for the Strings.RelativeMask label, its own
        /// tag and FetchSemRelativeMaskTrace as the fetch method.
        /// </summary>
        private static IDriverAttribute CreateRelativeMaskSpectrumAttribute() => AttributeFactory.CreateFloatSpectrumAttribute(
            AttributeAccess.Read,
            UpdateBehavior.Commit | UpdateBehavior.ResultsOnly,
            0,
            _selectorString,
            true,
            Strings.RelativeMask,
            AttributeTag.SEM_Trace_RelativeMaskTrace.ToString(),
            string.Empty,
            new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
            StaticModeOperations.FetchSemRelativeMaskTrace,
            new DefaultMetricUnitsChecker(Units.Decibels));

        /// <summary>
        /// A read-write enum whose value map holds one entry, 0 to "dBm". Unlike the spectrum
        /// attributes, it is checked with DefaultStateChecker rather than the measurement and trace
        /// enabled checker.
        /// </summary>
        private static IDriverAttribute CreatePowerUnitsAttribute() => AttributeFactory.CreateEnumAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Commit | UpdateBehavior.ResultsOnly,
            0,
            _selectorString,
            false,
            false,
            "Power Units",
            AttributeTag.SEM_PowerUnits.ToString(),
            string.Empty,
            new DefaultStateChecker(),
            new Dictionary<long, string>
            {
                { 0L, "dBm" },
            },
            0L,
            true,
            readOnly: false);

        /// <summary>
        /// The order is measurement enabled, then all traces enabled, the same pair of tags given
        /// to each MeasurementTraceStateChecker.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
            {
                modeAttributes.GetAttributeFromTag(_measurementEnabledTag),
                modeAttributes.GetAttributeFromTag(_measurementTraceEnabledTag),
            };
        }
    } // MeasurementTraces
}
