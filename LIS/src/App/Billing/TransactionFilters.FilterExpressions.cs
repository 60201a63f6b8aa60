/*
 * Builds optional predicates over billing transaction view rows from the form's current
 * selections: invoice status choice, checked patients and selected clients. Each builder returns
 * null when nothing is chosen, so the caller can skip that criterion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;
using LinqKit;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        private Expression<Func<vwTransactions, bool>> BuildTransactionFilter()
        {
            // Index 0 means paid or written-off invoices with some payment applied (balance below
            // amount), index 1 means paid or written-off invoices with zero payments, and a
            // negative index means no choice.
            var transStatus = billingTypeRadio.SelectedIndex;

            if (transStatus < 0)
            {
                return null;
            }

            List<Expression<Func<vwTransactions, bool>>> transactionsExpression = new List<Expression<Func<vwTransactions, bool>>>();

            if (transStatus == 0)
            {
                transactionsExpression.Add(tran => (tran.InvoiceStatus == BillingInvoiceStatus.WrittenOff || tran.InvoiceStatus == BillingInvoiceStatus.Paid) && tran.Balance < tran.Amount);
                transactionsExpression.Add(transactionService.GetTransactionsWithPaymentsGreaterThanZero());
            }
            else if (transStatus == 1)
            {
                transactionsExpression.Add(tran => (tran.InvoiceStatus == BillingInvoiceStatus.WrittenOff || tran.InvoiceStatus == BillingInvoiceStatus.Paid));
                transactionsExpression.Add(transactionService.GetTransactionsWithPaymentsEqualToZero());
            }

            // LinqKit And joins the predicates so that all of them must hold.
            return transactionsExpression.Aggregate((c, n) => c.And(n));
        }

        private Expression<Func<vwTransactions, bool>> BuildPatientFilter()
        {
            // Copying the checked ids fixes the set that the expression captures when it is built.
            var patientIdList = new List<int>(patientGrid.CheckedIds);

            if (!patientIdList.Any())
            {
                return null;
            }

            // A transaction without its own patient matches when any of its orders belongs to a
            // checked patient.
            return tran => tran.PatientId.HasValue
                ? patientIdList.Contains(tran.PatientId.Value)
                : tran.Orders.Any(order => patientIdList.Contains(order.PatientId));
        }

        private Expression<Func<vwTransactions, bool>> BuildClientFilter()
        {
            var clientIdList = new List<int>(amountFilter.SelectedIdsView);
            if (!clientIdList.Any())
            {
                return null;
            }

            // Rows with no client never match.
            return tran => tran.ClientId != null && clientIdList.Contains(tran.ClientId.Value);
        }
    }
}
