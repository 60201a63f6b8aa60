namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.LIS.Environment;

    /// <summary>
    /// The BillModifierApplier.
    /// </summary>
    internal class BillModifierApplier : IDisposable
    {
        /// <summary>
        /// orderIds.
        /// </summary>
        private HashSet<int> orderIds;

        /// <summary>
        /// orders.
        /// </summary>
        private Dictionary<int, List<BilledEntityViewModel>> orders;

        /// <summary>
        /// orderIdList.
        /// </summary>
        private List<int> orderIdList;

        /// <summary>
        /// billedItems.
        /// </summary>
        private List<BillingCodeMap> billedItems = new List<BillingCodeMap>();

        /// <summary>
        /// Initializes a new instance of the <see cref="BillModifierApplier"/> class.
        /// </summary>
        /// <param name="orders">The viewModels of the Billed Entities.</param>
        /// <param name="orderIds">The order Ids.</param>
        public BillModifierApplier(Dictionary<int, List<BilledEntityViewModel>> orders, IEnumerable<int> orderIds)
        {
            // The ids processed are the dictionary keys. The given order ids only become the list
            // passed to the filtered report, so they can differ from the processed set.
            this.orderIds = new HashSet<int>(orders.Keys);
            this.orders = orders;
            this.orderIdList = orderIds.ToList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BillModifierApplier"/> class.
        /// </summary>
        /// <param name="orderIds">The order Ids.</param>
        /// <param name="orders">The viewModels of the Billed Entities.</param>
        public BillModifierApplier(HashSet<int> orderIds, Dictionary<int, List<BilledEntityViewModel>> orders)
        {
            this.orderIds = orderIds;
            this.orders = orders;
            // Here the report list comes from the dictionary keys, while the ids processed come
            // from the caller's set.
            this.orderIdList = this.orders.Keys.ToList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BillModifierApplier"/> class.
        /// </summary>
        /// <param name="orderViewModels">The viewmodels for the Billed Entities.</param>
        public BillModifierApplier(Dictionary<int, List<BilledEntityViewModel>> orderViewModels)
            : this(new HashSet<int>(orderViewModels.Keys), orderViewModels)
        {
        }

        /// <inheritdoc />
        public void Dispose()
        {
            if (this.billedItems != null)
            {
                this.billedItems.Clear();
                this.billedItems = null;
            }

            if (this.orderIdList != null)
            {
                this.orderIdList.Clear();
                this.orderIdList = null;
            }

            // After Dispose the fields are null, so any further call throws.
            this.orderIds = null;
            this.orders = null;
        }

        /// <summary>
        /// Correct bill entities.
        /// </summary>
        public void ApplyModifiers()
        {
            // A single unit of work and repository serve every order in this pass.
            using var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
            var repository = unitOfWork.GetRepository<Order>();
            foreach (var orderId in this.orderIds)
            {
                this.ApplyModifiers(orderId, repository);
            }
        }

        /// <summary>
        /// Gets Billed Entities for update.
        /// </summary>
        /// <returns>A collection of Billed Entities view models.</returns>
        public IEnumerable<BilledEntityViewModel> EnumerateBills()
        {
            // This is an iterator, so the unit of work is created on the first MoveNext and is
            // disposed only when enumeration finishes or the enumerator is disposed.
            using var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
            var repository = unitOfWork.GetRepository<Order>();
            foreach (var orderId in this.orderIds)
            {
                // Orders with no billed entities or no bill type are skipped entirely, so none of
                // their entries are yielded.
                if (!this.TryAddBilledItemsFor(orderId, repository))
                {
                    continue;
                }

                // This overload copies the id set from the dictionary keys, so the lookup
                // succeeds. The HashSet overload takes the caller's set as given, so its ids may
                // lack keys.
                var viewModels = this.orders[orderId];
                foreach (var model in viewModels)
                {
                    // Skips an entry when it is in the billed items, or when it does not carry
                    // the modifier code, so only not-billed entries carrying the code are
                    // yielded.
                    if (this.AlreadyBilled(model) || !model.HasModifierByCode(ResourceStrings.GetString2(13437)))
                    {
                        continue;
                    }

                    yield return model;
                }
            }
        }

        /// <summary>
        /// Correct the billing for the given order id.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="repository">The order repository.</param>
        private void ApplyModifiers(int orderId, IRepository<Order> repository)
        {
            // When the order has no billed entities or no bill type, the billed items are left
            // unchanged and the order is not corrected.
            if (!this.TryAddBilledItemsFor(orderId, repository))
            {
                return;
            }

            // At this point the billed items belong to this order, which CorrectNotBilled relies
            // on.
            this.CorrectNotBilled(orderId);
        }

        /// <summary>
        /// Tries to add billed service codes.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="repository">The repository.</param>
        /// <returns><c>true</c> if added, otherwise <c>false</c>.</returns>
        private bool TryAddBilledItemsFor(int orderId, IRepository<Order> repository)
        {
            var billedEntities = ReportBase.GetBilledEntities(orderId, repository);
            if (billedEntities == null || !billedEntities.BillTypeId.HasValue)
            {
                return false;
            }

            var billedItemInfosFs = new BilledItemsReport(billedEntities, repository).BuildItems();
            // The filtered report is given the full order id list, not just the current order.
            var billedItemInfosEx = new FilteredItemsReport(billedEntities, repository, this.orderIdList).BuildItems();

            // The billed items are cleared before each order, so they only ever hold the current
            // order's items. AlreadyBilled is therefore valid only after this call has returned
            // true for the same order.
            this.billedItems.Clear();
            this.billedItems.AddRange(billedItemInfosFs.Concat(billedItemInfosEx));
            return true;
        }

        /// <summary>
        /// Sets the modifier code on every entity of the order that is not billed yet.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        private void CorrectNotBilled(int orderId)
        {
            // The lookup throws KeyNotFoundException when the order id is in the id set but has no
            // key in the dictionary.
            var billedEntities = this.orders[orderId];
            foreach (var billedEntity in billedEntities)
            {
                if (!this.AlreadyBilled(billedEntity))
                {
                    // This applies the same modifier code that EnumerateBills tests for.
                    billedEntity.SetModifierCode(ResourceStrings.GetString2(13437));
                }
            }
        }

        /// <summary>
        /// Determines whether a BilledEntity is in the list of the billed items.
        /// </summary>
        /// <param name="billedEntity">The Billed Entity.</param>
        /// <returns><c>true</c> if billed, otherwise <c>false</c>.</returns>
        private bool AlreadyBilled(BilledEntityViewModel billedEntity)
        {
            // An entry counts as billed only when the CPT code, the item id and the billable type
            // all match. A match on any one of them alone is not enough.
            return this.billedItems.Any(e => e.CptCodeId == billedEntity.CptCodeId && e.ItemId == billedEntity.BillableId && e.BillableType == billedEntity.BillableType);
        }
    }
}
