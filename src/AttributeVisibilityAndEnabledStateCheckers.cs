/*
 * Decides whether WCDMA settings are visible, based on the current values of other driver
 * attributes. Each checker first takes visibility and enablement from its base class and passes
 * enablement through unchanged. Each can only narrow visibility: the result is true only when the
 * base result was true and the checker's own condition also holds. Each checker finds the
 * attributes it depends on by tag on first use and keeps them in fields, so one instance is tied
 * to one attribute collection. GetAttributesCausingVisibilityChange returns those same attributes
 * and fills the same cache, so either method may be called first.
 */
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma
{
    /// <summary>
    /// Shows a setting only while the ACP number of offsets is above zero; with 0 offsets, or any
    /// negative value, it is hidden even when the base class allows it.
    /// </summary>
    public sealed class AcpNumberOfOffsetsBasedVisibilityStateChecker
        : BaseEnabledStateChecker
    {
        #region Private members
        /// <summary>
        /// Lookup key built from the enum member's name once per instance; it must match the tag
        /// under which the attribute was created.
        /// </summary>
        private readonly string _acpNumberOfOffsetsTag = AttributeTag.ACP_Offset_NumberofOffsets.ToString();

        /// <summary>
        /// Cached attribute, null until the first lookup; if a lookup returns null, the next call
        /// looks it up again.
        /// </summary>
        private IntegerAttribute _acpNumberOfOffsetsAttribute;
        #endregion

        #region Public API
        public AcpNumberOfOffsetsBasedVisibilityStateChecker()
        {
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // When the base class already hides the setting, no lookup is done and visible stays
            // false.
            if (visible)
            {
                // The explicit cast throws InvalidCastException if the attribute found under this
                // tag is not an IntegerAttribute.
                _acpNumberOfOffsetsAttribute = _acpNumberOfOffsetsAttribute ?? (IntegerAttribute)AttributeUtility.GetAttributeFromTag(attributes, _acpNumberOfOffsetsTag);
                visible = _acpNumberOfOffsetsAttribute.CurrentValue > 0;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _acpNumberOfOffsetsAttribute = _acpNumberOfOffsetsAttribute ?? (IntegerAttribute)AttributeUtility.GetAttributeFromTag(attributes, _acpNumberOfOffsetsTag);
            // Names the one attribute whose changes can alter this checker's result.
            return new List<IDriverAttribute>() { _acpNumberOfOffsetsAttribute };
        }
        #endregion
    }

    /// <summary>
    /// Visible only when the channel configuration mode attribute currently holds the mode given to
    /// the constructor; built with mode X, it shows the setting while the attribute's value equals
    /// (long)X.
    /// </summary>
    public sealed class ChannelConfigurationModeStateChecker : BaseEnabledStateChecker
    {
        #region Private members
        private readonly string _channelConfigurationModeTag
            = AttributeTag.Carrier_Channel_ConfigurationMode.ToString();

        private readonly ChannelConfigurationModeEnum _channelConfigurationModeDeterminingVisibility;

        private EnumAttribute<long> _channelConfigurationModeAttribute;
        #endregion

        #region Public API
        public ChannelConfigurationModeStateChecker(ChannelConfigurationModeEnum channelConfigurationModeDeterminingVisibility)
        {
            _channelConfigurationModeDeterminingVisibility = channelConfigurationModeDeterminingVisibility;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _channelConfigurationModeAttribute = _channelConfigurationModeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _channelConfigurationModeTag);
                // The enum is cast to long because EnumAttribute<long> keeps its value as a long,
                // so the two numeric codes are compared.
                visible = _channelConfigurationModeAttribute.CurrentValue == (long)_channelConfigurationModeDeterminingVisibility;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _channelConfigurationModeAttribute = _channelConfigurationModeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _channelConfigurationModeTag);
            return new List<IDriverAttribute>() { _channelConfigurationModeAttribute };
        }
        #endregion
    }

    /// <summary>
    /// Shows the entry for the detected channel at a zero-based index, only while results are
    /// active and that channel was detected.
    /// </summary>
    public class DetectedChannelsStateChecker : ActiveResultStateChecker
    {
        #region Private members
        private readonly string _numberofDetectedChannelsAttributeTag = AttributeTag.ModAcc_Results_DetectedChannel_NumberofDetectedChannels.ToString();

        /// <summary>
        /// Selector values passed with the tag so the lookup finds the number of detected channels
        /// for one selected result instance.
        /// </summary>
        private readonly IDictionary<string, int> _selectorString;
        private readonly long _index;
        private IDriverAttribute _numberofDetectedChannelsAttribute;
        #endregion

        #region Public API
        public DetectedChannelsStateChecker(IDictionary<string, int> selectorString, long index)
        {
            _selectorString = selectorString;
            _index = index;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base result goes into a local so it can be combined with the channel count below
            // instead of being returned as is.
            base.CheckState(attributes, deviceCapabilities, out bool activeResult, out enabled);

            // Unlike the other checkers, the lookup happens even when results are inactive, so the
            // cache is filled on the first call.
            _numberofDetectedChannelsAttribute = _numberofDetectedChannelsAttribute ?? AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _numberofDetectedChannelsAttributeTag, _selectorString);
            // With 3 detected channels, indices 0, 1 and 2 are visible and index 3 is hidden; with
            // 0 channels every index is hidden. The cast is needed because the field is typed
            // IDriverAttribute.
            visible = activeResult && _index < ((IntegerAttribute)_numberofDetectedChannelsAttribute).CurrentValue;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _numberofDetectedChannelsAttribute = _numberofDetectedChannelsAttribute ?? AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _numberofDetectedChannelsAttributeTag, _selectorString);
            return new IDriverAttribute[] { _numberofDetectedChannelsAttribute };
        }
        #endregion
    }

    /// <summary>
    /// Visible only when the transmitter architecture is LO per band and there is more than one
    /// carrier.
    /// </summary>
    public class MultiCarrierLOPerBandTransmitterArchitectureStateChecker : BaseEnabledStateChecker
    {
        #region Private members
        private readonly string _transmitterArchitectureTag
            = AttributeTag.Advanced_TransmitterArchitecture.ToString();

        private readonly string _numberOfCarriersTag
            = AttributeTag.Carrier_NumberofCarriers.ToString();

        private EnumAttribute<long> _transmitterArchitectureAttribute;
        private IntegerCoercibleAttribute _numberOfCarriersAttribute;
        #endregion

        #region Public API
        public MultiCarrierLOPerBandTransmitterArchitectureStateChecker()
        {
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                _transmitterArchitectureAttribute = _transmitterArchitectureAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _transmitterArchitectureTag);
                _numberOfCarriersAttribute = _numberOfCarriersAttribute ?? (IntegerCoercibleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _numberOfCarriersTag);
                // LOPerBand with 2 carriers gives true; LOPerBand with 1 carrier, or LOPerCarrier
                // with any count, gives false.
                visible = _transmitterArchitectureAttribute.CurrentValue == (long)TransmitterArchitecture.LOPerBand && _numberOfCarriersAttribute.CurrentValue > 1;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _transmitterArchitectureAttribute = _transmitterArchitectureAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _transmitterArchitectureTag);
            _numberOfCarriersAttribute = _numberOfCarriersAttribute ?? (IntegerCoercibleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _numberOfCarriersTag);
            // Both attributes are returned because a change to either can flip the result.
            return new List<IDriverAttribute>() { _transmitterArchitectureAttribute, _numberOfCarriersAttribute };
        }

        /// <summary>
        /// These values must equal the numeric codes the architecture attribute stores, since
        /// CurrentValue is compared with (long)LOPerBand.
        /// </summary>
        private enum TransmitterArchitecture
        {
            LOPerCarrier = 0,
            LOPerBand = 1
        }

        #endregion
    }
}
