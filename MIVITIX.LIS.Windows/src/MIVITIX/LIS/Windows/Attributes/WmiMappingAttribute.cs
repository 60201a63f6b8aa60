using System;

namespace MIVITIX.LIS.Windows.Attributes {
    /// <summary>
    /// Names the WMI property a property is filled from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class WmiMappingAttribute : Attribute {
        public WmiMappingAttribute(string propertyName) {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}
