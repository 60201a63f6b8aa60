/*
 * Shows one patient-merge audit entry: labels compare the deleted and the original patient and
 * show who merged them, and a grid lists the change details tied to that merge. Create3 builds the
 * form, fetches the entry off the UI thread through GetMergeAudit, and then FillData fills the
 * labels and hands the detail rows to UpdateDetailGrid. The grid presenter is built in the
 * constructor, before any data arrives, so binding and row reads always have a presenter to use.
 * Selecting a single row enables the Edit bar item, whose handler opens an order, relation or
 * invoice form chosen by the row's LogType. A grid data-change event re-reads the same entry
 * through the stored log id.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class PatientMergeAuditForm : ScannerForm
    {
        /// <summary>
        /// ConfigureDetailGrid registers the Edit bar item under this name, and the row-selection
        /// handler switches it on and off by the same name.
        /// </summary>
        protected const string BarItemEditName = "barItemEdit";

        /// <summary>
        /// Stays 0 until Create3 stores it, and RefreshData reads it to fetch the same entry again.
        /// </summary>
        private int _dataPatientMergeLogId;
        /// <summary>
        /// BindRows and GetRows go through this presenter, so it must be assigned before FillData
        /// or any bar-item click runs.
        /// </summary>
        private IGridPresenter<PatientMergeChangeDetailEntryDTO> _patientMergeChangeDetailGrid;

        /// <summary>
        /// Dispose tolerates this being null because it uses the null-conditional call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelControl panelBackground;
        private PanelControl panelMain;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity gridControlData;
        private PanelControl panelGrid;
        private PanelControl panelPatientInfo;
        private LabelControl lblOriginalPatientTitle;
        private LabelControl lblOriginalPatientClient;
        private LabelControl lblOriginalPatientBirthdate;
        private LabelControl lblDeletedPatientTitle;
        private LabelControl lblOriginalPatientName;
        private LabelControl lblOriginalPatientCode;
        private LabelControl lblDeletedPatientAddress;
        private LabelControl lblDeletedPatientSSN;
        private LabelControl lblDeletedPatientGender;
        private LabelControl lblDeletedPatientCode;
        private LabelControl lblDeletedPatientName;
        private LabelControl lblDeletedPatientClient;
        private LabelControl lblDeletedPatientBirthdate;
        private LabelControl lblOriginalPatientAddress;
        private LabelControl lblOriginalPatientSSN;
        private LabelControl lblOriginalPatientGender;
        private LabelControl lblDeletedPatientAddressLine2;
        private LabelControl lblOriginalPatientAddressLine2;
        private PanelControl panelSeparator;
        private LabelControl lblOriginalPatientAddressTitle;
        private LabelControl lblDeletedPatientAddressTitle;
        private LabelControl lblMergedBy;
        private LabelControl lblMergedByEmployee;
        private LabelControl lblMergedByTitle;

        public bool Updated { get; private set; }

        /// <summary>
        /// Private, so Create3 is the only way to get a form. InitializeComponent must come first
        /// because InitForm builds the grid on the designer-created gridControlData.
        /// </summary>
        private PatientMergeAuditForm()
        {
            InitializeComponent();
            InitForm();
        }

        /// <summary>
        /// Callers get a form only through this async factory, so the labels and grid are never
        /// shown before the audit entry is loaded. The log id is stored only after the fetch
        /// succeeds. If the fetch throws, the returned task faults and the half-built form is never
        /// handed out. FillData runs after the await, so it must resume on the UI thread. That
        /// holds when the factory is awaited from UI code.
        /// </summary>
        public static async Task<PatientMergeAuditForm> Create3(int patientMergeLogId)
        {
            var form = new PatientMergeAuditForm();
            var mergeAudit = await form.GetMergeAudit(patientMergeLogId);
            form._dataPatientMergeLogId = patientMergeLogId;
            form.FillData(mergeAudit);
            return form;
        }

        /// <summary>
        /// The service call runs on a thread-pool thread so the UI stays responsive while the audit
        /// is read. The service instance is created and disposed inside that task, so each call
        /// gets its own instance.
        /// </summary>
        private Task<PatientMergeAuditRelationDTO> GetMergeAudit(int patientMergeLogId)
        {
            var mergeLog = Task.Run(() =>
            {
                // The using block disposes the service when the lambda returns, which is after
                // GetPatientMergeChangeDetails has produced its result.
                using (var patientMergeLogServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientMergeAuditServices>())
                    return patientMergeLogServices.GetPatientMergeChangeDetails(patientMergeLogId);
            });
            // The task is returned without being awaited here, so a service exception surfaces at
            // the caller's await.
            return mergeLog;
        }

        /// <summary>
        /// Interpolation turns null values into empty label text rather than throwing. Names are
        /// shown last name first, for example "Smith John".
        /// </summary>
        private void FillData(PatientMergeAuditRelationDTO log)
        {
            // The code is assigned as is rather than interpolated, so it does not get the
            // null-to-empty conversion the other labels get.
            lblDeletedPatientCode.Text = log.DeletedPatientCode;
            // If one part is null, the space still appears: a last name of "Smith" with a null
            // first name gives "Smith ".
            lblDeletedPatientName.Text = $"{log.DeletedPatientLastName} {log.DeletedPatientFirstName}";
            lblDeletedPatientBirthdate.Text = $"{log.DeletedPatientBirthDate.ToShortDate()}";
            lblDeletedPatientClient.Text = $"{log.DeletedPatientClientName}";
            lblDeletedPatientGender.Text = $"{log.DeletedPatientGender}";
            lblDeletedPatientSSN.Text = $"{log.DeletedPatientSSN}";
            lblDeletedPatientAddress.Text = $"{log.DeletedPatientAddress}";
            lblDeletedPatientAddressLine2.Text = $"{log.DeletedPatientAddressLine2}";
            lblOriginalPatientCode.Text = $"{log.OriginalPatientCode}";
            lblOriginalPatientName.Text = $"{log.OriginalPatientLastName} {log.OriginalPatientFirstName}";
            lblOriginalPatientBirthdate.Text = $"{log.OriginalPatientBirthDate.ToShortDate()}";
            lblOriginalPatientClient.Text = $"{log.OriginalPatientClientName}";
            lblOriginalPatientGender.Text = $"{log.OriginalPatientGender}";
            lblOriginalPatientSSN.Text = $"{log.OriginalPatientSSN}";
            lblOriginalPatientAddress.Text = $"{log.OriginalPatientAddress}";
            lblOriginalPatientAddressLine2.Text = $"{log.OriginalPatientAddressLine2}";
            lblMergedBy.Text = $"{log.UserName}";
            lblMergedByEmployee.Text = $"{log.UserEmployeeName}";
            // The detail rows travel with the same DTO, so one service call fills both the labels
            // and the grid.
            UpdateDetailGrid(log.Relations);
        }

        private void UpdateDetailGrid(List<PatientMergeChangeDetailEntryDTO> orders)
        {
            // The grid starts empty, and this call plus the unselect leave no row selected, so the
            // Edit button stays disabled until the user picks a row.
            _patientMergeChangeDetailGrid.BindRows(orders);
            gridControlData.UnSelectAllRow();
        }

        private void InitForm()
        {
            InitGridAndElements();
        }

        private void InitGridAndElements()
        {
            // ConfigureDetailGrid is passed as the setup callback, and the returned presenter is
            // kept for binding and reading rows.
            _patientMergeChangeDetailGrid = gridControlData.CreateGridBuilder<PatientMergeChangeDetailEntryDTO>(ConfigureDetailGrid);
            // This overrides the designer setting of true, so the radio-button filters stay hidden
            // for this grid.
            gridControlData.ShowRadioButtonFilters = false;
            // InitForm runs only from the constructor, so this handler is attached once per form.
            gridControlData.RowSelected += GridControlData_RowSelected;
        }

        /// <summary>
        /// The data source starts as an empty list, and rows arrive through UpdateDetailGrid. Rows
        /// are sorted by CreatedDate, oldest first, and the user may group them through the group
        /// panel.
        /// </summary>
        private void ConfigureDetailGrid(IGridView<PatientMergeChangeDetailEntryDTO> grid)
        {
            // Only the Date column is given a formatter (FormatDate). Data-change events from the
            // grid call RefreshData, and Edit Order clicks go to BarItemEdit_ItemClick.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<PatientMergeChangeDetailEntryDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(x => x.LogType, column => column.WithCaption("Action"), null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(x => x.CreatedDate, column => column.WithCaption("Date"), null, FormatDate, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Value, column => column.WithCaption("Related Caption"), null, null, null, null, false, Priority2.None, null, false))
                .AddBarItem(new LISBarItem()
                {
                    Name = BarItemEditName,
                    Caption = "Edit Order",
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = BarItemEdit_ItemClick
                })
                .SetShowGroupPanel(true)
                .OnDataChanged(RefreshData)
                .SortBy(x => x.CreatedDate, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// A missing date shows as an empty cell. Present dates are converted to local time before
        /// formatting, so a stored value is shown shifted by the machine's UTC offset.
        /// </summary>
        private static string FormatDate(DateTime? date)
        {
            if (!date.HasValue)
                return string.Empty;
            // For example, a UTC value of 10:00 on a machine at UTC+2 shows as 12:00 in the
            // resource format. A value whose Kind is Local is left unchanged, and an Unspecified
            // value is treated as UTC.
            return date.Value.ToLocalTime().ToString(ResourceStrings.GetString2(146199));
        }

        private void GridControlData_RowSelected(object sender, RowselectedEventArgs e)
        {
            // Edit is enabled only when exactly one row is selected. The literal here must stay
            // equal to BarItemEditName, or the button will not be found.
            gridControlData.SetBarItemEnabled(e.RowCount == 1, new[] { "barItemEdit" });
        }

        private void BarItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the first row is acted on. OwnerId is read as an order, relation or invoice id
            // depending on LogType. EditAssays, RetestOrder and any unlisted type open nothing.
            var selectedOrders = _patientMergeChangeDetailGrid.GetRows();
            // An empty row set returns without opening anything.
            if (!selectedOrders.Any())
                return;

            var order = selectedOrders.First();
            int orderId = order.OwnerId;
            switch (order.LogType)
            {
                case LogType.LoadTestResult:
                    OpenOrderRequisition(orderId);
                    break;
                case LogType.Collection:
                    OpenExpressOrderRequisition(orderId);
                    break;
                case LogType.ChangeOrderStatus:
                    OpenSelectPatient(orderId);
                    break;
                case LogType.Invoice:
                    OpenInvoice(orderId);
                    break;
                case LogType.EditAssays:
                case LogType.RetestOrder:
                    break;
            }
        }

        private async void OpenOrderRequisition(int orderId)
        {
            using (var form = new OrderRequisitionForm2())
            {
                // This method shows no splash of its own and only closes one that may already be
                // open.
                SplashHelper.CloseSplash(true);
                // An id of 0 returns before loading, so the form is created and disposed without
                // being shown.
                if (orderId == 0)
                    return;
                // The await sits inside the using, so the form is disposed only after ShowOrder
                // completes.
                await form.ShowOrder(this, OrderEditSource.Default, orderId, true);
            }
        }

        private async void OpenExpressOrderRequisition(int orderId)
        {
            // The splash locks the parent only while the form is being constructed, and it is
            // closed before the requisition opens.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                // The form is disposed when OpenRequisitionAsync completes.
                await form.OpenRequisitionAsync(orderId, true, this);
            }
        }

        /// <summary>
        /// The splash is closed before the dialog opens, so it cannot cover the modal window.
        /// </summary>
        private async void OpenSelectPatient(int relationId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var form = await SelectPatientForm.CreateAsync();
            // Orders for the relation are loaded before the splash closes, so the dialog opens
            // already filled.
            await form.InitializeOrdersAsync(relationId);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(form, this);
        }

        private async void OpenInvoice(int invoiceId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The invoice form is disposed only after its modal dialog has been closed.
            using (var form = await InvoiceForm3.ConfirmAsync(invoiceId))
            {
                // The splash stays up through ConfirmAsync, so it covers the invoice load and
                // closes just before the dialog opens.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        /// <summary>
        /// This runs when the grid reports a data change. The grid is cleared first, and the entry
        /// is then re-read using the id stored by Create3. Because the method is async void,
        /// exceptions are not returned to the caller.
        /// </summary>
        private async void RefreshData()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);
            // Clearing before the await leaves the grid empty while the fetch runs.
            gridControlData.Clear();
            var mergeLog = await GetMergeAudit(_dataPatientMergeLogId);
            // UpdateDetailGrid rebinds and then unselects all rows, so Edit stays disabled until
            // the user picks a row again.
            UpdateDetailGrid(mergeLog.Relations);
            SplashHelper.CloseSplash(true);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on explicit disposal, not from the
            // finalizer path.
            if (disposing)
            {
                components?.Dispose();
            }
            // The base form releases its own resources on both the disposing and the finalizer
            // path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last-added control backwards, so panelPatientInfo takes the top
        /// 214 pixels of panelMain, the separator the next 5, and panelGrid fills the remaining 257
        /// of its 476. SetChildIndex moves panelMain in front, which makes it dock after the
        /// 4-pixel HeaderPanel: 4 plus 476 equals the client height of 480. Label columns sit at x
        /// 12 (deleted), 340 (original) and 624 (merged by), and FillData replaces their
        /// placeholder texts. The equal minimum and maximum width of 768 lets only the height
        /// change.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientMergeAuditForm));
            this.panelBackground = new PanelControl();
            this.panelMain = new PanelControl();
            this.panelGrid = new PanelControl();
            this.gridControlData = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.panelSeparator = new PanelControl();
            this.panelPatientInfo = new PanelControl();
            this.lblOriginalPatientAddressTitle = new LabelControl();
            this.lblDeletedPatientAddressTitle = new LabelControl();
            this.lblOriginalPatientAddressLine2 = new LabelControl();
            this.lblDeletedPatientAddressLine2 = new LabelControl();
            this.lblDeletedPatientAddress = new LabelControl();
            this.lblDeletedPatientSSN = new LabelControl();
            this.lblDeletedPatientGender = new LabelControl();
            this.lblDeletedPatientCode = new LabelControl();
            this.lblDeletedPatientName = new LabelControl();
            this.lblDeletedPatientClient = new LabelControl();
            this.lblDeletedPatientBirthdate = new LabelControl();
            this.lblOriginalPatientAddress = new LabelControl();
            this.lblOriginalPatientSSN = new LabelControl();
            this.lblOriginalPatientGender = new LabelControl();
            this.lblOriginalPatientCode = new LabelControl();
            this.lblOriginalPatientName = new LabelControl();
            this.lblOriginalPatientTitle = new LabelControl();
            this.lblOriginalPatientClient = new LabelControl();
            this.lblOriginalPatientBirthdate = new LabelControl();
            this.lblDeletedPatientTitle = new LabelControl();
            this.lblMergedByTitle = new LabelControl();
            this.lblMergedBy = new LabelControl();
            this.lblMergedByEmployee = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.panelBackground).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.panelMain).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.panelGrid).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.panelSeparator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.panelPatientInfo).BeginInit();
            this.panelPatientInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(734, 4);
            // 
            // panelBackground
            // 
            this.panelBackground.Appearance.BackColor = Color.White;
            this.panelBackground.Appearance.Options.UseBackColor = true;
            this.panelBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBackground.Dock = DockStyle.Fill;
            this.panelBackground.Location = new Point(0, 0);
            this.panelBackground.Name = ResourceStrings.GetString2(159749);
            this.panelBackground.Size = new Size(644, 161);
            this.panelBackground.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.panelGrid);
            this.panelMain.Controls.Add(this.panelSeparator);
            this.panelMain.Controls.Add(this.panelPatientInfo);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 4);
            this.panelMain.Name = ResourceStrings.GetString2(51543);
            this.panelMain.Size = new Size(734, 476);
            this.panelMain.TabIndex = 2;
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.gridControlData);
            this.panelGrid.Dock = DockStyle.Fill;
            this.panelGrid.Location = new Point(0, 219);
            this.panelGrid.Name = ResourceStrings.GetString2(160553);
            this.panelGrid.Size = new Size(734, 257);
            this.panelGrid.TabIndex = 2;
            // 
            // gridControlData
            // 
            this.gridControlData.CurrentReportType = default(ReportTypeEnum);
            this.gridControlData.DataSource = null;
            this.gridControlData.Dock = DockStyle.Fill;
            this.gridControlData.Location = new Point(0, 0);
            this.gridControlData.Name = ResourceStrings.GetString2(8803);
            this.gridControlData.ReadOnly = false;
            this.gridControlData.ShowRadioButtonFilters = true;
            this.gridControlData.Size = new Size(734, 257);
            this.gridControlData.TabIndex = 0;
            // 
            // panelSeparator
            // 
            this.panelSeparator.Appearance.BackColor = Color.Silver;
            this.panelSeparator.Appearance.Options.UseBackColor = true;
            this.panelSeparator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSeparator.Dock = DockStyle.Top;
            this.panelSeparator.Location = new Point(0, 214);
            this.panelSeparator.Name = ResourceStrings.GetString2(160572);
            this.panelSeparator.Size = new Size(734, 5);
            this.panelSeparator.TabIndex = 3;
            // 
            // panelPatientInfo
            // 
            this.panelPatientInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPatientInfo.Controls.Add(this.lblMergedBy);
            this.panelPatientInfo.Controls.Add(this.lblMergedByEmployee);
            this.panelPatientInfo.Controls.Add(this.lblMergedByTitle);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientAddressTitle);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientAddressTitle);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientAddressLine2);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientAddressLine2);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientAddress);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientSSN);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientGender);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientCode);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientName);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientClient);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientBirthdate);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientAddress);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientSSN);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientGender);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientCode);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientName);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientTitle);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientClient);
            this.panelPatientInfo.Controls.Add(this.lblOriginalPatientBirthdate);
            this.panelPatientInfo.Controls.Add(this.lblDeletedPatientTitle);
            this.panelPatientInfo.Dock = DockStyle.Top;
            this.panelPatientInfo.Location = new Point(0, 0);
            this.panelPatientInfo.Name = ResourceStrings.GetString2(160607);
            this.panelPatientInfo.Size = new Size(734, 214);
            this.panelPatientInfo.TabIndex = 1;
            // 
            // lblOriginalPatientAddressTitle
            // 
            this.lblOriginalPatientAddressTitle.Location = new Point(340, 141);
            this.lblOriginalPatientAddressTitle.Name = ResourceStrings.GetString2(160634);
            this.lblOriginalPatientAddressTitle.Size = new Size(41, 13);
            this.lblOriginalPatientAddressTitle.TabIndex = 26;
            this.lblOriginalPatientAddressTitle.Text = ResourceStrings.GetString2(160661);
            // 
            // lblDeletedPatientAddressTitle
            // 
            this.lblDeletedPatientAddressTitle.Location = new Point(12, 140);
            this.lblDeletedPatientAddressTitle.Name = ResourceStrings.GetString2(160096);
            this.lblDeletedPatientAddressTitle.Size = new Size(41, 13);
            this.lblDeletedPatientAddressTitle.TabIndex = 25;
            this.lblDeletedPatientAddressTitle.Text = ResourceStrings.GetString2(160661);
            // 
            // lblOriginalPatientAddressLine2
            // 
            this.lblOriginalPatientAddressLine2.Location = new Point(340, 169);
            this.lblOriginalPatientAddressLine2.Name = ResourceStrings.GetString2(160678);
            this.lblOriginalPatientAddressLine2.Size = new Size(38, 13);
            this.lblOriginalPatientAddressLine2.TabIndex = 24;
            this.lblOriginalPatientAddressLine2.Text = ResourceStrings.GetString2(160717);
            // 
            // lblDeletedPatientAddressLine2
            // 
            this.lblDeletedPatientAddressLine2.Location = new Point(12, 169);
            this.lblDeletedPatientAddressLine2.Name = ResourceStrings.GetString2(160732);
            this.lblDeletedPatientAddressLine2.Size = new Size(38, 13);
            this.lblDeletedPatientAddressLine2.TabIndex = 23;
            this.lblDeletedPatientAddressLine2.Text = ResourceStrings.GetString2(160717);
            // 
            // lblDeletedPatientAddress
            // 
            this.lblDeletedPatientAddress.Location = new Point(12, 155);
            this.lblDeletedPatientAddress.Name = ResourceStrings.GetString2(160769);
            this.lblDeletedPatientAddress.Size = new Size(38, 13);
            this.lblDeletedPatientAddress.TabIndex = 22;
            this.lblDeletedPatientAddress.Text = ResourceStrings.GetString2(160717);
            // 
            // lblDeletedPatientSSN
            // 
            this.lblDeletedPatientSSN.Location = new Point(12, 122);
            this.lblDeletedPatientSSN.Name = ResourceStrings.GetString2(160804);
            this.lblDeletedPatientSSN.Size = new Size(22, 13);
            this.lblDeletedPatientSSN.TabIndex = 21;
            this.lblDeletedPatientSSN.Text = ResourceStrings.GetString2(151948);
            // 
            // lblDeletedPatientGender
            // 
            this.lblDeletedPatientGender.Location = new Point(12, 103);
            this.lblDeletedPatientGender.Name = ResourceStrings.GetString2(160831);
            this.lblDeletedPatientGender.Size = new Size(35, 13);
            this.lblDeletedPatientGender.TabIndex = 20;
            this.lblDeletedPatientGender.Text = ResourceStrings.GetString2(107056);
            // 
            // lblDeletedPatientCode
            // 
            this.lblDeletedPatientCode.Location = new Point(12, 27);
            this.lblDeletedPatientCode.Name = ResourceStrings.GetString2(160864);
            this.lblDeletedPatientCode.Size = new Size(25, 13);
            this.lblDeletedPatientCode.TabIndex = 19;
            this.lblDeletedPatientCode.Text = ResourceStrings.GetString2(160893);
            // 
            // lblDeletedPatientName
            // 
            this.lblDeletedPatientName.Location = new Point(12, 46);
            this.lblDeletedPatientName.Name = ResourceStrings.GetString2(160902);
            this.lblDeletedPatientName.Size = new Size(28, 13);
            this.lblDeletedPatientName.TabIndex = 18;
            this.lblDeletedPatientName.Text = ResourceStrings.GetString2(160931);
            // 
            // lblDeletedPatientClient
            // 
            this.lblDeletedPatientClient.Location = new Point(12, 84);
            this.lblDeletedPatientClient.Name = ResourceStrings.GetString2(160940);
            this.lblDeletedPatientClient.Size = new Size(26, 13);
            this.lblDeletedPatientClient.TabIndex = 17;
            this.lblDeletedPatientClient.Text = ResourceStrings.GetString2(147337);
            // 
            // lblDeletedPatientBirthdate
            // 
            this.lblDeletedPatientBirthdate.Location = new Point(12, 65);
            this.lblDeletedPatientBirthdate.Name = ResourceStrings.GetString2(160973);
            this.lblDeletedPatientBirthdate.Size = new Size(44, 13);
            this.lblDeletedPatientBirthdate.TabIndex = 16;
            this.lblDeletedPatientBirthdate.Text = ResourceStrings.GetString2(161012);
            // 
            // lblOriginalPatientAddress
            // 
            this.lblOriginalPatientAddress.Location = new Point(340, 155);
            this.lblOriginalPatientAddress.Name = ResourceStrings.GetString2(161031);
            this.lblOriginalPatientAddress.Size = new Size(38, 13);
            this.lblOriginalPatientAddress.TabIndex = 15;
            this.lblOriginalPatientAddress.Text = ResourceStrings.GetString2(160717);
            // 
            // lblOriginalPatientSSN
            // 
            this.lblOriginalPatientSSN.Location = new Point(340, 122);
            this.lblOriginalPatientSSN.Name = ResourceStrings.GetString2(161068);
            this.lblOriginalPatientSSN.Size = new Size(22, 13);
            this.lblOriginalPatientSSN.TabIndex = 14;
            this.lblOriginalPatientSSN.Text = ResourceStrings.GetString2(151948);
            // 
            // lblOriginalPatientGender
            // 
            this.lblOriginalPatientGender.Location = new Point(340, 103);
            this.lblOriginalPatientGender.Name = ResourceStrings.GetString2(161097);
            this.lblOriginalPatientGender.Size = new Size(35, 13);
            this.lblOriginalPatientGender.TabIndex = 13;
            this.lblOriginalPatientGender.Text = ResourceStrings.GetString2(107056);
            // 
            // lblOriginalPatientCode
            // 
            this.lblOriginalPatientCode.Location = new Point(340, 27);
            this.lblOriginalPatientCode.Name = ResourceStrings.GetString2(161132);
            this.lblOriginalPatientCode.Size = new Size(25, 13);
            this.lblOriginalPatientCode.TabIndex = 12;
            this.lblOriginalPatientCode.Text = ResourceStrings.GetString2(160893);
            // 
            // lblOriginalPatientName
            // 
            this.lblOriginalPatientName.Location = new Point(340, 46);
            this.lblOriginalPatientName.Name = ResourceStrings.GetString2(161163);
            this.lblOriginalPatientName.Size = new Size(28, 13);
            this.lblOriginalPatientName.TabIndex = 11;
            this.lblOriginalPatientName.Text = ResourceStrings.GetString2(160931);
            // 
            // lblOriginalPatientTitle
            // 
            this.lblOriginalPatientTitle.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.lblOriginalPatientTitle.Appearance.Options.UseFont = true;
            this.lblOriginalPatientTitle.Location = new Point(340, 8);
            this.lblOriginalPatientTitle.Name = ResourceStrings.GetString2(159249);
            this.lblOriginalPatientTitle.Size = new Size(87, 13);
            this.lblOriginalPatientTitle.TabIndex = 10;
            this.lblOriginalPatientTitle.Text = ResourceStrings.GetString2(161194);
            // 
            // lblOriginalPatientClient
            // 
            this.lblOriginalPatientClient.Location = new Point(340, 84);
            this.lblOriginalPatientClient.Name = ResourceStrings.GetString2(161227);
            this.lblOriginalPatientClient.Size = new Size(26, 13);
            this.lblOriginalPatientClient.TabIndex = 9;
            this.lblOriginalPatientClient.Text = ResourceStrings.GetString2(147337);
            // 
            // lblOriginalPatientBirthdate
            // 
            this.lblOriginalPatientBirthdate.Location = new Point(340, 65);
            this.lblOriginalPatientBirthdate.Name = ResourceStrings.GetString2(161262);
            this.lblOriginalPatientBirthdate.Size = new Size(44, 13);
            this.lblOriginalPatientBirthdate.TabIndex = 8;
            this.lblOriginalPatientBirthdate.Text = ResourceStrings.GetString2(161012);
            // 
            // lblDeletedPatientTitle
            // 
            this.lblDeletedPatientTitle.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.lblDeletedPatientTitle.Appearance.Options.UseFont = true;
            this.lblDeletedPatientTitle.Location = new Point(12, 8);
            this.lblDeletedPatientTitle.Name = ResourceStrings.GetString2(161303);
            this.lblDeletedPatientTitle.Size = new Size(88, 13);
            this.lblDeletedPatientTitle.TabIndex = 7;
            this.lblDeletedPatientTitle.Text = ResourceStrings.GetString2(161346);
            // 
            // lblMergedByTitle
            // 
            this.lblMergedByTitle.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            this.lblMergedByTitle.Appearance.Options.UseFont = true;
            this.lblMergedByTitle.Location = new Point(624, 8);
            this.lblMergedByTitle.Name = ResourceStrings.GetString2(161377);
            this.lblMergedByTitle.Size = new Size(26, 13);
            this.lblMergedByTitle.TabIndex = 27;
            this.lblMergedByTitle.Text = ResourceStrings.GetString2(160123);
            // 
            // lblMergedBy
            // 
            this.lblMergedBy.Location = new Point(624, 27);
            this.lblMergedBy.Name = ResourceStrings.GetString2(161404);
            this.lblMergedBy.Size = new Size(50, 13);
            this.lblMergedBy.TabIndex = 29;
            this.lblMergedBy.Text = ResourceStrings.GetString2(161425);
            // 
            // lblMergedByEmployee
            // 
            this.lblMergedByEmployee.Location = new Point(624, 46);
            this.lblMergedByEmployee.Name = ResourceStrings.GetString2(161442);
            this.lblMergedByEmployee.Size = new Size(28, 13);
            this.lblMergedByEmployee.TabIndex = 28;
            this.lblMergedByEmployee.Text = ResourceStrings.GetString2(160931);
            // 
            // PatientMergeAuditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(734, 480);
            this.Controls.Add(this.panelMain);
            this.FormHelpSection = ErrorCode.Code153;
            this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(161471));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(768, 3000);
            this.MinimumSize = new Size(768, 62);
            this.Name = ResourceStrings.GetString2(161562);
            this.Text = ResourceStrings.GetString2(161619);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.panelBackground).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.panelMain).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.panelGrid).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.panelSeparator).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.panelPatientInfo).EndInit();
            this.panelPatientInfo.ResumeLayout(false);
            this.panelPatientInfo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
