using System;

namespace MIVITIX.LIS.Windows.Attributes {
    /// <summary>
    /// Names the WMI class whose instances a type maps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class WmiClassAttribute : Attribute {
        public WmiClassAttribute(string className) {
            ClassName = className;
        }

        public string ClassName { get; }
    }
}
