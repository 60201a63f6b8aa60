using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class AlphaResultForm
    {
        /// <summary>
        /// Shows the entity in the editor.
        /// </summary>
        /// <param name="entity">The selected result.</param>
        private void LoadEntity(AlphaResultLot entity)
        {
            Txt_Result.Text = entity.Result;
            TXT_ReferenceRange.Text = entity.ReferenceRange;
            CHK_IsExpected.Checked = entity.IsExpected;
            DTP_Date.Value = entity.EffectiveDate;
            // When the entity has no flag the combo selection is cleared.
            if (entity.Flag.HasValue)
                Cmb_Flag.EditValue = new EnumItem(EnumHelper.ValueToString(entity.Flag.Value, true), entity.Flag);
            else
                Cmb_Flag.SelectedIndex = -1;

            btncomm_result.ClearComments();
            btncomm_result.AddComment(entity.Comment);
            btncomm_result.RefreshBadge();
        }

        /// <summary>
        /// Fills the entity with the editor values.
        /// </summary>
        /// <param name="entity">The result to fill.</param>
        /// <param name="isNew">Indicates if the result is new.</param>
        private void FillEntity(AlphaResultLot entity, bool isNew)
        {
            entity.QCLotId = _qcLotId;
            entity.Result = Txt_Result.Text.Trim();
            entity.ReferenceRange = TXT_ReferenceRange.Text.Trim();
            entity.IsExpected = CHK_IsExpected.Checked;
            // With no item selected, entity.Flag is cleared.
            if (Cmb_Flag.SelectedItem != null)
            {
                var item = (EnumItem)Cmb_Flag.SelectedItem;
                entity.Flag = (ResultFlagAlpha)item.Value;
            }
            else
            {
                entity.Flag = null;
            }
            // An emptied date falls back to the current date and time, whereas a cleared editor
            // starts at today's date with no time.
            entity.EffectiveDate = DTP_Date.Value ?? DateTime.Now;
        }

        /// <summary>
        /// Clears the editor.
        /// </summary>
        private void ClearEditor(object sender, EventArgs e)
        {
            Txt_Result.Clear();
            btncomm_result.ClearComments();
            TXT_ReferenceRange.Text = string.Empty;
            CHK_IsExpected.Checked = false;
            Cmb_Flag.SelectedIndex = -1;
            DTP_Date.Value = DateTime.Today;
            Btn_SearchQCLot.CancelEdit();
        }

        /// <summary>
        /// Validates the editor values.
        /// </summary>
        /// <param name="state">The validation state.</param>
        private void ValidateEntity(ValidationState state)
        {
            // The result text is the only required field.
            if (string.IsNullOrWhiteSpace(Txt_Result.Text))
            {
                SetFieldError(Txt_Result, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.TopLeft);
                state.HasErrors = true;
            }
        }

        /// <summary>
        /// Copies the results of the selected control lot into this lot.
        /// </summary>
        private async void btnEditEntity_Click(object sender, EventArgs e)
        {
            // Nothing happens until a source lot is chosen in the lookup.
            if (!Btn_SearchQCLot.SelectedId.HasValue)
                return;

            int sourceLotId = Btn_SearchQCLot.SelectedId.Value;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Unlocked);
            try
            {
                await Task.Run(() => _qcAlphaResultService.CopyAlphaResultLot(sourceLotId, _qcLotId));
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            // Refreshes so the copied rows appear, then resets the lookup so the next copy needs a
            // fresh choice.
            reportGrid.RefreshCache();
            Btn_SearchQCLot.CancelEdit();
        }
    }
}
