// Stand-in for InstrumentStudio's attribute factory (the host is not available here).
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class AttributeFactory
    {
        public delegate int FetchComplexTraceArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> data);

        public delegate int FetchAnalogWaveformDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> data);

        public delegate int FetchPointTraceDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref PointWaveform data);

        public delegate int FetchFloatSpectrumDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> data);

        public delegate int FetchFloatSpectrumArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] data);

        private delegate int FetchOneDelegate<T>(IDriverOperations driverOperations, string selectorString, double timeout, ref T data);

        internal static AttributeInfo Info(IEnumerable<KeyValuePair<string, int>> selector, string displayName, string tag, string folder, IStateChecker stateChecker)
        {
            return new AttributeInfo
            {
                SelectorStringDictionary = selector?.ToDictionary(pair => pair.Key, pair => pair.Value),
                DisplayName = displayName,
                Tag = tag,
                Folder = folder,
                StateChecker = stateChecker,
            };
        }

        private static TraceAttribute<T>.FetchDelegate FetchFirst<T>(FetchOneDelegate<T> fetch) where T : class
        {
            return (IDriverOperations driverOperations, string[] selectorStrings, double timeout, out T data) =>
            {
                data = null;
                return fetch(driverOperations, selectorStrings[0], timeout, ref data);
            };
        }

        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> attributeDependencies,
            bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder, IStateChecker stateChecker, double defaultValue,
            IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, AttributeFormatter formatter, bool supportsExpert)
        {
            return new DoubleAttribute(Info(attributeDependencies, displayName, attributeTag, folder, stateChecker), defaultValue);
        }

        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> attributeDependencies,
            bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder, IStateChecker stateChecker, double defaultValue,
            IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool supportsExpert)
        {
            return CreateDoubleAttribute(access, updateBehavior, identifier, attributeDependencies, isRepeated, isSemiHidden, displayName, attributeTag, folder, stateChecker,
                defaultValue, unitsChecker, rangeChecker, null, supportsExpert);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> attributeDependencies,
            bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder, IStateChecker stateChecker, Dictionary<T, string> values, T defaultValue,
            bool supportsExpert, bool readOnly = false, bool filterRange = false)
        {
            return new EnumAttribute<T>(Info(attributeDependencies, displayName, attributeTag, folder, stateChecker), defaultValue);
        }

        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> attributeDependencies,
            bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, DefaultIntegerRangeChecker rangeChecker, bool supportsExpert)
        {
            return new IntegerAttribute(Info(attributeDependencies, displayName, attributeTag, folder, stateChecker), defaultValue);
        }

        public static IntegerCoercibleAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> attributeDependencies,
            bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, Range range, bool supportsExpert)
        {
            return new IntegerCoercibleAttribute(Info(attributeDependencies, displayName, attributeTag, folder, stateChecker), defaultValue);
        }

        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> attributeDependencies,
            bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder, IStateChecker stateChecker, bool defaultValue, bool supportsExpert)
        {
            return new BooleanAttribute(Info(attributeDependencies, displayName, attributeTag, folder, stateChecker), defaultValue);
        }

        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> attributeDependencies,
            bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder, IStateChecker stateChecker, bool defaultValue, bool supportsExpert)
        {
            return CreateBooleanAttribute(access, updateBehavior, identifier, attributeDependencies, isRepeated, isSemiHidden, displayName, attributeTag, folder, stateChecker,
                defaultValue, supportsExpert);
        }

        public static MeasurementEnabledAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int measurementEnabledIdentifier,
            int identifier, Dictionary<string, int> attributeDependencies, bool isRepeated, bool isSemiHidden, string displayName, string attributeTag, string folder,
            IStateChecker stateChecker, bool supportsExpert)
        {
            return new MeasurementEnabledAttribute(Info(attributeDependencies, displayName, attributeTag, folder, stateChecker));
        }

        public static TraceAttribute<Spectrum<float>> CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehaviorAfterSet, int resultIdentifier,
            Dictionary<string, int> repeatedResultsSpecifiers, bool readOnly, string displayName, string tag, string folder, IStateChecker stateChecker,
            FetchFloatSpectrumDelegate fetchFloatSpectrum, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute<Spectrum<float>>(Info(repeatedResultsSpecifiers, displayName, tag, folder, stateChecker), null, FetchFirst<Spectrum<float>>(fetchFloatSpectrum.Invoke));
        }

        public static TraceAttribute<Spectrum<float>[]> CreateFloatSpectrumArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int arraySize,
            Dictionary<string, int> selectorString, bool hidden, string description, string tag, string folderName, IStateChecker stateChecker,
            SelectorStringsBuilder selectorStringBuilder, FetchFloatSpectrumArrayDelegate fetchSpectrumArrayDelegate, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute<Spectrum<float>[]>(Info(selectorString, description, tag, folderName, stateChecker), selectorStringBuilder, fetchSpectrumArrayDelegate.Invoke);
        }

        public static TraceAttribute<IEnumerable<GenericWaveform<ComplexSingle>>> CreateComplexSingleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selector, bool isSemiHidden, string label, string tag, string folder, IStateChecker stateChecker,
            SingleElementSelectorStringsBuilder selectorStringsBuilder, FetchComplexTraceArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return new TraceAttribute<IEnumerable<GenericWaveform<ComplexSingle>>>(Info(selector, label, tag, folder, stateChecker), selectorStringsBuilder, fetch.Invoke);
        }

        public static TraceAttribute<AnalogWaveform<float>> CreateFloatWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selector, bool isSemiHidden, string label, string tag, string folder, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetch,
            IUnitsChecker unitsChecker, Units xUnits, double xIncrement)
        {
            return new TraceAttribute<AnalogWaveform<float>>(Info(selector, label, tag, folder, stateChecker), null, FetchFirst<AnalogWaveform<float>>(fetch.Invoke));
        }

        public static TraceAttribute<PointWaveform> CreatePointWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier,
            Dictionary<string, int> selector, bool isSemiHidden, string label, string tag, string folder, IStateChecker stateChecker, FetchPointTraceDelegate fetch,
            Units xUnits, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute<PointWaveform>(Info(selector, label, tag, folder, stateChecker), null, FetchFirst<PointWaveform>(fetch.Invoke));
        }
    }
}
