/*
 * Runs the charge-editing actions of the invoice batch screen: adding a travel fee order to the
 * invoice rows, pruning charges from the charge grid and from the invoices that hold them,
 * filtering invoices, and opening per-charge editors. Charges are read through chargeBinding and
 * invoices through fieldAccess, and most handlers show a splash form through SplashHelper while
 * they work. After changing data, the handlers reapply filters, clear selection or refresh so both
 * grids match the changed rows. Active modifiers come from a modifier service created through the
 * provider service.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        #region Events

        /// <summary>
        /// The status args carry the request: Code is read as billing units and Count as the travel
        /// fee id, packed into one travel fee order; for example Code 2 and Count 7 give one order
        /// with TravelFeeId 7 and BillingUnits 2.
        /// </summary>
        private void AddTravelFeeOrders(StatusEventArgs statusArgs)
        {
            TravelFeeChargeAdder travelFeeChargeAdder = new TravelFeeChargeAdder();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Unlocked);
            int billingUnits = statusArgs.Code;
            int travelFeeId = statusArgs.Count;
            travelFeeChargeAdder.TravelFees = new List<M2MBillingTravelFeeOrderDTO>()
            {
                new M2MBillingTravelFeeOrderDTO() { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };
            travelFeeChargeAdder.Invoices = fieldAccess.GetRows();
            // The service is handed to the adder and disposed when the using block ends, so
            // AddTravelFeeCharge must finish inside this block.
            using (InvoicePatientService invoicePatientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                                    .Create<InvoicePatientService>())
            {
                travelFeeChargeAdder.InvoiceService = invoicePatientService;
                // Task.Run moves the work to the thread pool, but Wait blocks this thread until it
                // ends, so the splash stays up for the whole run; an exception from the work
                // surfaces here wrapped in an AggregateException.
                Task.Run(new Action(travelFeeChargeAdder.AddTravelFeeCharge)).Wait();
            }
            SplashHelper.CloseSplash(true);
        }

        private void RemoveUnselectedCharges(object sender, ItemClickEventArgs e)
        {
            // The filter keeps the charge rows as read before FilterRows runs, and the loop below
            // walks that same set.
            ChargeIdFilter chargeIdFilter = new ChargeIdFilter();
            chargeIdFilter.Charges = chargeBinding.GetRows();
            chargeBinding.FilterRows(new Predicate<ChargeClientPatientDTO>(chargeIdFilter.HasChargeId));
            ApplyChargeFilter();
            IEnumerable<InvoiceClientPatientDTO> invoiceClientPatientDTOs = fieldAccess.GetRows();
            // For each kept charge, the first invoice holding a matching charge has its Charges
            // list rebuilt without the matching entries; First throws InvalidOperationException if
            // no invoice matches.
            foreach (ChargeClientPatientDTO chargeClientPatientDTO in chargeIdFilter.Charges)
            {
                InvoiceChargeFilter invoiceChargeFilter = new InvoiceChargeFilter();
                invoiceChargeFilter.Charge = chargeClientPatientDTO;
                InvoiceClientPatientDTO invoiceClientPatientDTO = invoiceClientPatientDTOs.First(new Func<InvoiceClientPatientDTO, bool>(invoiceChargeFilter.HasMatchingCharge));
                // Charges is copied to a List so RemoveAll can be used, then the copy is assigned
                // back to the invoice.
                List<ChargeClientPatientDTO> charges = invoiceClientPatientDTO.Charges.ToList();
                charges.RemoveAll(new Predicate<ChargeClientPatientDTO>(invoiceChargeFilter.MatchesInvoiceCharge));
                invoiceClientPatientDTO.Charges = charges;
            }
            fieldAccess.SaveLayout();
            chargeGrid.UnSelectAllRow();
        }

        private void ApplyChargeAction(object sender, ItemClickEventArgs e)
        {
            // Only the first charge row drives the action; First throws if there are no rows.
            ChargeClientPatientDTO chargeClientPatientDTO = chargeBinding.GetRows().First();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            bool r = false;
            // The charge type picks which editor opens for ChargeId; any other type closes the
            // splash at once and leaves r false.
            switch (chargeClientPatientDTO.ChargeType)
            {
                case BillingCharge.Test:
                    r = OrderSelectionHelper.EditOrderEntryById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.AdditionalFee:
                    r = OrderSelectionHelper.EditAdditionalFeeById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Procedure:
                    r = OrderSelectionHelper.EditProcedureById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Profile:
                    r = OrderSelectionHelper.EditRecordById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Organism:
                    r = OrderSelectionHelper.EditOrganismById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Sensitivity:
                    r = OrderSelectionHelper.EditSensitivityById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Identification:
                    r = OrderSelectionHelper.EditIdentifierById(this, chargeClientPatientDTO.ChargeId);
                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
            // The invoice selection is cleared only when the editor reports true.
            if (r)
            {
                fieldAccess.ClearSelection6();
            }
        }

        private void RemoveInvoiceCharges(object sender, ItemClickEventArgs e)
        {
            IdSetFilter idSetFilter = new IdSetFilter();
            // The ids are taken before FilterRows runs, and IsInIdSet tests rows against that set.
            idSetFilter.Ids = fieldAccess.GetRowIds();
            fieldAccess.FilterRows(new Predicate<InvoiceClientPatientDTO>(idSetFilter.IsInIdSet));
            ApplyInvoiceFilter();
            ScheduleRefresh();
        }

        private void ApplyBillingTypeToCharge(object sender, ItemClickEventArgs e)
        {
            // Single needs exactly one charge row; zero or several throw
            // InvalidOperationException.
            ChargeClientPatientDTO chargeClientPatientDTO = chargeBinding.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Unlocked);
            // The charge is edited with BillingType.DetailRecord, then the charge rows are
            // reloaded.
            OrderSelectionHelper.EditBillingCharge(this, chargeClientPatientDTO.ChargeType, chargeClientPatientDTO.ChargeId, BillingType.DetailRecord);
            RefreshCharges();
        }

        private void EditSelectedCharge(object sender, ItemClickEventArgs e)
        {
            ChargeClientPatientDTO chargeClientPatientDTO = chargeBinding.GetRows().Single();
            // A ChargeId of 0 is treated as no charge, so no editor opens.
            if (chargeClientPatientDTO.ChargeId == 0)
                return;

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Unlocked);
            using (BillingRuleEditForm billingRuleEditForm = new BillingRuleEditForm(chargeClientPatientDTO.ChargeId))
            {
                // The splash is closed before the dialog is shown so it does not stay over the
                // modal form.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(billingRuleEditForm, this.ParentForm);
            }
        }

        #endregion

        #region Private/Protected Members

        private IList<ModifierDTO> GetActiveModifiers()
        {
            // ToList materializes the active modifiers so callers get a list that does not re-run
            // the service query.
            return MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<ModifierService>()
                .GetActives()
                .ToList();
        }

        #endregion
    }
}
