// Stand-in for DevExpress.Data.Filtering.Helpers (DevExpress not served): a criteria visitor that rebuilds a
// criterion from the results of visiting its parts. Each Visit gives the same instance back when no part changed,
// a new operator with the changed parts otherwise; a group drops the parts that came back null.
using System.Linq;

namespace DevExpress.Data.Filtering.Helpers
{
    public abstract class ClientCriteriaLazyPatcherBase
    {
        public abstract class AggregatesCommonProcessingBase
        {
            /// <summary>The criterion as the Visit methods rebuild it (null when it is dropped).</summary>
            public CriteriaOperator Process(CriteriaOperator criteria)
            {
                switch (criteria)
                {
                    case null: return null;
                    case OperandProperty p: return Visit(p);
                    case OperandValue v: return Visit(v);
                    case AggregateOperand a: return Visit(a);
                    case BetweenOperator b: return Visit(b);
                    case BinaryOperator b: return Visit(b);
                    case FunctionOperator f: return Visit(f);
                    case GroupOperator g: return Visit(g);
                    case InOperator i: return Visit(i);
                    case UnaryOperator u: return Visit(u);
                    default: return criteria;
                }
            }

            public virtual CriteriaOperator Visit(OperandProperty theOperand) => theOperand;
            public virtual CriteriaOperator Visit(OperandValue theOperand) => theOperand;

            public virtual CriteriaOperator Visit(AggregateOperand theOperand)
            {
                var condition = Process(theOperand.Condition);
                var expression = Process(theOperand.AggregatedExpression);
                if (ReferenceEquals(condition, theOperand.Condition) && ReferenceEquals(expression, theOperand.AggregatedExpression)) return theOperand;
                return new AggregateOperand(theOperand.CollectionProperty, expression, theOperand.AggregateType, condition);
            }

            public virtual CriteriaOperator Visit(BetweenOperator theOperator)
            {
                var test = Process(theOperator.TestExpression);
                var begin = Process(theOperator.BeginExpression);
                var end = Process(theOperator.EndExpression);
                if (ReferenceEquals(test, theOperator.TestExpression) && ReferenceEquals(begin, theOperator.BeginExpression) && ReferenceEquals(end, theOperator.EndExpression)) return theOperator;
                return new BetweenOperator(test, begin, end);
            }

            public virtual CriteriaOperator Visit(BinaryOperator theOperator)
            {
                var left = Process(theOperator.LeftOperand);
                var right = Process(theOperator.RightOperand);
                if (ReferenceEquals(left, theOperator.LeftOperand) && ReferenceEquals(right, theOperator.RightOperand)) return theOperator;
                return new BinaryOperator(left, right, theOperator.OperatorType);
            }

            public virtual CriteriaOperator Visit(FunctionOperator theOperator)
            {
                var operands = theOperator.Operands.Select(Process).ToArray();
                if (operands.SequenceEqual(theOperator.Operands, ReferenceComparer.Instance)) return theOperator;
                return new FunctionOperator(theOperator.OperatorType, operands);
            }

            public virtual CriteriaOperator Visit(GroupOperator theOperator)
            {
                var operands = theOperator.Operands.Select(Process).ToArray();
                if (operands.SequenceEqual(theOperator.Operands, ReferenceComparer.Instance)) return theOperator;
                var kept = operands.Where(o => !ReferenceEquals(o, null)).ToArray();
                return kept.Length == 0 ? null : new GroupOperator(theOperator.OperatorType, kept);
            }

            public virtual CriteriaOperator Visit(InOperator theOperator)
            {
                var left = Process(theOperator.LeftOperand);
                var operands = theOperator.Operands.Select(Process).ToArray();
                if (ReferenceEquals(left, theOperator.LeftOperand) && operands.SequenceEqual(theOperator.Operands, ReferenceComparer.Instance)) return theOperator;
                return new InOperator(left, operands);
            }

            public virtual CriteriaOperator Visit(UnaryOperator theOperator)
            {
                var operand = Process(theOperator.Operand);
                return ReferenceEquals(operand, theOperator.Operand) ? theOperator : new UnaryOperator(theOperator.OperatorType, operand);
            }

            private sealed class ReferenceComparer : System.Collections.Generic.IEqualityComparer<CriteriaOperator>
            {
                public static readonly ReferenceComparer Instance = new ReferenceComparer();
                public bool Equals(CriteriaOperator x, CriteriaOperator y) => ReferenceEquals(x, y);
                public int GetHashCode(CriteriaOperator obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
