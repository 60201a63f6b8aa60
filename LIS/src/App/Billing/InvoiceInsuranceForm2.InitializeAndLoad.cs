/*
 * Sets up the insurance charge grid of the invoice form and gives its diagnosis and ordering
 * physician cells per-row lookup editors. Initialize builds a grid of ChargeInsuranceDTO rows,
 * hooks the grid's editor, row selection, filter value and reload events, and switches off
 * filtering on all columns but the diagnosis and ordering physician ones. LoadAsync starts loading
 * on a thread pool task through a LoadState that holds this form and the cancellation token.
 * SetRowCellEditor builds a search lookup editor for each such cell, fills it from that row's own
 * data and caches it in lookUpEditors keyed by order, charge and column.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        #region Overrided

        private void Initialize()
        {
            var orderingPhysicians = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService>().GetAllEntities();
            this.modifiers = this.LoadModifiers().ToList();
            // The builder is kept in chargeGrid2, which DisableColumnFilters reads, so this
            // assignment has to come before the call at the end of Initialize.
            this.chargeGrid2 = this.expressGrid.CreateGridBuilder<ChargeInsuranceDTO>(this.BuildChargeInsuranceGrid);
            this.expressGrid.CustomRowCellEdit += this.SetRowCellEditor;

            var names = EnumItem.GetEnumItems<ChargesFilters>();
            this.expressGrid.SetFilterItems(names, 0);

            this.expressGrid.RowSelected += this.OnRowSelected;
            // Changing the selected filter value re-applies the charges filter.
            this.expressGrid.ValueChanged += this.ApplyChargesFilter;
            this.expressGrid.Reload += this.OnLoadedAsync;

            this.DisableColumnFilters();
        }

        /// <summary>
        /// Returns at once without waiting: the load runs on the thread pool, and cancelling the
        /// token is the way to stop it.
        /// </summary>
        public void LoadAsync(CancellationToken cancellationToken)
        {
            Task task = Task.Run(new Func<Task>(new LoadState { OwnerForm = this, CancelToken = cancellationToken }.LoadAsync));
        }

        /// <summary>
        /// The four diagnosis columns and the ordering physician column keep their filter setting,
        /// and every other column has filtering turned off.
        /// </summary>
        private void DisableColumnFilters()
        {
            // enable filters only for the diagnosis and ordering physician columns
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.chargeGrid2.GetGridView().Columns)
            {
                if (column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis1.Id)
                    || column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis2.Id)
                    || column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis3.Id)
                    || column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis4.Id)
                    || column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.OrderingPhysician.Id))
                {
                    continue;
                }

                column.OptionsFilter.AllowFilter = false;
            }
        }

        /// <summary>
        /// Recomputes the quantity total from the grid that raised the event.
        /// </summary>
        private void OnGridReloaded(object sender, EventArgs e)
        {
            this.UpdateQuantityTotal(sender);
        }

        /// <summary>
        /// Cells in any other column get no editor from here, so e.RepositoryItem keeps the
        /// column's default.
        /// </summary>
        private void SetRowCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            var fieldNames = new[]
            {
                WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis1.Id),
                WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis2.Id),
                WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis3.Id),
                WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.Diagnosis4.Id),
            };

            if (Array.Exists(fieldNames, _ => _ == e.Column.FieldName))
            {
                var gridView = (GridView)sender;
                var row = gridView.GetRow(e.RowHandle) as ChargeInsuranceDTO;
                // When the handle gives no ChargeInsuranceDTO, the cell keeps the default editor
                // and nothing is cached.
                if (row == null)
                {
                    return;
                }

                // For example, order 12 and charge 7 give "12_7_" followed by the column's field
                // name, so every diagnosis column of a charge gets its own entry.
                var repositoryItemsStorageKey = string.Format("{0}_{1}_{2}", row.OrderId, row.ChargeId, e.Column.FieldName);
                // A cached editor is handed back so that repeated calls for the same cell reuse
                // one editor instead of building a new one each time.
                if (this.lookUpEditors.ContainsKey(repositoryItemsStorageKey))
                {
                    e.RepositoryItem = this.lookUpEditors[repositoryItemsStorageKey];
                    return;
                }

                // The column's own editor serves as a template, and its key, value and display
                // members are copied so the per-row editor binds to the same fields.
                var view = gridView.Columns[e.Column.FieldName].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit;
                var repositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit()
                {
                    KeyMember = view.KeyMember,
                    ValueMember = view.ValueMember,
                    DisplayMember = view.DisplayMember,
                    NullText = string.Empty,
                    ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick,
                };
                DelegateCache2.Instance.DiagnosesByCodeAndNameQuery(new GridColumnBuilder3<DiagnosisInsuranceDTO>(repositoryItem.PopupView));

                // The drop-down offers only this row's diagnoses, or an empty list when the row
                // has none.
                repositoryItem.DataSource = row?.Diagnosis ?? Enumerable.Empty<DiagnosisInsuranceDTO>();

                this.lookUpEditors.Add(repositoryItemsStorageKey, repositoryItem);

                e.RepositoryItem = repositoryItem;
            }
            else if (e.Column.FieldName == WinFormsHelpers.GetExpressionBody<ChargeInsuranceDTO, int>(_ => _.OrderingPhysician.Id))
            {
                var gridView = (GridView)sender;
                var row = gridView.GetRow(e.RowHandle) as ChargeInsuranceDTO;
                if (row == null)
                {
                    return;
                }

                // Same caching scheme as the diagnosis branch: the cache key is made from the
                // order, the charge and the column.
                var repositoryItemsStorageKey = string.Format("{0}_{1}_{2}", row.OrderId, row.ChargeId, e.Column.FieldName);
                if (this.lookUpEditors.ContainsKey(repositoryItemsStorageKey))
                {
                    e.RepositoryItem = this.lookUpEditors[repositoryItemsStorageKey];
                    return;
                }

                var view = gridView.Columns[e.Column.FieldName].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit;
                var repositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit()
                {
                    KeyMember = view.KeyMember,
                    ValueMember = view.ValueMember,
                    DisplayMember = view.DisplayMember,
                    NullText = string.Empty,
                    ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick,
                };
                // The popup columns are set up for physicians here, while the diagnosis branch
                // uses the diagnosis query.
                DelegateCache2.Instance.OrderPhysiciansByCodeThenName(new GridColumnBuilder3<OrderingPhysicianDTO>(repositoryItem.PopupView));

                // Choices come from the parent's ordering physicians, so rows that share a parent
                // see the same list, though each cell still gets its own cached editor.
                repositoryItem.DataSource = row?.Parent.OrderingPhysicians ?? Enumerable.Empty<OrderingPhysicianDTO>();

                this.lookUpEditors.Add(repositoryItemsStorageKey, repositoryItem);

                e.RepositoryItem = repositoryItem;
            }
        }

        #endregion Overrided
    }
}
