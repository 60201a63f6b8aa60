using NHapi.Base.Model;
using MIVITIX.LIS.HL7.Models.Messages;
using MIVITIX.LIS.HL7.Models.Types;
using System;

namespace MIVITIX.LIS.HL7.Encoding.Resolvers
{
    /// <summary>
    /// Resolver for finding corresponding types
    /// </summary>
    public interface ITypeBindingResolver
    {
        /// <summary>
        /// Get HL7 message class
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        Type GetHL7MessageClass(Type type, string version);

        /// <summary>
        /// Get HL7 message class
        /// </summary>
        /// <param name="version"></param>
        Type GetHL7MessageClass<T>(string version)
            where T : Message;

        /// <summary>
        /// Get HL7 type class
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        Type GetHL7TypeClass(Type type, string version);

        /// <summary>
        /// Get HL7 type class
        /// </summary>
        /// <param name="version"></param>
        Type GetHL7TypeClass<T>(string version)
            where T : AbstractType;

        /// <summary>
        /// Get a model message class matching the specified NHAPI message
        /// </summary>
        Type GetModelMessageClass<T>()
            where T : IMessage;

        /// <summary>
        /// Get a model message class matching the specified NHAPI message
        /// </summary>
        /// <param name="type"></param>
        Type GetModelMessageClass(Type type);
    }
}
