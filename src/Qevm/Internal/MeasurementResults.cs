/*
 * Declares the fourteen read-only double result attributes of the QEVM measurement. They come as
 * mean/maximum pairs for seven quantities: RMS EVM, peak EVM, magnitude error, phase error,
 * frequency error, I/Q origin offset and chip rate error. Every entry shares the same access
 * flags, output update behavior, selector map, folder, NaN default and unbounded range checker.
 * Each entry also gets its own MeasurementResultStateChecker keyed on the measurement-enabled tag.
 * Entries differ only in label, tag, numeric argument, units checker and formatting.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Strings = NationalInstruments.InstrumentFramework.RFmx.Wcdma.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Qevm.Internal
{
	/// <summary>
	/// Has only static members and is reached through CreateMeasurementResults, so callers never
	/// need an instance of it.
	/// </summary>
	internal sealed class MeasurementResults
	{
		/// <summary>
		/// Folder name passed to every result attribute, which groups all fourteen results together
		/// under one heading.
		/// </summary>
		private static readonly string _measurementFolder = "QEVM";
		/// <summary>
		/// Computed once from the enum member's name. Each state checker refers to the
		/// measurement-enabled attribute only by this string, so it must match that attribute's tag
		/// text exactly.
		/// </summary>
		private static readonly string _measurementEnabledTag = AttributeTag.QEVM_MeasurementEnabled.ToString();

		/// <summary>
		/// Builds a new list, with new state, units, range checker and formatter objects, on every
		/// call, so attributes from separate calls share no checker or formatter instances.
		/// </summary>
		public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
		{
			// Each row follows the same argument layout, so only a few fields change between rows.
			// The third argument is a distinct integer per row, running consecutively through the
			// list. Percent results (EVM and magnitude error) use PercentageFormatter. Phase and
			// chip-rate results use two significant digits. Frequency results use
			// FrequencyFormatter, and I/Q origin offset in decibels uses LogUnitsFormatter. The
			// range checker spans negative to positive infinity, so it puts no finite bound on a
			// value. To add a quantity, copy a mean/maximum pair and change the label, tag, number
			// and units.
			var measurementResults = new List<IDriverAttribute>
			{
				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316622, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Mean RMS EVM", AttributeTag.QEVM_Results_MeanRMSEVM.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new PercentageFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316623, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Maximum RMS EVM", AttributeTag.QEVM_Results_MaximumRMSEVM.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new PercentageFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316624, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Mean Peak EVM", AttributeTag.QEVM_Results_MeanPeakEVM.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new PercentageFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316625, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Maximum Peak EVM", AttributeTag.QEVM_Results_MaximumPeakEVM.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new PercentageFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316626, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Mean Magnitude Error", AttributeTag.QEVM_Results_MeanMagnitudeError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new PercentageFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316627, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Maximum Magnitude Error", AttributeTag.QEVM_Results_MaximumMagnitudeError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new PercentageFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316628, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Mean Phase Error", AttributeTag.QEVM_Results_MeanPhaseError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Degrees), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316629, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Maximum Phase Error", AttributeTag.QEVM_Results_MaximumPhaseError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Degrees), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316630, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Mean Frequency Error", AttributeTag.QEVM_Results_MeanFrequencyError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new FrequencyFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316631, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Maximum Frequency Error", AttributeTag.QEVM_Results_MaximumFrequencyError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new FrequencyFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316632, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Mean I/Q Origin Offset", AttributeTag.QEVM_Results_MeanIQOriginOffset.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new LogUnitsFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316633, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Maximum I/Q Origin Offset", AttributeTag.QEVM_Results_MaximumIQOriginOffset.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new LogUnitsFormatter(), supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316634, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Mean Chip Rate Error", AttributeTag.QEVM_Results_MeanChipRateError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.ChipsPerSecond), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, supportsExpert: true),

				AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read | AttributeAccess.GetOperation, UpdateBehavior.MeasurementOutput, 5316635, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, true, true, "Maximum Chip Rate Error", AttributeTag.QEVM_Results_MaximumChipRateError.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.ChipsPerSecond), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, supportsExpert: true),
			};

			// Returned as IEnumerable over the list, keeping declaration order: each mean entry
			// comes directly before its maximum counterpart.
			return measurementResults;
		  }
	}
}
