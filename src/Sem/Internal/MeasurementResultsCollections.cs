/*
 * Defines the read-only result attributes that a WCDMA SEM measurement reports, arranged as two
 * repeated collections: one over carriers and one over offsets. CreateResultsCollections builds
 * each collection from three parts: a count attribute, an index attribute and a per-instance
 * factory method. Those factories, CreateCarrierResultsInstance and CreateOffsetResultsInstance,
 * call CreateCarrierResults or CreateOffsetResults with an instance index and wrap the list in a
 * group with no nested collections. Only the index in each attribute's group-name dictionary
 * differs between instances of the same kind. Every attribute gets its own
 * MeasurementResultStateChecker, all built from one cached measurement-enabled tag string.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    /// <summary>
    /// Holds no mutable state. The only shared data are the three strings below, fixed at type
    /// initialization, so its methods can be called in any order and any number of times.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder for every offset attribute, including the offset count and offset index
        /// attributes. Unlike the carrier folder it is public.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";
        /// <summary>
        /// Converted to a string once and passed to a new MeasurementResultStateChecker for every
        /// attribute in this class, so all carrier and offset result state checkers refer to the
        /// same tag.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();
        /// <summary>
        /// Folder for carrier attributes. The first two carrier result attributes also use this
        /// string as a key in their group-name dictionary, not only as their folder.
        /// </summary>
        private const string CarrierMeasurementFolder = "Carrier";

        /// <summary>
        /// Per-instance factory handed to the carrier collection in CreateResultsCollections. Its
        /// signature is the delegate shape that RepeatedAttributesCollectionFactory takes. The
        /// group it returns depends only on index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // CreateCarrierResults allocates a new list and new attributes on every call, so two
            // carrier instances never share attribute objects.
            List<IDriverAttribute> driverAttributes = CreateCarrierResults(index);
            // Carrier groups hold no nested repeated collections, so an empty list with capacity 0
            // is passed instead of null.
            List<IRepeatedAttributesCollection> emptyCollections = new List<IRepeatedAttributesCollection>(0);
            // The group wraps the six carrier attributes together with the empty collection list.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, emptyCollections);
        }
        /// <summary>
        /// Offset counterpart of the carrier factory: the same two-step build, but with the
        /// twenty-four offset attributes for the given offset index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Built fresh for each call, just like the carrier attributes, so offset instances are
            // independent of one another.
            List<IDriverAttribute> driverAttributes = CreateOffsetResults(index);
            // Offset groups also have no nested repeated collections.
            List<IRepeatedAttributesCollection> emptyCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, emptyCollections);
        }

        #region Collection Definition

        /// <summary>
        /// Builds the two top-level repeated collections, carriers first and then offsets, and
        /// returns them. Each collection pairs a read-only count attribute and a read-only index
        /// enum attribute with one of the per-instance factories above. The count and index
        /// dictionaries never contain an instance index, because they describe the collection as a
        /// whole rather than one member of it.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // A new list is built on each call, so callers do not share the returned collections.
            List<IRepeatedAttributesCollection> resultsCollections = new List<IRepeatedAttributesCollection>();
            // Carrier count is a read-only integer with no units, default 1 and allowed range 1 to
            // int.MaxValue, so a carrier collection of size zero falls outside its range. It is
            // refreshed on each spectrum measurement, like the result values.
            var numberOfCarriersAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5242894, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                }
            }, true, true, "Number of  Carriers", AttributeTag.SEM_Result_Carrier_NumberofCarriers.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 1L, new DefaultMetricUnitsChecker(Units.None), new Range(1L, int.MaxValue), true);
            // The carrier index enum names only the value 0, shown as "0", with default 0,
            // although the count's range allows more carriers. Unlike the count, it is marked to
            // update only before a measurement, and its dictionary adds a WCDMAResult entry.
            // CreateCarrierResultsInstance is passed as a method group to build each member.
            resultsCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfCarriersAttribute, AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.OnlyBeforeMeasure, 0, new Dictionary<string, int> {
                    { AttributeGroupNames.WCDMASignal, 0 },
                    { AttributeGroupNames.WCDMAResult, 0 } }, false, true, "Carrier Index", AttributeTag.SEM_Result_Carrier_CarrierIndex.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false), CreateCarrierResultsInstance));
            // Offset count is read-only with default 4 and range 0 to int.MaxValue. Unlike the
            // carrier count, it allows an empty collection.
            var numberOfOffsetsAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275659, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                }
            }, true, true, "Number of  Offsets", AttributeTag.SEM_Results_Offset_NumberofOffsets.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), 4L, new DefaultMetricUnitsChecker(Units.None), new Range(0L, int.MaxValue), true);
            // The offset index enum names the values 0 through 3, which is four entries, the same
            // as the default offset count of 4. Above a count of 4, the index values have no
            // entries in this map. CreateOffsetResultsInstance builds each member.
            resultsCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfOffsetsAttribute, AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.OnlyBeforeMeasure, 0, new Dictionary<string, int> { {
                        AttributeGroupNames.WCDMASignal,
                        0
                    }, { AttributeGroupNames.WCDMAResult, 0 } }, false, true, "Offset Index", AttributeTag.SEM_Results__Offset_OffsetIndex.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "0" }, { 1L, "1" }, { 2L, "2" }, { 3L, "3" } }, 0L, true, false), CreateOffsetResultsInstance));
            // The returned list holds the carrier collection at position 0 and the offset
            // collection at position 1, the order they were added.
            return resultsCollections;
        }
        #region Carrier Results Type

        /// <summary>
        /// Builds six read-only double results for one carrier and returns them in the order added.
        /// Each defaults to NaN until a spectrum measurement updates it and has a range checker
        /// from negative to positive infinity, so no finite value or infinity is out of range.
        /// Hertz values get FrequencyFormatter, and dBm or dB values get LogUnitsFormatter.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(int index)
        {
            // A new list per call, so the caller may hold it without affecting other carrier
            // instances.
            List<IDriverAttribute> carrierResultsAttributes = new List<IDriverAttribute>();


            // Frequency Offset, and Integration Bandwidth after it, key the instance by the
            // Carrier folder string plus WCDMASignal. The four attributes after these key it by
            // WCDMAResult and CarrierResult instead. For index 2 this dictionary holds
            // WCDMASignal→0 and "Carrier"→2.
            carrierResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5242895, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    CarrierMeasurementFolder, index
                }
            }, true, true, "Frequency Offset", AttributeTag.Carrier_Results_FrequencyOffset.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Integration Bandwidth, in hertz, with the same two-entry dictionary shape as
            // Frequency Offset. Changing this key to match the attributes below would change which
            // instance slot the value is addressed by.
            carrierResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275653, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    CarrierMeasurementFolder, index
                }
            }, true, true, "Integration Bandwidth", AttributeTag.SEM_Carrier_Results_IntegrationBandwidth.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Absolute integrated power in dBm. From here on, each carrier dictionary has three
            // entries and only CarrierResult takes the index. Index 1, for example, gives
            // WCDMASignal→0, WCDMAResult→0, CarrierResult→1.
            carrierResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275693, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.CarrierResult, index
                }
            }, true, true, "Absolute Integrated Power", AttributeTag.SEM_Results_Carrier_AbsoluteIntegratedPower.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Relative integrated power is in decibels, a relative unit, rather than dBm, but it
            // still uses LogUnitsFormatter.
            carrierResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275694, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.CarrierResult, index
                }
            }, true, true, "Relative Integrated Power", AttributeTag.SEM_Results_Carrier_RelativeIntegratedPower.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Absolute peak power in dBm. Carriers have no relative peak power result, unlike the
            // offsets below.
            carrierResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275695, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.CarrierResult, index
                }
            }, true, true, "Absolute Peak Power", AttributeTag.SEM_Results_Carrier_AbsolutePeakPower.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Peak frequency in hertz, the last carrier result. A new carrier result would be
            // another entry of this shape added before the return.
            carrierResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275696, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.CarrierResult, index
                }
            }, true, true, "Peak Frequency", AttributeTag.SEM_Results_Carrier_PeakFrequency.ToString(), CarrierMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // The list holds exactly six attributes: three in hertz, two in dBm and one in dB.
            return carrierResultsAttributes;
        }
        #endregion
        #region Offset Results Type
        /// <summary>
        /// Builds the twenty-four read-only results for one offset. A pass/fail enum and eleven
        /// doubles cover the lower side, then the same pattern follows with Upper tags. All of them
        /// put the index under OffsetResult, alongside WCDMASignal→0 and WCDMAResult→0, and file
        /// under the Offset folder.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(int index)
        {
            // Allocated per call, so each offset instance gets its own attribute objects.
            List<IDriverAttribute> offsetResultsAttributes = new List<IDriverAttribute>();


            // Lower-side status as an enum where 0 is Fail and 1 is Pass. The default of 0L means
            // it reads Fail until a spectrum measurement supplies a value.
            offsetResultsAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275709, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Measurement Status", AttributeTag.SEM_Results_LowerOffset_MeasurementStatus.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "Fail" }, { 1L, "Pass" } }, 0L, true, false));
            // Lower offset start frequency in hertz. Like every double in this method, it starts
            // as NaN with an unbounded range.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275697, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Start Frequency", AttributeTag.SEM_Results_LowerOffset_StartFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Lower offset stop frequency. It differs from the start frequency above only in
            // identifier, tag and display name.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275698, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Stop Frequency", AttributeTag.SEM_Results_LowerOffset_StopFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Lower absolute integrated power in dBm. It pairs with the relative value that
            // follows in dB.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275700, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Absolute Integrated Power", AttributeTag.SEM_Results_LowerOffset_AbsoluteIntegratedPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Lower relative integrated power in decibels, formatted by LogUnitsFormatter like the
            // dBm values.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275701, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Relative Integrated Power", AttributeTag.SEM_Results_LowerOffset_RelativeIntegratedPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Lower absolute peak power in dBm.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275702, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Absolute Peak Power", AttributeTag.SEM_Results_LowerOffset_AbsolutePeakPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Lower relative peak power in dB. This is a result the carrier list does not have.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275703, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Relative Peak Power", AttributeTag.SEM_Results_LowerOffset_RelativePeakPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Frequency of the lower-side peak, in hertz, with FrequencyFormatter.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275704, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Peak Frequency", AttributeTag.SEM_Results_LowerOffset_PeakFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Lower margin in dB. The next three attributes report the absolute power, relative
            // power and frequency that accompany it, in dBm, dB and hertz.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275705, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Margin", AttributeTag.SEM_Results_LowerOffset_Margin.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Lower margin absolute power in dBm.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275706, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Margin Absolute Power", AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Lower margin relative power in dB.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275707, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Margin Relative Power", AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Lower margin frequency in hertz, the last of the eleven lower-side doubles.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275708, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Lower Offset Margin Frequency", AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Upper-side status with the same Fail/Pass map and the same Fail default as the lower
            // status. The eleven doubles after it repeat the lower-side sequence in the same order
            // and units.
            offsetResultsAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275722, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Measurement Status", AttributeTag.SEM_Results_UpperOffset_MeasurementStatus.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string>() { { 0L, "Fail" }, { 1L, "Pass" } }, 0L, true, false));
            // Upper offset start frequency in hertz.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275710, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Start Frequency", AttributeTag.SEM_Results_UpperOffset_StartFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Upper offset stop frequency in hertz.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275711, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Stop Frequency", AttributeTag.SEM_Results_UpperOffset_StopFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Upper absolute integrated power in dBm.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275713, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Absolute Integrated Power", AttributeTag.SEM_Results_UpperOffset_AbsoluteIntegratedPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Upper relative integrated power in dB.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275714, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Relative Integrated Power", AttributeTag.SEM_Results_UpperOffset_RelativeIntegratedPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Upper absolute peak power in dBm.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275715, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Absolute Peak Power", AttributeTag.SEM_Results_UpperOffset_AbsolutePeakPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Upper relative peak power in dB.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275716, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Relative Peak Power", AttributeTag.SEM_Results_UpperOffset_RelativePeakPower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Upper peak frequency in hertz.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275717, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Peak Frequency", AttributeTag.SEM_Results_UpperOffset_PeakFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Upper margin in dB. As on the lower side, it is followed by its absolute power,
            // relative power and frequency.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275718, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Margin", AttributeTag.SEM_Results_UpperOffset_Margin.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Upper margin absolute power in dBm.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275719, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Margin Absolute Power", AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Upper margin relative power in dB.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275720, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Margin Relative Power", AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
            // Upper margin frequency in hertz, the last offset result.
            offsetResultsAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.OnMeasureSpectrum,
            5275721, new Dictionary<string, int>
            {
                {
                    AttributeGroupNames.WCDMASignal,
                    0
                },
                {
                    AttributeGroupNames.WCDMAResult,
                    0
                },
                {
                    AttributeGroupNames.OffsetResult, index
                }
            }, true, true, "Upper Offset Margin Frequency", AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Returns twenty-four attributes: two status enums and twenty-two doubles, lower side
            // first, then upper.
            return offsetResultsAttributes;
        }
        #endregion
        #endregion
    }
}
