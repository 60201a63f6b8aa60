/*
 * Drives cell-level behaviour of the charge insurance grid: per-row search look-up editors for the
 * four diagnosis columns and the ordering physician column, footer totals, filter settings and a
 * value-changed callback. HandleCustomRowCellEdit builds an editor the first time a cell asks for
 * one, copying key, value and display members from the column's own editor. It stores that editor
 * in diagnosisLookUpEditors, so later requests for the same row and column reuse it.
 * BuildFilterResult gathers a row's values for several fields and returns query options that are
 * disabled when the collector reports grouped columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        /// <summary>
        /// Any data change recomputes the footer for the grid that raised it.
        /// </summary>
        private void HandleGridDataChanged(object sender, EventArgs e)
        {
            UpdateFooterTotal(sender);
        }

        /// <summary>
        /// Turns off filtering on the same five look-up columns whose editors are swapped per row
        /// below.
        /// </summary>
        private void ApplyColumnFilters()
        {
            foreach (GridColumn column in chargeInsurances.GetGridView().Columns)
            {
                // Field names come from expression bodies, so these comparisons follow the
                // property paths rather than literal strings.
                if (column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis1.Id) || column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis2.Id) ||
                    column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis3.Id) || column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis4.Id) ||
                    column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.OrderingPhysician.Id))
                {
                    column.OptionsFilter.AllowFilter = false;
                }
            }
        }

        /// <summary>
        /// Chooses the editor shown in each look-up cell; other columns keep the editor assigned to
        /// the column.
        /// </summary>
        private void HandleCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis1.Id) || e.Column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis2.Id) ||
                e.Column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis3.Id) || e.Column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.Diagnosis4.Id))
            {
                var view = (GridView)sender;
                ChargeInsuranceDTO row = view.GetRow(e.RowHandle) as ChargeInsuranceDTO;

                // Rows that are not ChargeInsuranceDTO, such as group rows, keep the column's
                // default editor.
                if (row is null)
                {
                    return;
                }

                // The key joins order id, row id and field name, so each diagnosis cell of each
                // charge gets its own editor.
                string key = string.Format(ResourceStrings.GetString2(267289), row.OrderId, row.Id, e.Column.FieldName);

                // A cached diagnosis editor is returned as is; its list is not rebuilt here.
                if (diagnosisLookUpEditors.ContainsKey(key))
                {
                    e.RepositoryItem = diagnosisLookUpEditors[key];
                    return;
                }

                // The column's editor must be a RepositoryItemSearchLookUpEdit, or the cast
                // throws.
                var diagnosisRepo = (RepositoryItemSearchLookUpEdit)view.Columns[e.Column.FieldName].ColumnEdit;

                RepositoryItemSearchLookUpEdit diagnosisRepoItem = new RepositoryItemSearchLookUpEdit
                {
                    KeyMember = diagnosisRepo.KeyMember,
                    ValueMember = diagnosisRepo.ValueMember,
                    DisplayMember = diagnosisRepo.DisplayMember,
                    NullText = string.Empty,
                    ShowDropDown = ShowDropDown.DoubleClick
                };

                DelegateCache.Instance.OrderDiagnosesByCode(new GridColumnBuilder3<DiagnosisInsuranceDTO>(diagnosisRepoItem.PopupView));

                IEnumerable<int> diagnosisIds = row.Parent.DiagnosisIds ?? Enumerable.Empty<int>();
                // Only diagnoses listed in the parent's DiagnosisIds are offered; for example,
                // DiagnosisIds {3, 7} against diagnoses 3, 5 and 7 leaves 3 and 7. A null id list
                // offers none, and a null Diagnosis falls back to an empty source.
                List<DiagnosisInsuranceDTO> diagnosisItem = row.Diagnosis?.Where(d => diagnosisIds.Contains(d.Id)).ToList();

                diagnosisRepoItem.DataSource = diagnosisItem ?? Enumerable.Empty<DiagnosisInsuranceDTO>();
                // Add cannot meet a duplicate key here because the lookup above returns first.
                diagnosisLookUpEditors.Add(key, diagnosisRepoItem);

                e.RepositoryItem = diagnosisRepoItem;
            }
            else if (e.Column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(x => x.OrderingPhysician.Id))
            {
                var view = (GridView)sender;
                ChargeInsuranceDTO row = view.GetRow(e.RowHandle) as ChargeInsuranceDTO;

                if (row is null)
                {
                    return;
                }

                // Unlike the diagnosis key, this one uses ChargeId as its second part.
                string key = string.Format(ResourceStrings.GetString2(267289), row.OrderId, row.ChargeId, e.Column.FieldName);

                if (diagnosisLookUpEditors.ContainsKey(key))
                {
                    RepositoryItemSearchLookUpEdit cachedRepoItem = diagnosisLookUpEditors[key];
                    // The cached physician editor gets its data source set again on each request,
                    // so it shows the parent's current physician list.
                    cachedRepoItem.DataSource = row.Parent?.OrderingPhysicians ?? Enumerable.Empty<OrderingPhysicianDTO>();
                    e.RepositoryItem = cachedRepoItem;
                    return;
                }

                var orderingPhysicianRepo = (RepositoryItemSearchLookUpEdit)view.Columns[e.Column.FieldName].ColumnEdit;
                var orderingPhysicianRepoItem = new RepositoryItemSearchLookUpEdit
                {
                    KeyMember = orderingPhysicianRepo.KeyMember,
                    ValueMember = orderingPhysicianRepo.ValueMember,
                    DisplayMember = orderingPhysicianRepo.DisplayMember,
                    NullText = string.Empty,
                    ShowDropDown = ShowDropDown.DoubleClick
                };

                DelegateCache.Instance.OrderPhysiciansByCodeThenName(new GridColumnBuilder3<OrderingPhysicianDTO>(orderingPhysicianRepoItem.PopupView));

                orderingPhysicianRepoItem.DataSource = row.Parent.OrderingPhysicians ?? Enumerable.Empty<OrderingPhysicianDTO>();
                diagnosisLookUpEditors.Add(key, orderingPhysicianRepoItem);

                e.RepositoryItem = orderingPhysicianRepoItem;
            }
        }

        private QueryOptions BuildFilterResult(object sender, int rowHandle, string fieldName, object value)
        {
            // Keeps the four resource-named fields other than the one being edited.
            IEnumerable<string> otherFields = new[]
            {
                ResourceStrings.GetString2(344153), ResourceStrings.GetString2(344180),
                ResourceStrings.GetString2(344207), ResourceStrings.GetString2(344234)
            }.Where(name => name != fieldName);

            var collector = new GridColumnValueCollector(sender as GridView, rowHandle);

            foreach (string otherField in otherFields)
            {
                collector.AddNonDefaultColumnValue<int>(otherField);
            }

            // The edited field is added with the passed value rather than the one read from the
            // row.
            collector.AddColumnValue(fieldName, value);

            var options = new QueryOptions();

            // With no grouped columns reported, the default QueryOptions are returned unchanged.
            if (collector.GetGroupedColumnNames<int>().Any())
            {
                options.IsEnabled = false;
                options.SearchText = ResourceStrings.GetString2(344261);
            }

            return options;
        }

        private void HandleCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (selectionChanged != null)
            {
                // e.Value is unboxed to int before it is passed on, so the changed cell must hold
                // an int.
                selectionChanged(this, (int)e.Value);
            }
        }
    }
}
