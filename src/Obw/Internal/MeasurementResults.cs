/*
 * Builds the fetch-access result attributes of the Wcdma OBW measurement: occupied bandwidth,
 * absolute power, start frequency, stop frequency and span. CreateMeasurementResults creates a new
 * list and new attribute instances on each call. Every attribute gets its own
 * MeasurementResultStateChecker bound to the OBW measurement-enabled tag, a NaN default, and a
 * range checker from negative to positive infinity. The two static fields at the end of the class
 * supply the shared folder name and that tag.
 */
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
            // The order in which attributes are added is the order callers see when they enumerate
            // the result: occupied bandwidth first, span last.
            var measurementResults = new List<IDriverAttribute>();

            // Occupied bandwidth in hertz. Like every result here, it uses fetch access and the
            // ForceDelayForFetch update behavior, is repeated and semi-hidden, and names both the
            // WCDMASignal and WCDMAResult specifiers at index 0 as its dependencies.
            measurementResults.Add( AttributeFactory.CreateDoubleAttribute( 
                                        access: AttributeAccess.Fetch, 
                                        updateBehavior: UpdateBehavior.ForceDelayForFetch,
                                        identifier: 5267475,
                                        attributeDependencies: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        isRepeated: true,
                                        isSemiHidden: true,
                                        displayName: "Occupied Bandwidth",
                                        attributeTag: AttributeTag.OBW_Results_OccupiedBandwidth.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        supportsExpert: true ) );

            // Absolute power is the only result in dBm. It pairs Units.Dbm with LogUnitsFormatter,
            // while the four hertz-valued results pair Units.Hertz with FrequencyFormatter. If the
            // unit changes, the formatter should be checked along with it.
            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehavior: UpdateBehavior.ForceDelayForFetch,
                                        identifier: 5267476,
                                        attributeDependencies: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        isRepeated: true,
                                        isSemiHidden: true,
                                        displayName: "Absolute Power",
                                        attributeTag: AttributeTag.OBW_Results_AbsolutePower.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Dbm ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new LogUnitsFormatter(),
                                        supportsExpert: true ) );

            // Start frequency uses the same hertz units, formatter and two-specifier dependencies
            // as occupied bandwidth.
            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehavior: UpdateBehavior.ForceDelayForFetch,
                                        identifier: 5267477,
                                        attributeDependencies: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        isRepeated: true,
                                        isSemiHidden: true,
                                        displayName: "Start Frequency",
                                        attributeTag: AttributeTag.OBW_Results_StartFrequency.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        supportsExpert: true ) );

            // Stop frequency mirrors start frequency in every argument except its identifier,
            // display name and tag.
            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehavior: UpdateBehavior.ForceDelayForFetch,
                                        identifier: 5267478,
                                        attributeDependencies: new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } },
                                        isRepeated: true,
                                        isSemiHidden: true,
                                        displayName: "Stop Frequency",
                                        attributeTag: AttributeTag.OBW_Results_StopFrequency.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        supportsExpert: true ) );

            // Span differs from the other four results in two ways. Its dependency dictionary
            // lists only WCDMASignal and has no WCDMAResult entry. Its identifier also falls
            // outside the consecutive run 5267475 to 5267478 used by the first four.
            measurementResults.Add( AttributeFactory.CreateDoubleAttribute(
                                        access: AttributeAccess.Fetch,
                                        updateBehavior: UpdateBehavior.ForceDelayForFetch,
                                        identifier: 5267460,
                                        attributeDependencies: new Dictionary<string, int>() { { "WCDMASignal", 0 } },
                                        isRepeated: true,
                                        isSemiHidden: true,
                                        displayName: "Span",
                                        attributeTag: AttributeTag.OBW_Results_Span.ToString(),
                                        folder: _measurementFolder,
                                        stateChecker: new MeasurementResultStateChecker( _measurementEnabledTag ),
                                        defaultValue: double.NaN,
                                        unitsChecker: new DefaultMetricUnitsChecker( Units.Hertz ),
                                        rangeChecker: new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ),
                                        formatter: new FrequencyFormatter(),
                                        supportsExpert: true ) );

            // The concrete List is returned typed as IEnumerable, so enumerating it more than once
            // yields the same attribute instances rather than creating new ones.
            return measurementResults;
        }

        /// <summary>
        /// Static readonly fields are initialized before CreateMeasurementResults first runs, so
        /// their place after the method does not matter. The folder string groups all five results
        /// under one name.
        /// </summary>
        private static readonly string _measurementFolder = "Occupied Bandwidth";
        /// <summary>
        /// This one tag feeds the state checker of all five results. Changing it changes which
        /// enabled attribute governs every OBW result.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();
    }
}
