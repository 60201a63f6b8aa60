/*
 * Removes every reference to a named set of properties from a DevExpress criteria tree. A matching
 * property operand becomes null, and that null removes the operator that encloses it. Patch builds
 * a new visitor for each call and runs the inherited Process, which walks the tree through these
 * Visit overrides. Each override checks the node's parts after base processing and returns null
 * when a required part has gone, so removal climbs upward.
 */
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

namespace LIS.Express.Forms.Tools.Reports;

public class CriteriaPatcherSkipProperties : ClientCriteriaLazyPatcherBase.AggregatesCommonProcessingBase
{
    readonly IList<string> skipProperties;

    private CriteriaPatcherSkipProperties(string propertiesToRemove)
    {
        // The argument must not be null. "Name,Age" yields two names, and matching is exact, so
        // spaces around the commas stay part of a name.
        skipProperties = new List<string>(propertiesToRemove.Split(','));
    }

    public static CriteriaOperator Patch(CriteriaOperator source, string propertiesToRemove)
    {
        return new CriteriaPatcherSkipProperties(propertiesToRemove).Process(source);
    }

    public override CriteriaOperator Visit(OperandProperty theOperand)
    {
        if (skipProperties.Contains(theOperand.PropertyName))
            return null;

        return theOperand;
    }

    public override CriteriaOperator Visit(AggregateOperand theOperand)
    {
        // A skipped collection property, such as Orders in an aggregate over Orders, removes the
        // whole aggregate.
        if (theOperand.CollectionProperty is not null && Visit(theOperand.CollectionProperty) is null)
            return null;
        CriteriaOperator result = base.Visit(theOperand);
        // Any other change inside the aggregate also drops it rather than keeping a partial
        // condition.
        if (ReferenceEquals(theOperand, result))
            return theOperand;
        return null;
    }

    public override CriteriaOperator Visit(BetweenOperator theOperator)
    {
        theOperator = (BetweenOperator)base.Visit(theOperator);
        // A range test cannot stand if any of its three parts is missing.
        if (theOperator.BeginExpression is null || theOperator.EndExpression is null || theOperator.TestExpression is null)
            return null;

        return theOperator;
    }

    public override CriteriaOperator Visit(BinaryOperator theOperator)
    {
        theOperator = (BinaryOperator)base.Visit(theOperator);
        if (theOperator.LeftOperand is null || theOperator.RightOperand is null)
            return null;
        return theOperator;
    }

    public override CriteriaOperator Visit(FunctionOperator theOperator)
    {
        FunctionOperator result = (FunctionOperator)base.Visit(theOperator);
        // A function is kept only when processing returns it unchanged.
        if (!ReferenceEquals(theOperator, result))
            return null;
        return result;
    }

    public override CriteriaOperator Visit(InOperator theOperator)
    {
        var result = (InOperator)base.Visit(theOperator);
        if (result.LeftOperand is null)
            return null;
        // The same collection instance means no operand was removed.
        if (ReferenceEquals(theOperator.Operands, result.Operands))
            return theOperator;

        var operands = CollectNotNullValue(result.Operands);
        if (operands.Count == 0)
            return null;
        // For x In (A, B, C) with B and C removed, the result is x = A; removing only B gives x In
        // (A, C).
        if (operands.Count == 1)
            return new BinaryOperator(theOperator.LeftOperand, operands[0], BinaryOperatorType.Equal);

        return new InOperator(theOperator.LeftOperand, operands);
    }

    public override CriteriaOperator Visit(UnaryOperator theOperator)
    {
        theOperator = (UnaryOperator)base.Visit(theOperator);
        if (theOperator.Operand is null)
            return null;
        return theOperator;
    }

    /// <summary>
    /// Builds a new collection, so the processed list is only read.
    /// </summary>
    static CriteriaOperatorCollection CollectNotNullValue(CriteriaOperatorCollection operands)
    {
        CriteriaOperatorCollection retVal = new CriteriaOperatorCollection();
        foreach (var operand in operands)
        {
            if (operand is not null)
                retVal.Add(operand);
        }
        return retVal;
    }
}
