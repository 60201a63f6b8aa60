using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    partial class BillTypeEditor : GridForm
    {
        private void PopulateBillingFormats()
        {
            var source = Enum
                .GetValues(typeof(MIVITIX.Core.Shared.Enums.MasterFiles.BillingFormat))
                .Cast<MIVITIX.Core.Shared.Enums.MasterFiles.BillingFormat>();
            billingFormatCombo.Properties.Items.AddRange(source.Select(x => new EnumItem(x)).ToList());
        }

        private void PopulateClaimIndicators()
        {
            var source = Enum
                .GetValues(typeof(MIVITIX.Core.Shared.Enums.MasterFiles.BillingClaimIndicator))
                .Cast<MIVITIX.Core.Shared.Enums.MasterFiles.BillingClaimIndicator>();
            claimIndicatorCombo.Properties.Items.AddRange(source.Select(x => new EnumItem(x)).ToList());
        }

        private void OnCustomCheckChanged(object sender, EventArgs e)
        {
            clearingHouseGrid.Enabled = customCheck.Checked;
            defaultCheck.Checked = !customCheck.Checked;
            payerEditor.ClearText();
            guarantorEditor.ClearText();
            patientEditor.ClearText();
            numberingToggle.ClearText();
        }

        private void OnDefaultCheckChanged(object sender, EventArgs e)
        {
            customCheck.Checked = !defaultCheck.Checked;
            clearingHouseGrid.SelectedId = null;
            numberingToggle.EditorEnabled = defaultCheck.Checked;
            patientEditor.EditorEnabled = defaultCheck.Checked;
            guarantorEditor.EditorEnabled = defaultCheck.Checked;
            payerEditor.EditorEnabled = defaultCheck.Checked;
        }

        private void SetAllCheckEdits(bool value)
        {
            foreach (var chkEdit in detailsGroup.Controls.OfType<DevExpress.XtraEditors.CheckEdit>())
            {
                chkEdit.Checked = value;
            }
        }

        private void OnSelectAllClick(object sender, EventArgs e)
        {
            SetAllCheckEdits(true);
        }

        private void OnDeselectAllClick(object sender, EventArgs e)
        {
            SetAllCheckEdits(false);
        }

        private void OnManualEntryChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void OnAutoSubmitChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void UpdateControlStates()
        {
            applyButton.Enabled = !exportCheck.Checked;
            autoSubmitCheck.Visible = exportCheck.Checked;
            if (Source == CommentPermissions.Write)
            {
                addQuantityButton.Visible = exportCheck.Checked && !autoSubmitCheck.Checked;
                addQuantityButton.Enabled = true;
            }
            else
            {
                addQuantityButton.Visible = false;
            }
        }

        private void OnEditRequiredInfoClick(object sender, EventArgs e)
        {
            requiredInfo ??= new MIVITIX.Core.DataTransferObjects.Billing.RequiredInfoDTO();
            using (var form = new RequiredInfoForm(requiredInfo))
            {
                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    requiredInfo = form.RequiredInfo;
                }
            }
        }

        private void OnEditModeChanged(object sender, ModeHolder e)
        {
            if (e.Mode != CommentPermissions.Delete)
            {
                applyButton.Enabled = !exportCheck.Checked;
            }
        }

        private void LoadClearingHouses()
        {
            var clearingHouse = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.ClearingHouseService>();
            var clearingHouses = clearingHouse.GetAll();
            clearingHouseGrid.SetFormType(typeof(ClearingHouseForm)).BindList<MIVITIX.Core.DataTransferObjects.Billing.ClearingHouseDTO>(new ClearingHouseList { Source = clearingHouses }.SortClearingHouses);

            clearingHouseGrid.Delete();
        }

        private void OnSearchStarted(object sender, EventArgs e)
        {
            entityGrid.SetAdornerVisible(true);
        }

        private void OnSearchEnded(object sender, EventArgs e)
        {
            entityGrid.SetAdornerVisible(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                billTypeService?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
