/*
 * Small closure classes back the delegates that the invoice form uses while it loads, filters and
 * edits invoices and charges. Each class holds captured values in public fields, and its one or
 * two methods read those fields only when the delegate runs, so the fields must be set first. Most
 * methods are predicates over InvoiceClientPatientDTO or ChargeClientPatientDTO for LINQ
 * filtering. The rest call a billing service, lock orders, log, or paint a grid row indicator.
 * Where a method creates its own service from the global provider, a using block disposes that
 * service before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using ChargeService = MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService;
using DiagnosisService = MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService;
using InvoicePatientServices = MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientServices;
using M2MBillingTravelFeeOrderDTO = MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeOrderDTO;
using PhysicianService = MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService;
using TravelFeeService = MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService;

namespace App.Billing
{
	internal partial class InvoiceForm : ScannerForm
	{
		/// <summary>
		/// Ties charges to one parent invoice: MatchesOrder picks the charges that share the
		/// invoice's OrderId, and SetParent points each picked charge back at that invoice, so
		/// ParentInvoice must be assigned before either runs.
		/// </summary>
		private sealed class InvoiceChargeBinding
		{
			public InvoiceClientPatientDTO ParentInvoice;

			internal bool MatchesOrder(ChargeClientPatientDTO charge)
			{
				return charge.OrderId == ParentInvoice.OrderId;
			}

			internal void SetParent(ChargeClientPatientDTO charge)
			{
				charge.Parent = ParentInvoice;
			}
		}

		private sealed class DictionaryClosure
		{
			public InvoiceForm Owner;
			public List<int> OrderIds;
			public List<int> PatientIds;

			internal IEnumerable<int> GetOrderIds()
			{
				// Asks the form's background runner for Invoice-area locks on the orders in
				// OrderIds and returns whatever sequence that call yields.
				return Owner.backgroundRunner.AcquireLocks<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>(OrderIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice);
			}

			internal Task<IList<InvoiceClientPatientDTO>> LoadPatientInvoicesAsync()
			{
				// Forwards the captured patient ids to the form's loader with false as the second
				// argument and returns its task without awaiting it.
				return Owner.AttachCaseOrdersAsync(PatientIds, false);
			}
		}

		private sealed class InvoiceIdFilter
		{
			public int OrderNumber;

			internal void LogOrderNumber()
			{
				// OrderNumber fills the first placeholder of the format string taken from the
				// resources.
				MIVITIX.LIS.Logging.NLog.LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(408789), OrderNumber));
			}
		}

		private sealed class ChargesLoadedClosure
		{
			public Task ErrorTask;
			public InvoiceForm OwnerForm;

			/// <summary>
			/// Meant to run after ErrorTask has faulted, because its Exception (an
			/// AggregateException) is logged before the message is shown with OwnerForm as the
			/// owner.
			/// </summary>
			internal void ShowErrorDialog()
			{
				MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ErrorTask.Exception);
				MessageDialogs.ShowMessage(ResourceStrings.GetString2(408708), ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, OwnerForm);
			}
		}

		private sealed class InvoiceIdClosure
		{
			public IList<int> IdList;

			internal bool ContainsInvoiceId(InvoiceClientPatientDTO invoice)
			{
				// List.Contains scans the list, so each call costs time in proportion to the
				// number of captured ids.
				return IdList.Contains(invoice.Id);
			}
		}

		private sealed class InvoiceIdListFilter2
		{
			public List<int> IdListValues;

			internal bool ContainsListedInvoiceId(InvoiceClientPatientDTO invoice)
			{
				return IdListValues.Contains(invoice.Id);
			}
		}

		private sealed class InvoiceLoadClosure
		{
			public int PatientId;

			internal List<InvoiceClientPatientDTO> LoadPatientResponsibilityInvoices()
			{
				// A fresh service is created on every call, and the using block disposes it even
				// when the query throws.
				using (InvoicePatientServices service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<InvoicePatientServices>())
				{
					// ToList materializes the results before the using block disposes the service
					// that produced them.
					return service.GetPatientResponsabilityInvoice(PatientId).ToList();
				}
			}
		}

		private sealed class IdEnumerableFilter
		{
			public IEnumerable<int> IdEnumerable;

			/// <summary>
			/// Enumerable.Contains enumerates IdEnumerable again on every call, so a deferred query
			/// behind it is re-run once for each invoice tested.
			/// </summary>
			internal bool ContainsEnumeratedId(InvoiceClientPatientDTO invoice)
			{
				return IdEnumerable.Contains(invoice.Id);
			}
		}

		private sealed class HasInvoiceClosure
		{
			public int TargetId;

			internal bool MatchesTargetId(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id == TargetId;
			}
		}

		private sealed class ChargeCreator
		{
			public IEnumerable<int> OrderIdSequence;

			internal void CreateChargesForOrders()
			{
				// The service exists only for this one stored-procedure call, and a using block
				// disposes it afterwards.
				using (ChargeService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ChargeService>())
				{
					service.CreateChargeBySp(OrderIdSequence);
				}
			}
		}

		private sealed class PatientOrderMatcher
		{
			public int OrderNumber;

			/// <summary>
			/// The same OrderNumber is compared with an invoice's Id here and with a charge's
			/// OrderId in MatchesChargeOrderId.
			/// </summary>
			internal bool MatchesInvoiceId(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id == OrderNumber;
			}

			internal bool MatchesChargeOrderId(ChargeClientPatientDTO charge)
			{
				return charge.OrderId == OrderNumber;
			}
		}

		private sealed class InvoicePatientRow
		{
			public InvoiceClientPatientDTO ReferenceInvoice;

			internal bool MatchesReferenceOrder(ChargeClientPatientDTO charge)
			{
				return charge.OrderId == ReferenceInvoice.OrderId;
			}
		}

		private sealed class ParentAssignContext
		{
			public InvoiceClientPatientDTO ParentInvoiceRef;

			internal void AssignParent(ChargeClientPatientDTO charge)
			{
				charge.Parent = ParentInvoiceRef;
			}
		}

		private sealed class ChargeFilter
		{
			public List<int> InvoiceIds;

			internal bool ContainsInvoiceIdValue(InvoiceClientPatientDTO invoice)
			{
				return InvoiceIds.Contains(invoice.Id);
			}
		}

		private sealed class RowIndicatorContext
		{
			public DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs DrawArgs;

			internal void PaintRowIndicator(object row)
			{
				// Rows that are not invoices, including null rows, keep their default indicator.
				InvoiceClientPatientDTO invoice = row as InvoiceClientPatientDTO;
				if (invoice == null)
				{
					return;
				}

				// Only these three statuses set image index 5, and every other status leaves the
				// indicator image unchanged.
				if (invoice.OrderJobStatus == MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Precheckin || invoice.OrderJobStatus == MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Checkin || invoice.OrderJobStatus == MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Canceled)
				{
					DrawArgs.Info.ImageIndex = 5;
				}
			}
		}

		private sealed class ConfirmContext
		{
			public List<int> OrderIds;

			internal bool ContainsOrderId(InvoiceClientPatientDTO invoice)
			{
				return OrderIds.Contains(invoice.Id);
			}
		}

		private sealed class PhysicianAssignment
		{
			public int[] OrderIdArray;
			public List<int> SelectedOrderIds;
			public PhysicianService PhysicianService;

			internal void ApplyPhysicianToOrders()
			{
				PhysicianService.AddPhysicianToOrders(OrderIdArray, SelectedOrderIds);
			}
		}

		private sealed class PatientIdSetFilter
		{
			public HashSet<int> PatientIdSet;

			internal bool ContainsPatientId(InvoiceClientPatientDTO invoice)
			{
				// The HashSet makes each lookup constant time, which suits filtering large invoice
				// lists.
				return PatientIdSet.Contains(invoice.PatientID);
			}
		}

		private sealed class ChargeFilter2
		{
			public List<int> OrderIdValues;

			internal bool ContainsOrderIdValue(InvoiceClientPatientDTO invoice)
			{
				return OrderIdValues.Contains(invoice.Id);
			}
		}

		private sealed class ChargeContext
		{
			public ChargeService Charges;
			public BillingOrderService BillingOrders;
			public ChargeFilter2 OrderFilter;

			/// <summary>
			/// Both calls read OrderFilter.OrderIdValues, so OrderFilter and its list must be set
			/// before this runs, and the billing status update runs only after the waiver call
			/// returns.
			/// </summary>
			internal void WaiveAndUpdateOrderCharges()
			{
				Charges.WaiveOrderCharges(OrderFilter.OrderIdValues);
				BillingOrders.UpdateBillingStatus(OrderFilter.OrderIdValues);
			}
		}

		private sealed class TravelFeeAssignment
		{
			public List<int> OrderIds;
			public List<M2MBillingTravelFeeOrderDTO> TravelFees;
			public TravelFeeService Travel;

			/// <summary>
			/// Passes the captured lists to the travel fee service unchanged, so Travel must be
			/// assigned before the call.
			/// </summary>
			internal void AddTravelFees()
			{
				Travel.AddTravelFeeToOrder(OrderIds, TravelFees);
			}
		}

		private sealed class DiagnosisAssignment
		{
			public List<int> OrderIds;
			public List<int> DiagnosisIds;
			public DiagnosisService Diagnoses;

			/// <summary>
			/// Passes OrderIds and DiagnosisIds to the diagnosis service as they stand, and
			/// Diagnoses must be set before the call.
			/// </summary>
			internal void AddDiagnosesToPatient()
			{
				Diagnoses.AddDiagnosisToPatient(OrderIds, DiagnosisIds);
			}
		}

		private sealed class PatientIdArrayFilter
		{
			public int[] OrderIdArray;

			/// <summary>
			/// Tests each invoice's PatientID against the captured array with a linear scan.
			/// </summary>
			internal bool ContainsPatientIdValue(InvoiceClientPatientDTO invoice)
			{
				return OrderIdArray.Contains(invoice.PatientID);
			}
		}
	}
}
