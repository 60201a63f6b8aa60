/*
 * Validates, colors and configures cells of the charge grid in the billing preview, and sets which
 * action bar columns are visible as the row selection changes. The two validators build a
 * QueryOptions that is enabled by default and turn it off with a message when an edit is rejected.
 * Cell styling runs on every cell and stops at the first rule that applies. Diagnosis cells each
 * get a new search lookup editor, copied from the column's own editor and bound only to that row's
 * diagnoses.
 */
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class ChargePreviewControl : LIS.Express.Controls.ExpressControlBase 
    {
        private QueryOptions ValidateDiagnoses(object sender, int rowHandle, string fieldName, object value)
        {
            string[] diagnosisFields = new string[] { ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis1), ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis2), ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis3), ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis4) };
            // The edited column is left out here so that its stored value is not collected; the
            // incoming value is added in its place after the loop.
            var otherFields = diagnosisFields.Where((p) => fieldName != p);
            GridColumnValueCollector collector = new GridColumnValueCollector(sender as DevExpress.XtraGrid.Views.Grid.GridView, rowHandle);
            foreach (string otherField in otherFields)
            {
                collector.AddNonDefaultColumnValue<int>(otherField);
            }
            collector.AddColumnValue(fieldName, value);
            QueryOptions result = new QueryOptions() ;
            // Any grouped name returned by the collector rejects the edit; otherwise the default
            // options are returned unchanged.
            if (collector.GetGroupedColumnNames<int>().Any()) 
            {
                result.IsEnabled = false;
                result.SearchText = "ICD code exist, please remove it first";
            }
            return result;
        }
        private QueryOptions ValidateAmountAndUnits(object sender, int rowHandle, string fieldName, object value)
        {
            QueryOptions result = new QueryOptions();
            // Starts as true so that every field other than Price and NumberOfUnits passes.
            bool isValid = true;
            if (fieldName == ExpressionHelper.GetExpressionPath<ChargeViewModel, decimal>((ChargeViewModel x) => x.Price)) 
            {
                // The value must be a boxed decimal: 12.5m passes, while 0m, null or a value of
                // another type fails.
                isValid = value is decimal price && price > 0;
            }
            if (fieldName == ExpressionHelper.GetExpressionPath<ChargeViewModel, float>((ChargeViewModel x) => x.NumberOfUnits)) 
            {
                // The value must be a boxed int greater than 0: 3 passes, while 0 or null fails.
                isValid = value is int units && units > 0;
            }
            if (!isValid)
            {
                result.IsEnabled = false;
                result.SearchText = "Value should be filled and grater than 0.";
            }
            return result;
        }
        private void ColorizeAmountCell(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (grid == null) return;
            // Rows that are not data rows, and selected rows, keep their default appearance.
            if (!grid.IsDataRow(e.RowHandle) || grid.IsRowSelected(e.RowHandle)) return;
            var row = grid.GetRow(e.RowHandle) as ChargeViewModel;
            // A row whose Id is 0 is painted salmon in every cell, and this takes precedence over
            // the billed and amount checks below.
            if (row.Id == 0) 
            { 
                e.Appearance.BackColor = System.Drawing.Color.Salmon;
                return;
            }

            if (row.Status == BillingChargeStatus.Billed)
            {
                return;
            }
            if (e.Column.FieldName == ExpressionHelper.GetExpressionPath<ChargeViewModel, float>((ChargeViewModel x) => x.Amount))
            {
                // The cast is nullable, so an empty cell compares unequal to 0 and is not painted
                // yellow.
                float? currentValue = (float?)grid.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                if (currentValue == 0)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Yellow;

                }
            }
        }
        private void UpdateButtonStates(object sender, RowselectedEventArgs e)
        {
            IEnumerable<ChargeViewModel> vms = e.ListDto as IEnumerable<ChargeViewModel>;
            // A null ListDto, or one that is not a sequence of charges, counts as empty, which
            // leaves noneBilled true.
            bool noneBilled = (vms ?? Enumerable.Empty<ChargeViewModel>()).All((charge) => charge.Status != BillingChargeStatus.Billed);
            actionBar.SetColumnsVisibility(e.RowCount >= 1 & noneBilled, new string[] { ResourceStrings.GetString2(338847), ResourceStrings.GetString2(379502) });
            // Same condition as the pair above, plus the billing status check box must be
            // unchecked.
            actionBar.SetColumnsVisibility(e.RowCount >= 1 & noneBilled && this.billingStatusCheckEdit.Checked == false, new string[] { ResourceStrings.GetString2(379555), ResourceStrings.GetString2(379592) });
            actionBar.SetColumnsVisibility(e.RowCount == 1 & noneBilled && (((object)e.ListDto.FirstOrDefault() as ChargeViewModel)?.Type != BillingCharge.Manual), new string[] { ResourceStrings.GetString2(379629) });
            // Shown only when the single selected charge has a CptCodeId.
            actionBar.SetColumnsVisibility(e.RowCount == 1 & noneBilled && ((object)e.ListDto.FirstOrDefault() as ChargeViewModel)?.CptCodeId != null, new string[] { ResourceStrings.GetString2(379666) });
            actionBar.SetColumnsVisibility(e.RowCount == 1 & noneBilled && (((object)e.ListDto.FirstOrDefault() as ChargeViewModel)?.Type == BillingCharge.Manual), new string[] { ResourceStrings.GetString2(379697) });
        }
        private void PrepareDiagnosisEditor(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Columns other than the four diagnosis fields keep their default editor.
            if (!(e.Column.FieldName == ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis1) || e.Column.FieldName == ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis2) || e.Column.FieldName == ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis3) || e.Column.FieldName == ExpressionHelper.GetExpressionPath<ChargeViewModel, int>((ChargeViewModel x) => x.Diagnosis4))) return;
            var grid = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            var charge = grid.GetRow(e.RowHandle) as ChargeViewModel;
            // The column's configured editor supplies the key, value and display members. A new
            // editor is built for each row so that its data source can be that row's own
            // diagnoses.
            var columnEditor = grid.Columns[e.Column.FieldName].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit;
            var editor = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit
            {
                KeyMember = columnEditor.KeyMember,
                ValueMember = columnEditor.ValueMember,
                DisplayMember = columnEditor.DisplayMember,
                NullText = string.Empty,
                ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick
            };
            editor.EditValueChanging += OnValueChanging;
            SortDiagnosesByCodeAndName(new GridColumnBuilder3<DiagnosisViewModel>(editor.PopupView));
            // A missing row or a null diagnosis list gives an empty drop-down.
            editor.DataSource = charge?.Diagnosis ?? Enumerable.Empty<DiagnosisViewModel>();
            e.RepositoryItem = editor;
        }
    }
}
