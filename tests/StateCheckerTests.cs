/*
 * Checks the rules that show or hide WCDMA settings and results. Each test opens a host through
 * TestHost, sets driver attribute values directly, and then asks each attribute's StateChecker for
 * visibility through host.IsVisible. Visibility is read against host.AllAttributes at the moment
 * of the check, so each assertion reflects only the values set before it. Tests that need results
 * use a host that has already analysed a waveform and initiated.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Tests
{
    public class StateCheckerTests
    {
        [Fact]
        public void AcpOffsetSettingsShowOnlyWithOffsets()
        {
            var host = TestHost.Open();
            var powerReference = host.Attribute<IDriverAttribute>(AttributeTag.ACP_Offset_PowerReference_Carrier);
            var offsets = host.Attribute<IntegerAttribute>(AttributeTag.ACP_Offset_NumberofOffsets);

            offsets.CurrentValue = 0;
            Assert.False(host.IsVisible(powerReference));
            offsets.CurrentValue = 1;
            Assert.True(host.IsVisible(powerReference));
            // Besides the visible state, the checker must name the offset count as the only
            // attribute in AllAttributes whose change can flip this visibility.
            Assert.Equal(new[] { offsets }, powerReference.StateChecker.GetAttributesCausingVisibilityChange(host.AllAttributes));
        }

        [Fact]
        public void ChannelAttributesShowByChannelConfigurationModeAndLinkDirection()
        {
            var host = TestHost.Open();
            // Carrier attributes live in the group at index 0 of the collection keyed by the
            // carrier index tag, not in AllAttributes, so they are looked up within that group.
            var carrier = host.ModeCollectionsByIndexTag[AttributeTag.Carrier_CarrierIndex.ToString()].Groups[0];
            // Single throws if the group has no attribute with this tag or has more than one.
            IDriverAttribute CarrierAttribute(AttributeTag tag) => carrier.Attributes.Single(attribute => attribute.Tag == tag.ToString());
            var mode = host.Attribute<EnumAttribute<long>>(AttributeTag.Carrier_Channel_ConfigurationMode);
            var linkDirection = host.Attribute<EnumAttribute<long>>(AttributeTag.LinkDirection);
            var downlinkTestModel = CarrierAttribute(AttributeTag.Carrier_Channel_DownlinkTestModel);
            var uplinkTestModel = CarrierAttribute(AttributeTag.Carrier_Channel_UplinkTestModel);
            // The carrier has exactly one sub-collection, and its count attribute is the number of
            // channels.
            var numberOfChannels = carrier.Collections.Single().CountAttribute;

            mode.CurrentValue = (long)ChannelConfigurationModeEnum.TestModel;
            linkDirection.CurrentValue = 0;
            // With link direction 0 and the test-model mode, only the downlink test model shows;
            // with 1, only the uplink one shows.
            Assert.Equal((true, false, false), (host.IsVisible(downlinkTestModel), host.IsVisible(uplinkTestModel), host.IsVisible(numberOfChannels)));
            linkDirection.CurrentValue = 1;
            Assert.Equal((false, true, false), (host.IsVisible(downlinkTestModel), host.IsVisible(uplinkTestModel), host.IsVisible(numberOfChannels)));
            mode.CurrentValue = (long)ChannelConfigurationModeEnum.UserDefined;
            // In user-defined mode both test models hide and the channel count shows, whatever the
            // link direction.
            Assert.Equal((false, false, true), (host.IsVisible(downlinkTestModel), host.IsVisible(uplinkTestModel), host.IsVisible(numberOfChannels)));
        }

        [Fact]
        public void ModAccTimingChannelSettingsShowOnlyForDownlink()
        {
            var host = TestHost.Open();
            var linkDirection = host.Attribute<EnumAttribute<long>>(AttributeTag.LinkDirection);
            var settings = new[] { AttributeTag.ModAcc_Downlink_TimingChannelSpreadingFactor, AttributeTag.ModAcc_Downlink_TimingChannelCode }
                .Select(tag => host.Attribute<IDriverAttribute>(tag)).ToList();

            linkDirection.CurrentValue = 0;
            Assert.Equal(new[] { true, true }, settings.Select(host.IsVisible));
            linkDirection.CurrentValue = 1;
            Assert.Equal(new[] { false, false }, settings.Select(host.IsVisible));
        }

        [Fact]
        public void DetectedChannelsShowByIndexAgainstTheCountAndOnlyForTheActiveResult()
        {
            // Measured analyses a waveform and initiates, so result collections hold groups to
            // check.
            var host = TestHost.Measured();
            host.Attribute<IBooleanAttribute>(AttributeTag.ModAcc_MeasurementEnabled).CurrentValue = true;
            var carrier = host.GetMeasurement("Modulation Accuracy").ResultCollections.Single().Groups[0];
            carrier.Attributes.OfType<IntegerAttribute>().Single(attribute => attribute.Tag == AttributeTag.ModAcc_Results_DetectedChannel_NumberofDetectedChannels.ToString())
                .CurrentValue = 2;
            var channels = carrier.Collections.Single().Groups.Select(channel => channel.Attributes.First()).ToList();

            // With a detected count of 2, channels 0 and 1 show and channel 2 hides, so visibility
            // compares each group's index against the count.
            Assert.Equal(new[] { true, true, false }, channels.Take(3).Select(host.IsVisible));
            host.ModeOperations.ChangeResult(new Result("R1", ResultType.Named));
            // After the active result changes to the named result R1, even channel 0 hides, so the
            // check depends on the active result and not just on the count.
            Assert.False(host.IsVisible(channels[0]));
        }

        [Fact]
        public void MulticarrierIQOriginOffsetShowsOnlyForLOPerBandWithMoreThanOneCarrier()
        {
            var host = TestHost.Open();
            host.Attribute<IBooleanAttribute>(AttributeTag.ModAcc_MeasurementEnabled).CurrentValue = true;
            var result = host.GetMeasurement("Modulation Accuracy").Results
                .Single(attribute => attribute.Tag == AttributeTag.ModAcc_Results_MulticarrierIQOriginOffset.ToString());
            var architecture = host.Attribute<EnumAttribute<long>>(AttributeTag.Advanced_TransmitterArchitecture);
            var carriers = host.Attribute<IntegerAttribute>(AttributeTag.Carrier_NumberofCarriers);

            // Three carriers with architecture 0 stay hidden, and architecture 1 with one carrier
            // also hides, so both conditions must hold before the result shows.
            architecture.CurrentValue = 0;
            carriers.CurrentValue = 3;
            Assert.False(host.IsVisible(result));
            architecture.CurrentValue = 1;
            carriers.CurrentValue = 1;
            Assert.False(host.IsVisible(result));
            carriers.CurrentValue = 3;
            Assert.True(host.IsVisible(result));
        }
    }
}
