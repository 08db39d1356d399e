/*
 * Defines the read-only scalar result of the channel power measurement: one total carrier power
 * value in dBm. The value is keyed by both the signal and result selectors and formatted with
 * LogUnitsFormatter. Its state checker is built from the measurement-enabled tag, so the result
 * follows the enable switch defined in MeasurementAttributes.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal
{
    /// <summary>
    /// Sealed class describing all result attributes for Chp 
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Same folder text as MeasurementAttributes uses, held here as a separate literal.
        /// </summary>
        private static readonly string _measurementFolder = "Channel Power";
        /// <summary>
        /// Static readonly fields are set once, before the type is first used, so the tag string is
        /// computed a single time.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        /// <summary>
        /// Returns a new one-element list on each call. Per-carrier results are built in
        /// MeasurementResultsCollections instead.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> measurementResults = new List<IDriverAttribute>();

            // Scalar results (not in a results subset)
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                                                                          UpdateBehavior.AfterMeasure,
                                                                          5255192,
                                                                          new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                                                          true,
                                                                          true,
                                                                          "Total Carrier Power",
                                                                          AttributeTag.CHP_Results_TotalCarrierPower.ToString(),
                                                                          _measurementFolder,
                                                                          new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                          Double.NaN,
                                                                          new DefaultMetricUnitsChecker(Units.Dbm),
                                                                          new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                          new LogUnitsFormatter(),
                                                                          true));
            // The list holds only the total carrier power attribute.
            return measurementResults;
        }
    }
}
