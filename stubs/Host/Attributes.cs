// Stand-in for InstrumentStudio's driver attributes (the host is not available here).
// An attribute keeps what it was created with and a current value that starts at its default.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IDriverAttribute
    {
        string DisplayName { get; }
        string Tag { get; }
        string Folder { get; }
        IStateChecker StateChecker { get; }
        object Value { get; }
        void Query(IDriverOperations driverOperations, IInstrumentNotificationCollection notificationCollection);
    }

    public interface IEnumAttribute<T> : IDriverAttribute
    {
        T CurrentValue { get; set; }
    }

    public interface IBooleanAttribute : IDriverAttribute
    {
        bool CurrentValue { get; set; }
    }

    public class IntegerAttribute : DriverAttribute<long>
    {
        public IntegerAttribute(AttributeInfo info, long defaultValue) : base(info, defaultValue)
        {
        }
    }

    public class EnumAttribute<T> : DriverAttribute<T>, IEnumAttribute<T>
    {
        public EnumAttribute(AttributeInfo info, T defaultValue) : base(info, defaultValue)
        {
        }
    }

    public class BooleanAttribute : DriverAttribute<bool>, IBooleanAttribute
    {
        public BooleanAttribute(AttributeInfo info, bool defaultValue) : base(info, defaultValue)
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public interface IRFmxAttribute : IDriverAttribute
    {
        Dictionary<string, int> SelectorStringDictionary { get; }
    }

    /// <summary>What every attribute is created with.</summary>
    public sealed class AttributeInfo
    {
        public IDictionary<string, int> SelectorStringDictionary;
        public string DisplayName;
        public string Tag;
        public string Folder;
        public IStateChecker StateChecker;
    }

    public abstract class DriverAttribute : IRFmxAttribute
    {
        protected DriverAttribute(AttributeInfo info)
        {
            Info = info;
            SelectorStringDictionary = new Dictionary<string, int>(info.SelectorStringDictionary ?? new Dictionary<string, int>());
        }

        private AttributeInfo Info { get; }
        public string DisplayName => Info.DisplayName;
        public string Tag => Info.Tag;
        public string Folder => Info.Folder;
        public IStateChecker StateChecker => Info.StateChecker;
        public Dictionary<string, int> SelectorStringDictionary { get; }
        public abstract object Value { get; }

        /// <summary>The selector string of this attribute, as the mode builds it.</summary>
        public string GetSelectorString(IDriverOperations driverOperations)
        {
            driverOperations.ModeOperations.GetSelectorString(SelectorStringDictionary, out string selectorString);
            return selectorString;
        }

        /// <summary>A scalar attribute keeps its value: the driver stand-in has no attribute reads.</summary>
        public virtual void Query(IDriverOperations driverOperations, IInstrumentNotificationCollection notificationCollection)
        {
        }
    }

    public class DriverAttribute<T> : DriverAttribute
    {
        public DriverAttribute(AttributeInfo info, T defaultValue) : base(info)
        {
            CurrentValue = defaultValue;
        }

        public T CurrentValue { get; set; }
        public override object Value => CurrentValue;
    }

    public class DoubleAttribute : DriverAttribute<double>
    {
        public DoubleAttribute(AttributeInfo info, double defaultValue) : base(info, defaultValue)
        {
        }
    }

    public class StringAttribute : DriverAttribute<string>
    {
        public StringAttribute(AttributeInfo info, string defaultValue) : base(info, defaultValue)
        {
        }
    }

    public class IntegerCoercibleAttribute : IntegerAttribute
    {
        public IntegerCoercibleAttribute(AttributeInfo info, long defaultValue) : base(info, defaultValue)
        {
        }
    }

    public sealed class MeasurementEnabledAttribute : BooleanAttribute
    {
        public MeasurementEnabledAttribute(AttributeInfo info) : base(info, false)
        {
        }
    }

    /// <summary>An attribute whose value is trace data fetched through the plug-in's fetch delegate.</summary>
    public sealed class TraceAttribute<T> : DriverAttribute<T> where T : class
    {
        public delegate int FetchDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out T data);

        private readonly SelectorStringsBuilder _selectorStringsBuilder;
        private readonly FetchDelegate _fetch;

        public TraceAttribute(AttributeInfo info, SelectorStringsBuilder selectorStringsBuilder, FetchDelegate fetch) : base(info, null)
        {
            _selectorStringsBuilder = selectorStringsBuilder;
            _fetch = fetch;
        }

        public override void Query(IDriverOperations driverOperations, IInstrumentNotificationCollection notificationCollection)
        {
            var selectorStrings = _selectorStringsBuilder?.Build(driverOperations) ?? new[] { GetSelectorString(driverOperations) };
            _fetch(driverOperations, selectorStrings, FetchTimeout, out T data);
            CurrentValue = data;
        }

        private const double FetchTimeout = 10.0;
    }

    // The units and range checkers and the formatters only stand for the host's checking and display of values.
    public interface IUnitsChecker
    {
    }

    public sealed class DefaultMetricUnitsChecker : IUnitsChecker
    {
        public DefaultMetricUnitsChecker(Units units)
        {
        }
    }

    public sealed class DefaultDoubleRangeChecker
    {
        public DefaultDoubleRangeChecker()
        {
        }

        public DefaultDoubleRangeChecker(double min, double max)
        {
        }
    }

    public sealed class DefaultIntegerRangeChecker : Range
    {
        public DefaultIntegerRangeChecker(long min, long max) : base(min, max)
        {
        }
    }

    public class Range
    {
        public Range(long min, long max)
        {
        }
    }

    /// <summary>The base of the formatters that an attribute shows its value with.</summary>
    public abstract class AttributeFormatter
    {
    }

    public sealed class PercentageFormatter : AttributeFormatter
    {
    }

    public sealed class LogUnitsFormatter : AttributeFormatter
    {
    }

    public sealed class FrequencyFormatter : AttributeFormatter
    {
    }
}
