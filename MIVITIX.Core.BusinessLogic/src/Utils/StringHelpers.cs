using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using MIVITIX.Core.BusinessLogic.Utils.DynamicStrings;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public static class StringHelpers
    {
        public static readonly string ClientRequisitionCommentPrefix = "CLIENT COMMENT: ";
        public static readonly string PatientRequisitionCommentPrefix = "PATIENT COMMENT: ";
        // Joins the lines of a multi-line comment; readers split them back on '\n'.
        public static readonly string MultiLineEnter = "\n";

        /// <summary>
        /// Puts a space before every upper-case letter. posCorrector counts the spaces already
        /// inserted, so each insert index is shifted by that many. "PatientName" gives " Patient
        /// Name", and TrimStart drops the leading space. Consecutive capitals are split too: "ID"
        /// gives "I D".
        /// </summary>
        public static string FormatCamelCase(this string s)
        {
            StringBuilder sb = new StringBuilder();
            int posCorrector = 0;
            for (int i = 0; i < s.Length; i++)
            {
                sb.Append(s[i]);
                if (char.IsUpper(s[i]))
                {
                    sb.Insert(i + posCorrector++, ' ');
                }
            }
            return sb.ToString().TrimStart();
        }

        /// <summary>
        /// Gets a properly cased display name (e.g. "Evaluator's Instructions") for the property with the given name on the generic type T
        /// </summary>
        public static string GetPropertyDisplayName<T>(string propertyName)
        {
            PropertyInfo property = typeof (T).GetProperty(propertyName);
            // An unknown name gives an empty string. A member without [Display] falls back to its
            // camel-case split.
            if (property == null)
            {
                return string.Empty;
            }
            DisplayAttribute displayAttribute = property.GetCustomAttributes(typeof (DisplayAttribute), true).SingleOrDefault() as DisplayAttribute;
            return displayAttribute == null ? propertyName.FormatCamelCase() : displayAttribute.Name;
        }

        /// <summary>
        /// Gets a properly cased display name (e.g. "Evaluator's Instructions") for the field with the given name on the generic type T
        /// </summary>
        public static string GetFieldDisplayName<T>(string fieldName)
        {
            FieldInfo field = typeof(T).GetField(fieldName);
            if (field == null)
            {
                return string.Empty;
            }
            DisplayAttribute displayAttribute = field.GetCustomAttributes(typeof(DisplayAttribute), true).SingleOrDefault() as DisplayAttribute;
            return displayAttribute == null ? fieldName.FormatCamelCase() : displayAttribute.Name;
        }

        /// <summary>
        /// Gets the name of the lambda that was given in XML. To only be used with serializer setup XML
        /// strings, as this will not work with Expressions that reference a collection element, such as
        /// in q => q[e => e.Edition].PrintDate, as this will return "Microsoft.CSharp.RuntimeBinder.Binder.Convert(q.get_Item(value(System.String)).PrintDate)"
        /// </summary>
        public static string GetLambdaName(LambdaExpression expr)
        {
            string name = string.Empty;
            // A member-access body returns the member name. Any other body uses the text after its
            // first dot with ')' removed, so "Convert(x.Code)" gives "Code". A body with no dot
            // gives an empty string.
            if (expr.Body as MemberExpression != null)
            {
                name = ((MemberExpression)expr.Body).Member.Name;
            }
            else if (expr.Body.ToString().Split('.').Length > 1)
            {
                name = expr.Body.ToString().Split('.')[1].Replace(")", "");
            }
            return name;
        }

        public static string ConvertToOrderCode(this string code)
        {
            // A null code stays null, because null?.Length <= 11 is false and the null check below
            // returns null. A trimmed code of 11 or fewer characters is returned unchanged.
            var result = code?.Trim();

            return result?.Length <= 11 ? result : RemoveInvalidStartCode(result);
        }

        public static string RemoveInvalidStartCode(this string code)
        {
            int startCodeIndex;

            // startCodeIndex is positive only when the code is longer than 11, and then only the
            // last 11 characters are kept. For example, 14 characters keep positions 3 to 13.
            return code == null ? null
                : (startCodeIndex = code.Length - 11) > 0 ? code.Substring(startCodeIndex) : code;
        }

        public static int GetLastIndexForDynamicComment(this string comment, string prefixPattern)
        {
            if (comment == null)
            {
                return 0;
            }

            // prefixPattern is inserted as regex syntax, so any literal special characters in it
            // must be escaped. Groups may not contain ♦. RightToLeft makes the search start from
            // the end of the text.
            var dynamicCommentRegEx = new Regex(
                $@"^([^♦]*{prefixPattern})'([^♦]*)'([^♦]*)$",
                RegexOptions.Multiline | RegexOptions.RightToLeft);
            var m = dynamicCommentRegEx.Match(comment);
            if (m.Success)
            {
                var prev = m.Groups[1].Value;
                var curr = m.Groups[2].Value;
                // This is the offset just past the closing quote, counted from the match start.
                // With prefix "A: " and value "x", that is 3 + 1 + 2 = 6. Null input or no match
                // gives 0.
                return prev.Length + curr.Length + 2; // +2 means '
            }

            return 0;
        }

        public static string SetDynamicComment(
            this string comment,
            string prefixPattern,
            string text,
            IndexCalculator indexCalculator)
        {
            if (comment == null)
            {
                return "";
            }
            var dynamicCommentRegEx = new Regex(
                $@"^([^♦]*{prefixPattern})'([^♦]*)'([^♦]*)$",
                RegexOptions.Multiline | RegexOptions.RightToLeft);
            var m = dynamicCommentRegEx.Match(comment);
            // prefixPattern is regex syntax, while pattern is the literal prefix text. Lengths for
            // removal and the text written on insert must use the literal form.
            var pattern = Regex.Unescape(prefixPattern);

            if (m.Success)
            {
                var prev = m.Groups[1].Value;
                var current = m.Groups[2].Value;
                var suffix = m.Groups[3].Value;

                // clear
                if (text == "" || string.IsNullOrWhiteSpace(text))
                {
                    var prevLen = prev.Length;
                    var prefixLen = pattern.Length;
                    var currLen = current.Length;
                    var index = m.Index + prevLen - prefixLen;
                    var length = prefixLen + currLen + 2;
                    var removeN = m.Index + prevLen + currLen + 2;
                    if (comment.Length > removeN && comment[removeN] == '\n')
                    {
                        length++;
                    }
                    if (comment.Length > (removeN+1) && comment[removeN+1] == '\r')
                    {
                        length++;
                    }
                    return comment.Remove(index, length);
                }
                // same
                if (text == current)
                {
                    // An unchanged value returns the same string instance.
                    return comment;
                }

                // change
                return comment.Substring(0, m.Index) + $"{prev}'{text}'{suffix}" + comment.Substring(m.Index + m.Length);
            }

            // not found
            if (!string.IsNullOrEmpty(text))
            {
                var commentIndex = indexCalculator.GetCommentIndex();
                if (commentIndex <= 0)
                {
                    return comment.Insert(0, $"{pattern}'{text}'\n\r");
                }
                return comment.Insert(commentIndex, $"\n\r{pattern}'{text}'");
            }
            // clear filed is not found
            return comment;
        }

        /// <summary>
        ///     Get the correct pluralized name for the given string and count
        /// </summary>
        public static string Pluralize(this string str, int count)
        {
            // Only a count of exactly 1 keeps the word. Every other count, including 0 and
            // negatives, appends "s". No irregular forms are handled.
            return count == 1 ? str : $"{str}s";
        }

        /// <summary>
        ///     Pluralize the name according to en-US rules
        /// </summary>
        private static string Pluralize(this string name)
        {
            // Ignore the ReSharper warning about culture, as the actual pluralization rules are
            // specified in a hard-coded manner in the Pluralize() method, so culture doesn't apply
            var en2USCultureInfo = new CultureInfo("en-US");
            // Count 2 always takes the "s" branch.
            return name.Pluralize(2);
        }

        /// <summary>
        ///     Removes a possibly messed up string to contain all ASCII characters. This is important for
        ///     use with the report parameters, as we are limited in what characters we can pass for
        ///     parameters.
        /// </summary>
        public static string RemoveUnprintableChars(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            string rs = "";
            foreach (char c in s)
            {
                // Only codes 1 to 126 are kept. NUL, DEL and every non-ASCII character become one
                // space each, so the output is as long as the input.
                if (c < 127 && c > 0)
                {
                    rs += c; // valid ASCII char
                }
                else
                {
                    rs += " "; // add a space for invalid char
                }
            }
            return rs;
        }

        /// <summary>
        ///     Removes all white spaces from the given string
        /// </summary>
        public static string RemoveWhiteSpaces(this string s)
        {
            // Only the space character is removed. Tabs and line breaks stay.
            return s.RemoveChar(' ');
        }

        public static string RemoveChar(this string s, char toRemove)
        {
            // Where throws ArgumentNullException when s is null.
            return s.Where(c => c != toRemove).Aggregate("", (current, c) => current + c.ToString());
        }

        public static string GetClassDisplayName(this Type type)
        {
            var formatName = type.Name.FormatCamelCase();
            // EntityNameAttribute.One wins when present and not null. Otherwise the type name is
            // split at its capitals.
            return type.GetCustomAttributes(typeof(EntityNameAttribute), false).SingleOrDefault() is EntityNameAttribute entityNameAttribute
                ? entityNameAttribute.One ?? formatName
                : formatName;
        }

        public static string GetPluralizedClassName(this Type type)
        {
            var formatName = type.Name.FormatCamelCase();
            // Many wins. Otherwise One gets an "s". Without the attribute, the split type name
            // gets an "s".
            return type.GetCustomAttributes(typeof(EntityNameAttribute), false).SingleOrDefault() is EntityNameAttribute entityNameAttribute
                ? entityNameAttribute.Many ?? entityNameAttribute.One.Pluralize()
                : formatName.Pluralize();
        }

        /// <summary>
        /// Remove all unnecessary characters from a string that is meant for becoming part of a path.
        /// </summary>
        public static string CleanForPath(this string s)
        {
            var invalids = Path.GetInvalidFileNameChars();
            // Removes only characters invalid in a file name, which include the directory
            // separators.
            return s.Where(c => !invalids.Contains(c)).Aggregate("", (current, c) => current + c.ToString());
        }

        /// <summary>
        /// Truncates any string to be less than or equal to the given length.
        /// </summary>
        public static string Truncate(this string s, int length)
        {
            // A null string or a negative length throws, because Substring rejects a negative
            // length.
            return s.Substring(0, Math.Min(s.Length, length));
        }

        public static string MaskedPhoneOrFax(this string phone)
        {
            // 1234567890 ==> (123) 456-7890
            if (string.IsNullOrEmpty(phone))
            {
                return string.Empty;
            }

            // Only ten digits are reformatted: an optionally parenthesised area code, then -, . or
            // space separators. "123.456.7890" gives "(123) 456-7890". Any other input, such as
            // one with a country code, is returned unchanged.
            return Regex.Replace(phone, @"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", "($1) $2-$3");
        }

        /// <summary>
        /// Replaces sentences present in a single input with sentences formated by max row length.
        /// </summary>
        /// <param name="input">sentences with possible multiple lines</param>
        /// <param name="rowLength">max length of a single row</param>
        /// <returns>Sentences formated as multiple lines</returns>
        public static string[] SplitLineToMultiline(string input, int rowLength)
        {
            StringBuilder builder = new StringBuilder();
            // Splits only on "\n". A preceding '\r' stays on the line, and TrimEnd removes it for
            // lines that fit.
            Queue<string> lines = new Queue<string>(input.Split(new[] { "\n" }, StringSplitOptions.None));
            while (lines.Count > 0)
            {
                string str = lines.Dequeue();
                string tmp = string.Empty;
                if (str.TrimEnd().Length <= rowLength)
                {
                    if (lines.Count == 0)
                    {
                        builder.Append(str.TrimEnd());
                    }
                    else
                    {
                        builder.AppendLine(str.TrimEnd());
                    }
                    continue;
                }
                else
                {
                    Queue<string> words = new Queue<string>(str.Split(' ').Where(t => !string.IsNullOrEmpty(t)));

                    while (words.Count > 0)
                    {
                        string word = words.Dequeue();
                        // A word longer than a row is cut at rowLength, and the rest goes back
                        // into the queue to be placed as another word.
                        if (word.Length > rowLength)
                        {
                            var newWord = word.Substring(rowLength);
                            word = word.Substring(0, rowLength);
                            words.Enqueue(newWord);
                        }

                        // The check ignores the trailing space that tmp carries, so an emitted row
                        // can be rowLength characters plus one trailing space.
                        if ((tmp.Length + word.Length) <= (rowLength))
                        {
                            tmp += word + " ";
                        }
                        else
                        {
                            builder.AppendLine(tmp);
                            tmp = string.Empty;
                            tmp += word + " ";
                        }
                    }

                    // The last input line is appended without a line break, so the final Split
                    // does not add an empty element after it.
                    if (lines.Count == 0)
                    {
                        builder.Append(tmp);
                    }
                    else
                    {
                        builder.AppendLine(tmp);
                    }

                }
            }
            // AppendLine writes Environment.NewLine, which is why the rows are split on it here.
            return builder.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }

        public static string NullToEmpty(this string value)
        {
            return value ?? string.Empty;
        }
    }
}
