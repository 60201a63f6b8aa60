/*
 * Coordinates invoice status changes with the charges, orders, payments and internal comments
 * linked to those invoices, on top of one invoice data-access object created in the constructor.
 * Reads and single updates pass straight through to that object. The rebill, void and
 * patient-responsibility methods each run a fixed sequence: change invoice status or create
 * charges, update the related charges through a short-lived ChargeService, look up the linked
 * order ids, then have BillingOrderService update those orders' billing status. Every helper
 * service gets the same connection string and configuration and is disposed when its step ends,
 * while the invoice data-access object lives until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
	public class InvoiceService : Interfaces.IService<BillingInvoice>, IDisposable
	{
		readonly string _connectionString;
		readonly SqlConfiguration _configuration;
		/// <summary>
		/// Every invoice query and update in this class goes through this object. It is owned by
		/// this instance and released in Dispose.
		/// </summary>
		protected readonly IDAOInvoice chl;

		public InvoiceService(string connectionString, SqlConfiguration configuration)
		{
			_connectionString = connectionString;
			_configuration = configuration;
			chl = new DAOInvoice(connectionString, configuration);
		}

		//Modificación para desechar objetos
		/// <summary>
		/// Public implementation of Dispose pattern callable by consumers.
		/// </summary>
		public void Dispose()
		{
			chl?.Dispose();
		}

		public IQueryable<BillingInvoice> GetAll()
		{
			return chl.GetAll(false);
		}

		public IQueryable<BillingInvoice> GetActives()
		{
			return chl.GetActives();
		}

		public IEnumerable<InvoiceDTO> GetInvoicesByOrder(int orderId)
		{
			return chl.GetInvoicesByOrder(orderId);
		}

		public IEnumerable<InvoiceDTO> GetInvoicesByOrderIds(IEnumerable<int> orderIds)
		{
			return chl.GetInvoicesByOrderIds(orderIds);
		}

		public void UpdateSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status)
		{
			chl.UpdateSendingStatus(invoiceIds, status);
		}

		public void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status)
		{
			chl.UpdateStatus(invoiceIds, status);

		}
		/// <summary>
		/// Devuelve los códigos de las facturas marcadas como potencialmente vencidas
		/// </summary>
		public IEnumerable<string> UpdatePastDueStatus(DateTime checkDate)
		{
			// The time of day is dropped first, so the cutoff is midnight 30 days before
			// checkDate. Because the comparison below is strict, an invoice dated exactly at the
			// cutoff is not marked.
			var pastDueDate = checkDate.Date.Subtract(new TimeSpan(30, 0, 0, 0));
			// The matching ids and codes are materialized before the status update. Re-running the
			// query afterwards would find nothing, because the marked invoices are no longer
			// Cleared.
			var invoices = chl.GetAllInvoices().Where(x => x.Date < pastDueDate && x.Status == BillingInvoiceStatus.Cleared)
				.Select(x => new { x.Id, x.Code }).ToList();
			chl.UpdateStatus(invoices.Select(x => x.Id), BillingInvoiceStatus.PotentiallyPastDue);
			// The codes come from the in-memory list. If nothing matched, the result is empty and
			// UpdateStatus above received an empty id list.
			return invoices.Select(x=>x.Code);
		}

		/// <summary>
		/// Each key is an invoice to set to Rebill, and its array holds the charge ids the caller
		/// wants rebilled. All the arrays are flattened into one sequence, and any duplicate charge
		/// ids are passed on as they are.
		/// </summary>
		public virtual void RebillInvoices(Dictionary<int,int[]> invoices)
		{
			var invoiceIds = invoices.Keys.Select(t => t).ToArray();
			chl.UpdateStatus(invoiceIds, BillingInvoiceStatus.Rebill);
			var chargeIds = invoices.Values.SelectMany(t => t);

			using (var chh = new Charges.ChargeService(_connectionString, _configuration))
				chh.Rebill(chargeIds);
			// Order lookup and the billing-status update run after the charges are rebilled, so
			// the orders are updated once their charges have changed.
			var ordersId = chl.GetOrderByInvoiceIds(invoiceIds).ToList();
			using (var boh = new OrderEntry.BillingOrderService(_connectionString, _configuration))
				boh.UpdateBillingStatus(ordersId);
		}

		/// <summary>
		/// Unlike the dictionary overload, the invoice data-access object decides which charges of
		/// these invoices to rebill. invoiceIds is enumerated three times, so pass a collection
		/// that can be enumerated repeatedly.
		/// </summary>
		public virtual void RebillInvoices(IEnumerable<int> invoiceIds)
		{
			//Update invoices status
			chl.UpdateStatus(invoiceIds, BillingInvoiceStatus.Rebill);
			//Get related charges to rebill
			var chargeIds = chl.GetChargesToRebillByInvoiceIds(invoiceIds).ToList();
			using (var chh = new Charges.ChargeService(_connectionString, _configuration))
				chh.Rebill(chargeIds);
			var ordersId = chl.GetOrderByInvoiceIds(invoiceIds).ToList(); //Get orders ids
			using (var boh = new OrderEntry.BillingOrderService(_connectionString, _configuration))
				boh.UpdateBillingStatus(ordersId);
		}
		/// <summary>
		/// Patient-responsibility charges are created before the orders are updated. Invoice status
		/// is not changed here. Each invoice id is looked up once, even when several charges share
		/// it.
		/// </summary>
		public virtual void CreatePatientResponsibilityForInvoices(IEnumerable<PaymentInsuranceChargesDTO> chargesDto)
		{
			using (var ch = new Charges.ChargeService(_connectionString, _configuration))
				ch.CreateChargesPatientResponsibility(chargesDto);
			var invoicesId = chargesDto.Select(x => x.InvoiceId).Distinct().ToList();
			var ordersId = chl.GetOrderByInvoiceIds(invoicesId).ToList(); //Get orders ids
			// The try/finally disposes the order service just as the using blocks in the other
			// methods do.
			var bo = new Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService(_connectionString, _configuration);
			try
			{
				bo.UpdateBillingStatus(ordersId);
			}
			finally
			{
				if (bo != null)
					((IDisposable)bo).Dispose();
			}
		}

		/// <summary>
		/// Same sequence as RebillInvoices, but it uses the imported patient-responsibility charge
		/// query and the matching ChargeService method.
		/// </summary>
		public virtual void RebillImportedInvoicesForPatientResponsibility(IEnumerable<int> invoiceIds)
		{
			//Update invoices status
			chl.UpdateStatus(invoiceIds, BillingInvoiceStatus.Rebill);
			//Get related charges to rebill
			var chargeIds = chl.GetChargesToRebillPatientResponsability(invoiceIds).ToList();
			using (var chh = new Charges.ChargeService(_connectionString, _configuration))
				chh.RebillImportedPatientResponsibility(chargeIds);
			var ordersId = chl.GetOrderByInvoiceIds(invoiceIds).ToList(); //Get orders ids
			using (var boh = new OrderEntry.BillingOrderService(_connectionString, _configuration))
				boh.UpdateBillingStatus(ordersId);
		}

		/// <summary>
		/// Voiding sets the invoices to Cancelled and comments on them. It then returns all of
		/// their charges to Unbilled, not only the rebillable ones, updates the linked orders, and
		/// finally removes payments pending review for these invoices.
		/// </summary>
		public virtual void VoidInvoices(IEnumerable<int> invoiceIds, InternalCommentDTO comment)
		{
			//Update invoices status
			chl.UpdateStatus(invoiceIds, BillingInvoiceStatus.Cancelled);
			AddInternalComment(invoiceIds, comment);
			//Get related charges to unbill
			var chargeIds = chl.GetChargesByInvoiceIds(invoiceIds).ToList();
			using (var chh = new Charges.ChargeService(_connectionString, _configuration))
				chh.UpdateStatus(chargeIds, BillingChargeStatus.Unbilled);
			var ordersId = chl.GetOrderByInvoiceIds(invoiceIds).ToList(); //Get orders ids
			using (var boh = new OrderEntry.BillingOrderService(_connectionString, _configuration))
				boh.UpdateBillingStatus(ordersId);

			using (var ph = new TransactionService(_connectionString, _configuration))
				ph.RemovePaymentsPendingReview(invoiceIds);
		}

		/// <summary>
		/// The invoices are loaded once and split by BillTo. An invoice whose BillTo is not
		/// Insurance, Client or Patient gets no comment.
		/// </summary>
		public virtual void AddInternalComment(IEnumerable<int> invoiceIds, InternalCommentDTO comment)
		{
			var invoices = chl.GetInvoicesById(invoiceIds).ToList();
			var insuranceInvoices = invoices.Where(x => x.BillTo == BillingType.Insurance);
			AddInsuranceInternalComment(insuranceInvoices, comment);
			var clientInvoices = invoices.Where(x => x.BillTo == BillingType.Client);
			AddClientInternalComment(clientInvoices, comment);
			var patientInvoices = invoices.Where(x => x.BillTo == BillingType.Patient);
			AddPatientInternalComment(patientInvoices, comment);
		}

		/// <summary>
		/// The configuration copy carries only the three flags shown, and a null configuration
		/// stays null. Each insurance invoice's comment is added to every order linked to it.
		/// </summary>
		protected void AddInsuranceInternalComment(IEnumerable<InvoiceDTO> invoices, InternalCommentDTO comment)
		{
			using (var boh = new OrderService(_connectionString,
				_configuration == null
				? null :
				new SqlConfiguration
				{
					AutoDetectChangesEnabled = _configuration.AutoDetectChangesEnabled,
					EnableProxy = _configuration.EnableProxy,
					LazyLoadingEnabled = _configuration.LazyLoadingEnabled
				}))
			{
				foreach (var invoice in invoices)
				{
					// This makes one data-access query per invoice.
					var ordersId = chl.GetOrderByInvoiceIds(new int[] { invoice.Id });
					var commentsToAdd = new OrderInternalCommentDTO()
					{
						Date = comment.Date,
						EmployeeId = comment.EmployeeId,
						OtherUser = comment.OtherUser,
						Origin = comment.Origin,
						Text = Core.BusinessLogic.Properties.Resources.InvoiceInternalComment + " " + 
						invoice.Code+":" + Environment.NewLine + 
						comment.Text,
						Active = true
					};
					boh.AddInternalComment(ordersId, commentsToAdd);
				}
			}
		}
		/// <summary>
		/// Client-invoice comments are attached to the client record, not to orders.
		/// </summary>
		protected void AddClientInternalComment(IEnumerable<InvoiceDTO> invoices, InternalCommentDTO comment)
		{
			using (var coh = new ClientService(_connectionString,
				_configuration == null
				? null :
				new SqlConfiguration
				{
					AutoDetectChangesEnabled = _configuration.AutoDetectChangesEnabled,
					EnableProxy = _configuration.EnableProxy,
					LazyLoadingEnabled = _configuration.LazyLoadingEnabled
				}))
				foreach (var invoice in invoices)
				{
					var commentsToAdd = new ClientInternalCommentDTO()
					{
						Date = comment.Date,
						EmployeeId = comment.EmployeeId,
						OtherUser = comment.OtherUser,
						Origin = comment.Origin,
						Text = Core.BusinessLogic.Properties.Resources.InvoiceInternalComment +
						" " + invoice.Code+":" + Environment.NewLine + 
						comment.Text,
						Active = true
					};
					// Every client invoice must carry a ClientId, because .Value throws
					// InvalidOperationException when it is null.
					coh.AddInternalComment(invoice.ClientId.Value, commentsToAdd);
				}
		}
		/// <summary>
		/// Patient invoices are handled like insurance ones: the comment goes to every order linked
		/// to each invoice.
		/// </summary>
		protected void AddPatientInternalComment(IEnumerable<InvoiceDTO> invoices, InternalCommentDTO comment)
		{
			using (var boh = new OrderService(_connectionString,
				_configuration == null
				? null :
				new SqlConfiguration
				{
					AutoDetectChangesEnabled = _configuration.AutoDetectChangesEnabled,
					EnableProxy = _configuration.EnableProxy,
					LazyLoadingEnabled = _configuration.LazyLoadingEnabled
				}))
			{
				foreach (var invoice in invoices)
				{
					var ordersId = chl.GetOrderByInvoiceIds(new int[] { invoice.Id });
					var commentsToAdd = new OrderInternalCommentDTO()
					{
						Date = comment.Date,
						EmployeeId = comment.EmployeeId,
						OtherUser = comment.OtherUser,
						Origin = comment.Origin,
						Text = Core.BusinessLogic.Properties.Resources.InvoiceInternalComment + 
						" " + invoice.Code+":" + Environment.NewLine + comment.Text,
						Active = true
					};
					boh.AddInternalComment(ordersId, commentsToAdd);
				}
			}
		}
		public IEnumerable<InvoiceDTO> GetInvoicesByStatus(BillingInvoiceStatus status, bool except = false)
		{
			return chl.GetInvoicesByStatus(status, except);
		}

		public IEnumerable<int> GetOrderByInvoiceIds(IEnumerable<int> invoiceIds)
		{
			// Duplicate order ids are removed only here. The methods above pass the data-access
			// object's list on without Distinct.
			return chl.GetOrderByInvoiceIds(invoiceIds).Distinct();
		}

		public IEnumerable<int> FilterByStatus(IEnumerable<int> invoiceIds, IEnumerable<BillingInvoiceStatus> statusList)
		{
			return chl.FilterByStatus(invoiceIds, statusList);
		}

		/// <summary>
		/// The same comment text is written to every invoice id given.
		/// </summary>
		public void UpdateReportComments(IEnumerable<int> ids, string reportComment)
		{
			chl.UpdateReportComments(ids, reportComment);
		}

		public string GetInvoiceReportComment(int id)
		{
			return chl.GetInvoiceReportComment(id);
		}
	}
}
