/*
 * Builds the driver attribute definitions for WCDMA spectral emission mask results: a read-only
 * double for total carrier power and a read-only Fail/Pass enum for measurement status. Each call
 * returns a new list, and both attributes share one folder name and a state checker built from the
 * SEM measurement-enabled tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    internal sealed class MeasurementResults
    {
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var attributes = new List<IDriverAttribute>();

            // The default is NaN, and the range checker spans negative to positive infinity, so
            // every finite power reading lies within range.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.WriteOnly,
                5275688, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, isRepeated: true, isSemiHidden: true,
                displayName: "Total Carrier Power", attributeTag: AttributeTag.SEM_Results_TotalCarrierPower.ToString(), folder: _measurementFolder, stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN, unitsChecker: new DefaultMetricUnitsChecker(Units.MeasurementPowerUnits),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), formatter: new LogUnitsFormatter(), supportsExpert: true));

            // Status values are longs: 0 maps to Fail and 1 to Pass, so the default 0L reads as
            // Fail.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.WriteOnly,
                5275689, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, isRepeated: true, isSemiHidden: true,
                displayName: "Measurement Status", attributeTag: AttributeTag.SEM_Results_MeasurementStatus.ToString(), folder: _measurementFolder, stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                values: new Dictionary<long, string> {
                    { 0, "Fail" },
                    { 1, "Pass" },
                }, defaultValue: 0L, true, readOnly: false));

            return attributes;
        }

        /// <summary>
        /// Static initializers run before these fields are first read, so CreateMeasurementResults
        /// sees both fields set even though they are declared after it.
        /// </summary>
        private static readonly string _measurementFolder = "Spectral Emission Mask";
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();
    }
}
