namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    /// <summary>
    /// Holds the selector string key of the signal configuration.
    /// </summary>
    internal static class SignalConfiguration
    {
        /// <summary>
        /// Reuses the shared WCDMA signal specifier so signal keys agree.
        /// </summary>
        public const string SignalName = Wcdma.Internal.Constants.SignalSpecifier;
    }
}
