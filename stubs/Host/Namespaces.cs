// Stand-in for parts of InstrumentStudio's framework that the plug-in imports (the host is not available here).
using System;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.Core
{
    /// <summary>Runs an action when disposed.</summary>
    public sealed class DisposeAction : IDisposable
    {
        private Action _action;

        public DisposeAction(Action action)
        {
            _action = action;
        }

        public void Dispose()
        {
            _action?.Invoke();
            _action = null;
        }
    }

    /// <summary>Attributes whose values the host verifies against the driver after it writes them.</summary>
    public sealed class VerifiableAttributes
    {
        public VerifiableAttributes(IDriverAttribute[] attributes)
        {
        }
    }

    /// <summary>Turns off and on the host's check of attribute values after it writes them; the stand-in writes nothing to the driver.</summary>
    public static class InstrumentMementoUtility
    {
        public static void EnableVerify(VerifiableAttributes attributes)
        {
        }

        public static void DisableVerify(VerifiableAttributes attributes)
        {
        }
    }
}

// Namespaces that plug-in files import without using anything from them.
namespace NationalInstruments.InstrumentFramework.Plugin
{
    internal static class PluginNamespace
    {
    }
}

namespace NationalInstruments.InstrumentFramework.Plugin.SettingsPanel
{
    internal static class SettingsPanelNamespace
    {
    }
}

namespace NationalInstruments.ApplicationFramework
{
    internal static class ApplicationFrameworkNamespace
    {
    }
}

namespace NationalInstruments.Composition
{
    internal static class CompositionNamespace
    {
    }
}
