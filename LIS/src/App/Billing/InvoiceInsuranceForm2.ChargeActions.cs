/*
 * Runs the charge commands of the insurance invoice form: adding a travel fee charge to each
 * invoice row, detaching charges from invoices, opening an editor by charge type, voiding,
 * viewing, re-applying the insurance filter and loading active modifiers. The handlers read their
 * rows from chargeGrid2 and invoiceGrid. Several show a splash over a locked parent while service
 * or editor calls run. RefreshGrid sends NotifyRowsSelected to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        #region -- Area: Command clicked events handler --

        private void AddTravelFeeOrder(StatusEventArgs args)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Locked);
            // The event args carry the quantity in Code and the travel fee id in Count.
            int quantity = args.Code;
            int travelFeeId = args.Count;
            // The same single-item order list is sent with every invoice.
            List<M2MBillingTravelFeeOrderDTO> m2MBillingTravelFeeOrderDTO = new List<M2MBillingTravelFeeOrderDTO>()
            {
                new M2MBillingTravelFeeOrderDTO()
                {
                    TravelFeeId = travelFeeId,
                    BillingUnits = quantity
                }
            };
            IEnumerable<InvoiceInsuranceDTO> invoices = invoiceGrid.GetRows();
            using (InvoiceInsuranceService invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                // Wait blocks the calling thread until each invoice has been processed, so the
                // service is not disposed while calls are still running.
                Task.Run(() =>
                {
                    foreach (InvoiceInsuranceDTO invoiceDTO in invoices)
                    {
                        // Each invoice goes in its own call, as a one-element array.
                        invoiceService.AddTravelFeeCharge(new[] { invoiceDTO }, m2MBillingTravelFeeOrderDTO);
                    }
                }).Wait();
            }
            SplashHelper.CloseSplash(true);
        }

        private void OnDetachSelectedCharges(object sender, ItemClickEventArgs e)
        {
            // Copying to a list gives the filter below a fixed snapshot of the rows.
            var selectedCharges = chargeGrid2.GetRows().ToList();
            // Keeps only grid rows whose ChargeId matches one in the snapshot.
            chargeGrid2.FilterRows((_) => selectedCharges.Any((charge) => charge.ChargeId == _.ChargeId));
            var invoiceItems = invoiceGrid.GetRows();
            foreach (var item in selectedCharges)
            {
                // First throws if no invoice row holds this charge.
                var invoiceItem = invoiceItems.First((_) => _.Charges.Any((charge) => charge.ChargeId == item.ChargeId));
                var charges = new List<ChargeInsuranceDTO>();
                charges = invoiceItem.Charges.ToList();
                // RemoveAll drops every charge with this id, duplicates included.
                var verify = charges.RemoveAll((_) => _.ChargeId == item.ChargeId);
                // The trimmed list replaces the invoice's Charges collection.
                invoiceItem.Charges = charges;
            }
            invoiceGrid.SaveLayout();
            expressGrid.UnSelectAllRow();
        }

        private void OnEditChargeClick(object sender, ItemClickEventArgs e)
        {
            // First throws when the grid returns no rows.
            ChargeInsuranceDTO chargeInsurance = chargeGrid2.GetRows().First();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            bool succeeded = false;
            // Each known charge type opens its own editor by ChargeId. For example,
            // BillingCharge.Record goes to EditRecordById.
            switch (chargeInsurance.ChargeType)
            {
                case BillingCharge.OrderEntry:
                    succeeded = OrderSelectionHelper.EditOrderEntryById(this, chargeInsurance.ChargeId);
                    break;

                case BillingCharge.AdditionalFee:
                    succeeded = OrderSelectionHelper.EditAdditionalFeeById(this, chargeInsurance.ChargeId);
                    break;

                case BillingCharge.Procedure:
                    succeeded = OrderSelectionHelper.EditProcedureById(this, chargeInsurance.ChargeId);
                    break;

                case BillingCharge.Record:
                    succeeded = OrderSelectionHelper.EditRecordById(this, chargeInsurance.ChargeId);
                    break;

                case BillingCharge.Organism:
                    succeeded = OrderSelectionHelper.EditOrganismById(this, chargeInsurance.ChargeId);
                    break;

                case BillingCharge.Sensitivity:
                    succeeded = OrderSelectionHelper.EditSensitivityById(this, chargeInsurance.ChargeId);
                    break;

                case BillingCharge.Identifier:
                    succeeded = OrderSelectionHelper.EditIdentifierById(this, chargeInsurance.ChargeId);
                    break;

                // No editor opens for an unknown type, so the splash is closed here.
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
            // The invoice selection is cleared only when the editor reports success.
            if (succeeded)
            {
                invoiceGrid.ClearSelection6();
            }
        }

        private void OnApplyInsuranceClick(object sender, ItemClickEventArgs e)
        {
            // Narrows the grid to the ids it returns now, then queues a refresh and updates the
            // selection state.
            var allowedIds = invoiceGrid.GetRowIds();
            invoiceGrid.FilterRows(_ => allowedIds.Contains(_.Id));
            ScheduleRefresh();
            RefreshGrid();
        }

        private void OnVoidChargeClick(object sender, ItemClickEventArgs e)
        {
            // Single throws unless exactly one charge row is returned.
            ChargeInsuranceDTO chargeInsuranceDTO = chargeGrid2.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Locked);
            // The billing type is passed as its default value.
            OrderSelectionHelper.EditBillingCharge(this, chargeInsuranceDTO.ChargeType, chargeInsuranceDTO.ChargeId, default(BillingType));
            // The reload is started without being awaited.
            ReloadAsync();
        }

        private void RefreshGrid()
        {
            InvokeOnUiThread3(NotifyRowsSelected);
        }

        private void OnViewChargeClick(object sender, ItemClickEventArgs e)
        {
            ChargeInsuranceDTO chargeInsurance = chargeGrid2.GetRows().Single();

            // A charge with id 0 is skipped before any splash appears.
            if (chargeInsurance.ChargeId == 0) return;

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Locked);
            using (BillingRuleEditForm billingChargedDetail = new BillingRuleEditForm(chargeInsurance.ChargeId))
            {
                // The splash is closed before the modal dialog opens. The using block disposes the
                // dialog once it closes.
                SplashHelper.CloseSplash(true);
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(billingChargedDetail, ParentForm);
            }
        }

        private IList<ModifierDTO> LoadModifiers()
        {
            // Returns the active modifiers as a list.
            return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>().GetActives().ToList();
        }

        #endregion
    }
}
