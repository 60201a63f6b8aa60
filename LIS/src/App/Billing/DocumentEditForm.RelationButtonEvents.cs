/*
 * Three click handlers let the user edit which patients, QC controls or QC lots are linked to the
 * document selected in the grid. Each handler returns early when no row is selected. Otherwise it
 * shows a locking splash, creates a DocumentService, loads the current ids on a background thread
 * and shows a dialog; on OK it saves the chosen ids under a second splash. The service lives in a
 * using block around the whole dialog and save, so it is disposed only after saving.
 * ShowUIManagers(false) runs before the dialog and ShowUIManagers(true) after it, whichever way
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class DocumentEditForm : GridForm
    {
        private async void patientsButton_Click(object sender, EventArgs e)
        {
            PatientIdsLoader loader = new PatientIdsLoader();
            loader.Owner = this;

            // The check comes before any splash is shown, so an early return leaves nothing to
            // close.
            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
            // The service must stay open until SavePatientsAsync below has finished with it, which
            // is why the dialog and the save sit inside this block.
            using (loader.Service)
            {
                // The load runs off the UI thread while the splash is up, and the await resumes on
                // the form's thread so the picker can be created there.
                List<int> patientIds = await Task.Run(() => loader.LoadPatientIds());

                using (PatientPickerForm picker = new PatientPickerForm())
                {
                    await picker.BindPatientIdsAsync(patientIds);
                    this.ShowUIManagers(false);
                    // The splash closes only after binding has finished and before the modal
                    // dialog opens, so the user is never left facing both at once.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

                        IList<int> selectedIds = picker.GetPatientIds();
                        // The save uses the same service instance that loaded the ids, against the
                        // currently selected document.
                        await this.SavePatientsAsync(loader.Service, this.SelectedId.Value, selectedIds);

                        SplashHelper.CloseSplash(true);
                    }

                    // This runs after both OK and Cancel, restoring what was hidden before the
                    // dialog opened.
                    this.ShowUIManagers(true);
                }
            }
        }

        private async void ordersButton_Click(object sender, EventArgs e)
        {
            QcControlIdsLoader loader = new QcControlIdsLoader();
            loader.Owner = this;

            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
            using (loader.Service)
            {
                using (RelationDialog dialog = new RelationDialog())
                {
                    // The relation pairs the document id with the QC control ids already linked to
                    // it, loaded in the background while the splash shows.
                    QcControlRelation relation = new QcControlRelation
                    {
                        Id = this.SelectedId.Value,
                        ListIds = await Task.Run(() => loader.LoadQcControlIds())
                    };

                    // The returned engine is kept so the ids chosen in the dialog can be read
                    // after it closes; the list is sorted by control code.
                    IRelationEngine engine = dialog.ShowBrowserForSource<QCControlDTO, QCControlEditor>(relation, ResourceStrings.GetString2(147595), DelegateCache.Instance.SortControlsByCode, false);

                    SplashHelper.CloseSplash(true);
                    this.ShowUIManagers(false);

                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                    {
                        QcControlsSaver saver = new QcControlsSaver();
                        saver.Loader = loader;

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

                        // The chosen ids are taken from the engine before the background save. If
                        // three controls are picked, the save gets three ids and the button later
                        // shows 3.
                        saver.QcControlIds = engine.GetIds();
                        await Task.Run(() => saver.SaveQcControls());

                        // The button count comes from the array that was just saved, not from a
                        // reload.
                        this.ordersButton.SelectedAmount = saver.QcControlIds.Length;
                        SplashHelper.CloseSplash(true);
                    }

                    this.ShowUIManagers(true);
                }
            }
        }

        private async void labResultsButton_Click(object sender, EventArgs e)
        {
            QcLotIdsLoader loader = new QcLotIdsLoader();
            loader.Owner = this;

            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
            using (loader.Service)
            {
                using (RelationDialog dialog = new RelationDialog())
                {
                    // This follows the same pattern as the QC control handler, but with lot ids
                    // and lots sorted by code.
                    QcLotRelation relation = new QcLotRelation
                    {
                        Id = this.SelectedId.Value,
                        ListIds = await Task.Run(() => loader.LoadQcLotIds())
                    };

                    IRelationEngine engine = dialog.ShowBrowserForSource<QCLotDTO, QcLotEditForm>(relation, ResourceStrings.GetString2(16924), DelegateCache.Instance.SortLotsByCode, false);

                    SplashHelper.CloseSplash(true);
                    this.ShowUIManagers(false);

                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                    {
                        QcLotsSaver saver = new QcLotsSaver();
                        saver.Loader = loader;

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

                        // If the user picks no lots, Length is 0 and the button shows zero after
                        // saving.
                        saver.QcLotIds = engine.GetIds();
                        await Task.Run(() => saver.SaveQcLots());

                        this.labResultsButton.SelectedAmount = saver.QcLotIds.Length;
                        SplashHelper.CloseSplash(true);
                    }

                    this.ShowUIManagers(true);
                }
            }
        }
    }
}
