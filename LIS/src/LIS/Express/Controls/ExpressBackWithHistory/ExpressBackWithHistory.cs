/*
 * Keeps a most-recently-used history list behind a back button and a dropdown grid, and raises
 * ItemSelected with an item's Id when the user picks a row or presses back. The caller supplies
 * items and captions with SetInfo and SetColumnNames, then calls Initialize to bind them.
 * GridLookupDataSource rebinds the dropdown from the _datasource list and rebuilds its columns;
 * AddToDataSource and the selection handler call it so the newest item stays first.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LIS.Express.Controls.ExpressBackWithHistory
{
    public partial class ExpressBackWithHistory : ExpressControlBase
    {
        public event Action<int> ItemSelected;
        // Store the full dataset to keep it available when dropdown is closed
        public List<BaseHistory> _datasource = new List<BaseHistory>();
        Dictionary<string, string> _columnNames = new Dictionary<string, string>();


        public ExpressBackWithHistory()
        {
            InitializeComponent();
            // At design time only the designer layout is built, so the popup sizing and event
            // wiring run only in the running application.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            InitControls();
        }

        private void InitControls()
        {
            cb_lookup.Visible = true;
            InitStyle();
            InitEvents();
        }

        private void InitStyle()
        {
            bt_backPage.AllowFocus = false;
            cb_lookup.Properties.PopupFormMinSize = new System.Drawing.Size(900, 50);
            cb_lookup.Properties.PopupFormSize = new System.Drawing.Size(900, 100);
        }

        private void InitEvents()
        {
            var focusBorderColor = Color.FromArgb(1, 129, 196);
            var idleBorderColor = Color.FromArgb(195, 195, 195);

            pc_lookupBorder.Appearance.Options.UseBorderColor = true;
            pc_lookupBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            pc_lookupBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            pc_lookupBorder.Appearance.BorderColor = idleBorderColor;

            cb_lookup.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;

            // A picked row is moved to the front, announced, then cleared. Setting EditValue to
            // null fires this handler again, but null fails the pattern test, so nothing repeats.
            cb_lookup.EditValueChanged += (_, __) =>
            {
                if (cb_lookup.EditValue is BaseHistory historyItem)
                {
                    AddToDataSource(historyItem);
                    OnItemSelected(historyItem.Id);
                    cb_lookup.EditValue = null;
                }
            };
            cb_lookup.MouseEnter += (_, __) => { pc_lookupBorder.Appearance.BorderColor = focusBorderColor; };
            cb_lookup.MouseLeave += (_, __) => { pc_lookupBorder.Appearance.BorderColor = idleBorderColor; };

            // The first bound item is the most recently added one, because AddToDataSource inserts
            // at index 0. With no items the data source is null, the type test fails and nothing
            // is raised.
            bt_backPage.Click += (_, __) =>
            {
                if (cb_lookup.Properties.DataSource is IEnumerable<BaseHistory> source)
                    OnItemSelected(source.ElementAt(0).Id);
            };
            bt_backPage.MouseEnter += (_, __) =>
            {
                pc_lookupBorder.Appearance.BorderColor = focusBorderColor;
                bt_backPage.ImageOptions.Image = Properties.Resources.Back_Dark;
            };
            bt_backPage.MouseLeave += (_, __) =>
            {
                pc_lookupBorder.Appearance.BorderColor = idleBorderColor;
                bt_backPage.ImageOptions.Image = Properties.Resources.Back;
            };
        }

        /// <summary>
        /// Call after SetInfo and SetColumnNames; with an empty list the columns are cleared, so
        /// the hide and caption steps find nothing to change.
        /// </summary>
        public void Initialize()
        {
            GridLookupDataSource();
            AddGridViewColumns();
            LoadColumnNames();
        }

        public ExpressBackWithHistory SetColumnNames(Dictionary<string, string> names)
        {
            _columnNames = names;
            return this;
        }

        public ExpressBackWithHistory SetInfo(List<BaseHistory> dataSource)
        {
            _datasource = dataSource ?? new List<BaseHistory>();
            return this;
        }

        /// <summary>
        /// Returns the full dataset, even if the dropdown is closed
        /// </summary>
        public List<BaseHistory> GetInfo()
        {
            return _datasource;
        }

        public bool HasInfo()
        {
            return _datasource.Count > 0;
        }

        public void AddToDataSource(BaseHistory itemToAdd)
        {
            // Ensure local full data set has item
            _datasource = _datasource ?? new List<BaseHistory>();

            // Ids are unique in the list and the newest item is at index 0. For example, ids
            // [5,3,8] plus 3 gives [3,5,8], and plus 9 gives [9,5,3,8].
            if (_datasource.All(x =>x.Id != itemToAdd.Id))
                _datasource.Insert(0, itemToAdd);
            else
            {
                int index = _datasource.FindIndex(x => x.Id == itemToAdd.Id);
                _datasource.RemoveAt(index);
                _datasource.Insert(0, itemToAdd);
            }

            // The grid is bound to a separate list built from _datasource, so it must be rebuilt
            // after every change.
            GridLookupDataSource();
        }

        private void AddGridViewColumns()
        {
            var viewer = cb_lookup.Properties.View;

            // ✅ Hide internal/technical columns
            HideColumn(viewer, "TableId");
            HideColumn(viewer, "QueryType");
            HideColumn(viewer, "RecentDate");
            HideColumn(viewer, "RecentDateType");
            HideColumn(viewer, "RecentDateString");
            HideColumn(viewer, "InternalDate");
            HideColumn(viewer, "CreatedDate");
            HideColumn(viewer, "ModifiedDate");
        }
        private static void HideColumn(GridView view, string columnName)
        {
            var column = view.Columns.ColumnByFieldName(columnName);
            // A column exists only if the bound model has that property, so missing names are
            // skipped. Hiding it from the customization form keeps users from showing it again.
            if (column != null)
            {
                column.Visible = false;
                column.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        private void LoadColumnNames()
        {
            // Keys with no matching column are ignored, and unnamed columns keep their generated
            // captions.
            if (_columnNames.Count > 0)
            {
                foreach (KeyValuePair<string, string> kvp in _columnNames)
                {
                    var column = cb_lookup.Properties.View.Columns.ColumnByFieldName(kvp.Key);
                    if (column != null)
                        column.Caption = kvp.Value;
                }
            }
        }

        private void GridLookupDataSource()
        {
            var viewer = cb_lookup.Properties.View;

            // Empty dataset handling
            if (_datasource == null || _datasource.Count == 0)
            {
                cb_lookup.Properties.DataSource = null;
                viewer.Columns.Clear();
                cb_lookup.Refresh();
                return;
            }

            // Determine object type
            var type = _datasource[0];

            if (type is PatientHistoryModel)
            {
                // Binding a list typed as the concrete model lets PopulateViewColumns build
                // columns from that model's properties.
                cb_lookup.Properties.DataSource = _datasource.Cast<PatientHistoryModel>().ToList();
            }
            else if (type is OrderHistoryModel)
            {
                cb_lookup.Properties.DataSource = _datasource.Cast<OrderHistoryModel>().ToList();
            }
            else if (type is RequisitionHistoryModel)
            {
                cb_lookup.Properties.DataSource = _datasource.Cast<RequisitionHistoryModel>().ToList();
            }
            else
            {
                cb_lookup.Properties.DataSource = _datasource;
            }

            // Fast-load columns
            viewer.BeginUpdate();
            // Columns are regenerated for each binding, so hiding and captions must be applied
            // again afterwards. The finally block ends the update even if one of these steps
            // throws.
            try
            {
                viewer.Columns.Clear();
                cb_lookup.Properties.PopulateViewColumns();
                AddGridViewColumns();
                LoadColumnNames();
                viewer.BestFitColumns();
            }
            finally
            {
                viewer.EndUpdate();
            }

            cb_lookup.Refresh();
        }

        private void OnItemSelected(int id)
        {
            ItemSelected?.Invoke(id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) components?.Dispose();
            // Assigning a new list leaves the caller's list untouched. The Clear call, by
            // contrast, empties the dictionary instance that was passed to SetColumnNames.
            _datasource = new List<BaseHistory>();
            _columnNames?.Clear();
            base.Dispose(disposing);
        }
    }
}
