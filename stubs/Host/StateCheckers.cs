// Stand-in for InstrumentStudio's state checkers (the host is not available here).
// A checker tells, from the current attribute values, whether an attribute is visible and enabled.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public interface IStateChecker
    {
        void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled);

        IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes);
    }

    /// <summary>Shows the attribute while the attribute with the given tag has one of the given values.</summary>
    public class EnumValueBasedVisibilityStateChecker<T> : BaseEnabledStateChecker
    {
        private readonly string _tag;
        private readonly T[] _values;

        public EnumValueBasedVisibilityStateChecker(string tag, T[] values)
        {
            _tag = tag;
            _values = values;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            visible = _values.Contains(((IEnumAttribute<T>)attributes.GetAttributeFromTag(_tag)).CurrentValue);
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return new[] { attributes.GetAttributeFromTag(_tag) };
        }
    }

    /// <summary>Visible and enabled only where all of its checkers say so.</summary>
    public class VisibilityStateChecker : IStateChecker
    {
        private readonly IStateChecker[] _stateCheckers;

        public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers)
        {
            _stateCheckers = stateCheckers.ToArray();
        }

        public void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = enabled = true;
            foreach (var stateChecker in _stateCheckers)
            {
                stateChecker.CheckState(attributes, deviceCapabilities, out bool checkerVisible, out bool checkerEnabled);
                visible &= checkerVisible;
                enabled &= checkerEnabled;
            }
        }

        public IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return _stateCheckers.SelectMany(stateChecker => stateChecker.GetAttributesCausingVisibilityChange(attributes)).Distinct().ToList();
        }
    }

    /// <summary>Shows a result while its measurement is enabled.</summary>
    public class MeasurementResultStateChecker : BaseEnabledStateChecker
    {
        private readonly string _measurementEnabledTag;

        public MeasurementResultStateChecker(string measurementEnabledTag)
        {
            _measurementEnabledTag = measurementEnabledTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            visible = ((IBooleanAttribute)attributes.GetAttributeFromTag(_measurementEnabledTag)).CurrentValue;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return new[] { attributes.GetAttributeFromTag(_measurementEnabledTag) };
        }
    }

    /// <summary>Shows an attribute while the value of the given attribute is one of the given values.</summary>
    public class MeasurementMethodStateChecker : EnumValueBasedVisibilityStateChecker<long>
    {
        public MeasurementMethodStateChecker(string measurementMethodTag, params AcpMeasurementMethod[] methods)
            : base(measurementMethodTag, methods.Select(method => (long)method).ToArray())
        {
        }
    }

    /// <summary>Enables a value while its auto switch is off.</summary>
    public class AutoSwitchStateChecker : BaseEnabledStateChecker
    {
        private readonly string _autoTag;

        public AutoSwitchStateChecker(string autoTag)
        {
            _autoTag = autoTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            enabled = !((IBooleanAttribute)attributes.GetAttributeFromTag(_autoTag)).CurrentValue;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return new[] { attributes.GetAttributeFromTag(_autoTag) };
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public abstract class BaseEnabledStateChecker : IStateChecker
    {
        public virtual void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
        }

        public virtual IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return Enumerable.Empty<IDriverAttribute>();
        }
    }

    public sealed class DefaultStateChecker : BaseEnabledStateChecker
    {
    }

    /// <summary>Visible while the active result, rather than a named or snapshot one, is shown.</summary>
    public class ActiveResultStateChecker : BaseEnabledStateChecker
    {
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            visible = deviceCapabilities?.IsActiveResultShown ?? true;
        }
    }

    /// <summary>Shows a trace while its measurement is enabled.</summary>
    public sealed class MeasurementTraceStateChecker : MeasurementResultStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string measurementTraceEnabledTag) : base(measurementEnabledTag)
        {
        }
    }

    public sealed class RBWStateChecker : AutoSwitchStateChecker
    {
        public RBWStateChecker(string autoBandwidthTag) : base(autoBandwidthTag)
        {
        }
    }

    public sealed class SweepTimeStateChecker : AutoSwitchStateChecker
    {
        public SweepTimeStateChecker(string autoTag) : base(autoTag)
        {
        }
    }

    /// <summary>The IF output power offset auto switch shows for the dynamic-range method.</summary>
    public sealed class IFOutputPowerOffsetAutoStateChecker : MeasurementMethodStateChecker
    {
        public IFOutputPowerOffsetAutoStateChecker(string measurementMethodTag) : base(measurementMethodTag, AcpMeasurementMethod.DynamicRange)
        {
        }
    }

    /// <summary>The IF output power offsets show for the dynamic-range method, enabled while their auto switch is off.</summary>
    public sealed class IFOutputPowerOffsetStateChecker : VisibilityStateChecker
    {
        public IFOutputPowerOffsetStateChecker(string measurementMethodTag, string autoTag)
            : base(new IStateChecker[] { new IFOutputPowerOffsetAutoStateChecker(measurementMethodTag), new AutoSwitchStateChecker(autoTag) })
        {
        }
    }

    public sealed class SequentialFFTSizeStateChecker : MeasurementMethodStateChecker
    {
        public SequentialFFTSizeStateChecker(string measurementMethodTag) : base(measurementMethodTag, AcpMeasurementMethod.SequentialFFT)
        {
        }
    }

    /// <summary>Noise compensation depends on the device; the stand-in device supports it.</summary>
    public sealed class SpectralNoiseCompensationStateChecker : BaseEnabledStateChecker
    {
    }
}
