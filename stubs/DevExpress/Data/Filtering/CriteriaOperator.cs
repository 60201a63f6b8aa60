// Stand-in for DevExpress.Data.Filtering (DevExpress not served): filter criteria as an object tree (properties,
// values, binary/unary/group/in/between/function operators), written out in the criteria language by ToString and
// read back by CriteriaOperator.Parse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }
    public enum UnaryOperatorType { Not, IsNull, Minus, Plus, BitwiseNot }
    public enum GroupOperatorType { And, Or }
    public enum FunctionOperatorType { IsNull, IsNullOrEmpty, Contains, StartsWith, EndsWith, Upper, Lower, Trim, Len, Custom }
    public enum Aggregate { Exists, Count, Max, Min, Avg, Sum, Single }

    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Parse(string criteria, params object[] parameters) => new CriteriaParser(criteria ?? string.Empty, parameters).ParseAll();

        public static string ToString(CriteriaOperator criteria) => ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();

        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right) => GroupOperator.Combine(GroupOperatorType.And, left, right);
        public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right) => GroupOperator.Combine(GroupOperatorType.Or, left, right);
        public static CriteriaOperator operator !(CriteriaOperator operand) => new UnaryOperator(UnaryOperatorType.Not, operand);
        public CriteriaOperator Not() => !this;

        public override bool Equals(object obj) => obj is CriteriaOperator other && other.GetType() == GetType() && other.ToString() == ToString();
        public override int GetHashCode() => ToString().GetHashCode();
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override string ToString() => "[" + PropertyName + "]";

        // Comparisons of a property build criteria (a property compared with null, too, is a criterion).
        public static BinaryOperator operator ==(OperandProperty left, CriteriaOperator right) => new BinaryOperator(left, right, BinaryOperatorType.Equal);
        public static BinaryOperator operator !=(OperandProperty left, CriteriaOperator right) => new BinaryOperator(left, right, BinaryOperatorType.NotEqual);
        public static BinaryOperator operator <(OperandProperty left, CriteriaOperator right) => new BinaryOperator(left, right, BinaryOperatorType.Less);
        public static BinaryOperator operator >(OperandProperty left, CriteriaOperator right) => new BinaryOperator(left, right, BinaryOperatorType.Greater);
        public static BinaryOperator operator <=(OperandProperty left, CriteriaOperator right) => new BinaryOperator(left, right, BinaryOperatorType.LessOrEqual);
        public static BinaryOperator operator >=(OperandProperty left, CriteriaOperator right) => new BinaryOperator(left, right, BinaryOperatorType.GreaterOrEqual);
        public override bool Equals(object obj) => base.Equals(obj);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }

        public override string ToString()
        {
            switch (Value)
            {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case DateTime d: return "#" + d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                case bool b: return b ? "True" : "False";
                case Enum e: return "'" + e + "'";
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return "'" + Value + "'";
            }
        }
    }

    public class OperandParameter : OperandValue
    {
        public OperandParameter() { }
        public OperandParameter(string parameterName, object value) : base(value) { ParameterName = parameterName; }
        public string ParameterName { get; set; }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        internal static string Symbol(BinaryOperatorType type)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return "=";
                case BinaryOperatorType.NotEqual: return "<>";
                case BinaryOperatorType.Greater: return ">";
                case BinaryOperatorType.Less: return "<";
                case BinaryOperatorType.LessOrEqual: return "<=";
                case BinaryOperatorType.GreaterOrEqual: return ">=";
                default: return "Like";
            }
        }

        public override string ToString() => LeftOperand + " " + Symbol(OperatorType) + " " + RightOperand;
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
        public override string ToString() =>
            OperatorType == UnaryOperatorType.IsNull ? Operand + " Is Null"
            : OperatorType == UnaryOperatorType.Not ? "Not (" + Operand + ")"
            : OperatorType == UnaryOperatorType.Minus ? "-" + Operand : OperatorType == UnaryOperatorType.BitwiseNot ? "~" + Operand : "+" + Operand;
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator> { }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator() { }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands.AddRange(operands ?? new CriteriaOperator[0]); }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) : this(type, operands.ToArray()) { }
        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
        public GroupOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();

        /// <summary>Joins the operands that are not null; one operand stands alone, none gives null.</summary>
        public static CriteriaOperator Combine(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            var present = operands.Where(o => !ReferenceEquals(o, null)).ToArray();
            return present.Length == 0 ? null : present.Length == 1 ? present[0] : new GroupOperator(type, present);
        }

        public override string ToString() =>
            string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands.Where(o => !ReferenceEquals(o, null)).Select(o => o is GroupOperator ? "(" + o + ")" : o.ToString()));
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator() { }
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands) { LeftOperand = leftOperand; Operands.AddRange(operands); }
        public InOperator(string propertyName, System.Collections.IEnumerable values) : this(new OperandProperty(propertyName), values.Cast<object>().Select(v => (CriteriaOperator)new OperandValue(v))) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override string ToString() => LeftOperand + " In (" + string.Join(", ", Operands) + ")";
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator() { }
        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression) { TestExpression = testExpression; BeginExpression = beginExpression; EndExpression = endExpression; }
        public BetweenOperator(string propertyName, object begin, object end) : this(new OperandProperty(propertyName), new OperandValue(begin), new OperandValue(end)) { }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
        public override string ToString() => TestExpression + " Between(" + BeginExpression + ", " + EndExpression + ")";
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator() { }
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands.AddRange(operands); }
        public FunctionOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override string ToString() => OperatorType + "(" + string.Join(", ", Operands) + ")";
    }

    public class AggregateOperand : CriteriaOperator
    {
        public AggregateOperand() { }
        public AggregateOperand(OperandProperty collectionProperty, CriteriaOperator aggregatedExpression, Aggregate type, CriteriaOperator condition)
        { CollectionProperty = collectionProperty; AggregatedExpression = aggregatedExpression; AggregateType = type; Condition = condition; }
        public OperandProperty CollectionProperty { get; set; }
        public CriteriaOperator AggregatedExpression { get; set; }
        public Aggregate AggregateType { get; set; }
        public CriteriaOperator Condition { get; set; }
        public override string ToString() => CollectionProperty + "[" + Condition + "]." + AggregateType + "(" + AggregatedExpression + ")";
    }

    public class ContainsOperator : AggregateOperand
    {
        public ContainsOperator() { }
        public ContainsOperator(OperandProperty collectionProperty, CriteriaOperator condition) : base(collectionProperty, null, Aggregate.Exists, condition) { }
        public ContainsOperator(string collectionProperty, CriteriaOperator condition) : this(new OperandProperty(collectionProperty), condition) { }
    }

    /// <summary>Enums registered here are written and read by name in criteria.</summary>
    public static class EnumProcessingHelper
    {
        private static readonly HashSet<Type> enums = new HashSet<Type>();
        public static void RegisterEnum(Type enumType) { lock (enums) enums.Add(enumType); }
        public static void RegisterEnum<T>() => RegisterEnum(typeof(T));

        internal static object TryParse(string qualified)
        {
            int dot = qualified.LastIndexOf('.');
            if (dot < 0) return null;
            lock (enums)
                foreach (var type in enums)
                    if (type.FullName == qualified.Substring(0, dot) || type.Name == qualified.Substring(0, dot))
                        return Enum.Parse(type, qualified.Substring(dot + 1));
            return null;
        }
    }

    internal sealed class CriteriaParser
    {
        private readonly string text;
        private readonly object[] parameters;
        private int pos, parameterIndex;

        public CriteriaParser(string text, object[] parameters) { this.text = text; this.parameters = parameters ?? new object[0]; }

        public CriteriaOperator ParseAll()
        {
            Skip();
            if (pos >= text.Length) return null;
            var result = ParseOr();
            Skip();
            if (pos < text.Length) throw new FormatException("Unexpected '" + text.Substring(pos) + "' in criteria: " + text);
            return result;
        }

        private void Skip() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }

        private bool Word(string word)
        {
            Skip();
            if (string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = pos + word.Length;
            if (char.IsLetter(word[0]) && end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_')) return false;
            pos = end;
            return true;
        }

        private CriteriaOperator ParseOr()
        {
            var left = ParseAnd();
            while (Word("Or") || Word("||")) left = Join(GroupOperatorType.Or, left, ParseAnd());
            return left;
        }

        private CriteriaOperator ParseAnd()
        {
            var left = ParseNot();
            while (Word("And") || Word("&&")) left = Join(GroupOperatorType.And, left, ParseNot());
            return left;
        }

        private static CriteriaOperator Join(GroupOperatorType type, CriteriaOperator left, CriteriaOperator right)
        {
            if (left is GroupOperator g && g.OperatorType == type) { g.Operands.Add(right); return g; }
            return new GroupOperator(type, left, right);
        }

        private CriteriaOperator ParseNot() => Word("Not") || Word("!") ? new UnaryOperator(UnaryOperatorType.Not, ParseNot()) : ParseComparison();

        private CriteriaOperator ParseComparison()
        {
            var left = ParseOperand();
            Skip();
            foreach (var (symbol, type) in new[] { ("<>", BinaryOperatorType.NotEqual), ("!=", BinaryOperatorType.NotEqual), ("<=", BinaryOperatorType.LessOrEqual),
                (">=", BinaryOperatorType.GreaterOrEqual), ("==", BinaryOperatorType.Equal), ("=", BinaryOperatorType.Equal), ("<", BinaryOperatorType.Less),
                (">", BinaryOperatorType.Greater), ("Like", BinaryOperatorType.Like) })
                if (Word(symbol)) return new BinaryOperator(left, ParseOperand(), type);
            if (Word("Is"))
            {
                bool not = Word("Not");
                if (!Word("Null")) throw new FormatException("Expected Null in criteria: " + text);
                var isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : (CriteriaOperator)isNull;
            }
            if (Word("In")) return new InOperator(left, ParseList());
            if (Word("Between"))
            {
                var list = ParseList();
                return new BetweenOperator(left, list[0], list[1]);
            }
            return left;
        }

        private List<CriteriaOperator> ParseList()
        {
            Expect('(');
            var list = new List<CriteriaOperator>();
            Skip();
            if (Peek(')')) { pos++; return list; }
            do list.Add(ParseOr()); while (Accept(','));
            Expect(')');
            return list;
        }

        private bool Peek(char c) { Skip(); return pos < text.Length && text[pos] == c; }
        private bool Accept(char c) { if (!Peek(c)) return false; pos++; return true; }
        private void Expect(char c) { if (!Accept(c)) throw new FormatException("Expected '" + c + "' in criteria: " + text); }

        private CriteriaOperator ParseOperand()
        {
            Skip();
            if (pos >= text.Length) throw new FormatException("Criteria ends too early: " + text);
            char c = text[pos];
            if (c == '(') { pos++; var inner = ParseOr(); Expect(')'); return inner; }
            if (c == '[') { int end = text.IndexOf(']', pos); var name = text.Substring(pos + 1, end - pos - 1); pos = end + 1; return new OperandProperty(name); }
            if (c == '\'')
            {
                var sb = new StringBuilder();
                pos++;
                while (pos < text.Length) { if (text[pos] == '\'') { if (pos + 1 < text.Length && text[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; } break; } sb.Append(text[pos++]); }
                pos++;
                return new OperandValue(sb.ToString());
            }
            if (c == '#') { int end = text.IndexOf('#', pos + 1); var d = DateTime.Parse(text.Substring(pos + 1, end - pos - 1), CultureInfo.InvariantCulture); pos = end + 1; return new OperandValue(d); }
            if (c == '?') { pos++; return new OperandValue(parameterIndex < parameters.Length ? parameters[parameterIndex++] : null); }
            if (char.IsDigit(c) || c == '-' || c == '.')
            {
                int start = pos++;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                var number = text.Substring(start, pos - start);
                if (pos < text.Length && char.ToLowerInvariant(text[pos]) == 'm') { pos++; return new OperandValue(decimal.Parse(number, CultureInfo.InvariantCulture)); }
                return new OperandValue(number.Contains('.') ? (object)double.Parse(number, CultureInfo.InvariantCulture) : int.Parse(number, CultureInfo.InvariantCulture));
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.')) pos++;
                var name = text.Substring(start, pos - start);
                if (name.Equals("null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                if (name.Equals("true", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (name.Equals("false", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (Peek('(') && Enum.TryParse(name, true, out FunctionOperatorType function))
                    return new FunctionOperator(function, ParseList().ToArray());
                var enumValue = EnumProcessingHelper.TryParse(name);
                return enumValue != null ? new OperandValue(enumValue) : (CriteriaOperator)new OperandProperty(name);
            }
            throw new FormatException("Unexpected '" + c + "' in criteria: " + text);
        }
    }
}
