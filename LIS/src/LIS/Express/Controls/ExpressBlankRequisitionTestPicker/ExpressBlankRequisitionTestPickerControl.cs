/*
 * Shows a flat list of requisition tests as a three-column checkbox grid and hands the caller's
 * test objects back in their original order. SetDataSource packs the tests column by column into
 * PickedInfoGroup rows held in feedbackSource; the grid handlers, Clear and GetInfo all read or
 * change those same objects. Tests with IsSelected set are drawn yellow and are never toggled or
 * cleared. Column indices 0 to 5 in the handlers follow the order columns are added in
 * InitializeComponent, with check columns at even indices and text columns at odd ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;

namespace LIS.Express.Controls.ExpressBlankRequisitionTestPicker
{

    public partial class ExpressBlankRequisitionTestPickerControl : UserControl
    {
        /// <summary>
        /// One list instance for the control's lifetime; SetDataSource empties and refills it
        /// rather than replacing it, so the grid and GetInfo always see the current rows.
        /// </summary>
        private List<PickedInfoGroup> feedbackSource;

        public ExpressBlankRequisitionTestPickerControl()
        { 
            InitializeComponent();
            feedbackSource = new List<PickedInfoGroup>();
        }

        /// <summary>
        /// tests must not be null, since Count is read on it; an empty list yields no rows.
        /// </summary>
        public void SetDataSource(List<BlankRequisitionTestPickedInfo> tests)
        {
            feedbackSource.Clear();

            // Row count is the ceiling of Count / 3, so the three columns differ in height by at
            // most one.
            var r = tests.Count % 3 == 0 ? tests.Count / 3 : (tests.Count / 3) + 1;
            for (var i = 0; i < r; i++)
            {
                var profile = new PickedInfoGroup();
                for (var j = 0; j < 3; j++)
                {
                    // Column-major placement: slot (row i, column j) takes index i + r*j. With 7
                    // tests r is 3, giving rows (0,3,6), (1,4,-) and (2,5,-); indices 7 and 8 are
                    // skipped and leave Third null.
                    if (i + (r * j) >= tests.Count) continue;
                    switch (j)
                    {
                        case 0:
                            // A null entry leaves its slot null, which the grid handlers treat as
                            // an empty cell.
                            if (tests[i + (r * j)] != null)
                            {
                                profile.First = tests[i + (r * j)];
                            }
                            break;
                        case 1:
                            if (tests[i + (r * j)] != null)
                            {
                                profile.Second = tests[i + (r * j)];
                            }
                            break;
                        case 2:
                            if (tests[i + (r * j)] != null)
                            {
                                profile.Third = tests[i + (r * j)];
                            }
                            break;
                    }
                }
                feedbackSource.Add(profile);
            }

            // Binds the grid straight to the list, replacing the designer's binding source. A
            // plain List raises no change events, so RefreshData is needed to show the refilled
            // rows.
            gridControl.DataSource = feedbackSource; 
            gridView.RefreshData();
        }

        /// <summary>
        /// Reads column by column, which undoes the column-major layout: for 7 tests it yields
        /// 0,1,2 then 3,4,5 then 6,null,null. Every test comes back, checked or not, with nulls
        /// padding the unused slots, so callers filter by CheckState themselves.
        /// </summary>
        public IEnumerable<BlankRequisitionTestPickedInfo> GetInfo()
        {
            var tests = new List<BlankRequisitionTestPickedInfo>();
            tests.AddRange(feedbackSource.Select(x => x.First));
            tests.AddRange(feedbackSource.Select(x => x.Second));
            tests.AddRange(feedbackSource.Select(x => x.Third));

            return tests;
        }

        /// <summary>
        /// Raised by the OK button with the button as sender; the picked tests are then read
        /// through GetInfo.
        /// </summary>
        public event EventHandler AddButtonClick;
        public event EventHandler CancelButtonClick;

        private void btnOk_Click(object sender, EventArgs e)
        {
            AddButtonClick?.Invoke(sender, e);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Clearing runs before the event so handlers already see unchecked tests.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Clear();
            CancelButtonClick?.Invoke(sender, e);
        }

        /// <summary>
        /// An empty slot (null value) in a column named "Check" or "Check3" gets no default
        /// drawing, so no checkbox appears there.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if ((e.Column.FieldName == "Check" && e.CellValue == null) || 
                (e.Column.FieldName == "Check3" && e.CellValue == null))
            {
                e.Column.OptionsEditForm.Visible = DefaultBoolean.False;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stops the checkbox editor in columns 0, 2 and 4 when that slot's test is already
        /// selected, so it cannot be unchecked. An empty slot is not cancelled here.
        /// </summary>
        private void gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (gridView.FocusedColumn == gridView.Columns[0])
            {
                var profile = gridView.GetRow(gridView.FocusedRowHandle) as PickedInfoGroup;
                if (profile != null && profile.First != null)
                {
                    if (profile.First.IsSelected)
                    {
                        e.Cancel = true;
                    }
                }
                return;
            }
            if (gridView.FocusedColumn == gridView.Columns[2])
            {
                var profile = gridView.GetRow(gridView.FocusedRowHandle) as PickedInfoGroup;
                if (profile != null && profile.Second != null)
                {
                    if (profile.Second.IsSelected)
                    {
                        e.Cancel = true;
                    }
                }
                return;
            }
            if (gridView.FocusedColumn == gridView.Columns[4])
            {
                var profile = gridView.GetRow(gridView.FocusedRowHandle) as PickedInfoGroup;
                if (profile != null && profile.Third != null)
                {
                    if (profile.Third.IsSelected)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Text columns 1, 3 and 5 get a yellow background for selected tests; other cells keep the
        /// grid's even/odd row look.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == gridView.Columns[1])
            {
                var profile = gridView.GetRow(e.RowHandle) as PickedInfoGroup;
                if (profile != null)
                {
                    if (profile.First != null)
                    {
                        if (profile.First.IsSelected)
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                            return;
                        }
                    }
                }
            }
            if (e.Column == gridView.Columns[3])
            {
                var profile = gridView.GetRow(e.RowHandle) as PickedInfoGroup;
                if (profile != null)
                {
                    if (profile.Second != null)
                    {
                        if (profile.Second.IsSelected)
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                            return;
                        }
                    }
                }
            }
            if (e.Column == gridView.Columns[5])
            {
                var profile = gridView.GetRow(e.RowHandle) as PickedInfoGroup;
                if (profile != null)
                {
                    if (profile.Third != null)
                    {
                        if (profile.Third.IsSelected)
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clicking a test's text toggles its CheckState, so the whole cell acts as a checkbox;
        /// selected tests and empty slots are left alone.
        /// </summary>
        private void gridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column == gridView.Columns[1])
            {
                var profile = gridView.GetRow(e.RowHandle) as PickedInfoGroup;
                if (profile != null)
                {
                    if (profile.First != null)
                    {
                        if (!profile.First.IsSelected)
                        {
                            profile.First.CheckState = !profile.First.CheckState;
                        }
                    }
                }
            }
            else if (e.Column == gridView.Columns[3])
            {
                var profile = gridView.GetRow(e.RowHandle) as PickedInfoGroup;
                if (profile != null)
                {
                    if (profile.Second != null)
                    {
                        if (!profile.Second.IsSelected)
                        {
                            profile.Second.CheckState = !profile.Second.CheckState;
                        }
                    }
                }
            }
            else if (e.Column == gridView.Columns[5])
            {
                var profile = gridView.GetRow(e.RowHandle) as PickedInfoGroup;
                if (profile != null)
                {
                    if (profile.Third != null)
                    {
                        if (!profile.Third.IsSelected)
                        {
                            profile.Third.CheckState = !profile.Third.CheckState;
                        }
                    }
                }
            }
            // Runs after every click, even one outside the text columns, so the bound check cell
            // redraws with the toggled value.
            gridView.RefreshData();
        }

        /// <summary>
        /// Same as the Cancel button but with this control as sender and empty event args.
        /// </summary>
        public void Cancel()
        {
            Clear();
            CancelButtonClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unchecks every test not marked IsSelected; selected tests keep their CheckState. Rows
        /// themselves are kept, so GetInfo still returns the same objects afterwards.
        /// </summary>
        public void Clear()
        {
            foreach (var profile in feedbackSource)
            {
                if (profile.First != null)
                {
                    if (!profile.First.IsSelected)
                    {
                        profile.First.CheckState = false;
                    }
                }
                if (profile.Second != null)
                {
                    if (!profile.Second.IsSelected)
                    {
                        profile.Second.CheckState = false;
                    }
                }
                if (profile.Third != null)
                {
                    if (!profile.Third.IsSelected)
                    {
                        profile.Third.CheckState = false;
                    }
                }
            }
            gridView.RefreshData();
        }
    }
}
