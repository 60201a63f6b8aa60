/*
 * Sets orders' billing type and, for insurance, links each order to one of the patient's billing
 * records, reusing a record whose payer matches or creating one from the order's patient data.
 * UpdateOrderBillingType loads and commits the order in its own unit of work, while
 * EnsureOrderBillingInformation opens a second unit of work and commits the billing links before
 * the order is committed. Link positions are kept so the chosen link sits at 0 and the other links
 * are numbered from 1. The requisition batch methods hand each id to a shared context object on
 * parallel threads, and the billing-update query runs on the thread pool.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace App.Billing
{
	internal partial class OrderBillingUpdater : IDisposable
	{
		void AddRequisitionComment(int requisitionId, IUnitOfWork unitOfWork, string text, LocationType? origin, int? employeeId)
		{
			RequisitionInternalComment comment;
			// The comment is inserted before its fields are filled, so everything assigned below
			// is saved by the commit at the end of the method.
			comment = unitOfWork.New<RequisitionInternalComment>();
			unitOfWork.Insert(comment);
			comment.RequisitionId = requisitionId;
			comment.Text = text;
			comment.Date = DateTime.Now;
			// When no origin is given, Origin keeps the value that New produced.
			if (origin.HasValue)
			{
				comment.Origin = origin.Value;
			}
			comment.EmployeeId = employeeId;
			unitOfWork.Commit(true);
		}

		public void ProcessRequisitionsInParallel(IEnumerable<int> requisitionIds, string text, LocationType location = LocationType.ElisaUserLogin)
		{
			// One context instance is shared by every parallel iteration, so its fields must be
			// set before the loop starts and stay unchanged during it.
			var context = new BillingLookupContext();
			context.Owner = this;
			context.BillTo = text;
			context.Location = location;
			context.ContractId = UserAuthenticator.CurrentUserId;
			// Ids are processed concurrently in no set order, and the returned loop state is not
			// checked.
			var loopResult = Parallel.ForEach(requisitionIds, context.SaveLocation);
		}
		public void ProcessRequisitionsDefaultLocation(IEnumerable<int> requisitionIds, string text)
		{
			var context = new AltLocationUpdateContext();
			context.Owner = this;
			context.LocationKey = text;
			context.LocationId = UserAuthenticator.CurrentUserId;
			context.Location = LocationType.ElisaUserLogin;
			// Same shape as the method above, but the location is fixed and each id goes to
			// SaveLocationTracked.
			var loopResult = Parallel.ForEach(requisitionIds, context.SaveLocationTracked);
		}
		void UpdateOrdersBilling(IEnumerable<int> orderIds, BillingType billingType, int? employeeId, int? billTypeId, int? payerId, LocationType? origin)
		{
			// Orders are updated one at a time, and each gets its own unit of work and commit.
			foreach (var orderId in orderIds)
			{
				UpdateOrderBillingType(orderId, billingType, employeeId, billTypeId, payerId, origin);
			}
		}
		public void UpdateOrderBillingType(int orderId, BillingType billingType, int? employeeId, int? billTypeId = null, int? payerId = null, LocationType? origin = null)
		{
			using (var unitOfWork = sqlProviderService.Create())
			{
				var order = unitOfWork.GetRepository<Order>().GetById(orderId);
				order.BillingInfoType = billingType;
				// For insurance, billTypeId must have a value because .Value is read; no billing
				// link is touched for other types.
				if (billingType == BillingType.Insurance)
				{
					EnsureOrderBillingInformation(order, billTypeId.Value, payerId);
				}
				var committed = unitOfWork.Commit(true);
			}
		}
		void EnsureOrderBillingInformation(Order order, int billTypeId, int? payerId)
		{
			var context = new M2MBillingFilterContext();
			context.Order = order;
			context.BillTypeId = billTypeId;
			context.PayerId = payerId;
			// This unit of work is separate from the caller's, so the links are committed here
			// before the caller commits the order's billing type.
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				// The list is loaded before any new link is created, so it holds only the links
				// that already exist.
				var orderBillings = unitOfWork.GetRepository<M2MOrderBillingInformation>().GetActives().Where(billing => billing.OrderId == context.Order.Id).ToList();
				var orderBilling = orderBillings.FirstOrDefault(context.MatchesPayer);
				if (orderBilling != null)
				{
					ReorderBillingPositions(orderBilling, orderBillings);
				}
				else
				{
					LinkOrderToPatientBilling(context.Order, unitOfWork, context.BillTypeId, context.PayerId);
					// Existing links are renumbered 1..n in the order the query returned them,
					// while the new link keeps position 0, which puts it first.
					RenumberBillingPositions(orderBillings, unitOfWork);
				}
				var committed = unitOfWork.Commit(true);
			}
		}
		static void RenumberBillingPositions(IList<M2MOrderBillingInformation> billings, IUnitOfWork unitOfWork)
		{
			var position = 1;
			foreach (var billing in billings)
			{
				billing.Position = position;
				++position;
			}
		}
		void ReorderBillingPositions(M2MOrderBillingInformation billing, IEnumerable<M2MOrderBillingInformation> billings)
		{
			var closure = new BillingPositionClosure();
			closure.Billing = billing;
			// A link already at position 0 is left as is, and the other links are not renumbered.
			if (closure.Billing.Position == 0)
			{
				return;
			}
			// Example: matched link at 2 with others at 1 and 3 gives others 1 and 2, then the
			// matched link becomes 0.
			var otherBillings = billings.Where(closure.IsOtherOrder).OrderBy(other => other.Position);
			var position = 1;
			foreach (var other in otherBillings)
			{
				other.Position = position++;
			}
			closure.Billing.Position = 0;
		}
		void LinkOrderToPatientBilling(Order order, IUnitOfWork unitOfWork, int billTypeId, int? payerId)
		{
			var closure = new PatientBillingClosure();
			closure.Order = order;
			closure.BillTypeId = billTypeId;
			closure.PayerId = payerId;
			var orderBilling = unitOfWork.New<M2MOrderBillingInformation>();
			unitOfWork.Insert(orderBilling);
			orderBilling.OrderId = closure.Order.Id;
			var patientBillings = unitOfWork.GetRepository<PatientBillingInformation>().GetActives().Where(billing => billing.PatientId == closure.Order.PatientId).ToArray();
			// A match reuses the existing patient record, and the early return skips the Position
			// assignment at the end.
			var patientBilling = patientBillings.FirstOrDefault(closure.MatchesPatientPayer);
			if (patientBilling != null)
			{
				orderBilling.BillingId = patientBilling.Id;
				return;
			}
			else
			{
				var newBilling = unitOfWork.New<PatientBillingInformation>();
				newBilling.PatientId = closure.Order.PatientId;
				newBilling.BillTypeId = closure.BillTypeId;
				newBilling.PayerId = closure.PayerId;
				newBilling.InsuredLastName = closure.Order.PatientLastName;
				newBilling.InsuredFirstName = closure.Order.PatientFirstName;
				newBilling.InsuredMiddleName = closure.Order.PatientMiddleName;
				newBilling.InsuredGender = closure.Order.PatientGender;
				newBilling.InsuredBirthDate = closure.Order.PatientDOB();
				newBilling.InsuredPhone = closure.Order.PatientPhone();
				// The insured address comes from the patient's client when FillAddressClient is
				// set, otherwise from the order's own patient fields; in the client case, city,
				// state and country are null when the zip chain is missing.
				if (closure.Order.Patient.FillAddressClient)
				{
					newBilling.InsuredAddress = closure.Order.PatientClient.Address;
					newBilling.InsuredZipCodeId = closure.Order.PatientClient.ZipCodeId;
					newBilling.InsuredZipCodeExtra = closure.Order.PatientClient.ZipCodeExtra;
					newBilling.InsuredCityId = closure.Order.PatientClient.ZipCode?.CityId;
					newBilling.InsuredStateId = closure.Order.PatientClient.ZipCode?.City?.StateId;
					newBilling.InsuredCountryId = closure.Order.PatientClient.ZipCode?.City?.State?.CountryId;
				}
				else
				{
					newBilling.InsuredAddress = closure.Order.PatientAddress;
					newBilling.InsuredZipCodeId = closure.Order.PatientZipCodeId;
					newBilling.InsuredZipCodeExtra = closure.Order.PatientZipCodeExtra;
					newBilling.InsuredCityId = closure.Order.PatientCityId;
					newBilling.InsuredStateId = closure.Order.PatientStateId;
					newBilling.InsuredCountryId = closure.Order.PatientCountryId;
				}
				newBilling.InsuredRelationship = "SELF";
				// BillingOrder is one past the highest among the patient's active records, for
				// example 1 and 3 give 4, and it is 1 when there are none.
				if (patientBillings.Count() == 0)
				{
					newBilling.BillingOrder = 1;
				}
				else
				{
					var maxBillingOrder = patientBillings.Select(billing => billing.BillingOrder).Max();
					newBilling.BillingOrder = maxBillingOrder + 1;
				}
				unitOfWork.Insert(newBilling);
				// The link points to the entity through a navigation property because the new
				// record's Id is not known until it is saved.
				orderBilling.Billing = newBilling;
			}
			orderBilling.Position = 0;
		}
		void AddOrderComment(int orderId, IUnitOfWork unitOfWork, string text, LocationType? origin, int? employeeId)
		{
			var comment = unitOfWork.New<OrderInternalComment>();
			unitOfWork.Insert(comment);
			comment.OrderId = orderId;
			comment.Text = text;
			comment.Date = DateTime.Now;
			if (origin.HasValue)
			{
				comment.Origin = origin.Value;
			}
			comment.EmployeeId = employeeId;
			var committed = unitOfWork.Commit(true);
		}
		internal Task<List<OrderBillingUpdateDTO>> GetOrderBillingUpdatesAsync(IEnumerable<int> orderIds)
		{
			Task<List<OrderBillingUpdateDTO>> result;
			var closure = new OrderBillingUpdateClosure();
			closure.OrderIds = orderIds;
			// The query runs on a thread-pool thread, and a deferred orderIds sequence is only
			// evaluated there.
			result = Task.Run(new Func<List<OrderBillingUpdateDTO>>(closure.GetBillingOrderUpdates));
			return result;
		}
	}
}
