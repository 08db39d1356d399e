using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal
{
    /// <summary>
    /// Holds the WCDMA signal specifier and the default limited configuration change choices, keyed
    /// by the stored enum value and mapped to the name shown.
    /// </summary>
    internal sealed class Constants
    {
        /// <summary>
        /// Specifies the Signal Specifier defined by the WCDMA symbolic constant.
        /// </summary>
        public const string SignalSpecifier = "WCDMASignal";

        /// <summary>
        /// Specifies the values and display names of the limited configuration change choices.
        /// </summary>
        public static readonly Dictionary<long, string> DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs = new Dictionary<long, string>()
        {
            { 0, "Disabled" },
            { 1, "No Change" },
            { 2, "Frequency" },
            { 3, "Reference Level" },
            { 4, "Frequency and Reference Level" },
            { 5, "Selected Ports, Frequency and Reference Level" }
        };
    }
}
