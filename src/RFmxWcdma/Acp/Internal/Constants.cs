namespace NationalInstruments.InstrumentFramework.RFmx.Wcdma.Internal
{
    internal sealed class Constants
    {
        /// <summary>
        /// Specifies the Signal Specifier defined by the WCDMA symbolic constant.
        /// </summary>
        public const string SignalSpecifier = "WCDMASignal";
    }
}
