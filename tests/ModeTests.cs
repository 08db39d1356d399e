/*
 * Checks the mode level through TestHost.Open. Required tags must appear among the mode
 * attributes, and carrier groups must follow the carrier count, each with its selector indexes and
 * one nested channel collection. The mode settings panel must build its trigger header, its
 * ordered tier-one tags, its tier-two lists and a single carrier page.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Tests
{
    public class ModeTests
    {
        [Fact]
        public void ModeAttributesHoldTheTagsThatTracesAndCheckersReadAndCarriersFollowTheirCount()
        {
            var host = TestHost.Open();
            var tags = host.AllModeAttributes.Select(attribute => attribute.Tag).ToList();
            // Each of these six tags must appear among the mode attributes, compared as strings.
            foreach (var tag in new[] { AttributeTag.CenterFrequency, AttributeTag.ReferenceLevel, AttributeTag.LinkDirection, AttributeTag.Carrier_Channel_ConfigurationMode,
                AttributeTag.Advanced_TransmitterArchitecture, AttributeTag.Carrier_NumberofCarriers })
            {
                Assert.Contains(tag.ToString(), tags);
            }

            var carriers = host.ModeCollectionsByIndexTag[AttributeTag.Carrier_CarrierIndex.ToString()];
            host.Attribute<IntegerAttribute>(AttributeTag.Carrier_NumberofCarriers).CurrentValue = 2;
            // The carrier collection is read after the count is set to 2 and the state check has
            // run.
            host.CheckState();

            Assert.Equal(2, carriers.Groups.Count);
            for (int carrier = 0; carrier < 2; carrier++)
            {
                // Each carrier's frequency attribute selects WCDMASignal 0 and its own carrier
                // index. For example, the group at index 1 gives Carrier 1.
                var frequency = (IRFmxAttribute)carriers.Groups[carrier].Attributes.Single(attribute => attribute.Tag == AttributeTag.Carrier_Frequency.ToString());
                Assert.Equal(new Dictionary<string, int> { { "WCDMASignal", 0 }, { "Carrier", carrier } }, frequency.SelectorStringDictionary);
                // Each carrier group nests exactly one collection, indexed by the user-defined
                // channel index.
                Assert.Equal(AttributeTag.Carrier_Channel_UserDefined_ChannelIndex.ToString(), carriers.Groups[carrier].Collections.Single().IndexAttribute.Tag);
            }
        }

        [Fact]
        public void ModeSettingsPanelBuildsItsSectionsAndPages()
        {
            var host = TestHost.Open();
            var builder = host.CreateSettingsPanelBuilder();
            var attributes = host.ModeAttributesByTag;
            var collections = host.ModeCollectionsByIndexTag;
            var panel = host.ModeFactory.CreateSettingsPanel();
            var pages = (IModeSettingsPanelMultipleMeasurements)panel;
            // Flattens a view-model tree depth first, with each item's tag before its children's
            // tags. Null tags are dropped, but the children of such items are still walked.
            IEnumerable<string> Tags(IEnumerable<IViewModelAttribute> items) => items.SelectMany(item => new[] { item.Tag }.Concat(Tags(item.Children))).Where(tag => tag != null);
            var header = new List<IDriverAttribute>();

            // The callback records the trigger type and force-trigger attributes the panel hands
            // over. It returns a DisposeAction that does nothing.
            panel.CreateTriggerSection(builder, builder, attributes, (type, forceTrigger) =>
            {
                header.AddRange(new IDriverAttribute[] { type, forceTrigger });
                return new DisposeAction(() => { });
            });

            Assert.Equal("WCDMA", panel.ModeName);
            Assert.Equal("WCDMA", pages.PersonalityTier2PanelIdentifier);
            // The tier-one tags must match exactly and in this order.
            Assert.Equal(new[] { "CenterFrequency", "LinkDirection", "ReferenceLevel", "AutoLevel_ActionButton" }, Tags(pages.CreatePersonalityTier1ViewModelAttributes(builder, attributes)));
            Assert.Equal(new[] { "Trigger_Type", "ForceTrigger" }, header.Select(attribute => attribute.Tag));
            Assert.Equal(4, builder.Items.Count);
            // The tier-two methods return creator delegates. Each one is invoked with () to
            // produce its list.
            Assert.Contains("LORejection_Enabled", Tags(pages.CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(builder, attributes, collections)()));
            Assert.Contains("Advanced_AutoLevelInitialReferenceLevel", Tags(pages.CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(builder, attributes, collections)()));
            // Eleven counts every non-null tag in the trigger tree, including nested children.
            Assert.Equal(11, Tags(panel.CreateTriggerTier2ViewModelAttributeListCreatorDelegate(builder, attributes)()).Count());
            // Exactly one additional mode page is expected. Its tags must appear in the listed
            // order, starting with "Band".
            var carrierPage = panel.CreateAdditionalModeTierTwoListItems(builder, attributes, collections).Single();
            Assert.Equal(new[] { "Band", "Carrier_NumberofCarriers", "LinkDirection", "Carrier_Channel_ConfigurationMode", "Advanced_TransmitterArchitecture" },
                Tags(carrierPage.CreateViewModelAttributes()));
        }
    }
}
