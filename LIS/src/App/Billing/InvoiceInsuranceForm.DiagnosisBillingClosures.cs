/*
 * Nested classes that each carry state for one callback of InvoiceInsuranceForm: the caller sets
 * the public fields, then passes one of the methods as a delegate or predicate. Some methods
 * forward the stored values to a billing, order or diagnosis service. Others test an invoice or
 * charge against stored ids. Methods that create their service through the GlobalConfiguration
 * provider dispose it when the method returns, so each call gets a fresh instance. Classes that
 * hold a service in a field leave its creation and disposal to whoever assigned it. No field is
 * checked for null, so every field a method reads must be set before it is invoked.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Reports;
    using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Environment;

    internal partial class InvoiceInsuranceForm
    {
        private sealed partial class DiagnosisAddContext
        {
            /// <summary>
            /// Sends the batch order ids and diagnosis codes to BatchDiagnosisManager in a single
            /// call.
            /// </summary>
            internal void AddDiagnosisToOrder()
            {
                BatchDiagnosisManager.AddDiagnosisToOrder(BatchOrderIds, BatchDiagnosisCodes);
            }
        }

        /// <summary>
        /// Pairs a caller-owned diagnosis service with one order id; OrderUpdateContext reads both
        /// through its loadContext reference instead of keeping copies.
        /// </summary>
        private sealed class InvoiceContext
        {
            public DiagnosisService diagnosisService;
            public int orderId;

            internal IList<int> LoadDiagnosisIdsByOrder()
            {
                // Returns the diagnosis ids the service reports for orderId.
                return diagnosisService.GetByOrder(orderId);
            }
        }

        private sealed class OrderUpdateContext
        {
            public List<int> diagnosisIds;
            /// <summary>
            /// Must be non-null and hold the same order as the update being made, because
            /// UpdateOrderDiagnoses takes both the service and the order id from it.
            /// </summary>
            public InvoiceContext loadContext;

            internal void UpdateOrderDiagnoses()
            {
                // Sends the whole diagnosisIds list for the order in one call.
                loadContext.diagnosisService.UpdateOrders(loadContext.orderId, diagnosisIds);
            }
        }

        private sealed class DiagnosisCopyContext
        {
            public List<int> patientDiagnosisIds;
            public DiagnosisService diagnosisService;

            internal void CopyDiagnosesFromPatient()
            {
                // Copies the listed patient diagnoses onto an order through the caller-owned
                // service.
                diagnosisService.CopyDxFromPatientToOrder(patientDiagnosisIds);
            }
        }

        private sealed class InsuranceCheckContext
        {
            public InvoiceInsuranceService invoiceInsuranceService;
            public List<InvoiceInsuranceDTO> invoiceInsurances;

            internal List<RequiredResultDTO> CheckMissingInsuranceInfo()
            {
                // Returns whatever required-result entries the service reports as missing for the
                // stored invoice insurances.
                return invoiceInsuranceService.CheckMissingInfo(invoiceInsurances);
            }
        }

        private sealed class ExportClosure
        {
            public MissingInformationServices missingInformationService;
            public IList<RequiredResultDTO> requiredResults;
            public IEnumerable<int> extraInfoIds;

            internal void SetExtraInfoRequiredResult()
            {
                // requiredResults is passed by ref, so the service may replace the list instance;
                // callers must read the field after this call rather than reuse an earlier
                // reference.
                missingInformationService.SetExtraInfoRequiredResult(ref requiredResults, extraInfoIds);
            }
        }

        private sealed class BillingStatusContext
        {
            public List<int> orderIds;

            internal void UpdateBillingSystemStatus()
            {
                using var ser = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
                // The target status is fixed to ReviewInsurance; only the order ids vary.
                ser.UpdateBillingSystemStatus(BillingSystemStatus.ReviewInsurance, orderIds);
            }
        }

        private sealed class ChargeInsuranceFilter
        {
            public List<ChargeInsuranceDTO> charges;
            public IEnumerable<int> chargeIds;

            /// <summary>
            /// Projects the ids of the stored charges on every call, so filtering m items against n
            /// charges costs about n times m. Example: charges with ids 4 and 7 give true for a
            /// charge with Id 7.
            /// </summary>
            internal bool IsChargeInInvoiceSet(ChargeInsuranceDTO charge)
            {
                return charges.Select(c => c.Id).Contains(charge.Id);
            }

            internal bool IsInvoiceInChargeIds(InvoiceInsuranceDTO invoice)
            {
                // Tests the invoice's Id against the stored chargeIds.
                return chargeIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeMatchContext
        {
            public ChargeInsuranceDTO targetCharge;
            public Func<ChargeInsuranceDTO, bool> sameChargeMatcher;

            /// <summary>
            /// The first call caches IsSameCharge as the matcher, and later calls reuse that one
            /// delegate. If the caller assigned sameChargeMatcher beforehand, that delegate is used
            /// instead.
            /// </summary>
            internal bool HasMatchingCharge(InvoiceInsuranceDTO invoice)
            {
                if (sameChargeMatcher == null)
                {
                    sameChargeMatcher = IsSameCharge;
                }

                // Returns false when the invoice has no charges; otherwise returns true as soon as
                // one charge passes the matcher.
                return invoice.Charges.Any(sameChargeMatcher);
            }

            internal bool IsSameCharge(ChargeInsuranceDTO charge)
            {
                return charge.Id == targetCharge.Id;
            }

            /// <summary>
            /// Applies the same Id comparison as IsSameCharge.
            /// </summary>
            internal bool IsSameChargeAlt(ChargeInsuranceDTO charge)
            {
                return charge.Id == targetCharge.Id;
            }
        }

        private sealed class ChargeStatusContext
        {
            public IEnumerable<int> chargeIds;
            public BillingChargeStatus chargeStatus;

            internal void UpdateChargeStatus()
            {
                using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>();
                // Applies one status value to every charge id in the sequence.
                service.UpdateStatus(chargeIds, chargeStatus);
            }
        }

        private sealed class BillingOrderStatusContext
        {
            public IEnumerable<int> chargeIds;

            internal void BulkUpdateBillingStatus()
            {
                using var ser = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
                ser.BulkUpdateBillingStatus(chargeIds);
            }
        }

        /// <summary>
        /// Holds a single charge so that several callbacks can share one reference to it.
        /// </summary>
        private sealed class ChargeHolder
        {
            public ChargeInsuranceDTO charge;
        }

        private sealed class FirstChargeFilter
        {
            public List<int> chargeIds;
            public int physicianId;

            internal bool IsFirstChargeInvoice(InvoiceInsuranceDTO invoice)
            {
                // Compares only against the first id in chargeIds; First throws
                // InvalidOperationException if the list is empty. Example: with chargeIds [12,
                // 15], an invoice with Id 15 gives false.
                return invoice.Id == chargeIds.First();
            }

            internal bool IsPhysicianMatch(OrderingPhysicianDTO physician)
            {
                return physician.Id == physicianId;
            }
        }

        private sealed class ChargeIdSet
        {
            /// <summary>
            /// A HashSet gives constant-time membership checks and collapses duplicate ids.
            /// </summary>
            public HashSet<int> ids;
        }

        private sealed class ChargeClosure
        {
            public List<InvoiceInsuranceDTO> invoices;
            public List<ChargeInsuranceDTO> charges;
            public int batchSize;
            public List<int> createdInvoiceIds;
            public List<int> chargeIds;

            internal IList<int> CreateInvoicesBySp()
            {
                using var invoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
                // The service fills createdInvoiceIds through out, so the field holds the new ids
                // after this call. The returned list is a separate result. batchSize is passed
                // through unchanged.
                return invoiceInsuranceService.CreateInvoicesBySp(invoices, charges, batchSize, out createdInvoiceIds);
            }

            internal bool IsChargeIdInList(InvoiceInsuranceDTO invoice)
            {
                return chargeIds.Contains(invoice.Id);
            }
        }

        private sealed class InsuranceLoadClosure
        {
            public List<int> orderIds;
            public InvoiceInsuranceForm grid;

            internal List<InvoiceInsuranceDTO> LoadInvoicesByOrderIds()
            {
                using var invoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
                // ToList builds the whole result before the using block disposes the service, so
                // the returned list does not depend on the disposed instance.
                return invoiceInsuranceService.GetInvoicesByOrderIds(orderIds.ToArray()).ToList();
            }

            internal bool IsOrderIdInList(InvoiceInsuranceDTO invoice)
            {
                return orderIds.Contains(invoice.Id);
            }

            /// <summary>
            /// Saves the invoice list layout, then unselects every charge row and clears the
            /// invoice grid; the invoice data itself stays loaded.
            /// </summary>
            internal void ClearGridSelection()
            {
                grid.invoiceInsurances.SaveLayout();
                grid.chargeGrid.UnSelectAllRow();
                grid.invoiceGrid.Clear();
            }
        }

        private sealed class InvoiceMatchClosure
        {
            public InvoiceInsuranceDTO targetInvoice;

            internal bool IsSameInvoice(InvoiceInsuranceDTO invoice)
            {
                // Matches by Id only, so two distinct DTO instances with equal ids count as the
                // same invoice.
                return invoice.Id == targetInvoice.Id;
            }
        }

        private sealed class ChargeIdFilter
        {
            public List<int> chargeIds;

            internal bool IsInvoiceChargeIdInList(InvoiceInsuranceDTO invoice)
            {
                // Tests the invoice's Id against a List of stored ids.
                return chargeIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeIdListFilter
        {
            public IList<int> chargeIds;

            internal bool IsInvoiceInChargeIdList(InvoiceInsuranceDTO invoice)
            {
                // Makes the same Id test as ChargeIdFilter, but over an IList.
                return chargeIds.Contains(invoice.Id);
            }
        }

        private sealed class ApplyFilterClosure
        {
            public InvoiceInsuranceForm grid;
            public IEnumerable<int> orderIds;
            public IList<InvoiceInsuranceDTO> invoicesToRemove;
            public Predicate<InvoiceInsuranceDTO> removalMatcher;

            internal void RemoveInvoicesFromGrid()
            {
                // Falls back to IsInvoiceOrderInList when no matcher was assigned, and keeps it
                // for later calls.
                if (removalMatcher == null)
                {
                    removalMatcher = IsInvoiceOrderInList;
                }

                // Filters the rows with the matcher and appends invoicesToRemove before ReloadAll,
                // so the reload reflects both changes. Selections are cleared only after the
                // reload.
                grid.invoiceInsurances.FilterRows(removalMatcher);
                grid.invoiceInsurances.AddRange(invoicesToRemove);
                grid.ReloadAll();
                grid.chargeGrid.UnSelectAllRow();
                grid.invoiceGrid.Clear();
            }

            internal bool IsInvoiceOrderInList(InvoiceInsuranceDTO invoice)
            {
                return orderIds.Contains(invoice.Id);
            }
        }

        private sealed class OrderingPhysicianContext
        {
            public IEnumerable<int> orderIds;
            public int physicianId;

            internal void UpdateOrderingPhysician()
            {
                using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>();
                // Sets one physician id on every order in orderIds in a single call.
                service.UpdateOrderingPhysician(orderIds, physicianId);
            }
        }

        private sealed class AdditionalFeePhysicianContext
        {
            public int orderId;
            public IEnumerable<int> feeIds;
            public int physicianId;

            internal void UpdateAdditionalFeePhysician()
            {
                using var ser = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeServices>();
                // Updates the physician only on the listed additional fees of a single order.
                ser.UpdateAdditionalFeeOrderPhysician(orderId, feeIds, physicianId);
            }
        }

        private sealed class ProcessPageClosure
        {
            public int orderId;
            public IEnumerable<int> feeIds;
            public int physicianId;

            internal void UpdateTravelFeePhysician()
            {
                using var ser = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeServices>();
                // Updates the physician only on the listed travel fees of a single order.
                ser.UpdateTravelFeeOrderPhysician(orderId, feeIds, physicianId);
            }
        }

        private sealed class OrderStatusQuery
        {
            public int orderId;

            internal OrderRequisitionStatus GetOrderRequisitionStatus()
            {
                using IOrderServices orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>();
                // The service is held through IOrderServices, and disposal at method end also goes
                // through that interface.
                return orderService.GetOrderStatusJob(orderId);
            }
        }

        private sealed class TravelFeeContext
        {
            public List<int> orderIds;
            public List<M2MBillingTravelFeeOrderDTO> travelFees;

            internal bool HasOrderInvoice(InvoiceInsuranceDTO invoice)
            {
                // Tests the invoice's Id against the stored orderIds.
                return orderIds.Contains(invoice.Id);
            }

            internal void AddTravelFeesToOrder()
            {
                using var tr = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
                // Adds the stored travel fees to all listed orders in one call.
                tr.AddTravelFeeFastToOrder(orderIds, travelFees);
            }
        }

        private sealed partial class ChargeIdBuffer
        {
            /// <summary>
            /// A public mutable list that callers read and fill directly.
            /// </summary>
            public List<int> InvoiceIds;
        }
    }
}
