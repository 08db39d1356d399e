/*
 * Builds the four QEVM traces: a constellation built on a complex single-precision array, and EVM,
 * magnitude-error and phase-error waveforms plotted against seconds. Each trace gets a data
 * attribute, created by a private helper, that fetches through a StaticModeOperations delegate.
 * The attribute is gated by a MeasurementTraceStateChecker bound to both the measurement-enabled
 * and all-traces-enabled tags. Each trace also receives the two mode attributes found by those
 * same tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using SigAnStrings = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;
using Strings = NationalInstruments.InstrumentFramework.RFmx.Wcdma.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Qevm.Internal
{
	/// <summary>
	/// Stateless apart from static readonly fields initialized once per type, so the static factory
	/// methods can run in any order.
	/// </summary>
	internal sealed class MeasurementTraces
	{
		/// <summary>
		/// Tag of the switch that enables all QEVM traces; it is the second gate, after the
		/// measurement-enabled tag, in every trace state check.
		/// </summary>
		private static readonly string _measurementTraceEnabledTag = AttributeTag.QEVM_AllTracesEnabled.ToString();
		private static readonly string _measurementEnabledTag = AttributeTag.QEVM_MeasurementEnabled.ToString();
		/// <summary>
		/// Shared checker instances: the phase-error waveform uses the degrees checker, while the
		/// EVM and magnitude-error waveforms both receive the same percentage checker object.
		/// </summary>
		private static readonly DefaultMetricUnitsChecker _phaseUnitsChecker = new DefaultMetricUnitsChecker(Units.Degrees);
		private static readonly DefaultMetricUnitsChecker _percentUnitsChecker = new DefaultMetricUnitsChecker(Units.Percentage);
		/// <summary>
		/// A single dictionary instance, with both selector keys at index 0, is handed to every
		/// trace attribute and to the constellation's selector-strings builder.
		/// </summary>
		private static readonly Dictionary<string, int> _selectorString = new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } };

		/// <summary>
		/// Only modeAttributes is read, to look up the two enabling attributes. The attributes must
		/// already contain both tags before this is called.
		/// </summary>
		public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes,
		IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
		IMarkerCollection modeMarkerCollection
		)
		{
			// Fixed order: constellation, EVM, magnitude error, phase error. The availability
			// helper runs once per trace, so each trace gets its own list holding the same two
			// attributes.
			return new List<ITrace>
			{
				TraceFactory.CreateConstellationTrace(
						CreateComplexSingleArrayAttribute(
							Strings.ConstellationTraceLabel,
							AttributeTag.QEVM_Trace_ConstellationTrace.ToString(),
							StaticModeOperations.FetchQEVMConstellationTrace
						),
						CreateAttributesDeterminingTraceAvailability(modeAttributes),
						Strings.ConstellationTraceLabel,
						ConfigurationLexicon.QEVMConstellationTrace
				),
				TraceFactory.CreateModAccTrace(
						CreateWaveformTraceAttributes(
							Strings.EVMTraceLabel,
							AttributeTag.QEVM_Trace_EVMTrace.ToString(),
							StaticModeOperations.FetchQEVMEVMTrace,
							_percentUnitsChecker
						),
						CreateAttributesDeterminingTraceAvailability(modeAttributes),
						SigAnStrings.SecondsAxisLabel,
						Strings.EVMTraceLabel,
						ConfigurationLexicon.QEVMEVMTrace
				),
				TraceFactory.CreateModAccTrace(
						CreateWaveformTraceAttributes(
							Strings.MagnitudeErrorTraceLabel,
							AttributeTag.QEVM_Trace_MagnitudeErrorTrace.ToString(),
							StaticModeOperations.FetchQEVMMagnitudeErrorTrace,
							_percentUnitsChecker
						),
						CreateAttributesDeterminingTraceAvailability(modeAttributes),
						SigAnStrings.SecondsAxisLabel,
						Strings.MagnitudeErrorTraceLabel,
						ConfigurationLexicon.QEVMMagnitudeErrorTrace
				),
				TraceFactory.CreateModAccTrace(
						CreateWaveformTraceAttributes(
							Strings.PhaseErrorTraceLabel,
							AttributeTag.QEVM_Trace_PhaseErrorTrace.ToString(),
							StaticModeOperations.FetchQEVMPhaseErrorTrace,
							_phaseUnitsChecker
						),
						CreateAttributesDeterminingTraceAvailability(modeAttributes),
						SigAnStrings.SecondsAxisLabel,
						Strings.PhaseErrorTraceLabel,
						ConfigurationLexicon.QEVMPhaseErrorTrace
				),
			};
		}

		/// <summary>
		/// Wraps AttributeFactory.CreateComplexSingleArrayAttribute with fixed values: numeric
		/// argument 0, an empty folder, unitless values and an empty string sequence. Only the
		/// label, tag and fetch delegate vary.
		/// </summary>
		private static IDriverAttribute CreateComplexSingleArrayAttribute(string label, string traceTag, AttributeFactory.FetchComplexTraceArrayDelegate fetchComplexTraceArrayDelegate)
		{
			return AttributeFactory.CreateComplexSingleArrayAttribute(
				AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 0,
				_selectorString,
				true,
				label,
				traceTag,
				String.Empty,
				new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
				new SingleElementSelectorStringsBuilder(_selectorString),
				fetchComplexTraceArrayDelegate,
				new DefaultMetricUnitsChecker(Units.None),
				Enumerable.Empty<String>());
		}

		/// <summary>
		/// Float waveform counterpart of the constellation helper. Its x axis is in seconds, its y
		/// units come from the caller, and NaN is passed as the final value.
		/// </summary>
		private static IDriverAttribute CreateWaveformTraceAttributes(string label, string traceTag, AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, IUnitsChecker unitsChecker)
		{
			return AttributeFactory.CreateFloatWaveformAttribute(
				AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 0,
				_selectorString,
				true,
				label,
				traceTag,
				String.Empty,
				new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
				fetchAnalogWaveformDelegate,
				unitsChecker,
				Units.Seconds,
				Double.NaN);
		}

		/// <summary>
		/// The list order, measurement-enabled first and then traces-enabled, matches the argument
		/// order of MeasurementTraceStateChecker used for the trace attributes themselves.
		/// </summary>
		private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
		{
			return new List<IDriverAttribute>
			{
				AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
				AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
			};
		}
	}
}
