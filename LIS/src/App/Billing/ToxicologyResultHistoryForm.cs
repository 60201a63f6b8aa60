/*
 * Provides a DevExpress form that lists toxicology result history for chosen patients, tests and
 * an order-date window, and lets users save and restore grid layouts. The base form calls
 * ConfigureResultHistory, which loads the data. ConfigureEditor ties the date and selection
 * filters to the query, and ConfigureColumns builds the columns and the two toolbar buttons.
 * Callers should build the form through CreateAsync, which awaits the layout picker setup the
 * constructors cannot do. Grid selection changes toggle which toolbar buttons show, and both
 * button handlers read rows through GetSelectedResults.
 */
namespace App.Billing
{
    using System;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using DevExpress.Utils;
    using DevExpress.Data;
    using DevExpress.Data.Async.Helpers;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;

    using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums;

    using LIS.Express.Core;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Controls.ExpressCustomLayoutComBox;
    using LIS.Express.Forms.Orders.Enums;
    using LIS.Express.ViewModels.Results.Toxicology;
    using LIS.Utils.DateTimes;
    using EnumHelper = MIVITIX.Core.BusinessLogic.Utils.EnumHelper;
    using EnumExtensions = MIVITIX.Core.Shared.Utils.EnumUtils;
    using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

    [Area(typeof(ResourceEntry03))]
    internal class ToxicologyResultHistoryForm : OrderEntryForm
    {
        public override string Text
        {
            get
            {
                return "Batch View";
            }
        }

        /// <summary>
        /// These names link the items added in ConfigureColumns to the visibility toggles in
        /// ResultHistory_VisibilityReady, so renaming one without the other leaves a button that
        /// never shows or hides.
        /// </summary>
        private const string BarNameGridOrder = "barButtoneditGridOrder";
        private const string BarNamePatient = "barButtonEditPatient";

        /// <summary>
        /// Result settings from SettingsStore whose verification texts replace the enum display
        /// strings in the Verification column.
        /// </summary>
        private readonly ResultRulesSettings SharedOptions;

        /// <summary>
        /// Display strings of the two ToxicologyRxVerification values, computed once so
        /// GetToxicologyVerification can compare each cell against them.
        /// </summary>
        private readonly string ConsistentToxicology;
        private readonly string InconsisntentToxicology;

        private System.ComponentModel.IContainer components = null;
        private ExpressCustomLayoutComboBox SetGridLayoutComboBox;
        private LabelControl lblGridLayoutName;

        public ToxicologyResultHistoryForm()
        {
            InitializeComponent();

            // The designer creates the form too; returning here skips the settings store and
            // filter setup, leaving SharedOptions and the verification strings unset.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            SharedOptions = SettingsStore.GetResultSetting();

            this.ConsistentToxicology = EnumHelper.ValueToString(ToxicologyRxVerification.Consistent, true);
            this.InconsisntentToxicology = EnumHelper.ValueToString(ToxicologyRxVerification.Inconsistent, true);

            // Restricts the selectable tests to Single and Panel types, comparing as ints because
            // TestType and x.Type are separate enum types.
            this.FilterTests(
                x => (int) x.Type == (int) TestType.Single || (int) x.Type == (int) TestType.Panel);
        }

        public ToxicologyResultHistoryForm(int patientId, List<int> testIds, TimeSpan span) : this()
        {
            // The patient id goes into TestGrid and the test ids into PatientGrid, matching
            // ConfigureEditor, which reads PatientId from TestGrid and TestId from PatientGrid.
            this.TestGrid.SyncSelection(new[] {patientId});
            this.PatientGrid.SyncSelection(testIds);
            // For a span of seven days the window runs from midnight seven days before today to
            // 23:59:00 today.
            this.DateFilter2.StartDate = DateTime.Today - span;
            this.DateFilter2.EndDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 00);
            this.FilterTests(
                x => (int) x.Type == (int) TestType.Single || (int) x.Type == (int) TestType.Panel);
        }

