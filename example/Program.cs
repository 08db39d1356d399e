// Does InstrumentStudio's part with the stand-ins: loads the WCDMA plug-in with MEF, sets up the mode and its measurements,
// builds their settings panels, measures a generated QPSK waveform on the driver stand-in, and prints what each step gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.WcdmaMX;

internal static class Program
{
    /// <summary>
    /// The plug-in assembly is looked up in the application's base directory, so it has to sit
    /// beside the executable.
    /// </summary>
    private const string PluginFileName = "NationalInstruments.InstrumentFramework.RFmx.Wcdma.Plugin.dll";

    /// <summary>
    /// Returns 0 when every step succeeds and 1 on any exception, whose full text goes to standard
    /// error.
    /// </summary>
    private static int Main()
    {
        try
        {
            Run();
            return 0;
        }
        catch (Exception exception)
        {
            Console.Error.WriteLine("FAILED: " + exception);
            return 1;
        }
    }

    private static void Run()
    {
        Console.WriteLine("1. Loading the plug-in with MEF");
        var export = ModeHost.LoadModeFactory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PluginFileName), "Wcdma");
        IModeFactory modeFactory = export.Value;
        Console.WriteLine($"   mode {export.Metadata.ModeName} ({export.Metadata.DisplayName}, {export.Metadata.Personality}, weight {export.Metadata.Weight})");
        Console.WriteLine("   measurements: " + string.Join(", ", modeFactory.GetSupportedMeasurements()));
        foreach (var pair in modeFactory.MeasurementEnabledAttributeIdentifiersByName)
            Console.WriteLine($"   {pair.Key}: enabled attribute {pair.Value}");

        Console.WriteLine("2. Creating the mode and its measurements");
        var host = new ModeHost(modeFactory);
        var measurements = host.Measurements;
        Console.WriteLine($"   {host.ModeAttributes.Count} mode attributes, {host.ModeCollections.Count} mode collection(s), marker collection {host.MarkerCollection.GetType().Name}");
        foreach (var measurement in measurements)
            Console.WriteLine($"   {measurement.Name}: {measurement.Attributes.Count} attributes, {measurement.Results.Count} results, " +
                $"{measurement.ResultCollections.Count} result collections, {measurement.Traces.Count} traces");
        // The carrier collection is keyed by the tag of its index attribute; its count attribute
        // is set and CheckState is called before Groups is read.
        var carriers = host.ModeCollectionsByIndexTag["Carrier_CarrierIndex"];
        var numberOfCarriers = (IntegerAttribute)carriers.CountAttribute;
        numberOfCarriers.CurrentValue = 2;
        host.CheckState();
        Console.WriteLine($"   number of carriers set to 2: the carrier collection has {carriers.Groups.Count} groups, " +
            $"carrier 1 frequency selector {Selector(carriers.Groups[1].Attributes.First())}");

        Console.WriteLine("3. Building the settings panels");
        var instrument = new RFmxInstrMX("PXI1Slot2", string.Empty);
        host.Open(instrument, string.Empty);
        var modeOperations = host.ModeOperations;
        // One builder serves every panel below.
        var builder = host.CreateSettingsPanelBuilder();
        var modeDictionary = host.ModeAttributesByTag;
        var modeCollectionDictionary = host.ModeCollectionsByIndexTag;
        var modePanel = modeFactory.CreateSettingsPanel();
        var multipleMeasurementsPanel = (IModeSettingsPanelMultipleMeasurements)modePanel;
        Print($"mode {modePanel.ModeName} personality section", multipleMeasurementsPanel.CreatePersonalityTier1ViewModelAttributes(builder, modeDictionary));
        // The trigger section is written into the builder, so its items are printed from
        // builder.Items; the callback only prints the tags of the trigger type and force trigger
        // attributes it is handed.
        modePanel.CreateTriggerSection(builder, builder, modeDictionary,
            (triggerType, forceTrigger) => new DisposeAction(() => Console.WriteLine($"   trigger header: {triggerType.Tag}, {forceTrigger.Tag}")));
        Print("trigger section", builder.Items);
        // Each Create...Delegate call returns a list creator, which is invoked at once with the
        // trailing () to get the page's items.
        Print("frequency page", multipleMeasurementsPanel.CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(builder, modeDictionary, modeCollectionDictionary)());
        Print("amplitude page", multipleMeasurementsPanel.CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(builder, modeDictionary, modeCollectionDictionary)());
        Print("bandwidth page", multipleMeasurementsPanel.CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(builder, modeDictionary, modeCollectionDictionary)());
        Print("trigger page", modePanel.CreateTriggerTier2ViewModelAttributeListCreatorDelegate(builder, modeDictionary)());
        foreach (var item in modePanel.CreateAdditionalModeTierTwoListItems(builder, modeDictionary, modeCollectionDictionary))
            Print($"{item.Name} page", item.CreateViewModelAttributes());
        foreach (var measurement in measurements)
        {
            var dictionary = host.GetAttributesByTag(measurement);
            // Collections are keyed by their index attribute's tag; ToDictionary throws if two
            // collections of one measurement share that tag.
            var collectionDictionary = measurement.AttributeCollections.ToDictionary(collection => collection.IndexAttribute.Tag);
            // The cast throws if a measurement's panel lacks the multiple-measurements interface,
            // which ends the run with exit code 1.
            var panel = (IMeasurementSettingsPanelMultipleMeasurements)measurement.SettingsPanel;
            Print($"{measurement.ShortName} tier one", panel.CreateTier1ViewModelAttributes(builder, dictionary, collectionDictionary));
            foreach (var item in panel.CreateTierTwoListItems(builder, dictionary, collectionDictionary))
                Print($"{item.ShortName} tier two ({item.Name})", item.CreateViewModelAttributes());
        }

        Console.WriteLine("4. Measuring a QPSK waveform on the driver stand-in");
        // Back to one carrier before measuring; CheckState again follows the change.
        numberOfCarriers.CurrentValue = 1;
        host.CheckState();
        // Check turns each nonzero status into an exception, so step 4 stops at the first failing
        // call; the status of AnalyzeIQWaveform is not checked.
        Check(modeOperations.EnableDefaultMeasurement(), "enable the default measurement");
        modeOperations.AnalyzeIQWaveform(CreateQpskWaveform());
        Check(modeOperations.Initiate(), "initiate");
        Check(modeOperations.WaitForMeasurementComplete(10.0, null), "wait for the measurement");
        Console.WriteLine($"   measurement done: {modeOperations.IsMeasurementDone()}");
        var driverOperations = host.DriverOperations;
        foreach (var measurement in measurements)
        {
            foreach (var trace in measurement.Traces)
            {
                foreach (var attribute in trace.DataAttributes)
                {
                    // Query fills attribute.Value from the driver before Summary reads it; Summary
                    // throws when the trace holds no data.
                    attribute.Query(driverOperations, null);
                    Console.WriteLine($"   {measurement.ShortName} {trace.Label} / {attribute.DisplayName}: {Summary(attribute.Value)}");
                }
            }
        }
        // The stand-in driver has no attribute reads: the host takes ModAcc's number of carriers as the configured one.
        ((IntegerAttribute)host.GetMeasurement("Modulation Accuracy").ResultCollections[0].CountAttribute).CurrentValue = numberOfCarriers.CurrentValue;
        // The count set on the line above is in place before UpdateAfterMeasurement runs.
        host.UpdateAfterMeasurement();
        // Single() requires each carrier group to hold exactly one nested collection, the detected
        // channels.
        Console.WriteLine("   ModAcc results per carrier after the update: " + string.Join(", ", host.GetMeasurement("Modulation Accuracy").ResultCollections[0].Groups
            .Select(group => $"{group.Attributes.Count()} results and {group.Collections.Single().Groups.Count} detected channels")));
        Console.WriteLine("   results: " + string.Join(", ", modeOperations.GetAllResults().Select(result => $"'{result.DisplayName}' ({result.ResultType})")));
        // The interval comes from the mode's AutoLevel_Measurement_Interval attribute. With the
        // WCDMA signal code in this document, every generated sample has magnitude 0.1, so its
        // power is 0.01 / (2 * 50) W = 1e-4 W = -10 dBm, and an auto level on it gives
        // ceil(-10.00) + 1 = -9 dBm.
        modeOperations.AutoLevel(((DoubleAttribute)modeDictionary["AutoLevel_Measurement_Interval"]).CurrentValue, 5e6);
        // In the WCDMA signal code, GetReferenceLevel returns the level the last auto level
        // stored, or 0 if no auto level has run.
        instrument.GetWcdmaSignalConfiguration().GetReferenceLevel(string.Empty, out double referenceLevel);
        Console.WriteLine($"   auto level reference level: {referenceLevel} dBm");
        modeOperations.GetSelectedPorts(out string selectedPorts);
        Console.WriteLine($"   selected ports: '{selectedPorts}'");

        Console.WriteLine("5. Results tables");
        foreach (var measurement in measurements)
        {
            // A measurement with no groupings gets this note, and the loop below then prints
            // nothing for it.
            if (!measurement.ResultsTablesGroupings.Any())
                Console.WriteLine($"   {measurement.ShortName}: no results tables (no formatter)");
            foreach (var grouping in measurement.ResultsTablesGroupings)
                foreach (var subgroup in grouping.Subgroups)
                    Console.WriteLine($"   {measurement.ShortName} {grouping.GroupIdentifier}/{subgroup.SubgroupIdentifier}: " +
                        string.Join(", ", subgroup.Columns.Select(column => column.DisplayName)));
        }
        // Only reached when every step succeeds; on an exception the operations are not disposed.
        modeOperations.Dispose();
    }

    /// <summary>
    /// The attribute must implement IRFmxAttribute or the cast throws; the selector dictionary
    /// prints as key=value pairs.
    /// </summary>
    private static string Selector(IDriverAttribute attribute)
    {
        return string.Join(", ", ((IRFmxAttribute)attribute).SelectorStringDictionary.Select(pair => $"{pair.Key}={pair.Value}"));
    }

    private static void Print(string title, IEnumerable<IViewModelAttribute> items)
    {
        Console.WriteLine($"   {title}:");
        foreach (var item in items)
            Print(item, "     ");
    }

    private static void Print(IViewModelAttribute item, string indent)
    {
        // Shows the tag, or the display name in brackets when the tag is null, and appends the
        // hidden and disabled flags. Children recurse two spaces deeper.
        Console.WriteLine($"{indent}{item.Tag ?? "[" + item.DisplayName + "]"}{(item.IsVisible ? "" : " (hidden)")}{(item.IsEnabled ? "" : " (disabled)")}");
        foreach (var child in item.Children)
            Print(child, indent + "  ");
    }

    private static void Check(int errorCode, string step)
    {
        if (errorCode != 0)
            throw new InvalidOperationException($"{step} failed with error {errorCode}");
    }

    /// <summary>
    /// The cases are tried in order on the runtime type. The array case turns an empty spectrum's
    /// peak into NaN through DefaultIfEmpty. The other cases index the first point and take Max, so
    /// they need at least one point.
    /// </summary>
    private static string Summary(object data)
    {
        switch (data)
        {
            case Spectrum<float> spectrum:
                return $"{spectrum.Samples.Length} points, first {spectrum.Samples[0]:F2} dBm, peak {spectrum.Samples.Max():F2} dBm";
            case Spectrum<float>[] spectra:
                return $"{spectra.Length} spectra, peaks {string.Join(" ", spectra.Select(s => s.Samples.DefaultIfEmpty(float.NaN).Max().ToString("F2")))} dBm";
            // Single() requires exactly one constellation waveform; peak magnitude is the largest
            // sqrt(re² + im²).
            case IEnumerable<GenericWaveform<ComplexSingle>> constellations:
                var points = constellations.Single().Data;
                return $"{points.Length} points, first ({points[0].Real:F3}, {points[0].Imaginary:F3}), peak magnitude " +
                    $"{points.Max(p => Math.Sqrt(p.Real * p.Real + p.Imaginary * p.Imaginary)):F3}";
            case AnalogWaveform<float> waveform:
                return $"{waveform.Samples.Length} points, first {waveform.Samples[0]:F3}, peak {waveform.Samples.Max():F3}";
            case PointWaveform pointWaveform:
                return $"{pointWaveform.Data.Length} points, first {pointWaveform.Data[0].Y:F2}, peak {pointWaveform.Data.Max(p => p.Y):F2}";
            default:
                throw new InvalidOperationException("The trace holds no data.");
        }
    }

    /// <summary>QPSK symbols at the WCDMA chip rate, eight samples a chip (wide enough for both ACP offsets), with a small frequency offset.</summary>
    private static ComplexWaveform<ComplexSingle> CreateQpskWaveform()
    {
        // 3.84e6 chips/s times 8 samples a chip gives 30.72e6 samples/s. 2048 chips make 16384
        // samples, about 533 µs.
        const double chipRate = 3.84e6, frequencyOffset = 50, amplitude = 0.1;
        const int samplesPerChip = 8, chips = 2048;
        double sampleRate = chipRate * samplesPerChip;
        // A fixed seed of 1 gives the same chip sequence on every run.
        var random = new Random(1);
        var samples = new ComplexSingle[chips * samplesPerChip];
        for (int chip = 0; chip < chips; chip++)
        {
            double i = random.Next(2) == 0 ? -1 : 1, q = random.Next(2) == 0 ? -1 : 1;
            for (int k = 0; k < samplesPerChip; k++)
            {
                int n = chip * samplesPerChip + k;
                // The 50 Hz offset advances the phase by 2π·50/30.72e6 rad a sample, about 1.8°
                // over the whole waveform.
                double phase = 2 * Math.PI * frequencyOffset * n / sampleRate;
                // Rotates the symbol i + jq by e^(j·phase) and scales by amplitude/√2, so every
                // sample has magnitude 0.1. For i = q = 1 at n = 0, the sample is (0.0707,
                // 0.0707).
                samples[n] = new ComplexSingle((float)(amplitude / Math.Sqrt(2) * (i * Math.Cos(phase) - q * Math.Sin(phase))),
                    (float)(amplitude / Math.Sqrt(2) * (i * Math.Sin(phase) + q * Math.Cos(phase))));
            }
        }
        // The second argument is the sample interval, 1 / 30.72e6 s, about 32.6 ns.
        return new ComplexWaveform<ComplexSingle>(samples, 1 / sampleRate);
    }
}
