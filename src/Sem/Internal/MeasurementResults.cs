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

            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.WriteOnly,
                5275688, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, persistInPreset: true, persistInStringConfiguration: true,
                displayName: "Total Carrier Power", idString: AttributeTag.SEM_Results_TotalCarrierPower.ToString(), group: _measurementFolder, stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                fallBackValue: double.NaN, checksUnitsWhenWriting: new DefaultMetricUnitsChecker(Units.Power),
                checksInputRangeWhenWriting: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), doubleFormatter: new LogUnitsFormatter(), inDataPostDeserialization: true));

            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.WriteOnly,
                5275689, new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 } }, persistInPreset: true, persistInStringConfiguration: true,
                displayName: "Measurement Status", idString: AttributeTag.SEM_Results_MeasurementStatus.ToString(), group: _measurementFolder, stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                enumValueToStringMap: new Dictionary<long, string> {
                    { 0, "Fail" },
                    { 1, "Pass" },
                }, fallbackValue: 0L, true, inDataPostDeserialization: false));

            return attributes;
        }

        private static readonly string _measurementFolder = "Spectral Emission Mask";
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();
    }
}
