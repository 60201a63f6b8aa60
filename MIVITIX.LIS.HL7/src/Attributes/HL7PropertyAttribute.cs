/*
 * A field or property attribute carrying MemberName, Version and Format strings; AllowMultiple
 * lets one member carry several instances.
 */
using System;
using MIVITIX.LIS.HL7.Encoding.Resolvers;

namespace MIVITIX.LIS.HL7.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class HL7PropertyAttribute : Attribute
    {
        public string MemberName { get; set; }
        public string Version { get; set; }
        public string Format { get; set; }
    }
}
