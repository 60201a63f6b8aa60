// Stand-in for DevExpress.Data.Linq (DevExpress not served): CriteriaToExpressionConverter turns filter criteria into
// LINQ expressions, so a grid's filter and sort run as a query's Where/OrderBy (Helpers.AppendWhere/MakeOrderBy) or
// over rows in memory; LinqServerModeSource and EntityInstantFeedbackSource hand a grid an IQueryable that it
// filters, sorts and loads (the instant-feedback one on a worker thread, each row in a read-only proxy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;

namespace DevExpress.Data.Linq.Helpers
{
    /// <summary>Builds the LINQ expression of a criterion over a row parameter.</summary>
    public interface ICriteriaToExpressionConverter
    {
        Expression Convert(ParameterExpression row, CriteriaOperator criteria);
    }
}

namespace DevExpress.Data.Linq
{
    public class CriteriaToExpressionConverter : ICriteriaToExpressionConverter
    {
        private static readonly MethodInfo StringContains = typeof(string).GetMethod("Contains", new[] { typeof(string) });
        private static readonly MethodInfo StringStartsWith = typeof(string).GetMethod("StartsWith", new[] { typeof(string) });
        private static readonly MethodInfo StringEndsWith = typeof(string).GetMethod("EndsWith", new[] { typeof(string) });
        private static readonly MethodInfo StringCompare = typeof(string).GetMethod("Compare", new[] { typeof(string), typeof(string) });

        public Expression Convert(ParameterExpression row, CriteriaOperator criteria) => Build(row, criteria, null);

        /// <summary>A predicate for rows of this type (null criteria: every row).</summary>
        public Expression<Func<T, bool>> ToPredicate<T>(CriteriaOperator criteria)
        {
            var row = Expression.Parameter(typeof(T), "row");
            var body = ReferenceEquals(criteria, null) ? Expression.Constant(true) : AsBool(Build(row, criteria, null));
            return Expression.Lambda<Func<T, bool>>(body, row);
        }

        private Expression Build(Expression row, CriteriaOperator criteria, Type expected)
        {
            switch (criteria)
            {
                case null: return Expression.Constant(true);
                case OperandParameter p: return Constant(p.Value, expected);
                case OperandValue v: return Constant(v.Value, expected);
                case OperandProperty p: return Property(row, p.PropertyName);
                case BinaryOperator b: return Binary(row, b);
                case UnaryOperator u:
                    {
                        var operand = Build(row, u.Operand, null);
                        switch (u.OperatorType)
                        {
                            case UnaryOperatorType.Not: return Expression.Not(AsBool(operand));
                            case UnaryOperatorType.IsNull: return IsNull(operand);
                            case UnaryOperatorType.Minus: return Expression.Negate(operand);
                            default: return operand;
                        }
                    }
                case GroupOperator g:
                    {
                        Expression result = null;
                        foreach (var operand in g.Operands.Where(o => !ReferenceEquals(o, null)))
                        {
                            var part = AsBool(Build(row, operand, null));
                            result = result == null ? part : g.OperatorType == GroupOperatorType.And ? Expression.AndAlso(result, part) : Expression.OrElse(result, part);
                        }
                        return result ?? Expression.Constant(true);
                    }
                case InOperator i:
                    {
                        var left = Build(row, i.LeftOperand, null);
                        Expression result = null;
                        foreach (var operand in i.Operands)
                        {
                            var part = Compare(left, Build(row, operand, left.Type), BinaryOperatorType.Equal);
                            result = result == null ? part : Expression.OrElse(result, part);
                        }
                        return result ?? Expression.Constant(false);
                    }
                case BetweenOperator b:
                    {
                        var test = Build(row, b.TestExpression, null);
                        return Expression.AndAlso(Compare(test, Build(row, b.BeginExpression, test.Type), BinaryOperatorType.GreaterOrEqual),
                            Compare(test, Build(row, b.EndExpression, test.Type), BinaryOperatorType.LessOrEqual));
                    }
                case FunctionOperator f: return Function(row, f);
                case AggregateOperand a: return Aggregate(row, a);
                default: throw new NotSupportedException("Criteria " + criteria.GetType().Name + " cannot be converted to an expression.");
            }
        }

