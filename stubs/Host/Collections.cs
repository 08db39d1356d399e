// Stand-in for InstrumentStudio's repeated attribute collections, attribute look-ups and driver operations
// (the host is not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IRepeatedAttributeGroup
    {
        IEnumerable<IDriverAttribute> Attributes { get; }
        IEnumerable<IRepeatedAttributesCollection> Collections { get; }
    }

    public interface IRepeatedAttributesCollection
    {
        IDriverAttribute CountAttribute { get; }
        IDriverAttribute IndexAttribute { get; }
        IReadOnlyList<IRepeatedAttributeGroup> Groups { get; }

        /// <summary>Makes the groups again when the count attribute changed; new attributes go to the add queue.</summary>
        void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities);
    }

    public interface IRepeatedAttributeSourceManager
    {
        IEnumerable<IDriverAttribute> GetAllAttributesInAddQueue();
    }

    /// <summary>Keeps the attributes of newly made groups until the host adds them.</summary>
    public sealed class RepeatedAttributeSourceManager : IRepeatedAttributeSourceManager
    {
        private readonly List<IDriverAttribute> _addQueue = new List<IDriverAttribute>();

        public IEnumerable<IDriverAttribute> GetAllAttributesInAddQueue() => _addQueue.ToList();

        public void Enqueue(IEnumerable<IDriverAttribute> attributes) => _addQueue.AddRange(attributes);
    }

    public static class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections)
        {
            return new RepeatedAttributeGroup(attributes.ToList(), collections.ToList());
        }

        private sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
        {
            public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections)
            {
                Attributes = attributes;
                Collections = collections;
            }

            public IEnumerable<IDriverAttribute> Attributes { get; }
            public IEnumerable<IRepeatedAttributesCollection> Collections { get; }
        }
    }

    public static class RepeatedAttributesCollectionFactory
    {
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection parent, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
        {
            return new RepeatedAttributesCollection(countAttribute, indexAttribute, createInstance);
        }

        /// <summary>The collections and those nested in their groups.</summary>
        public static IEnumerable<IRepeatedAttributesCollection> GetAllCollections(IEnumerable<IRepeatedAttributesCollection> collections)
        {
            return collections.SelectMany(collection => new[] { collection }.Concat(GetAllCollections(collection.Groups.SelectMany(group => group.Collections))));
        }

        /// <summary>Every attribute of the collections: counts, indexes and those of their groups, nested collections included.</summary>
        public static IEnumerable<IDriverAttribute> GetAllAttributes(IEnumerable<IRepeatedAttributesCollection> collections)
        {
            return GetAllCollections(collections).SelectMany(collection => new[] { collection.CountAttribute, collection.IndexAttribute }
                .Concat(collection.Groups.SelectMany(group => group.Attributes)));
        }

        private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
        {
            private readonly CreateInstanceDelegate _createInstance;
            private readonly List<IRepeatedAttributeGroup> _groups = new List<IRepeatedAttributeGroup>();

            public RepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
            {
                CountAttribute = countAttribute;
                IndexAttribute = indexAttribute;
                _createInstance = createInstance;
                MakeGroups();
            }

            public IDriverAttribute CountAttribute { get; }
            public IDriverAttribute IndexAttribute { get; }
            public IReadOnlyList<IRepeatedAttributeGroup> Groups => _groups;

            private int Count => (int)((IntegerAttribute)CountAttribute).CurrentValue;

            public void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities)
            {
                if (Count != _groups.Count)
                {
                    MakeGroups();
                    (collectionManager as RepeatedAttributeSourceManager)?.Enqueue(GetAllAttributes(new[] { this }).Skip(2));
                }
                foreach (var collection in _groups.SelectMany(group => group.Collections))
                {
                    collection.CheckState(modeAttributes, collectionManager, deviceCapabilities);
                }
            }

            private void MakeGroups()
            {
                _groups.Clear();
                for (int index = 0; index < Count; index++)
                {
                    _groups.Add(_createInstance(this, index));
                }
            }
        }
    }

    public interface IDeviceCapabilities
    {
        bool IsActiveResultShown { get; }
    }

    /// <summary>What the host knows of the device and the result shown.</summary>
    public sealed class DeviceCapabilities : IDeviceCapabilities
    {
        private readonly IModeOperations _modeOperations;

        public DeviceCapabilities(IModeOperations modeOperations)
        {
            _modeOperations = modeOperations;
        }

        public bool IsActiveResultShown => _modeOperations.CurrentResult.ResultType == ResultType.Active;
    }

    public interface IDriverOperations
    {
        IModeOperations ModeOperations { get; }

        /// <summary>All attributes of the mode and its measurements, as the host holds them.</summary>
        IEnumerable<IDriverAttribute> Attributes { get; }
    }

    public sealed class DriverOperations : IDriverOperations
    {
        public DriverOperations(IModeOperations modeOperations, IEnumerable<IDriverAttribute> attributes)
        {
            ModeOperations = modeOperations;
            Attributes = attributes;
        }

        public IModeOperations ModeOperations { get; }
        public IEnumerable<IDriverAttribute> Attributes { get; }
    }

    public interface IMarkerCollection
    {
    }

    public sealed class MarkerCollection : IMarkerCollection
    {
    }

    /// <summary>What the host hands to the plug-in when it creates attributes.</summary>
    public sealed class AttributeCreationInfo
    {
    }

    /// <summary>Builds the selector strings that a trace attribute fetches with.</summary>
    public abstract class SelectorStringsBuilder
    {
        public abstract string[] Build(IDriverOperations driverOperations);

        protected static string GetSelectorString(IDriverOperations driverOperations, Dictionary<string, int> selectorString)
        {
            driverOperations.ModeOperations.GetSelectorString(selectorString, out string value);
            return value;
        }
    }

    public sealed class SingleElementSelectorStringsBuilder : SelectorStringsBuilder
    {
        private readonly Dictionary<string, int> _selectorString;

        public SingleElementSelectorStringsBuilder(Dictionary<string, int> selectorString)
        {
            _selectorString = selectorString;
        }

        public override string[] Build(IDriverOperations driverOperations) => new[] { GetSelectorString(driverOperations, _selectorString) };
    }

    public class GenericWaveform<T>
    {
        public GenericWaveform(string name, T[] data)
        {
            Data = data;
        }

        public T[] Data { get; }
    }

    public sealed class PointWaveform : GenericWaveform<System.Windows.Point>
    {
        public PointWaveform(string name, System.Windows.Point[] points) : base(name, points)
        {
        }
    }

    public static class EnumerableHelper
    {
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Generated
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>The ACP absolute-power selector strings: one per carrier, then two per offset (its lower and its upper side).</summary>
    public sealed class AcpTraceSelectorStringsBuilder : SelectorStringsBuilder
    {
        private readonly string _numberOfCarriersTag;
        private readonly string _numberOfOffsetsTag;
        private readonly Dictionary<string, int> _selectorString;
        private readonly string _traceSpecifier;
        private readonly string _offsetSpecifier;

        public AcpTraceSelectorStringsBuilder(string numberOfCarriersTag, string numberOfOffsetsTag, Dictionary<string, int> selectorString, string traceSpecifier, string offsetSpecifier)
        {
            _numberOfCarriersTag = numberOfCarriersTag;
            _numberOfOffsetsTag = numberOfOffsetsTag;
            _selectorString = selectorString;
            _traceSpecifier = traceSpecifier;
            _offsetSpecifier = offsetSpecifier;
        }

        public override string[] Build(IDriverOperations driverOperations)
        {
            var offsetSides = Specifiers(driverOperations, _numberOfOffsetsTag, _offsetSpecifier).SelectMany(offset => new[] { offset, offset });
            return Specifiers(driverOperations, _numberOfCarriersTag, _traceSpecifier).Concat(offsetSides).ToArray();
        }

        private IEnumerable<string> Specifiers(IDriverOperations driverOperations, string countTag, string specifier)
        {
            long count = ((IntegerAttribute)driverOperations.Attributes.GetAttributeFromTag(countTag)).CurrentValue;
            for (int index = 0; index < count; index++)
            {
                yield return GetSelectorString(driverOperations, new Dictionary<string, int>(_selectorString) { { specifier, index } });
            }
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(this IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute.Tag == tag)
                ?? throw new KeyNotFoundException($"No attribute has the tag '{tag}'.");
        }

        public static IDriverAttribute GetAttributeFromTagAndSelectorString(IEnumerable<IDriverAttribute> attributes, string tag, IDictionary<string, int> selectorString)
        {
            return GetAttributeOrDefaultFromTagAndSelectorString(attributes, tag, selectorString)
                ?? throw new KeyNotFoundException($"No attribute has the tag '{tag}' and that selector string.");
        }

        public static IDriverAttribute GetAttributeOrDefaultFromTagAndSelectorString(IEnumerable<IDriverAttribute> attributes, string tag, IDictionary<string, int> selectorString)
        {
            return attributes.OfType<IRFmxAttribute>().FirstOrDefault(attribute => attribute.Tag == tag
                && attribute.SelectorStringDictionary.Count == selectorString.Count && !attribute.SelectorStringDictionary.Except(selectorString).Any());
        }

        public static Dictionary<string, int> AppendSelectorString(IDriverAttribute parentIndexAttribute, string specifier, int index)
        {
            return new Dictionary<string, int>(((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary) { { specifier, index } };
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }
    }
}
