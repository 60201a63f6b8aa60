/*
 * Builds and configures a results form for one quality-control material and lot, and moves alpha
 * (text) results between its grids and the QC services. LoadData constructs the form on the
 * caller's thread, then fills it on a pool thread. The static column helpers set each grid
 * column's caption, alignment, sizing and edit flags through a builder. The small predicate
 * helpers pick results and controls by validity, instrument and id. The Bg_ methods open a
 * service, make one call and dispose of the service.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class AlphaResultsForm : ScannerForm
    {
        public static async Task<AlphaResultsForm> LoadData(int controlId, int lotId)
        {
            // The form is built on the calling thread, so its controls belong to that thread; only
            // the data loading moves to the pool.
            var form = new AlphaResultsForm();
            // Awaiting the task means the caller gets the form only after loading has finished,
            // and any exception from LoadControlWithResults is rethrown here.
            await Task.Run(new Action(() => form.LoadControlWithResults(controlId, lotId)));
            return form;
        }

        private static void CenterAlignIntColumn(GridColumnBuilder2<QCAlphaResultDTO, int> column)
        {
            column.FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Center, VertAlignment.Center);
        }

        private static void CreateResultColumn(GridColumnBuilder2<QCAlphaResultDTO, string> column)
        {
            // Captions come from the resource table by numeric key, so the text follows the
            // current resource set.
            column.WithCaption(ResourceStrings.GetString2(264022));
        }

        private static void AutoSizeColumnToDisplayed(GridColumnBuilder2<QCAlphaResultDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(128173)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
        }

        private static void ConfigureReadOnlyIntColumn(GridColumnBuilder2<QCAlphaResultDTO, int> column)
        {
            // Despite its name, this helper turns editing and focus on and read-only off for the
            // integer column.
            column.WithCaption(ResourceStrings.GetString2(263860)).WithAllowEdit(true).WithReadOnly(false).WithAllowFocus(true);
        }

        private static void ConfigureEditableTextColumn(GridColumnBuilder2<QCAlphaResultDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(6419)).WithAllowEdit(true).WithReadOnly(false).WithAllowFocus(true);
        }

        private static void CenterAlignTextColumn(GridColumnBuilder2<QCAlphaResultDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(264961)).WithHeaderAndCellAlignment(HorzAlignment.Center, VertAlignment.Center);
        }

        private static void ConfigureResultColumn(GridColumnBuilder2<QCAlphaResultDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(145293));
        }

        private static void CreateRemarksColumn(GridColumnBuilder2<QCAlphaResultDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(264882));
        }

        private static void ConfigureDateColumn(GridColumnBuilder2<QCAlphaResultDTO, DateTime> column)
        {
            column.WithCaption(ResourceStrings.GetString2(262896)).WithAutoFilter(false);
        }

        private static EventHandler CreateCellValueUpdater(GridView view, CustomRowCellEditEventArgs cellArgs)
        {
            // The handler captures the view and the column from the edit event, so it writes to
            // that column on whichever row has focus when the value changes.
            return (sender, e) =>
            {
                // Other event argument types are ignored, and nothing is written.
                if (e is ChangingEventArgs ce)
                {
                    var rowHandle = view.FocusedRowHandle;
                    view.SetRowCellValue(rowHandle, cellArgs.Column.FieldName, ce.NewValue);
                }
            };
        }

        private void repositoryItemLookUpEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return commits the item highlighted in the open list as the selection. If
            // the sender is not a ComboBoxEdit or the popup does not exist, nothing happens.
            if (e.KeyCode == Keys.Return)
            {
                ComboBoxEdit selectedComboBox = sender as ComboBoxEdit;
                if (selectedComboBox != null)
                {
                    ComboBoxPopupListBoxForm popup = selectedComboBox.GetPopupEditForm();
                    if (popup != null)
                    {
                        selectedComboBox.SelectedIndex = popup.SelectedItemIndex;
                    }
                }
            }
        }

        private void repositoryItemLookUpEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Return handling as repositoryItemLookUpEdit1_KeyDown, wired to a second editor.
            if (e.KeyCode == Keys.Return)
            {
                ComboBoxEdit selectedComboBox = sender as ComboBoxEdit;
                if (selectedComboBox != null)
                {
                    ComboBoxPopupListBoxForm popup = selectedComboBox.GetPopupEditForm();
                    if (popup != null)
                    {
                        selectedComboBox.SelectedIndex = popup.SelectedItemIndex;
                    }
                }
            }
        }

        private static bool IsActive(AlphaResultDTO alphaResult)
        {
            return alphaResult.Active;
        }

        private static string GetResultText(AlphaResultDTO alphaResult)
        {
            return alphaResult.Result;
        }

        private static IEnumerable<QCAlphaResultDTO> GetControlResults(QCControlAlphaResultDTO control)
        {
            return control.Results;
        }

        private static bool IsResultInvalid(QCAlphaResultDTO result)
        {
            return !result.IsValid;
        }

        private static IEnumerable<QCAlphaResultDTO> ReadControlResults(QCControlAlphaResultDTO control)
        {
            return control.Results;
        }

        private static bool IsResultValid(QCAlphaResultDTO result)
        {
            return result.IsValid;
        }

        private static bool HasResultWithInstrument(QCAlphaResultDTO result)
        {
            // Both parts must hold. For example, Result "+" with Instrument 0 gives false, and
            // Result "" with Instrument 3 also gives false.
            return !string.IsNullOrEmpty(result.Result) && result.Instrument > 0;
        }

        private static bool HasResultForInstrument(QCAlphaResultDTO result)
        {
            return !string.IsNullOrEmpty(result.Result) && result.Instrument > 0;
        }

        private static Func<QCControlAlphaResultDTO, bool> MatchesControlId(QCAlphaResultDTO result)
        {
            // The returned predicate captures this result's ControlId, so it can be passed to LINQ
            // to find the control that owns the result.
            return control => control.Id == result.ControlId;
        }

        private static Func<QCControlAlphaResultDTO, bool> MatchesResultControl(QCAlphaResultDTO result)
        {
            return control => control.Id == result.ControlId;
        }

        private static Func<QCControlAlphaResultDTO, bool> IsAllowedControl(IEnumerable<int> allowedIds)
        {
            // allowedIds is searched on every call. If it is a lazy sequence, it is enumerated
            // again for each control tested.
            return control => allowedIds.Contains(control.Id);
        }

        private static Predicate<QCControlAlphaResultDTO> ContainsId(List<int> ids)
        {
            // Returns a Predicate rather than a Func so it can be used with List methods such as
            // Find or RemoveAll.
            return control => ids.Contains(control.Id);
        }

        private static Func<QCControlAlphaResultDTO, bool> HasResultId(IEnumerable<int> resultIds)
        {
            return control => resultIds.Contains(control.Id);
        }

        private void FilterSelectedControls(IEnumerable<int> selectedIds)
        {
            // Only rows whose Id is in selectedIds pass the filter. An empty selection matches no
            // rows.
            this.controlResults.FilterRows(x => selectedIds.Contains(x.Id));
        }

        private void DeleteResultInList(List<QCControlAlphaResultDTO> controls)
        {
            // The control list is rebound first. Then the selection is cleared and the result grid
            // is emptied, so no results are left showing for a control that may have been removed.
            this.controlResults.BindRows(controls);

            this.controlResultGrid.UnSelectAllRow();

            this.resultGrid.Clear();
        }

        private void Bg_SaveAsync(IEnumerable<QCAlphaResultDTO> results)
        {
            // The service is disposed when the using block ends, even if the save throws. The call
            // blocks until the save returns.
            using (QCResultServices qCResultService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCResultServices>())
            {
                qCResultService.SaveAlphaResult(results);
            }
        }

        private void Bg_UpdateResultsAsync(IEnumerable<QCAlphaResultDTO> results)
        {
            using (QCResultServices qCResultService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCResultServices>())
            {
                // Like Bg_SaveAsync, this blocks until the service returns and disposes the
                // service afterwards.
                qCResultService.UpdateAlphaResults(results);
            }
        }

        private List<QCControlAlphaResultDTO> Bg_GetControlWithNewResultsFromDataBase(IEnumerable<int> collSelectedId)
        {
            using (QCControlServices qCControlService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCControlServices>())
                return qCControlService.GetControlWithNewResults(collSelectedId).ToList();
        }
    }
}
