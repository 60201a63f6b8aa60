/*
 * Supplies per-cell editors for the microbiology result grids and reacts to tab and data events.
 * Each of the three CustomRowCellEdit handlers builds a DevExpress repository item the first time
 * a key is seen. It registers that item with the sender grid, stores it in repositoryItemCache,
 * and returns the cached instance on each later call, so every key gets one editor. Keys start
 * with focusedIndex, which ties the editors to the current focus. A tab change resets all six
 * grids, records activePageName and then raises a refresh, while the load, save and change events
 * each re-run one column configuration.
 */
using App.Billing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using LIS.Express.Controls;
using LIS.Express.ViewModels.Results.Microbiology;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            cultureGrid.ResetEngine();
            antibioticGrid.ResetEngine();
            collectionSiteGrid.ResetEngine();
            preliminaryFindingGrid.ResetEngine();
            detailGrid.ResetEngine();
            antibioticOrganismGrid.ResetEngine();

            // Stored before RaiseRefreshRequested so that whatever the refresh does sees the newly
            // selected page.
            activePageName = e.Page.Name;
            RaiseRefreshRequested();
        }

        private void SetFindingCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            string fieldName = e.Column.FieldName;

            // Other columns keep their default editor, because the handler returns without setting
            // e.RepositoryItem.
            if (fieldName != ExpressionHelper.GetExpressionPath<FindingPreliminaryResultDetails, int?>(x => x.CultureQuantityId))
                return;

            var view = sender as CustomGridView2;
            if (view == null)
                return;

            var row = view.GetRow(e.RowHandle) as FindingPreliminaryResultDetails;
            if (row == null)
                return;

            // There is one editor per focus index and finding. For example, focusedIndex 2 and
            // finding Id 15 give "2-15-RepositoryItemLookUpEdit", so rows of different findings
            // never share a dropdown.
            var controlKey = $"{focusedIndex}-{row.Finding.Id}-{typeof(RepositoryItemLookUpEdit).Name}";

            if (!repositoryItemCache.ContainsKey(controlKey))
            {
                var control = new RepositoryItemLookUpEdit
                {
                    DefaultBorderStyleInGrid = BorderStyles.Default
                };

                // Called before DataSource is assigned, so the lookup binds to the
                // cultureQuantities list after it is loaded.
                LoadCultureQuantities();

                control.DataSource = cultureQuantities;
                control.ValueMember = ExpressionHelper.GetExpressionPath<CultureQuantityDTO, int>(x => x.Id);
                control.DisplayMember = ExpressionHelper.GetExpressionPath<CultureQuantityDTO, string>(x => x.Name);
                
                // PopulateColumns creates a column for each property of CultureQuantityDTO. The
                // loop below hides them all, and only Code and Name are shown again, while Id is
                // the stored value and Name is what the cell displays.
                control.PopulateColumns();
                
                foreach (LookUpColumnInfo col in control.Columns)
                    col.Visible = false;
                
                var colId = control.Columns[ExpressionHelper.GetExpressionPath<CultureQuantityDTO, string>(x => x.Code)];
                var colName = control.Columns[ExpressionHelper.GetExpressionPath<CultureQuantityDTO, string>(x => x.Name)];

                colId.Visible = true;
                colName.Visible = true;

                // An empty NullText leaves cells with no quantity blank.
                control.NullText = string.Empty;

                control.Appearance.BackColor = Color.Transparent;
                control.Appearance.ForeColor = Color.Black;
                control.AppearanceDisabled.BackColor = Color.Transparent;
                control.AppearanceDisabled.ForeColor = Color.Black;

                // The button's visibility is read from the row only when the editor is built, and
                // later calls return the cached editor without checking it again.
                control.Buttons.Add(new EditorButton(ButtonPredefines.Delete)
                {
                    Visible = row.CultureQuantityId.HasValue
                });

                control.ButtonClick += DelegateCache.Instance.OnEditorButtonClearPressed;
                // Each editor gets its own context object holding the editor and view, so the
                // change handler knows which grid and lookup raised the event.
                control.EditValueChanged += new CultureFilterContext { editor = control, view = view }.OnLookupEditorChanged;

                // The item is added to the grid's RepositoryItems before it is cached and
                // returned, so the grid holds it alongside its other editors.
                view.GridControl.RepositoryItems.Add(control);
                repositoryItemCache.Add(controlKey, control);
            }

            // Both paths reach this line, so the first request and every later request for a key
            // get the same instance.
            e.RepositoryItem = (RepositoryItemLookUpEdit)repositoryItemCache[controlKey];
        }

        private void OnFindingsLoaded(object sender, SelectedRowsEventArgs e)
        {
            // The event arguments are not used, and the handler only re-runs this column setup.
            ConfigureCollectionSiteColumns();
        }

        private void OnFindingsSaved(object sender, SelectedRowsEventArgs e)
        {
            ConfigurePreliminaryColumns();
        }

        private void OnCommentsChanged(object sender, SelectedRowsEventArgs e)
        {
            ConfigureAntibioticColumns();
        }

        private void OnDetailsChanged(object sender, SelectedRowsEventArgs e)
        {
            ConfigureSourceColumns();
        }

        private void SetOrganismCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            string fieldName = e.Column.FieldName;

            if (fieldName != ExpressionHelper.GetExpressionPath<OrganismFinalResultDetails, int?>(x => x.CultureQuantityId))
                return;

            var view = sender as CustomGridView2;
            if (view == null)
                return;
            
            var row = view.GetRow(e.RowHandle) as OrganismFinalResultDetails;
            if (row == null)
                return;

            // Same key shape as the finding editor, but it is built from the organism Id of the
            // row.
            var controlKey = $"{focusedIndex}-{row.Organism.Id}-{typeof(RepositoryItemLookUpEdit).Name}";

            if (!repositoryItemCache.ContainsKey(controlKey))
            {
                var control = new RepositoryItemLookUpEdit
                {
                    DefaultBorderStyleInGrid = BorderStyles.Default
                };

                LoadCultureQuantities();

                // When changedOrganismIds is not empty, only quantities whose Id is in that set
                // are offered, and ToList copies them when the editor is built, so a cached editor
                // keeps that copy. When the set is empty, the shared cultureQuantities list is
                // bound directly.
                control.DataSource = changedOrganismIds.Any() ? cultureQuantities.Where(x => changedOrganismIds.Contains(x.Id))?.ToList() : cultureQuantities;
                control.ValueMember = ExpressionHelper.GetExpressionPath<CultureQuantityDTO, int>(x => x.Id);
                control.DisplayMember = ExpressionHelper.GetExpressionPath<CultureQuantityDTO, string>(x => x.Name);
                
                control.PopulateColumns();
                
                foreach (LookUpColumnInfo col in control.Columns)
                    col.Visible = false;
                
                var colId = control.Columns[ExpressionHelper.GetExpressionPath<CultureQuantityDTO, string>(x => x.Code)];
                var colName = control.Columns[ExpressionHelper.GetExpressionPath<CultureQuantityDTO, string>(x => x.Name)];

                colId.Visible = true;
                colName.Visible = true;

                control.NullText = string.Empty;

                control.Buttons.Add(new EditorButton(ButtonPredefines.Delete)
                {
                    Visible = row.CultureQuantityId.HasValue
                });

                control.ButtonClick += DelegateCache.Instance.OnEditorButtonClearPressed;
                // Unlike the finding editor, this handler also receives this form as its owner.
                control.EditValueChanged += new CultureSelectionHandler { owner = this, view = view, editor = control }.OnCultureEditorChanged;

                control.Appearance.BackColor = Color.Transparent;
                control.Appearance.ForeColor = Color.Black;
                control.AppearanceDisabled.BackColor = Color.Transparent;
                control.AppearanceDisabled.ForeColor = Color.Black;
                
                view.GridControl.RepositoryItems.Add(control);
                repositoryItemCache.Add(controlKey, control);
            }

            e.RepositoryItem = (RepositoryItemLookUpEdit)repositoryItemCache[controlKey];
        }

        private void SetDateCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            string fieldName = e.Column.FieldName;

            if (fieldName != ExpressionHelper.GetExpressionPath<ProcedureAction, DateTime?>(x => x.CreatedDate))
                return;

            var view = sender as CustomGridView2;
            if (view == null)
                return;

            // The key has no row Id, so all rows under one focus index share a single date editor.
            var controlKey = $"{focusedIndex}-{typeof(RepositoryItemDateEdit).Name}";

            if (!repositoryItemCache.ContainsKey(controlKey))
            {
                // The "g" mask is the standard short date plus short time pattern, so both the
                // date and the time can be edited. ShowToday and ShowClear add Today and Clear
                // buttons to the calendar.
                var control = new RepositoryItemDateEdit
                {
                    DefaultBorderStyleInGrid = BorderStyles.Default,
                    ShowToday = true,
                    ShowClear = true,
                    EditMask = @"g"
                };
                
                control.Appearance.BackColor = Color.Transparent;
                control.Appearance.ForeColor = Color.Black;
                control.AppearanceDisabled.BackColor = Color.Transparent;
                control.AppearanceDisabled.ForeColor = Color.Black;

                view.GridControl.RepositoryItems.Add(control);
                repositoryItemCache.Add(controlKey, control);
            }

            e.RepositoryItem = (RepositoryItemDateEdit)repositoryItemCache[controlKey];
        }
    }
}
