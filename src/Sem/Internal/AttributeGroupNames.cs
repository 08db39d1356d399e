namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Sem.Internal
{
    /// <summary>
    /// Holds the selector string keys of the SEM results.
    /// </summary>
    internal static class AttributeGroupNames
    {
        /// <summary>
        /// Other files here spell this key as the literal "WCDMASignal". Maps that mix the two
        /// forms use a single key only while this constant holds that same text.
        /// </summary>
        public const string WCDMASignal = Wcdma.Internal.Constants.SignalSpecifier;
        public const string WCDMAResult = "WCDMAResult";
        public const string CarrierResult = "CarrierResult";
        public const string OffsetResult = "OffsetResult";
    }
}
