// Stand-in for NHapi (NHapi.Base.Parser): encodes a message as HL7 v2 "pipe" text: segments ended
// by a carriage return, fields split by |, repetitions by ~, components by ^, sub-components by &,
// with those characters and \ escaped in values and trailing empty parts left out.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHapi.Base.Model;

namespace NHapi.Base.Parser
{
    public class PipeParser : ParserBase
    {
        private const string EncodingCharacters = "^~\\&";

        /// <summary>
        /// The message as HL7 v2 text; segments without any value are left out.
        /// </summary>
        public override string Encode(IMessage message)
        {
            var text = new StringBuilder();
            foreach (var segment in Segments((AbstractGroup)message))
            {
                var encoded = EncodeSegment(segment);
                if (encoded != null)
                {
                    text.Append(encoded).Append('\r');
                }
            }
            return text.ToString();
        }

        private static IEnumerable<AbstractSegment> Segments(AbstractGroup group)
        {
            foreach (var child in group.Children)
            {
                if (child is AbstractSegment segment)
                {
                    yield return segment;
                }
                else
                {
                    foreach (var inner in Segments((AbstractGroup)child))
                    {
                        yield return inner;
                    }
                }
            }
        }

        private static string EncodeSegment(AbstractSegment segment)
        {
            var isHeader = segment.SegmentName == "MSH";
            var fields = new List<string>();
            // MSH-1 is the field separator itself and MSH-2 the encoding characters.
            for (var position = isHeader ? 3 : 1; position <= segment.NumFields; position++)
            {
                fields.Add(string.Join("~", segment.GetRepetitions(position).Select(EncodeField)).TrimEnd('~'));
            }
            TrimEmpty(fields);
            if (!isHeader && fields.Count == 0)
            {
                return null;
            }
            var head = isHeader ? "MSH|" + EncodingCharacters : segment.SegmentName;
            return fields.Count == 0 ? head : head + "|" + string.Join("|", fields);
        }

        private static string EncodeField(IType type)
        {
            return Encode(type, new[] { '^', '&' }, 0);
        }

        /// <summary>
        /// A composite at field level joins its components with ^, at component level with &; one
        /// nested deeper gives its first part, as HL7 v2 has no further separator.
        /// </summary>
        private static string Encode(IType type, char[] separators, int level)
        {
            switch (type)
            {
                case null:
                    return string.Empty;
                case Varies varies:
                    return Encode(varies.Data, separators, level);
                case AbstractPrimitive primitive:
                    return Escape(primitive.Value);
                case AbstractComposite composite:
                    if (level >= separators.Length)
                    {
                        return Encode(composite.Components.FirstOrDefault(), separators, level);
                    }
                    var parts = composite.Components.Select(c => Encode(c, separators, level + 1)).ToList();
                    TrimEmpty(parts);
                    return string.Join(separators[level].ToString(), parts);
                default:
                    return string.Empty;
            }
        }

        private static void TrimEmpty(List<string> parts)
        {
            while (parts.Count > 0 && string.IsNullOrEmpty(parts[parts.Count - 1]))
            {
                parts.RemoveAt(parts.Count - 1);
            }
        }

        private static string Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            var escaped = new StringBuilder();
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\E\\"); break;
                    case '|': escaped.Append("\\F\\"); break;
                    case '^': escaped.Append("\\S\\"); break;
                    case '&': escaped.Append("\\T\\"); break;
                    case '~': escaped.Append("\\R\\"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }
    }
}