        private static Expression Property(Expression row, string path)
        {
            Expression current = row;
            foreach (var name in (path ?? string.Empty).Split('.'))
            {
                if (name == "This" || name.Length == 0) continue;
                current = Expression.PropertyOrField(current, name);
            }
            return current;
        }

        private static Expression Constant(object value, Type expected)
        {
            if (expected == null || value == null) return value == null && expected != null && (!expected.IsValueType || Nullable.GetUnderlyingType(expected) != null)
                ? Expression.Constant(null, expected) : Expression.Constant(value);
            var target = Nullable.GetUnderlyingType(expected) ?? expected;
            object converted = value;
            if (!target.IsInstanceOfType(value))
            {
                if (target.IsEnum) converted = value is string s ? Enum.Parse(target, s.Contains('.') ? s.Substring(s.LastIndexOf('.') + 1) : s, true) : Enum.ToObject(target, value);
                else if (target == typeof(Guid)) converted = new Guid(value.ToString());
                else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) converted = System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            return Expression.Constant(converted, expected);
        }

        private Expression Binary(Expression row, BinaryOperator b)
        {
            var left = Build(row, b.LeftOperand, null);
            var right = Build(row, b.RightOperand, left.Type);
            if (b.LeftOperand is OperandValue && !(b.RightOperand is OperandValue)) left = Build(row, b.LeftOperand, right.Type);
            if (b.OperatorType == BinaryOperatorType.Like) return Like(left, right);
            return Compare(left, right, b.OperatorType);
        }

        private static Expression Compare(Expression left, Expression right, BinaryOperatorType type)
        {
            if (left.Type != right.Type)
            {
                if (Nullable.GetUnderlyingType(left.Type) == right.Type) right = Expression.Convert(right, left.Type);
                else if (Nullable.GetUnderlyingType(right.Type) == left.Type) left = Expression.Convert(left, right.Type);
                else if (right is ConstantExpression c && c.Value == null && !left.Type.IsValueType) right = Expression.Constant(null, left.Type);
            }
            if (left.Type == typeof(string) && type != BinaryOperatorType.Equal && type != BinaryOperatorType.NotEqual)
            {
                left = Expression.Call(StringCompare, left, right);
                right = Expression.Constant(0);
            }
            if ((Nullable.GetUnderlyingType(left.Type) ?? left.Type).IsEnum && type != BinaryOperatorType.Equal && type != BinaryOperatorType.NotEqual)
            {
                var numeric = Nullable.GetUnderlyingType(left.Type) != null ? typeof(int?) : typeof(int);
                left = Expression.Convert(left, numeric);
                right = Expression.Convert(right, numeric);
            }
            switch (type)
            {
                case BinaryOperatorType.Equal: return Expression.Equal(left, right);
                case BinaryOperatorType.NotEqual: return Expression.NotEqual(left, right);
                case BinaryOperatorType.Greater: return Expression.GreaterThan(left, right);
                case BinaryOperatorType.Less: return Expression.LessThan(left, right);
                case BinaryOperatorType.LessOrEqual: return Expression.LessThanOrEqual(left, right);
                default: return Expression.GreaterThanOrEqual(left, right);
            }
        }