        /// <summary>
        /// Constructors cannot await, so the factory finishes the async layout-picker setup before
        /// handing the form back.
        /// </summary>
        public static async Task<ToxicologyResultHistoryForm> CreateAsync(int patientId, List<int> testIds, TimeSpan span)
        {
            ToxicologyResultHistoryForm frmResultHistoryToxicology = new ToxicologyResultHistoryForm(patientId, testIds, span);
            await frmResultHistoryToxicology.SetLayoutAsync();

            return frmResultHistoryToxicology;
        }

        public static async Task<ToxicologyResultHistoryForm> CreateAsync()
        {
            ToxicologyResultHistoryForm frmResultHistoryToxicology = new ToxicologyResultHistoryForm();
            await frmResultHistoryToxicology.SetLayoutAsync();

            return frmResultHistoryToxicology;
        }

        private string GetReferenceRange(ResultHistoryToxicologyGrid historyRow)
        {
            if (historyRow.ResultType == ResultType.Cutoff)
              return historyRow.CutOff;
            else
              return historyRow.ReferenceRange;
        }

        /// <summary>
        /// Formatter for the Verification column: a Consistent or Inconsistent display string
        /// becomes the wording set in SharedOptions, and any other value, including null, is
        /// returned unchanged.
        /// </summary>
        private String GetToxicologyVerification(string cellValue)
        {
            if(cellValue == ConsistentToxicology)
            {
                return SharedOptions.ConsistentToxicology;
            }
            if(cellValue == InconsisntentToxicology)
            {
                return SharedOptions.InconsistentToxicology;
            }
            return cellValue;
        }

        /// <summary>
        /// Shows the hidden layout label and combo and wires both layout events before Build runs,
        /// passing the grid's current layout as the starting one.
        /// </summary>
        private async Task SetLayoutAsync()
        {
            lblGridLayoutName.Visible = true;
            SetGridLayoutComboBox.Visible = true;
            SetGridLayoutComboBox.ApplyLayout += ComboBox_ApplyLayout;
            SetGridLayoutComboBox.GetLayout += ComboBox_GetLayout;
            await SetGridLayoutComboBox.Build(FormEnum.FormResultHistoryToxicologyForm, GetGridLayout());
        }

        private void ComboBox_GetLayout(object sender, LayoutEventArgs e)
        {
            e.Layout = GetGridLayout();
        }

