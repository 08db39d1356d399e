using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Obw.Internal
{
    /// <summary>
    /// Provides a static method to create all the Wcdma OBW measurement results.
    /// </summary>
    sealed class MeasurementResults
    {
        /// <summary>
        /// Creates all the Wcdma OBW Measurement results.
        /// </summary>
        /// <returns>Measurement results.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var measurementResults = new List<IDriverAttribute>();

            measurementResults.Add( AttributeFactory.CreateDoubleAttribute( 
                                        access: AttributeAccess.Fetch, 
                                        updateBehaviorAfterSet: UpdateBehavior.ForceDelayForFetch,
                                        resultIdentifier: 5267475,
                                        repeatedResultsSpecifiers: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        readOnly: true,
                                        isPublic: true,
                                        displayName: "Occupied Bandwidth",
                                        tag: AttributeTag.OBW_Results_OccupiedBandwidth.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        persistable: true ) );

            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehaviorAfterSet: UpdateBehavior.ForceDelayForFetch,
                                        resultIdentifier: 5267476,
                                        repeatedResultsSpecifiers: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        readOnly: true,
                                        isPublic: true,
                                        displayName: "Absolute Power",
                                        tag: AttributeTag.OBW_Results_AbsolutePower.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Dbm ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new LogUnitsFormatter(),
                                        persistable: true ) );

            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehaviorAfterSet: UpdateBehavior.ForceDelayForFetch,
                                        resultIdentifier: 5267477,
                                        repeatedResultsSpecifiers: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        readOnly: true,
                                        isPublic: true,
                                        displayName: "Start Frequency",
                                        tag: AttributeTag.OBW_Results_StartFrequency.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        persistable: true ) );

            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehaviorAfterSet: UpdateBehavior.ForceDelayForFetch,
                                        resultIdentifier: 5267478,
                                        repeatedResultsSpecifiers: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        readOnly: true,
                                        isPublic: true,
                                        displayName: "Stop Frequency",
                                        tag: AttributeTag.OBW_Results_StopFrequency.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        persistable: true ) );

            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehaviorAfterSet: UpdateBehavior.ForceDelayForFetch,
                                        resultIdentifier: 5267460,
                                        repeatedResultsSpecifiers: new Dictionary<string, int>() { { "WCDMASignal", 0 } },
                                        readOnly: true,
                                        isPublic: true,
                                        displayName: "Span",
                                        tag: AttributeTag.OBW_Results_Span.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        persistable: true ) );

            return measurementResults;
        }

        private static readonly string _measurementFolder = "Occupied Bandwidth";
        private static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();
    }
}
