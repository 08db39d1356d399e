/*
 * Builds the one ModAcc result that is not kept per carrier: the multicarrier I/Q origin offset.
 * It is a read-only double attribute with immediate updates and a NaN default. It is expressed in
 * decibels over an unbounded range and formatted by a LogUnitsFormatter. Its visibility comes from
 * a checker that combines a result check on the ModAcc enabled tag with a multicarrier
 * transmitter-architecture check.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    /// <summary>
    /// Provides a static method to create the Wcdma ModAcc measurement results that are not per carrier.
    /// </summary>
    internal sealed class MeasurementResults
    {
        private static readonly string _measurementFolder = "Modulation Accuracy";
        /// <summary>
        /// Same tag string that MeasurementAttributes gives the measurement-enabled attribute. The
        /// result checker uses it to find that attribute.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();

        /// <summary>
        /// Creates the Wcdma ModAcc measurement results.
        /// </summary>
        /// <returns>Measurement results.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var multicarrierVisibilityStateChecker = new VisibilityStateChecker(new IStateChecker[]
            {
                new MeasurementResultStateChecker(_measurementEnabledTag),
                new MultiCarrierLOPerBandTransmitterArchitectureStateChecker(),
            });
            var measurementResults = new List<IDriverAttribute>();

            // The selector map has two keys, signal and result, both at index 0, whereas the
            // configuration attributes have only the signal key. The value is NaN until a
            // measurement supplies one.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.Immediate, 5312526, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                }, true, true, "Multicarrier I/Q Origin Offset", AttributeTag.ModAcc_Results_MulticarrierIQOriginOffset.ToString(),
                _measurementFolder, multicarrierVisibilityStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(),
                    true));

            return measurementResults;
        }
    }
}
