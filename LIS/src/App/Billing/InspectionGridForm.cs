/*
 * Shows an editable grid of inspection records on a scanner form and passes the user's actions on
 * to subscribers. After construction, BindToolbar must be called: it builds the grid for a DTO
 * type, adds a re-edit button and, for orders only, a submenu with result inquiry and resend
 * copies, then wires row selection and reload. The re-edit button raises ResendRequested with the
 * selected ids and then reloads the grid. Each reload asks DataSourceRefreshing for a new data
 * source unless it cancels. reportHost is set by BindToolbar and read by the click and row
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Pickers.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class InspectionGridForm : ScannerForm
    {
        #region Events

        /// <summary>
        /// Returns a Task so the form can await its subscribers before it continues.
        /// </summary>
        public delegate Task SelectedIdsHandler(object sender, List<int> selectedIds);

        #endregion

        #region EventHandler

        /// <summary>
        /// Raised by the re-edit button with the selected row ids; the grid reloads once the
        /// awaited call returns.
        /// </summary>
        public event SelectedIdsHandler ResendRequested;

        #endregion

        #region Delegate

        public delegate Task DataSourceRefreshHandler(object sender, DataSourceChangingArgs args);

        #endregion

        #region EventHandler

        /// <summary>
        /// Raised on every reload; a handler either fills NewDataSource or sets Cancel to keep the
        /// current data.
        /// </summary>
        public event DataSourceRefreshHandler DataSourceRefreshing;

        #endregion

        #region Fields

        /// <summary>
        /// These names are given to the bar items and again to SetColumnsVisibility, so a rename
        /// must change both places.
        /// </summary>
        private const string EditButtonName = "barButtonItemEdit";
        private const string MoreOptionsSubItemName = "barSubItemMoreOptions";
        private const string ResultInquiryItemName = "barSubItemResultInquiry";
        private const string ResendCopiesItemName = "barItemResendAdditionalCopies";

        private readonly EditableInspectionType
            inspectionType;

        /// <summary>
        /// Stays null until BindToolbar runs; the click and row handlers read it without a check,
        /// so they rely on BindToolbar having been called.
        /// </summary>
        private IReportHost reportHost;

        #endregion

        #region Variables

        private System.ComponentModel.IContainer components;

        #endregion

        #region Controls

        private ExpressGridEditEntity gridEditEntity;

        #endregion

        #region Constructors

        public InspectionGridForm(string title,
            EditableInspectionType inspectionType)
        {
            InitializeComponent();

            this.Text = title;

            this.inspectionType = inspectionType;

            #region Designers

            // Runs after InitializeComponent, so it overrides the designer's value of true.
            this.gridEditEntity.ShowRadioButtonFilters = false;

            #endregion
        }

        #endregion

        #region Public functions

        public void BindToolbar<TDto>(
            Action<IGridView<TDto>> configureToolbar)
            where TDto : LISDTO
        {
            // Delegates run in the order they were added, so the caller's configuration runs
            // first, then the edit item, then the order-only items.
            configureToolbar += AddEditItem;

            if (this.inspectionType == EditableInspectionType.Order)
            {
                // The More Options items are added only for orders. OnRowSelected uses
                // the same condition to decide their visibility.
                configureToolbar += AddMoreOptionsItems;
            }

            this.reportHost = this.gridEditEntity.CreateGridBuilder<TDto>(configureToolbar);
            // Clears the selection before RowSelected is subscribed.
            this.gridEditEntity.UnSelectAllRow();
            this.gridEditEntity.RowSelected += OnRowSelected;

            this.gridEditEntity.Reload += OnGridReload;
        }

        #endregion

        #region Events

        private async void OnEditItemClick(object sender, ItemClickEventArgs e)
        {
            // Takes a snapshot of the ids so later changes to the selection don't affect this
            // click.
            var selectedIds = reportHost.SelectedIds.ToList();

            if (selectedIds.Any())
            {
                if (ResendRequested != null)
                {
                    await ResendRequested.Invoke(this, selectedIds);
                }

                // The reload runs even when no one subscribes to ResendRequested.
                OnGridReload(sender, EventArgs.Empty);
            }
        }

        private async void OnGridReload(object sender, EventArgs e)
        {
            var args =
                new DataSourceChangingArgs();

            // Gives the handler the current source so it can compare or reuse it.
            args.OldDataSource = this.gridEditEntity.DataSource;

            if (DataSourceRefreshing != null)
            {
                await DataSourceRefreshing.Invoke(sender, args);
            }

            // If not cancelled, whatever is in NewDataSource is assigned; with no subscriber, that
            // is the args' initial value.
            if (!args.Cancel)
            {
                this.gridEditEntity.DataSource = args.NewDataSource;
            }
        }

        private void OnResultInquiryClick(object sender, ItemClickEventArgs e)
        {
            var selectedIds
                = reportHost.SelectedIds.ToList();

            if (!selectedIds.Any())
            {
                return;
            }

            // The locked splash covers the form while the configurator is built for the selected
            // ids.
            SplashHelper.ShowSplashForm(this, true, true, "Resend" + "Result… " + " (0%)", "Resend Result is on queue…", false, false, ParentFormState.Locked);
            using (var configurator = OrderResultGridConfigurator.CreateForOrderIds(selectedIds))
            {
                // Closed inside the using block, before the dialog opens, so the splash doesn't
                // stay over the dialog.
                SplashHelper.CloseSplash(true);

                var dialogResult = WinFormsHelpers.ShowDialogTracked(configurator, this);
            }
        }

        private async void OnResendAdditionalCopiesClick(object sender, ItemClickEventArgs e)
        {
            var selectedIds = reportHost.SelectedIds.ToList();

            if (!selectedIds.Any())
            {
                return;
            }

            // The splash stays up for the whole service call; the finally block below closes it.
            SplashHelper.ShowSplashForm(this, true, true, "Resend" + "Result… " + " (0%)", "Resend additional copies is on queue…", false, false, ParentFormState.Locked);

            try
            {
                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    // The service call runs off the UI thread so the busy screen can repaint. If it
                    // throws, the busy screen is still closed and the error goes on to the handler.
                    await Task.Run(() => orderService.ResendAdditionalCopies(selectedIds));
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private void OnRowSelected(
            object sender,
            RowselectedEventArgs e)
        {
            var selectedIds = reportHost.SelectedIds.ToList();
            // The edit button is shown only when at least one row is selected.
            reportHost.SetColumnsVisibility(selectedIds.Any(), new[] { EditButtonName });
            // The extra items exist only for orders, so for other types this call
            // always hides them.
            reportHost.SetColumnsVisibility(this.inspectionType == EditableInspectionType.Order && selectedIds.Any(), new[] { MoreOptionsSubItemName, ResultInquiryItemName, ResendCopiesItemName });
        }

        /// <summary>
        /// <see cref="System.Windows.Forms.Form.Dispose(bool)"/>
        /// </summary>
        /// <param name="disposing">
        /// If true, managed resources should be disposed; otherwise, only unmanaged resources should be released.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from the finalizer path.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Layout: a grey header strip 4 pixels tall sits at the top, and the grid fills the
        /// remaining 311 of the 315-pixel client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridEditEntity = new ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.SuspendLayout();
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(800, 4);
            // 
            // xpExpressGridView3
            // 
            this.gridEditEntity.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.c701ae939a047d15f95bc445559cb32e7;
            this.gridEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEditEntity.Location = new System.Drawing.Point(0, 4);
            this.gridEditEntity.Name = "xpExpressGridView3";
            this.gridEditEntity.ReadOnly = false;
            this.gridEditEntity.ShowRadioButtonFilters = true;
            this.gridEditEntity.Size = new System.Drawing.Size(800, 311);
            this.gridEditEntity.TabIndex = 1;
            // 
            // Picker
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 315);
            this.Controls.Add(this.gridEditEntity);
            this.Name = "Picker";
            this.Text = "Picker";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.gridEditEntity, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Adds the re-edit button; OnRowSelected keeps it hidden until rows are selected.
        /// </summary>
        private void AddEditItem<TDto>(IGridView<TDto> gridView) where TDto : LISDTO
        {
            var toolbar = gridView.AddBarItem(

                new LISBarItem()
                {
                    Name = EditButtonName,
                    Image = global::LIS.Properties.Resources.edit_oclimg16,
                    Caption = "Re&edit...(Ctrl+E)",
                    ClickEvent = OnEditItemClick
                }

            );
        }

        /// <summary>
        /// Adds a submenu whose two children act on the selected order ids; OnRowSelected hides all
        /// three items by name.
        /// </summary>
        private void AddMoreOptionsItems<TDto>(IGridView<TDto> gridView) where TDto : LISDTO
        {
            var toolbar = gridView.AddBarItem(

            new LISBarItem()
            {
                Name = MoreOptionsSubItemName,
                Caption = "More more options",
                Children = new List<LISBarItem>()
                {
                    new LISBarItem() { Name = ResultInquiryItemName, Caption = "Result Inquiry...", Image = global::LIS.Properties.Resources.Result_inqyuiry_16, ClickEvent = OnResultInquiryClick },
                    new LISBarItem() { Name = ResendCopiesItemName, Caption = "Resend Additional Copies", ClickEvent = OnResendAdditionalCopiesClick }
                }
            }

            );
        }

    }
}
