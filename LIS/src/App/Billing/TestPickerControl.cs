/*
 * Wraps a multi-select lookup of TestDefinition rows in a user control with a code text box, a
 * checkbox, a result-count label and a blank-requisition button. Callers pass a query to SetTests,
 * which configures columns, wires the lookup's events and starts an asynchronous load, or to
 * SetDataSource, which swaps the query and reapplies filters; SetSelectedIds stores an id list
 * that the filter also uses. Typing a code or toggling the checkbox rebuilds the filter lists and
 * hands them to the lookup. When the lookup asks to add, or Enter is pressed in the code box, the
 * selected tests are raised through TestsSelected and the code box is emptied, while row changes
 * and finished loads refresh the count label.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{
    internal class TestPickerControl : UserControl
    {
        /// <summary>
        /// Set by SetSelectedIds and read by lupTestPicker_CustomFilter; starts empty in the
        /// constructor and becomes null in Dispose.
        /// </summary>
        private List<int> _excludeIds;
        /// <summary>
        /// Set by SetTests or SetDataSource; loadAll returns without doing anything while it is
        /// null.
        /// </summary>
        private IQueryable<TestDefinition> query;

        private IContainer components;
        private TextEdit txtTestCodename;
        private CheckEdit chkAllTests;
        private LabelControl lblCode;
        private LabelControl lblResultCount;
        private PanelControl pnlMain;
        private HoverTooltip toolTip;
        private LookupSelector lupTestPicker;
        private PanelControl pnlLeft;
        private PanelControl pnlRight;
        private PanelControl pnlLookup;
        private SimpleButton btnBlankRequisition;
        private PanelControl topPanel;

        public event MovingRelationHandler TestsSelected;

        public event EventHandler SelectionChanged;

        public event EventHandler BlankRequisitionRequested;

        public TestPickerControl()
        {
            InitializeComponent();
            this._excludeIds = new List<int>();
            // These calls need toolTip and the labels built by InitializeComponent, so they must
            // come after it.
            this.toolTip.SetTooltip(this.lblResultCount, LocalizedStrings.TestPickerControlTestCount);
            this.toolTip.SetTooltip(this.btnBlankRequisition, LocalizedStrings.TestPickerControlBlankRequisition);
        }

        /// <summary>
        /// Rebuilds the whole lookup configuration, whereas SetDataSource only swaps the query and
        /// reapplies the filters.
        /// </summary>
        public void SetTests(IQueryable<TestDefinition> testsOptions)
        {
            this.query = testsOptions;
            loadAll();
        }

        private void loadAll()
        {
            if (query == null)
            {
                return;
            }

            // The lookup uses checkbox-row multi-select, shows Code as its display value, sorts by
            // Name ascending and lets Name fill the spare width, and keeps Type hidden but
            // filterable through a checked-list popup.
            lupTestPicker.WithEditorType(typeof(TestDetailsForm)).ConfigureSource<TestDefinition>(OrderRepository => OrderRepository
                .SetSource(query, null, ResourceStrings.GetString2(82514))
                .SetMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect, 25, "")
                .SetColumnAutoWidth(false)
                .SetAutoFillColumn(t => t.Name)
                .SetDisplayMember(t => t.Code)
                .AddColumn<string>(t => t.Code, null, null, null, null)
                .AddColumn<string>(t => t.Name, c => c.WithSortOrder(ColumnSortOrder.Ascending), null, null, null)
                .AddColumn<string>(t => t.AlternativeNames, null, null, null, null)
                .AddColumn<string>(t => t.ReferenceLab, null, null, null, null)
                .AddColumn<TestType>(t => t.Type, c => c.WithVisible(false).WithFilterPopupMode(FilterPopupMode.CheckedList), null, null, null));

            // Commit applies the configuration above before handlers are attached and data is
            // loaded.
            lupTestPicker.Commit();

            lupTestPicker.AddRequested += lupTestPicker_AddRequested;

            lupTestPicker.RowsChanged += lupTestPicker_RowsChanged;

            lupTestPicker.ReloadRequested += lupTestPicker_ReloadRequested;

            lupTestPicker.ResetRequested += lupTestPicker_ResetRequested;

            // Not awaited, so loadAll returns before the rows arrive and the count label is
            // updated later.
            loadLookupAsync();
        }

        private async void loadLookupAsync()
        {
            await lupTestPicker.LoadAsync();

            updateResultCount();
        }

        private void onTestsSelected(TestPickedEventArgs args)
        {
            TestsSelected?.Invoke(this, args);
        }

        /// <summary>
        /// Commits the current selection: with at least one selected entity it clears the lookup's
        /// selection, raises TestsSelected with the tests, then empties the code box, which fires
        /// txtTestCodename_TextChanged if it held text. With nothing selected it does nothing.
        /// </summary>
        private void lupTestPicker_TextChanged()
        {
            // The list is built before SelectedRecords is cleared, so the event still receives the
            // tests.
            var selectedTests = this.lupTestPicker.SelectedEntities.Cast<TestDefinition>().ToList();

            if (selectedTests.Any())
            {
                this.lupTestPicker.SelectedRecords = null;

                onTestsSelected(new TestPickedEventArgs(selectedTests));

                this.txtTestCodename.Text = string.Empty;
            }
        }

        private void lupTestPicker_RowsChanged(object sender, EventArgs e)
        {
            updateResultCount();
        }

        private void lupTestPicker_AddRequested(object sender, EventArgs e)
        {
            lupTestPicker_TextChanged();
        }

        private void txtTestCodename_TextChanged(object sender, EventArgs e)
        {
            lupTestPicker_CustomFilter();
        }

        private void chkAllTests_CheckedChanged(object sender, EventArgs e)
        {
            lupTestPicker_CustomFilter();
        }

        /// <summary>
        /// Enter commits the selection the same way as the lookup's add request.
        /// </summary>
        private void txtLupboxSelectedTests_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                lupTestPicker_TextChanged();
            }
        }

        private void lupTestPicker_ReloadRequested(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(sender, e);
        }

        private void lupTestPicker_ResetRequested(object sender, EventArgs e)
        {
            // If the box held text, this fires txtTestCodename_TextChanged and filtering is
            // rebuilt.
            this.txtTestCodename.Text = string.Empty;
        }

        /// <summary>
        /// For the text "AB", filters gets a Contains("AB") test on Code and exactFilters an
        /// Equals("AB") test; with no text, exactFilters stays null and filters may be empty.
        /// </summary>
        private void lupTestPicker_CustomFilter()
        {
            var filters = new List<Expression<Func<TestDefinition, bool>>>();

            if (!string.IsNullOrEmpty(this.txtTestCodename.Text))
            {
                // Text of only spaces passes the check but trims to an empty string, which
                // Contains matches for every code.
                filters.Add(t => t.Code.Contains(this.txtTestCodename.Text.Trim()));
            }

            if (!chkAllTests.Checked && _excludeIds.Any())
            {
                // When the box is unchecked and the list holds ids, only rows whose Id is in
                // _excludeIds are kept. An empty list leaves the rows unfiltered either way.
                filters.Add(t => _excludeIds.Contains(t.Id));
            }

            List<Expression<Func<TestDefinition, bool>>> exactFilters = null;

            if (!string.IsNullOrEmpty(this.txtTestCodename.Text))
            {
                exactFilters = new List<Expression<Func<TestDefinition, bool>>>();
                exactFilters.Add(t => t.Code.Equals(this.txtTestCodename.Text.Trim()));
            }

            lupTestPicker.ApplyFilters<TestDefinition>(filters, exactFilters);
        }

        private void updateResultCount()
        {
            var count = this.lupTestPicker.RowCount;
            // The resource string is used as a format pattern, with the lookup's current row count
            // as its argument.
            lblResultCount.Text = string.Format(ResourceStrings.GetString2(368748), count);
        }

        /// <summary>
        /// ToList copies the sequence once, so later changes to the argument are not seen, and a
        /// null argument throws; the filters are reapplied at once.
        /// </summary>
        public void SetSelectedIds(IEnumerable<int> PatientIds)
        {
            this._excludeIds = PatientIds.ToList();
            lupTestPicker_CustomFilter();
        }

        /// <summary>
        /// Unchecking the box and emptying the text can each trigger a filter rebuild through their
        /// change handlers before the lookup is reset.
        /// </summary>
        public void ClearFilters()
        {
            this.chkAllTests.Checked = false;
            this.txtTestCodename.Text = string.Empty;
            this.lupTestPicker.Reset();
        }

        /// <summary>
        /// Keeps the existing column setup and event subscriptions and only replaces the query.
        /// </summary>
        public void SetDataSource(IQueryable<TestDefinition> testsOptions)
        {
            this.query = testsOptions;
            this.lupTestPicker.ApplyQuery<TestDefinition>(this.query);
            if (!this.IsDisposed)
            {
                lupTestPicker_CustomFilter();
            }
        }

        private void btnBlankRequisition_Click(object sender, EventArgs e)
        {
            BlankRequisitionRequested?.Invoke(sender, e);
        }

        /// <summary>
        /// Local state is cleared and the four lookup handlers are detached whether or not
        /// disposing is true, before the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            _excludeIds?.Clear();
            _excludeIds = null;
            query = null;

            lupTestPicker.AddRequested -= lupTestPicker_AddRequested;
            lupTestPicker.RowsChanged -= lupTestPicker_RowsChanged;
            lupTestPicker.ReloadRequested -= lupTestPicker_ReloadRequested;
            lupTestPicker.ResetRequested -= lupTestPicker_ResetRequested;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a left panel with the code label and an upper-casing text box, and a right
        /// panel with the checkbox, the count label and the lookup row with its button; the
        /// checkbox, lookup and button are taken out of the tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTestCodename = new TextEdit();
            this.chkAllTests = new CheckEdit();
            this.lblCode = new LabelControl();
            this.lblResultCount = new LabelControl();
            this.pnlMain = new PanelControl();
            this.pnlRight = new PanelControl();
            this.pnlLookup = new PanelControl();
            this.lupTestPicker = new LookupSelector();
            this.btnBlankRequisition = new SimpleButton();
            this.pnlLeft = new PanelControl();
            this.topPanel = new PanelControl();
            this.toolTip = new HoverTooltip();
            ((ISupportInitialize)this.txtTestCodename.Properties).BeginInit();
            ((ISupportInitialize)this.chkAllTests.Properties).BeginInit();
            ((ISupportInitialize)this.pnlMain).BeginInit();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)this.pnlRight).BeginInit();
            this.pnlRight.SuspendLayout();
            ((ISupportInitialize)this.pnlLookup).BeginInit();
            this.pnlLookup.SuspendLayout();
            ((ISupportInitialize)this.pnlLeft).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTestCodename
            // 
            this.txtTestCodename.Dock = DockStyle.Fill;
            this.txtTestCodename.Location = new Point(0, 0);
            this.txtTestCodename.Name = ResourceStrings.GetString2(368771);
            this.txtTestCodename.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtTestCodename.Properties.Padding = new Padding(0, 2, 0, 0);
            this.txtTestCodename.Size = new Size(124, 22);
            this.txtTestCodename.TabIndex = 3;
            this.txtTestCodename.Tag = ResourceStrings.GetString2(212830);
            this.txtTestCodename.TextChanged += new EventHandler(this.txtTestCodename_TextChanged);
            this.txtTestCodename.KeyDown += new KeyEventHandler(this.txtLupboxSelectedTests_KeyDown);
            // 
            // chkAllTests
            // 
            this.chkAllTests.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkAllTests.Location = new Point(184, 3);
            this.chkAllTests.Name = ResourceStrings.GetString2(368798);
            this.chkAllTests.Properties.Caption = ResourceStrings.GetString2(368847);
            this.chkAllTests.Size = new Size(133, 19);
            this.chkAllTests.TabIndex = 8;
            this.chkAllTests.TabStop = false;
            this.chkAllTests.CheckedChanged += new EventHandler(this.chkAllTests_CheckedChanged);
            // 
            // lblCode
            // 
            this.lblCode.Location = new Point(3, 6);
            this.lblCode.Name = ResourceStrings.GetString2(106327);
            this.lblCode.Size = new Size(62, 13);
            this.lblCode.TabIndex = 9;
            this.lblCode.Text = ResourceStrings.GetString2(368890);
            // 
            // lblResultCount
            // 
            this.lblResultCount.Location = new Point(9, 6);
            this.lblResultCount.Name = ResourceStrings.GetString2(368915);
            this.lblResultCount.Size = new Size(26, 13);
            this.lblResultCount.TabIndex = 10;
            this.lblResultCount.Text = ResourceStrings.GetString2(18281);
            // 
            // pnlMain
            // 
            this.pnlMain.Appearance.BackColor = Color.Transparent;
            this.pnlMain.Appearance.Options.UseBackColor = true;
            this.pnlMain.BorderStyle = BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.pnlRight);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = ResourceStrings.GetString2(368936);
            this.pnlMain.Size = new Size(444, 53);
            this.pnlMain.TabIndex = 12;
            // 
            // pnlRight
            // 
            this.pnlRight.BorderStyle = BorderStyles.NoBorder;
            this.pnlRight.Controls.Add(this.pnlLookup);
            this.pnlRight.Controls.Add(this.lblResultCount);
            this.pnlRight.Controls.Add(this.chkAllTests);
            this.pnlRight.Dock = DockStyle.Fill;
            this.pnlRight.Location = new Point(124, 0);
            this.pnlRight.Name = ResourceStrings.GetString2(368947);
            this.pnlRight.Padding = new Padding(6, 0, 0, 0);
            this.pnlRight.Size = new Size(320, 53);
            this.pnlRight.TabIndex = 15;
            // 
            // pnlLookup
            // 
            this.pnlLookup.BorderStyle = BorderStyles.NoBorder;
            this.pnlLookup.Controls.Add(this.lupTestPicker);
            this.pnlLookup.Controls.Add(this.btnBlankRequisition);
            this.pnlLookup.Dock = DockStyle.Bottom;
            this.pnlLookup.Location = new Point(6, 28);
            this.pnlLookup.Name = ResourceStrings.GetString2(368980);
            this.pnlLookup.Padding = new Padding(0, 0, 3, 3);
            this.pnlLookup.Size = new Size(314, 25);
            this.pnlLookup.TabIndex = 14;
            // 
            // lupTestPicker
            // 
            this.lupTestPicker.DesignTimeElementType = null;
            this.lupTestPicker.Dock = DockStyle.Fill;
            this.lupTestPicker.Location = new Point(0, 0);
            this.lupTestPicker.MaximumSize = new Size(1000, 24);
            this.lupTestPicker.MinimumSize = new Size(100, 24);
            this.lupTestPicker.Name = ResourceStrings.GetString2(369023);
            this.lupTestPicker.Padding = new Padding(0, 0, 5, 0);
            this.lupTestPicker.Size = new Size(287, 24);
            this.lupTestPicker.TabIndex = 13;
            this.lupTestPicker.TabStop = false;
            // 
            // btnBlankRequisition
            // 
            this.btnBlankRequisition.Dock = DockStyle.Right;
            this.btnBlankRequisition.ImageOptions.Image = LIS.Properties.Resources.BlankRequisition;
            this.btnBlankRequisition.Location = new Point(287, 0);
            this.btnBlankRequisition.Name = ResourceStrings.GetString2(369052);
            this.btnBlankRequisition.Padding = new Padding(0, 0, 3, 0);
            this.btnBlankRequisition.Size = new Size(24, 22);
            this.btnBlankRequisition.TabIndex = 14;
            this.btnBlankRequisition.TabStop = false;
            this.btnBlankRequisition.Click += new EventHandler(this.btnBlankRequisition_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderStyle = BorderStyles.NoBorder;
            this.pnlLeft.Controls.Add(this.topPanel);
            this.pnlLeft.Controls.Add(this.lblCode);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = ResourceStrings.GetString2(369117);
            this.pnlLeft.Padding = new Padding(0, 0, 0, 2);
            this.pnlLeft.Size = new Size(124, 53);
            this.pnlLeft.TabIndex = 14;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.txtTestCodename);
            this.topPanel.Dock = DockStyle.Bottom;
            this.topPanel.Location = new Point(0, 28);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(124, 23);
            this.topPanel.TabIndex = 10;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 0;
            this.toolTip.InitialDelay = 0;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ShowAlways = true;
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = ResourceStrings.GetString2(159349);
            // 
            // TestPickerControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Name = ResourceStrings.GetString2(369150);
            this.Size = new Size(444, 53);
            ((ISupportInitialize)this.txtTestCodename.Properties).EndInit();
            ((ISupportInitialize)this.chkAllTests.Properties).EndInit();
            ((ISupportInitialize)this.pnlMain).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)this.pnlRight).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            ((ISupportInitialize)this.pnlLookup).EndInit();
            this.pnlLookup.ResumeLayout(false);
            ((ISupportInitialize)this.pnlLeft).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