        /// <summary>
        /// Rewinding after the write is required; without the Seek the restore would start reading
        /// at the end of the stream and find nothing.
        /// </summary>
        private void ComboBox_ApplyLayout(object sender, LayoutEventArgs e)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(e.Layout, 0, e.Layout.Length);
                stream.Seek(0L, SeekOrigin.Begin);
                grid.GridView.RestoreLayoutFromStream(stream);
            }
        }

        /// <summary>
        /// Serialises the grid view's current columns, sorting and grouping into a byte array,
        /// which is the format the layout combo stores and hands back through ApplyLayout.
        /// </summary>
        private byte[] GetGridLayout()
        {
            MemoryStream stream = new MemoryStream();
            grid.GridView.SaveLayoutToStream(stream);
            return stream.ToArray();
        }

        #region Section Form Handlers
        protected override void ConfigureResultHistory()
        {
            // Loads the rows through ConfigureEditor, which binds the filters and registers
            // ConfigureColumns to run once the grid has loaded.
            this.LoadEntities<
                ResultHistoryToxicologyDTO, ResultHistoryToxicologyDetails, ResultHistoryToxicologyGrid>(
                ConfigureEditor, null, false, true);
            // Auto refresh is off, so the grid reloads only when asked rather than on a timer.
            grid.IsAutoRefresh = false;
            grid.ShowRowIndicator = true;
            grid.GridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.GroupPanel;
            grid.ReportType = ReportTypeEnum.Batch;

            // Each selection change re-evaluates which row-dependent toolbar buttons are shown.
            grid.SelectionChanged += DataGridView_AdditionalButtonsContainerClick;
        }

        private void ConfigureEditor(EntityEditor2<ResultHistoryToxicologyDTO, ResultHistoryToxicologyDetails, ResultHistoryToxicologyGrid> editor)
        {
            // A row with no order date and an empty date editor both become
            // DateTimeSqlRange.MinValue, so neither passes a null into the range check.
            editor
                .BindRange<DateTime, DateTimeSelector>(
                    x => x.OrderDate ?? DateTimeSqlRange.MinValue,
                    DateFilter2.StartEditor,
                    DateFilter2.EndEditor,
                    selector => selector.Value ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindEach<int, RelationSelector>(x => x.PatientId, TestGrid, selector => selector.CheckedIds)
                .BindEach<int, RelationSelector>(x => x.TestId, PatientGrid, selector => selector.CheckedIds)
                .AddGridLoaded(ConfigureColumns);
        }

        private void ConfigureColumns(EntityGridController<ResultHistoryToxicologyDTO, ResultHistoryToxicologyGrid> controller)
        {
            // Result, Report As and Verification cannot be filtered or sorted, because they show
            // computed text. Status is rendered through EnumHelper.ValueToString, and Reference
            // Range, Flag, Units and Birth Date start hidden until a layout turns them on.
            controller
                .AddColumn<string>(x => x.OrderCode, c => c.WithCaption("Order Code"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<DateTime?>(x => x.OrderDate, c => c.WithCaption("Order Date"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.LastName, c => c.WithCaption("Last Name"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.FirstName, c => c.WithCaption("First Name"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.TestCode, c => c.WithCaption("Test Code"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.TestName, c => c.WithCaption("Test Name"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.ResultFormatted,
                    c => c.WithCaption("Result").WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.ReportAs,
                    c => c.WithCaption("Report As").WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.CutOff, c => c.WithCaption("Cut Off"), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.ReferenceRange, c => c.WithCaption("Reference Range").WithVisible(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.Flag, c => c.WithCaption("Flag").WithVisible(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.ToxicologyVerificationValue,
                    c => c.WithCaption("Verification").WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false).WithAllowGroup(false),
                    null, GetToxicologyVerification, null, false, Priority2.None, null, false)
                .AddColumn<TestStatus>(x => x.Status, c => c.WithCaption("Status"), null,
                    status => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true), null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.Units, c => c.WithCaption("Units").WithVisible(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn<DateTime?>(x => x.BirthDate, c => c.WithCaption("Birth Date").WithVisible(false), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = BarNameGridOrder,
                    Caption = "Edit Order",
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = ButtonEditOrder_Click
                })
                .AddBarItem(new LISBarItem
                {
                    Name = BarNamePatient,
                    Caption = "View Patient",
                    Image = LIS.Properties.Resources.Patient_img16,
                    ClickEvent = ButtonViewPatient_Click
                });
        }

        private void DataGridView_AdditionalButtonsContainerClick(object sender, SelectedRowsEventArgs e)
        {
            ResultHistory_VisibilityReady();
        }

        /// <summary>
        /// Edit Order needs exactly one row, while View Patient accepts any positive count; with
        /// three rows selected only View Patient is shown, and with none both are hidden.
        /// </summary>
        private void ResultHistory_VisibilityReady()
        {
            int selectedRowsPortion = grid.SelectedRowCount;
            grid.CurrentSelection.SetColumnsVisible(selectedRowsPortion == 1, new[] { BarNameGridOrder });
            grid.CurrentSelection.SetColumnsVisible((selectedRowsPortion >= 1), new[] { BarNamePatient });
        }

        private async void ButtonEditOrder_Click(object sender, ItemClickEventArgs e)
        {
            // Only the first selected row is used; null means nothing usable was selected,
            // including rows not yet loaded.
            ResultHistoryToxicologyGrid result = GetSelectedResults().FirstOrDefault();

            if (result == null) return;

            // The splash covers only the construction of the order editor and is closed before
            // ShowOrder is awaited, so it never sits over the open editor.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), "Opening order...", false, false, ParentFormState.Unlocked);

            using (var orderEditor = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await orderEditor.ShowOrder(this, OrderEditSource.Default, result.OrderId, true);
            }
        }

        private void ButtonViewPatient_Click(object sender, ItemClickEventArgs e)
        {
            // ToList takes the selection once so the Any check and the id projection below work on
            // the same rows.
            IEnumerable<ResultHistoryToxicologyGrid> results = GetSelectedResults().ToList();

            if (!results.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Holds patient ids despite the name. PatientForm is filtered to those ids, and a
            // patient selected on several rows still matches once.
            IEnumerable<int> orders = results.Select(r => r.PatientId);

            using (var dialogFilter = new PatientForm(p => orders.Contains(p.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialogFilter, this);
            }
        }

        /// <summary>
        /// In async server mode the view returns placeholders for rows not yet fetched and proxies
        /// for loaded ones. Placeholders are dropped and each proxy is unwrapped through
        /// OriginalRow, and the as cast yields null for any other row type.
        /// </summary>
        private IEnumerable<ResultHistoryToxicologyGrid> GetSelectedResults()
        {
            var caller = grid.GridView;

            return caller
                    .GetSelectedRows()
                    .Select(i => caller.GetRow(i))
                    .Where(row => !(row is NotLoadedObject))
                    .Select(row => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as ResultHistoryToxicologyGrid)
                    .ToList();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout combo and its label start hidden and are placed above the inherited filters
        /// through SetChildIndex, and SetLayoutAsync makes them visible later.
        /// </summary>
        private void InitializeComponent()
        {
            this.SetGridLayoutComboBox = new ExpressCustomLayoutComboBox();
            this.lblGridLayoutName = new LabelControl();
            ((ISupportInitialize)(this.PanelContainer)).BeginInit();
            this.PanelContainer.SuspendLayout();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelContainer
            // 
            this.PanelContainer.Appearance.BackColor = Color.White;
            this.PanelContainer.Appearance.Options.UseBackColor = true;
            this.PanelContainer.Controls.Add(this.SetGridLayoutComboBox);
            this.PanelContainer.Controls.Add(this.lblGridLayoutName);
            this.PanelContainer.Controls.SetChildIndex(this.TestGrid, 0);
            this.PanelContainer.Controls.SetChildIndex(this.DateFilter2, 0);
            this.PanelContainer.Controls.SetChildIndex(this.PatientGrid, 0);
            this.PanelContainer.Controls.SetChildIndex(this.lblGridLayoutName, 0);
            this.PanelContainer.Controls.SetChildIndex(this.SetGridLayoutComboBox, 0);
            // 
            // PatientGrid
            // 
            this.PatientGrid.CheckPanelVisible = true;
            this.PatientGrid.WarningVisible = true;
            // 
            // TestGrid
            // 
            this.TestGrid.CheckPanelVisible = true;
            this.TestGrid.WarningVisible = true;
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Appearance.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.statusSwitcher.Appearance.Options.UseFont = true;
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.Appearance.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.grid.Appearance.Options.UseFont = true;
            this.grid.SecondaryPanelVisible = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // SetGridLayoutComboBox
            // 
            this.SetGridLayoutComboBox.Location = new Point(3, 136);
            this.SetGridLayoutComboBox.Name = "SetGridLayoutComboBox";
            this.SetGridLayoutComboBox.Size = new Size(256, 22);
            this.SetGridLayoutComboBox.TabIndex = 99;
            this.SetGridLayoutComboBox.Visible = false;
            // 
            // lblGridLayoutName
            // 
            this.lblGridLayoutName.Appearance.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblGridLayoutName.Appearance.Options.UseFont = true;
            this.lblGridLayoutName.Location = new Point(3, 122);
            this.lblGridLayoutName.Name = "lblGridLayoutName";
            this.lblGridLayoutName.Size = new Size(61, 13);
            this.lblGridLayoutName.TabIndex = 98;
            this.lblGridLayoutName.Text = "Grid layout:";
            this.lblGridLayoutName.Visible = false;
            // 
            // ToxicologyResultHistoryForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(966, 488);
            this.IconOptions.ShowIcon = false;
            this.Name = "ToxicologyResultHistoryForm";
            ((ISupportInitialize)(this.PanelContainer)).EndInit();
            this.PanelContainer.ResumeLayout(false);
            this.PanelContainer.PerformLayout();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
