/*
 * Builds the single ACP trace for the WCDMA mode from newly created attributes plus attributes
 * looked up by tag in the mode's existing attribute list. The spectrum attribute and the
 * absolute-power array attribute fetch their data through StaticModeOperations delegates. They are
 * passed to TraceFactory.CreateAcpTrace together with a power-units attribute and the mode's
 * center frequency and reference level. Trace availability rests on the mode's measurement-enabled
 * and all-traces-enabled attributes, which are looked up in modeAttributes rather than created
 * here.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.Plugin;
using NationalInstruments.InstrumentFramework.RFmx.Generated;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Both trace attributes pair this tag with the measurement-enabled tag in their state
        /// checker, and the same two tags select the availability attributes.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.ACP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();
        /// <summary>
        /// The carrier and offset specifiers are handed only to the selector builder of the
        /// absolute power array attribute.
        /// </summary>
        private const string CarrierSpecifier = "ACPCarrier";
        private const string OffsetSpecifier = "ACPOffset";
        private static readonly string _traceLabel = Strings.TraceLabel;
        /// <summary>
        /// These count tags name configuration attributes, not the result count attributes built in
        /// MeasurementResultsCollections. The selector builder receives them together with the
        /// specifiers.
        /// </summary>
        private static readonly string _numberOfCarriersTag = AttributeTag.Carrier_NumberofCarriers.ToString();
        private static readonly string _numberOfOffsetsTag = AttributeTag.ACP_Offset_NumberofOffsets.ToString();

        /// <summary>
        /// One dictionary instance is passed to the spectrum, absolute power and power units
        /// attributes and to the selector builder, so changing its contents would affect all of
        /// them.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString = new()
        {
            { "WCDMASignal", 0 },
            { "WCDMAResult", 0 }
        };

        /// <summary>
        /// Creates the list of ACP traces.
        /// </summary>
        /// <param name="modeAttributes">Mode attributes.</param>
        /// <param name="modeRepeatedAttributesCollections">Mode repeated attribute collections.</param>
        /// <param name="modeMarkerCollection">Mode marker collection.</param>
        /// <returns>List of ACP traces.</returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // The returned list always holds exactly one trace. modeMarkerCollection is passed
            // through unchanged, and center frequency and reference level are taken from
            // modeAttributes by tag.
            return new List<ITrace>()
            {
             TraceFactory.CreateAcpTrace(
                CreateSpectrumAttribute(),
                CreateAbsolutePowerAttribute(),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevel.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                CreatePowerUnitsAttribute(),
                false,
                modeMarkerCollection,
                -1,
                _traceLabel,
                ConfigurationLexicon.ACPTrace)
            };
        }

        /// <summary>
        /// Spectrum data comes from StaticModeOperations.FetchAcpSpectrum and its units are checked
        /// as dBm. The folder name is empty, so the attribute is placed in no results folder.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return
                AttributeFactory.CreateFloatSpectrumAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                    0,
                    _selectorString,
                    true,
                    "ACP Spectrum",
                    AttributeTag.ACP_Trace_SpectrumTrace.ToString(),
                    string.Empty,
                    new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                    StaticModeOperations.FetchAcpSpectrum,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm));
        }

        /// <summary>
        /// Selector strings for the fetched arrays come from an AcpTraceSelectorStringsBuilder
        /// built from the base selector, the two count tags and the carrier and offset specifiers.
        /// The data is fetched by FetchAcpAbsolutePowersTrace and checked as dBm.
        /// </summary>
        private static IDriverAttribute CreateAbsolutePowerAttribute()
        {
            return
                AttributeFactory.CreateFloatSpectrumArrayAttribute(
                   AttributeAccess.ReadOnly,
                   UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                   arraySize: 0,
                   selectorString: _selectorString,
                   hidden: true,
                   description: "ACP Absolute Power Trace",
                   tag: AttributeTag.ACP_Trace_AbsolutePowerTrace.ToString(),
                   folderName: string.Empty,
                   stateChecker: new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                   selectorStringBuilder: new AcpTraceSelectorStringsBuilder(_numberOfCarriersTag, _numberOfOffsetsTag,
                               _selectorString, traceSpecifier: CarrierSpecifier, offsetSpecifier: OffsetSpecifier),
                   fetchSpectrumArrayDelegate: StaticModeOperations.FetchAcpAbsolutePowersTrace,
                   unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm));
        }

        /// <summary>
        /// This is the only read-write attribute created in this class. Its enum offers a single
        /// entry, 0 mapped to "dBm", and it uses a DefaultStateChecker instead of a
        /// measurement-based checker.
        /// </summary>
        private static IDriverAttribute CreatePowerUnitsAttribute()
        {
            return
                AttributeFactory.CreateEnumAttribute<long>(
                        AttributeAccess.ReadWrite,
                        UpdateBehavior.InApplyMeasurementConfigAndAllFetch,
                        0,
                        _selectorString,
                        false,
                        false,
                        "Power Units",
                        AttributeTag.ACP_PowerUnits.ToString(),
                        string.Empty,
                        new DefaultStateChecker(),
                        new Dictionary<long, string>() { { 0, "dBm" } },
                        0,
                        true,
                        false);
        }

        /// <summary>
        /// Returns the measurement-enabled attribute first and the all-traces-enabled attribute
        /// second. Both are existing objects taken from modeAttributes, not new ones.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }
    }
}
