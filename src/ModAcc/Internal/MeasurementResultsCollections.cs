/*
 * Builds the tree of read-only WCDMA modulation-accuracy result attributes. The top level is a
 * collection repeated per carrier, and inside each carrier is a nested collection repeated per
 * detected channel. CreateResultsCollections is the entry point: it hands
 * CreateCarrierResultsInstance to the collection factory as the element callback, and each carrier
 * instance hands CreateChannelResultsInstance to a nested factory in the same way. Selector
 * dictionaries carry the nesting: every carrier attribute adds CarrierResult with its index, and
 * channel attributes extend the channel index attribute's selectors with ChannelResult. The only
 * instance state is the detected-channel count attribute given to the constructor, which every
 * carrier's channel collection reads and shares.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using WcdmaMX = NationalInstruments.RFmx.WcdmaMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    using RFSigAn = NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Keeps no per-carrier state; the results tree is built on demand through the factory
    /// callbacks below, so one instance produces every carrier and channel group.
    /// </summary>
    internal sealed class MeasurementResultsCollections
    {
        /// <summary>
        /// Computed once for the type and passed to every MeasurementResultStateChecker in this
        /// class, including the composite checkers, so all results here follow the same
        /// measurement-enabled attribute; changing this tag changes the visibility of every result
        /// at once.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ModAcc_MeasurementEnabled.ToString();
        /// <summary>
        /// Carrier-level results and the carrier index attribute are grouped under this folder
        /// name.
        /// </summary>
        private const string CarrierMeasurementFolder = "Carrier";
        /// <summary>
        /// Channel-level results and the per-carrier channel index attribute are grouped under this
        /// folder name.
        /// </summary>
        private const string ChannelMeasurementFolder = "Detected Channel";

        // This is an internal value. It has no public enum to it. It is not something users can specify.
        private const int Downlink = 0;

        /// <summary>
        /// Count attribute for every carrier's detected-channel collection.
        /// CreateChannelResultsGroup casts it to IntegerCoercibleAttribute, so any other
        /// implementation makes that cast throw InvalidCastException when a carrier instance is
        /// built.
        /// </summary>
        private readonly RFSigAn.IDriverAttribute _numberOfDetectedChannelsToReportAttribute;

        public MeasurementResultsCollections(RFSigAn.IDriverAttribute numberOfDetectedChannelsToReportAttribute)
        {
            // Stored without a check; a null value only surfaces later, as a
            // NullReferenceException when CreateChannelResultsGroup reads CurrentValue.
            _numberOfDetectedChannelsToReportAttribute = numberOfDetectedChannelsToReportAttribute;
        }

        /// <summary>
        /// Returns a new list holding one collection, the carriers, and caches nothing between
        /// calls. The collection's size comes from the number-of-carriers attribute, its index is
        /// an enum attribute, and each element is produced by calling CreateCarrierResultsInstance
        /// with the collection and the element index.
        /// </summary>
        public IEnumerable<RFSigAn.IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var resultsCollections = new List<RFSigAn.IRepeatedAttributesCollection>();

            // The carrier count is read-only, Immediate, and keyed only by WCDMASignal 0, with no
            // result or carrier key because it counts carriers rather than belonging to one; its
            // range starts at 1, so at least one carrier is expected. The carrier index enum that
            // follows uses Lazy update and property id 0, and its only option maps Downlink (0) to
            // the label "0".
            var numberOfCarriersAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccNumberOfCarriers, new Dictionary<string, int> { {SelectorStringKeywords.WCDMASignal,
                //Default Selector string
                0}}, true, true, Name.AttributeName.ModAcc_Results_Carrier_NumberofCarriers, AttributeTag.ModAcc_Results_Carrier_NumberofCarriers.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), 1, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None), new RFmx.RFSigAn.Range(1, int.MaxValue), true);

            //RepeatedAttributesCollection for Carrier Results
            resultsCollections.Add(RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfCarriersAttribute, AttributeFactory.CreateEnumAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                    RFmx.RFSigAn.UpdateBehavior.Lazy, 0, new Dictionary<string, int> {
                        {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                        {SelectorStringKeywords.WCDMAResult, 0 }  //Default Selector string
                    },false, true, Name.AttributeName.ModAcc_Results_Carrier_CarrierIndex,AttributeTag.ModAcc_Results_Carrier_CarrierIndex.ToString(),
                    CarrierMeasurementFolder,new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string> { { Downlink, Downlink.ToString()} }, Downlink, true, filterRange: false), CreateCarrierResultsInstance));

            // Only the carrier collection is returned; channel collections are not listed here,
            // because each carrier instance creates its own nested one.
            return resultsCollections;
        }

        /// <summary>
        /// Element callback for the carrier collection, called with that collection and the carrier
        /// index. It pairs the flat carrier attributes with the nested detected-channel collection,
        /// so each carrier becomes one group whose children include its channel list. It is an
        /// instance method because the channel collection needs
        /// _numberOfDetectedChannelsToReportAttribute.
        /// </summary>
        public RFSigAn.IRepeatedAttributeGroup CreateCarrierResultsInstance(RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            // index becomes the CarrierResult selector value on every attribute; for example index
            // 1 gives {WCDMASignal: 0, WCDMAResult: 0, CarrierResult: 1}.
            var carrierAttributes = CreateCarrierResults(index);
            // The carrier index is carried into the selectors of the channel index attribute built
            // for this carrier, which is how channel results later find their carrier.
            var collectionsList = CreateCarrierResultsCollections(parent, index);
            // The attributes and the nested collections are kept as separate lists in the group,
            // so adding a new carrier result only touches CreateCarrierResults.
            return RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(carrierAttributes, collectionsList);
        }

        /// <summary>
        /// Element callback for a detected-channel collection, the leaf level of the tree. Here
        /// parent is the channel collection of one carrier, whose IndexAttribute holds that
        /// carrier's selectors, so channel attributes take the carrier index from it rather than
        /// receiving it as an argument.
        /// </summary>
        public RFSigAn.IRepeatedAttributeGroup CreateChannelResultsInstance(RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            // index is the channel position within its carrier, for example channel 2 of carrier
            // 1.
            var channelResultAttributes = CreateChannelResults(parent.IndexAttribute, index);
            // Empty with capacity 0: channels have no nested collections, so the tree ends at this
            // group.
            var collectionsList = new List<RFSigAn.IRepeatedAttributesCollection>(0);
            return RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(channelResultAttributes, collectionsList);
        }

        /// <summary>
        /// Static because it uses no instance state; each call builds fresh attribute and checker
        /// instances, so no two carriers share any object. Every attribute is read-only with
        /// Immediate update, keyed by WCDMASignal 0, WCDMAResult 0 and CarrierResult index, and its
        /// range checker spans the whole double or int range.
        /// </summary>
        private static List<RFSigAn.IDriverAttribute> CreateCarrierResults(int index)
        {
            // Keyed to the LinkDirection attribute tag with Downlink (0) as its only listed value.
            // One instance is shared by the PSCH power, SSCH power and DPCH timing offset
            // attributes of this carrier, each combining it with the measurement-enabled checker.
            var carrierResultVisibilityStateChecker = new RFmx.RFSigAn.EnumValueBasedVisibilityStateChecker<long>(AttributeTag.LinkDirection.ToString(), new long[] { Downlink });
            // The order of Add calls below is the order of the attributes inside the carrier
            // group.
            var measurementResults = new List<RFSigAn.IDriverAttribute>();

            // RMS EVM in percentage units with PercentageFormatter; NaN sits in the argument slot
            // where the integer results pass 0 and the carrier count passes 1.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccRmsEvm, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_RMSEVM, AttributeTag.ModAcc_Results_RMSEVM.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Percentage),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new RFmx.RFSigAn.PercentageFormatter(), true));

            // Peak EVM uses the same units, formatter and visibility as RMS EVM and differs only
            // in property, name and tag.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakEvm, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakEVM, AttributeTag.ModAcc_Results_PeakEVM.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Percentage),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new RFmx.RFSigAn.PercentageFormatter(), true));

            // RMS magnitude error is also reported in percentage units with PercentageFormatter.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccRmsMagnitudeError, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_RMSMagnitudeError, AttributeTag.ModAcc_Results_RMSMagnitudeError.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Percentage),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new RFmx.RFSigAn.PercentageFormatter(), true));

            // RMS phase error in degrees; instead of a dedicated formatter it passes 2 with
            // DoubleFormattingMode.SignificantDigits.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccRmsPhaseError, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_RMSPhaseError, AttributeTag.ModAcc_Results_RMSPhaseError.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Degrees),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2,
                    RFmx.RFSigAn.DoubleFormattingMode.SignificantDigits, true));

            // Rho is unitless and passes 6 with SignificantDigits mode, more than any other
            // SignificantDigits result in this method.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccRho, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_Rho, AttributeTag.ModAcc_Results_Rho.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 6,
                    RFmx.RFSigAn.DoubleFormattingMode.SignificantDigits, true));

            // IQ origin offset in decibels, formatted by LogUnitsFormatter like the other decibel
            // results.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccIqOriginOffset, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_IQOriginOffset, AttributeTag.ModAcc_Results_IQOriginOffset.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Decibels),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new RFmx.RFSigAn.LogUnitsFormatter(),
                    true));

            // Reads the ModAccIqImbalance property but is exposed under the IQGainImbalance name
            // and tag; decibels with LogUnitsFormatter.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccIqImbalance, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_IQGainImbalance, AttributeTag.ModAcc_Results_IQGainImbalance.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Decibels),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new RFmx.RFSigAn.LogUnitsFormatter(),
                    true));

            // IQ quadrature error follows the phase-error pattern: degrees, 2 with
            // SignificantDigits mode.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccIqQuadratureError, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_IQQuadratureError, AttributeTag.ModAcc_Results_IQQuadratureError.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Degrees),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2,
                    RFmx.RFSigAn.DoubleFormattingMode.SignificantDigits, true));

            // Frequency error in hertz; the only result here that uses FrequencyFormatter.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccFrequencyError, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_FrequencyError, AttributeTag.ModAcc_Results_FrequencyError.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Hertz),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new RFmx.RFSigAn.FrequencyFormatter(),
                    true));

            // Chip rate error in chips per second, with 2 in SignificantDigits mode.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccChipRateError, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_ChipRateError, AttributeTag.ModAcc_Results_ChipRateError.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.ChipsPerSecond),
                    new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2,
                    RFmx.RFSigAn.DoubleFormattingMode.SignificantDigits, true));

            // First of three related results for the peak CDE: this decibel value, then its code
            // as an integer and its branch as an enum.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakCde, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakCDE, AttributeTag.ModAcc_Results_PeakCDE.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Decibels),
                      new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                      new RFmx.RFSigAn.LogUnitsFormatter(), true));

            // Peak CDE code is unitless and accepts any int value; 0 fills the slot that the
            // double results fill with NaN.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
               RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakCdeCode, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
               }, true, true, Name.AttributeName.ModAcc_Results_PeakCDECode, AttributeTag.ModAcc_Results_PeakCDECode.ToString(),
               CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                    new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            measurementResults.Add(AttributeFactory.CreateEnumAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
               RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakCdeBranch, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
               }, true, true, Name.AttributeName.ModAcc_Results_PeakCDEBranch, AttributeTag.ModAcc_Results_PeakCDEBranch.ToString(),
               CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string> {
                    { (long)WcdmaMX.WcdmaMXCdeBranch.I, WcdmaMX.WcdmaMXCdeBranch.I.ToString() },
                    { (long)WcdmaMX.WcdmaMXCdeBranch.Q, WcdmaMX.WcdmaMXCdeBranch.Q.ToString() },
                    { (long)WcdmaMX.WcdmaMXCdeBranch.Iq, "I and Q" }
               }, 0, true, filterRange: false));

            // Start of the peak active CDE set, in decibels with LogUnitsFormatter, followed by
            // its spreading factor, code and branch.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakActiveCde, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakActiveCDE, AttributeTag.ModAcc_Results_PeakActiveCDE.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Decibels),
                         new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                         new RFmx.RFSigAn.LogUnitsFormatter(), true));

            // Spreading factor of the peak active CDE, unitless, full int range.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakActiveCdeSpreadingFactor, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakActiveCDESpreadingFactor, AttributeTag.ModAcc_Results_PeakActiveCDESpreadingFactor.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                    new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            // Code of the peak active CDE, built the same way as the other integer results.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakActiveCdeCode, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakActiveCDECode, AttributeTag.ModAcc_Results_PeakActiveCDECode.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                    new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            measurementResults.Add(AttributeFactory.CreateEnumAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
               RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakActiveCdeBranch, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
               }, true, true, Name.AttributeName.ModAcc_Results_PeakActiveCDEBranch, AttributeTag.ModAcc_Results_PeakActiveCDEBranch.ToString(),
               CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string> {
                    { (long)WcdmaMX.WcdmaMXCdeBranch.I, WcdmaMX.WcdmaMXCdeBranch.I.ToString() },
                    { (long)WcdmaMX.WcdmaMXCdeBranch.Q, WcdmaMX.WcdmaMXCdeBranch.Q.ToString() },
                    { (long)WcdmaMX.WcdmaMXCdeBranch.Iq, "I and Q" }
               }, 0, true, filterRange: false));

            // PSCH power in dBm. Unlike most results, its visibility combines the
            // measurement-enabled checker with the downlink checker built at the top of this
            // method.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPschPower, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PSCH_Power, AttributeTag.ModAcc_Results_PSCH_Power.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.VisibilityStateChecker(new List<RFmx.RFSigAn.IStateChecker>()
                { new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), carrierResultVisibilityStateChecker }),
                    double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Dbm),
                      new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                      new RFmx.RFSigAn.LogUnitsFormatter(), true));

            // SSCH power shares the same downlink checker instance and dBm units as PSCH power.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccSschPower, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_SSCH_Power, AttributeTag.ModAcc_Results_SSCH_Power.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.VisibilityStateChecker(new List<RFmx.RFSigAn.IStateChecker>()
                { new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), carrierResultVisibilityStateChecker }),
                    double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Dbm),
                      new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                      new RFmx.RFSigAn.LogUnitsFormatter(), true));

            // DPCH timing offset in seconds, also tied to the downlink checker; it passes 0, not 2
            // or 6, with SignificantDigits mode.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccDpchTimingOffset, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_DPCH_TimingOffset, AttributeTag.ModAcc_Results_DPCH_TimingOffset.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.VisibilityStateChecker(new List<RFmx.RFSigAn.IStateChecker>()
                { new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag),carrierResultVisibilityStateChecker }),
                    double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Seconds), new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                      0, RFmx.RFSigAn.DoubleFormattingMode.SignificantDigits, true));

            // Start of the peak RCDE set, in decibels with LogUnitsFormatter, followed by its
            // spreading factor, code and branch.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakRcde, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakRCDE, AttributeTag.ModAcc_Results_PeakRCDE.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Decibels),
                      new RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                      new RFmx.RFSigAn.LogUnitsFormatter(), true));

            // Spreading factor of the peak RCDE, unitless, full int range.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakRcdeSpreadingFactor, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakRCDESpreadingFactor, AttributeTag.ModAcc_Results_PeakRCDESpreadingFactor.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                    new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            // Code of the peak RCDE, same construction as the other integer code results.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakRcdeCode, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_PeakRCDECode, AttributeTag.ModAcc_Results_PeakRCDECode.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                    new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            // Branch of the peak RCDE, using the same branch label map as the other branch
            // attributes.
            measurementResults.Add(AttributeFactory.CreateEnumAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
               RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccPeakRcdeBranch, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
               }, true, true, Name.AttributeName.ModAcc_Results_PeakRCDEBranch, AttributeTag.ModAcc_Results_PeakRCDEBranch.ToString(),
               CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), new Dictionary<long, string> {
                    { (long)WcdmaMX.WcdmaMXCdeBranch.I, WcdmaMX.WcdmaMXCdeBranch.I.ToString() },
                    { (long)WcdmaMX.WcdmaMXCdeBranch.Q, WcdmaMX.WcdmaMXCdeBranch.Q.ToString() },
                    { (long)WcdmaMX.WcdmaMXCdeBranch.Iq, "I and Q" }
               }, 0, true, filterRange: false));

            // Number of channels the measurement detected on this carrier. The nested channel
            // collection does not read this value; its size and index options come from
            // _numberOfDetectedChannelsToReportAttribute.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccDetectedChannelNumberOfDetectedChannels, new Dictionary<string, int> {
                    {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                    {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                    {SelectorStringKeywords.CarrierResult, index },
                }, true, true, Name.AttributeName.ModAcc_Results_DetectedChannel_NumberofDetectedChannels,
                AttributeTag.ModAcc_Results_DetectedChannel_NumberofDetectedChannels.ToString(),
                CarrierMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                    new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            // Returns a new list each call, so the caller owns it and may combine it with the
            // nested collections.
            return measurementResults;
        }

        /// <summary>
        /// Builds the four attributes of one detected channel. Both their selectors and their
        /// visibility come from parentIndexAttribute, the channel index attribute whose selectors
        /// already hold WCDMASignal, WCDMAResult and CarrierResult for the owning carrier.
        /// </summary>
        private static List<RFSigAn.IDriverAttribute> CreateChannelResults(RFSigAn.IDriverAttribute parentIndexAttribute, int index)
        {
            // One checker shared by all four channel attributes, combining the measurement-enabled
            // checker with a DetectedChannelsStateChecker built from the parent index attribute's
            // selector dictionary and this channel's index. The cast to IRFmxAttribute throws
            // InvalidCastException if the parent index attribute does not implement it.
            var detectedChannelVisibilityStateChecker = new RFmx.RFSigAn.VisibilityStateChecker(new RFmx.RFSigAn.IStateChecker[]
            {
                new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag),
                new DetectedChannelsStateChecker(((RFmx.RFSigAn.IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary, index),
            });
            // The order of Add calls is the order of the attributes inside the channel group.
            var measurementResults = new List<RFSigAn.IDriverAttribute>();

            // Each attribute calls AppendSelectorString with the parent index attribute, the
            // ChannelResult keyword and the channel index, so each gets its own selector object
            // rather than a shared one.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
               RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccDetectedChannelSpreadingFactor,
               AttributeUtility.AppendSelectorString(parentIndexAttribute, SelectorStringKeywords.ChannelResult, index),
               true, true, Name.AttributeName.ModAcc_Results_DetectedChannel_SpreadingFactor, AttributeTag.ModAcc_Results_DetectedChannel_SpreadingFactor.ToString(),
               ChannelMeasurementFolder, detectedChannelVisibilityStateChecker, 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                      new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            // Spreading code of the detected channel, built the same way as its spreading factor.
            measurementResults.Add(AttributeFactory.CreateIntegerAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccDetectedChannelSpreadingCode,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, SelectorStringKeywords.ChannelResult, index),
                true, true, Name.AttributeName.ModAcc_Results_DetectedChannel_SpreadingCode, AttributeTag.ModAcc_Results_DetectedChannel_SpreadingCode.ToString(),
                ChannelMeasurementFolder, detectedChannelVisibilityStateChecker, 0, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                     new RFmx.RFSigAn.DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), true));

            // The modulation type options map the three modulation enum values to the display
            // labels "BPSK/QPSK", "4PAM/16QAM" and "64QAM".
            measurementResults.Add(AttributeFactory.CreateEnumAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccDetectedChannelModulationType,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, SelectorStringKeywords.ChannelResult, index),
                true, true, Name.AttributeName.ModAcc_Results_DetectedChannel_ModulationType,
                AttributeTag.ModAcc_Results_DetectedChannel_ModulationType.ToString(), ChannelMeasurementFolder, detectedChannelVisibilityStateChecker, new Dictionary<long, string> {
                     {(long) WcdmaMX.WcdmaMXWcdmaModulationType.BpskQpsk, "BPSK/QPSK" },
                     {(long) WcdmaMX.WcdmaMXWcdmaModulationType.Qam4_16, "4PAM/16QAM" },
                     {(long) WcdmaMX.WcdmaMXWcdmaModulationType.Qam64, "64QAM" },

                }, 0, true, filterRange: false));

            measurementResults.Add(AttributeFactory.CreateEnumAttribute(RFmx.RFSigAn.AttributeAccess.ReadOnly,
                RFmx.RFSigAn.UpdateBehavior.Immediate, (int)WcdmaMX.WcdmaMXResultsProperties.ModAccDetectedChannelBranch,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, SelectorStringKeywords.ChannelResult, index),
                true, true, Name.AttributeName.ModAcc_Results_DetectedChannel_Branch, AttributeTag.ModAcc_Results_DetectedChannel_Branch.ToString(),
                ChannelMeasurementFolder, detectedChannelVisibilityStateChecker, new Dictionary<long, string> {
                     { (long)WcdmaMX.WcdmaMXCdeBranch.I, WcdmaMX.WcdmaMXCdeBranch.I.ToString() },
                     { (long)WcdmaMX.WcdmaMXCdeBranch.Q, WcdmaMX.WcdmaMXCdeBranch.Q.ToString() },
                     { (long)WcdmaMX.WcdmaMXCdeBranch.Iq, "I and Q" }
                }, 0, true, filterRange: false));

            // Returns the four attributes in the order they were added.
            return measurementResults;
        }

        /// <summary>
        /// Returns a new list holding this carrier's nested collections; at present its only
        /// entries come from CreateChannelResultsGroup.
        /// </summary>
        private List<RFSigAn.IRepeatedAttributesCollection>
            CreateCarrierResultsCollections(RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            var collectionsList = new List<RFSigAn.IRepeatedAttributesCollection>();
            // AddRange leaves room for more collection kinds per carrier without changing the
            // callers.
            collectionsList.AddRange(CreateChannelResultsGroup(parent.IndexAttribute, index));
            return collectionsList;
        }

        /// <summary>
        /// Builds the detected-channel collection for one carrier. Its count attribute is the
        /// shared _numberOfDetectedChannelsToReportAttribute, its index attribute is a Lazy enum
        /// carrying this carrier's selectors, and each element comes from
        /// CreateChannelResultsInstance.
        /// </summary>
        private List<RFSigAn.IRepeatedAttributesCollection> CreateChannelResultsGroup(RFSigAn.IDriverAttribute parentIndexAttribute, int index)
        {
            List<RFSigAn.IRepeatedAttributesCollection> channelResultsCollections = new List<RFSigAn.IRepeatedAttributesCollection>();
            // Option list for the channel index attribute, mapping each channel position to its
            // decimal label.
            var dictionary = new Dictionary<long, string>();
            // CurrentValue is read at every loop test; zero or a negative value gives an empty
            // option list. For example, a value of 3 gives keys 0, 1 and 2 labelled "0", "1" and
            // "2". The options reflect the value when this method runs, and nothing here rebuilds
            // them if it changes later.
            for(int j = 0; j < ((IntegerCoercibleAttribute)_numberOfDetectedChannelsToReportAttribute).CurrentValue; j++)
            {
                // Keys come from the rising loop counter, so Dictionary.Add never meets a
                // duplicate key.
                dictionary.Add(j, j.ToString());
            }
            // The index attribute's selectors include CarrierResult with this carrier's index,
            // which CreateChannelResultsInstance reads back through parent.IndexAttribute. The
            // same count attribute instance is passed to every carrier's collection.
            channelResultsCollections.Add(RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                _numberOfDetectedChannelsToReportAttribute,
                AttributeFactory.CreateEnumAttribute( RFmx.RFSigAn.AttributeAccess.ReadOnly,
                    RFmx.RFSigAn.UpdateBehavior.Lazy, 0, new Dictionary<string, int> {
                        {SelectorStringKeywords.WCDMASignal, 0 },  //Default Selector string
                        {SelectorStringKeywords.WCDMAResult, 0 },  //Default Selector string
                        {SelectorStringKeywords.CarrierResult, index },
                    }, false, true, Name.AttributeName.ModAcc_Results_DetectedChannel_ChannelIndex, AttributeTag.ModAcc_Results_DetectedChannel_ChannelIndex.ToString(),
                    ChannelMeasurementFolder, new RFmx.RFSigAn.MeasurementResultStateChecker(_measurementEnabledTag), dictionary,0,true, filterRange: false),
                CreateChannelResultsInstance));
            // The list holds exactly one collection, the detected channels of this carrier.
            return channelResultsCollections;
        }
    }
}
