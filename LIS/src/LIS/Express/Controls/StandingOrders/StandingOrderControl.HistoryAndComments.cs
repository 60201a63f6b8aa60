/*
 * Standing order control logic that refreshes the three quantity button counts, fills the patient
 * finder and back button with recent patient history, and saves edited comments. SaveCommentsAsync
 * works out whether requisition comments changed and whether internal comments exist. It then
 * pushes the changes through a CommentsUpdater that shares an OrderFetchContext, reloads the
 * orders by Id and copies the refreshed comment fields onto matching entries in the control's
 * standingOrders list. OrderMatchContext supplies the Id predicates for those lookups. Each
 * service is created per call and disposed by a using block.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Enums;
using MIVITIX.Core.Shared.Extensions;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Controls.ExpressBackWithHistory;

#endregion

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        private async Task UpdateQuantityButtonsAsync(StandingOrderDTO standingOrder)
        {
            var diagnosisContext = new DiagnosisContext();
            diagnosisContext.StandingOrder = standingOrder;
            // The amount context reaches this service through OrderHolder, so both counts must run
            // while both using blocks are still open.
            using (diagnosisContext.DiagnosisService = providerService.Create<DiagnosisService>())
            {
                var amountContext = new AmountContext();
                amountContext.OrderHolder = diagnosisContext;
                using (amountContext.FeeService = providerService.Create<AditionalFeeService>())
                {
                    quantityButtonOne.SelectedAmount = await Task.Run(() => amountContext.OrderHolder.CountDiagnosesForOrder());
                    quantityButtonMiddle.SelectedAmount = await Task.Run(() => amountContext.CountFeesForOrder());
                }
            }

            // This runs after both services are disposed and reads only the count of the DTO's
            // AdditionalCopies list.
            quantityButtonBottom.SelectedAmount = diagnosisContext.StandingOrder.AdditionalCopies.Count;
        }

        private async Task LoadPatientHistoryAsync()
        {
            List<PatientHistoryModel> histories = await Task.Run(() => DelegateCache.Instance.LoadMyLastPatients());
            // With an empty list the finder is not initialized at all; its history feature is just
            // switched off.
            if (histories.Count > 0)
            {
                patientFinder.SetInfo(histories).Initialize();
                patientFinder.PatientHistoryEnabled = true;
            }
            else
            {
                patientFinder.PatientHistoryEnabled = false;
            }
        }

        private async Task LoadHistoryListAsync()
        {
            // The loaded patient history models are cast to BaseHistory, the type the back
            // button's SetInfo is given here.
            List<PatientHistoryModel> histories = (await Task.Run(() => DelegateCache.Instance.LoadLastPatientsFromStandingOrder())).ToList();
            if (histories.Count > 0)
            {
                backButton.SetInfo(histories.Cast<BaseHistory>().ToList()).Initialize();
                backButton.Enabled = true;
            }
            else
            {
                backButton.Enabled = false;
            }
        }

        private async Task SaveCommentsAsync(List<StandingOrderDTO> orders)
        {
            var fetchContext = new OrderFetchContext();
            fetchContext.Orders = orders;
            fetchContext.Comments = asyncTextControl.GetFieldValue(commentsLabelText);

            bool updateRequisitionComments;
            // For one order, the text is compared with that order's requisition comments, so "B"
            // against an order holding "A" triggers an update. For several orders, an update
            // happens only when the text is non-empty and at least one order fails
            // HasMatchingComments. Empty text with several orders therefore never sets their
            // comments.
            if (fetchContext.Orders.Count == 1 && !fetchContext.Comments.Equals(fetchContext.Orders.First().RequisitionComments))
            {
                updateRequisitionComments = true;
            }
            else if (fetchContext.Orders.Count > 1 && !string.IsNullOrEmpty(fetchContext.Comments))
            {
                updateRequisitionComments = !fetchContext.Orders.All(fetchContext.HasMatchingComments);
            }
            else
            {
                updateRequisitionComments = false;
            }

            // Any internal comment in the text control forces a save even when the requisition
            // text is unchanged.
            List<StandingOrderInternalComment> internalComments = asyncTextControl.GetComments<StandingOrderInternalComment>().ToList();
            bool hasInternalComments = internalComments.Any();
            if (!updateRequisitionComments && !hasInternalComments)
            {
                return;
            }

            // The splash is shown only after the early return, so a call with no changes never
            // flashes it. It is closed in a finally block, so it is also closed when an
            // exception is thrown.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, false, ParentFormState.Unlocked);
            try
            {
                // Internal comments are converted to DTOs only after the early return, once a save
                // is certain.
                fetchContext.InternalComments = internalComments.Select(comment => DelegateCache.Instance.ToInternalCommentDto(comment)).ToList();

                var commentsUpdater = new CommentsUpdater();
                commentsUpdater.Context = fetchContext;
                using (commentsUpdater.OrderService = providerService.Create<StandingOrderService>())
                {
                    // Each update call is made only for the kind of change detected above.
                    if (updateRequisitionComments)
                    {
                        await Task.Run(() => commentsUpdater.UpdateRequisitionComments());
                    }

                    if (hasInternalComments)
                    {
                        await Task.Run(() => commentsUpdater.UpdateInternalComments());
                    }

                    // Orders are reloaded by Id so the local copies take the service's stored
                    // comment values rather than the text typed in.
                    List<StandingOrderDTO> updatedOrders = await Task.Run(() => commentsUpdater.FetchOrders());
                    foreach (StandingOrderDTO order in commentsUpdater.Context.Orders)
                    {
                        var matchContext = new OrderMatchContext();
                        matchContext.Target = order;
                        // SingleOrDefault throws if two reloaded orders share the target Id; an
                        // order missing from the reload is skipped.
                        StandingOrderDTO updated = updatedOrders.SingleOrDefault(matchContext.MatchesTarget);
                        if (updated != null)
                        {
                            // The refreshed comments are written to the matching entry in
                            // standingOrders, found by Id, rather than to the passed-in DTO.
                            StandingOrderDTO existing = standingOrders.SingleOrDefault(matchContext.IsSameTarget);
                            if (existing != null)
                            {
                                existing.RequisitionComments = updated.RequisitionComments;
                                existing.InternalComments = updated.InternalComments;
                            }
                        }
                    }
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private sealed partial class CommentsUpdater
        {
            /// <summary>
            /// Reloads the updated standing orders by id from the service.
            /// </summary>
            internal List<StandingOrderDTO> FetchOrders()
            {
                // The request carries the Id of every order in the shared context, including
                // orders whose comments were not changed.
                return OrderService.GetById(Context.Orders.Select(order => order.Id)).ToList();
            }
        }

        /// <summary>
        /// Matches fetched and listed standing orders to one target order by Id.
        /// </summary>
        private sealed class OrderMatchContext
        {
            /// <summary>
            /// Target must be set before either predicate is used, since both read its Id.
            /// </summary>
            public StandingOrderDTO Target;

            /// <summary>
            /// Used to find the target among reloaded orders; IsSameTarget applies the same Id test
            /// to the control's own list.
            /// </summary>
            internal bool MatchesTarget(StandingOrderDTO order)
            {
                return order.Id == Target.Id;
            }

            internal bool IsSameTarget(StandingOrderDTO order)
            {
                return order.Id == Target.Id;
            }
        }
    }
}
