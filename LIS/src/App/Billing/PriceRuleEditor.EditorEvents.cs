/*
 * Keeps a lookup editor and a billing summary in step with a charge-kind combo box. Choosing a
 * charge kind refills the lookup with that kind's data. Picking a lookup row loads the CPT codes
 * for that row and charge kind into the summary. The shared isLoading flag mutes the lookup's
 * change handler while the combo box handler refills it.
 */
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    internal partial class PriceRuleEditor : GridForm {
        /// <summary>
        /// Builds a loader from the selected row id and charge kind, loads CPT codes off the UI
        /// thread, then shows them in the summary.
        /// </summary>
        private async void PercentEdit_EditValueChanged(object sender, EventArgs e) {
            var loader = new CptCodeLoader();
            // Ignore changes that occur while the lookup is being refilled, so they trigger no CPT
            // query.
            if (this.isLoading)
                return;

            loader.ChargeId = this.percentEdit.SelectedRowId;
            // A cleared lookup has no row id, so nothing loads and the summary keeps its previous
            // items.
            if (!loader.ChargeId.HasValue)
                return;

            var item = this.chargeComboBox.SelectedItem as EnumItem;
            if (item == null)
                return;

            loader.Charge = (BillingCharge)item.Value;
            // Task.Run runs the load on a thread-pool thread, and the await resumes on the UI
            // context before the summary is updated.
            var cptCodes = await Task.Run<List<CptCodeDTO>>(loader.LoadCptCodesByCharge);
            this.billingSummary.SetItems(cptCodes);
        }

        private async void ChargeComboBox_SelectedIndexChanged(object sender, EventArgs args) {
            this.percentEdit.ClearEntity();
            if (chargeComboBox.SelectedItem != null) {
                var e = this.chargeComboBox.SelectedItem as EnumItem;
                if (e != null) {
                    // Set before clearing and loading, so PercentEdit_EditValueChanged skips the
                    // value changes this causes.
                    this.isLoading = true;
                    try {
                    this.percentEdit.ClearEntity();
                    switch ((BillingCharge)e.Value) {
                    case BillingCharge.Standard:
                        this.LoadLookupData();
                        break;
                    case BillingCharge.AdditionalFee:
                        this.LoadAdditionalFees();
                        break;
                    case BillingCharge.Other:
                        this.LoadOtherLookups();
                        break;
                    case BillingCharge.TravelFee:
                        this.LoadTravelFees();
                        break;
                    case BillingCharge.Catalog:
                        this.LoadCatalogItems();
                        break;
                    case BillingCharge.Sensitivity:
                        this.LoadSensitivities();
                        break;
                    default:
                        this.percentEdit.Enabled = false;
                        break;
                    }

                    this.percentEdit.Enabled = true;
                    await this.percentEdit.LoadDataAsync();
                    } finally {
                        // Reset only after the lookup data has finished loading, or failed to.
                        this.isLoading = false;
                    }
                    // Only a missing or non-EnumItem selection reaches the line that disables the
                    // lookup.
                    return;
                }
            }

            this.percentEdit.Enabled = false;
        }
    }
}
