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
        int Identifier { get; }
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
        IDictionary<T, string> Values { get; }
    }

    public interface IBooleanAttribute : IDriverAttribute
    {
        bool CurrentValue { get; set; }
    }

    public class IntegerAttribute : DriverAttribute<long>
    {
        public IntegerAttribute(AttributeInfo info, long defaultValue, IUnitsChecker unitsChecker, object rangeChecker)
            : base(info, defaultValue)
        {
            UnitsChecker = unitsChecker;
            RangeChecker = rangeChecker;
        }

        public IUnitsChecker UnitsChecker { get; }
        public object RangeChecker { get; }
    }

    public class EnumAttribute<T> : DriverAttribute<T>, IEnumAttribute<T>
    {
        public EnumAttribute(AttributeInfo info, IDictionary<T, string> values, T defaultValue)
            : base(info, defaultValue)
        {
            Values = values;
        }

        public IDictionary<T, string> Values { get; }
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
        public AttributeAccess Access;
        public UpdateBehavior UpdateBehavior;
        public int Identifier;
        public IDictionary<string, int> SelectorStringDictionary;
        public bool IsRepeated;
        public bool IsSemiHidden;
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

        public AttributeInfo Info { get; }
        public int Identifier => Info.Identifier;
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
            DefaultValue = defaultValue;
            CurrentValue = defaultValue;
        }

        public T DefaultValue { get; }
        public T CurrentValue { get; set; }
        public override object Value => CurrentValue;
    }

    public class DoubleAttribute : DriverAttribute<double>
    {
        public DoubleAttribute(AttributeInfo info, double defaultValue, IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, AttributeFormatter formatter)
            : base(info, defaultValue)
        {
            UnitsChecker = unitsChecker;
            RangeChecker = rangeChecker;
            Formatter = formatter;
        }

        public IUnitsChecker UnitsChecker { get; }
        public DefaultDoubleRangeChecker RangeChecker { get; }
        public AttributeFormatter Formatter { get; }
    }

    public class StringAttribute : DriverAttribute<string>
    {
        public StringAttribute(AttributeInfo info, string defaultValue) : base(info, defaultValue)
        {
        }
    }

    public class IntegerCoercibleAttribute : IntegerAttribute
    {
        public IntegerCoercibleAttribute(AttributeInfo info, long defaultValue, IUnitsChecker unitsChecker, Range range)
            : base(info, defaultValue, unitsChecker, range)
        {
        }
    }

    public sealed class MeasurementEnabledAttribute : BooleanAttribute
    {
        public MeasurementEnabledAttribute(AttributeInfo info, int measurementEnabledIdentifier) : base(info, false)
        {
            MeasurementEnabledIdentifier = measurementEnabledIdentifier;
        }

        public int MeasurementEnabledIdentifier { get; }
    }

    /// <summary>An attribute whose value is trace data fetched through the plug-in's fetch delegate.</summary>
    public sealed class TraceAttribute<T> : DriverAttribute<T> where T : class
    {
        public delegate int FetchDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out T data);

        private readonly SelectorStringsBuilder _selectorStringsBuilder;
        private readonly FetchDelegate _fetch;

        public TraceAttribute(AttributeInfo info, SelectorStringsBuilder selectorStringsBuilder, FetchDelegate fetch, IUnitsChecker unitsChecker)
            : base(info, null)
        {
            _selectorStringsBuilder = selectorStringsBuilder;
            _fetch = fetch;
            UnitsChecker = unitsChecker;
        }

        public IUnitsChecker UnitsChecker { get; }

        public override void Query(IDriverOperations driverOperations, IInstrumentNotificationCollection notificationCollection)
        {
            var selectorStrings = _selectorStringsBuilder?.Build(driverOperations) ?? new[] { GetSelectorString(driverOperations) };
            _fetch(driverOperations, selectorStrings, FetchTimeout, out T data);
            CurrentValue = data;
        }

        private const double FetchTimeout = 10.0;
    }

    public interface IUnitsChecker
    {
        Units Units { get; }
    }

    public sealed class DefaultMetricUnitsChecker : IUnitsChecker
    {
        public DefaultMetricUnitsChecker(Units units)
        {
            Units = units;
        }

        public Units Units { get; }
    }

    public sealed class DefaultDoubleRangeChecker
    {
        public DefaultDoubleRangeChecker() : this(double.NegativeInfinity, double.PositiveInfinity)
        {
        }

        public DefaultDoubleRangeChecker(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; }
        public double Max { get; }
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
            Min = min;
            Max = max;
        }

        public long Min { get; }
        public long Max { get; }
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

    public sealed class SignificantDigitsFormatter : AttributeFormatter
    {
        public SignificantDigitsFormatter(int significantDigits, DoubleFormattingMode mode)
        {
            SignificantDigits = significantDigits;
            Mode = mode;
        }

        public int SignificantDigits { get; }
        public DoubleFormattingMode Mode { get; }
    }
}
