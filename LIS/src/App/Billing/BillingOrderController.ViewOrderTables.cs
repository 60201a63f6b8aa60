/*
 * Two jobs for the billing order search sit here. ValidateResults reads the orders currently in
 * orderSearchSource and derives yes/no conditions from their bill-to value, hold-result flag,
 * statuses and the permission scope. It hands each condition to orderSearchSource.Load together
 * with a group of resource strings. Each Build*Filter method reads one filter control, asks
 * billingOrderSearchServices for matching order ids, and returns a predicate on
 * BillingOrderSearchDTO.Id, or null when the control selects nothing.
 */
namespace App.Billing;

using System;
using System.Linq;
using LinqKit;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System.Collections.Generic;
using System.Linq.Expressions;

internal partial class BillingOrderActions
{
    private void ValidateResults()
    {
        // ToList takes the items once, so the counts and All/Any checks below all work on the same
        // snapshot.
        var orders = this.orderSearchSource.GetItems().ToList();
        var anyOrder = orders.Count > 0;
        var existOnlyOneOrder = orders.Count == 1;
        var selectOrder = orders.FirstOrDefault();
        var billingType = selectOrder?.OrderBillTo;
        // For an empty list billingType is null and All returns true, as do the three status
        // checks below. Every condition that uses them also needs anyOrder, so none of those
        // conditions is true on an empty search.
        bool equalBillingType = orders.All(o => o.OrderBillTo == billingType);
        // A single order with hold result enabled makes the two large groups below false and the
        // held-result pair true, provided any order exists.
        bool existHoldedResult = orders.Any(o => o.IsHoldResultEnabled);
        var isNotComplete = orders.All(o => !o.IsStatusComplete);
        var isNotBilled = orders.All(o => !o.IsStatusBilled);
        var isNotCancelled = orders.All(o => !o.IsStatusCancel);

        this.orderSearchSource.Load(existOnlyOneOrder, new[] { ResourceStrings.GetString2(162639) });
        this.orderSearchSource.Load(anyOrder, new[] { ResourceStrings.GetString2(216760), ResourceStrings.GetString2(258034) });

        // Needs exactly one order and no held result, so two orders give false even when neither
        // holds results.
        this.orderSearchSource.Load(existOnlyOneOrder && !existHoldedResult, new[] { ResourceStrings.GetString2(275505)
        , ResourceStrings.GetString2(257659)
        , ResourceStrings.GetString2(257708)
        , ResourceStrings.GetString2(275544)
        , ResourceStrings.GetString2(275585)
        , ResourceStrings.GetString2(257749)
        , ResourceStrings.GetString2(270955) });

        this.orderSearchSource.Load(anyOrder && !existHoldedResult, new[] { ResourceStrings.GetString2(257899)
        , ResourceStrings.GetString2(257946)
        , ResourceStrings.GetString2(276090)
        , ResourceStrings.GetString2(276047)
        , ResourceStrings.GetString2(257985)
        , ResourceStrings.GetString2(258073)
        , ResourceStrings.GetString2(258104)
        , ResourceStrings.GetString2(275673)
        , ResourceStrings.GetString2(275765)
        , ResourceStrings.GetString2(162602)
        , ResourceStrings.GetString2(258141)
        , ResourceStrings.GetString2(162561)
        , ResourceStrings.GetString2(160034)
        , ResourceStrings.GetString2(160009)
        , ResourceStrings.GetString2(258180)
        , ResourceStrings.GetString2(258203)
        , ResourceStrings.GetString2(275812) });

        this.orderSearchSource.Load(anyOrder & existHoldedResult, new[] { ResourceStrings.GetString2(258308), ResourceStrings.GetString2(276987) });

        // True only when orders exist, all share the first order's OrderBillTo, none is complete,
        // none holds results, and scope includes PermissionFlags2.ReadOnly.
        this.orderSearchSource.Load(anyOrder & equalBillingType & isNotComplete && !existHoldedResult && this.scope.HasFlag(PermissionFlags2.ReadOnly)
        , new[] { ResourceStrings.GetString2(275904) });

        // A billing order row carries no order type, so none is a billing-portal order.
        this.orderSearchSource.Load((anyOrder && !existHoldedResult) & isNotBilled, new[] { ResourceStrings.GetString2(275945) });
        this.orderSearchSource.Load((anyOrder && !existHoldedResult) & isNotCancelled, new[] { ResourceStrings.GetString2(275994) });
    }

