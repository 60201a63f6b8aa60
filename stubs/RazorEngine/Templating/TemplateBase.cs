// Stand-in for RazorEngine (not served here): the base class of a compiled template. Code output is HTML-encoded,
// literal output is written as it is.
using System;
using System.IO;
using System.Net;

namespace RazorEngine.Templating
{
    public abstract class TemplateBase
    {
        private readonly StringWriter _writer = new StringWriter();

        public abstract void Execute();

        public virtual void Write(object value)
        {
            if (value != null)
            {
                _writer.Write(WebUtility.HtmlEncode(value.ToString()));
            }
        }

        public virtual void WriteLiteral(string literal)
        {
            _writer.Write(literal);
        }

        /// <summary>
        /// An attribute holding code: written with its prefix and suffix unless its only value is null or false.
        /// </summary>
        public virtual void WriteAttribute(string name, Tuple<string, int> prefix, Tuple<string, int> suffix,
            params AttributeValue[] values)
        {
            if (values.Length == 1 && !values[0].Literal && (values[0].Value == null || false.Equals(values[0].Value)))
            {
                return;
            }

            WriteLiteral(prefix.Item1);
            foreach (var value in values)
            {
                WriteLiteral(value.Prefix);
                if (value.Literal)
                {
                    WriteLiteral(value.Value as string);
                }
                else
                {
                    Write(value.Value);
                }
            }
            WriteLiteral(suffix.Item1);
        }

        internal string Render()
        {
            Execute();
            return _writer.ToString();
        }
    }

    public abstract class TemplateBase<T> : TemplateBase
    {
        public T Model { get; set; }
    }
}
