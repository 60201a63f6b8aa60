/*
 * Fills the payer lookup for the chosen bill type and prices the checked tests, additional fees
 * and travel fees into the price grid. LoadBillData fetches the bill type on a worker thread. Only
 * a multiple-payer bill type with at least one payer narrows the payer lookup and enables the
 * secondary controls; every other case disables them. RefreshServicesResults builds a price filter
 * from the current selections, runs the price search on a worker thread, copies travel fee units
 * onto the matching charges and binds the rows. Both methods hold a locked splash screen while
 * they work.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{
    partial class BillingChargesForm : ScannerForm
    {
        /// <summary>
        /// Each await resumes on the form's UI context, so the payer lookup and the splash can be
        /// touched after it.
        /// </summary>
        private async void LoadBillData()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.wait, Resources.processing_dot, false, false, ParentFormState.Locked);
            // A null SelectedId fails this pattern match and falls through to disabling the
            // secondary controls.
            if (billTypeLoader.SelectedId is int billTypeId)
            {
                // Initialize the bill type task
                var billTypeTask = Task.Run(() => billTypeService.GetById(billTypeId));

                // Wait for the task to complete and fetch the result
                var data = await billTypeTask;
                //If bill type is multiple payer
                if (data.MultiplePayer)
                {
                    var payerIds = data.Payers.ToList();
                    // A multiple-payer bill type with no payers is treated like a single-payer
                    // one.
                    if (payerIds.Any())
                    {

                        // Initialize the payer filter task
                        var payerFilterTask = Task.Run(() => payerService.GetAll().Where((s) => payerIds.Contains(s.Id)));

                        // Wait for the task to complete and fetch the result
                        var payerAppFilter = await payerFilterTask;

                        // Layout is suspended so the query swap repaints only once.
                        payerLoader.SuspendLayout();
                        payerLoader.ApplyQuery(payerAppFilter);
                        payerLoader.ResumeLayout();
                        SetSecondaryEnabled(true);
                    }
                    else
                    {
                        SetSecondaryEnabled(false);
                    }
                }
                else
                {
                    SetSecondaryEnabled(false);
                }
            }
            else
            {
                SetSecondaryEnabled(false);
            }

            // Closes the splash shown at the start on every path that does not throw.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Refreshes the price grid for the chosen tests, additional fees and travel fees. The edit
        /// button is disabled and the busy notice is shown for the whole lookup. Both are restored
        /// when the method runs to its end or when the lookup throws.
        /// </summary>
        private async void RefreshServicesResults()
        {
            // Returns before the splash is shown and the button is disabled, so there is nothing
            // to restore.
            if (!ValidateRequiredFields())
            {
                return;
            }

            editButton.Enabled = false;
            SplashHelper.ShowSplashForm(ParentForm, true, true, Resources.wait, Resources.loading_dot, false, false, ParentFormState.Locked);

            // BillTo falls back to the enum's default value when the radio's value is not a
            // BillingType.
            PriceSearchFilterDTO priceSearchFilterDTO = new PriceSearchFilterDTO
            {
                BillTo = (billingTypeRadio.EditValue as BillingType?).GetValueOrDefault(),
                BillTypeId = billTypeLoader.SelectedId,
                PayerId = payerLoader.SelectedId,

                ClientId = this.clientLoader.SelectedId,
                PatientId = this.patientLoader.SelectedId,


                TestIds = primaryResettable.CheckedIds.ToList(),
                AdditionalFeeIds = glassFeeGrid.CheckedIds.ToList(),
                TravelFeeIds = travelFeeForm.Items.Cast<TravelFeeVM>().Select(s => s.Id).ToList(),
            };

            // The grid is cleared first, so an empty selection or an empty price result leaves it
            // empty.
            this.gridEditEntities.Clear();

            // With no ids at all, the price service is never created or called.
            if (priceSearchFilterDTO.TestIds.Any() || priceSearchFilterDTO.AdditionalFeeIds.Any() || priceSearchFilterDTO.TravelFeeIds.Any())
            {
                // A new service is created for each refresh and disposed in the finally block.
                var useFeesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Charges.PriceSearchService>();

                try
                {
                    var data = await Task.Run(() => useFeesService.GetCharges(priceSearchFilterDTO));

                    // Now you are on the main thread, update UI if needed
                    if (data.Any())
                    {
                        if (priceSearchFilterDTO.TravelFeeIds.Any())
                        {
                            var travelFeeGridItems = travelFeeForm.Items.Cast<TravelFeeVM>().ToList();
                            var travelFeeDataResult = data.Where(s => s.Type == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeType.TravelFees);

                            foreach (var travelFee in travelFeeDataResult)
                            {
                                // Units come from the travel fee item with the same Id. For
                                // example, a charge with Id 7 takes the BillingUnits of item 7.
                                // First throws if no item matches.
                                travelFee.Units = travelFeeGridItems.First(f => f.Id == travelFee.Id).BillingUnits;
                            }
                        }

                        this.priceSearchSource.BindRows(data.ToList());
                        this.priceSearchSource.RefreshView();

                        // Rebinding may leave rows selected, so the selection is cleared after the
                        // rows are bound.
                        gridEditEntities.UnSelectAllRow();
                    }
                }
                catch
                {
                    SplashHelper.CloseSplash(true);
                    editButton.Enabled = true;
                    // The exception is rethrown after cleanup, and the finally block still
                    // disposes the service.
                    throw;
                }
                finally
                {
                    if (useFeesService != null)
                    {
                        ((IDisposable)useFeesService).Dispose();
                    }
                }
            }

            // This runs on both the empty-selection path and the successful path.
            SplashHelper.CloseSplash(true);
            editButton.Enabled = true;
        }
    }
}
