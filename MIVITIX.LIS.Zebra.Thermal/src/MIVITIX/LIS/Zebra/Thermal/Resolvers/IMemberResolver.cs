/*
 * A contract for choosing which properties of a type are used and what name each one is given.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace MIVITIX.LIS.Zebra.Thermal.Resolvers
{
    public interface IMemberResolver
    {
        IEnumerable<PropertyInfo> Resolve(Type type);

        string ResolveMemberName(PropertyInfo property);
    }
}
