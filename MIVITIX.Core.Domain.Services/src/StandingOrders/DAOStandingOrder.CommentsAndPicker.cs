/*
 * Applies comment edits to standing orders and builds lightweight picker rows for a set of order
 * ids. The two comment update methods load the orders by id, then append each incoming internal
 * comment whose Id is 0 as a new active entity, and finish with one BulkCommit.
 * UpdateRequisitionComments writes a single shared text to every matching order through a
 * predicate-based update. GetPickerByIds filters by id, projects the needed fields and flattens
 * the schedule data into StandingOrderPickerDTO.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransferObjects = MIVITIX.Core.DataTransferObjects;

namespace MIVITIX.Core.Domain.Services.StandingOrders
{
	public partial class DAOStandingOrder : DAO<StandingOrder>, IDAOStandingOrder
	{
		public void UpdateComments(IEnumerable<StandingOrderDTO> standingOrders)
		{
			//Update new Standing Orders information
			var standingOrdersDTO = standingOrders as StandingOrderDTO[] ?? standingOrders.ToArray();
			var orders = GetById(standingOrdersDTO.Select(x => x.Id), false).ToList();

			foreach (var standingOrder in standingOrdersDTO)
			{
				// Single throws if no loaded order has this id.
				var order = orders.Single(x => x.Id == standingOrder.Id);
				order.RequisitionComments = standingOrder.RequisitionComments;

				// Only comments with Id 0 are new; the others are skipped, so resending an
				// existing comment adds no duplicate. For Ids {0, 7, 0}, two comments are added.
				foreach (var comment in standingOrder.InternalComments.Where(x => x.Id == 0))
				{
					order.InternalComments.Add(new StandingOrderInternalComment
					{
						StandingOrderId = standingOrder.Id,
						Date = comment.Date,
						EmployeeId = comment.EmployeeId,
						Origin = comment.Origin,
						OtherUser = comment.OtherUser,
						Text = comment.Text,
						Active = true
					});
				}
				
				_context.Update(order);
			}

			_context.BulkCommit();
		}

		public void UpdateRequisitionComments(IEnumerable<int> ids, string requisitionComments)
		{
			// Every order matching the ids gets the same text, and the initializer names
			// RequisitionComments as the only field to set.
			_context.Update<StandingOrder>(x => ids.Contains(x.Id), order => new StandingOrder { RequisitionComments = requisitionComments});
		}

		public void UpdateInternalComments(IEnumerable<int> ids, IEnumerable<DataTransferObjects.Common.Comments.StandingOrderInternalCommentDTO> internalComments)
		{
			var standingOrderIds = ids as int[] ?? ids.ToArray();
			var orders = GetById(standingOrderIds, false).ToList();
			var comments = internalComments as DataTransferObjects.Common.Comments.StandingOrderInternalCommentDTO[] ??
			               internalComments.ToArray();

			foreach (var standingOrderId in standingOrderIds)
			{
				var order = orders.Single(x => x.Id == standingOrderId);
				// The same comment set goes to every order: 3 ids with 2 new comments add 6 rows.
				foreach (var comment in comments.Where(x => x.Id == 0))
				{
					order.InternalComments.Add(new StandingOrderInternalComment
					{
                        StandingOrderId = standingOrderId,
						Date = comment.Date,
						EmployeeId = comment.EmployeeId,
						Origin = comment.Origin,
						OtherUser = comment.OtherUser,
						Text = comment.Text,
						Active = true
					});
				}
				_context.Update(order);
			}

			_context.BulkCommit();
		}

		public IList<StandingOrderPickerDTO> GetPickerByIds(IEnumerable<int> ids)
		{
			// An id repeated in ids still matches its order only once, because this is a filter
			// over the orders.
			var query = GetAll(false).Where(x => ids.Contains(x.Id));

			var projections = query.Select(x => new
			{
				x.Id, 
				x.Active,
				x.PatientId, 
				x.PatientFirstName, 
				x.PatientLastName,
				ClientId = x.PatientClientId, 
				ClientName = x.PatientClient.Name, 
				x.Status, 
				Test = x.Test.Name,
				x.Schedule
			});

			var projectionsList = new List<StandingOrderPickerDTO>();
			var list = projections.ToList();
			list.ForEach(x => projectionsList.Add(new StandingOrderPickerDTO
			{
				Id = x.Id,
				Active = x.Active,
				PatientId = x.PatientId,
				PatientFirstName = x.PatientFirstName,
				PatientLastName = x.PatientLastName,
				ClientId = x.ClientId,
				ClientName = x.ClientName,
				Status = x.Status,
				Test = x.Test,
				Start = x.Schedule?.StartDate,
				End = x.Schedule?.EndDate,
				Next = x.Schedule?.Next,
				Frequency = x.Schedule?.Recurrence?.Description
			}));

			return projectionsList;
		}
	}
}
