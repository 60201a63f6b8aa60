/*
 * Runs three actions on the rows selected in the picker: adding fees, blocking patients with a
 * comment, and recording collection before reloading those requisitions. Each shows a splash while
 * its dialog is built and closes it before the modal dialog appears. If the user goes on, a saving
 * splash is shown while the service call runs through Task.Run, and it is closed afterwards.
 * SelectedIds supplies the row ids for every action.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class RequisitionPickerForm : ScannerForm
    {
        /// <summary>
        /// Adds the fees picked in AdditionalFeeSelectionForm to the selected requisitions.
        /// </summary>
        private async void AddBilling()
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            // Row ids are read before the dialog opens, so the rows chosen at that moment are the
            // ones billed.
            var additionalFeeIds = SelectedIds.GetRowIds().ToList();

            using AdditionalFeeSelectionForm formAdd = new AdditionalFeeSelectionForm();

            SplashHelper.CloseSplash(true);

            // On cancel the method returns without opening the saving splash.
            if (WinFormsHelpers.ShowDialogTracked(formAdd, ParentForm) != DialogResult.OK)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, true, ParentFormState.Unlocked);

            var additionalFeesIds = formAdd.GetSelectedIds().ToList();

            // The saving splash from above is closed before returning when no fee was chosen.
            if (additionalFeesIds.Any() == false)
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            using AditionalFeeService billingFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>();

            List<M2MBillingAdditionalFeeRequisitionDTO> additionalFeeRequisitions = new List<M2MBillingAdditionalFeeRequisitionDTO>();

            additionalFeesIds.ForEach(additionalFeeId => additionalFeeRequisitions.Add(new M2MBillingAdditionalFeeRequisitionDTO { Id = additionalFeeId }));

            // The service gets the picker's row ids plus one DTO per fee picked; for example, two
            // rows and three fees send two ids and three DTOs.
            await Task.Run(() => billingFeeService.AddAdditionalFeesMultipleRequisitions(additionalFeeIds, additionalFeeRequisitions));

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Blocks the selected patients, using the comment text as the reason.
        /// </summary>
        private async void AddBlockComment()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using CommentDialog formAddCommentBlock = new CommentDialog();
            formAddCommentBlock.SetCommentType(ButtonComments.TypeComment.Comment);

            SplashHelper.CloseSplash(true);

            if (WinFormsHelpers.ShowDialogTracked(formAddCommentBlock, ParentForm) != DialogResult.OK)
            {
                // Comments are cleared before returning when the dialog is cancelled.
                formAddCommentBlock.ClearComments();
                return;
            }

            string blockReason = formAddCommentBlock.GetFormattedText();

            // An empty comment ends the action before the saving splash opens, so no splash is
            // left showing.
            if (string.IsNullOrEmpty(blockReason)) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);

            // The current user id is sent in the reasonId argument.
            int? reasonId = UserAuthenticator.CurrentUserId;

            // The Id of each selected row is sent as a patient id.
            var patientIds = SelectedIds.GetRows().Select(c2d5dd85d6b6cd384ccb5ef73f9ff3153 => c2d5dd85d6b6cd384ccb5ef73f9ff3153.Id).ToList();

            using (PatientService patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                // DateTime.UtcNow is read inside the lambda, so the time comes from when the block
                // call runs.
                await Task.Run(() => patientService.BlockPatient(patientIds, blockReason, reasonId, DateTime.UtcNow));
            }

            SplashHelper.CloseSplash(true);
        }

        private async void SaveStand()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The same id array feeds the dialog and the reload below.
            int[] ids = SelectedIds.GetRowIds().ToArray();
            using (CollectedByDialog form = new CollectedByDialog(ids, true))
            {
                SplashHelper.CloseSplash(true);
                // The dialog result is ignored, so the reload happens after any close.
                WinFormsHelpers.ShowDialogTracked(form, ParentForm);
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await LoadRequisitionsAsync(false, ids);

            SplashHelper.CloseSplash(true);
        }
    }
}
