/*
 * Nested holder classes for the billing grid form: each one carries state that a grid action
 * needs, and some also have methods that read that state. Callers assign the public fields first,
 * because the methods read them without null checks. Some methods run a service call and return
 * its result. Others create a short-lived service from the form's provider and dispose it when
 * they return. The invoice-related holders send invoice id lists to the patient, insurance or
 * client invoice services to rebill, void, mark as sent or update comments.
 */
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing;

internal partial class BillingTransactionsForm : GridForm
{
	/// <summary>
	/// Paints the row indicator for highlighted transactions; View and Args must be set before
	/// PaintIndicator runs for a row.
	/// </summary>
	private sealed class RowIndicatorPainter
	{
		public BillingTransactionsForm View;

		public RowIndicatorCustomDrawEventArgs Args;

		internal void PaintIndicator(object row)
		{
			// Only rows wrapped in the async proxy whose original row is a TransactionSearchDTO
			// with an Id in highlightedRows are changed. Any other row keeps its default
			// indicator.
			if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread { OriginalRow: TransactionSearchDTO originalRow } && View.highlightedRows.Contains(originalRow.Id))
			{
				Args.Info.ImageIndex = 1;
			}
		}
	}

	private sealed class TransactionIdLoader
	{
		public IEnumerable<string> Codes;

		internal List<int> GetTransactionIds()
		{
			using TransactionServices transactionServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionServices>();
			return transactionServices.GetTransactionIdsByCode(Codes);
		}
	}

	/// <summary>
	/// Plain value holder with no logic.
	/// </summary>
	private sealed class DateRange
	{
		public DateTime StartDate;

		public DateTime EndDate;

		public DateTime ReportDate;
	}

	private sealed class Cms1500Loader
	{
		public BillingTransactionsForm View;

		public IEnumerable<int> InvoiceIds;

		internal List<MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500.CMS1500> LoadCms1500Data()
		{
			using InvoiceInsuranceServices invoiceInsuranceServices = View.providerService.Create<InvoiceInsuranceServices>();
			// ToList enumerates the CMS1500 rows while the service still exists; the using
			// declaration disposes it when the method returns.
			return invoiceInsuranceServices.GetCMS1500Data(InvoiceIds).ToList();
		}
	}

	private sealed class ExportContext
	{
		public InvoiceInsuranceService InsuranceService;

		public Cms1500Loader Cms1500;

		internal List<RequiredResultDTO> CheckMissingInfo()
		{
			// The selection is read through Cms1500.View, so both Cms1500 and its View must be
			// set, not only InsuranceService.
			return InsuranceService.CheckCMD100ExportMissingInfo(Cms1500.View.GetSelectedTransactions());
		}
	}

	private sealed class EdiMissingInfoQuery
	{
		public BillingTransactionsForm Owner;

		public InvoiceInsuranceService InsuranceService;

		/// <summary>
		/// Checks the grid's current selection for data the EDI export needs.
		/// </summary>
		internal List<RequiredResultDTO> GetEdiMissingInfo()
		{
			return InsuranceService.CheckEdiExportMissingInfo(Owner.GetSelectedTransactions());
		}
	}

	private sealed class EdiRequestContext
	{
		public InvoiceInsuranceService InsuranceService;

		public List<int> InvoiceIds;

		/// <summary>
		/// Marks the exported invoices Sent on both the EDI status and the sending status.
		/// </summary>
		internal void MarkInvoicesSent()
		{
			// Both status updates use the same InvoiceIds list, applied in two separate calls: the
			// EDI status first, then the sending status.
			InsuranceService.SetInvoiceEDIStatus(InvoiceIds, BillingInvoiceEDIStatus.Sent);
			InsuranceService.UpdateSendingStatus(InvoiceIds, BillingSendingStatus.Sent);
		}
	}

	private sealed class ReportCommentUpdate
	{
		public string Comments;

		public IEnumerable<int> InvoiceIds;

		public InvoiceService InvoiceLogic;

		internal void SaveReportComments()
		{
			InvoiceLogic.UpdateReportComments(InvoiceIds, Comments);
		}
	}

	private sealed class OrderCodeLoader
	{
		public OrderService OrderService;

		public TransactionSearchDTO Transaction;

		internal int GetOrderCode()
		{
			return OrderService.GetByCode(Transaction.Order);
		}
	}

	private sealed class PatientFilterScope
	{
		public List<int> Ids;
	}

	private sealed class ClientFilterScope
	{
		public List<int> ReBillIds;
	}

	private sealed class DateState
	{
		public DateTime Date;
	}

	private sealed class PatientDelinquencyClosure
	{
		public DateTime Date;
	}

	private sealed class RemarkCodeFilter
	{
		public IQueryable<RemarkCodeDTO> Codes;

		internal void ApplyFilter(LookupEditor<RemarkCodeDTO> editor)
		{
			// The source key, display member and value member names are read from the resource
			// string table. The Code and Description columns are added in call order.
			LookupEditor<RemarkCodeDTO> source = editor.SetSource(Codes, null, ResourceStrings.GetString2(82514)).SetDisplayMember(ResourceStrings.GetString2(160893)).SetValueMember(ResourceStrings.GetString2(82514));
			LookupEditor<RemarkCodeDTO> withCode = source.AddColumn(item => item.Code, null, null, null, null);
			withCode.AddColumn(item => item.Description, null, null, null, null);
		}
	}

	private sealed class AdjustmentCodeFilter
	{
		public IQueryable<AdjusmentCodeDTO> Codes;

		internal void ApplyFilter(LookupEditor<AdjusmentCodeDTO> editor)
		{
			// Same setup as the remark-code lookup, applied to adjustment codes.
			LookupEditor<AdjusmentCodeDTO> source = editor.SetSource(Codes, null, ResourceStrings.GetString2(82514)).SetDisplayMember(ResourceStrings.GetString2(160893)).SetValueMember(ResourceStrings.GetString2(82514));
			LookupEditor<AdjusmentCodeDTO> withCode = source.AddColumn(item => item.Code, null, null, null, null);
			withCode.AddColumn(item => item.Description, null, null, null, null);
		}
	}

	private sealed class BillingTrailLoader
	{
		public TransactionService Service;

		public TransactionSearchDTO Search;

		public List<int> BillingTrail;

		internal List<int> GetBillingTrail()
		{
			// The trail is returned as a new list; this method does not assign the BillingTrail
			// field.
			return Service.GetBillingTrail(Search.Id).ToList();
		}
	}

	private sealed class IdListState
	{
		public IList<int> Ids;
	}

	private sealed class ProcessingContext
	{
		public List<TransactionSearchDTO> Transactions;

		public BillingTransactionsForm View;

		public IEnumerable<int> InvoiceIds;

		/// <summary>
		/// Compares against the first transaction's BillTo, so Transactions must not be empty, or
		/// First throws. For BillTo values A, A, B, only the third returns true.
		/// </summary>
		internal bool IsDifferentBillTo(TransactionSearchDTO transaction)
		{
			return transaction.BillTo != Transactions.First().BillTo;
		}

		internal List<int> ReBillPatientInvoices()
		{
			using InvoicePatientServices invoicePatientServices = View.providerService.Create<InvoicePatientServices>();
			return invoicePatientServices.ReBillInvoices(InvoiceIds);
		}

		internal List<int> ReBillInsuranceInvoices()
		{
			using InvoiceInsuranceServices invoiceInsuranceServices = View.providerService.Create<InvoiceInsuranceServices>();
			return invoiceInsuranceServices.ReBillInvoices(InvoiceIds);
		}

		internal List<int> ReBillClientInvoices()
		{
			using InvoiceClientServices invoiceClientServices = View.providerService.Create<InvoiceClientServices>();
			return invoiceClientServices.ReBillInvoices(InvoiceIds);
		}
	}

	private sealed class MarkSentAction
	{
		public List<TransactionSearchDTO> Transactions;

		public InvoiceService InvoiceService;

		internal void MarkSent()
		{
			InvoiceService invoiceService = InvoiceService;
			List<TransactionSearchDTO> source = Transactions;
			Func<TransactionSearchDTO, int> selector;
			// Fills the static cache slot with the selector on first use; later calls reuse that
			// delegate. The ids are then set to PendingGeneration.
			if (DelegateCache.GetSearchDtoInvoiceNumber == null)
			{
				selector = DelegateCache.Instance.GetSendingTransactionId;
				DelegateCache.GetSearchDtoInvoiceNumber = selector;
			}
			else
			{
				selector = DelegateCache.GetSearchDtoInvoiceNumber;
			}
			invoiceService.UpdateSendingStatus(source.Select(selector), BillingSendingStatus.PendingGeneration);
		}
	}

	private sealed class MarkUnsentAction
	{
		public List<TransactionSearchDTO> Transactions;

		public InvoiceService InvoiceService;

		internal void MarkUnsent()
		{
			InvoiceService invoiceService = InvoiceService;
			List<TransactionSearchDTO> source = Transactions;
			Func<TransactionSearchDTO, int> selector;
			// Same lazy caching as MarkSent, with a different slot and selector. The ids are set
			// to Pending.
			if (DelegateCache.GetSearchDtoPatientId == null)
			{
				selector = DelegateCache.Instance.GetSendingStatusTransactionId;
				DelegateCache.GetSearchDtoPatientId = selector;
			}
			else
			{
				selector = DelegateCache.GetSearchDtoPatientId;
			}
			invoiceService.UpdateSendingStatus(source.Select(selector), BillingSendingStatus.Pending);
		}
	}

	private sealed class AdjustClickScope
	{
		public List<TransactionSearchDTO> Transactions;

		internal bool IsDifferentBillTo(TransactionSearchDTO transaction)
		{
			// Requires a non-empty Transactions list; returns true for any transaction whose
			// BillTo differs from the first one's.
			return transaction.BillTo != Transactions.First().BillTo;
		}
	}

	private sealed class InvoiceVoidContext
	{
		public InvoiceInsuranceServices InsuranceService;

		public List<int> InsuranceIds;

		public List<int> PatientIds;

		public BillingTransactionsForm View;

		public InternalCommentDTO Comment;

		public List<int> ClientIds;

		internal VoidInvoiceValidationResult CanVoid()
		{
			// Only the insurance ids are validated here; patient and client ids are not checked.
			return InsuranceService.CanVoidInvoices(InsuranceIds);
		}

		internal void VoidAll()
		{
			// Patient, then insurance, then client invoices are voided, each only if its list is
			// non-empty, and all with the same Comment. All three lists must be non-null because
			// Any is called on each one.
			if (PatientIds.Any())
			{
				using InvoicePatientServices invoicePatientServices = View.providerService.Create<InvoicePatientServices>();
				invoicePatientServices.VoidInvoices(PatientIds, Comment);
			}
			if (InsuranceIds.Any())
			{
				InsuranceService.VoidInvoices(InsuranceIds, Comment);
			}
			if (!ClientIds.Any())
			{
				return;
			}
			using InvoiceClientServices invoiceClientServices = View.providerService.Create<InvoiceClientServices>();
			invoiceClientServices.VoidInvoices(ClientIds, Comment);
		}
	}

	private sealed class TransactionDocumentLoader
	{
		public List<TransactionSearchDTO> Transactions;

		public TransactionService Service;

		internal IEnumerable<int> GetDocumentIds()
		{
			// Loads only the first transaction's documents, so an empty list throws. The selector
			// is cached lazily like the send-status actions, and Select returns a deferred
			// sequence.
			return Service.GetTransactionDocuments(Transactions.First().Id)
				.Select(DelegateCache.GetDocumentDtoId ?? (DelegateCache.GetDocumentDtoId = DelegateCache.Instance.GetDocumentId));
		}
	}

	private sealed partial class TransactionCaseIdQuery
	{
		public List<TransactionSearchDTO> SearchResults;

		public TransactionService Service;
	}
}
