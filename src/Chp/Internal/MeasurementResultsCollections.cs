/*
 * Builds the per-carrier results of the channel power measurement as one repeated collection. A
 * read-only, coercible "Number of Carriers" attribute gives the count. A carrier-index enum
 * attribute and the CreateCarrierResultsInstance delegate are handed to
 * RepeatedAttributesCollectionFactory along with it. Each instance the delegate builds holds four
 * read-only results whose selectors carry the carrier index, so each carrier reads its own values.
 * All results use state checkers built from the measurement-enabled tag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Chp.Internal
{
    /// <summary>
    /// Static class describing all result attributes that are a part of a repeated attribute collection for Chp 
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder for every per-carrier attribute. It is also the selector key for the first two
        /// results, and, with "Result" appended, the key for the last two.
        /// </summary>
        private const string CarrierMeasurementFolder = "Carrier";
        /// <summary>
        /// Tag of the enable attribute from MeasurementAttributes, passed to every result state
        /// checker here.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.CHP_MeasurementEnabled.ToString();

        /// <summary>
        /// Builds a new list holding one collection. The collection ties together the carrier
        /// count, the carrier index and the instance-building delegate.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            List<IRepeatedAttributesCollection> repeatedAttributeCollections = new List<IRepeatedAttributesCollection>();

            // Carrier count, with a Range of 1 to Int32.MaxValue and the value 1 given before the
            // units checker. It is passed to the collection factory and is not added to any list
            // itself.
            IRFmxAttribute numberOfCarriersAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.AfterMeasure, 5242894,
                                                                new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                true,
                                                                true,
                                                                "Number of Carriers",
                                                                AttributeTag.CHP_Results_Carrier_NumberofCarriers.ToString(),
                                                                CarrierMeasurementFolder,
                                                                new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                1,
                                                                new DefaultMetricUnitsChecker(Units.None),
                                                                new Range(1, Int32.MaxValue),
                                                                true);

            // The carrier-index enum lists only the code 0 ("0"), uses
            // UpdateBehavior.ConfigurationOnly, and passes false where the other attributes in
            // this file pass true. CreateCarrierResultsInstance is passed as a method group
            // matching the (parent, index) delegate signature.
            repeatedAttributeCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfCarriersAttribute, AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly,
                                                                      UpdateBehavior.ConfigurationOnly,
                                                                      0,
                                                                      new Dictionary<string, int> { { "WCDMASignal", 0 } },
                                                                      false,
                                                                      true,
                                                                      "Carrier Index",
                                                                      AttributeTag.CHP_Results_Carrier_CarrierIndex.ToString(),
                                                                      CarrierMeasurementFolder,
                                                                      new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                      new Dictionary<long, string> { { 0, "0" } },
                                                                      0,
                                                                      true,
                                                                      false), CreateCarrierResultsInstance));

            // Returns the single carrier collection.
            return repeatedAttributeCollections;
        }

        /// <summary>
        /// Builds one carrier's group from the index the factory supplies. The parent argument is
        /// not read. The group pairs that carrier's four results with no nested collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Each call builds new attributes, so no two carrier indices share instances or
            // selector dictionaries.
            List<IDriverAttribute> attributes = CreateCarrierResults(index);

            // Capacity 0 because carriers have no sub-collections; the list stays empty.
            List<IRepeatedAttributesCollection> repeatedAttributeCollections = new List<IRepeatedAttributesCollection>(0);

            // The factory combines the flat attributes and the empty nested list into one group.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, repeatedAttributeCollections);
        }

        /// <summary>
        /// Builds the four per-carrier results for the given index. The index is placed in each
        /// selector. For index 2, Frequency Offset is keyed { WCDMASignal:0, Carrier:2 }, while
        /// Absolute Power is keyed { WCDMASignal:0, WCDMAResult:0, CarrierResult:2 }.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(int index)
        {
            // New list per call; the four results are added in a fixed order.
            List<IDriverAttribute> carrierCollection = new List<IDriverAttribute>();

            // Frequency offset in hertz. It passes 0 before the units checker, where the other
            // three results pass NaN. Its tag comes from Carrier_Results_FrequencyOffset, not from
            // a CHP_ member.
            carrierCollection.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                                                                      UpdateBehavior.AfterMeasure,
                                                                      5242895,
                                                                      new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierMeasurementFolder, index } },
                                                                      true,
                                                                      true,
                                                                      "Frequency Offset",
                                                                      AttributeTag.Carrier_Results_FrequencyOffset.ToString(),
                                                                      CarrierMeasurementFolder,
                                                                      new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                      0,
                                                                      new DefaultMetricUnitsChecker(Units.Hertz),
                                                                      new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                      new FrequencyFormatter(),
                                                                      true));

            // Integration bandwidth in hertz, with an unbounded range. It uses the same {
            // WCDMASignal, Carrier } selector shape as the frequency offset.
            carrierCollection.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                                                                       UpdateBehavior.AfterMeasure,
                                                                       5255170,
                                                                       new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierMeasurementFolder, index } },
                                                                       true,
                                                                       true,
                                                                       "Integration Bandwidth",
                                                                       AttributeTag.CHP_Results_Carrier_IntegrationBandwidth.ToString(),
                                                                       CarrierMeasurementFolder,
                                                                       new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                       Double.NaN,
                                                                       new DefaultMetricUnitsChecker(Units.Hertz),
                                                                       new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                       new FrequencyFormatter(),
                                                                       true));

            // Absolute power in dBm. Its selector adds WCDMAResult and the "CarrierResult" key,
            // built as "Carrier" + "Result", in place of "Carrier".
            carrierCollection.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                                                                            UpdateBehavior.AfterMeasure,
                                                                            5255189,
                                                                            new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { CarrierMeasurementFolder + "Result", index } },
                                                                            true,
                                                                            true,
                                                                            "Absolute Power",
                                                                            AttributeTag.CHP_Results_Carrier_AbsolutePower.ToString(),
                                                                            CarrierMeasurementFolder,
                                                                            new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                            Double.NaN,
                                                                            new DefaultMetricUnitsChecker(Units.Dbm),
                                                                            new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                            new LogUnitsFormatter(),
                                                                            true));

            // Relative power uses Units.Decibels, where absolute power uses Units.Dbm. Both are
            // formatted with LogUnitsFormatter and share the same selector shape.
            carrierCollection.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                                                                            UpdateBehavior.AfterMeasure,
                                                                            5255193,
                                                                            new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { CarrierMeasurementFolder + "Result", index } },
                                                                            true,
                                                                            true,
                                                                            "Relative Power",
                                                                            AttributeTag.CHP_Results_Carrier_RelativePower.ToString(),
                                                                            CarrierMeasurementFolder,
                                                                            new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                            Double.NaN,
                                                                            new DefaultMetricUnitsChecker(Units.Decibels),
                                                                            new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                            new LogUnitsFormatter(),
                                                                            true));
            // Returns the four results, which go into one carrier group.
            return carrierCollection;
        }

    }
}
