/*
 * Three click handlers let the user choose which tests, instruments and lots are linked to the
 * selected QC control, each through a relation dialog seeded with the ids already linked. Each one
 * returns when nothing is selected, shows a splash while the dialog is built, and closes it before
 * the dialog opens. On OK it saves the chosen ids through qcControlService and updates the
 * matching quantity button. A non-empty test or lot choice sets hasSelection, which OnFormClosed
 * turns into an OK result for this form.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.Button;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class QCControlEditor : GridForm
    {
        #region Private Methods

        private void SelectTests(object sender, EventArgs e)
        {
            // Without a selected control there is no id to link against, so no dialog is shown.
            if (SelectedId is null) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Locked);

            using RelationDialog dialog = new();
            // This splash covers only building the dialog and is closed here, so it does not sit
            // over the modal dialog.
            SplashHelper.CloseSplash(true);

            // ListIds holds the tests already linked to this control, so the browser starts from
            // the current links.
            IDtoRepository<TestItem> query = new ActiveOrderEntryQuery
            {
                Id = SelectedId.Value,
                ListIds = qcControlService.GetQCTestIds(SelectedId.Value).ToList(),
                ActiveFilter = test => (int)test.Type! != (int)TestType.NTRODChest &&
                                       (int)test.Type! != (int)TestType.NTSODChest &&
                                       (int)test.Type! != (int)TestType.NTDODChest &&
                                       (int)test.Type! != (int)TestType.FGNTrod
            };

            // Returns the engine that later reports the ids chosen in the dialog.
            // ConfigureQCLevelGrid sets up the grid's columns.
            IRelationEngine engine = dialog.ShowBrowserForSource<TestItem, TestDetailsForm>(query, ResourceStrings.GetString2(18281), new Action<IDtoQuery2<TestItem>>(ColumnDelegates.Instance.ConfigureQCLevelGrid), false);

            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                int[] ids = engine.GetIds();

                // The whole chosen set is passed, including an empty array when every link was
                // removed.
                qcControlService.UpdateQCTest(SelectedId.Value, ids);

                // The button shows the count only when at least one id is linked. For example,
                // three chosen tests set SelectedAmount to 3, while none hides the count.
                if (ids.Any())
                {
                    quantityButtonThird.ShowUIManager(true);
                    quantityButtonThird.SelectedAmount = ids.Count();

                    // hasSelection is set here and in SelectLots but never cleared in this code,
                    // so one earlier non-empty choice still yields OK on close.
                    hasSelection = true;
                }
                else
                {
                    quantityButtonThird.ShowUIManager(false);
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Works like SelectTests but without a type filter. An instrument choice does not set
        /// hasSelection.
        /// </summary>
        private void SelectInstruments(object sender, EventArgs e)
        {
            if (SelectedId is null) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(265017), false, false, ParentFormState.Locked);

            using RelationDialog dialog = new();
            SplashHelper.CloseSplash(true);

            IDtoRepository<InstrumentDTO> query = new InstrumentRelation { Id = SelectedId.Value, ListIds = qcControlService.GetQCInstrumentIds(SelectedId.Value).ToList() };

            IRelationEngine engine = dialog.ShowBrowserForSource<InstrumentDTO, InstrumentEditForm>(query, ResourceStrings.GetString2(17962), new Action<IDtoQuery2<InstrumentDTO>>(ColumnDelegates.Instance.SortInstrumentsByCode), false);

            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                int[] ids = engine.GetIds();
                qcControlService.UpdateQCInstrument(SelectedId.Value, ids);

                if (ids.Any())
                {
                    instrumentQuantityButton.ShowUIManager(true);
                    instrumentQuantityButton.SelectedAmount = ids.Count();
                }
                else
                {
                    instrumentQuantityButton.ShowUIManager(false);
                }

                SplashHelper.CloseSplash(true);
            }
        }

        private void SelectLots(object sender, EventArgs e)
        {
            if (SelectedId is null) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(265064), false, false, ParentFormState.Locked);

            using RelationDialog dialog = new();
            SplashHelper.CloseSplash(true);

            IDtoRepository<QCLotDTO> query = new QcLotRelation { Id = SelectedId.Value, ListIds = qcControlService.GetQCLotIds(SelectedId.Value).ToList() };

            IRelationEngine engine = dialog.ShowBrowserForSource<QCLotDTO, QcLotEditForm>(query, ResourceStrings.GetString2(265097), new Action<IDtoQuery2<QCLotDTO>>(ColumnDelegates.Instance.SortQcLotsByName), false);

            // The negated check returns early, with the same effect as the nested block in the
            // other two handlers.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

            int[] ids = engine.GetIds();
            qcControlService.UpdateQCLots(SelectedId.Value, ids);

            if (ids.Any())
            {
                lotQuantityButton.ShowUIManager(true);
                lotQuantityButton.SelectedAmount = ids.Count();

                hasSelection = true;
            }
            else
            {
                lotQuantityButton.ShowUIManager(false);
            }

            SplashHelper.CloseSplash(true);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a non-empty test or lot choice made during this session sets OK; otherwise
            // DialogResult is left as it was.
            if (hasSelection)
                DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
