/*
 * Builds the read-write configuration attributes for the channel power measurement. Every
 * attribute goes in the "Channel Power" folder, is keyed by the same { "WCDMASignal", 0 }
 * selector, is created with UpdateBehavior.AfterMeasure, and is named by an AttributeTag string.
 * CreateMeasurementAttributes is the only entry point and builds new attribute and checker objects
 * on each call. Two pairs are linked by tag strings: the RBW value's state checker holds the Auto
 * RBW tag, and the sweep time's state checker holds the Auto Sweep Time tag. The enabled and
 * all-traces tags are also read by the results and trace classes.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal
{
    /// <summary>
    /// Static class describing all configuration attributes for CHP 
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder text shared by all twelve attributes below. MeasurementResults holds the same
        /// text in its own field, so changing it here does not change the results folder.
        /// </summary>
        private const string MeasurementFolder = "Channel Power";

        /// <summary>
        /// Returns the twelve attributes in the order they are added. The concrete List is exposed
        /// only as IEnumerable.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A new list is created on each call, so callers never share one collection or its
            // attribute instances.
            List<IDriverAttribute> measurementAttributes = new List<IDriverAttribute>();

            // Measurement-enabled switch. The same Measurement identifier fills both identifier
            // arguments. Its CHP_MeasurementEnabled tag is the string that MeasurementResults,
            // MeasurementResultsCollections and MeasurementTraces pass to their state checkers, so
            // renaming the tag affects all of them.
            measurementAttributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite,
                                                                                            UpdateBehavior.AfterMeasure,
                                                                                            Measurement.MeasurementEnabledAttributeIdentifier,
                                                                                            Measurement.MeasurementEnabledAttributeIdentifier,
                                                                                            new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                                            true,
                                                                                            false,
                                                                                            Measurement.MeasurementName,
                                                                                            AttributeTag.CHP_MeasurementEnabled.ToString(),
                                                                                            MeasurementFolder,
                                                                                            new DefaultStateChecker(),
                                                                                            false));

            // Auto RBW flag. Its tag string is handed to the RBWStateChecker of the next
            // attribute, which links the two; the tag name must stay identical on both sides.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                              UpdateBehavior.AfterMeasure,
                                                                              5255180,
                                                                              new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                              true,
                                                                              false,
                                                                              "Auto RBW",
                                                                              AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString(),
                                                                              MeasurementFolder,
                                                                              new DefaultStateChecker(),
                                                                              true,
                                                                              true));

            // RBW value in hertz. Its state checker is built from the Auto RBW tag rather than
            // DefaultStateChecker, so its state depends on that flag. The range checker bounds are
            // 1 and positive infinity, and the 50000 passed before the units checker lies inside
            // them.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                                              UpdateBehavior.AfterMeasure,
                                                                              5255181,
                                                                              new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                              true,
                                                                              false,
                                                                              "RBW",
                                                                              AttributeTag.CHP_RBWFilter_Bandwidth.ToString(),
                                                                              MeasurementFolder,
                                                                              new RBWStateChecker(AttributeTag.CHP_RBWFilter_AutoBandwidth.ToString()),
                                                                              50000,
                                                                              new DefaultMetricUnitsChecker(Units.Hertz),
                                                                              new DefaultDoubleRangeChecker(1, Double.PositiveInfinity),
                                                                              new FrequencyFormatter(),
                                                                              true));

            // RBW filter type stored as a long code with display names 0 to 2. The 0 after the map
            // matches the "FFT Based" entry. The collection initializer calls Dictionary.Add, so a
            // repeated key would throw when this method runs.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                              UpdateBehavior.AfterMeasure,
                                                                              5255182,
                                                                              new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                              true,
                                                                              false,
                                                                               "RBW Filter Type",
                                                                               AttributeTag.CHP_RBWFilter_Type.ToString(),
                                                                               MeasurementFolder,
                                                                               new DefaultStateChecker(),
                                                                               new Dictionary<long, String>
                                                                               {
                                                                                   { 0, "FFT Based" }, 
                                                                                   { 1, "Gaussian" }, 
                                                                                   { 2, "Flat"}
                                                                               }, 0, true, false));

            // Auto Sweep Time flag. Its tag is passed to the SweepTimeStateChecker of the sweep
            // time attribute that follows, in the same way Auto RBW is paired with RBW.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                              UpdateBehavior.AfterMeasure,
                                                                              5255185,
                                                                              new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                              true,
                                                                              false, 
                                                                              "Auto Sweep Time",
                                                                              AttributeTag.CHP_SweepTime_Auto.ToString(),
                                                                              MeasurementFolder,
                                                                              new DefaultStateChecker(), 
                                                                              true, 
                                                                              true));

            // Sweep time in seconds, formatted by SecondsFormatter. Unlike RBW, its range checker
            // starts at 0, so a zero interval falls within the bounds. The 0.000666666667 passed
            // before the units checker is within 0 to positive infinity.
            measurementAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                                              UpdateBehavior.AfterMeasure,
                                                                              5255186,
                                                                              new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                              true,
                                                                              false, 
                                                                              "Sweep Time",
                                                                              AttributeTag.CHP_SweepTime_Interval.ToString(),
                                                                              MeasurementFolder,
                                                                              new SweepTimeStateChecker(AttributeTag.CHP_SweepTime_Auto.ToString()),
                                                                              0.000666666667,
                                                                              new DefaultMetricUnitsChecker(Units.Seconds),
                                                                              new DefaultDoubleRangeChecker(0, Double.PositiveInfinity),
                                                                              new SecondsFormatter(),
                                                                              true));
            // Averaging enabled flag, built with DefaultStateChecker and linked to no other
            // attribute. Its first trailing boolean is false, where Auto RBW and Auto Sweep Time
            // pass true.
            measurementAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                                                           UpdateBehavior.AfterMeasure,
                                                                                           5255175,
                                                                                           new Dictionary<string, int> { { "WCDMASignal", 0 }},
                                                                                           true,
                                                                                           false, 
                                                                                           "Averaging Enabled",
                                                                                           AttributeTag.CHP_Averaging_Enabled.ToString(),
                                                                                           MeasurementFolder,
                                                                                           new DefaultStateChecker(),
                                                                                           false, 
                                                                                           true));

            // Averaging count as a unitless integer. The bounds run from 1 to Int32.MaxValue, so
            // zero and negative counts fall outside them. The 10 passed before the units checker
            // lies inside that range.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite,
                                                                               UpdateBehavior.AfterMeasure,
                                                                               5255174,
                                                                               new Dictionary<string, int> { { "WCDMASignal", 0 }},
                                                                               true,
                                                                               false,
                                                                               "Averaging Count",
                                                                               AttributeTag.CHP_Averaging_Count.ToString(),
                                                                               MeasurementFolder,
                                                                               new DefaultStateChecker(),
                                                                               10,
                                                                               new DefaultMetricUnitsChecker(Units.None),
                                                                               new DefaultIntegerRangeChecker(1, Int32.MaxValue),
                                                                               true));

            // Averaging type with five codes, 0 to 4. The 0 after the map picks the "RMS" entry.
            // The keys must stay unique because the dictionary initializer uses Add.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                                      UpdateBehavior.AfterMeasure,
                                                                                      5255177,
                                                                                      new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                                      true,
                                                                                      false,
                                                                                      "Averaging Type",
                                                                                      AttributeTag.CHP_Averaging_Type.ToString(),
                                                                                      MeasurementFolder,
                                                                                      new DefaultStateChecker(), 
                                                                                      new Dictionary<long, String>
                                                                                      {
                                                                                          { 0,  "RMS" }, 
                                                                                          { 1, "Log" }, 
                                                                                          { 2, "Scalar" }, 
                                                                                          { 3, "Max" }, 
                                                                                          { 4, "Min" }
                                                                                      }, 
                                                                                      0, true, false));

            // Amplitude correction type with two codes. The 0 after the map matches "RF Center
            // Frequency".
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite,
                                                                              UpdateBehavior.AfterMeasure,
                                                                              5255195,
                                                                              new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                              true,
                                                                              false, 
                                                                              "Amplitude Correction Type",
                                                                              AttributeTag.CHP_AmplitudeCorrectionType.ToString(),
                                                                              MeasurementFolder,
                                                                              new DefaultStateChecker(),
                                                                              new Dictionary<long, String>
                                                                              {
                                                                                  { 0, "RF Center Frequency" }, 
                                                                                  { 1, "Spectrum Frequency Bin"}
                                                                              }, 0, true, false));

            // All-traces switch, built with CreateBooleanAttribute rather than the boolean-enum
            // factory used for the other flags. MeasurementTraces reads this tag for its trace
            // state checker and its availability list.
            measurementAttributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite,
                                                                           UpdateBehavior.AfterMeasure,
                                                                           5255188,
                                                                           new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                           true,
                                                                           false,
                                                                           "All Traces Enabled",
                                                                           AttributeTag.CHP_AllTracesEnabled.ToString(),
                                                                           MeasurementFolder,
                                                                           new DefaultStateChecker(),
                                                                           true,
                                                                           true));

            // Number of analysis threads as a unitless integer with bounds 1 to 10. The 1 passed
            // before the units checker sits at the lower edge of that range.
            measurementAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite,
                                                               UpdateBehavior.AfterMeasure,
                                                               5255171,
                                                               new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                               true,
                                                               false,
                                                               "Number of Analysis Threads",
                                                               AttributeTag.CHP_NumberofAnalysisThreads.ToString(),
                                                               MeasurementFolder,
                                                               new DefaultStateChecker(),
                                                               1,
                                                               new DefaultMetricUnitsChecker(Units.None),
                                                               new DefaultIntegerRangeChecker(1, 10),
                                                               true));

            // Hands back all twelve attributes; nothing is cached between calls.
            return measurementAttributes;
        }
    }
}
