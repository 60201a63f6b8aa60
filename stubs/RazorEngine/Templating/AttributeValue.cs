// Stand-in for RazorEngine (not served here): one piece of an attribute value, as the Razor code generator
// hands it to WriteAttribute (a literal or a code value, with the text before it).
using System;

namespace RazorEngine.Templating
{
    public class AttributeValue
    {
        public AttributeValue(string prefix, object value, bool literal)
        {
            Prefix = prefix;
            Value = value;
            Literal = literal;
        }

        public string Prefix { get; }

        public object Value { get; }

        public bool Literal { get; }

        public static implicit operator AttributeValue(Tuple<Tuple<string, int>, Tuple<object, int>, bool> value)
        {
            return new AttributeValue(value.Item1.Item1, value.Item2.Item1, value.Item3);
        }

        public static implicit operator AttributeValue(Tuple<Tuple<string, int>, Tuple<string, int>, bool> value)
        {
            return new AttributeValue(value.Item1.Item1, value.Item2.Item1, value.Item3);
        }
    }
}
