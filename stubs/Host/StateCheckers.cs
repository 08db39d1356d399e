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

    /// <summary>A checker that follows the value of the attribute with the given tag.</summary>
    public abstract class AttributeValueStateChecker<TAttribute> : BaseEnabledStateChecker where TAttribute : IDriverAttribute
    {
        private readonly string _tag;

        protected AttributeValueStateChecker(string tag)
        {
            _tag = tag;
        }

        protected TAttribute GetAttribute(IEnumerable<IDriverAttribute> attributes) => (TAttribute)attributes.GetAttributeFromTag(_tag);

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            return new IDriverAttribute[] { GetAttribute(attributes) };
        }
    }

    /// <summary>Shows the attribute while the attribute with the given tag has one of the given values.</summary>
    public class EnumValueBasedVisibilityStateChecker<T> : AttributeValueStateChecker<IEnumAttribute<T>>
    {
        private readonly T[] _values;

        public EnumValueBasedVisibilityStateChecker(string tag, T[] values) : base(tag)
        {
            _values = values;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            visible = _values.Contains(GetAttribute(attributes).CurrentValue);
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
    public class MeasurementResultStateChecker : AttributeValueStateChecker<IBooleanAttribute>
    {
        public MeasurementResultStateChecker(string measurementEnabledTag) : base(measurementEnabledTag)
        {
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            visible = GetAttribute(attributes).CurrentValue;
        }
    }

    /// <summary>Shows an ACP attribute while the measurement method is one of the given ones.</summary>
    public class MeasurementMethodStateChecker : EnumValueBasedVisibilityStateChecker<long>
    {
        public MeasurementMethodStateChecker(string measurementMethodTag, params AcpMeasurementMethod[] methods)
            : base(measurementMethodTag, methods.Select(method => (long)method).ToArray())
        {
        }
    }

    /// <summary>Enables a value while its auto switch is off.</summary>
    public class AutoSwitchStateChecker : AttributeValueStateChecker<IBooleanAttribute>
    {
        public AutoSwitchStateChecker(string autoTag) : base(autoTag)
        {
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            enabled = !GetAttribute(attributes).CurrentValue;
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
