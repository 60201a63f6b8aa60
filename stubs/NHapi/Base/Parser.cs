// Stand-in for NHapi (NHapi.Base.Parser and GenericMessage): the parser base, the factory that finds
// a version's message and data type classes by name in this assembly, and an XML encoder that
// writes the same tree as the pipe encoder in HL7 v2 XML. The stand-in only writes messages;
// nothing in the program reads HL7 text through it, so parsing is not supported.
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NHapi.Base.Model;

namespace NHapi.Base.Model
{
    /// <summary>
    /// A message of a structure the model classes do not know.
    /// </summary>
    public class GenericMessage : AbstractMessage
    {
    }
}

namespace NHapi.Base.Parser
{
    public interface IModelClassFactory
    {
        Type GetMessageClass(string theName, string theVersion, bool isExplicit);

        Type GetTypeClass(string theName, string theVersion);
    }

    /// <summary>
    /// Finds classes under NHapi.Model.V{version without dots}; null when the version has none of
    /// that name.
    /// </summary>
    public class DefaultModelClassFactory : IModelClassFactory
    {
        public Type GetMessageClass(string theName, string theVersion, bool isExplicit)
        {
            return Find(theVersion, "Message", theName);
        }

        public Type GetTypeClass(string theName, string theVersion)
        {
            return Find(theVersion, "Datatype", theName);
        }

        private static Type Find(string version, string package, string name)
        {
            if (string.IsNullOrEmpty(version) || string.IsNullOrEmpty(name))
            {
                return null;
            }
            return typeof(DefaultModelClassFactory).Assembly.GetType($"NHapi.Model.V{version.Replace(".", "")}.{package}.{name}");
        }
    }

    public abstract class ParserBase
    {
        protected ParserBase()
        {
            ModelClassFactory = new DefaultModelClassFactory();
        }

        protected IModelClassFactory ModelClassFactory { get; }

        public abstract string Encode(IMessage message);

        public virtual IMessage Parse(string message)
        {
            throw new NotSupportedException("The NHapi stand-in writes HL7 messages only.");
        }

        /// <summary>
        /// A new message of the named structure and version, or a GenericMessage when the model
        /// has no such class.
        /// </summary>
        protected virtual IMessage InstantiateMessage(string theName, string theVersion, bool isExplicit)
        {
            var type = ModelClassFactory.GetMessageClass(theName, theVersion, isExplicit);
            return type == null ? new GenericMessage() : (IMessage)Activator.CreateInstance(type);
        }
    }

    /// <summary>
    /// HL7 v2 XML: an element per group, segment, field and component, named as the HL7 v2 XML
    /// schema names them (PID, PID.5, XPN.1); empty parts are left out.
    /// </summary>
    public class DefaultXMLParser : ParserBase
    {
        private static readonly XNamespace Ns = "urn:hl7-org:v2xml";

        public override string Encode(IMessage message)
        {
            var structure = message.GetType().Name;
            var root = new XElement(Ns + structure);
            AddChildren(root, (AbstractGroup)message, structure);
            return root.ToString();
        }

        private static void AddChildren(XElement parent, AbstractGroup group, string structure)
        {
            foreach (var child in group.Children)
            {
                if (child is AbstractSegment segment)
                {
                    var element = new XElement(Ns + segment.SegmentName);
                    for (var position = 1; position <= segment.NumFields; position++)
                    {
                        foreach (var repetition in segment.GetRepetitions(position))
                        {
                            var field = Element($"{segment.SegmentName}.{position}", repetition);
                            if (field != null)
                            {
                                element.Add(field);
                            }
                        }
                    }
                    parent.Add(element);
                }
                else
                {
                    var name = child.GetType().Name;
                    var element = new XElement(Ns + (name.StartsWith(structure + "_") ? structure + "." + name.Substring(structure.Length + 1) : name));
                    AddChildren(element, (AbstractGroup)child, structure);
                    parent.Add(element);
                }
            }
        }

        private static XElement Element(string name, IType type)
        {
            switch (type)
            {
                case Varies varies:
                    return varies.Data == null ? null : Element(name, varies.Data);
                case AbstractPrimitive primitive:
                    return string.IsNullOrEmpty(primitive.Value) ? null : new XElement(Ns + name, primitive.Value);
                case AbstractComposite composite:
                    var element = new XElement(Ns + name);
                    var position = 0;
                    foreach (var component in composite.Components)
                    {
                        position++;
                        var part = Element($"{composite.GetType().Name}.{position}", component);
                        if (part != null)
                        {
                            element.Add(part);
                        }
                    }
                    return element.HasElements ? element : null;
                default:
                    return null;
            }
        }
    }
}
