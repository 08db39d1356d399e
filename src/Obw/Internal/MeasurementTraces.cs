/*
 * Builds the single spectrum trace of the Wcdma OBW measurement. CreateMeasurementTraces looks up
 * center frequency, reference level and two enable attributes in the mode attributes, creates a
 * fetch-access float spectrum attribute, and passes them all to TraceFactory.CreateChPTrace. The
 * measurement-enabled tag and the all-traces-enabled tag drive both the spectrum attribute's state
 * checker and the list of attributes that decides trace availability.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Obw.Internal
{
    /// <summary>
    /// Provides a static method to create the Wcdma OBW Measurement traces.
    /// </summary>
    sealed class MeasurementTraces
    {
        /// <summary>
        /// Creates the Wcdma OBW measurement traces.
        /// </summary>
        /// <param name="modeAttributes">Wcdma mode attributes.</param>
        /// <param name="modeRepeatedAttributesCollections">Wcdma mode repeated attribute collections.</param>
        /// <param name="modeMarkerCollection">Wcdma mode marker collection.</param>
        /// <returns>Wcdma OBW traces.</returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces( IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection )
        {
            // Returns a one-element list, so a caller that takes the first trace gets this one.
            // isDedicatedTrace false and sourceTraceIndex -1 are fixed values, and the mode's
            // marker collection is passed through unchanged.
            return new List<ITrace>()
            {
                TraceFactory.CreateChPTrace( spectrumAttribute: CreateSpectrumAttribute(),
                                             centerFrequencyAttribute: AttributeUtility.GetAttributeFromTag( modeAttributes, AttributeTag.CenterFrequency.ToString() ),
                                             referenceLevelAttribute: AttributeUtility.GetAttributeFromTag( modeAttributes, AttributeTag.ReferenceLevel.ToString() ),
                                             attributesForTraceAvailability: CreateAttributesDeterminingTraceAvailability( modeAttributes ),
                                             isDedicatedTrace: false,
                                             markerCollection: modeMarkerCollection,
                                             sourceTraceIndex: -1,
                                             label: _traceLabel,
                                             xmlTag: ConfigurationLexicon.OBWTrace )
            };
        }

        private static IDriverAttribute CreateSpectrumAttribute()
        {
            // Spectrum data is obtained through the StaticModeOperations.FetchObwSpectrum
            // delegate, with the result identifier given as 0. The repeated-results specifiers pin
            // WCDMASignal and WCDMAResult to index 0, the same pair the OBW result attributes
            // depend on.
            return AttributeFactory.CreateFloatSpectrumAttribute( access: AttributeAccess.Fetch,
                                                                  updateBehaviorAfterSet: UpdateBehavior.ForceDelayForFetch,
                                                                  resultIdentifier: 0,
                                                                  repeatedResultsSpecifiers: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                                                  readOnly: true,
                                                                  displayName: "OBW Trace",
                                                                  tag: AttributeTag.OBW_Trace_SpectrumTrace.ToString(),
                                                                  folder: string.Empty,
                                                                  stateChecker: new MeasurementTraceStateChecker( _measurementEnabledTag, _measurementTraceEnabledTag ),
                                                                  fetchFloatSpectrum: StaticModeOperations.FetchObwSpectrum,
                                                                  unitsChecker: new DefaultMetricUnitsChecker( Units.Dbm ) );
        }

        /// <summary>
        /// Looks up the attributes by the same two tags that are given to the spectrum attribute's
        /// MeasurementTraceStateChecker. Because of this, changing either tag field changes both
        /// checks together.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability( IEnumerable<IDriverAttribute> modeAttributes )
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag( modeAttributes, _measurementEnabledTag ),
                AttributeUtility.GetAttributeFromTag( modeAttributes, _measurementTraceEnabledTag )
            };
        }

        /// <summary>
        /// Both tags are resolved against the mode attributes passed to CreateMeasurementTraces,
        /// not against measurement-level attributes.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();
        private static readonly string _measurementTraceEnabledTag = AttributeTag.OBW_AllTracesEnabled.ToString();
        private static readonly string _traceLabel = Strings.TraceLabel;
    }
}
