// Stand-in for InstrumentStudio's selector-string helper (the host is not available here).
// One selector format shared with the RFmx driver stand-in: parts joined with '/', e.g. "signal::S/result::R/carrier0/offset1".
using System;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    public static class SelectorStringUtility
    {
        public const string SignalPrefix = "signal::";

        public static string BuildSignalString(string signalName)
        {
            return string.IsNullOrEmpty(signalName) ? string.Empty : SignalPrefix + signalName;
        }

        public static string AppendSelectorString(string selectorString, string specifier)
        {
            return string.Join("/", new[] { selectorString, specifier }.Where(part => !string.IsNullOrEmpty(part)));
        }

        public static string RemoveSignalSpecifierFromSelectorString(string selectorString)
        {
            return string.Join("/", (selectorString ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(part => !part.StartsWith(SignalPrefix, StringComparison.Ordinal)));
        }
    }
}
