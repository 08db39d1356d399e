/*
 * Runs each measurement through TestHost. A theory builds every measurement's settings-panel tiers
 * and queries its trace data after a measured waveform. Another test reads the results-table
 * groupings of SEM and CHP. A third checks that a ModAcc update after a measurement grows nested
 * carrier and channel result groups that carry matching selector indexes.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Tests
{
    public class MeasurementTests
    {
        /// <summary>
        /// Each row gives the display name, the expected short name, the number of traces, and
        /// whether the measurement has any results-table groupings. For example, Modulation
        /// Accuracy has five traces and no groupings.
        /// </summary>
        [Theory]
        [InlineData("Adjacent Channel Power", "ACP", 1, true)]
        [InlineData("Channel Power", "CHP", 1, true)]
        [InlineData("Modulation Accuracy", "ModAcc", 5, false)]
        [InlineData("Occupied Bandwidth", "OBW", 1, true)]
        [InlineData("QEVM", "QEVM", 4, false)]
        [InlineData("Spectral Emission Mask", "SEM", 1, true)]
        public void MeasurementIsSetUpBuildsItsPanelAndFetchesItsTracesFromAMeasuredWaveform(string name, string shortName, int traces, bool hasFormatter)
        {
            var host = TestHost.Measured();
            var measurement = host.GetMeasurement(name);
            var builder = host.CreateSettingsPanelBuilder();
            var attributes = host.GetAttributesByTag(measurement);
            // Collections are keyed by their index attribute's tag, which is the shape the panel
            // methods take. ToDictionary throws if two collections share a tag.
            var collections = measurement.AttributeCollections.ToDictionary(collection => collection.IndexAttribute.Tag);
            // The cast throws if a measurement's panel does not implement the
            // multiple-measurements interface, so that case fails the test.
            var panel = (IMeasurementSettingsPanelMultipleMeasurements)measurement.SettingsPanel;

            Assert.Equal(shortName, measurement.ShortName);
            // The enabled attribute must come first in Attributes, not merely be present.
            Assert.Same(measurement.MeasurementEnabledAttribute, measurement.Attributes.First());
            Assert.NotEmpty(panel.CreateTier1ViewModelAttributes(builder, attributes, collections));
            // Single requires exactly one tier-two page for each measurement.
            var page = panel.CreateTierTwoListItems(builder, attributes, collections).Single();
            Assert.Equal((shortName, name), (page.ShortName, page.Name));
            Assert.NotEmpty(page.CreateViewModelAttributes());
            Assert.Equal(traces, measurement.Traces.Count);
            foreach (var attribute in measurement.Traces.SelectMany(trace => trace.DataAttributes))
            {
                // The host comes from TestHost.Measured, so each data attribute is queried after a
                // waveform has been measured. The second argument is passed as null.
                attribute.Query(host.DriverOperations, null);
                Assert.NotNull(attribute.Value);
            }
            // For the rows marked false (ModAcc and QEVM), ResultsTablesGroupings must be empty.
            Assert.Equal(hasFormatter, measurement.ResultsTablesGroupings.Any());
        }

        [Fact]
        public void ResultsTablesComeFromTheFormatter()
        {
            // TestHost.Open is used here rather than Measured, so the groupings are read without
            // any measurement.
            var host = TestHost.Open();
            var sem = host.GetMeasurement("Spectral Emission Mask").ResultsTablesGroupings.ToDictionary(grouping => grouping.GroupIdentifier);
            var chp = host.GetMeasurement("Channel Power").ResultsTablesGroupings.Single(grouping => grouping.GroupIdentifier == "Carrier");

            Assert.Equal(new[] { "Lower", "Upper" }, sem["Offset"].Subgroups.Select(subgroup => subgroup.SubgroupIdentifier));
            var lower = sem["Offset"].Subgroups.First().Columns;
            // The lower offset subgroup has twelve columns. The first pairs an attribute
            // identifier with the "Measurement Status" header text from Strings.
            Assert.Equal(12, lower.Count);
            Assert.Equal(("SEM_Results_LowerOffset_MeasurementStatus", "Measurement Status"), lower[0]);
            // The Carrier group has a single subgroup whose identifier is the empty string.
            Assert.Equal(new[] { "" }, sem["Carrier"].Subgroups.Select(subgroup => subgroup.SubgroupIdentifier));
            Assert.Contains(("CHP_Results_Carrier_AbsolutePower", "Absolute Power"), chp.Subgroups.Single().Columns);
            // A formatter created directly returns nothing for "Carrier", even though the
            // measurement's Carrier grouping above still has one subgroup with an empty
            // identifier.
            var formatter = new Sem.Internal.MeasurementResultsFormatter();
            Assert.Empty(formatter.GetSubgroups("Carrier"));
            Assert.Empty(formatter.GetAttributeIdentifierAndDisplayNamePairsForSubGroup("Carrier"));
        }

        [Fact]
        public void ModAccUpdateAfterAMeasurementMakesTheDetectedChannelsOfEachCarrier()
        {
            var host = TestHost.Measured();
            var modAcc = host.GetMeasurement("Modulation Accuracy");
            host.Attribute<IntegerAttribute>(AttributeTag.Carrier_NumberofCarriers).CurrentValue = 2;
            // The state check runs after the carrier count changes and before the result
            // collection is read.
            host.CheckState();
            var carriers = modAcc.ResultCollections.Single();
            ((IntegerAttribute)carriers.CountAttribute).CurrentValue = 2;
            host.Attribute<IntegerAttribute>(AttributeTag.ModAcc_NumberOfDetectedChannelsToReport).CurrentValue = 3;

            host.UpdateAfterMeasurement();

            // Two carriers with three reported channels each give 2 groups, each holding 3 channel
            // groups.
            Assert.Equal(2, carriers.Groups.Count);
            Assert.All(carriers.Groups, carrier => Assert.Equal(3, carrier.Collections.Single().Groups.Count));
            // Groups[1] then Groups[2] select carrier 1, channel 2. Its selector dictionary
            // carries CarrierResult 1 and ChannelResult 2, with signal and result both at 0.
            var channel = (IRFmxAttribute)carriers.Groups[1].Collections.Single().Groups[2].Attributes.First();
            Assert.Equal(new Dictionary<string, int> { { "WCDMASignal", 0 }, { "WCDMAResult", 0 }, { "CarrierResult", 1 }, { "ChannelResult", 2 } },
                channel.SelectorStringDictionary);
        }
    }
}
