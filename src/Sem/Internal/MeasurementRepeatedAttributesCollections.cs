/*
 * Describes the per-offset settings of the spectral emission mask as one repeated collection. A
 * read-only Number of Offsets attribute drives how many entries exist, and an Offset Index enum
 * lists indices 0 to 3 for choosing one. CreateOffsetInstance is handed over as the callback that
 * builds each entry. Every entry gets five read-only attributes addressed by its index and has no
 * nested collections. Each call to CreateRepeatedAttributesCollections returns a new list holding
 * just this one collection.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder shared by the count attribute, the index attribute and every per-offset
        /// attribute.
        /// </summary>
        private const string OffsetMeasurementFolder = "Offset Configurations";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Coercible and read-only, with range 0 to Int32.MaxValue. The 4 given before the
            // units checker matches the four entries of the index enum below.
            var offsetNrAttribute = RFmx.RFSigAn.AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.AfterModeCommit, 5275659, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, true, false, "Number of Offsets",
                AttributeTag.SEM_Offset_NumberofOffsets.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 4, new DefaultMetricUnitsChecker(Units.None), new RFmx.RFSigAn.Range(0, Int32.MaxValue), true);

            // Unlike the other attributes, the index attribute uses identifier 0,
            // UpdateBehavior.None and public read-write access, and it passes false where the
            // others pass true.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(offsetNrAttribute, RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<Int64>
                (AttributeAccess.ReadWrite | AttributeAccess.Public, UpdateBehavior.None, 0, new Dictionary<string, int>() { { "WCDMASignal", 0 } }, false, false, "Offset Index",
                AttributeTag.SEM_Offset_OffsetIndex.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), new Dictionary<Int64, string>() { { 0, "0" }, { 1, "1" }, { 2, "2" }, { 3, "3" } }, 0, true, false), CreateOffsetInstance));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Passed as a delegate, so the collection factory decides when this runs and for which
        /// index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateOffsetAttributes(index);

            // An empty child list makes each offset group a leaf with no nested repeated
            // collections.
            var childrenCollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, childrenCollections);
        }

        /// <summary>
        /// Adds "semOffset" set to index in each selector map; for index 2, the map is
        /// {WCDMASignal: 0, semOffset: 2}. Only the map varies with index, so every offset gets the
        /// same built-in values.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(int index)
        {
            var attributes = new List<IDriverAttribute>();

            // Start and stop frequencies, in hertz, have no range bounds, so negative values pass
            // the check. 2.515E+06 and 3.485E+06 are the values given before the units checker.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.AfterModeCommit,
                5275668, new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "semOffset", index } }, true, false, "Start Frequency",
                AttributeTag.SEM_Offset_StartFrequency.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 2.515E+06,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new FrequencyFormatter(), true));

            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.AfterModeCommit,
                5275669, new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "semOffset", index } }, true, false, "Stop Frequency",
                AttributeTag.SEM_Offset_StopFrequency.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 3.485E+06,
                new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new FrequencyFormatter(), true));

            // RBW is range-checked from 1 Hz upward with no upper bound.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.AfterModeCommit,
                5275671, new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "semOffset", index } }, true, false, "RBW",
                AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 3.0000E+04, new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1, Double.PositiveInfinity), new FrequencyFormatter(), true));

            // Filter choices run from 0 through 4; the 1 that follows the table is the Gaussian
            // entry.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<Int64>(AttributeAccess.ReadOnly, UpdateBehavior.AfterModeCommit,
                5275672, new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "semOffset", index } }, true, false, "RBW Filter Type",
                AttributeTag.SEM_Offset_RBWFilter_Type.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), new Dictionary<Int64, string>() { { 0, "FFT Based" }, { 1, "Gaussian" },
                    { 2, "Flat" }, { 3, "Synch Tuned - 4" }, { 4, "Synch Tuned - 5" } }, 1, true, false));

            // Range-checked from 1 to Int32.MaxValue, so zero fails the check.
            attributes.Add(RFmx.RFSigAn.AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadOnly, UpdateBehavior.AfterModeCommit,
                5275660, new Dictionary<string, int>() { { "WCDMASignal", 0 }, { "semOffset", index } }, true, false, "Bandwidth Integral",
                AttributeTag.SEM_Offset_BandwidthIntegral.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1, Int32.MaxValue), true));

            return attributes;
        }
    }
}
