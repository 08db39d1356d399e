/*
 * Describes the adjacent channel power measurement to the framework. It supplies the measurement's
 * names and builds its attributes, results, result collections and traces through static helper
 * classes. It keeps two of the created objects for later lookup. CreateAttributes must run before
 * MeasurementEnabledAttribute is read, and CreateTraces before DefaultVisibleTraces, because both
 * properties return fields that stay null until those calls.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
  internal sealed class Measurement : BaseMeasurement
  {
    #region Fields

    /// <summary>
    /// Tag string used to find the enabled attribute among the attributes that CreateAttributes
    /// builds; it is computed once per instance from the enum value.
    /// </summary>
    private readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();

    private readonly IMeasurementSettingsPanel _settingsPanel;

    /// <summary>
    /// Set only by CreateAttributes and null before that call.
    /// </summary>
    private IDriverAttribute _measurementEnabledAttribute;

    /// <summary>
    /// Holds every trace from the latest CreateTraces call, so all created traces are visible by
    /// default.
    /// </summary>
    private IEnumerable<ITrace> _defaultVisibleTraces;

    /// <summary>
    /// Sweep time mode and interval plus averaging switch and count;
    /// GetDataCaptureConfigurationAttributesTag hands them out as tag strings.
    /// </summary>
    private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
    {
      AttributeTag.ACP_SweepTime_Auto,
      AttributeTag.ACP_SweepTime_Interval,
      AttributeTag.ACP_Averaging_Enabled,
      AttributeTag.ACP_Averaging_Count
    };

    #endregion

    #region Constructors

    public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection,
      AttributeCreationInfo attributeCreationInfo) : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
    {
      _settingsPanel = new SettingsPanel();
    }

    #endregion

    #region IMeasurement Members

    public static string MeasurementName =>
      NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.AdjacentChannelPower;
    /// <summary>
    /// Static so the factory can report it without constructing a Measurement.
    /// </summary>
    public static int MeasurementEnabledAttributeIdentifier => 5246976;

    public override string Name =>
      MeasurementName;

    public override string ShortName =>
      NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.ACP;

    public override bool SupportsCompositeMeasurement => true;

    public override IDriverAttribute MeasurementEnabledAttribute =>
      _measurementEnabledAttribute;

    public override IMeasurementSettingsPanel SettingsPanel =>
      _settingsPanel;

    public override IEnumerable<ITrace> DefaultVisibleTraces =>
      _defaultVisibleTraces;

    public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes =>
      Enumerable.Empty<IDriverAttribute>();

    public override IEnumerable<IDriverAttribute> CreateAttributes()
    {
      var driverAttributes = MeasurementAttributes.CreateMeasurementAttributes();
      // Each call replaces the cached enabled attribute with the one from the newly created set.
      _measurementEnabledAttribute = driverAttributes.GetAttributeFromTag(_measurementEnabledTag);
      return driverAttributes;
    }

    public override IEnumerable<IDriverAttribute> CreateResults()
    {
      return MeasurementResults.CreateMeasurementResults();
    }

    public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
    {
      // Select is deferred, so the tag strings are produced again each time the sequence is
      // enumerated.
      return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
    }

    public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
    {
      return Enumerable.Empty<IRepeatedAttributesCollection>();
    }

    public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
    {
      return MeasurementResultsCollections.CreateResultsCollections();
    }

    public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
    {
      // Stored so that DefaultVisibleTraces returns this same sequence afterwards.
      _defaultVisibleTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
      return _defaultVisibleTraces;
    }

    protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
    {
      // Passes a new MeasurementResultsFormatter to the base class's default grouping helper.
      return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
    }
    #endregion

  }
}
