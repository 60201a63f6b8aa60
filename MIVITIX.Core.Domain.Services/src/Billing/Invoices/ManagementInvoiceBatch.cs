/*
 * Splits each order's insurance charges into numbered charge batches, then can move linked CPT
 * charges out into new batches of their own. ProcessInsuranceOrder fills the batches for one
 * order. The two compatibility methods scan batches for a parent CPT code that shares a batch with
 * its child codes, and the private relocation helpers move those child charges into fresh batches
 * numbered above the current highest. All of them share _batchList, so the compatibility passes
 * only see batches already built by ProcessInsuranceOrder.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    class ManagementInvoiceBatch
    {
        /// <summary>
        /// Passed unchanged as the first argument to every batch constructor in AddNewBatch.
        /// </summary>
        private readonly int _maxDx;
        /// <summary>
        /// Holds batches from all orders, and numbering restarts per order, so a batch is
        /// identified by BatchNumber together with OrderId.
        /// </summary>
        private List<IChargeBatch> _batchList;
        private BillingSettingCPTCode _billingSettingCPTCode;

        public ManagementInvoiceBatch(int maxDx, BillingSettingCPTCode billingSettingCPTCode)
        {
            _batchList = new List<IChargeBatch>();
            _maxDx = maxDx;
            _billingSettingCPTCode = billingSettingCPTCode;
        }

        public List<IChargeBatch> BatchList
        {
            get
            {
                // A new list is built on each read, so adding to or removing from it leaves
                // _batchList unchanged.
                return _batchList
                    .Where(t => t.Charges != null &&
                        t.Charges.All(c => c.Id > 0))
                    .ToList();
            }
        }

        public List<IChargeBatch> InvalidBatchList
        {
            get
            {
                // A batch is listed here when its Charges are null or empty, or when any charge
                // still has Id 0.
                return _batchList
                    .Where(t => t.Charges == null ||
                        !t.Charges.Any() ||
                        t.Charges.Any(c => c.Id == 0))
                    .ToList();
            }
        }

        public void ProcessInsuranceOrder(int orderId, IEnumerable<ChargeInsuranceDTO> orderCharges)
        {
            // Batch 1 is created before any charge is looked at, so an order with no charges still
            // leaves one empty batch.
            int currentBatch = 1;
            _batchList.Add(AddNewBatch(_maxDx, currentBatch, orderId));
            foreach (var charge in orderCharges)
            {
                bool added = false;
                // Only this order's batches are tried, in the order they were added, and the first
                // one that is not full and whose Add returns true takes the charge. Example: if
                // batch 1 refuses a charge, batch 2 is created holding it, and the next charge is
                // offered to batch 1 first again.
                foreach (var batch in _batchList.Where(t => t.OrderId == orderId))
                {
                    if (!batch.Fully)
                    {
                        added = batch.Add(charge);

                        if (added)
                            break;
                    }
                }

                if (!added)
                {
                    var newBatch = AddNewBatch(_maxDx, ++currentBatch, orderId); 
                    newBatch.Add(charge);
                    _batchList.Add(newBatch);
                }
            }
        }

        /// <summary>
        /// cptCodes maps a parent CPT code id to its child code ids. When a batch holds a parent
        /// charge and any of its child charges, those child charges move to a new batch and the
        /// parent stays. Example: with {10: [20, 30]} and a batch holding codes 10, 20 and 30, the
        /// charges with 20 and 30 go to one new batch.
        /// </summary>
        public void ProcessCompatibilityCptCodes(Dictionary<int, List<int>> cptCodes)
        {
            // guard
            if (_batchList.Count == 0 || !cptCodes.Any())
                return;

            // to hold the charges that need to be moved to new batch
            var batchToCreate = new Dictionary<int, List<ChargeInsuranceDTO>>();
            var cptCodeIds = cptCodes.Select(t => t.Key);

            // Iterates a copy because relocation after each batch appends to _batchList; batches
            // added during this pass are not scanned.
            foreach (var batch in _batchList.ToList())
            {
                var foundCPTCodeIds = new List<int>();
                foreach (var cpt in batch.Charges.Where(t => t.CptCodeId.HasValue && cptCodeIds.Contains(t.CptCodeId.Value)))
                {
                    // foundCPTCodeIds holds child codes already gathered from this batch, so a
                    // parent code that was itself gathered as a child is not processed again.
                    if (foundCPTCodeIds.Contains(cpt.CptCodeId.Value)) continue;
                    var tempChildCptCodes = cptCodes[cpt.CptCodeId.Value];
                    // A parent with none of its children in the same batch needs no split.
                    if (!batch.Charges.Any(t => t.CptCodeId.HasValue && tempChildCptCodes.Contains(t.CptCodeId.Value))) continue;
                    // new
                    if (!batchToCreate.ContainsKey(cpt.Batch))
                    {
                        // Keyed by the charge's Batch value, which the relocation helper matches
                        // against BatchNumber to find the source batch.
                        batchToCreate.Add(cpt.Batch, batch.Charges.Where(t => t.CptCodeId.HasValue && tempChildCptCodes.Contains(t.CptCodeId.Value)).ToList());
                        foundCPTCodeIds.AddRange(tempChildCptCodes);
                    }
                    // existing
                    else 
                    {
                        batchToCreate[cpt.Batch].AddRange(batch.Charges.Where(t => t.CptCodeId.HasValue && tempChildCptCodes.Contains(t.CptCodeId.Value)).ToList());
                        foundCPTCodeIds.AddRange(tempChildCptCodes);
                    }
                }
                if (batchToCreate.Any())
                {
                    CreateNewBatchForRelocationCharges(batchToCreate);
                    // Clearing after each relocation keeps these charges from being moved a second
                    // time when the next batch is relocated.
                    batchToCreate.Clear();
                }
            }

            if (batchToCreate.Any())
                CreateNewBatchForRelocationCharges(batchToCreate);
        }

        private void CreateNewBatchForRelocationCharges(Dictionary<int, List<ChargeInsuranceDTO>> batchToCreate)
        {
            // New numbers start above the highest BatchNumber across all orders. Example: existing
            // batches 1 and 2 for one order and 1 for another give new batches 3, 4 and so on.
            int currentBatch = _batchList.Max(t => t.BatchNumber);
            foreach (var item in batchToCreate)
            {
                // Each list holds at least one charge, because entries are only added after the
                // Any check finds a child charge, so First does not throw.
                var orderId = item.Value.First().OrderId;
                var newBatch = AddNewBatch(_maxDx, ++currentBatch, orderId); 

                // move charges
                var batchList = _batchList.Where(b => b.BatchNumber == item.Key && b.OrderId == orderId);
                // The batch number alone can repeat across orders, so the order id narrows the
                // match, and zero or several matches stop the move with an exception.
                if (batchList.Count() != 1)
                    throw new System.InvalidOperationException($"Expected exactly one batch with BatchNumber={item.Key} and OrderId={orderId}, but found {batchList.Count()}.");
                var batch = batchList.Single();
                foreach (var charge in item.Value)
                {
                    // The charge is taken straight off the source batch's Charges list, while the
                    // new batch receives it through Add.
                    batch.Charges.Remove(charge);
                    newBatch.Add(charge); // encapsulation
                }

                _batchList.Add(newBatch);
            }
        }

        /// <summary>
        /// Groups charges as ProcessCompatibilityCptCodes does, but keys also carry the order id.
        /// Every batch is scanned before any charge moves, so the loop can run over _batchList
        /// itself.
        /// </summary>
        public void ProcessCompatibilityCptCodesByOrder(Dictionary<int, List<int>> cptCodes)
        {
            if (_batchList.Count == 0 || !cptCodes.Any())
                return;

            var batchToCreate = new Dictionary<(int, int), List<ChargeInsuranceDTO>>();
            var cptCodeIds = cptCodes.Select(t => t.Key);

            foreach (var batch in _batchList)
            {
                var foundCPTCodeIds = new List<int>();
                foreach (var cpt in batch.Charges.Where(t => t.CptCodeId.HasValue && cptCodeIds.Contains(t.CptCodeId.Value)))
                {
                    if (foundCPTCodeIds.Contains(cpt.CptCodeId.Value)) continue;

                    var tempChildCptCodes = cptCodes[cpt.CptCodeId.Value];
                    if (!batch.Charges.Any(t => t.CptCodeId.HasValue && tempChildCptCodes.Contains(t.CptCodeId.Value))) continue;

                    // Pairing the batch number with the order id keeps same-numbered batches of
                    // different orders in separate entries.
                    var key = (cpt.Batch, cpt.OrderId);

                    if (!batchToCreate.ContainsKey(key))
                    {
                        batchToCreate.Add(key, batch.Charges.Where(t => t.CptCodeId.HasValue && tempChildCptCodes.Contains(t.CptCodeId.Value)).ToList());
                        foundCPTCodeIds.AddRange(tempChildCptCodes);
                    }
                    else
                    {
                        batchToCreate[key].AddRange(batch.Charges.Where(t => t.CptCodeId.HasValue && tempChildCptCodes.Contains(t.CptCodeId.Value)).ToList());
                        foundCPTCodeIds.AddRange(tempChildCptCodes);
                    }
                }
            }

            if (batchToCreate.Any())
                CreateNewBatchForRelocationChargesByOrder(batchToCreate);
        }

        private void CreateNewBatchForRelocationChargesByOrder(Dictionary<(int BatchNumber, int OrderId), List<ChargeInsuranceDTO>> batchToCreate)
        {
            // guard
            if (batchToCreate == null || batchToCreate.Count == 0)
                return;

            if (_batchList == null || _batchList.Count == 0)
                return;

            // base on tracked batch numbers
            int currentBatch = _batchList.Max(t => t.BatchNumber);
            foreach (var item in batchToCreate)
            {
                var (sourceBatchNumber, orderId) = item.Key;
                // A null list is treated as empty and the entry is skipped.
                var chargesToMove = item.Value ?? new List<ChargeInsuranceDTO>();

                if (chargesToMove.Count == 0)
                    continue;

                // The new batch takes the key's order id, so every charge in the list must belong
                // to that order.
                if (chargesToMove.Any(c => c.OrderId != orderId))
                    throw new System.InvalidOperationException(
                        $"Charges list contains multiple OrderId values. Expected OrderId={orderId} for key (BatchNumber={sourceBatchNumber}, OrderId={orderId}).");

                var newBatch = AddNewBatch(_maxDx, ++currentBatch, orderId);

                // match batches in scope: same BatchNumber + same OrderId
                var batchList = _batchList
                    .Where(b => b.BatchNumber == sourceBatchNumber && b.OrderId == orderId)
                    .ToList();

                // Zero or several matching batches leave the move undefined, so an exception is
                // thrown instead.
                if (batchList.Count != 1)
                    throw new System.InvalidOperationException(
                        $"Expected exactly one batch with BatchNumber={sourceBatchNumber} and OrderId={orderId}, but found {batchList.Count}.");

                var sourceBatch = batchList[0];

                foreach (var charge in chargesToMove)
                {
                    sourceBatch.Charges.Remove(charge);
                    newBatch.Add(charge);
                }

                _batchList.Add(newBatch);
            }
        }

        /// <summary>
        /// PerBatch and PerOrder settings give a ChargeBatchDuplicateCPTCode, and every other
        /// setting gives a ChargeBatch. Both get the same max value, batch number and order id.
        /// </summary>
        private IChargeBatch AddNewBatch(int max, int batch, int orderId)
        {
            IChargeBatch newBatch;
            switch (_billingSettingCPTCode)
            {
                case BillingSettingCPTCode.PerBatch:
                case BillingSettingCPTCode.PerOrder:
                    newBatch = new ChargeBatchDuplicateCPTCode(max, batch, orderId);
                    break;
                default:
                    newBatch = new ChargeBatch(max, batch, orderId);
                    break;
            }

            return newBatch;
        }
    }
}
