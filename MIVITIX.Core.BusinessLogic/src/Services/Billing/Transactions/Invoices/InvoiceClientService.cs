using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
	/// <summary>
	/// Client-invoice service that passes reads and writes to DAOInvoiceClient and adds the
	/// overdue-client filter and the missing-information checks.
	/// </summary>
	public class InvoiceClientService : InvoiceService, IDisposable
	{
		private readonly IDAOInvoiceClient _dao;

		public InvoiceClientService(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
		{
			// This service keeps its own DAO alongside the base class's, opened with the same
			// connection string and configuration.
			this._dao = new DAOInvoiceClient(connectionString, configuration);
		}

		#region IDisposable

		/// <summary>
		/// Hides the base Dispose with new, so a call through an InvoiceService reference does not
		/// dispose _dao; the interface call disposes _dao and then the base service.
		/// </summary>
		public new void Dispose()
		{
			((IDisposable)_dao)?.Dispose();
			base.Dispose();
		}

		#endregion

		/// <summary>
		/// Gets the invoice.
		/// </summary>
		/// <param name="InvoiceId">The invoice identifier.</param>
		/// <returns></returns>
		public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(int InvoiceId)
		{
			return _dao.GetInvoiceByID(InvoiceId);
		}


		/// <summary>
		/// Gets the invoice by order identifier.
		/// </summary>
		/// <param name="orderids">The orderids.</param>
		/// <returns></returns>
		public IEnumerable<InvoiceClientPatientDTO> GetInvoicesByOrderIds(IEnumerable<int> orderids)
		{
			return _dao.GetInvoicesByOrderIds(orderids);
		}

		/// <summary>
		/// Gets the invoice charges.
		/// </summary>
		/// <param name="orderids">The orders ids.</param>
		/// <returns></returns>
		public Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIds(IEnumerable<int> orderids)
		{
			return _dao.GetChargesByOrderIds(orderids);
		}

		/// <summary>
		/// Gets the invoice charges for invoice edit.
		/// </summary>
		/// <param name="orderids">The order ids.</param>
		/// <returns></returns>
		public Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByOrderIdsEdit(IEnumerable<int> orderids)
		{
			return _dao.GetChargesByOrderIdsEdit(orderids);
		}

		/// <summary>
		/// Gets the invoice charges for invoice edit.
		/// </summary>
		/// <param name="invoiceId">The invoice id.</param>
		/// <param name="orderIds">The order ids.</param>
		/// <returns></returns>
		public Dictionary<int, List<ChargeClientPatientDTO>> GetChargesByInvoiceIdEdit(int invoiceId, IEnumerable<int> orderIds)
		{
			return _dao.GetChargesByInvoiceIdEdit(invoiceId, orderIds);
		}

		/// <summary>
		/// Gets the charges by client invoice identifier.
		/// </summary>
		/// <param name="invoiceId">The invoice identifier.</param>
		/// <param name="orderIds">The order ids.</param>
		/// <returns></returns>
		public IEnumerable<ChargeClientPatientDTO> GetChargesByInvoiceId(int invoiceId, IEnumerable<int> orderIds)
		{
			return _dao.GetChargesByInvoiceId(invoiceId, orderIds);
		}
		
		/// <summary>
		/// Gets the invoice by status.
		/// </summary>
		/// <param name="status">The status.</param>
		/// <returns></returns>
		public IEnumerable<InvoiceDTO> GetInvoicesClientByStatus(IEnumerable<BillingInvoiceStatus> status, bool except = false)
		{
			return _dao.GetInvoicesClientByStatus(status, except);
		}

		/// <summary>
		/// Gets the invoice with delinquent client ids.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<int> GetInvoiceWithDelinquentClientIds()
		{
			// Cut-off is 100 days before the local current time, e.g. run on day 200 of the year,
			// invoices dated before day 100 qualify.
			var date = DateTime.Now.Subtract(new TimeSpan(100, 0, 0, 0));
			// Only clients that exist and are not blocked, with invoices still Created or Verified
			// and older than the cut-off, are returned; invoices past those statuses never count
			// toward delinquency.
			Expression<Func<BillingInvoiceClient, bool>> expr = (invoice) => invoice.Client != null && !invoice.Client.Blocked && (invoice.Status == BillingInvoiceStatus.Created || invoice.Status == BillingInvoiceStatus.Verified) && invoice.Date < date;
			return _dao.GetInvoiceIds(expr);
		}

		/// <summary>
		/// update additional fee
		/// </summary>
		/// <param name="orderids">The orders ids.</param>
		/// <param name="additionalFees">The ids of additional fees to update.</param>
		public void UpdateAdditionalFee(IEnumerable<int> orderids,IEnumerable<int> additionalFees)
		{
			_dao.UpdateAdditionalFee(orderids, additionalFees);
		}

		/// <summary>
		/// save orders change to be ready to invoice
		/// </summary>
		/// <param name="orderIds">The orders ids.</param>
		/// <param name="chargesDtos"></param>
		public void UpdateOrderCharges(List<int> orderIds, List<ChargeClientPatientDTO> chargesDtos)
		{
			_dao.UpdateOrderCharges(orderIds, chargesDtos);
		}

		/// <summary>
		/// Creates the invoices.
		/// </summary>
		/// <param name="dtos">The dtos.</param>
		/// <returns></returns>
		public IList<int> CreateInvoices(List<InvoiceClientPatientDTO> dtos, List<ChargeClientPatientDTO> orderCharges)
		{
			return _dao.CreateInvoices(dtos, orderCharges);
		}

		/// <summary>
		/// Adds the additional fee charge.
		/// </summary>
		/// <param name="invoices">The dtos.</param>
		/// <param name="additionalsFees"></param>
		public void AddAdditionalFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<BillingAditionalFee> additionalsFees)
		{
			_dao.AddAdditionalFeeCharge(invoices, additionalsFees);
		}

		/// <summary>
		/// Adds the travel fee charge.
		/// </summary>
		/// <param name="invoices">The dtos.</param>
		/// <param name="travelFees"></param>
		public void AddTravelFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices, IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees)
		{
			_dao.AddTravelFeeCharge(invoices, travelFees);
		}

		/// <summary>
		/// Reorder Charges
		/// </summary>
		/// <param name="orderCharges"></param>
		public void ReorderCharges(IEnumerable<ChargeClientPatientDTO> orderCharges)
		{
			_dao.ReorderCharges(orderCharges);
		}

		#region Check Missing Info

		/// <summary>
		/// Check Missing Information.
		/// </summary>
		/// <param name="dtoList"></param>
		/// <returns></returns>
		public List<RequiredResultDTO> CheckMissingInfo(IEnumerable<InvoiceClientPatientDTO> dtoList)
		{
			var returnList = new List<RequiredResultDTO>();

			// Materialised once so the three checks each enumerate the same list instead of
			// re-running a deferred query.
			var missingInfo = dtoList.ToList();
			returnList.AddRange(CheckCasesHoldBilling(missingInfo));
			returnList.AddRange(CheckNoCharges(missingInfo));
			returnList.AddRange(CheckZeroPrice(missingInfo));
			
			// The three checks run in a fixed order and one order can appear in several of them;
			// the combined list is passed to DistributeEvenly rather than returned as built.
			return RejectionReportItemsUtil.DistributeEvenly(returnList);
		}
		
		/// <summary>
		/// Cases with Hold Billing
		/// </summary>
		/// <param name="missingInfo"></param>
		/// <returns></returns>
		private List<RequiredResultDTO> CheckCasesHoldBilling(IEnumerable<InvoiceClientPatientDTO> missingInfo)
		{
			List<RequiredResultDTO> result = new List<RequiredResultDTO>();
			

			// A non-empty CasesWithHoldBilling marks the order as held; its text is shown as-is in
			// the message.
			foreach (var invoiceOnHold in missingInfo.Where(x => !string.IsNullOrEmpty(x.CasesWithHoldBilling)).ToList())
			{
				result.Add(new RequiredResultDTO(invoiceOnHold, RejectionLevel.CaseHoldBilling, $"On Hold by Case: {invoiceOnHold.CasesWithHoldBilling}"));
			}

			return result;
		}


		/// <summary>
		/// Check No Charges
		/// </summary>
		/// <param name="orders"></param>
		/// <returns></returns>
		private List<RequiredResultDTO> CheckNoCharges(IEnumerable<InvoiceClientPatientDTO> orders)
		{
			List<RequiredResultDTO> result = new List<RequiredResultDTO>();

			foreach (var order in orders)
			{
				// An order counts as having no charges when the list is null or empty, or when
				// every charge is a price-rule charge with amount 0. Charges without a price rule
				// never satisfy this, so a zero-priced manual charge is reported by CheckZeroPrice
				// instead.
				if (order.Charges == null || !order.Charges.Any() || order.Charges.All(t => t.PriceRuleId.HasValue && t.Amount == 0))
				{
					result.Add(new RequiredResultDTO(order, RejectionLevel.NoCharges, "No Charges"));
				}
			}

			return result;
		}

		/// <summary>
		/// Check Zero Price rule value
		/// </summary>
		/// <param name="orders"></param>
		/// <returns></returns>
		private IEnumerable<RequiredResultDTO> CheckZeroPrice(IEnumerable<InvoiceClientPatientDTO> orders)
		{
			List<RequiredResultDTO> result = new List<RequiredResultDTO>();

			foreach (var order in orders)
			{
				if (order.Charges != null)
				{
					// Only active charges are checked; charges in other statuses may keep a zero
					// amount without being reported.
					foreach (var charge in order.Charges.Where(x => x.ChargeStatus == BillingChargeStatus.Active))
					{
						// A zero amount is reported only when no price rule set it and the client,
						// not the patient, pays; zero from a price rule is treated as intended.
						if (charge.Amount == 0 && charge.PriceRuleId == null && !order.PatientResponsability)
						{
							// One result is added per zero-priced charge, so an order with several
							// such charges appears several times.
							result.Add(new RequiredResultDTO(order, RejectionLevel.ZeroPriceRule, charge.Description + " ( Price = 0 )"));
						}
					}
				}
			}
			return result;
		}

		#endregion
	}
}
