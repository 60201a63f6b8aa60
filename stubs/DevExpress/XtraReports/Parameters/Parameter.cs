// Stand-in for DevExpress.XtraReports.Parameters (DevExpress not served): a report parameter keeps its name,
// type and value; ValueInfo (the designer's text form of the value) is read into Value by the parameter's type.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        private object value;
        private Type type = typeof(string);

        public string Name { get; set; }
        public string Description { get; set; }
        public bool Visible { get; set; } = true;
        public bool AllowNull { get; set; }
        public bool MultiValue { get; set; }

        public Type Type
        {
            get => type;
            set { type = value ?? typeof(string); if (this.value != null && !type.IsInstanceOfType(this.value)) this.value = Convert(this.value.ToString()); }
        }

        public object Value { get => value; set => this.value = value; }

        /// <summary>The value in its invariant text form.</summary>
        public string ValueInfo
        {
            get => value == null ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
            set => this.value = Convert(value);
        }

        private object Convert(string text)
        {
            if (text == null) return null;
            if (type == typeof(string)) return text;
            if (text.Length == 0) return AllowNull || !type.IsValueType ? null : Activator.CreateInstance(type);
            var converter = TypeDescriptor.GetConverter(type);
            return converter.ConvertFromString(null, CultureInfo.InvariantCulture, text);
        }

        public override string ToString() => Name;
    }

    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter this[string name] => this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.Ordinal));
        public void AddRange(Parameter[] parameters) { foreach (var p in parameters) Add(p); }
    }
}
