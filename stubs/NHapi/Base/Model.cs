// Stand-in for NHapi (NHapi.Base.Model): the building blocks of an HL7 v2 message. A message is a
// group of segments and groups; a segment is a list of fields, each with repetitions; a field holds
// a primitive value or a composite of components.
using System;
using System.Collections.Generic;

namespace NHapi.Base.Model
{
    public interface IStructure
    {
        IMessage Message { get; }
    }

    public interface IMessage : IStructure
    {
        /// <summary>The HL7 version of the message's model, such as "2.3".</summary>
        string Version { get; }
    }

    public interface IType
    {
        IMessage Message { get; }
    }

    public interface IPrimitive : IType
    {
        string Value { get; set; }
    }

    public interface IComposite : IType
    {
        IType[] Components { get; }
    }

    /// <summary>
    /// A single value (string, number, date as text).
    /// </summary>
    public abstract class AbstractPrimitive : IPrimitive
    {
        protected AbstractPrimitive(IMessage message)
        {
            Message = message;
        }

        public IMessage Message { get; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A value of any type, set later; used for components beyond those a composite defines.
    /// </summary>
    public class Varies : IType
    {
        public Varies(IMessage message)
        {
            Message = message;
        }

        public IMessage Message { get; }

        public IType Data { get; set; }
    }

    /// <summary>
    /// The components that follow the defined ones of a composite, created as they are asked for.
    /// </summary>
    public class ExtraComponents
    {
        private readonly IMessage _message;
        private readonly List<Varies> _components = new List<Varies>();

        public ExtraComponents(IMessage message)
        {
            _message = message;
        }

        public int numComponents() => _components.Count;

        public Varies getComponent(int comp)
        {
            while (_components.Count <= comp)
            {
                _components.Add(new Varies(_message));
            }
            return _components[comp];
        }
    }

    /// <summary>
    /// A value made of components, in HL7 order; each component is created on first use.
    /// </summary>
    public abstract class AbstractComposite : IComposite
    {
        private readonly IType[] _components;

        protected AbstractComposite(IMessage message, int componentCount)
        {
            Message = message;
            _components = new IType[componentCount];
            ExtraComponents = new ExtraComponents(message);
        }

        public IMessage Message { get; }

        public ExtraComponents ExtraComponents { get; }

        /// <summary>
        /// The defined components followed by the extra ones; a component never used is null.
        /// </summary>
        public IEnumerable<IType> Components
        {
            get
            {
                foreach (var component in _components)
                {
                    yield return component;
                }
                for (var i = 0; i < ExtraComponents.numComponents(); i++)
                {
                    yield return ExtraComponents.getComponent(i);
                }
            }
        }

        IType[] IComposite.Components => (IType[])_components.Clone();

        /// <summary>
        /// The component at a 1-based HL7 position.
        /// </summary>
        protected T Component<T>(int position) where T : IType
        {
            var component = _components[position - 1];
            if (component == null)
            {
                component = (T)Activator.CreateInstance(typeof(T), Message);
                _components[position - 1] = component;
            }
            return (T)component;
        }
    }

    /// <summary>
    /// A segment: its three-letter name and its fields by 1-based HL7 position, each with its
    /// repetitions.
    /// </summary>
    public abstract class AbstractSegment : IStructure
    {
        private readonly SortedDictionary<int, List<IType>> _fields = new SortedDictionary<int, List<IType>>();

        protected AbstractSegment(IMessage message, string name)
        {
            Message = message;
            SegmentName = name;
        }

        public IMessage Message { get; }

        public string SegmentName { get; }

        /// <summary>
        /// The highest field position used.
        /// </summary>
        public int NumFields => _fields.Count == 0 ? 0 : Last(_fields.Keys);

        /// <summary>
        /// The repetitions of a field, empty when it was never used.
        /// </summary>
        public IList<IType> GetRepetitions(int position)
        {
            return _fields.TryGetValue(position, out var repetitions) ? repetitions : new List<IType>();
        }

        /// <summary>
        /// The repetition of the field at a 1-based HL7 position; repetitions up to it are
        /// created as needed.
        /// </summary>
        protected T Field<T>(int position, int repetition = 0) where T : IType
        {
            if (!_fields.TryGetValue(position, out var repetitions))
            {
                repetitions = new List<IType>();
                _fields[position] = repetitions;
            }
            while (repetitions.Count <= repetition)
            {
                repetitions.Add((T)Activator.CreateInstance(typeof(T), Message));
            }
            return (T)repetitions[repetition];
        }

        private static int Last(IEnumerable<int> keys)
        {
            var last = 0;
            foreach (var key in keys)
            {
                last = key;
            }
            return last;
        }
    }

    /// <summary>
    /// A group of segments and groups in the order its message structure gives them; each child is
    /// created on first use, repetitions up to the one asked for.
    /// </summary>
    public abstract class AbstractGroup : IStructure
    {
        private readonly List<string> _order = new List<string>();
        private readonly Dictionary<string, Func<IStructure>> _factories = new Dictionary<string, Func<IStructure>>();
        private readonly Dictionary<string, List<IStructure>> _children = new Dictionary<string, List<IStructure>>();

        protected AbstractGroup(IMessage message)
        {
            Message = message ?? (IMessage)this;
        }

        public IMessage Message { get; }

        /// <summary>
        /// The children created so far, in structure order.
        /// </summary>
        public IEnumerable<IStructure> Children
        {
            get
            {
                foreach (var name in _order)
                {
                    if (_children.TryGetValue(name, out var repetitions))
                    {
                        foreach (var child in repetitions)
                        {
                            yield return child;
                        }
                    }
                }
            }
        }

        protected void Add(string name, Func<IStructure> factory)
        {
            _order.Add(name);
            _factories[name] = factory;
        }

        /// <summary>
        /// The number of repetitions of a child created so far.
        /// </summary>
        protected int Repetitions(string name) => _children.TryGetValue(name, out var repetitions) ? repetitions.Count : 0;

        /// <summary>
        /// The repetitions of a child created so far.
        /// </summary>
        protected IEnumerable<T> All<T>(string name) where T : IStructure
        {
            if (_children.TryGetValue(name, out var repetitions))
            {
                foreach (var child in repetitions)
                {
                    yield return (T)child;
                }
            }
        }

        protected T Structure<T>(string name, int repetition = 0) where T : IStructure
        {
            if (!_children.TryGetValue(name, out var repetitions))
            {
                repetitions = new List<IStructure>();
                _children[name] = repetitions;
            }
            while (repetitions.Count <= repetition)
            {
                repetitions.Add(_factories[name]());
            }
            return (T)repetitions[repetition];
        }
    }

    /// <summary>
    /// A whole message: the outermost group.
    /// </summary>
    public abstract class AbstractMessage : AbstractGroup, IMessage
    {
        protected AbstractMessage() : base(null)
        {
        }

        /// <summary>
        /// The version its model's namespace names: NHapi.Model.V23 gives "2.3", V251 "2.5.1".
        /// </summary>
        public string Version => string.Join(".", GetType().Namespace.Split('.')[2].Substring(1).ToCharArray());
    }
}