        /// <summary>Like with % at either end: Contains, StartsWith or EndsWith; otherwise equality.</summary>
        private static Expression Like(Expression left, Expression right)
        {
            string pattern = (right as ConstantExpression)?.Value as string ?? string.Empty;
            var text = AsText(left);
            bool starts = pattern.StartsWith("%"), ends = pattern.EndsWith("%") && pattern.Length > 1;
            string core = pattern.Trim('%');
            var method = starts && ends ? StringContains : ends ? StringStartsWith : starts ? StringEndsWith : null;
            if (method == null) return Expression.Equal(text, Expression.Constant(core));
            return Expression.AndAlso(Expression.NotEqual(text, Expression.Constant(null, typeof(string))), Expression.Call(text, method, Expression.Constant(core)));
        }

        private Expression Function(Expression row, FunctionOperator f)
        {
            var args = f.Operands.Select(o => Build(row, o, typeof(string))).ToList();
            Expression StringCall(MethodInfo m) => Expression.AndAlso(Expression.NotEqual(AsText(args[0]), Expression.Constant(null, typeof(string))), Expression.Call(AsText(args[0]), m, AsText(args[1])));
            switch (f.OperatorType)
            {
                case FunctionOperatorType.IsNull: return args.Count == 1 ? IsNull(args[0]) : Expression.Coalesce(args[0], args[1]);
                case FunctionOperatorType.IsNullOrEmpty: return Expression.Call(typeof(string).GetMethod("IsNullOrEmpty"), AsText(args[0]));
                case FunctionOperatorType.Contains: return StringCall(StringContains);
                case FunctionOperatorType.StartsWith: return StringCall(StringStartsWith);
                case FunctionOperatorType.EndsWith: return StringCall(StringEndsWith);
                case FunctionOperatorType.Upper: return Expression.Call(AsText(args[0]), typeof(string).GetMethod("ToUpper", Type.EmptyTypes));
                case FunctionOperatorType.Lower: return Expression.Call(AsText(args[0]), typeof(string).GetMethod("ToLower", Type.EmptyTypes));
                case FunctionOperatorType.Trim: return Expression.Call(AsText(args[0]), typeof(string).GetMethod("Trim", Type.EmptyTypes));
                case FunctionOperatorType.Len: return Expression.Property(AsText(args[0]), "Length");
                default: throw new NotSupportedException("Function " + f.OperatorType + " cannot be converted to an expression.");
            }
        }

