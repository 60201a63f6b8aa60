/*
 * Lets the user pick and download documents for QC controls or patient control lots from a
 * WinForms form. Each entry point copies the ids into a list and returns at once if it is empty.
 * Otherwise it locks the parent form under a wait splash and creates the services from the global
 * provider. For a single id it counts related ids on a background task and uses that count to
 * choose which document query fills the picker. The splash is closed for the modal picker,
 * reopened while the chosen ids download, and closed by the catch before any exception is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using App.Billing;
using DevExpress.XtraSplashScreen;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Services.QC;
using LIS.Properties;

namespace LIS.Express.Helpers
{
    public static partial class ExpressDocumentHelper
    {

        /// <summary>
        /// Being async void, the method cannot be awaited by callers; when started on the UI
        /// thread, each await resumes there, so the splash and dialog calls after it run on the UI
        /// thread.
        /// </summary>
        public static async void ShowControlDocumentsOf(IEnumerable<int> qcControlIds, Form parentForm)
        {
            // Materialising once lets Any, Count and First read the ids without enumerating the
            // caller's sequence again.
            var qcControlList = qcControlIds.ToList();

            if (!qcControlList.Any())
                return;

            bool oneOnly = qcControlList.Count == 1;

            // Locks the parent form while services are created and documents load; each branch
            // below closes it before the picker dialog opens.
            SplashHelper.ShowSplashForm(parentForm, true, true, UxDisplayText.Instance().Wait, null, false, false, ParentFormState.Locked);
            try
            {
                // These using declarations dispose both services and the picker form when
                // execution leaves the try block, including by exception.
                using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>()!;
                using var qcControlService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCControlService>()!;
                using var documentPicker = new DocumentPickerForm();

                if (oneOnly)
                {
                    int qcControlId = qcControlList.First();

                    // Runs on a thread-pool task so the UI thread keeps processing messages while
                    // the splash is shown.
                    List<int> controlDocumentIds = await Task.Run(() => qcControlService.GetDocumentIds(qcControlList.First()));

                    // Only the count decides the query: ids [7, 9] give 2 and select
                    // GetDocumentsToDownloadFirstLotOnly, while an empty list selects
                    // GetDocumentsToDownloadSpecificFileOnly.
                    List<DocumentPickerDTO> documents = await Task.Run(
                                () => controlDocumentIds.Count > 0 ?
                                            documentService.GetDocumentsToDownloadFirstLotOnly(qcControlId) :
                                            documentService.GetDocumentsToDownloadSpecificFileOnly(qcControlId));

                    documentPicker.SetDocuments(documents);

                    // Closed before the modal dialog so the splash does not lock or cover the
                    // picker.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(documentPicker, parentForm) == DialogResult.OK)
                    {
                        // Only an OK result downloads anything; any other result skips this block
                        // with the splash already closed.
                        SplashHelper.ShowSplashForm(parentForm, true, true, UxDisplayText.Instance().Wait, Resources.SavingChanges, false, false, ParentFormState.Locked);

                        var documentIds = documentPicker.GetAllPickerIds();

                        await Task.Run(
                            () => documentService.DownloadSpecificFilesToThisComputer(documentIds));
                        SplashHelper.CloseSplash(true);
                    }
                }
                else
                {
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(documentPicker, parentForm) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(parentForm, true, true, UxDisplayText.Instance().Wait, Resources.SavingChanges, false, false, ParentFormState.Locked);

                        // ToList copies the picked ids into a list before the background download
                        // task receives them.
                        var documentIds = documentPicker.GetAllPickerIds().ToList();

                        await Task.Run(
                            () => documentService.DownloadSpecificFilesToThisComputer(documentIds));
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            catch
            {
                // Unlocks the parent form, then rethrows with the original stack; in an async void
                // method the exception surfaces on the caller's synchronization context.
                SplashHelper.CloseSplash(true);
                throw;
            }
        }

        /// <summary>
        /// Same flow as ShowControlDocumentsOf, but for patient control lots, with the deciding
        /// count taken from the lot's first-level QC control lots used in calibration.
        /// </summary>
        public static async void ShowDocumentsOf(IEnumerable<int> patientControlLotIds, Form parentForm)
        {
            var patientControlLotList = patientControlLotIds.ToList();

            if (!patientControlLotList.Any())
                return;

            bool oneOnly = patientControlLotList.Count == 1;

            SplashHelper.ShowSplashForm(parentForm, true, true, UxDisplayText.Instance().Wait, null, false, false, ParentFormState.Locked);
            try
            {
                using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>()!;
                using var qcLotService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCLotService>()!;
                using var documentPicker = new DocumentPickerForm();

                if (oneOnly)
                {
                    int qcLotId = patientControlLotList.First();

                    // A count of 2 selects GetDocumentsToDownloadFirstLotOnly(qcLotId); a count of
                    // zero selects GetDocumentsToDownloadSpecificFileOnly(qcLotId).
                    List<int> additionalQCLotIds = await Task.Run(() => qcLotService.GetFirstLevelQcControlLotsUsedInCalibration(patientControlLotList.First()));

                    List<DocumentPickerDTO> documents = await Task.Run(
                                () => additionalQCLotIds.Count > 0 ?
                                            documentService.GetDocumentsToDownloadFirstLotOnly(qcLotId) :
                                            documentService.GetDocumentsToDownloadSpecificFileOnly(qcLotId));

                    documentPicker.SetDocuments(documents);

                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(documentPicker, parentForm) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(parentForm, true, true, UxDisplayText.Instance().Wait, Resources.SavingChanges, false, false, ParentFormState.Locked);

                        var documentIds = documentPicker.GetAllPickerIds();

                        await Task.Run(
                            () => documentService.DownloadSpecificFilesToThisComputer(documentIds));
                        SplashHelper.CloseSplash(true);
                    }
                }
                else
                {
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(documentPicker, parentForm) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(parentForm, true, true, UxDisplayText.Instance().Wait, Resources.SavingChanges, false, false, ParentFormState.Locked);

                        var documentIds = documentPicker.GetAllPickerIds().ToList();

                        await Task.Run(
                            () => documentService.DownloadSpecificFilesToThisComputer(documentIds));
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            catch
            {
                // Without this close, a failure would leave the parent form locked under the
                // splash.
                SplashHelper.CloseSplash(true);
                throw;
            }
        }
    }
}
