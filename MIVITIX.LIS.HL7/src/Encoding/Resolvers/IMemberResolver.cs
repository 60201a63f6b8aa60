/*
 * Declares how the properties of a model type, and the names they bind under, are chosen for each
 * HL7 version.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MIVITIX.LIS.HL7.Encoding.Resolvers
{
    /// <summary>
    /// Resolve names of properties
    /// </summary>
    public interface IMemberResolver
    {
        IEnumerable<PropertyInfo> Resolve(Type type, string version);

        string ResolveMemberName(PropertyInfo propertyInfo, string version);
    }
}
