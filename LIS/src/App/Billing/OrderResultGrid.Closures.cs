using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using CallOrderResultDTO = MIVITIX.Core.DataTransferObjects.Results.CallOrderResultDTO;

namespace App.Billing;

internal partial class OrderResultGrid
{
    /// <summary>
    /// Picks one order's rows out of the results loaded for the whole batch; a row belongs to the
    /// order when its OrderId is the order's Id.
    /// </summary>
    private sealed class OrderResultMatcher
    {
        public OrderDTO Order;

        internal bool MatchesMicrobiology(OrderMicrobiologyResultDTO result) => result.OrderId == Order.Id;

        internal bool MatchesResult(OrderResultDTO result) => result.OrderId == Order.Id;
    }

    /// <summary>
    /// The call rows of one microbiology result, matched on Id as IsInCallOrders does.
    /// </summary>
    private sealed class MicrobiologyClosure
    {
        public OrderMicrobiologyResultDTO Microbiology;

        internal bool MatchesCallResult(CallOrderResultDTO call) => call.Id == Microbiology.Id;
    }

    /// <summary>
    /// The call rows of one standard result, matched as ContainsCallResult does (the call row's
    /// OrderId against the result's Id).
    /// </summary>
    private sealed class CallResultMatcher
    {
        public OrderResultDTO Result;

        internal bool MatchesCall(CallOrderResultDTO call) => call.OrderId == Result.Id;
    }

    /// <summary>
    /// Asks, for the whole id set at once, whether every order is pending or unreleased in the
    /// sense the four flags select; the service lives only for the query.
    /// </summary>
    private sealed class PendingOrdersQuery
    {
        public OrderResultGrid Form;
        public IEnumerable<int> OrderIds;
        public bool OnlyPending;
        public bool OnlyUnreleased;
        public bool IncludeTests;
        public bool IncludeArchived;

        internal bool Query()
        {
            using (var service = Form.providerService.Create<MIVITIX.Core.BusinessLogic.Services.Results.InquiryService>())
            {
                return service.AllOrderPendingOrUnreleased(OrderIds, OnlyPending, OnlyUnreleased, IncludeTests, IncludeArchived);
            }
        }
    }

    /// <summary>
    /// Whether the orders have a released test, answered for the whole id set.
    /// </summary>
    private sealed class DataLoadClosure
    {
        public OrderResultGrid Form;
        public IEnumerable<int> OrderIds;

        internal bool HasTestReleased()
        {
            using (var service = Form.providerService.Create<MIVITIX.Core.BusinessLogic.Services.Results.InquiryService>())
            {
                return service.HaveTestReleased(OrderIds);
            }
        }
    }

    /// <summary>
    /// The result ids selected in the active grid, checked against microbiology results.
    /// </summary>
    private sealed class ClickState
    {
        public List<int> ResultIds;

        internal bool IsInMicrobiologyIds(OrderMicrobiologyResultDTO result) => ResultIds.Contains(result.Id);
    }

    /// <summary>
    /// Applies the form's enabled flag; run through the UI thread.
    /// </summary>
    private sealed class BoolStateUpdater
    {
        public OrderResultGrid Form;
        public bool Enabled;

        internal void ApplyEnabled() => Form.Enabled = Enabled;
    }

    /// <summary>
    /// Matches the on-screen order with the same Id as a loaded order.
    /// </summary>
    private sealed class OrderIdMatcher
    {
        public OrderDTO Order;

        internal bool Matches(OrderDTO order) => order.Id == Order.Id;
    }

    /// <summary>
    /// Writes each call result's lock owner from the map of owners by id; the map is keyed by
    /// the order ids the call list was locked with, so results of one order show the same user
    /// and a result whose order holds no lock shows none.
    /// </summary>
    private sealed class CallOrderUpdater
    {
        public Dictionary<int, string> UserNamesByCallId;

        internal void AssignLockedUserName(CallOrderResultDTO result)
        {
            result.LockedUserName = UserNamesByCallId.TryGetValue(result.OrderId, out string userName) ? userName : null;
        }
    }

    /// <summary>
    /// Matches the ids held in Ids.
    /// </summary>
    private sealed class IdSetFilter
    {
        public List<int> Ids;

        internal bool ContainsId(int id) => Ids.Contains(id);
    }

    /// <summary>
    /// Copies freshly loaded orders into the matching rows of the bound list and redraws only
    /// those rows, so the grid keeps the same row objects. Runs on the UI thread.
    /// </summary>
    private sealed class GridRefresher
    {
        public IEnumerable<OrderDTO> Orders;
        public OrderResultGrid Form;

        internal void RefreshGrid()
        {
            List<OrderDTO> loaded = Orders.ToList();
            GridView view = Form.mainGridLoader.GetGridView();
            foreach (OrderDTO order in loaded)
            {
                OrderDTO existing = Form.orders.SingleOrDefault(o => o.Id == order.Id);
                if (existing == null)
                {
                    continue;
                }
                existing.Comments = order.Comments;
                existing.PatientCode = order.PatientCode;
                existing.Results = order.Results;
                existing.MicrobiologyResults = order.MicrobiologyResults;
                existing.IsLoaded = true;
                int rowHandle = view.GetRowHandle(Form.orders.IndexOf(existing));
                if (view.IsValidRowHandle(rowHandle))
                {
                    view.RefreshRow(rowHandle);
                }
            }
        }
    }
}
