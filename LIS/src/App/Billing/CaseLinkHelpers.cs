/*
 * Lets the user pick cases in a modal grid and saves them as the case links of billing entities,
 * orders, transactions or requisitions. Most flows run in the same order. When exactly one target
 * id is given, its current case ids are read in a short-lived unit of work to preselect the grid.
 * The dialog is then shown, and only on OK is a second unit of work opened, the selection attached
 * and the work committed. The order, requisition and transaction flows show a splash while the
 * grid loads and close it before the dialog appears.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal static partial class CaseLinkHelpers
    {
        #region BillingTransferCases
        /// <summary>
        /// Returns 0 for no ids or an unknown single entity, the preloaded case count when the
        /// dialog is cancelled, and the selected count after a save. For example, one entity with 3
        /// linked cases returns 3 on cancel; with two entities nothing is preloaded, so cancel
        /// returns 0.
        /// </summary>
        internal static async Task<int> LinkEntityCasesAsync<T>(
            Form parent, int[] entityIds) where T : LISEntity, ICase
        {
            if (entityIds.Length == 0)
            {
                return 0;
            }

            var caseIds = new List<int>();
            using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Only a single entity has one link set to preselect; with several ids the grid
                // opens empty.
                if (entityIds.Length == 1)
                {
                    var entityId = entityIds[0];
                    var entity = db.GetRepository<T>().GetAll(false)
                        .FirstOrDefault(x => x.Id == entityId);
                    // An id that matches no row ends the flow before any dialog is shown.
                    if (entity == null)
                    {
                        return 0;
                    }

                    caseIds.AddRange(entity.GetCases().Select(x => x.Id));
                }
            }

            using (var form = await CaseGridForm.CreateAsync(caseIds))
            {
                WinFormsHelpers.ShowDialogTracked(form, parent);
                if (form.DialogResult != DialogResult.OK)
                {
                    // Cancel saves nothing and reports the preloaded count rather than zero.
                    return caseIds.Count;
                }

                // A fresh unit of work is opened for the save, so none is held open while the
                // modal dialog is up.
                using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    var selectedIds = form.GetCaseIds().ToList();
                    LinkCasesToEntities<T>(db, selectedIds, entityIds);
                    // LinkCasesToEntities does not commit, so this call is what saves the links.
                    db.Commit(true);
                    return selectedIds.Count;
                }
            }
        }

        /// <summary>
        /// Same flow as LinkEntityCasesAsync but with different return values: -1 means the dialog
        /// was cancelled, and a save returns the number of target entities rather than selected
        /// cases. For example, saving 5 cases onto 2 entities returns 2.
        /// </summary>
        internal static async Task<int> LinkEntityCasesAltAsync<T>(
            Form parent, int[] entityIds) where T : LISEntity, ICase
        {
            if (entityIds.Length == 0)
            {
                return 0;
            }

            var caseIds = new List<int>();
            if (entityIds.Length == 1)
            {
                using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    var entityId = entityIds[0];
                    var transaction = db.GetRepository<T>().GetAll(false)
                        .FirstOrDefault(x => x.Id == entityId);
                    if (transaction == null)
                    {
                        return 0;
                    }

                    caseIds.AddRange(transaction.GetCases().Select(x => x.Id));
                }
            }

            using(var bsForm = await CaseGridForm.CreateAsync(caseIds))
            {
                WinFormsHelpers.ShowDialogTracked(bsForm, parent);
                if (bsForm.DialogResult != DialogResult.OK)
                {
                    return -1;
                }

                using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    var selectedIds = bsForm.GetCaseIds().ToList();
                    LinkCasesToEntities<T>(db, selectedIds, entityIds);
                    db.Commit(true);
                    return entityIds.Length;
                }
            }
        }
        
        /// <summary>
        /// Loads the Case rows once, then sends a single entity id to the one-id overload and
        /// several ids to the loop below. The caller must commit db afterwards.
        /// </summary>
        internal static void LinkCasesToEntities<T>(
            this IUnitOfWork db, IEnumerable<int> caseIds, ICollection<int> entityIds) where T : LISEntity, ICase
        {
            var caseEntities = db.GetRepository<Case>().GetById(caseIds, false, 1000).ToList();
            if (entityIds.Count == 1)
            {
                LinkCasesToEntities<T>(db, caseEntities, entityIds.Single());
                return;
            }

            LinkCasesToEntities<T>(db, caseEntities, entityIds);
        }

        /// <summary>
        /// Every entity found receives the whole case list through AddCases, one call per entity.
        /// </summary>
        private static void LinkCasesToEntities<T>(IUnitOfWork db, IList<Case> c,
            IEnumerable<int> entityIds) where T : LISEntity, ICase
        {
            foreach (var entity in db.GetRepository<T>()
                         .GetById(entityIds, false, 1000).ToList())
            {
                entity.AddCases(c);
            }
        }
        #endregion

        #region BillingTransferOrders
        /// <summary>
        /// Returns the selected count after a save, otherwise the count preloaded from a single
        /// order (0 when several orders are passed). Unlike the entity flow, an empty id array does
        /// not exit early.
        /// </summary>
        public static async Task<int> LinkOrderCasesAsync(Form parent, int[] orderIds)
        {
            SplashHelper.ShowSplashForm(parent, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(390189), false, false, ParentFormState.Locked);

            var caseIds = new List<int>();
            using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                if (orderIds.Length == 1)
                {
                    var orderId = orderIds[0];
                    caseIds.AddRange(db.GetRepository<Order>().GetAll(false)
                        .Where(x => x.Id == orderId)
                        .SelectMany(x => x.Cases)
                        .Select(x => x.Id));
                }
            }

            using (var form = await CaseGridForm.CreateAsync(caseIds))
            {
                // The splash covers only the grid load and is closed before the modal dialog
                // opens.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);
                if (form.DialogResult == DialogResult.OK)
                {
                    using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                    {
                        var selectedIds = form.GetCaseIds().ToList();
                        selectedIds.AttachOrdersToCases(orderIds, db);
                        db.Commit(true);
                        return selectedIds.Count;
                    }
                }
            }

            return caseIds.Count;
        }

        /// <summary>
        /// With one order id that order's Cases collection is replaced outright; with several, each
        /// order goes to OrderHelper.SetOrderCases. An empty array takes the many-order path,
        /// matches no orders and changes nothing.
        /// </summary>
        internal static void AttachOrdersToCases(this IList<int> caseIds, int[] orderIds, IUnitOfWork db)
        {
            var cases = db.GetRepository<Case>().GetAll(false)
                .Where(x => caseIds.Contains(x.Id))
                .ToList();
            if (orderIds.Length == 1)
            {
                AttachOrdersToCases(cases, orderIds[0], db);
                return;
            }

            AttachOrdersToCases(cases, orderIds, db);
        }

        /// <summary>
        /// All orders found receive the same case list; ids with no matching row are skipped.
        /// </summary>
        private static void AttachOrdersToCases(List<Case> cases, IEnumerable<int> orderIds, IUnitOfWork db)
        {
            var orders = db.GetRepository<Order>().GetAll(false)
                .Where(x => orderIds.Contains(x.Id))
                .ToArray();
            foreach (var order in orders)
            {
                OrderHelper.SetOrderCases(order, cases);
            }
        }

        private static void AttachOrdersToCases(IList<Case> cases, int orderId, IUnitOfWork db)
        {
            var order = db.GetRepository<Order>().GetAll(false)
                .FirstOrDefault(x => x.Id == orderId);
            // A missing order, or one whose Cases is null, is left untouched, so the assignment
            // below only replaces an existing collection.
            if (order?.Cases == null)
            {
                return;
            }

            // This replaces rather than merges: an order linked to cases 1 and 2 with only 2
            // selected ends up linked to case 2 alone.
            order.Cases = cases;
        }
        #endregion

        #region BillingTransferTransactions
        /// <summary>
        /// The grid is built from the transaction ids through CreateForSingleAsync instead of from
        /// preloaded case ids. On OK the splash is shown again, and the save runs in Task.Run while
        /// the UI thread awaits it.
        /// </summary>
        public static async Task LinkTransactionCasesAsync(Form parent, IEnumerable<int> transactionIds)
        {
            SplashHelper.ShowSplashForm(parent, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            using (var form = await CaseGridForm.CreateForSingleAsync(transactionIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);
                if (form.DialogResult != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(parent, true, true, ResourceStrings.GetString2(14725),
                    null, false, false, ParentFormState.Locked);
                // The selected ids are read from the form before Task.Run, so the background work
                // does not touch the form.
                var caseIds = form.GetCaseIds().ToList();
                try
                {
                    await Task.Run(() =>
                    {
                        var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                            .Create<TransactionService>();
                        // One id goes to UpdateCasesFromTransaction. Any other count, zero
                        // included, goes to AddCasesToTransaction with the full list.
                        if (transactionIds.Count() == 1)
                        {
                            service.UpdateCasesFromTransaction(caseIds, transactionIds.First());
                            return;
                        }

                        service.AddCasesToTransaction(caseIds, transactionIds.ToList());
                    });
                }
                finally
                {
                    // The splash is closed whether or not the save succeeds.
                    SplashHelper.CloseSplash(true);
                }
            }
        }
        #endregion

        #region BillingTransferRequisitions
        /// <summary>
        /// Mirrors LinkOrderCasesAsync for requisitions and has the same return values; here the
        /// splash is shown with a null owner form.
        /// </summary>
        internal static async Task<int> LinkRequisitionCasesAsync(Form parent, int[] requisitionIds)
        {
            SplashHelper.ShowSplashForm(null, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(390216), false, false, ParentFormState.Locked);

            var caseIds = new List<int>();
            using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                if (requisitionIds.Length == 1)
                {
                    var requisitionId = requisitionIds[0];
                    caseIds.AddRange(db.GetRepository<Requisition>().GetAll(false)
                        .Where(x => x.Id == requisitionId)
                        .SelectMany(x => x.Cases)
                        .Select(x => x.Id));
                }
            }

            using (var form = await CaseGridForm.CreateAsync(caseIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, parent);
                if (form.DialogResult == DialogResult.OK)
                {
                    using (var db = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                    {
                        var selectedIds = form.GetCaseIds().ToList();
                        AttachRequisitionsToCases(selectedIds, requisitionIds, db);
                        db.Commit(true);
                        return selectedIds.Count;
                    }
                }
            }

            return caseIds.Count;
        }

        /// <summary>
        /// Branches like AttachOrdersToCases: one requisition id replaces that requisition's Cases,
        /// several go to RequisitionHelper.SetRequisitionCases, and an empty array changes nothing.
        /// </summary>
        internal static void AttachRequisitionsToCases(IList<int> caseIds, int[] requisitionIds, IUnitOfWork db)
        {
            var cases = db.GetRepository<Case>().GetAll(false)
                .Where(x => caseIds.Contains(x.Id))
                .ToList();
            if (requisitionIds.Length == 1)
            {
                AttachRequisitionsToCases(cases, requisitionIds[0], db);
                return;
            }

            AttachRequisitionsToCases(cases, requisitionIds, db);
        }

        private static void AttachRequisitionsToCases(List<Case> cases, IEnumerable<int> requisitionIds, IUnitOfWork db)
        {
            var requisitions = db.GetRepository<Requisition>().GetAll(false)
                .Where(x => requisitionIds.Contains(x.Id))
                .ToArray();
            foreach (var requisition in requisitions)
            {
                RequisitionHelper.SetRequisitionCases(requisition, cases);
            }
        }

        private static void AttachRequisitionsToCases(IList<Case> cases, int requisitionId, IUnitOfWork db)
        {
            var requisition = db.GetRepository<Requisition>().GetAll(false)
                .FirstOrDefault(x => x.Id == requisitionId);
            // A missing requisition or a null Cases collection is left as is; otherwise the
            // selection replaces the existing links instead of adding to them.
            if (requisition?.Cases == null)
            {
                return;
            }

            requisition.Cases = cases;
        }
        #endregion
    }
}
