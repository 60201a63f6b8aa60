/*
 * Shows the invoices that the lock service reports as locked in a grid, grouped by user, and lets
 * the user unlock them. The constructor creates the lock service and then builds the grid from a
 * first synchronous fetch. Both the grid's reload and the unlock button fetch the list again on a
 * worker thread and rebind the grid. The unlock button stays disabled until a row-selection event
 * reports at least one row. Both fields are set only outside design mode, so the handlers assume
 * the constructor ran fully.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.System;
using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(ResourceEntry11))]
    internal partial class LockedInvoicesForm : ScannerForm
    {
        /// <summary>
        /// Created in InitializeSelf and used by LoadData and ButtonUnlockClick to bind and read
        /// rows.
        /// </summary>
        private IGridPresenter<LockedInvoiceDTO>  _gridEntity;
        private ILockService                      _lockSerivce;

        public LockedInvoicesForm()
        {
            // Controls must exist before InitializeSelf, because it configures gridView and
            // subscribes to its events.
            InitializeComponent();

        	// In the designer the service and data are not available, so setup stops here and both
        	// fields stay null.
        	if (DesignMode)
        		return;

	        this.InitializeLockService();
	        this.InitializeSelf();

        }

        private void InitializeLockService()
        {
	        _lockSerivce = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LockService>();
        }

        private void InitializeSelf()
        {
	        // The first load runs on the UI thread during construction, unlike later reloads.
	        IList<LockedInvoiceDTO> invoices = _lockSerivce.GetLockedInvoices().ToList();

	        _gridEntity = this.gridView.CreateGridBuilder<LockedInvoiceDTO>(view => view
				.SetShowGroupPanel(true)
				.SetAutoFilter(false)
				.SetDataSourceWithType(GridDataSourceType.List, invoices)
				.ConfigureGrid(this.ConfigureColumns));

	        // Looked up by the name "colUsername"; if no column has that name, grouping is skipped
	        // instead of throwing.
	        GridColumn groupColumn = this._gridEntity.GetGridView().Columns
		        .FirstOrDefault(column => column.Name == "colUsername");
	        groupColumn?.Group();

	        this.gridView.RowSelected += this.OnGridRowSelected;
	        this.gridView.Reload += this.OnGridReload;

            // Set after the builder runs, so it overrides the designer value of true.
            this.gridView.ShowRadioButtonFilters = false;
        }

        private void ConfigureColumns(GridColumnBuilder5<LockedInvoiceDTO> columns)
        {
	        // Each column's value lambda reads one property of LockedInvoiceDTO. Entry and Date
	        // sort descending, and FormLog is handed to the builder only for Entry.
	        columns
		        .AddTextColumn(lidto => lidto.Entry,
			        column => column.WithSortOrder(ColumnSortOrder.Descending),
			        null, null, this.FormLog, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.Date,
			        column => column
				        .WithCaption("Date")
				        .WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
				        .WithWidth(150)
				        .WithDisplayFormat("dd.MM.yyyy HH:mm")
				        .WithSortOrder(ColumnSortOrder.Descending),
			        null, dateTime => dateTime.ToLocalTime().ToString("dd.MM.yyyy HH:mm"), null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.Id,
			        column => column.WithCaption("Id").WithVisible(false),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.UserId,
			        column => column.WithCaption("User Id").WithVisible(false),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.Username,
			        column => column.WithCaption("User").WithVisible(true),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.OrderId,
			        column => column.WithCaption("Order Id").WithVisible(false),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.OrderCode,
			        column => column.WithCaption("Order code").WithVisible(false),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.ClientName,
			        column => column.WithCaption("Client").WithVisible(false),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.PayerInfo,
			        column => column.WithCaption("Payer").WithVisible(false),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.PatientLastName,
			        column => column.WithCaption("Last name"),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.PatientFirstName,
			        column => column.WithCaption("First name"),
			        null, null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.PatientBirthdate,
			        column => column.WithCaption("Birthdate"),
			        null, birthdate => birthdate.HasValue ? birthdate.Value.ToString("dd.MM.yyyy") : null, null, null, false, Priority2.None, null, false)
		        .AddTextColumn(lidto => lidto.LockTime,
			        column => column.WithCaption("Lock time").WithVisible(false).HideFromCustomization(),
			        null, lockTime => lockTime.ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss"), null, null, false, Priority2.None, null, false);
        }

        protected override void Dispose(bool disposing)
        {
	        if (disposing)
	        {
		        // The service is disposed only when its runtime type implements IDisposable;
		        // otherwise the cast yields null and nothing happens.
		        this.components?.Dispose();
		        (_lockSerivce as IDisposable)?.Dispose();
	        }

	        base.Dispose(disposing);
        }

        private async void OnGridReload(object sender, EventArgs e)
        {
	        // The splash locks the parent form while data loads.
	        SplashHelper.ShowSplashForm(this, true, true, "Please wait, data loading ...", null, false, false, ParentFormState.Locked);

	        // The finally block closes the splash even when the fetch or the binding throws.
	        try
	        {
		        await Task.Run(() => this.LoadData());
	        }
	        finally
	        {
		        SplashHelper.CloseSplash(true);
	        }
        }

        private void LoadData()
        {
	        // This runs inside Task.Run, so the service call stays off the UI thread.
	        IList<LockedInvoiceDTO> invoices = this._lockSerivce.GetLockedInvoices().ToList();

	        // Binding, read-only state and refresh all touch grid controls, so they run together
	        // through InvokeOnUiThread3 after the fetch finishes.
	        this.InvokeOnUiThread3(() =>
	        {
		        this._gridEntity.BindRows(invoices);
		        this._gridEntity.SetReadOnly(false);
		        this._gridEntity.RefreshView();
	        });
        }

        /// <summary>
        /// Joins the order code and the patient's last and first names into a single line of text
        /// for the given invoice.
        /// </summary>
        private string FormLog(LockedInvoiceDTO lockedInvoice)
        {
            return
                "FormTransactionIdentifier.OrderCode: [" + lockedInvoice.OrderCode +
                "] PatientLastName: [" + lockedInvoice.PatientLastName +
                "] PatientFirstName: [" + lockedInvoice.PatientFirstName;
        }

        private async void ButtonUnlockClick( object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait, data loading ...", "Please wait unlock invoices ...", false, false, ParentFormState.Locked);

            // Ids come from every row GetRows returns, using InvoiceId rather than the hidden Id
            // column.
            IEnumerable<int> invoiceIds = this._gridEntity.GetRows().Select(lidto => lidto.InvoiceId);

            try
            {
                // Unlock must finish before the reload, so the refreshed list no longer includes
                // the invoices just unlocked. If the unlock throws, the reload is skipped but the
                // splash still closes.
                await Task.Run(() =>
				    _lockSerivce.UnlockInvoices(invoiceIds));

                await Task.Run(() => this.LoadData());
            }
            finally
            {
			    SplashHelper.CloseSplash(true);
            }
        }

        private void OnGridRowSelected(object sender, RowselectedEventArgs e)
        {
	        // The designer starts the button disabled; it becomes enabled only when the reported
	        // count is above zero, so with zero rows it stays disabled.
	        this.unlockList.Enabled = e.RowCount > 0;
        }
	}
}
