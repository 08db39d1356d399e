/*
 * Builds the result descriptors for the Adjacent Channel Power measurement; the list currently
 * holds only total carrier power. That entry is read-only and semi-hidden, depends on both the
 * signal name and the result name at index 0, and its state is tied through its checker to the
 * measurement's enable attribute.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Same literal as the configuration folder, which keeps results and settings under one
        /// folder name.
        /// </summary>
        private static readonly string _measurementFolder = "Adjacent Channel Power";
        /// <summary>
        /// Computed once, then passed to the result's checker so the result follows the enable
        /// attribute built in MeasurementAttributes.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> measurementResults = new List<IDriverAttribute>();

            // The default of NaN means no finite power is reported before a value exists. Units
            // come from MeasurementPowerUnits and are shown through LogUnitsFormatter.
            measurementResults.Add(
          AttributeFactory.CreateDoubleAttribute(
              AttributeAccess.ReadOnly,
              UpdateBehavior.DoesNotInvalidateAllMeasurements | UpdateBehavior.DoesNotInvalidateModeSpecificSettings,
              5247010,
              new Dictionary<string, int>()
              {
                    { SignalConfiguration.SignalName, 0 },
                    { Result.ResultName, 0 }
              },
              isRepeated: true,
              isSemiHidden: true,
              displayName: "Total Carrier Power",
              attributeTag: AttributeTag.ACP_Results_TotalCarrierPower.ToString(),
              folder: _measurementFolder,
              stateChecker: new MeasurementResultStateChecker(measurementEnabledTag: _measurementEnabledTag),
              defaultValue: double.NaN,
              unitsChecker: new DefaultMetricUnitsChecker(Units.MeasurementPowerUnits),
              rangeChecker: new DefaultDoubleRangeChecker(),
              formatter: new LogUnitsFormatter(),
              supportsExpert: true));

            return measurementResults;
        }
    }
}
