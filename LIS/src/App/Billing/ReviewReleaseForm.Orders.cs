/*
 * Fetches review orders from massReviewReleaseService in id batches and merges them into the
 * form's reviewOrders list, refreshing the matching grid rows. ApplyLoadedOrders copies header
 * fields into existing entries and hands their ids to loadManager. UpdateGridRows copies detail
 * fields, marks entries loaded, and calls ReloadIfPending once every entry is loaded.
 * RemoveReviewOrders removes entries inside one BeginDataUpdate/EndDataUpdate bracket on
 * orderEditEntity.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Extensions;

namespace App.Billing;

internal partial class ReviewReleaseForm
{
	private List<ReviewReleaseOrderDTO> LoadOrdersInBatches(IList<int> ids)
	{
		// Ids are split with a group size of 1000. Each group is queried separately, and the
		// results are concatenated in group order.
		return ids.Split(1000).SelectMany(QueryOrdersByIds).ToList();
	}

	private IEnumerable<ReviewReleaseOrderDTO> QueryOrdersByIds(IEnumerable<int> ids)
	{
		return massReviewReleaseService.GetAll().Where((ReviewReleaseOrderDTO order) => ids.Contains(order.Id));
	}

	private bool RemoveReviewOrders(List<int> ids)
	{
		orderEditEntity.BeginDataUpdate();
		// Once a lookup misses or RemoveReviewOrder returns false, matched stays false and no
		// later orders are removed, though the remaining ids are still looked up. The method
		// returns true only if every id was found and removed; an empty list returns true.
		bool allMatched = ids.Aggregate(true, (bool matched, int id) =>
		{
			ReviewReleaseOrderDTO reviewReleaseOrderDTO = reviewOrders.SingleOrDefault((ReviewReleaseOrderDTO order) => order.Id == id);
			if (matched && reviewReleaseOrderDTO != null)
			{
				return RemoveReviewOrder(reviewReleaseOrderDTO);
			}
			return false;
		});
		// Pairs with BeginDataUpdate so the grid processes all removals as a single update.
		orderEditEntity.EndDataUpdate();
		return allMatched;
	}

	private void ApplyLoadedOrders(List<ReviewReleaseOrderDTO> orders)
	{
		GridView gridView = reviewGrid.GetGridView();
		foreach (ReviewReleaseOrderDTO item in orders)
		{
			ReviewReleaseOrderDTO t = item;
			ReviewReleaseOrderDTO reviewReleaseOrderDTO2 = reviewOrders.SingleOrDefault((ReviewReleaseOrderDTO order) => order.Id == t.Id);
			if (reviewReleaseOrderDTO2 != null)
			{
				reviewReleaseOrderDTO2.Id = t.Id;
				reviewReleaseOrderDTO2.Code = t.Code;
				reviewReleaseOrderDTO2.Client = t.Client;
				reviewReleaseOrderDTO2.Unit = t.Unit;
				reviewReleaseOrderDTO2.LastName = t.LastName;
				reviewReleaseOrderDTO2.FirstName = t.FirstName;
				reviewReleaseOrderDTO2.BirthDate = t.BirthDate;
				reviewReleaseOrderDTO2.OrderDate = t.OrderDate;
				reviewReleaseOrderDTO2.Status = t.Status;
				reviewReleaseOrderDTO2.CollectionDate = t.CollectionDate;
				reviewReleaseOrderDTO2.Tests = t.Tests;
				// The entry's position in reviewOrders is turned into a grid row handle; only a
				// valid handle is refreshed.
				int handle = reviewOrders.IndexOf(reviewReleaseOrderDTO2);
				int rowHandle = gridView.GetRowHandle(handle);
				if (gridView.IsValidRowHandle(rowHandle))
				{
					gridView.RefreshRow(rowHandle);
				}
			}
		}
		// Every id in orders is passed on, including ids with no matching entry in reviewOrders.
		loadManager.AddToLoad(orders.Select((ReviewReleaseOrderDTO order) => order.Id));
	}

	private void UpdateGridRows(IEnumerable<ReviewReleaseOrderDTO> orders)
	{
		List<ReviewReleaseOrderDTO> list = orders.ToList();
		GridView gridView = reviewGrid.GetGridView();
		foreach (ReviewReleaseOrderDTO item in list)
		{
			ReviewReleaseOrderDTO t = item;
			ReviewReleaseOrderDTO reviewReleaseOrderDTO = reviewOrders.SingleOrDefault((ReviewReleaseOrderDTO order) => order.Id == t.Id);
			if (reviewReleaseOrderDTO != null)
			{
				reviewReleaseOrderDTO.Comments = t.Comments;
				reviewReleaseOrderDTO.PatientCode = t.PatientCode;
				reviewReleaseOrderDTO.Results = t.Results;
				reviewReleaseOrderDTO.MicrobiologyResults = t.MicrobiologyResults;
				reviewReleaseOrderDTO.Cases = t.Cases;
				reviewReleaseOrderDTO.IsLoaded = true;
				int handle = reviewOrders.IndexOf(reviewReleaseOrderDTO);
				int rowHandle = gridView.GetRowHandle(handle);
				if (gridView.IsValidRowHandle(rowHandle))
				{
					gridView.RefreshRow(rowHandle);
				}
			}
		}
		// The Any check matters because All returns true on an empty list, which would otherwise
		// trigger ReloadIfPending with no orders.
		if (reviewOrders.Any() && reviewOrders.All((ReviewReleaseOrderDTO order) => order.IsLoaded))
		{
			ReloadIfPending();
		}
	}
}
