// Stand-in for InstrumentStudio's hosting of a mode plug-in (the host is not available here): loads the mode factory with
// MEF, creates the mode's attributes (with the host's own), collections, markers and measurements, sets the measurements up,
// opens the mode's operations on an instrument session, and does the host's part after a measurement.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    public sealed class ModeHost
    {
        public ModeHost(IModeFactory modeFactory)
        {
            var attributeCreationInfo = new AttributeCreationInfo();
            ModeFactory = modeFactory;
            ModeAttributes = modeFactory.CreateModeAttributes(attributeCreationInfo).Concat(InstrumentAttributes.CreateInstrumentAttributes(modeFactory)).ToList();
            ModeCollections = modeFactory.CreateModeRepeatedAttributesCollections(ModeAttributes).ToList();
            MarkerCollection = modeFactory.CreateModeMarkerCollection();
            Measurements = modeFactory.CreateMeasurements(ModeAttributes, MarkerCollection, attributeCreationInfo).Cast<BaseMeasurement>().ToList();
            foreach (var measurement in Measurements)
            {
                measurement.SetUp();
            }
        }

        /// <summary>Composes the plug-in assembly with MEF, as InstrumentStudio does, and gives the factory of the named mode.</summary>
        public static Lazy<IModeFactory, IModeFactoryInformation> LoadModeFactory(string pluginAssemblyPath, string modeName)
        {
            var catalog = new DirectoryCatalog(Path.GetDirectoryName(Path.GetFullPath(pluginAssemblyPath)), Path.GetFileName(pluginAssemblyPath));
            return new CompositionContainer(catalog).GetExports<IModeFactory, IModeFactoryInformation>().Single(export => export.Metadata.ModeName == modeName);
        }

        public IModeFactory ModeFactory { get; }
        public IReadOnlyList<IDriverAttribute> ModeAttributes { get; }
        public IReadOnlyList<IRepeatedAttributesCollection> ModeCollections { get; }
        public IMarkerCollection MarkerCollection { get; }
        public IReadOnlyList<BaseMeasurement> Measurements { get; }
        public IModeOperations ModeOperations { get; private set; }

        public Dictionary<string, IDriverAttribute> ModeAttributesByTag => ModeAttributes.ToDictionary(attribute => attribute.Tag);
        public Dictionary<string, IRepeatedAttributesCollection> ModeCollectionsByIndexTag => ModeCollections.ToDictionary(collection => collection.IndexAttribute.Tag);

        /// <summary>The mode's attributes with those of its collections.</summary>
        public IEnumerable<IDriverAttribute> AllModeAttributes => ModeAttributes.Concat(RepeatedAttributesCollectionFactory.GetAllAttributes(ModeCollections)).ToList();

        /// <summary>Every attribute that the host holds: the mode's and its measurements'.</summary>
        public IEnumerable<IDriverAttribute> AllAttributes => AllModeAttributes.Concat(Measurements.SelectMany(measurement => measurement.AllAttributes)).ToList();

        public IDeviceCapabilities DeviceCapabilities => new DeviceCapabilities(ModeOperations);
        public IDriverOperations DriverOperations => new DriverOperations(ModeOperations, AllAttributes);

        public Dictionary<string, IDriverAttribute> GetAttributesByTag(BaseMeasurement measurement) => ModeAttributes.Concat(measurement.Attributes).ToDictionary(attribute => attribute.Tag);

        public BaseMeasurement GetMeasurement(string name) => Measurements.Single(measurement => measurement.Name == name);

        public SettingsPanelBuilder CreateSettingsPanelBuilder() => new SettingsPanelBuilder(() => AllAttributes, ModeOperations == null ? null : DeviceCapabilities);

        public void Open(RFmxInstrMX instrumentSession, string signalName)
        {
            ModeOperations = ModeFactory.CreateModeOperations();
            ModeOperations.Initialize(signalName, instrumentSession);
        }

        /// <summary>The mode's collections follow their count attributes.</summary>
        public void CheckState()
        {
            foreach (var collection in ModeCollections)
            {
                collection.CheckState(AllModeAttributes, new RepeatedAttributeSourceManager(), ModeOperations == null ? null : DeviceCapabilities);
            }
        }

        public void UpdateAfterMeasurement()
        {
            foreach (var measurement in Measurements)
            {
                measurement.UpdateAfterMeasurement(DriverOperations, DeviceCapabilities, AllModeAttributes, new RepeatedAttributeSourceManager());
            }
        }
    }
}
