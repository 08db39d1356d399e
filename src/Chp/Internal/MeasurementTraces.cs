/*
 * Defines the single channel power spectrum trace. The trace combines a newly built read-only
 * spectrum attribute with the center frequency and reference level attributes looked up by tag in
 * the mode's attributes. It also takes an availability list made of the measurement-enabled and
 * all-traces-enabled attributes and the mode's marker collection. The spectrum data comes from
 * StaticModeOperations.FetchChpSpectrum. The lookups succeed only if modeAttributes already
 * contains the attributes built by MeasurementAttributes.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal
{
    /// <summary>
    /// Sealed class describing all the traces in CHP
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Tag of the all-traces switch. Together with the enable tag, it is given to the trace
        /// state checker and used to find attributes for the availability list.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.CHP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();
        /// <summary>
        /// Label text read from the RFSigAn resource strings once, when the static fields are
        /// initialized.
        /// </summary>
        private static readonly string _traceLabel = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.TraceLabel;

        /// <summary>
        /// Looks up attributes in modeAttributes by tag string. Every call builds a new spectrum
        /// attribute and a new trace.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // The single entry added next is the ChP trace. It receives the spectrum, the mode's
            // center frequency and reference level, the availability list and the marker
            // collection, along with the resource label and the CHPTrace lexicon entry.
            List<ITrace> measurementTraces = new List<ITrace>();

            // ChP traces 
            measurementTraces.Add(TraceFactory.CreateChPTrace(CreateSpectrumAttribute(), AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()), AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevel.ToString()), CreateAttributesDeterminingTraceAvailability(modeAttributes), false, modeMarkerCollection, -1, _traceLabel, ConfigurationLexicon.CHPTrace));

            // Returns a list holding that one trace.
            return measurementTraces;
        }

        /// <summary>
        /// Builds the float spectrum attribute keyed by the signal and result selectors, with an
        /// empty folder. Its state checker takes both the enable tag and the all-traces tag. The
        /// data is pulled through the FetchChpSpectrum method group rather than a numeric
        /// identifier.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly,
                                                                                  UpdateBehavior.AfterMeasure,
                                                                                  0,
                                                                                  new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                                                                  true,
                                                                                  "CHP Trace",
                                                                                  AttributeTag.CHP_Trace_SpectrumTrace.ToString(),
                                                                                  string.Empty,
                                                                                  new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                                                                                  StaticModeOperations.FetchChpSpectrum,
                                                                                  new DefaultMetricUnitsChecker(Units.Dbm));
        }

        /// <summary>
        /// Returns the enable and all-traces attributes from the mode's attributes, in that order.
        /// The trace receives these as the attributes that decide whether it is available.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }
    }
}
