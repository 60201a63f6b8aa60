// Stand-in for DevExpress.Data.Filtering.CriteriaToWhereClauseHelper (DevExpress not served): writes a criteria tree
// as a DataTable/DataView filter expression (the syntax DataTable.Select and RowFilter read).
using System;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data.Filtering
{
    public static class CriteriaToWhereClauseHelper
    {
        /// <summary>The filter expression for DataTable.Select; empty for no criteria (every row).</summary>
        public static string GetDataSetWhere(CriteriaOperator criteria) => ReferenceEquals(criteria, null) ? string.Empty : Write(criteria);

        private static string Write(CriteriaOperator c)
        {
            switch (c)
            {
                case OperandParameter p: return Value(p.Value);
                case OperandValue v: return Value(v.Value);
                case OperandProperty p: return "[" + p.PropertyName.Replace("]", "\\]") + "]";
                case BinaryOperator b: return "(" + Write(b.LeftOperand) + " " + Binary(b.OperatorType) + " " + Write(b.RightOperand) + ")";
                case GroupOperator g:
                    var parts = g.Operands.Where(o => !ReferenceEquals(o, null)).Select(Write).ToList();
                    return parts.Count == 0 ? "True" : "(" + string.Join(g.OperatorType == GroupOperatorType.And ? " AND " : " OR ", parts) + ")";
                case UnaryOperator u:
                    return u.OperatorType == UnaryOperatorType.Not ? "(NOT " + Write(u.Operand) + ")"
                        : u.OperatorType == UnaryOperatorType.IsNull ? "(" + Write(u.Operand) + " IS NULL)"
                        : u.OperatorType == UnaryOperatorType.Minus ? "(-" + Write(u.Operand) + ")"
                        : u.OperatorType == UnaryOperatorType.Plus ? Write(u.Operand) : throw new NotSupportedException(u.OperatorType.ToString());
                case InOperator i:
                    return i.Operands.Count == 0 ? "False" : "(" + Write(i.LeftOperand) + " IN (" + string.Join(", ", i.Operands.Select(Write)) + "))";
                case BetweenOperator b:
                    return "(" + Write(b.TestExpression) + " >= " + Write(b.BeginExpression) + " AND " + Write(b.TestExpression) + " <= " + Write(b.EndExpression) + ")";
                case FunctionOperator f: return Function(f);
                default: throw new NotSupportedException(c.GetType().Name);
            }
        }

        private static string Function(FunctionOperator f)
        {
            string first = Write(f.Operands[0]);
            switch (f.OperatorType)
            {
                case FunctionOperatorType.IsNull: return "(" + first + " IS NULL)";
                case FunctionOperatorType.IsNullOrEmpty: return "(" + first + " IS NULL OR Len(" + first + ") = 0)";
                case FunctionOperatorType.Contains: return "(" + first + " LIKE " + Pattern(f, "*", "*") + ")";
                case FunctionOperatorType.StartsWith: return "(" + first + " LIKE " + Pattern(f, "", "*") + ")";
                case FunctionOperatorType.EndsWith: return "(" + first + " LIKE " + Pattern(f, "*", "") + ")";
                // DataTable comparisons ignore case unless the table says otherwise.
                case FunctionOperatorType.Upper:
                case FunctionOperatorType.Lower: return first;
                case FunctionOperatorType.Trim: return "Trim(" + first + ")";
                case FunctionOperatorType.Len: return "Len(" + first + ")";
                default: throw new NotSupportedException(f.OperatorType.ToString());
            }
        }

        /// <summary>A LIKE pattern around the second operand's text, its wildcard characters taken literally.</summary>
        private static string Pattern(FunctionOperator f, string before, string after)
        {
            var text = Convert.ToString((f.Operands[1] as OperandValue)?.Value, CultureInfo.InvariantCulture) ?? string.Empty;
            var escaped = string.Concat(text.Select(ch => ch == '*' || ch == '%' || ch == '[' || ch == ']' ? "[" + ch + "]" : ch.ToString()));
            return Value(before + escaped + after);
        }

        private static string Binary(BinaryOperatorType type) =>
            type == BinaryOperatorType.Equal ? "=" : type == BinaryOperatorType.NotEqual ? "<>" : type == BinaryOperatorType.Greater ? ">"
            : type == BinaryOperatorType.Less ? "<" : type == BinaryOperatorType.LessOrEqual ? "<=" : type == BinaryOperatorType.GreaterOrEqual ? ">=" : "LIKE";

        private static string Value(object value)
        {
            switch (value)
            {
                case null: return "NULL";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case char ch: return "'" + (ch == '\'' ? "''" : ch.ToString()) + "'";
                case DateTime d: return "#" + d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                case bool b: return b ? "True" : "False";
                case Enum e: return Convert.ToInt64(e, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                case Guid g: return "'" + g + "'";
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return "'" + value.ToString().Replace("'", "''") + "'";
            }
        }
    }
}
