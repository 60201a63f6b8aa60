/*
 * Static extension helpers for invoice billing state: voiding and unvoiding order and per-diem
 * invoices, marking past-due invoices, rebilling partly paid order invoices, and queries for
 * delinquent accounts, collection letters and client payment totals. Most methods change tracked
 * entities on an IUnitOfWork and leave saving to the caller; UpdatePastDueBillingStatus and Rebill
 * commit themselves, and ExecuteIvoiceUpdateBillingStatusQuery writes straight to the database.
 * Void, Unvoid and Rebill share one sequence per affected order: change the order's billed
 * entities and charge statuses, then recompute prices and the order's billing status.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Utils.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// The whole class carries ObsoleteAttribute, so every call to these helpers raises a compiler
    /// warning at the call site.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public static class InvoiceHelper
    {


        /// <summary>
        /// Moves each PendingPayment invoice dated more than 30 days before now to PastDue and
        /// returns how many were changed. Changes are saved by one Commit after every page has been
        /// handled.
        /// </summary>
        public static int UpdatePastDueBillingStatus(this IUnitOfWork context)
        {
            var tempDate = DateTime.Now.Subtract(new TimeSpan(30, 0, 0, 0));
            var action = 0;

            // Matches are ordered by Id before GetPages splits them into pages of 100, so paging
            // has a stable order.
            foreach (var items in context.GetRepository<InvoiceBase>().GetAll().Where(t => t.Status == InvoiceBillingStatus.PendingPayment && t.Date < tempDate).OrderBy(t => t.Id).GetPages(100))
            {
                foreach (var item in items)
                {
                    item.Status = InvoiceBillingStatus.PastDue;
                    action++;
                }
            }
            context.Commit();
            return action;
        }

        /// <summary>
        /// Detaches this invoice from every distinct order it bills. Comments from orderViewModels
        /// are saved only for orders that have an entry there, and a null dictionary is allowed.
        /// The invoice's own Status is not changed here.
        /// </summary>
        public static void Void(this InvoiceOrder invoice, IUnitOfWork context, int? userId, LocationType formType, Dictionary<int, OrderInvoiceViewModel> orderViewModels = null)
        {
            foreach (var order in invoice.BilledEntities.Select(t => t.BillableEntity.Order).Where(t => t != null).Distinct())
            {
                // Charges go back to NotBilled and prices are recomputed before the billed
                // entities are removed from the order.
                RefreshOrdersFullyBilled(order, context, invoice, BillChargeStatus.NotBilled);
                // ToList takes a copy, because Remove changes the collection being filtered.
                foreach (var besic in order.BilledEntities.Where(t => t.InvoiceId == invoice.Id).ToList())
                {
                    order.BilledEntities.Remove(besic);
                }
                if (orderViewModels != null && orderViewModels.ContainsKey(order.Id))
                {
                    var orderViewModel = orderViewModels[order.Id];
                    SaveOrderInternalComment(order, context, orderViewModel.AddedOrderInternalComments, userId, formType);
                }
                OrderHelper.UpdateBillingStatus(order);
            }
        }
        /// <summary>
        /// Attaches the invoice's billed entities back to their orders and returns (true, "") on
        /// success. On the first entity the order already counts as included in an invoice, it
        /// returns (false, that order's CodeValue) right away; orders handled earlier in the loop
        /// keep their changes. orderViewModels is read without a null check, so callers must pass a
        /// dictionary.
        /// </summary>
        public static Tuple<bool, string> Unvoid(this InvoiceOrder invoice, IUnitOfWork context, Dictionary<int, OrderInvoiceViewModel> orderViewModels, int? userId, LocationType formType)
        {
            // Guardar las ordenes en un objeto para poder actualizar el Billing Status al finalizar este proceso
            var orders = invoice.BilledEntities.Select(t => t.BillableEntity.Order)
                                            .Where(t => t != null)
                                            .Distinct()
                                            .ToArray();

            foreach (var order in orders)
            {
                foreach (var b in invoice.BilledEntities.Where(t => t.BillableEntity.OrderId == order.Id).ToList())
                {
                    if (order.CheckIncludedInInvoiceOrder(b.BillableEntity))
                    {
                        return new Tuple<bool, string>(false, order.CodeValue);
                    }

                    order.BilledEntities.Add(b);
                }
                if (orderViewModels.ContainsKey(order.Id))
                {
                    var orderViewModel = orderViewModels[order.Id];
                    SaveOrderInternalComment(order, context, orderViewModel.AddedOrderInternalComments, userId,
                        formType);
                }

                // Runs after the entities are added, so the Billed status and price refresh cover
                // the re-attached charges.
                RefreshOrdersFullyBilled(order, context, invoice, BillChargeStatus.Billed);
            }

            // PendingPayment is a starting point only; the next call sets Paid if the balance is
            // already covered.
            invoice.Status = InvoiceBillingStatus.PendingPayment;

            // Actualizar el billing status del invoice para que a continuacion se actualize el Billing Status de las ordenes
            UpdateInvoiceBillingSatus(invoice);

            // Actualizar el billing status de las ordenes correspondiente a cada invoice
            foreach (var order in orders)
            {
                OrderHelper.UpdateBillingStatus(order);
            }

            return new Tuple<bool, string>(true, "");
        }
        /// <summary>
        /// A balance of zero or less always sets Paid. Otherwise only Paid or Void return to
        /// PendingPayment, and any other status such as PastDue or Refund stays. Example: balance
        /// 25 with status Void gives PendingPayment; balance 25 with PastDue stays PastDue; balance
        /// -5 gives Paid.
        /// </summary>
        public static void UpdateInvoiceBillingSatus(InvoiceBase invoice)
        {
            if (new InvoiceBusinessObject(invoice).Balance <= 0)
            {
                invoice.Status = InvoiceBillingStatus.Paid;
                return;
            }

            if (invoice.Status == InvoiceBillingStatus.Paid || invoice.Status == InvoiceBillingStatus.Void)
            {
                invoice.Status = InvoiceBillingStatus.PendingPayment;
            }
        }

        /// <summary>
        /// Marks the invoice Void and clears Billed on each patient bill it covers.
        /// </summary>
        public static void Void(this InvoicePerDiem invoice, IUnitOfWork context)
        {
            var ids = invoice.GetPatientBillIds();
            // The bulk update is skipped when the invoice covers no patient bills.
            if (ids.Count > 0)
            {
                // Set-based update through the unit of work by predicate and member-init
                // expression, with no loading of the PatientBill entities.
                context.Update<PatientBill>(t => ids.Contains(t.Id), t => new PatientBill { Billed = false });
            }

            invoice.Status = InvoiceBillingStatus.Void;
        }

        /// <summary>
        /// Marks one patient bill as Billed for each date charged on the invoice and returns null
        /// on success. If a bill for a charged date is already Billed, that bill is returned as the
        /// conflict and the method stops. Status is then left at PendingPayment, bills marked
        /// before that point stay marked, and the final status recompute is skipped.
        /// </summary>
        public static PatientBill Unvoid(this InvoicePerDiem invoice, IUnitOfWork context)
        {
            invoice.Status = InvoiceBillingStatus.PendingPayment;

            foreach (var patientPerDiem in invoice.PatientPerDiems)
            {
                foreach (var date in patientPerDiem.Charges.OfType<PerDiemCharge>().SelectMany(t => t.Dates))
                {
                    // Bills are already filtered to one date, so the grouping yields at most one
                    // group. Newest CreationDate comes first, so First() below picks the most
                    // recent bill. A group never exists empty, so First() cannot throw.
                    foreach (var bills in patientPerDiem.Patient.PatientBills.Where(t => t.Date == date.Date).OrderByDescending(t => t.CreationDate).GroupBy(t => t.Date))
                    {
                        var view = bills.FirstOrDefault(t => t.Billed);
                        if (view != null) return view;
                        bills.First().Billed = true;
                    }
                }
            }

            // Runs only when no conflict was found, and may replace PendingPayment based on the
            // invoice balance.
            new InvoicePerDiemBusinessObject(invoice).UpdateInvoiceBillingSatus();
            return null;
        }

        /// <summary>
        /// Sets this invoice's Split charges on the order to the given status, then recomputes the
        /// order's regular and microbiology prices and its billing status. Void and Unvoid both use
        /// this step, with opposite statuses.
        /// </summary>
        private static void RefreshOrdersFullyBilled(Order order, IUnitOfWork context, InvoiceOrder invoice, BillChargeStatus status)
        {
            var invoiceBaseBussinesLogic = new InvoiceBaseBussinesLogic(context);
            invoiceBaseBussinesLogic.SetInvoiceChargesStatus(order.Id, invoice.Id, BillableType.Split, status);
            order.UpdatePrice(context, false);
            order.UpdateMicrobiologyPrice(context, false);
            order.UpdateBillingStatus();
        }

        /// <summary>
        /// Copies Text and Date from each supplied comment into a new OrderInternalComment, which
        /// is inserted into orderContext first. Origin, EmployeeId and OrderId come from the
        /// arguments, so the supplied objects are never attached themselves. An empty sequence adds
        /// nothing.
        /// </summary>
        public static void SaveOrderInternalComment(Order selectedOrder, IUnitOfWork orderContext, IEnumerable<OrderInternalComment> internalComments, int? employeeId, LocationType formType)
        {
            // Guardar los nuevos Comments para esta orden
            foreach (var orderInternalComment in internalComments)
            {
                var newComment = orderContext.New<OrderInternalComment>();
                orderContext.Insert(newComment);
                newComment.Text = orderInternalComment.Text;
                newComment.Date = orderInternalComment.Date;
                newComment.Origin = formType;
                newComment.EmployeeId = employeeId;
                newComment.OrderId = selectedOrder.Id;
            }
        }

        /// <summary>
        /// Sets the stored billing status of the listed invoices to PendingPayment in one SQL
        /// UPDATE, except rows already marked PastDue. An empty list returns before any SQL is
        /// built. Entities already loaded in the unit of work are not refreshed by this statement.
        /// </summary>
        public static void ExecuteIvoiceUpdateBillingStatusQuery(List<int> invoiceIds, IUnitOfWork context)
        {
            if (!invoiceIds.Any())
            {
                return;
            }

            // Builds the IN list by hand: ids [4, 9, 12] give "4, 9, 12".
            string ids = invoiceIds[0].ToString(CultureInfo.InvariantCulture);
            for (int i = 1; i < invoiceIds.Count; i++)
            {
                ids += ", " + invoiceIds[i];
            }

            // The enum values are turned into the text stored in BillingStatusValue by EnumHelper,
            // so the SQL compares stored strings.
            string billingPending = EnumHelper.ValueToString(InvoiceBillingStatus.PendingPayment);
            string pastDue = EnumHelper.ValueToString(InvoiceBillingStatus.PastDue);

            context.ExecuteQuery(string.Format("UPDATE dbo.Invoice SET BillingStatusValue='{0}' WHERE Id IN ({1}) AND BillingStatusValue != '{2}'", billingPending, ids, pastDue));
        }

        /// <summary>
        /// Lowers adjustment amounts on the invoice's payment transactions by a total of value,
        /// starting with the newest payment. Nothing happens when value is zero or negative or the
        /// invoice has no adjusted transactions. Any part of value larger than all adjustments
        /// together is dropped.
        /// </summary>
        public static void DecreaseAdjustment(this InvoiceBase invoice, decimal value)
        {
            var invoiceBo = new InvoiceBusinessObject(invoice);

            if (!invoiceBo.TransactionManagerWithAdjustments.Any() || value <= 0) return;

            foreach (var tm in invoiceBo.TransactionManagerWithPayments.OrderByDescending(t => t.Payment.Date))
            {
                // Example: value 50 with adjustments 30 (newest) then 40: the first becomes 0 and
                // 20 is left; the second becomes 20 and the loop stops at 0.
                var v = Math.Min(tm.AdjustmentValue, value);
                tm.AdjustmentValue -= v;
                value -= v;

                if (value == 0)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Eager-loads transaction managers with their payments, adjustments and refunds, plus the
        /// patient and billed entities, so an invoice order's balance can be computed without lazy
        /// loads. Unlike the InvoiceBase version below, this one is not an extension method.
        /// </summary>
        public static IQueryable<InvoiceOrder> IncludesForInvoiceOrderBalance(IQueryable<InvoiceOrder> query)
        {
            return query.Include(t => t.TransactionManagers)
                .Include(t => t.TransactionManagers.Select(m => m.Payment))
                .Include(t => t.TransactionManagers.Select(m => m.Adjustment))
                .Include(t => t.TransactionManagers.Select(m => m.Refund))
                .Include(t => t.Patient)
                .Include(t => t.BilledEntities);
        }

        /// <summary>
        /// Same eager loading for any InvoiceBase, without billed entities.
        /// </summary>
        public static IQueryable<InvoiceBase> IncludesForInvoiceBaseBalance(this IQueryable<InvoiceBase> query)
        {
            return query.Include(t => t.TransactionManagers)
                .Include(t => t.TransactionManagers.Select(m => m.Payment))
                .Include(t => t.TransactionManagers.Select(m => m.Adjustment))
                .Include(t => t.TransactionManagers.Select(m => m.Refund))
                .Include(t => t.Patient);
        }

        /// <summary>
        /// Returns order charges to an unbilled state for each listed invoice order that is only
        /// partly paid, and records what was paid per charge in RebillData. Each such invoice ends
        /// as Refund. Returns the ids of the orders handled, with repeats if an order appears in
        /// more than one invoice, and commits once at the end.
        /// </summary>
        public static List<int> Rebill(IEnumerable<int> invoiceIds, IUnitOfWork context)
        {
            var percentToFilter = 1;

            var ordersId = new List<int>();

            // Refund and Void invoices are skipped. The Include loads each billed entity's order
            // with its tests in the same query.
            foreach (var invoiceOrder in context.GetRepository<InvoiceOrder>().GetAll().Where(t => invoiceIds.Contains(t.Id) && t.Status != InvoiceBillingStatus.Refund && t.Status != InvoiceBillingStatus.Void).Include(t => t.BilledEntities.Select(b => b.BillableEntity.Order.Tests.Select(m => m.Test))))
            {
                // validar el porciento aplicable a la cuenta
                var percent = GetPercent(invoiceOrder);
                // GetPercent gives the paid share. Fully paid (1), overpaid with a negative share,
                // or invalid invoices are skipped. A null share (no patient) passes, because both
                // comparisons with null are false. Example: billed 200, balance 50 gives 0.75 and
                // is processed.
                if (percent >= percentToFilter || percent < 0) continue;

                foreach (var order in invoiceOrder.BilledEntities.Select(t => t.BillableEntity.Order)
                                            .Where(t => t != null)
                                            .Distinct())
                {
                    // Guardar el id de la orden para retornarlo posterior al proceso
                    ordersId.Add(order.Id);

                    var testBillingRuleIds = new List<int>();

                    foreach (var billedEntity in order.BilledEntities.Where(t => GetBilledEntityToRebill(t, invoiceOrder.Id)))
                    {
                        // Existing RebillData is matched by CPT code, then narrowed by the item
                        // keys for each billable type. For other types, such as BillingRule, the
                        // CPT code alone decides the match.
                        var found = order.RebillData.Where(t => t.CptCodeId == billedEntity.CptCodeId);
                        switch (billedEntity.BillableEntity.BillableType)
                        {
                            case BillableType.Exam:
                                found = found.Where(t => t.TestId.Value == billedEntity.BillableEntity.ItemId());
                                break;
                            case BillableType.AdditionalFee:
                                found = found.Where(t => t.AditionalFeeId == billedEntity.BillableEntity.ItemId());
                                break;
                            case BillableType.TravelFee:
                                found = found.Where(t => t.TravelFeeId == billedEntity.BillableEntity.ItemId());
                                break;
                            case BillableType.Procedure:
                                if (billedEntity.BillableEntity is BillableM2MOrderProcedure procedureBillable)
                                {
                                    found = found.Where(t => t.ProcedureId == procedureBillable.ItemId() && t.OtherTestId == procedureBillable.ProcedureTestId);
                                }

                                break;
                            case BillableType.Organism:
                                if (billedEntity.BillableEntity is BillableM2MOrderOrganism organismBillable)
                                {
                                    found = found.Where(t => t.OrganismId == organismBillable.ItemId() && t.OtherTestId == organismBillable.OrganismTestId);
                                }

                                break;
                            case BillableType.Sensitivity:
                                if (billedEntity.BillableEntity is BillableM2MOrderSensitivity sensitivityBillable)
                                {
                                    found = found.Where(t => t.SensitivityOrganismId == sensitivityBillable.ItemId() && t.OtherTestId == sensitivityBillable.OrganismTestId);
                                }

                                break;
                        }



                        // Reuses the first matching RebillData row, or inserts a new one tied to
                        // the order and CPT code.
                        var rebillData = found.FirstOrDefault();

                        if (rebillData == null)
                        {
                            rebillData = context.New<RebillData>();
                            context.Insert(rebillData);
                            rebillData.OrderId = order.Id;
                            rebillData.CptCodeId = billedEntity.CptCodeId;
                        }


                        rebillData.InvoiceOrderId = invoiceOrder.Id;
                        // With a share, paid equals price times share; without a patient, the
                        // entity's own Paid() is used, and RebilledPaid is then added. Example:
                        // price 100, share 0.75, RebilledPaid 10 gives 85.
                        rebillData.Paid = percent.HasValue ? billedEntity.Price * percent.Value : billedEntity.Paid();
                        var rebilledPaid = billedEntity.RebilledPaid;
                        rebillData.Paid += rebilledPaid;

                        // Stores the item key on the RebillData and sets the matching order item's
                        // billing level back to NotBilled so it can be invoiced again.
                        switch (billedEntity.BillableEntity.BillableType)
                        {
                            case BillableType.Exam:
                                rebillData.TestId = billedEntity.BillableEntity.ItemId();
                                order.Tests.FirstOrDefault(t => t.TestId == rebillData.TestId);
                                break;
                            case BillableType.BillingRule:
                                int testBillingRuleId = billedEntity.BillableEntity.ItemId();
                                if (!testBillingRuleIds.Contains(testBillingRuleId))
                                {
                                    testBillingRuleIds.Add(testBillingRuleId);
                                    order.Tests.Where(t => t.ContainsBillingRule(testBillingRuleId));
                                }
                                break;
                            case BillableType.TravelFee:
                                rebillData.TravelFeeId = billedEntity.BillableEntity.ItemId();
                                order.TravelFeeBillingLevel = BillChargeStatus.NotBilled;
                                break;
                            case BillableType.Procedure:
                                if (billedEntity.BillableEntity is BillableM2MOrderProcedure procedureBillable)
                                {
                                    rebillData.ProcedureId = procedureBillable.ItemId();
                                    rebillData.OtherTestId = procedureBillable.ProcedureTestId;

                                    var fullProcedure = order.Procedures().FirstOrDefault(t => t.ProcedureId == rebillData.ProcedureId && t.M2MOrderTest.TestId == procedureBillable.ProcedureTestId);

                                    if (fullProcedure != null)
                                    {
                                        fullProcedure.BillingLevel = BillChargeStatus.NotBilled;
                                    }
                                }

                                break;
                            case BillableType.Organism:
                                if (billedEntity.BillableEntity is BillableM2MOrderOrganism tempOrganismBillable)
                                {
                                    rebillData.OrganismId = tempOrganismBillable.ItemId();
                                    rebillData.OtherTestId = tempOrganismBillable.OrganismTestId;

                                    var fullOrganism = order.Organisms().FirstOrDefault(t => t.OrganismId == rebillData.OrganismId && t.MicrobiologyFinalResult.Parent.TestId == tempOrganismBillable.OrganismTestId);

                                    if (fullOrganism != null)
                                    {
                                        fullOrganism.BillingLevel = BillChargeStatus.NotBilled;
                                    }
                                }

                                break;
                            case BillableType.Sensitivity:
                                if (billedEntity.BillableEntity is BillableM2MOrderSensitivity tempSensitivityBillable)
                                {
                                    rebillData.SensitivityOrganismId = tempSensitivityBillable.ItemId();
                                    rebillData.OtherTestId = tempSensitivityBillable.OrganismTestId;

                                    var fullSentivity = order.Organisms().FirstOrDefault(t => t.OrganismId == rebillData.SensitivityOrganismId && t.MicrobiologyFinalResult.Parent.TestId == tempSensitivityBillable.OrganismTestId);

                                    if (fullSentivity != null)
                                    {
                                        fullSentivity.SensitivityBillingLevel = BillChargeStatus.NotBilled;
                                    }
                                }

                                break;
                        }

                        // set free exams and itemes as unbiled
                        foreach (var freeEntity in order.BilledEntitiesFree.ToArray())
                        {
                            switch (freeEntity.BillableType)
                            {
                                case BillableType.Exam:
                                    order.Tests.FirstOrDefault(t => t.TestId == freeEntity.ItemId);

                                    break;
                                case BillableType.TravelFee:
                                    order.TravelFeeBillingLevel = BillChargeStatus.NotBilled;
                                    break;
                                case BillableType.Procedure:
                                    var proc = order.Procedures().FirstOrDefault(t => t.ProcedureId == freeEntity.ItemId);
                                    if (proc != null)
                                    {
                                        proc.BillingLevel = BillChargeStatus.NotBilled;
                                    }
                                    break;
                                case BillableType.Organism:
                                    var organism = order.Organisms().FirstOrDefault(t => t.OrganismId == freeEntity.ItemId);
                                    if (organism != null)
                                    {
                                        organism.BillingLevel = BillChargeStatus.NotBilled;
                                    }
                                    break;
                                case BillableType.Sensitivity:
                                    var sentivity = order.Organisms().FirstOrDefault(t => t.OrganismId == freeEntity.ItemId);
                                    if (sentivity != null)
                                    {
                                        sentivity.SensitivityBillingLevel = BillChargeStatus.NotBilled;
                                    }
                                    break;
                            }
                            context.Delete(freeEntity);
                        }


                        // A Billed travel fee stays Billed only while the order still has a billed
                        // travel-fee entity; otherwise it becomes NotBilled.
                        if (order.TravelFeeBillingLevel == BillChargeStatus.Billed)
                        {
                            order.TravelFeeBillingLevel = order.BilledEntities.Any(t => t.BillableEntity.BillableType == BillableType.TravelFee) ? BillChargeStatus.Billed : BillChargeStatus.NotBilled;
                        }

                        var insuranceInvoiceBussinesObject = new InsuranceInvoiceBussinesObject(context);
                        // Resets the order's Split charges with no patient responsibility to
                        // InInvoice, then recomputes the order's billing status.
                        insuranceInvoiceBussinesObject.RefreshInvoiceChargesWithoutPatientResponsibility(order, BillableType.Split, BillChargeStatus.InInvoice, false);
                        order.UpdateBillingStatus();
                    }

                    // Runs after each order of the invoice has been processed.
                    invoiceOrder.Status = InvoiceBillingStatus.Refund;
                }
            }

            context.Commit();

            return ordersId;
        }

        /// <summary>
        /// When the entity's invoice has a BillTypeId, the entity must belong to this invoice and
        /// still have patient responsibility or a positive balance. Without a BillTypeId, belonging
        /// to the invoice is enough.
        /// </summary>
        private static bool GetBilledEntityToRebill(BilledEntity billedEntity, int invoiceOrderId)
        {
            return billedEntity.Invoice.BillTypeId.HasValue ? billedEntity.InvoiceId == invoiceOrderId && (billedEntity.PatientResponsibility > 0 || billedEntity.Balance() > 0) : billedEntity.InvoiceId == invoiceOrderId;
        }

        /// <summary>
        /// Returns the share of the billed amount already paid, or null when the invoice has no
        /// patient. A zero balance or zero billed amount gives 1. Example: billed 80, balance 20
        /// gives 60 / 80 = 0.75.
        /// </summary>
        private static decimal? GetPercent(InvoiceOrder invoiceOrder)
        {
            var percent = 1;
            if (invoiceOrder.PatientId != null)
            {
                var accountSummary = new InvoiceOrderBusinessObject(invoiceOrder).AccountSummary;
                var balance = accountSummary.Balance;
                if (balance == 0) return percent;
                var paid = accountSummary.BilledAmount - balance;
                return accountSummary.BilledAmount == 0 ? 1 : paid / accountSummary.BilledAmount;
            }

            return null;
        }


        /// <summary>
        /// True when any active invoice order is a delinquent patient debt as defined by the
        /// expression below.
        /// </summary>
        static public bool ExistDelinquentsPatients(this IUnitOfWork context)
        {
            return ExistInvoiceForPatientWithDebts(context);
        }

        static private bool ExistInvoiceForPatientWithDebts(IUnitOfWork context)
        {
            return context.GetRepository<InvoiceOrder>().GetActives().Any(BuildInvoiceForPatientWithDebtsExpression());
        }
        /// <summary>
        /// Matches invoice orders for unblocked patients that are PendingPayment or PastDue and
        /// dated more than 100 days before now. The cutoff is computed once, when the expression is
        /// built, and is fixed inside it.
        /// </summary>
        public static Expression<Func<InvoiceOrder, bool>> BuildInvoiceForPatientWithDebtsExpression()
        {
            var date = DateTime.Now.Subtract(new TimeSpan(100, 0, 0, 0));

            return t => t.Patient != null && !t.Patient.Blocked &&
                        (t.Status == InvoiceBillingStatus.PendingPayment ||
                         t.Status == InvoiceBillingStatus.PastDue) && t.Date < date;
        }

        /// <summary>
        /// True when any active invoice is a delinquent client debt as defined by the expression
        /// below.
        /// </summary>
        static public bool ExistDelinquentsClients(this IUnitOfWork context)
        {
            return ExistInvoiceForClientsWithDebts(context);
        }

        static private bool ExistInvoiceForClientsWithDebts(IUnitOfWork context)
        {
            return context.GetRepository<InvoiceBase>().GetActives().Any(BuildInvoiceForClientWithDebtsExpression());
        }

        /// <summary>
        /// Same 100-day rule as the patient version, applied to invoices with an unblocked client.
        /// </summary>
        public static Expression<Func<InvoiceBase, bool>> BuildInvoiceForClientWithDebtsExpression()
        {
            var date = DateTime.Now.Subtract(new TimeSpan(100, 0, 0, 0));

            return t => t.Client != null && !t.Client.Blocked &&
                        (t.Status == InvoiceBillingStatus.PendingPayment ||
                        t.Status == InvoiceBillingStatus.PastDue) && t.Date < date;
        }


        /// <summary>
        /// True when any invoice, active or not, qualifies for a collection letter.
        /// </summary>
        public static bool ExistPendingCollectionLatters(this IRepository<InvoiceBase> repository)
        {
            return repository.GetAll().Any(BuildPendingCollectionLettersExpression());
        }

        /// <summary>
        /// An invoice qualifies when its active, unblocked patient still owes money and it is older
        /// than a level's age without having reached that letter level. The levels are 30, 60 and
        /// 90 days before today's midnight. &amp;&amp; binds tighter than ||, so each age is paired
        /// with its own level. Example: a 65-day-old invoice at level 1 matches through the 60-day
        /// clause; at level 2 it waits until it passes 90 days.
        /// </summary>
        public static Expression<Func<InvoiceBase, bool>> BuildPendingCollectionLettersExpression()
        {
            var level1Date = DateTime.Today.Subtract(new TimeSpan(30, 0, 0, 0));
            var level2Date = DateTime.Today.Subtract(new TimeSpan(60, 0, 0, 0));
            var level3Date = DateTime.Today.Subtract(new TimeSpan(90, 0, 0, 0));

            return t => t.Patient != null && !t.Patient.Blocked && t.Patient.Active &&
                        (t.Status == InvoiceBillingStatus.PendingPayment ||
                         t.Status == InvoiceBillingStatus.PastDue) &&
                        (t.Date < level1Date && t.CollectionLatterLevel < 1 ||
                         t.Date < level2Date && t.CollectionLatterLevel < 2 ||
                         t.Date < level3Date && t.CollectionLatterLevel < 3);
        }

        /// <summary>
        /// Sums payment values dated from startDate to endDate inclusive on two sets of invoices.
        /// The first is invoice orders billing any order whose PatientClientId is in clientIds, and
        /// the second is per-diem invoices of those clients. Each payment in range on a matching
        /// invoice counts in full.
        /// </summary>
        public static decimal ClientSalesComission(this IEnumerable<int> clientIds, DateTime startDate, DateTime endDate, IUnitOfWork context)
        {
            // orderIds and payments stay as IQueryable, so they become subqueries of the sums
            // below and are not loaded into memory.
            var orderIds = context.GetRepository<Order>().GetAll()
                .Where(t => clientIds.Contains(t.PatientClientId)).Select(t => t.Id);

            var payments = context.GetRepository<Payment>().GetAll()
                .Where(t => t.Date >= startDate && t.Date <= endDate).Select(t => t.Id);

            var orderPayments = context.GetRepository<InvoiceOrder>().GetAll()
                .Where(t => t.BilledEntities.Any(b => b.OrderId.HasValue && orderIds.Contains(b.OrderId.Value)))
                .SelectMany(t => t.TransactionManagers)
                .Where(tm => tm.PaymentId.HasValue && payments.Contains(tm.PaymentId.Value))
                .Sum(tm => (decimal?)tm.PaymentValue);

            var perDiemPayments = context.GetRepository<InvoicePerDiem>().GetAll()
                .Where(t => t.ClientId.HasValue && clientIds.Contains(t.ClientId.Value))
                .SelectMany(t => t.TransactionManagers)
                .Where(tm => tm.PaymentId.HasValue && payments.Contains(tm.PaymentId.Value))
                .Sum(tm => (decimal?)tm.PaymentValue);

            return (orderPayments ?? 0) + (perDiemPayments ?? 0);
        }

        /// <summary>
        /// Overload that passes the clients' ids to the id-based version.
        /// </summary>
        public static decimal ClientSalesComission(this IEnumerable<Client> clients, DateTime startDate, DateTime endDate, IUnitOfWork context)
        {
            return clients.Select(t => t.Id).ClientSalesComission(startDate, endDate, context);
        }

        /// <summary>
        /// Removes every billed entity for the given orders from the invoice and records each one
        /// as InvoiceData on its order. Each order's charges are set back to NotBilled and its
        /// billing status is recomputed.
        /// </summary>
        public static void RemoveOrders(this InvoiceOrder invoice, IUnitOfWork context, IEnumerable<int> ordersId)
        {
            var rep = context.GetRepository<InvoiceData>();
            var currentContext = new InvoiceBaseBussinesLogic(context);
            foreach (var orderId in ordersId)
            {
                currentContext.SetInvoiceChargesStatus(orderId, invoice.Id, BillableType.Split, BillChargeStatus.NotBilled);
                // An order already tracked locally is used first, so pending changes on it are
                // kept. The repository lookup is the fallback.
                var order = context.GetRepository<Order>().Local.FirstOrDefault(m => m.Id == orderId) ??
                            context.GetRepository<Order>().GetById(orderId);
                // ToList copies the entities, because they are deleted while looping. The billable
                // entity is deleted before the billed entity that refers to it.
                foreach (var invoiceBilledEntity in invoice.BilledEntities.Where(t => t.BillableEntity.OrderId == orderId).ToList())
                {
                    var invoiceData = InvoiceDataHelper.CreateInvoiceData(rep,invoiceBilledEntity, orderId);
                    order.InvoiceDatas.Add(invoiceData);
                    context.Delete(invoiceBilledEntity.BillableEntity);
                    context.Delete(invoiceBilledEntity);
                }

                order.UpdateBillingStatus();
            }
        }

        public static int AddressMaxLenth
        {
            // Fixed maximum address length of 55.
            get { return 55; }
        }

        /// <summary>
        /// Adds each test's id and all its parent ids to testIds unless already present, so the
        /// caller's collection grows without repeats. Example: test 7 with parents 3 and 4 turns
        /// {3} into {3, 7, 4}.
        /// </summary>
        public static void CheckBillingRuleTests(this IEnumerable<M2MOrderTest> tests, ICollection<int> testIds)
        {
            foreach (var test in tests)
            {
                if (!testIds.Contains(test.TestId))
                {
                    testIds.Add(test.TestId);
                }
                foreach (var parenId in test.GetParentIds().Where(parenId => !testIds.Contains(parenId)))
                {
                    testIds.Add(parenId);
                }
            }
        }
    }
}
