namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.ModAcc.Internal
{
    /// <summary>
    /// Holds the selector string keys of the ModAcc results.
    /// </summary>
    internal static class SelectorStringKeywords
    {
        /// <summary>
        /// Taken from the shared constant rather than a literal, so every part of the mode builds
        /// the signal key the same way.
        /// </summary>
        public const string WCDMASignal = Wcdma.Internal.Constants.SignalSpecifier;
        public const string WCDMAResult = "WCDMAResult";
        public const string CarrierResult = "CarrierResult";
        public const string ChannelResult = "ChannelResult";
    }
}
