/*
 * Builds a searchable grid of standard result history rows and lets a user open the order behind
 * one row or the patients behind several. Rows are filtered by an order date range and by the
 * checked ids in two relation selectors, with the bindings set up in ConfigureEditor and the
 * columns and toolbar items added in ConfigureGrid once the grid loads. Creation should go through
 * CreateAsync, which awaits SetLayout so the saved-layout combo box is built and wired to the
 * grid. Selection changes drive which toolbar items show, and both handlers read rows through
 * GetTheSelectedRow.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.ViewModels.Results.Standard;
using LIS.Properties;
using LIS.Utils.DateTimes;
using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

namespace App.Billing
{
    [Area(typeof(ResourceEntry27))]
    internal class ResultHistoryForm : OrderEntryForm
    {
        private const string OrderButtonName = "barButtoneditGridOrder";
        private const string PatientButtonName = "barButtonEditPatient";

        private IContainer components;
        /// <summary>
        /// Hidden by InitializeComponent and shown together with labelLayouts only once SetLayout
        /// runs.
        /// </summary>
        private ExpressCustomLayoutComboBox comboBoxLayouts;
        private LabelControl labelLayouts;

        public ResultHistoryForm()
        {
            InitializeComponent();

            // Limits the test list to items of type Test or Profile before any data is loaded.
            FilterTests(r => r.Type == TestType.Test || r.Type == TestType.Profile);
        }

        /// <summary>
        /// By the code, TestGrid is seeded with the single patient id and PatientGrid with the test
        /// ids, matching how ConfigureEditor binds PatientId to TestGrid and TestId to PatientGrid.
        /// </summary>
        public ResultHistoryForm(int patientId, List<int> testIds, TimeSpan dateRange) : this()
        {
            TestGrid.SyncSelection(new[] {patientId});
            PatientGrid.SyncSelection(testIds);
            // Stretches the end to the last minute of today, so for a Today of midnight the end
            // becomes 23:59 and the rest of today's orders stay in range.
            DateFilter2.EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59);
            
            FilterTests(r => r.Type == TestType.Test || r.Type == TestType.Profile);
        }

        /// <summary>
        /// Runs the constructor and then awaits SetLayout, which a constructor cannot await, so
        /// callers get a form with its layout combo box already built.
        /// </summary>
        public static async Task<ResultHistoryForm> CreateAsync(int patientId, List<int> testIds, TimeSpan dateRange)
        {
            var form = new ResultHistoryForm(patientId, testIds, dateRange);
            await form.SetLayout();

            return form;
        }

        public static async Task<ResultHistoryForm> CreateAsync()
        {
            var form = new ResultHistoryForm();
            await form.SetLayout();

            return form;
        }

        protected override void ConfigureResultHistory()
        {
            // Loads entities with ConfigureEditor as the editor setup, so the date and id bindings
            // and the column setup come from this class.
            LoadEntities<ResultHistoryStandardDTO, ResultHistoryStandardDetails, ResultHistoryStandardGrid>(ConfigureEditor, null, false, true);
            grid.IsAutoRefresh = false;
            grid.ShowRowIndicator = true;
            // Turns off auto-refresh and puts the find panel in the group panel area; the
            // selection hook keeps the toolbar items in step with the selection.
            grid.GridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.GroupPanel;
            grid.ReportType = ReportTypeEnum.ResultHistory;
            grid.SelectionChanged += Grid_SelectionChanged;
        }

        private async Task SetLayout()
        {
            labelLayouts.Visible = true;
            comboBoxLayouts.Visible = true;

            // Handlers are attached before Build is awaited so the combo box can already read and
            // apply grid layouts while it builds.
            comboBoxLayouts.ApplyLayout += ApplyLayout;
            comboBoxLayouts.GetLayout += GetLayout;

            // The grid's current layout is passed in as a byte array alongside the form key.
            await comboBoxLayouts.Build(FormEnum.ResultHistoryStandardList, GetLayout());
        }

        /// <summary>
        /// Serializes the grid view's current layout into a byte array that the combo box can store
        /// and pass back through ApplyLayout.
        /// </summary>
        private byte[] GetLayout()
        {
            var stream = new MemoryStream();
            grid.GridView.SaveLayoutToStream(stream);

            return stream.ToArray();
        }

        private void GetLayout(object sender, LayoutEventArgs e)
        {
            e.Layout = GetLayout();
        }

        private void ApplyLayout(object sender, LayoutEventArgs e)
        {
            using (var stream = new MemoryStream())
            {
                stream.Write(e.Layout, 0, e.Layout.Length);
                // Write leaves the position at the end, so the stream is rewound first; without
                // this the restore would start reading at the end of the stream.
                stream.Seek(0, SeekOrigin.Begin);

                grid.GridView.RestoreLayoutFromStream(stream);
            }
        }

        private void Grid_SelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            UpdateMenuItems();
        }

        /// <summary>
        /// With exactly one row selected both items show; with three selected only the Patient item
        /// shows; with none both are hidden.
        /// </summary>
        private void UpdateMenuItems()
        {
            var selectedCount = grid.SelectedRowCount;
            grid.CurrentSelection.SetColumnsVisible(selectedCount == 1, new[] {"btnOrder"});
            grid.CurrentSelection.SetColumnsVisible(selectedCount >= 1, new[] {"menuItemPatient"});
        }

        private async void MenuItemClick_Order(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the first selected row is used; with no loaded row selected the click does
            // nothing.
            var orderGrid = GetTheSelectedRow().FirstOrDefault();
            if (orderGrid == null) return;

            SplashHelper.ShowSplashForm(this, true, true, "Loading order", "Please wait...", false, false, ParentFormState.Unlocked);

            // The splash stays up while the order form is constructed and is closed just before
            // the order is shown, so it does not cover the form.
            using (var orderForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await orderForm.ShowOrder(this, OrderEditSource.Default, orderGrid.OrderId, true);
            }
        }

        private void MenuItemClick_CustomQuery(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedRows = GetTheSelectedRow().ToList();
            if (!selectedRows.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, "Loading order", null, false, false, ParentFormState.Unlocked);

            // The patient form is given a predicate that keeps only patients whose id appears
            // among the selected rows' patient ids.
            var patientIds = selectedRows.Select(i => i.PatientId);
            using (var form = new PatientForm(t => patientIds.Contains(t.Id)))
            {
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        /// <summary>
        /// Reads the selected row handles, drops rows still arriving from the async source, casts
        /// each remaining row to the thread-safe proxy and unwraps its original row; ToList makes
        /// the result a fixed snapshot.
        /// </summary>
        private IEnumerable<ResultHistoryStandardGrid> GetTheSelectedRow()
        {
            var gridViewResultHistory = grid.GridView;
            return gridViewResultHistory.GetSelectedRows()
                .Select(gridView => gridViewResultHistory.GetRow(gridView))
                .Where(t => !(t is NotLoadedObject))
                .Select(t => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)t)
                ?.OriginalRow as
                    ResultHistoryStandardGrid)
                .ToList();
        }

        private void ConfigureEditor(EntityEditor2<ResultHistoryStandardDTO, ResultHistoryStandardDetails, ResultHistoryStandardGrid> editor)
        {
            // An order with no date, and an empty date editor, both map to
            // DateTimeSqlRange.MinValue before being compared in the range.
            editor.BindRange<DateTime, DateTimeSelector>(
                    ev => ev.OrderDate ?? DateTimeSqlRange.MinValue,
                    DateFilter2.StartEditor,
                    DateFilter2.EndEditor,
                    selector => selector.Value ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindEach<int, RelationSelector>(
                    ev => ev.PatientId,
                    TestGrid,
                    selector => selector.CheckedIds)
                .BindEach<int, RelationSelector>(
                    ev => ev.TestId,
                    PatientGrid,
                    selector => selector.CheckedIds)
                .AddGridLoaded(ConfigureGrid);
        }

        private void ConfigureGrid(EntityGridController<ResultHistoryStandardDTO, ResultHistoryStandardGrid> controller)
        {
            controller
                .AddColumn(r => r.OrderCode, c => c.WithCaption("Order Code"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.OrderDate, c => c.WithCaption("Order Date"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.LastName, c => c.WithCaption("Last Name"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.FirstName, c => c.WithCaption("First Name"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.TestCode, c => c.WithCaption("Test Code"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.TestName, c => c.WithCaption("Test Name"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.ResultFormatted,
                    c => c.WithCaption("Result").WithAllowFilter(false).WithAutoFilter(false).WithAllowSort(false),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.Flag, c => c.WithCaption("Flag"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.Status, c => c.WithCaption("Status"), null,
                    status => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true),
                    null, false, Priority2.None, null, false)
                .AddColumn(r => r.Units, c => c.WithCaption("Units").WithVisible(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn(r => r.BirthDate, c => c.WithCaption("Birth Date").WithVisible(false), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = "btnOrder",
                    Caption = "Order",
                    Image = Resources.edit_oclimg16,
                    ClickEvent = MenuItemClick_Order
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "menuItemPatient",
                    Caption = "Patient",
                    Image = Resources.Patient_img16,
                    ClickEvent = MenuItemClick_CustomQuery
                });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup; it adds the layout label and combo box to PanelContainer, places them
        /// above the grid panel, and leaves both hidden until SetLayout shows them.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ResultHistoryForm));
            comboBoxLayouts = new ExpressCustomLayoutComboBox();
            labelLayouts = new LabelControl();
            ((ISupportInitialize)PanelContainer).BeginInit();
            PanelContainer.SuspendLayout();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            SuspendLayout();
            // 
            // PanelContainer
            // 
            PanelContainer.Appearance.BackColor = Color.White;
            PanelContainer.Appearance.Options.UseBackColor = true;
            PanelContainer.Controls.Add(comboBoxLayouts);
            PanelContainer.Controls.Add(labelLayouts);
            PanelContainer.Controls.SetChildIndex(TestGrid, 0);
            PanelContainer.Controls.SetChildIndex(DateFilter2, 0);
            PanelContainer.Controls.SetChildIndex(PatientGrid, 0);
            PanelContainer.Controls.SetChildIndex(labelLayouts, 0);
            PanelContainer.Controls.SetChildIndex(comboBoxLayouts, 0);
            // 
            // PatientGrid
            // 
            PatientGrid.CheckPanelVisible = true;
            PatientGrid.WarningVisible = true;
            // 
            // TestGrid
            // 
            TestGrid.CheckPanelVisible = true;
            TestGrid.WarningVisible = true;
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // statusSwitcher
            // 
            statusSwitcher.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusSwitcher.Appearance.Options.UseFont = true;
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            grid.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            grid.Appearance.Options.UseFont = true;
            grid.SecondaryPanelVisible = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // comboBoxLayouts
            // 
            comboBoxLayouts.Location = new Point(3, 136);
            comboBoxLayouts.Name = "comboBoxLayouts";
            comboBoxLayouts.Size = new Size(256, 22);
            comboBoxLayouts.TabIndex = 101;
            comboBoxLayouts.Visible = false;
            // 
            // labelLayouts
            // 
            labelLayouts.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelLayouts.Appearance.Options.UseFont = true;
            labelLayouts.Location = new Point(3, 122);
            labelLayouts.Name = "labelLayouts";
            labelLayouts.Size = new Size(61, 13);
            labelLayouts.TabIndex = 100;
            labelLayouts.Text = "Layouts:";
            labelLayouts.Visible = false;
            // 
            // ResultHistoryForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(966, 488);
            IconOptions.Icon = (Icon)resources.GetObject("$this.Icon");
            IconOptions.ShowIcon = false;
            Name = "ResultHistoryForm";
            ((ISupportInitialize)PanelContainer).EndInit();
            PanelContainer.ResumeLayout(false);
            PanelContainer.PerformLayout();
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ResumeLayout(false);
        }
    }
}
