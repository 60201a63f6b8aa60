/*
 * Propagates one billing status (BillChargeStatus) to every record that tracks a charge on an
 * order: the order-side rows (order tests, additional fees, the order's travel fee, microbiology
 * organisms and sensitivities, procedures) and the matching InvoiceData rows. SetChargeWithStatus
 * reads a flag value and runs one paired "order row plus invoice row" update for each flag set.
 * SetInvoiceChargesStatus starts from the BilledEntity rows of one invoice and feeds each billed
 * item back into SetChargeWithStatus. Changes are only marked through IUnitOfWork.Update. Nothing
 * here commits them, so the caller owns saving the unit of work.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice
{
    /// <summary>
    /// Stateless apart from the injected unit of work, so every public call reads and writes
    /// through that one shared context and sees its tracked, unsaved changes.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InvoiceBaseBussinesLogic
    {
        /// <summary>
        /// Source of every repository and the sink for every Update call; all changes made by one
        /// instance land in this same unit of work.
        /// </summary>
        private readonly IUnitOfWork _context;

        public InvoiceBaseBussinesLogic(IUnitOfWork context)
        {
            // A null unit of work fails at construction rather than on the first billing call.
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        /// <summary>
        /// Sets the billing status of one charge on both the order and the invoice side. The
        /// meaning of referenceId depends on the flag: test id, additional fee id, organism or
        /// sensitivity organism id, procedure id or billing rule id, and it is ignored for travel
        /// fees. foreignId is the owning test id and is used only for organism, sensitivity and
        /// procedure charges.
        /// </summary>
        public void SetChargeWithStatus(
            int orderId,
            int referenceId,
            int? foreignId,
            BillableType type,
            BillChargeStatus status)
        {
            // The checks are not exclusive: a combined flag value runs every matching branch in
            // this order, with the same referenceId read differently by each. For example Test |
            // BillingRule with referenceId 5 updates test 5 and then billing rule 5.
            if (type.HasFlag(BillableType.Test))
                SetTestChargeStatus(orderId, referenceId, status);

            if (type.HasFlag(BillableType.AdditionalFee))
                SetAdditionalFeeChargeStatus(orderId, referenceId, status);

            if (type.HasFlag(BillableType.TravelFee))
                SetTravelFeeChargeStatus(orderId, status);

            // Arguments are passed as (foreignId, referenceId) to match the helpers' (testId,
            // organismId) order; the same swap applies to sensitivity and procedure.
            if (type.HasFlag(BillableType.Organism))
                SetOrganismChargeStatus(orderId, foreignId, referenceId, status);

            if (type.HasFlag(BillableType.Sensitivity))
                SetSensitivityChargeStatus(orderId, foreignId, referenceId, status);

            if (type.HasFlag(BillableType.Procedure))
                SetProcedureChargeStatus(orderId, foreignId, referenceId, status);

            // Runs last, so anything it writes overrides what the earlier branches set for the
            // same tests in this call.
            if (type.HasFlag(BillableType.BillingRule))
            {
                SetTestBillingRuleChargeStatus(orderId, referenceId, status);

                // Looks in the tracked Local set first so an order already loaded, possibly with
                // unsaved edits, is reused; only when it is not tracked is it fetched by id.
                var order = _context.GetRepository<Order>()
                    .Local
                    .FirstOrDefault(m => m.Id == orderId) ?? _context.GetRepository<Order>().GetById(orderId);
                // Without an order the rule's own rows are already updated above, but no linked
                // tests are touched.
                if (order == null) return;
                // handelt billed items from that billing rule
                var tests = order.NotCancelledTests()
                    .Where(m => m.TestBillingRules.Any(r => r.Id == referenceId));
                foreach (var testItem in tests)
                {
                    // These tests are always set to Billed, whatever status was passed in. For
                    // example, a call with status WillNotBeBilled for rule 7 still marks every
                    // not-cancelled test tied to rule 7, and each of its parents, as Billed.
                    SetChargeWithStatus(order.Id, testItem.TestId, null, BillableType.Test, BillChargeStatus.Billed);
                    // Parent tests of a rule-linked test are marked too, so a panel and its
                    // members end up with the same level.
                    foreach (var id in testItem.GetParentIds())
                        SetChargeWithStatus(order.Id, id, null, BillableType.Test, BillChargeStatus.Billed);
                }
            }
        }

        /// <summary>
        /// Invoice-level counterpart of SetChargeWithStatus: for each flag set, finds what the
        /// given invoice billed for the order and reapplies the status to each of those items
        /// through SetChargeWithStatus.
        /// </summary>
        public void SetInvoiceChargesStatus(int orderId,
            int invoiceId,
            BillableType type,
            BillChargeStatus status)
        {
            if (type.HasFlag(BillableType.Test))
                SetInvoiceTestChargesStatus(orderId, invoiceId, status);

            if (type.HasFlag(BillableType.AdditionalFee))
                SetInvoiceAdditionalFeeChargesStatus(orderId, invoiceId, status);

            if (type.HasFlag(BillableType.TravelFee))
                SetInvoiceTravelFeeChargesStatus(orderId, invoiceId, status);

            if (type.HasFlag(BillableType.Organism))
                SetInvoiceOrganismChargesStatus(orderId, invoiceId, status);

            if (type.HasFlag(BillableType.Sensitivity))
                SetInvoiceSensitivityChargesStatus(orderId, invoiceId, status);

            if (type.HasFlag(BillableType.Procedure))
                SetInvoiceProcedureChargesStatus(orderId, invoiceId, status);

            if (type.HasFlag(BillableType.BillingRule))
                SetInvoiceTestBillingRuleChargesStatus(orderId, invoiceId, status);
        }

        private void SetInvoiceTestChargesStatus(
            int orderId,
            int invoiceId,
            BillChargeStatus status)
        {
            // BilledEntity links an order and invoice to a polymorphic billable; OfType keeps only
            // the test kind, so each of these invoice helpers sees just its own item type.
            var items = _context.GetRepository<BilledEntity>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.InvoiceId == invoiceId)
                .Select(m => m.BillableEntity)
                .OfType<BillableM2MOrderTest>();

            foreach (var item in items)
            {
                // The flags come from the stored item, not from the caller's type argument, so the
                // per-item dispatch follows what was actually billed.
                SetChargeWithStatus(orderId, item.TestId, null, item.BillableType, status);
                // set parent levels
                if (status == BillChargeStatus.WillNotBeBilled)
                {
                    // Same tracked-first lookup as in SetChargeWithStatus, repeated for every
                    // item, which returns the already tracked order after the first fetch.
                    var order = _context.GetRepository<Order>()
                        .Local
                        .FirstOrDefault(m => m.Id == orderId)
                        ?? _context.GetRepository<Order>().GetById(orderId);
                    // Breadth-first walk over the test's children found through ParentTestId among
                    // all order tests, cancelled ones included, setting each visited test to the
                    // same status.
                    item.Test.BFS(
                        root => order.Tests.Where(m => m.ParentTestId == root.Id).Select(m => m.Test),
                        (cur, par, deep) => SetChargeWithStatus(orderId, cur.Id, null, BillableType.Test, status));
                    // Second, depth-first walk limited to not-cancelled tests. The callback stops
                    // the walk when it reaches a null test instead of dereferencing it.
                    item.Test.DFS(
                        root => order.NotCancelledTests().Where(m => m.ParentTestId == root.Id).Select(m => m.Test),
                        (cur, par, deep) =>
                        {
                            if (cur == null) return WalkCommand.Break;
                            SetChargeWithStatus(orderId, cur.Id, null, BillableType.Test, status);
                            return WalkCommand.Continue;
                        });
                }
            }
        }

        private void SetInvoiceAdditionalFeeChargesStatus(
            int orderId,
            int invoiceId,
            BillChargeStatus status)
        {
            var items = _context.GetRepository<BilledEntity>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.InvoiceId == invoiceId)
                .Select(m => m.BillableEntity)
                .OfType<BillableM2MOrderAdditionaFee>();

            foreach (var item in items)
            {
                SetChargeWithStatus(orderId, item.AditionalFeeId, null, item.BillableType, status);
            }
        }

        private void SetInvoiceTravelFeeChargesStatus(
            int orderId,
            int invoiceId,
            BillChargeStatus status)
        {
            var items = _context.GetRepository<BilledEntity>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.InvoiceId == invoiceId)
                .Select(m => m.BillableEntity)
                .OfType<BillableM2MOrderTravelFee>();

            foreach (var item in items)
            {
                // The id passed here is not used by the travel fee branch, which works per order,
                // so the 0 fallback for a missing TravelFeeId has no effect on which rows change.
                SetChargeWithStatus(orderId, item.TravelFeeId ?? 0, null, item.BillableType, status);
            }
        }

        private void SetInvoiceOrganismChargesStatus(
            int orderId,
            int invoiceId,
            BillChargeStatus status)
        {
            var items = _context.GetRepository<BilledEntity>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.InvoiceId == invoiceId)
                .Select(m => m.BillableEntity)
                .OfType<BillableM2MOrderOrganism>();

            foreach (var item in items)
            {
                // OrganismTestId becomes foreignId, the test the organism result belongs to.
                SetChargeWithStatus(orderId, item.OrganismId, item.OrganismTestId, item.BillableType, status);
            }
        }

        private void SetInvoiceSensitivityChargesStatus(
            int orderId,
            int invoiceId,
            BillChargeStatus status)
        {
            var items = _context.GetRepository<BilledEntity>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.InvoiceId == invoiceId)
                .Select(m => m.BillableEntity)
                .OfType<BillableM2MOrderSensitivity>();

            foreach (var item in items)
            {
                // A missing SensitivityOrganismId becomes 0, so only rows stored with organism id
                // 0 would match.
                SetChargeWithStatus(
                    orderId,
                    item.SensitivityOrganismId ?? 0,
                    item.OrganismTestId,
                    item.BillableType,
                    status);
            }
        }

        private void SetInvoiceProcedureChargesStatus(
            int orderId,
            int invoiceId,
            BillChargeStatus status)
        {
            var items = _context.GetRepository<BilledEntity>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.InvoiceId == invoiceId)
                .Select(m => m.BillableEntity)
                .OfType<BillableM2MOrderProcedure>();

            foreach (var item in items)
            {
                // ProcedureTestId becomes foreignId, the order test the procedure hangs off.
                SetChargeWithStatus(
                    orderId,
                    item.ProcedureId,
                    item.ProcedureTestId,
                    item.BillableType,
                    status);
            }
        }

        private void SetInvoiceTestBillingRuleChargesStatus(
            int orderId,
            int invoiceId,
            BillChargeStatus status)
        {
            var items = _context.GetRepository<BilledEntity>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.InvoiceId == invoiceId)
                .Select(m => m.BillableEntity)
                .OfType<BillableBillingRule>();

            foreach (var rule in items)
            {
                // For each rule billed on the invoice, picks the not-cancelled order tests linked
                // to that rule. Only these tests get the status here; the rule's own rows are not
                // updated by this path.
                var tests = _context.GetRepository<M2MOrderTest>().GetAll(false)
                    .Where(m => !m.Cancelled && m.OrderId == orderId
                        && m.TestBillingRules.Any(r => r.Id == rule.TestBillingRuleId));
                foreach (var test in tests)
                {
                    // Passed as a plain Test, so this call does not reach the BillingRule branch.
                    SetChargeWithStatus(orderId, test.TestId, null, BillableType.Test, status);
                }
            }
        }

        #region Helpers

        #region Test

        /// <summary>
        /// Both sides use the same filter on order and test id, so order and invoice stay aligned
        /// for that test.
        /// </summary>
        private void SetTestChargeStatus(
            int orderId,
            int testId,
            BillChargeStatus status)
        {
            SetTestOrderChargeStatus(orderId, testId, status);
            SetTestInvoiceChargeStatus(orderId, testId, status);
        }

        private void SetTestOrderChargeStatus(
            int orderId,
            int testId,
            BillChargeStatus status)
        {
            // Only the first matching order-test row is changed, and rows already at the target
            // status are skipped. A repeat call with the same status therefore finds nothing and
            // does no update.
            var order = _context.GetRepository<M2MOrderTest>()
                .GetAll(false)
                .FirstOrDefault(m => m.OrderId == orderId && m.TestId == testId && m.BillingLevel != status);
            if (order == null) return;

            order.BillingLevel = status;
            // Marks the entity as modified in the unit of work; persistence happens when the
            // caller saves.
            _context.Update(order);
        }

        private void SetTestInvoiceChargeStatus(
            int orderId,
            int testId,
            BillChargeStatus status)
        {
            // Like the order side, only the first matching invoice row for the test is changed.
            var invoiceTest = _context.GetRepository<InvoiceData>().GetAll(false)
                .FirstOrDefault(m => m.OrderId == orderId && m.TestId == testId && m.Status != status);
            if (invoiceTest == null) return;

            invoiceTest.Status = status;
            _context.Update(invoiceTest);
        }

        #endregion Test

        #region Additional Fee

        private void SetAdditionalFeeChargeStatus(
            int orderId,
            int additionalFeeId,
            BillChargeStatus status)
        {
            SetOrderAdditionalFeeChargeStatus(orderId, additionalFeeId, status);
            SetInvoiceAdditionalFeeChargeStatus(orderId, additionalFeeId, status);
        }

        private void SetOrderAdditionalFeeChargeStatus(
            int orderId,
            int additionalFeeId,
            BillChargeStatus status)
        {
            // Unlike tests, every matching fee row on the order is updated, so a fee listed more
            // than once changes on each row.
            var additionalFees = _context.GetRepository<M2MOrderAdditionalFees>().GetAll(false)
                .Where(m => m.AditionalFeeId == additionalFeeId && m.OrderId == orderId
                    && m.BillingLevel != status);
            foreach (var item in additionalFees)
            {
                item.BillingLevel = status;
                _context.Update(item);
            }
        }

        private void SetInvoiceAdditionalFeeChargeStatus(
            int orderId,
            int additionalFeeId,
            BillChargeStatus status)
        {
            var items = _context.GetRepository<InvoiceData>().GetAll(false)
                .Where(m => m.AditionalFeeId == additionalFeeId && m.OrderId == orderId && m.Status != status);

            foreach (var item in items)
            {
                item.Status = status;
                _context.Update(item);
            }
        }

        #endregion Additional Fee

        #region Travel Fee

        /// <summary>
        /// Travel fees are tracked once per order, so no fee id is needed to find them.
        /// </summary>
        private void SetTravelFeeChargeStatus(
            int orderId,
            BillChargeStatus status)
        {
            SetOrderTravelFeeChargeStatus(orderId, status);
            SetInvoiceTravelFeeChargeStatus(orderId, status);
        }

        private void SetOrderTravelFeeChargeStatus(
            int orderId,
            BillChargeStatus status)
        {
            // The level lives on the order entity itself; the same tracked-first lookup avoids
            // loading a second copy.
            var order = _context.GetRepository<Order>()
                .Local
                .FirstOrDefault(o => o.Id == orderId)
                ?? _context.GetRepository<Order>().GetById(orderId);
            if (order == null) return;

            order.TravelFeeBillingLevel = status;
            _context.Update(order);
        }

        private void SetInvoiceTravelFeeChargeStatus(
            int orderId,
            BillChargeStatus status)
        {
            // Picks the first invoice row of the order that carries any travel fee.
            var order = _context.GetRepository<InvoiceData>().GetAll(false)
                .FirstOrDefault(m => m.OrderId == orderId && m.TravelFeeId != null && m.Status != status);
            if (order == null) return;

            order.Status = status;
            _context.Update(order);
        }

        #endregion Travel Fee

        #region Organism

        private void SetOrganismChargeStatus(
            int orderId,
            int? testId,
            int organismId,
            BillChargeStatus status)
        {
            SetOrderOrganismChargeStatus(orderId, testId, organismId, status);
            SetInvoiceOrganismChargeStatus(orderId, testId, organismId, status);
        }

        private void SetOrderOrganismChargeStatus(
            int orderId,
            int? testId,
            int organismId,
            BillChargeStatus status)
        {
            // Organism results are reached through their final result's parent, which supplies the
            // order and test they belong to.
            var organisms = _context.GetRepository<M2MOrganismMicrobiologyFinalResult>().GetAll(false)
                .Where(m => m.OrganismId == organismId
                    && m.MicrobiologyFinalResult.Parent.OrderId == orderId
                    && m.MicrobiologyFinalResult.Parent.TestId == testId && m.BillingLevel != status);
            foreach (var item in organisms)
            {
                item.BillingLevel = status;
                _context.Update(item);
            }
        }

        private void SetInvoiceOrganismChargeStatus(
            int orderId,
            int? testId,
            int organismId,
            BillChargeStatus status)
        {
            // Invoice rows store the owning test in OtherTestId, which is matched against the
            // testId passed in.
            var items = _context.GetRepository<InvoiceData>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.OrganismId == organismId
                    && m.OtherTestId == testId && m.Status != status);
            foreach (var item in items)
            {
                item.Status = status;
                _context.Update(item);
            }
        }

        #endregion Organism

        #region Sensitivity

        private void SetSensitivityChargeStatus(
            int orderId,
            int? testId,
            int organismId,
            BillChargeStatus status)
        {
            SetOrderSensitivityChargeStatus(orderId, testId, organismId, status);
            SetInvoiceSensitivityChargeStatus(orderId, testId, organismId, status);
        }

        private void SetOrderSensitivityChargeStatus(
            int orderId,
            int? testId,
            int sensitivityOrganismId,
            BillChargeStatus status)
        {
            // Rows are selected by comparing BillingLevel with the status.
            var sentitivities = _context.GetRepository<M2MOrganismMicrobiologyFinalResult>().GetAll(false)
                .Where(m => m.OrganismId == sensitivityOrganismId
                    && m.MicrobiologyFinalResult.Parent.TestId == testId
                    && m.MicrobiologyFinalResult.Parent.OrderId == orderId && m.BillingLevel != status);
            foreach (var item in sentitivities)
            {
                // Writes the sensitivity level field, which is separate from the organism's
                // BillingLevel set by the organism branch.
                item.SensitivityBillingLevel = status;
                _context.Update(item);
            }
        }

        private void SetInvoiceSensitivityChargeStatus(
            int orderId,
            int? testId,
            int sensitivityOrganismId,
            BillChargeStatus status)
        {
            var sentitivities = _context.GetRepository<InvoiceData>().GetAll(false)
                .Where(m => m.OrderId == orderId
                    && m.OtherTestId == testId
                    && m.SensitivityOrganismId == sensitivityOrganismId
                    && m.Status != status);
            foreach (var item in sentitivities)
            {
                item.Status = status;
                _context.Update(item);
            }
        }

        #endregion Sensitivity

        #region Procedure

        private void SetProcedureChargeStatus(
            int orderId,
            int? testId,
            int procedureId,
            BillChargeStatus status)
        {
            SetProcedureOrderChargeStatus(orderId, testId, procedureId, status);
            SetProcedureInvoiceChargeStatus(orderId, testId, procedureId, status);
        }

        private void SetProcedureOrderChargeStatus(
            int orderId,
            int? testId,
            int procedureId,
            BillChargeStatus status)
        {
            // Procedures are matched through their order test, so the same procedure on another
            // test of the order is left alone.
            var procedures = _context.GetRepository<M2MProcedureM2MOrderTest>().GetAll(false)
                .Where(m => m.ProcedureId == procedureId
                    && m.M2MOrderTest.OrderId == orderId
                    && m.M2MOrderTest.TestId == testId && m.BillingLevel != status);
            foreach (var item in procedures)
            {
                item.BillingLevel = status;
                _context.Update(item);
            }
        }

        private void SetProcedureInvoiceChargeStatus(
            int orderId,
            int? testId,
            int procedureId,
            BillChargeStatus status)
        {
            var procedures = _context.GetRepository<InvoiceData>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.OtherTestId == testId
                    && m.ProcedureId == procedureId && m.Status != status);
            foreach (var item in procedures)
            {
                item.Status = status;
                _context.Update(item);
            }
        }

        #endregion Procedure

        #region Test Billing Rule

        private void SetTestBillingRuleChargeStatus(
            int orderId,
            int billingRuleId,
            BillChargeStatus status)
        {
            SetOrderTestBillingRuleChargeStatus(orderId, billingRuleId, status);
            SetInvoiceTestBillingRuleChargeStatus(orderId, billingRuleId, status);
        }

        private void SetOrderTestBillingRuleChargeStatus(
            int orderId,
            int billingRuleId,
            BillChargeStatus status)
        {
            // handelt billed items from that billing rule
            var tests = _context.GetRepository<M2MOrderTest>()
                .GetAll(false)
                .Where(m => m.OrderId == orderId
                    && m.TestBillingRules.Any(r => r.Id == billingRuleId)
                    && m.BillingLevel != status);

            // Each linked test is set through SetTestOrderChargeStatus, which rechecks and skips
            // rows already at the status. Cancelled tests are not excluded here, unlike the
            // not-cancelled filter in SetChargeWithStatus.
            foreach (var test in tests)
            {
                SetTestOrderChargeStatus(orderId, test.TestId, status);
                // Parents get the same status on the order side only; their invoice rows are not
                // touched by this loop.
                foreach (var id in test.GetParentIds())
                {
                    SetTestOrderChargeStatus(orderId, id, status);
                }
            }
        }

        private void SetInvoiceTestBillingRuleChargeStatus(
            int orderId,
            int billingRuleId,
            BillChargeStatus status)
        {
            // Invoice rows record the rule directly in TestBillingRuleId, so no test lookup is
            // needed on this side.
            var invoiceItems = _context.GetRepository<InvoiceData>().GetAll(false)
                .Where(m => m.OrderId == orderId && m.TestBillingRuleId == billingRuleId && m.Status != status);

            foreach (var invoiceItem in invoiceItems)
            {
                invoiceItem.Status = status;
                _context.Update(invoiceItem);
            }
        }

        #endregion Test Billing Rule

        #endregion Helpers
    }
}
