/*
 * Fills the requisition grid, checks a requisition before it is saved, and opens the answers
 * dialog for the current requisition. LoadClientTests and LoadAllAsync read services or
 * background-loaded data and push the results into requisitionGrid. ValidateRequisitionAsync runs
 * a chain of checks, each able to stop the save through a dialog result, using shared fields
 * busyState, isBusy, patientId, requisitionId and testsTree. OpenAoeAnswersAsync needs
 * requisitionId to be set and shows a splash while the dialog's data loads.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.HL7;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {

        private async void LoadClientTests(int clientId)
        {
            using (TestService testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                // The service call runs on a worker thread so the form stays responsive; the
                // result is the client's test ids (as OrderRequisitionForm2.SelectClient reads them).
                List<int> list = (await Task.Run<IEnumerable<int>>(() =>
                {
                    return testService.GetClientTestById(clientId);
                })).ToList<int>();
                // The grid selection is replaced with the fetched ids before clientId is updated,
                // so both reflect the same client once the method returns.
                this.requisitionGrid.SetSelectedIds(list);
                this.clientId = clientId;
            }
        }

        private async Task LoadAllAsync()
        {
            // Awaited before activeRequisitions is read, so the mapping below runs only after the
            // background load has finished.
            await this.LoadDataInBackground();
            // Each active requisition is turned into a TestDefinition through MapTestOrder, and
            // the in-memory result is wrapped with AsQueryable to suit SetDataSource.
            IQueryable<TestDefinition> candidates = Enumerable.Select<TestOrderRequisitionDTO, TestDefinition>(this.activeRequisitions, this.MapTestOrder).AsQueryable();
            this.requisitionGrid.SetDataSource(candidates);
        }

        private async Task<bool> ValidateRequisitionAsync()
        {
            // With no date in busyState, the required-date message is shown, and an OK answer
            // makes validation fail.
            if (!this.busyState.Value.HasValue
                && MessageDialogs.ShowMessage(Resources.CollectionDateRequired, ReviewStage.Submitted, MessageBoxButtons.OK, "", this) == DialogResult.OK)
            {
                return false;
            }

            // The past-date prompt and the duplicate lookup run only when isBusy is false and
            // busyState holds a date.
            if (!this.isBusy && this.busyState.Value.HasValue)
            {
                // A date before today asks Yes/No, and only No stops the save; for example,
                // yesterday's date answered with Yes continues.
                if (this.busyState.Value.Value < DateTime.Today
                    && MessageDialogs.ShowMessage(Resources.RequisitionCollectionDatePast, ReviewStage.Approved, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
                    return false;

                using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                {
                    // The lookup uses the patient, the date and the current requisitionId, and a
                    // non-null result is taken as the id of an existing requisition.
                    int? existsRequisition = requisitionService.GetExistsRequisition(this.patientId,
                        this.busyState.Value.Value, this.requisitionId);
                    if (existsRequisition.HasValue)
                    {
                        using (MessageDialog2 duplicateDialog = new MessageDialog2(
                            Resources.LISCaption + ResourceStrings.GetString2(6227) + Resources.CaptionWarning,
                            Resources.RequisitionWarningDuplicated,
                            MessageBoxButtons.YesNoCancel,
                            SystemIcons.Warning,
                            Resources.SeeBtn,
                            Resources.ContinueBtn,
                            Resources.CancelButton,
                            null,
                            null,
                            SwitchState.Off))
                        {
                            DialogResult result = duplicateDialog.ShowOwnedDialog(this);
                            // Yes opens the existing requisition for review and stops this save;
                            // Cancel (or closing the dialog) also stops it; No continues.
                            if (result == DialogResult.Yes)
                            {
                                using (ExpressOrderRequisitionForm existingForm = new ExpressOrderRequisitionForm())
                                {
                                    // The existing requisition opens in a separate form owned by
                                    // this one, and that form is disposed when the await
                                    // completes.
                                    await existingForm.OpenRequisitionAsync(existsRequisition.Value, true, this);
                                }
                                return false;
                            }
                            if (result == DialogResult.Cancel)
                                return false;
                        }
                    }
                }
            }
            List<TreeTestInfo> list = this.testsTree.GetTests().ToList();
            // An empty test list asks Yes/No, and answering Yes lets a requisition with no tests
            // pass.
            if (!Enumerable.Any<TreeTestInfo>(list) &&
                MessageDialogs.ShowMessage(Resources.NoTest, ReviewStage.Approved, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
                return false;
            // Tests are grouped by Id, and any group larger than one fails validation; for
            // example, ids 5, 7, 5 give group 5 a count of 2.
            if (Enumerable.Any<IGrouping<int, TreeTestInfo>>(Enumerable.GroupBy<TreeTestInfo, int>(list, test => test.Id), group => group.Count() > 1))
            {
                MessageDialogs.ShowMessage(Resources.OrderRequisitionFormErrorDuplicateTest, ReviewStage.Submitted, MessageBoxButtons.OK, ResourceStrings.GetString2(399837), this);
                return false;
            }
            return true;
        }

        private async Task OpenAoeAnswersAsync()
        {
            // Nothing is shown until the requisition has an id.
            if (!this.requisitionId.HasValue)
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            using (AoeAnswersForm answersForm = await AoeAnswersForm.CreateWithIdAsync(this.requisitionId.Value))
            {
                // The splash closes once the form has been created, so it covers only the async
                // load and not the modal dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(answersForm, this);
            }
        }
    }
}
