/*
 * Builds the set of items to transmit from a filter, marks the listed call order results with the
 * user who holds each transmit lock before acquiring those locks, and releases the grid's
 * resources on disposal. The filter's result IDs take precedence over its order IDs when choosing
 * which transmission item type to build.
 */
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        #region Methods

        /// <summary>
        /// Only one source is used: if the filter holds any result IDs, its order IDs are ignored.
        /// Both branches copy the same test-type and attention settings and always include pending
        /// results.
        /// </summary>
        private static TransmissionItems BuildTransmissionItems(IUnitOfWork unitOfWork, TransmissionFilter transmissionItemsDto)
        {
            if (transmissionItemsDto.Results.Any())
            {
                var orderTest = new OrderTestTransmissionItems(unitOfWork.GetRepository<M2MOrderTest>().GetById(transmissionItemsDto.Results, false, 1000).ToList())
                {
                    IncludePendingResults = true,
                    IncludeStandardTests = transmissionItemsDto.IncludeStandard,
                    IncludeMicrobiologyTests = transmissionItemsDto.IncludeMicrobiology,
                    IncludeToxicologyTests = transmissionItemsDto.IncludeToxicology,
                    IncludePathologyTests = transmissionItemsDto.IncludePathologyTest,
                    Attention = transmissionItemsDto.Attention,
                    AttentionComment = transmissionItemsDto.AttentionComment,
                };

                return orderTest;
            }
            else
            {
                // This branch runs only when there are no result IDs, so an empty or unmatched
                // order ID list means there is nothing to transmit.
                var orders = unitOfWork.GetRepository<Order>().GetById(transmissionItemsDto.Orders, false, 1000).ToList();
                // Unlike the result branch, an empty order lookup is treated as an error and
                // surfaces the resource message as an exception.
                if (!orders.Any())
                {
                    throw new Exception(LIS.Properties.Resources.ClinicalInformacionCantBeRetrievedForNoOrders);
                }

                var laboratoryTransmissionItems = new LaboratoryOrderTransmissionItems(orders)
                {
                    IncludePendingResults = true,
                    IncludeStandardTests = transmissionItemsDto.IncludeStandard,
                    IncludeMicrobiologyTests = transmissionItemsDto.IncludeMicrobiology,
                    IncludeToxicologyTests = transmissionItemsDto.IncludeToxicology,
                    IncludePathologyTests = transmissionItemsDto.IncludePathologyTest,
                    Attention = transmissionItemsDto.Attention,
                    AttentionComment = transmissionItemsDto.AttentionComment,
                };

                return laboratoryTransmissionItems;
            }
        }

        private void ProcessCallOrders()
        {
            // Get the IDs from the listed call order results
            var orderIds = this.callOrderResults.Select(x => x.OrderId).Distinct().ToList();

            // Show who currently holds the lock on each call
            this.UpdateCallOrders(orderIds);

            // Lock the calls for transmission
            IEnumerable<int> callIds = this.callRepository.AcquireLocks<Call>(orderIds, ConcurrenceArea.Transmit);
        }

        /// <summary>
        /// Lock owners are read for the Transmit area only, so the names shown reflect transmit
        /// locks alone; the updater then stamps a name onto each call order result from that
        /// lookup.
        /// </summary>
        private void UpdateCallOrders(IEnumerable<int> callIds)
        {
            var updater = new CallOrderUpdater();
            updater.UserNamesByCallId = this.callRepository.GetLockOwners<Call>(callIds, ConcurrenceArea.Transmit);
            this.callOrderResults.ToList().ForEach(updater.AssignLockedUserName);
        }

        protected override void Dispose(bool disposing)
        {
            // Setting the flag first makes repeated Dispose calls skip this block.
            if (!this.disposed && disposing)
            {
                this.disposed = true;
                components?.Dispose();
                cancellation.Cancel();
                // The handler is detached before the loader is disposed so the loader no longer
                // holds a reference to this form through its event.
                orderLoader.OnProcess -= this.ShowOrders;
                orderLoader.Dispose();
                this.gridEditEntity.Dispose();
                inquiryService?.Dispose();
                callRepository.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
