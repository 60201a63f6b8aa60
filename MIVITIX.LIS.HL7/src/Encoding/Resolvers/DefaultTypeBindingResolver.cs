/*
 * Maps types between the library's model classes and NHapi classes by simple type name. In one
 * direction it asks NHapi's DefaultModelClassFactory for the message or type class of a given
 * version. In the other it scans this assembly for a type with the same name. The generic
 * overloads only forward typeof(T).
 */
using NHapi.Base.Parser;
using MIVITIX.LIS.HL7.Models.Messages;
using MIVITIX.LIS.HL7.Models.Types;
using System;
using System.Linq;
using System.Reflection;

namespace MIVITIX.LIS.HL7.Encoding.Resolvers
{
    public class DefaultTypeBindingResolver : ITypeBindingResolver
    {
        private readonly IModelClassFactory _modelClassFactory;

        public DefaultTypeBindingResolver()
        {
            _modelClassFactory = new DefaultModelClassFactory();
        }

        public Type GetHL7MessageClass<T>(string version) where T : Message
        {
            return GetHL7MessageClass(typeof(T), version);
        }

        public Type GetHL7TypeClass<T>(string version) where T : AbstractType
        {
            return GetHL7TypeClass(typeof(T), version);
        }

        public Type GetHL7MessageClass(Type type, string version)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            // Only type.Name is passed, so a model class named ORU_R01 resolves to NHapi's ORU_R01
            // for the given version, whatever its namespace.
            return _modelClassFactory.GetMessageClass(type.Name, version, true);
        }

        public Type GetHL7TypeClass(Type type, string version)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            return _modelClassFactory.GetTypeClass(type.Name, version);
        }

        public Type GetModelMessageClass<T>() where T : NHapi.Base.Model.IMessage
        {
            return GetModelMessageClass(typeof(T));
        }

        public Type GetModelMessageClass(Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));

            // Namespaces are ignored: if several types here share the name, whichever GetTypes
            // lists first is returned. If none shares it, the result is null.
            return Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(c => c.Name == type.Name);
        }
    }
}
