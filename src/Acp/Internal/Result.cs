namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Acp.Internal
{
    /// <summary>
    /// Holds the selector string key of the result.
    /// </summary>
    internal static class Result
    {
        /// <summary>
        /// Must match the result key in the selector string maps.
        /// </summary>
        public const string ResultName = "WCDMAResult";
    }
}
