/*
 * Describes the WCDMA carrier and channel settings as a two-level tree of repeated attribute
 * collections. The top collection is sized by a "Number of Carriers" count attribute. It builds
 * each carrier through CreateCarrierInstance, which returns that carrier's attributes plus a
 * nested channel collection. The nested collection is sized by a "Number of Channels" count
 * attribute and builds each channel through CreateChannelInstance. Carrier attributes are
 * addressed by a selector of signal instance 0 plus the carrier index. Channel attributes take
 * their selector from the channel collection's index attribute, which already carries the carrier
 * index.
 */
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.WcdmaMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal
{
    /// <summary>
    /// Static factory with no state of its own. The builder methods are handed to the collection
    /// factory, which receives them as callbacks and calls them with the owning collection and an
    /// index.
    /// </summary>
    internal static class ModeRepeatedAttributesCollections
    {
        /// <summary>
        /// Serves both as the display folder of carrier attributes and as the selector key whose
        /// value is the carrier index.
        /// </summary>
        private const string CarrierModeFolder = "Carrier";
        /// <summary>
        /// Display folder of channel attributes; it is also the key passed to AppendSelectorString
        /// when building channel selectors.
        /// </summary>
        private const string ChannelModeFolder = "Channel";
        /// <summary>
        /// Downlink and Uplink are the LinkDirection enum values that the visibility checkers in
        /// CreateCarrierAttributes compare against.
        /// </summary>
        private const int Downlink = 0;
        private const int Uplink = 1;

        /// <summary>
        /// Returns a list with exactly one collection, the carrier collection, which builds its
        /// entries through CreateCarrierInstance.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections()
        {
            List<IRepeatedAttributesCollection> modeRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The carrier count is selected only by signal instance 0, since it sits above the
            // carriers. It defaults to 1, and its Range lower bound of 1 means the carrier
            // collection is never asked to be empty.
            IRFmxAttribute numberOfCarriersAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242894, new Dictionary<string, int> { { "WCDMASignal", 0 } }, true, false, "Number of Carriers", AttributeTag.Carrier_NumberofCarriers.ToString(), CarrierModeFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new Range(1, int.MaxValue), true);
            // The Carrier Index attribute uses PreserveAttributeValueOnly, unlike the count's
            // IgnorePropertyCacheAndResetInitComplete. Its choice table is seeded with the single
            // entry 0.
            modeRepeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfCarriersAttribute, AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.PreserveAttributeValueOnly, 0, new Dictionary<string, int> { { "WCDMASignal", 0 } }, false, false, "Carrier Index", AttributeTag.Carrier_CarrierIndex.ToString(), CarrierModeFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "0" } }, 0, true, false), CreateCarrierInstance));

            return modeRepeatedAttributesCollections;
        }

        /// <summary>
        /// Builds one carrier as its flat attributes plus its child collections. The index is
        /// passed on to both, so every attribute and the channel count are selected under this
        /// carrier.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> carrierAttributes = CreateCarrierAttributes(index);
            List<IRepeatedAttributesCollection> carrierRepeatedAttributesCollections = CreateCarrierRepeatedAttributesCollections(parent, index);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(carrierAttributes, carrierRepeatedAttributesCollections);
        }

        /// <summary>
        /// Builds one channel. Here parent is the channel collection, so parent.IndexAttribute is
        /// the Channel Index attribute, whose selector already holds signal 0 and the carrier
        /// index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateChannelInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> channelAttributes = CreateChannelAttributes(parent.IndexAttribute, index);
            // Channels are leaves of the tree, so they get an empty child list rather than null.
            List<IRepeatedAttributesCollection> channelRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(channelAttributes, channelRepeatedAttributesCollections);
        }

        /// <summary>
        /// Eight attributes for the carrier at the given index: frequency, uplink and downlink test
        /// model, and the scrambling settings. Each one's selector maps "WCDMASignal" to 0 and the
        /// Carrier key to the index.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(int index)
        {
            // These two checkers are built once per carrier and shared by every uplink or downlink
            // attribute below. Their only difference is whether LinkDirection must equal Uplink
            // (1) or Downlink (0).
            EnumValueBasedVisibilityStateChecker<long> ulStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.LinkDirection.ToString(), new long[] { Uplink });
            EnumValueBasedVisibilityStateChecker<long> dlStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.LinkDirection.ToString(), new long[] { Downlink });

            // Shared by both test-model attributes and combined with the matching link-direction
            // checker. A test model is therefore tied both to the TestModel configuration mode and
            // to one link direction.
            ChannelConfigurationModeStateChecker testModelStateChecker = new ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum.TestModel);

            List<IDriverAttribute> repeatedAttributes = new List<IDriverAttribute>();
            
            // Frequency defaults to 0 with Hertz units. Its range checker spans negative to
            // positive infinity, so no finite value is rejected by range.
            repeatedAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242895, new Dictionary<string, int>() { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "Frequency", AttributeTag.Carrier_Frequency.ToString(), CarrierModeFolder, new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Uplink test model choices run 0 through 25, and 0 is the default.
            repeatedAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242905, new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "UL Test Model", AttributeTag.Carrier_Channel_UplinkTestModel.ToString(), CarrierModeFolder, new VisibilityStateChecker(new List<IStateChecker>(){ testModelStateChecker, ulStateChecker }), new Dictionary<long, string>() { { 0, "R6 C.2.1" }, { 1, "R6 C.2.2" }, { 2, "R6 C.2.3" }, { 3, "R6 C.2.4" }, { 4, "R6 C.2.5" }, { 5, "R6 C.10.1.4 Subtest1" }, { 6, "R6 C.10.1.4 Subtest2" }, { 7, "R6 C.10.1.4 Subtest3" }, { 8, "R6 C.10.1.4 Subtest4" }, { 9, "R6 C.10.1.4 Subtest5" }, { 10, "R6 C.10.1.4 Subtest6" }, { 11, "R7 C.10.1.4 Subtest1" }, { 12, "R7 C.10.1.4 Subtest2" }, { 13, "R7 C.10.1.4 Subtest3" }, { 14, "R7 C.10.1.4 Subtest4" }, { 15, "R7 C.11.1.3 Subtest1" }, { 16, "R7 C.11.1.3 Subtest2" }, { 17, "R7 C.11.1.3 Subtest3" }, { 18, "R7 C.11.1.3 Subtest4" }, { 19, "R7 C.11.1.3 Subtest5" }, { 20, "R8 C.11.1.3 Subtest1" }, { 21, "R8 C.11.1.3 Subtest2" }, { 22, "R8 C.11.1.3 Subtest3" }, { 23, "R8 C.11.1.3 Subtest4" }, { 24, "R8 C.11.1.3 Subtest5" }, { 25, "R8 C.11.1.4 Subtest1" } }, 0, true, false));
            // Downlink test model choices run 0 through 19, and 0 is the default.
            repeatedAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242906, new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "DL Test Model", AttributeTag.Carrier_Channel_DownlinkTestModel.ToString(), CarrierModeFolder, new VisibilityStateChecker(new List<IStateChecker>(){ testModelStateChecker, dlStateChecker }), new Dictionary<long, string>() { { 0, "Test Model 1 - 16 DPCH" }, { 1, "Test Model 1 - 32 DPCH" }, { 2, "Test Model 1 - 64 DPCH" }, { 3, "Test Model 1 - 16 DPCH/S-CCPCH" }, { 4, "Test Model 1 - 32 DPCH/S-CCPCH" }, { 5, "Test Model 1 - 64 DPCH/S-CCPCH" }, { 6, "Test Model 2" }, { 7, "Test Model 2 - S-CCPCH" }, { 8, "Test Model 3 - 16 DPCH" }, { 9, "Test Model 3 - 32 DPCH" }, { 10, "Test Model 3 - 16 DPCH/S-CCPCH" }, { 11, "Test Model 3 - 32 DPCH/S-CCPCH" }, { 12, "Test Model 4" }, { 13, "Test Model 4 - P-CPICH" }, { 14, "Test Model 5 - 2 HS-PDSCH [16QAM]" }, { 15, "Test Model 5 - 4 HS-PDSCH / 4DPCH [16QAM]" }, { 16, "Test Model 5 - 4 HS-PDSCH / 14DPCH [16QAM]" }, { 17, "Test Model 5 - 8 HS-PDSCH [16QAM]" }, { 18, "Test Model 6 - 4 HS-PDSCH [64QAM]" }, { 19, "Test Model 6 - 8 HS-PDSCH [64QAM]" } }, 0, true, false));
            // Uplink scrambling type is gated by the uplink direction checker alone, with no
            // configuration-mode check. It allows 0 or 1.
            repeatedAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242907, new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "UL Scrambling Type", AttributeTag.Carrier_Scrambling_Uplink_Type.ToString(), CarrierModeFolder, ulStateChecker, new Dictionary<long, string>() { { 0, "Long" }, { 1, "Short" } }, 0, true, false));
            // Uplink scrambling code defaults to 0 and is range-checked to 0..16777215, which is
            // 2^24 − 1.
            repeatedAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242908, new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "UL Scrambling Code", AttributeTag.Carrier_Scrambling_Uplink_Code.ToString(), CarrierModeFolder, ulStateChecker, 0, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0, 16777215), true));
            // Downlink scrambling type has three choices, 0 through 2, and is shown only for the
            // downlink direction.
            repeatedAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242909, new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "DL Scrambling Type", AttributeTag.Carrier_Scrambling_Downlink_Type.ToString(), CarrierModeFolder, dlStateChecker, new Dictionary<long, string>() { { 0, "Standard" }, { 1, "Left" }, { 2, "Right" } }, 0, true, false));
            // Unlike the uplink code, the downlink primary code's range checker allows the full
            // int span.
            repeatedAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242910, new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "DL Scrambling Primary Code", AttributeTag.Carrier_Scrambling_Downlink_PrimaryCode.ToString(), CarrierModeFolder, dlStateChecker, 0, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));
            // The secondary code shares the downlink checker and the full int range of the primary
            // code.
            repeatedAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242911, new Dictionary<string, int> { { "WCDMASignal", 0 }, { CarrierModeFolder, index } }, true, false, "DL Scrambling Secondary Code", AttributeTag.Carrier_Scrambling_Downlink_SecondaryCode.ToString(), CarrierModeFolder, dlStateChecker, 0, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            return repeatedAttributes;
        }

        /// <summary>
        /// Four user-defined channel attributes, each gated by its own UserDefined
        /// configuration-mode checker. Each selector comes from AppendSelectorString over the
        /// parent index attribute, ChannelModeFolder and the channel index.
        /// </summary>
        private static List<IDriverAttribute> CreateChannelAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            List<IDriverAttribute> driverAttributes = new List<IDriverAttribute>();

            // Spreading factor defaults to 256 while its range checker spans all of int, so the
            // default is not the range's bound.
            driverAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242901, AttributeUtility.AppendSelectorString(parentIndexAttribute, ChannelModeFolder, index), true, false, "Spreading Factor", AttributeTag.Carrier_Channel_UserDefined_SpreadingFactor.ToString(), ChannelModeFolder, new ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum.UserDefined), 256, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));
            // Spreading code is limited to 0..255 and defaults to 0.
            driverAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242902, AttributeUtility.AppendSelectorString(parentIndexAttribute, ChannelModeFolder, index), true, false, "Spreading Code", AttributeTag.Carrier_Channel_UserDefined_SpreadingCode.ToString(), ChannelModeFolder, new ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum.UserDefined), 0, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(0, 255), true));
            // Modulation type has three choices, 0 through 2, with 0 the default.
            driverAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242903, AttributeUtility.AppendSelectorString(parentIndexAttribute, ChannelModeFolder, index), true, false, "Modulation Type", AttributeTag.Carrier_Channel_UserDefined_ModulationType.ToString(), ChannelModeFolder, new ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum.UserDefined), new Dictionary<long, string>() { { 0, "BPSK/QPSK" }, { 1, "4PAM/16QAM" }, { 2, "64QAM" } }, 0, true, false));
            // Branch chooses I (0), Q (1) or both (2), with 0 the default.
            driverAttributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242904, AttributeUtility.AppendSelectorString(parentIndexAttribute, ChannelModeFolder, index), true, false, "Branch", AttributeTag.Carrier_Channel_UserDefined_Branch.ToString(), ChannelModeFolder, new ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum.UserDefined), new Dictionary<long, string>() { { 0, "I" }, { 1, "Q" }, { 2, "I and Q" } }, 0, true, false));

            return driverAttributes;
        }

        /// <summary>
        /// Gathers the nested collections of one carrier. The channel collection is currently its
        /// only entry.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesCollections(IRepeatedAttributesCollection parent, int index)
        {
            List<IRepeatedAttributesCollection> carrierRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // AddRange is used because the channel builder returns a list, so more collections
            // could be appended after this one.
            carrierRepeatedAttributesCollections.AddRange(CreateChannelRepeatedAttributesGroup(parent.IndexAttribute, index));

            return carrierRepeatedAttributesCollections;
        }

        /// <summary>
        /// Builds the channel collection for the carrier at the given index. Its count and index
        /// attributes both use the selector of signal 0 plus the carrier index.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateChannelRepeatedAttributesGroup(IDriverAttribute parentIndexAttribute, int index)
        {
            List<IRepeatedAttributesCollection> channelRepeatedAttributesGroup = new List<IRepeatedAttributesCollection>();

            // Unlike the carrier count, the channel count defaults to 0 and its Range lower bound
            // is 0, so a carrier may have no channels. It shares the UserDefined gate of the
            // channel attributes.
            IRFmxAttribute numberOfChannelsAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.IgnorePropertyCacheAndResetInitComplete, 5242900, new Dictionary<string, int> { { "WCDMASignal", 0 }, {CarrierModeFolder, index } }, true, false, "Number of Channels", AttributeTag.Carrier_Channel_UserDefined_NumberofChannels.ToString(), ChannelModeFolder, new ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum.UserDefined), 0, new DefaultMetricUnitsChecker(Units.None), new Range(0, int.MaxValue), true);
            // The Channel Index attribute built here becomes parent.IndexAttribute inside
            // CreateChannelInstance. Its selector is what the channel selectors are built from
            // there.
            channelRepeatedAttributesGroup.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfChannelsAttribute, AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.PreserveAttributeValueOnly, 0, new Dictionary<string, int> { { "WCDMASignal", 0 }, {CarrierModeFolder, index } }, false, false, "Channel Index", AttributeTag.Carrier_Channel_UserDefined_ChannelIndex.ToString(), ChannelModeFolder, new ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum.UserDefined), new Dictionary<long, string>() { { 0, "0" } }, 0, true, false), CreateChannelInstance));

            return channelRepeatedAttributesGroup;
        }
    }
}