        private Expression Aggregate(Expression row, AggregateOperand a)
        {
            var collection = Property(row, a.CollectionProperty.PropertyName);
            var elementType = collection.Type.GetInterfaces().Concat(new[] { collection.Type })
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)).Select(t => t.GetGenericArguments()[0]).First();
            var item = Expression.Parameter(elementType, "item");
            var condition = ReferenceEquals(a.Condition, null) ? null : Expression.Lambda(AsBool(Build(item, a.Condition, null)), item);
            string name = a.AggregateType == Filtering.Aggregate.Count ? "Count" : "Any";
            var method = typeof(Enumerable).GetMethods().First(m => m.Name == name && m.GetParameters().Length == (condition == null ? 1 : 2)).MakeGenericMethod(elementType);
            var call = condition == null ? Expression.Call(method, collection) : Expression.Call(method, collection, condition);
            return Expression.AndAlso(Expression.NotEqual(collection, Expression.Constant(null, collection.Type)), call);
        }

        private static Expression IsNull(Expression e) =>
            e.Type.IsValueType && Nullable.GetUnderlyingType(e.Type) == null ? (Expression)Expression.Constant(false) : Expression.Equal(e, Expression.Constant(null, e.Type));

        private static Expression AsText(Expression e) => e.Type == typeof(string) ? e : Expression.Call(e, typeof(object).GetMethod("ToString"));

        private static Expression AsBool(Expression e) => e.Type == typeof(bool) ? e : e.Type == typeof(bool?) ? Expression.Equal(e, Expression.Constant(true, typeof(bool?))) : e;

        /// <summary>The key selector for a sort by this expression.</summary>
        internal LambdaExpression SortSelector(Type elementType, CriteriaOperator expression)
        {
            var row = Expression.Parameter(elementType, "row");
            return Expression.Lambda(Build(row, expression, null), row);
        }
    }

    public class GetQueryableEventArgs : EventArgs
    {
        public IQueryable QueryableSource { get; set; }
        public object Tag { get; set; }
        public string KeyExpression { get; set; }
        public bool AreSourceRowsThreadSafe { get; set; }
    }

    /// <summary>Hands a grid a query; the grid filters and sorts it on the server and loads the rows.</summary>
    public class LinqServerModeSource : Component, IListSource, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public IQueryable QueryableSource { get; set; }
        public Type ElementType { get; set; }
        public string KeyExpression { get; set; }
        public string DefaultSorting { get; set; }

        public event EventHandler Reloaded;

        bool IListSource.ContainsListCollection => false;
        IList IListSource.GetList() => QueryableSource == null ? new object[0] : QueryableSource.Cast<object>().ToList();

        public void Reload() => Reloaded?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Asks its owner for a query (GetQueryable) whenever a grid loads, and gives the query back (DismissQueryable,
    /// with the same Tag) once the rows are read; rows reach the grid as read-only proxies.
    /// </summary>
    public class EntityInstantFeedbackSource : Component, IListSource
    {
        public EntityInstantFeedbackSource() { }
        public EntityInstantFeedbackSource(EventHandler<GetQueryableEventArgs> getQueryable) { GetQueryable += getQueryable; }

        public string KeyExpression { get; set; }
        public Type DesignTimeElementType { get; set; }
        public bool AreSourceRowsThreadSafe { get; set; }

        public event EventHandler<GetQueryableEventArgs> GetQueryable;
        public event EventHandler<GetQueryableEventArgs> DismissQueryable;
        internal event EventHandler RefreshRequested;

        bool IListSource.ContainsListCollection => false;
        IList IListSource.GetList() => new object[0];

        internal GetQueryableEventArgs Acquire()
        {
            var e = new GetQueryableEventArgs { KeyExpression = KeyExpression, AreSourceRowsThreadSafe = AreSourceRowsThreadSafe };
            GetQueryable?.Invoke(this, e);
            return e;
        }

        internal void Dismiss(GetQueryableEventArgs e) => DismissQueryable?.Invoke(this, e);

        /// <summary>Makes the grids that show this source load again.</summary>
        public void Refresh() => RefreshRequested?.Invoke(this, EventArgs.Empty);
    }
}

namespace DevExpress.Data.Linq.Helpers
{
    public static class LinqQueryableHelpers
    {
        /// <summary>The query with a Where for the criteria (unchanged when there is none).</summary>
        public static IQueryable AppendWhere(this IQueryable query, ICriteriaToExpressionConverter converter, CriteriaOperator criteria)
        {
            if (ReferenceEquals(criteria, null)) return query;
            var row = Expression.Parameter(query.ElementType, "row");
            var body = converter.Convert(row, criteria);
            var where = Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType }, query.Expression, Expression.Quote(Expression.Lambda(body, row)));
            return query.Provider.CreateQuery(where);
        }

        /// <summary>The query sorted by each descriptor in turn.</summary>
        public static IQueryable MakeOrderBy(this IQueryable query, ICriteriaToExpressionConverter converter, params ServerModeOrderDescriptor[] order)
        {
            bool first = true;
            var expression = query.Expression;
            foreach (var descriptor in order ?? new ServerModeOrderDescriptor[0])
            {
                var row = Expression.Parameter(query.ElementType, "row");
                var selector = Expression.Lambda(converter.Convert(row, descriptor.SortExpression), row);
                string method = (first ? "OrderBy" : "ThenBy") + (descriptor.IsDesc ? "Descending" : string.Empty);
                expression = Expression.Call(typeof(Queryable), method, new[] { query.ElementType, selector.Body.Type }, expression, Expression.Quote(selector));
                first = false;
            }
            return first ? query : query.Provider.CreateQuery(expression);
        }
    }
}