    private Expression<Func<BillingOrderSearchDTO, bool>> BuildPhysicianFilter()
    {
        if (!this.FilterThree.CheckedIds.Any())
        {
            return null;
        }

        // Aggregate needs at least one entry. Three groups give Or(Or(p1, p2), p3), and a single
        // group's predicate is returned unchanged.
        List<Expression<Func<BillingOrderSearchDTO, bool>>> containsExpressions = new List<Expression<Func<BillingOrderSearchDTO, bool>>>();

        // Checked ids go to the service in the groups that Split(1000) yields, with one
        // GetOrderPhysiciansToFilter call per group.
        foreach(IEnumerable<int> idEnumerable in this.FilterThree.CheckedIds.Split(1000))
        {
            var physicians = this.billingOrderSearchServices.GetOrderPhysiciansToFilter(idEnumerable);
            // physicians is declared inside the loop, so each lambda captures its own group's
            // result rather than the last one.
            containsExpressions.Add(o => physicians.Contains(o.Id));
        }

        // The per-chunk predicates are joined with Or, so an order matches when it is contained in
        // any chunk's result.
        return containsExpressions.Aggregate(PredicateBuilder.Or);
    }

    private Expression<Func<BillingOrderSearchDTO, bool>> BuildTestFilter()
    {
        if (!this.FilterFour.CheckedIds.Any())
        {
            return null;
        }

        System.Collections.Generic.List<Expression<Func<BillingOrderSearchDTO, bool>>> containsExpressions = new List<Expression<Func<BillingOrderSearchDTO, bool>>>();

        foreach (IEnumerable<int> idEnumerable in this.FilterFour.CheckedIds.Split(1000))
        {
            // Grouping matches the physician filter, with one GetOrderTestToFilter call per group;
            // each lambda keeps its own tests result.
            var tests = this.billingOrderSearchServices.GetOrderTestToFilter(idEnumerable);
            containsExpressions.Add(o => tests.Contains(o.Id));
        }

        // As with physicians, the chunk predicates are joined with Or, not And.
        return containsExpressions.Aggregate(PredicateBuilder.Or);
    }

    private Expression<Func<BillingOrderSearchDTO, bool>> BuildFlagFilter()
    {
        // Checked values of ClinicFilter are turned into strings for the service lookup; an empty
        // selection returns null.
        var comboItems = this.ClinicFilter.Properties.Items.GetCheckedValues().ConvertAll(item => item.ToString());
        if (!comboItems.Any())
        {
            return null;
        }

        // All selected values go to the service in one call, with no grouping.
        var orderFlagsToFilter = this.billingOrderSearchServices.GetOrderFlagsToFilter(comboItems);
        
        return o => orderFlagsToFilter.Contains(o.Id);
    }

    private Expression<Func<BillingOrderSearchDTO, bool>> BuildHoldResultFilter()
    {
        // The `is not true` test treats anything other than true as unchecked, and then no filter
        // is built.
        if (this.OnlyPendingCheck.Checked is not true)
        {
            return null;
        }

        var ordersToFilter = this.billingOrderSearchServices.GetOrderHoldResultToFilter();
        return o => ordersToFilter.Contains(o.Id);
    }

    private Expression<Func<BillingOrderSearchDTO, bool>> BuildHoldBillingFilter()
    {
        if (this.OnlyUrgentCheck.Checked is not true)
        {
            return null;
        }

        // As with the hold-result filter, the id set comes from a parameterless service call, and
        // the predicate keeps only orders whose Id is in it.
        var ordersToFilter = this.billingOrderSearchServices.GetOrderHoldBillingToFilter();
        return o => ordersToFilter.Contains(o.Id);
    }
}
