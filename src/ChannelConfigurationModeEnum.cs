/*
 * Values for how channels are configured: detected, user-defined or test model.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma {
    public enum ChannelConfigurationModeEnum {
        AutoDetect = 0,
        UserDefined = 1,
        TestModel = 2,
    }
}
