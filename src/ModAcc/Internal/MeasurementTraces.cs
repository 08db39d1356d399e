/*
 * Builds the five modulation-accuracy traces: constellation, EVM, magnitude error, phase error and
 * RCDE. CreateMeasurementTraces gives each trace its own carrier collection, made of a
 * carrier-count attribute, a carrier-index attribute and a per-trace delegate that builds the
 * group for one carrier index. Each delegate calls one of three builders that create a single
 * read-only trace attribute, whose selector string extends the parent index attribute with the
 * carrier specifier and index. Every trace's availability is tied to the ModAcc
 * measurement-enabled and all-traces-enabled attributes, both through the list passed to
 * TraceFactory and through the state checker on each trace attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RFmx.WcdmaMX;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using StringsResources = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    sealed class MeasurementTraces
    {
        /// <summary>
        /// Selector keyword appended with the carrier index to address one carrier; CarrierFolder
        /// is the folder name given to every attribute built here.
        /// </summary>
        const string CarrierSpecifier = "WCDMACarrier";
        const string CarrierFolder = "Carrier";

        /// <summary>
        /// These two tags feed every MeasurementTraceStateChecker and are also looked up in the
        /// mode attributes, so trace state and trace availability follow the same two settings.
        /// </summary>
        static readonly string _measurementTraceEnabledTag = AttributeTag.ModAcc_AllTracesEnabled.ToString();
        static readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();
        /// <summary>
        /// Checkers shared by all trace instances: percent for EVM and magnitude error, degrees for
        /// phase error, and decibels relative to carrier power for RCDE.
        /// </summary>
        static readonly DefaultMetricUnitsChecker _percentUnitsChecker = new DefaultMetricUnitsChecker(Units.Percentage);
        static readonly DefaultMetricUnitsChecker _phaseUnitsChecker = new DefaultMetricUnitsChecker(Units.Degrees);
        static readonly DefaultMetricUnitsChecker _dbUnitsChecker = new DefaultMetricUnitsChecker(Units.DecibelsWithCarrierPower);

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {

            // A new list is built on each call, and its entries appear in the order listed. Each
            // entry calls CreateCarrierRepeatedAttributesCollection again, so no two traces share
            // carrier count or carrier index attributes.
            return new List<ITrace>
            {
                // Constellation
                TraceFactory.CreateConstellationTrace(CreateCarrierRepeatedAttributesCollection(CreateConstellationTraceInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Wcdma.Resources.Strings.ConstellationTraceLabel,
                    ConfigurationLexicon.ModAccConstellationTrace),
                //EVM
                TraceFactory.CreateModAccTrace(CreateCarrierRepeatedAttributesCollection(CreateEVMTraceInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    StringsResources.SecondsAxisLabel,
                    Wcdma.Resources.Strings.EVMTraceLabel,
                    ConfigurationLexicon.ModAccEVMTrace),
                //Magnitude Error
                TraceFactory.CreateModAccTrace(CreateCarrierRepeatedAttributesCollection(CreateMagnitudeErrorTraceInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    StringsResources.SecondsAxisLabel,
                    Wcdma.Resources.Strings.MagnitudeErrorTraceLabel,
                    ConfigurationLexicon.ModAccMagnitudeErrorTrace),
                //PhaseError
                TraceFactory.CreateModAccTrace(CreateCarrierRepeatedAttributesCollection(CreatePhaseErrorTraceInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    StringsResources.SecondsAxisLabel,
                    Wcdma.Resources.Strings.PhaseErrorTraceLabel,
                    ConfigurationLexicon.ModAccPhaseErrorTrace),
                //RCDE
                TraceFactory.CreateCDETrace(CreateCarrierRepeatedAttributesCollection(CreateRCDETraceInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Wcdma.Resources.Strings.DetectedChannelIndex,
                    Wcdma.Resources.Strings.RCDE,
                    ConfigurationLexicon.ModAccRCDETrace)
            };
        }

        /// <summary>
        /// Delegate run by the carrier collection for one carrier index; it wraps the single
        /// constellation attribute in a group with no nested collections.
        /// </summary>
        static IRepeatedAttributeGroup CreateConstellationTraceInstance(IRepeatedAttributesCollection parent,
            int index)
        {

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateConstellationTraceAttributes(parent.IndexAttribute, index,
                    Wcdma.Resources.Strings.ConstellationTraceLabel,
                    AttributeTag.ModAcc_Trace_ConstellationTrace.ToString(),
                    StaticModeOperations.FetchModAccConstellationTrace),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// EVM instance for one carrier: a float waveform with seconds on the x axis, with values
        /// checked in percent.
        /// </summary>
        static IRepeatedAttributeGroup CreateEVMTraceInstance(IRepeatedAttributesCollection parent,
            int index)
        {

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    Wcdma.Resources.Strings.EVMTraceLabel,
                    AttributeTag.ModAcc_Trace_EVMTrace.ToString(),
                    StaticModeOperations.FetchModAccEVMTrace,
                    _percentUnitsChecker),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Same shape as the EVM instance, but with the magnitude error tag, label and fetch
        /// delegate; values are also checked in percent.
        /// </summary>
        static IRepeatedAttributeGroup CreateMagnitudeErrorTraceInstance(IRepeatedAttributesCollection parent,
            int index)
        {

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    Wcdma.Resources.Strings.MagnitudeErrorTraceLabel,
                    AttributeTag.ModAcc_Trace_MagnitudeErrorTrace.ToString(),
                    StaticModeOperations.FetchModAccMagnitudeErrorTrace,
                    _percentUnitsChecker),
                new List<IRepeatedAttributesCollection>());
        }
        /// <summary>
        /// Phase error differs from the EVM and magnitude error instances in its checker, which
        /// expects degrees instead of percent.
        /// </summary>
        static IRepeatedAttributeGroup CreatePhaseErrorTraceInstance(IRepeatedAttributesCollection parent,
            int index)
        {

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreateWaveformTraceAttributes(parent.IndexAttribute,
                    index,
                    Wcdma.Resources.Strings.PhaseErrorTraceLabel,
                    AttributeTag.ModAcc_Trace_PhaseErrorTrace.ToString(),
                    StaticModeOperations.FetchModAccPhaseErrorTrace,
                    _phaseUnitsChecker),
                new List<IRepeatedAttributesCollection>());
        }
        /// <summary>
        /// RCDE instance for one carrier: a point trace rather than a time waveform, labelled with
        /// the RCDE string and checked in decibels relative to carrier power.
        /// </summary>
        static IRepeatedAttributeGroup CreateRCDETraceInstance(IRepeatedAttributesCollection parent,
        int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                CreatePointWaveformTraceAttribute(parent.IndexAttribute,
                    index,
                    Wcdma.Resources.Strings.RCDE,
                    AttributeTag.ModAcc_Trace_RCDETrace.ToString(),
                    StaticModeOperations.FetchModAccRCDETrace,
                    _dbUnitsChecker),
                new List<IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Returns a one-element list holding a read-only complex array attribute that updates only
        /// after commit and fetches its data through the given delegate. A null legend list becomes
        /// empty, and the constellation caller passes no legend list.
        /// </summary>
        static List<IDriverAttribute> CreateConstellationTraceAttributes(IDriverAttribute parentIndexAttribute,
            int index, string label, string traceTag,
            AttributeFactory.FetchComplexTraceArrayDelegate fetchComplexTraceArrayDelegate,
            IEnumerable<string> plotLegendLabels = null)
        {
            plotLegendLabels = plotLegendLabels ?? Enumerable.Empty<string>();

            // The carrier index is appended to the parent's selector, so carrier 0 and carrier 1
            // yield different selector strings for the same trace tag.
            var selectorStrings = AttributeUtility.AppendSelectorString(parentIndexAttribute,
                CarrierSpecifier, index);

            var attributes = new List<IDriverAttribute>();

            var constellationTrace = AttributeFactory.CreateComplexSingleArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.UpdateOnlyAfterCommit,
                0,
                selectorStrings,
                true,
                label,
                traceTag,
                CarrierFolder,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                new SingleElementSelectorStringsBuilder(selectorStrings),
                fetchComplexTraceArrayDelegate,
                new DefaultMetricUnitsChecker(Units.None),
                plotLegendLabels);

            attributes.Add(constellationTrace);
            return attributes;
        }

        /// <summary>
        /// Follows the constellation builder's pattern for scalar traces: a read-only float
        /// waveform updated only after commit, checked with the caller's units checker and with
        /// seconds on the x axis.
        /// </summary>
        static List<IDriverAttribute> CreateWaveformTraceAttributes(IDriverAttribute parentIndexAttribute,
            int index, string label, string traceTag,
            AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate,
            IUnitsChecker unitsChecker)
        {
            var selectorStrings = AttributeUtility.AppendSelectorString(parentIndexAttribute,
                CarrierSpecifier, index);

            var attributes = new List<IDriverAttribute>();
            var waveform = AttributeFactory.CreateFloatWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.UpdateOnlyAfterCommit,
                0,
                selectorStrings,
                true,
                label,
                traceTag,
                CarrierFolder,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                fetchAnalogWaveformDelegate,
                unitsChecker,
                Units.Seconds,
                double.NaN);
            attributes.Add(waveform);
            return attributes;
        }

        /// <summary>
        /// Point-trace variant used only by RCDE; it passes Units.None as the attribute's own unit
        /// and checks values with the caller's checker.
        /// </summary>
        static List<IDriverAttribute> CreatePointWaveformTraceAttribute(IDriverAttribute parentIndexAttribute,
            int index, string label, string traceTag,
            AttributeFactory.FetchPointTraceDelegate fetchPointTraceDelegate,
            IUnitsChecker unitsChecker)
        {
            var selectorStrings = AttributeUtility.AppendSelectorString(parentIndexAttribute,
                CarrierSpecifier, index);

            var attributes = new List<IDriverAttribute>();
            var waveform = AttributeFactory.CreatePointWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.UpdateOnlyAfterCommit,
                0,
                selectorStrings,
                true,
                label,
                traceTag,
                CarrierFolder,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                fetchPointTraceDelegate,
                Units.None,
                unitsChecker);

            attributes.Add(waveform);
            return attributes;
        }
        static IRepeatedAttributesCollection CreateCarrierRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            // The carrier count is read-write, defaults to 1 and is limited to the range 1 through
            // int.MaxValue, so a count of 0 or less falls outside it. It is mapped to the
            // WCDMASignal key with value 0 and takes effect only after commit.
            var carrierCount = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UpdateOnlyAfterCommit,
                5242894,
                new Dictionary<string, int>
                {
                     {"WCDMASignal", 0}
                },
                true,
                false,
                "Number of Carriers",
                AttributeTag.ModAcc_Trace_Carrier_NumberofCarriers.ToString(),
                CarrierFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.None),
                new Range(1, int.MaxValue),
                true);

            // The carrier index is an enum attribute whose single allowed value is 0, shown as
            // "0", and which defaults to 0. Unlike the count, it updates immediately.
            var carrierIndex = AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Immediate,
                0,
                new Dictionary<string, int>
                {
                    {"WCDMASignal", 0},
                    {"WCDMAResult", 0}
                },
                false,
                false,
                "Carrier Index",
                AttributeTag.ModAcc_Trace_Carrier_CarrierIndex.ToString(),
                CarrierFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0, "0" } },
                0,
                true,
                false);

            // The factory pairs the count and index with the delegate that builds each carrier's
            // group, for example CreateEVMTraceInstance for the EVM trace.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(carrierCount, carrierIndex, createInstanceDelegate);
        }

        /// <summary>
        /// Looks up the measurement-enabled and all-traces-enabled attributes in the mode
        /// attributes by tag; each trace receives its own freshly built list.
        /// </summary>
        static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }
    }
}
