/*
 * Builds the form's layout: a top panel of date filters, read-only totals and action buttons above
 * a multi-select grid of per-day columns, with click, drawing and tooltip handlers attached.
 */
namespace App.Billing
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    internal partial class BillingDatesForm : ScannerForm
    {
        /// <summary>
        /// Every property is set between the BeginInit/SuspendLayout calls and the matching
        /// EndInit/ResumeLayout calls, so the controls apply their settings and lay themselves out
        /// once, at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingDatesForm));
            this.topPanel = new PanelControl();
            this.presenter = new RelationSelector();
            this.helpButton = new SimpleButton();
            this.clientLookUp = new LIS.Express.Controls.AdvancedLookUpEdit.ExpressAdvancedLookUpControl();
            this.billToControl = new LIS.Express.Controls.BilltoControl.ExpressBillToControl();
            this.generateButton = new SimpleButton();
            this.printButton = new SimpleButton();
            this.exportButton = new SimpleButton();
            this.filterGroup = new GroupControl();
            this.endDateField = new DateTimeSelector();
            this.startDateField = new DateTimeSelector();
            this.startDateLabel = new LabelControl();
            this.clientLabel = new LabelControl();
            this.selectAllButton = new SimpleButton();
            this.amountEdit = new TextEdit();
            this.perDiemRateEdit = new TextEdit();
            this.totalEdit = new TextEdit();
            this.totalLabel = new LabelControl();
            this.rateLabel = new LabelControl();
            this.perDiemLabel = new LabelControl();
            this.autoFillCheck = new CheckEdit();
            this.resetButton = new SimpleButton();
            this.monthLabel = new LabelControl();
            this.saveButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.bottomPanel = new PanelControl();
            this.datesGrid = new GridControl();
            this.datesGridView = new GridView();
            this.dayOneColumn = new GridColumn();
            this.dayTwoColumn = new GridColumn();
            this.amountColumn = new GridColumn();
            this.dayThreeColumn = new GridColumn();
            this.dayFourColumn = new GridColumn();
            this.dayFiveColumn = new GridColumn();
            this.daySixColumn = new GridColumn();
            this.daySevenColumn = new GridColumn();
            this.dayEightColumn = new GridColumn();
            this.dayNineColumn = new GridColumn();
            this.dayTenColumn = new GridColumn();
            this.dayElevenColumn = new GridColumn();
            this.dayTwelveColumn = new GridColumn();
            this.dayThirteenColumn = new GridColumn();
            this.dayFourteenColumn = new GridColumn();
            this.dayFifteenColumn = new GridColumn();
            this.daySixteenColumn = new GridColumn();
            this.daySeventeenColumn = new GridColumn();
            this.dayEighteenColumn = new GridColumn();
            this.dayNineteenColumn = new GridColumn();
            this.dayTwentyColumn = new GridColumn();
            this.dayTwentyOneColumn = new GridColumn();
            this.dayTwentyTwoColumn = new GridColumn();
            this.dayTwentyThreeColumn = new GridColumn();
            this.dayTwentyFourColumn = new GridColumn();
            this.dayTwentyFiveColumn = new GridColumn();
            this.dayTwentySixColumn = new GridColumn();
            this.dayTwentySevenColumn = new GridColumn();
            this.dayTwentyEightColumn = new GridColumn();
            this.dayTwentyNineColumn = new GridColumn();
            this.dayThirtyColumn = new GridColumn();
            this.dayThirtyOneColumn = new GridColumn();
            this.totalColumn = new GridColumn();
            this.rateColumn = new GridColumn();
            this.checkColumn = new GridColumn();
            this.checkRepository = new RepositoryItemCheckEdit();
            this.statusColumn = new GridColumn();
            this.noteColumn = new GridColumn();
            this.toolTipController = new ToolTipController(this.components);
            this.previousStartField = new DateTimeSelector();
            this.previousEndField = new DateTimeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).BeginInit();
            this.filterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.amountEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.perDiemRateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoFillCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRepository)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1325, 4);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.presenter);
            this.topPanel.Controls.Add(this.helpButton);
            this.topPanel.Controls.Add(this.clientLookUp);
            this.topPanel.Controls.Add(this.billToControl);
            this.topPanel.Controls.Add(this.generateButton);
            this.topPanel.Controls.Add(this.printButton);
            this.topPanel.Controls.Add(this.exportButton);
            this.topPanel.Controls.Add(this.filterGroup);
            this.topPanel.Controls.Add(this.amountEdit);
            this.topPanel.Controls.Add(this.perDiemRateEdit);
            this.topPanel.Controls.Add(this.totalEdit);
            this.topPanel.Controls.Add(this.totalLabel);
            this.topPanel.Controls.Add(this.rateLabel);
            this.topPanel.Controls.Add(this.perDiemLabel);
            this.topPanel.Controls.Add(this.autoFillCheck);
            this.topPanel.Controls.Add(this.resetButton);
            this.topPanel.Controls.Add(this.monthLabel);
            this.topPanel.Controls.Add(this.saveButton);
            this.topPanel.Controls.Add(this.closeButton);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(1325, 171);
            this.topPanel.TabIndex = 0;
            // 
            // presenter
            // 
            this.presenter.CheckText = ResourceStrings.GetString2(18050);
            this.presenter.IsChecked = false;
            this.presenter.IgnoredOnSearch = true;
            this.presenter.Location = new Point(327, 11);
            this.presenter.Margin = new Padding(0);
            this.presenter.Name = ResourceStrings.GetString2(108988);
            this.presenter.SelectionLimit = 5000;
            this.presenter.CheckPanelVisible = true;
            this.presenter.ShowLoadingForm = true;
            this.presenter.WarningVisible = true;
            this.presenter.Size = new Size(281, 121);
            this.presenter.TabIndex = 21;
            this.presenter.UseSelectable = false;
            // 
            // helpButton
            // 
            this.helpButton.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.helpButton.Location = new Point(1192, 138);
            this.helpButton.Name = ResourceStrings.GetString2(108433);
            this.helpButton.Size = new Size(24, 24);
            this.helpButton.TabIndex = 20;
            this.helpButton.ToolTip = ResourceStrings.GetString2(158215);
            this.helpButton.Click += new EventHandler(this.OnClearFormClicked);
            // 
            // clientLookUp
            // 
            this.clientLookUp.Location = new Point(56, 9);
            this.clientLookUp.Name = ResourceStrings.GetString2(146570);
            this.clientLookUp.Size = new Size(254, 26);
            this.clientLookUp.TabIndex = 0;
            this.clientLookUp.Value = null;
            this.clientLookUp.EditValueChange += new ChangingEventHandler(this.OnClientChanging);
            this.clientLookUp.EditValueChanging += new ChangingEventHandler(this.OnClientChangeConfirming);
            // 
            // billToControl
            // 
            this.billToControl.Location = new Point(623, 9);
            this.billToControl.Name = ResourceStrings.GetString2(325452);
            this.billToControl.Size = new Size(465, 123);
            this.billToControl.TabIndex = 4;
            // 
            // generateButton
            // 
            this.generateButton.ImageOptions.Image = LIS.Properties.Resources.Relation_img32;
            this.generateButton.Location = new Point(1290, 138);
            this.generateButton.Name = ResourceStrings.GetString2(325479);
            this.generateButton.Size = new Size(24, 24);
            this.generateButton.TabIndex = 19;
            this.generateButton.ToolTip = ResourceStrings.GetString2(325502);
            this.generateButton.Click += new EventHandler(this.OnSelectRowsClicked);
            // 
            // printButton
            // 
            this.printButton.ImageOptions.Image = LIS.Properties.Resources.Minus;
            this.printButton.Location = new Point(1258, 138);
            this.printButton.Name = ResourceStrings.GetString2(317126);
            this.printButton.Size = new Size(24, 24);
            this.printButton.TabIndex = 18;
            this.printButton.ToolTip = ResourceStrings.GetString2(159609);
            this.printButton.Click += new EventHandler(this.OnDeleteRowClicked);
            // 
            // exportButton
            // 
            this.exportButton.ImageOptions.Image = LIS.Properties.Resources.Patient_img16;
            this.exportButton.Location = new Point(1224, 138);
            this.exportButton.Name = ResourceStrings.GetString2(324852);
            this.exportButton.Size = new Size(24, 24);
            this.exportButton.TabIndex = 17;
            this.exportButton.ToolTip = ResourceStrings.GetString2(215595);
            this.exportButton.Click += (sender, e) => this.EditFocusedPatient();
            // 
            // filterGroup
            // 
            this.filterGroup.Controls.Add(this.endDateField);
            this.filterGroup.Controls.Add(this.startDateField);
            this.filterGroup.Controls.Add(this.startDateLabel);
            this.filterGroup.Controls.Add(this.clientLabel);
            this.filterGroup.Controls.Add(this.selectAllButton);
            this.filterGroup.Location = new Point(5, SelectColumnIndex);
            this.filterGroup.Name = ResourceStrings.GetString2(325531);
            this.filterGroup.Size = new Size(305, 110);
            this.filterGroup.TabIndex = 1;
            this.filterGroup.Text = ResourceStrings.GetString2(168681);
            // 
            // endDateField
            // 
            this.endDateField.AllowEmptyDate = false;
            this.endDateField.LastHourOfDay = false;
            this.endDateField.Location = new Point(51, 49);
            this.endDateField.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.endDateField.MinDate = new DateTime(0L);
            this.endDateField.Name = ResourceStrings.GetString2(325564);
            this.endDateField.TimeVisible = true;
            this.endDateField.Size = new Size(236, 22);
            this.endDateField.TabIndex = 10;
            this.endDateField.Tag = ResourceStrings.GetString2(152820);
            // 
            // startDateField
            // 
            this.startDateField.AllowEmptyDate = false;
            this.startDateField.LastHourOfDay = false;
            this.startDateField.Location = new Point(51, 23);
            this.startDateField.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.startDateField.MinDate = new DateTime(0L);
            this.startDateField.Name = ResourceStrings.GetString2(325587);
            this.startDateField.TimeVisible = true;
            this.startDateField.Size = new Size(236, 22);
            this.startDateField.TabIndex = 9;
            this.startDateField.Tag = ResourceStrings.GetString2(152820);
            // 
            // startDateLabel
            // 
            this.startDateLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.startDateLabel.Appearance.Options.UseFont = true;
            this.startDateLabel.Location = new Point(9, 27);
            this.startDateLabel.Name = ResourceStrings.GetString2(160634);
            this.startDateLabel.Size = new Size(27, 14);
            this.startDateLabel.TabIndex = 7;
            this.startDateLabel.Text = ResourceStrings.GetString2(166551);
            // 
            // clientLabel
            // 
            this.clientLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.clientLabel.Appearance.Options.UseFont = true;
            this.clientLabel.Location = new Point(9, 52);
            this.clientLabel.Name = ResourceStrings.GetString2(159249);
            this.clientLabel.Size = new Size(21, 14);
            this.clientLabel.TabIndex = 8;
            this.clientLabel.Text = ResourceStrings.GetString2(152794);
            // 
            // selectAllButton
            // 
            this.selectAllButton.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(325614));
            this.selectAllButton.Location = new Point(192, 80);
            this.selectAllButton.Name = ResourceStrings.GetString2(254434);
            this.selectAllButton.Size = new Size(95, 23);
            this.selectAllButton.TabIndex = 3;
            this.selectAllButton.Text = ResourceStrings.GetString2(93876);
            this.selectAllButton.Click += new EventHandler(this.OnReloadClicked);
            // 
            // amountEdit
            // 
            this.amountEdit.EditValue = ResourceStrings.GetString2(82410);
            this.amountEdit.Location = new Point(1238, 65);
            this.amountEdit.Name = ResourceStrings.GetString2(325667);
            this.amountEdit.Properties.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F, FontStyle.Bold);
            this.amountEdit.Properties.Appearance.Options.UseFont = true;
            this.amountEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.amountEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.amountEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(283272);
            this.amountEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.amountEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.amountEdit.Properties.ReadOnly = true;
            this.amountEdit.Size = new Size(69, 20);
            this.amountEdit.TabIndex = 10;
            // 
            // perDiemRateEdit
            // 
            this.perDiemRateEdit.EditValue = ResourceStrings.GetString2(266481);
            this.perDiemRateEdit.Location = new Point(1238, 37);
            this.perDiemRateEdit.Name = ResourceStrings.GetString2(325698);
            this.perDiemRateEdit.Properties.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F, FontStyle.Bold);
            this.perDiemRateEdit.Properties.Appearance.Options.UseFont = true;
            this.perDiemRateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.perDiemRateEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.perDiemRateEdit.Properties.ReadOnly = true;
            this.perDiemRateEdit.Size = new Size(69, 20);
            this.perDiemRateEdit.TabIndex = 9;
            // 
            // totalEdit
            // 
            this.totalEdit.EditValue = ResourceStrings.GetString2(82410);
            this.totalEdit.Location = new Point(1238, 13);
            this.totalEdit.Name = ResourceStrings.GetString2(325739);
            this.totalEdit.Properties.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F, FontStyle.Bold);
            this.totalEdit.Properties.Appearance.Options.UseFont = true;
            this.totalEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.totalEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.totalEdit.Properties.ReadOnly = true;
            this.totalEdit.Size = new Size(69, 20);
            this.totalEdit.TabIndex = 8;
            // 
            // totalLabel
            // 
            this.totalLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F, FontStyle.Bold);
            this.totalLabel.Appearance.Options.UseFont = true;
            this.totalLabel.Location = new Point(1094, 68);
            this.totalLabel.Name = ResourceStrings.GetString2(193332);
            this.totalLabel.Size = new Size(142, 14);
            this.totalLabel.TabIndex = 16;
            this.totalLabel.Text = ResourceStrings.GetString2(325778);
            // 
            // rateLabel
            // 
            this.rateLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.rateLabel.Appearance.Options.UseFont = true;
            this.rateLabel.Location = new Point(1110, 40);
            this.rateLabel.Name = ResourceStrings.GetString2(187994);
            this.rateLabel.Size = new Size(112, 14);
            this.rateLabel.TabIndex = 15;
            this.rateLabel.Text = ResourceStrings.GetString2(325823);
            // 
            // perDiemLabel
            // 
            this.perDiemLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.perDiemLabel.Appearance.Options.UseFont = true;
            this.perDiemLabel.Location = new Point(1113, 16);
            this.perDiemLabel.Name = ResourceStrings.GetString2(187967);
            this.perDiemLabel.Size = new Size(109, 14);
            this.perDiemLabel.TabIndex = 14;
            this.perDiemLabel.Text = ResourceStrings.GetString2(325864);
            // 
            // autoFillCheck
            // 
            this.autoFillCheck.Location = new Point(667, 142);
            this.autoFillCheck.Name = ResourceStrings.GetString2(325903);
            this.autoFillCheck.Properties.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.autoFillCheck.Properties.Appearance.Options.UseFont = true;
            this.autoFillCheck.Properties.Caption = ResourceStrings.GetString2(325954);
            this.autoFillCheck.Size = new Size(136, 19);
            this.autoFillCheck.TabIndex = 5;
            // 
            // resetButton
            // 
            this.resetButton.Enabled = false;
            this.resetButton.ImageOptions.Image = LIS.Properties.Resources.Add;
            this.resetButton.Location = new Point(533, 138);
            this.resetButton.Name = ResourceStrings.GetString2(185404);
            this.resetButton.Size = new Size(75, 23);
            this.resetButton.TabIndex = 3;
            this.resetButton.Text = ResourceStrings.GetString2(24113);
            this.resetButton.Click += (sender, e) => this.LoadScannedPatients();
            // 
            // monthLabel
            // 
            this.monthLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.monthLabel.Appearance.Options.UseFont = true;
            this.monthLabel.Location = new Point(14, 11);
            this.monthLabel.Name = ResourceStrings.GetString2(160096);
            this.monthLabel.Size = new Size(30, 14);
            this.monthLabel.TabIndex = 6;
            this.monthLabel.Text = ResourceStrings.GetString2(147337);
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = LIS.Properties.Resources.Check;
            this.saveButton.Location = new Point(818, 138);
            this.saveButton.Name = ResourceStrings.GetString2(325993);
            this.saveButton.Size = new Size(126, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = ResourceStrings.GetString2(326026);
            this.saveButton.Click += (sender, e) => this.ConfirmBilling();
            // 
            // closeButton
            // 
            this.closeButton.ImageOptions.Image = LIS.Properties.Resources.Check;
            this.closeButton.Location = new Point(950, 138);
            this.closeButton.Name = ResourceStrings.GetString2(149803);
            this.closeButton.Size = new Size(124, 23);
            this.closeButton.TabIndex = 7;
            this.closeButton.Text = ResourceStrings.GetString2(109761);
            this.closeButton.Click += new EventHandler(this.OnCheckPendingCharges);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.datesGrid);
            this.bottomPanel.Dock = DockStyle.Fill;
            this.bottomPanel.Location = new Point(0, 175);
            this.bottomPanel.Name = ResourceStrings.GetString2(169448);
            this.bottomPanel.Size = new Size(1325, 419);
            this.bottomPanel.TabIndex = 2;
            // 
            // datesGrid
            // 
            this.datesGrid.Dock = DockStyle.Fill;
            this.datesGrid.Location = new Point(2, 2);
            this.datesGrid.MainView = this.datesGridView;
            this.datesGrid.Name = ResourceStrings.GetString2(326055);
            this.datesGrid.RepositoryItems.AddRange(new RepositoryItem[] {
            this.checkRepository});
            this.datesGrid.Size = new Size(1321, 415);
            this.datesGrid.TabIndex = 0;
            this.datesGrid.ToolTipController = this.toolTipController;
            this.datesGrid.ViewCollection.AddRange(new BaseView[] {
            this.datesGridView});
            this.datesGrid.MouseDown += new MouseEventHandler(this.OnGridMouseDown);
            // 
            // datesGridView
            // 
            this.datesGridView.Appearance.FocusedCell.BackColor = Color.DodgerBlue;
            this.datesGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.datesGridView.Appearance.FocusedRow.BackColor = Color.DodgerBlue;
            this.datesGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.datesGridView.Appearance.HideSelectionRow.BackColor = Color.DodgerBlue;
            this.datesGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.datesGridView.Appearance.SelectedRow.BackColor = Color.DodgerBlue;
            this.datesGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.datesGridView.Columns.AddRange(new GridColumn[] {
            this.dayOneColumn,
            this.dayTwoColumn,
            this.amountColumn,
            this.dayThreeColumn,
            this.dayFourColumn,
            this.dayFiveColumn,
            this.daySixColumn,
            this.daySevenColumn,
            this.dayEightColumn,
            this.dayNineColumn,
            this.dayTenColumn,
            this.dayElevenColumn,
            this.dayTwelveColumn,
            this.dayThirteenColumn,
            this.dayFourteenColumn,
            this.dayFifteenColumn,
            this.daySixteenColumn,
            this.daySeventeenColumn,
            this.dayEighteenColumn,
            this.dayNineteenColumn,
            this.dayTwentyColumn,
            this.dayTwentyOneColumn,
            this.dayTwentyTwoColumn,
            this.dayTwentyThreeColumn,
            this.dayTwentyFourColumn,
            this.dayTwentyFiveColumn,
            this.dayTwentySixColumn,
            this.dayTwentySevenColumn,
            this.dayTwentyEightColumn,
            this.dayTwentyNineColumn,
            this.dayThirtyColumn,
            this.dayThirtyOneColumn,
            this.totalColumn,
            this.rateColumn,
            this.checkColumn,
            this.statusColumn,
            this.noteColumn});
            this.datesGridView.GridControl = this.datesGrid;
            this.datesGridView.Name = ResourceStrings.GetString2(326078);
            this.datesGridView.OptionsFilter.AllowAutoFilterConditionChange = DefaultBoolean.False;
            this.datesGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.datesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.datesGridView.OptionsSelection.MultiSelect = true;
            this.datesGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.datesGridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DefaultBoolean.True;
            this.datesGridView.OptionsView.ShowGroupPanel = false;
            this.datesGridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.dayTwoColumn, ColumnSortOrder.Ascending)});
            this.datesGridView.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(this.OnColumnHeaderCustomDraw);
            this.datesGridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.datesGridView.MouseMove += new MouseEventHandler(this.OnGridMouseMoveHighlight);
            // 
            // dayOneColumn
            // 
            this.dayOneColumn.Caption = ResourceStrings.GetString2(82514);
            this.dayOneColumn.FieldName = ResourceStrings.GetString2(82514);
            this.dayOneColumn.Name = ResourceStrings.GetString2(326095);
            this.dayOneColumn.Width = 28;
            // 
            // dayTwoColumn
            // 
            this.dayTwoColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwoColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwoColumn.Caption = ResourceStrings.GetString2(152077);
            this.dayTwoColumn.FieldName = ResourceStrings.GetString2(325408);
            this.dayTwoColumn.Name = ResourceStrings.GetString2(326120);
            this.dayTwoColumn.OptionsColumn.AllowEdit = false;
            this.dayTwoColumn.OptionsColumn.AllowFocus = false;
            this.dayTwoColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwoColumn.OptionsColumn.AllowMove = false;
            this.dayTwoColumn.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.dayTwoColumn.Visible = true;
            this.dayTwoColumn.VisibleIndex = 0;
            this.dayTwoColumn.Width = 306;
            // 
            // amountColumn
            // 
            this.amountColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.amountColumn.AppearanceHeader.Options.UseFont = true;
            this.amountColumn.Caption = ResourceStrings.GetString2(161012);
            this.amountColumn.DisplayFormat.FormatString = ResourceStrings.GetString2(13978);
            this.amountColumn.DisplayFormat.FormatType = FormatType.DateTime;
            this.amountColumn.FieldName = ResourceStrings.GetString2(161012);
            this.amountColumn.Name = ResourceStrings.GetString2(326159);
            this.amountColumn.OptionsColumn.AllowEdit = false;
            this.amountColumn.OptionsColumn.AllowFocus = false;
            this.amountColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.amountColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.amountColumn.OptionsColumn.AllowMove = false;
            this.amountColumn.OptionsColumn.AllowSize = false;
            this.amountColumn.OptionsColumn.FixedWidth = true;
            this.amountColumn.Visible = true;
            this.amountColumn.VisibleIndex = 1;
            this.amountColumn.Width = 80;
            // 
            // dayThreeColumn
            // 
            this.dayThreeColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayThreeColumn.AppearanceHeader.Options.UseFont = true;
            this.dayThreeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayThreeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayThreeColumn.Caption = ResourceStrings.GetString2(82413);
            this.dayThreeColumn.MaxWidth = 30;
            this.dayThreeColumn.MinWidth = 30;
            this.dayThreeColumn.Name = ResourceStrings.GetString2(326184);
            this.dayThreeColumn.OptionsColumn.AllowEdit = false;
            this.dayThreeColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayThreeColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayThreeColumn.OptionsColumn.AllowMove = false;
            this.dayThreeColumn.OptionsColumn.AllowShowHide = false;
            this.dayThreeColumn.OptionsColumn.AllowSize = false;
            this.dayThreeColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayThreeColumn.OptionsColumn.ReadOnly = true;
            this.dayThreeColumn.Visible = true;
            this.dayThreeColumn.VisibleIndex = 2;
            this.dayThreeColumn.Width = 30;
            // 
            // dayFourColumn
            // 
            this.dayFourColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayFourColumn.AppearanceHeader.Options.UseFont = true;
            this.dayFourColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayFourColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayFourColumn.Caption = ResourceStrings.GetString2(93005);
            this.dayFourColumn.MaxWidth = 30;
            this.dayFourColumn.MinWidth = 30;
            this.dayFourColumn.Name = ResourceStrings.GetString2(326207);
            this.dayFourColumn.OptionsColumn.AllowEdit = false;
            this.dayFourColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayFourColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayFourColumn.OptionsColumn.AllowMove = false;
            this.dayFourColumn.OptionsColumn.AllowShowHide = false;
            this.dayFourColumn.OptionsColumn.AllowSize = false;
            this.dayFourColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayFourColumn.OptionsColumn.ReadOnly = true;
            this.dayFourColumn.Visible = true;
            this.dayFourColumn.VisibleIndex = 3;
            this.dayFourColumn.Width = 30;
            // 
            // dayFiveColumn
            // 
            this.dayFiveColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayFiveColumn.AppearanceHeader.Options.UseFont = true;
            this.dayFiveColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayFiveColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayFiveColumn.Caption = ResourceStrings.GetString2(155782);
            this.dayFiveColumn.MaxWidth = 30;
            this.dayFiveColumn.MinWidth = 30;
            this.dayFiveColumn.Name = ResourceStrings.GetString2(326230);
            this.dayFiveColumn.OptionsColumn.AllowEdit = false;
            this.dayFiveColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayFiveColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayFiveColumn.OptionsColumn.AllowMove = false;
            this.dayFiveColumn.OptionsColumn.AllowShowHide = false;
            this.dayFiveColumn.OptionsColumn.AllowSize = false;
            this.dayFiveColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayFiveColumn.OptionsColumn.ReadOnly = true;
            this.dayFiveColumn.Visible = true;
            this.dayFiveColumn.VisibleIndex = 4;
            this.dayFiveColumn.Width = 30;
            // 
            // daySixColumn
            // 
            this.daySixColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.daySixColumn.AppearanceHeader.Options.UseFont = true;
            this.daySixColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.daySixColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.daySixColumn.Caption = ResourceStrings.GetString2(155822);
            this.daySixColumn.MaxWidth = 30;
            this.daySixColumn.MinWidth = 30;
            this.daySixColumn.Name = ResourceStrings.GetString2(326253);
            this.daySixColumn.OptionsColumn.AllowEdit = false;
            this.daySixColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.daySixColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.daySixColumn.OptionsColumn.AllowMove = false;
            this.daySixColumn.OptionsColumn.AllowShowHide = false;
            this.daySixColumn.OptionsColumn.AllowSize = false;
            this.daySixColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.daySixColumn.OptionsColumn.ReadOnly = true;
            this.daySixColumn.Visible = true;
            this.daySixColumn.VisibleIndex = 5;
            this.daySixColumn.Width = 30;
            // 
            // daySevenColumn
            // 
            this.daySevenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.daySevenColumn.AppearanceHeader.Options.UseFont = true;
            this.daySevenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.daySevenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.daySevenColumn.Caption = ResourceStrings.GetString2(155862);
            this.daySevenColumn.MaxWidth = 30;
            this.daySevenColumn.MinWidth = 30;
            this.daySevenColumn.Name = ResourceStrings.GetString2(326276);
            this.daySevenColumn.OptionsColumn.AllowEdit = false;
            this.daySevenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.daySevenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.daySevenColumn.OptionsColumn.AllowMove = false;
            this.daySevenColumn.OptionsColumn.AllowShowHide = false;
            this.daySevenColumn.OptionsColumn.AllowSize = false;
            this.daySevenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.daySevenColumn.OptionsColumn.ReadOnly = true;
            this.daySevenColumn.Visible = true;
            this.daySevenColumn.VisibleIndex = 6;
            this.daySevenColumn.Width = 30;
            // 
            // dayEightColumn
            // 
            this.dayEightColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayEightColumn.AppearanceHeader.Options.UseFont = true;
            this.dayEightColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayEightColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayEightColumn.Caption = ResourceStrings.GetString2(155902);
            this.dayEightColumn.MaxWidth = 30;
            this.dayEightColumn.MinWidth = 30;
            this.dayEightColumn.Name = ResourceStrings.GetString2(326299);
            this.dayEightColumn.OptionsColumn.AllowEdit = false;
            this.dayEightColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayEightColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayEightColumn.OptionsColumn.AllowMove = false;
            this.dayEightColumn.OptionsColumn.AllowShowHide = false;
            this.dayEightColumn.OptionsColumn.AllowSize = false;
            this.dayEightColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayEightColumn.OptionsColumn.ReadOnly = true;
            this.dayEightColumn.Visible = true;
            this.dayEightColumn.VisibleIndex = 7;
            this.dayEightColumn.Width = 30;
            // 
            // dayNineColumn
            // 
            this.dayNineColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayNineColumn.AppearanceHeader.Options.UseFont = true;
            this.dayNineColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayNineColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayNineColumn.Caption = ResourceStrings.GetString2(155942);
            this.dayNineColumn.MaxWidth = 30;
            this.dayNineColumn.MinWidth = 30;
            this.dayNineColumn.Name = ResourceStrings.GetString2(326322);
            this.dayNineColumn.OptionsColumn.AllowEdit = false;
            this.dayNineColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayNineColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayNineColumn.OptionsColumn.AllowMove = false;
            this.dayNineColumn.OptionsColumn.AllowShowHide = false;
            this.dayNineColumn.OptionsColumn.AllowSize = false;
            this.dayNineColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayNineColumn.OptionsColumn.ReadOnly = true;
            this.dayNineColumn.Visible = true;
            this.dayNineColumn.VisibleIndex = 8;
            this.dayNineColumn.Width = 30;
            // 
            // dayTenColumn
            // 
            this.dayTenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTenColumn.Caption = ResourceStrings.GetString2(155982);
            this.dayTenColumn.MaxWidth = 30;
            this.dayTenColumn.MinWidth = 30;
            this.dayTenColumn.Name = ResourceStrings.GetString2(326345);
            this.dayTenColumn.OptionsColumn.AllowEdit = false;
            this.dayTenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTenColumn.OptionsColumn.AllowMove = false;
            this.dayTenColumn.OptionsColumn.AllowShowHide = false;
            this.dayTenColumn.OptionsColumn.AllowSize = false;
            this.dayTenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTenColumn.OptionsColumn.ReadOnly = true;
            this.dayTenColumn.Visible = true;
            this.dayTenColumn.VisibleIndex = 9;
            this.dayTenColumn.Width = 30;
            // 
            // dayElevenColumn
            // 
            this.dayElevenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayElevenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayElevenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayElevenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayElevenColumn.Caption = ResourceStrings.GetString2(156022);
            this.dayElevenColumn.MaxWidth = 30;
            this.dayElevenColumn.MinWidth = 30;
            this.dayElevenColumn.Name = ResourceStrings.GetString2(326368);
            this.dayElevenColumn.OptionsColumn.AllowEdit = false;
            this.dayElevenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayElevenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayElevenColumn.OptionsColumn.AllowMove = false;
            this.dayElevenColumn.OptionsColumn.AllowShowHide = false;
            this.dayElevenColumn.OptionsColumn.AllowSize = false;
            this.dayElevenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayElevenColumn.OptionsColumn.ReadOnly = true;
            this.dayElevenColumn.Visible = true;
            this.dayElevenColumn.VisibleIndex = 10;
            this.dayElevenColumn.Width = 30;
            // 
            // dayTwelveColumn
            // 
            this.dayTwelveColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwelveColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwelveColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwelveColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwelveColumn.Caption = ResourceStrings.GetString2(156064);
            this.dayTwelveColumn.MaxWidth = 30;
            this.dayTwelveColumn.MinWidth = 30;
            this.dayTwelveColumn.Name = ResourceStrings.GetString2(326391);
            this.dayTwelveColumn.OptionsColumn.AllowEdit = false;
            this.dayTwelveColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwelveColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwelveColumn.OptionsColumn.AllowMove = false;
            this.dayTwelveColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwelveColumn.OptionsColumn.AllowSize = false;
            this.dayTwelveColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwelveColumn.OptionsColumn.ReadOnly = true;
            this.dayTwelveColumn.Visible = true;
            this.dayTwelveColumn.VisibleIndex = 11;
            this.dayTwelveColumn.Width = 30;
            // 
            // dayThirteenColumn
            // 
            this.dayThirteenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayThirteenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayThirteenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayThirteenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayThirteenColumn.Caption = ResourceStrings.GetString2(156108);
            this.dayThirteenColumn.MaxWidth = 30;
            this.dayThirteenColumn.MinWidth = 30;
            this.dayThirteenColumn.Name = ResourceStrings.GetString2(326416);
            this.dayThirteenColumn.OptionsColumn.AllowEdit = false;
            this.dayThirteenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayThirteenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayThirteenColumn.OptionsColumn.AllowMove = false;
            this.dayThirteenColumn.OptionsColumn.AllowShowHide = false;
            this.dayThirteenColumn.OptionsColumn.AllowSize = false;
            this.dayThirteenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayThirteenColumn.OptionsColumn.ReadOnly = true;
            this.dayThirteenColumn.Visible = true;
            this.dayThirteenColumn.VisibleIndex = 12;
            this.dayThirteenColumn.Width = 30;
            // 
            // dayFourteenColumn
            // 
            this.dayFourteenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayFourteenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayFourteenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayFourteenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayFourteenColumn.Caption = ResourceStrings.GetString2(156152);
            this.dayFourteenColumn.MaxWidth = 30;
            this.dayFourteenColumn.MinWidth = 30;
            this.dayFourteenColumn.Name = ResourceStrings.GetString2(326441);
            this.dayFourteenColumn.OptionsColumn.AllowEdit = false;
            this.dayFourteenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayFourteenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayFourteenColumn.OptionsColumn.AllowMove = false;
            this.dayFourteenColumn.OptionsColumn.AllowShowHide = false;
            this.dayFourteenColumn.OptionsColumn.AllowSize = false;
            this.dayFourteenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayFourteenColumn.OptionsColumn.ReadOnly = true;
            this.dayFourteenColumn.Visible = true;
            this.dayFourteenColumn.VisibleIndex = 13;
            this.dayFourteenColumn.Width = 30;
            // 
            // dayFifteenColumn
            // 
            this.dayFifteenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayFifteenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayFifteenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayFifteenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayFifteenColumn.Caption = ResourceStrings.GetString2(156196);
            this.dayFifteenColumn.MaxWidth = 30;
            this.dayFifteenColumn.MinWidth = 30;
            this.dayFifteenColumn.Name = ResourceStrings.GetString2(326466);
            this.dayFifteenColumn.OptionsColumn.AllowEdit = false;
            this.dayFifteenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayFifteenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayFifteenColumn.OptionsColumn.AllowMove = false;
            this.dayFifteenColumn.OptionsColumn.AllowShowHide = false;
            this.dayFifteenColumn.OptionsColumn.AllowSize = false;
            this.dayFifteenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayFifteenColumn.OptionsColumn.ReadOnly = true;
            this.dayFifteenColumn.Visible = true;
            this.dayFifteenColumn.VisibleIndex = 14;
            this.dayFifteenColumn.Width = 30;
            // 
            // daySixteenColumn
            // 
            this.daySixteenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.daySixteenColumn.AppearanceHeader.Options.UseFont = true;
            this.daySixteenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.daySixteenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.daySixteenColumn.Caption = ResourceStrings.GetString2(156240);
            this.daySixteenColumn.MaxWidth = 30;
            this.daySixteenColumn.MinWidth = 30;
            this.daySixteenColumn.Name = ResourceStrings.GetString2(326491);
            this.daySixteenColumn.OptionsColumn.AllowEdit = false;
            this.daySixteenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.daySixteenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.daySixteenColumn.OptionsColumn.AllowMove = false;
            this.daySixteenColumn.OptionsColumn.AllowShowHide = false;
            this.daySixteenColumn.OptionsColumn.AllowSize = false;
            this.daySixteenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.daySixteenColumn.OptionsColumn.ReadOnly = true;
            this.daySixteenColumn.Visible = true;
            this.daySixteenColumn.VisibleIndex = 15;
            this.daySixteenColumn.Width = 30;
            // 
            // daySeventeenColumn
            // 
            this.daySeventeenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.daySeventeenColumn.AppearanceHeader.Options.UseFont = true;
            this.daySeventeenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.daySeventeenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.daySeventeenColumn.Caption = ResourceStrings.GetString2(156284);
            this.daySeventeenColumn.MaxWidth = 30;
            this.daySeventeenColumn.MinWidth = 30;
            this.daySeventeenColumn.Name = ResourceStrings.GetString2(326516);
            this.daySeventeenColumn.OptionsColumn.AllowEdit = false;
            this.daySeventeenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.daySeventeenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.daySeventeenColumn.OptionsColumn.AllowMove = false;
            this.daySeventeenColumn.OptionsColumn.AllowShowHide = false;
            this.daySeventeenColumn.OptionsColumn.AllowSize = false;
            this.daySeventeenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.daySeventeenColumn.OptionsColumn.ReadOnly = true;
            this.daySeventeenColumn.Visible = true;
            this.daySeventeenColumn.VisibleIndex = 16;
            this.daySeventeenColumn.Width = 30;
            // 
            // dayEighteenColumn
            // 
            this.dayEighteenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayEighteenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayEighteenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayEighteenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayEighteenColumn.Caption = ResourceStrings.GetString2(156328);
            this.dayEighteenColumn.MaxWidth = 30;
            this.dayEighteenColumn.MinWidth = 30;
            this.dayEighteenColumn.Name = ResourceStrings.GetString2(326541);
            this.dayEighteenColumn.OptionsColumn.AllowEdit = false;
            this.dayEighteenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayEighteenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayEighteenColumn.OptionsColumn.AllowMove = false;
            this.dayEighteenColumn.OptionsColumn.AllowShowHide = false;
            this.dayEighteenColumn.OptionsColumn.AllowSize = false;
            this.dayEighteenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayEighteenColumn.OptionsColumn.ReadOnly = true;
            this.dayEighteenColumn.Visible = true;
            this.dayEighteenColumn.VisibleIndex = 17;
            this.dayEighteenColumn.Width = 30;
            // 
            // dayNineteenColumn
            // 
            this.dayNineteenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayNineteenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayNineteenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayNineteenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayNineteenColumn.Caption = ResourceStrings.GetString2(156372);
            this.dayNineteenColumn.MaxWidth = 30;
            this.dayNineteenColumn.MinWidth = 30;
            this.dayNineteenColumn.Name = ResourceStrings.GetString2(326566);
            this.dayNineteenColumn.OptionsColumn.AllowEdit = false;
            this.dayNineteenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayNineteenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayNineteenColumn.OptionsColumn.AllowMove = false;
            this.dayNineteenColumn.OptionsColumn.AllowShowHide = false;
            this.dayNineteenColumn.OptionsColumn.AllowSize = false;
            this.dayNineteenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayNineteenColumn.OptionsColumn.ReadOnly = true;
            this.dayNineteenColumn.Visible = true;
            this.dayNineteenColumn.VisibleIndex = 18;
            this.dayNineteenColumn.Width = 30;
            // 
            // dayTwentyColumn
            // 
            this.dayTwentyColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyColumn.Caption = ResourceStrings.GetString2(156416);
            this.dayTwentyColumn.MaxWidth = 30;
            this.dayTwentyColumn.MinWidth = 30;
            this.dayTwentyColumn.Name = ResourceStrings.GetString2(326591);
            this.dayTwentyColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyColumn.Visible = true;
            this.dayTwentyColumn.VisibleIndex = 19;
            this.dayTwentyColumn.Width = 30;
            // 
            // dayTwentyOneColumn
            // 
            this.dayTwentyOneColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyOneColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyOneColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyOneColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyOneColumn.Caption = ResourceStrings.GetString2(156460);
            this.dayTwentyOneColumn.MaxWidth = 30;
            this.dayTwentyOneColumn.MinWidth = 30;
            this.dayTwentyOneColumn.Name = ResourceStrings.GetString2(326616);
            this.dayTwentyOneColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyOneColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyOneColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyOneColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyOneColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyOneColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyOneColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyOneColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyOneColumn.Visible = true;
            this.dayTwentyOneColumn.VisibleIndex = 20;
            this.dayTwentyOneColumn.Width = 30;
            // 
            // dayTwentyTwoColumn
            // 
            this.dayTwentyTwoColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyTwoColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyTwoColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyTwoColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyTwoColumn.Caption = ResourceStrings.GetString2(156504);
            this.dayTwentyTwoColumn.MaxWidth = 30;
            this.dayTwentyTwoColumn.MinWidth = 30;
            this.dayTwentyTwoColumn.Name = ResourceStrings.GetString2(326641);
            this.dayTwentyTwoColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyTwoColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyTwoColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyTwoColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyTwoColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyTwoColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyTwoColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyTwoColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyTwoColumn.Visible = true;
            this.dayTwentyTwoColumn.VisibleIndex = 21;
            this.dayTwentyTwoColumn.Width = 30;
            // 
            // dayTwentyThreeColumn
            // 
            this.dayTwentyThreeColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyThreeColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyThreeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyThreeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyThreeColumn.Caption = ResourceStrings.GetString2(156548);
            this.dayTwentyThreeColumn.MaxWidth = 30;
            this.dayTwentyThreeColumn.MinWidth = 30;
            this.dayTwentyThreeColumn.Name = ResourceStrings.GetString2(326666);
            this.dayTwentyThreeColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyThreeColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyThreeColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyThreeColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyThreeColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyThreeColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyThreeColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyThreeColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyThreeColumn.Visible = true;
            this.dayTwentyThreeColumn.VisibleIndex = 22;
            this.dayTwentyThreeColumn.Width = 30;
            // 
            // dayTwentyFourColumn
            // 
            this.dayTwentyFourColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyFourColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyFourColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyFourColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyFourColumn.Caption = ResourceStrings.GetString2(156592);
            this.dayTwentyFourColumn.MaxWidth = 30;
            this.dayTwentyFourColumn.MinWidth = 30;
            this.dayTwentyFourColumn.Name = ResourceStrings.GetString2(326691);
            this.dayTwentyFourColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyFourColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyFourColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyFourColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyFourColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyFourColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyFourColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyFourColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyFourColumn.Visible = true;
            this.dayTwentyFourColumn.VisibleIndex = 23;
            this.dayTwentyFourColumn.Width = 30;
            // 
            // dayTwentyFiveColumn
            // 
            this.dayTwentyFiveColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyFiveColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyFiveColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyFiveColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyFiveColumn.Caption = ResourceStrings.GetString2(156636);
            this.dayTwentyFiveColumn.MaxWidth = 30;
            this.dayTwentyFiveColumn.MinWidth = 30;
            this.dayTwentyFiveColumn.Name = ResourceStrings.GetString2(326716);
            this.dayTwentyFiveColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyFiveColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyFiveColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyFiveColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyFiveColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyFiveColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyFiveColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyFiveColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyFiveColumn.Visible = true;
            this.dayTwentyFiveColumn.VisibleIndex = 24;
            this.dayTwentyFiveColumn.Width = 30;
            // 
            // dayTwentySixColumn
            // 
            this.dayTwentySixColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentySixColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentySixColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentySixColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentySixColumn.Caption = ResourceStrings.GetString2(156680);
            this.dayTwentySixColumn.MaxWidth = 30;
            this.dayTwentySixColumn.MinWidth = 30;
            this.dayTwentySixColumn.Name = ResourceStrings.GetString2(326741);
            this.dayTwentySixColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentySixColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentySixColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentySixColumn.OptionsColumn.AllowMove = false;
            this.dayTwentySixColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentySixColumn.OptionsColumn.AllowSize = false;
            this.dayTwentySixColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentySixColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentySixColumn.Visible = true;
            this.dayTwentySixColumn.VisibleIndex = 25;
            this.dayTwentySixColumn.Width = 30;
            // 
            // dayTwentySevenColumn
            // 
            this.dayTwentySevenColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentySevenColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentySevenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentySevenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentySevenColumn.Caption = ResourceStrings.GetString2(156724);
            this.dayTwentySevenColumn.MaxWidth = 30;
            this.dayTwentySevenColumn.MinWidth = 30;
            this.dayTwentySevenColumn.Name = ResourceStrings.GetString2(326766);
            this.dayTwentySevenColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentySevenColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentySevenColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentySevenColumn.OptionsColumn.AllowMove = false;
            this.dayTwentySevenColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentySevenColumn.OptionsColumn.AllowSize = false;
            this.dayTwentySevenColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentySevenColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentySevenColumn.Visible = true;
            this.dayTwentySevenColumn.VisibleIndex = 26;
            this.dayTwentySevenColumn.Width = 30;
            // 
            // dayTwentyEightColumn
            // 
            this.dayTwentyEightColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyEightColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyEightColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyEightColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyEightColumn.Caption = ResourceStrings.GetString2(156768);
            this.dayTwentyEightColumn.MaxWidth = 30;
            this.dayTwentyEightColumn.MinWidth = 30;
            this.dayTwentyEightColumn.Name = ResourceStrings.GetString2(326791);
            this.dayTwentyEightColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyEightColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyEightColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyEightColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyEightColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyEightColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyEightColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyEightColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyEightColumn.Visible = true;
            this.dayTwentyEightColumn.VisibleIndex = 27;
            this.dayTwentyEightColumn.Width = 30;
            // 
            // dayTwentyNineColumn
            // 
            this.dayTwentyNineColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayTwentyNineColumn.AppearanceHeader.Options.UseFont = true;
            this.dayTwentyNineColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayTwentyNineColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayTwentyNineColumn.Caption = ResourceStrings.GetString2(156812);
            this.dayTwentyNineColumn.MaxWidth = 30;
            this.dayTwentyNineColumn.MinWidth = 30;
            this.dayTwentyNineColumn.Name = ResourceStrings.GetString2(326816);
            this.dayTwentyNineColumn.OptionsColumn.AllowEdit = false;
            this.dayTwentyNineColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayTwentyNineColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayTwentyNineColumn.OptionsColumn.AllowMove = false;
            this.dayTwentyNineColumn.OptionsColumn.AllowShowHide = false;
            this.dayTwentyNineColumn.OptionsColumn.AllowSize = false;
            this.dayTwentyNineColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayTwentyNineColumn.OptionsColumn.ReadOnly = true;
            this.dayTwentyNineColumn.Visible = true;
            this.dayTwentyNineColumn.VisibleIndex = 28;
            this.dayTwentyNineColumn.Width = 30;
            // 
            // dayThirtyColumn
            // 
            this.dayThirtyColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayThirtyColumn.AppearanceHeader.Options.UseFont = true;
            this.dayThirtyColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayThirtyColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayThirtyColumn.Caption = ResourceStrings.GetString2(156856);
            this.dayThirtyColumn.MaxWidth = 30;
            this.dayThirtyColumn.MinWidth = 30;
            this.dayThirtyColumn.Name = ResourceStrings.GetString2(326841);
            this.dayThirtyColumn.OptionsColumn.AllowEdit = false;
            this.dayThirtyColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayThirtyColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayThirtyColumn.OptionsColumn.AllowMove = false;
            this.dayThirtyColumn.OptionsColumn.AllowShowHide = false;
            this.dayThirtyColumn.OptionsColumn.AllowSize = false;
            this.dayThirtyColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayThirtyColumn.OptionsColumn.ReadOnly = true;
            this.dayThirtyColumn.Visible = true;
            this.dayThirtyColumn.VisibleIndex = 29;
            this.dayThirtyColumn.Width = 30;
            // 
            // dayThirtyOneColumn
            // 
            this.dayThirtyOneColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.dayThirtyOneColumn.AppearanceHeader.Options.UseFont = true;
            this.dayThirtyOneColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dayThirtyOneColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dayThirtyOneColumn.Caption = ResourceStrings.GetString2(156900);
            this.dayThirtyOneColumn.MaxWidth = 30;
            this.dayThirtyOneColumn.MinWidth = 30;
            this.dayThirtyOneColumn.Name = ResourceStrings.GetString2(326866);
            this.dayThirtyOneColumn.OptionsColumn.AllowEdit = false;
            this.dayThirtyOneColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.dayThirtyOneColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.dayThirtyOneColumn.OptionsColumn.AllowMove = false;
            this.dayThirtyOneColumn.OptionsColumn.AllowShowHide = false;
            this.dayThirtyOneColumn.OptionsColumn.AllowSize = false;
            this.dayThirtyOneColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.dayThirtyOneColumn.OptionsColumn.ReadOnly = true;
            this.dayThirtyOneColumn.Visible = true;
            this.dayThirtyOneColumn.VisibleIndex = 30;
            this.dayThirtyOneColumn.Width = 30;
            // 
            // totalColumn
            // 
            this.totalColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.totalColumn.AppearanceHeader.Options.UseFont = true;
            this.totalColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.totalColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.totalColumn.Caption = ResourceStrings.GetString2(156944);
            this.totalColumn.MaxWidth = 30;
            this.totalColumn.MinWidth = 30;
            this.totalColumn.Name = ResourceStrings.GetString2(326891);
            this.totalColumn.OptionsColumn.AllowEdit = false;
            this.totalColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.totalColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.totalColumn.OptionsColumn.AllowMove = false;
            this.totalColumn.OptionsColumn.AllowShowHide = false;
            this.totalColumn.OptionsColumn.AllowSize = false;
            this.totalColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.totalColumn.OptionsColumn.ReadOnly = true;
            this.totalColumn.Visible = true;
            this.totalColumn.VisibleIndex = 31;
            this.totalColumn.Width = 30;
            // 
            // rateColumn
            // 
            this.rateColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.rateColumn.AppearanceHeader.Options.UseFont = true;
            this.rateColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rateColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.rateColumn.Caption = ResourceStrings.GetString2(156988);
            this.rateColumn.MaxWidth = 30;
            this.rateColumn.MinWidth = 30;
            this.rateColumn.Name = ResourceStrings.GetString2(326916);
            this.rateColumn.OptionsColumn.AllowEdit = false;
            this.rateColumn.OptionsColumn.AllowFocus = false;
            this.rateColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.rateColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.rateColumn.OptionsColumn.AllowMove = false;
            this.rateColumn.OptionsColumn.AllowShowHide = false;
            this.rateColumn.OptionsColumn.AllowSize = false;
            this.rateColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.rateColumn.OptionsColumn.ReadOnly = true;
            this.rateColumn.Visible = true;
            this.rateColumn.VisibleIndex = 32;
            this.rateColumn.Width = 30;
            // 
            // checkColumn
            // 
            this.checkColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.checkColumn.AppearanceHeader.Options.UseFont = true;
            this.checkColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.checkColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.checkColumn.Caption = ResourceStrings.GetString2(6093);
            this.checkColumn.ColumnEdit = this.checkRepository;
            this.checkColumn.FieldName = ResourceStrings.GetString2(6093);
            this.checkColumn.MaxWidth = 30;
            this.checkColumn.MinWidth = 30;
            this.checkColumn.Name = ResourceStrings.GetString2(326941);
            this.checkColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.checkColumn.OptionsFilter.FilterBySortField = DefaultBoolean.False;
            this.checkColumn.Visible = true;
            this.checkColumn.VisibleIndex = 33;
            this.checkColumn.Width = 30;
            // 
            // checkRepository
            // 
            this.checkRepository.AutoHeight = false;
            this.checkRepository.Name = ResourceStrings.GetString2(208888);
            // 
            // statusColumn
            // 
            this.statusColumn.AppearanceCell.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.statusColumn.AppearanceCell.Options.UseFont = true;
            this.statusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.statusColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.statusColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.statusColumn.AppearanceHeader.Options.UseFont = true;
            this.statusColumn.Caption = ResourceStrings.GetString2(326966);
            this.statusColumn.FieldName = ResourceStrings.GetString2(326966);
            this.statusColumn.MaxWidth = 50;
            this.statusColumn.MinWidth = 50;
            this.statusColumn.Name = ResourceStrings.GetString2(326977);
            this.statusColumn.OptionsColumn.AllowEdit = false;
            this.statusColumn.OptionsColumn.AllowFocus = false;
            this.statusColumn.OptionsColumn.AllowMove = false;
            this.statusColumn.OptionsColumn.AllowSize = false;
            this.statusColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.statusColumn.Visible = true;
            this.statusColumn.VisibleIndex = SelectColumnIndex;
            this.statusColumn.Width = 50;
            // 
            // noteColumn
            // 
            this.noteColumn.FieldName = ResourceStrings.GetString2(325425);
            this.noteColumn.Name = ResourceStrings.GetString2(327002);
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 1000;
            this.toolTipController.KeepWhileHovered = true;
            this.toolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.ShowCellToolTip);
            // 
            // previousStartField
            // 
            this.previousStartField.AllowEmptyDate = false;
            this.previousStartField.LastHourOfDay = false;
            this.previousStartField.Location = new Point(51, 23);
            this.previousStartField.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.previousStartField.MinDate = new DateTime(0L);
            this.previousStartField.Name = ResourceStrings.GetString2(327027);
            this.previousStartField.TimeVisible = true;
            this.previousStartField.Size = new Size(236, 22);
            this.previousStartField.TabIndex = 9;
            this.previousStartField.Tag = ResourceStrings.GetString2(152820);
            // 
            // previousEndField
            // 
            this.previousEndField.AllowEmptyDate = false;
            this.previousEndField.LastHourOfDay = false;
            this.previousEndField.Location = new Point(51, 49);
            this.previousEndField.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.previousEndField.MinDate = new DateTime(0L);
            this.previousEndField.Name = ResourceStrings.GetString2(327076);
            this.previousEndField.TimeVisible = true;
            this.previousEndField.Size = new Size(236, 22);
            this.previousEndField.TabIndex = 10;
            this.previousEndField.Tag = ResourceStrings.GetString2(152820);
            // 
            // BillingDatesForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1325, 594);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(327125));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(327202);
            this.Text = ResourceStrings.GetString2(20088);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).EndInit();
            this.filterGroup.ResumeLayout(false);
            this.filterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.amountEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.perDiemRateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoFillCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRepository)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
