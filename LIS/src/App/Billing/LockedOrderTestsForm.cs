/*
 * Shows the order tests that the lock service reports as locked in an editable grid, and lets the
 * user release them. The constructor creates the lock service first, because the grid setup that
 * follows loads its first rows from that service on the UI thread. Later reloads come from the
 * grid's Reload event or from an unlock. Each fetches the list on a worker thread, rebinds the
 * grid on the UI thread, and shows a splash while it waits. The unlock button is enabled only
 * while the grid reports selected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.System;
using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    [Area(typeof(ResourceEntry11))]
    internal partial class LockedOrderTestsForm : ScannerForm
    {
        #region Private Fields

        /// <summary>
        /// Typed presenter returned by the grid builder, used later to read rows, rebind data and
        /// refresh the view.
        /// </summary>
        private IGridPresenter<LockedOrderTestDTO> grdUnpositionedTests;

        /// <summary>
        /// Created in initializeServices and left null when the form is built in design mode.
        /// </summary>
        private ILockService lockService;

        #endregion Private Fields

        #region Public Constructors

        public LockedOrderTestsForm()
        {
            InitializeComponent();
            // In design mode the form skips service creation and data loading, so lockService and
            // grdUnpositionedTests stay null.
            if (DesignMode) return;

            initializeServices();
            initializeSubscriptions();
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// The lock service is disposed only if its runtime type implements IDisposable. When
        /// lockService is null the cast yields null and the conditional call does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                (lockService as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void initializeServices()
        {
            // Must run before initializeSubscriptions, whose first statement queries this service.
            lockService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LockService>();
        }

        /// <summary>
        /// Builds the text shown in the Entry column; for order code A1, last name B and first name
        /// C it returns "Order Code: A1, Patient Last Name: B, Patient First Name: C".
        /// </summary>
        private string lockedM2MOrderTestInfo_GridCustomColumnFormatting(LockedOrderTestDTO arg) => $"Order Code: {arg.OrderCode}, Patient Last Name: {arg.PatientLastName}, Patient First Name: {arg.PatientFirstName}";

        /// <summary>
        /// Loads the initial list on the calling thread and defines the columns. The Entry column
        /// is sorted descending and the birthdate is formatted yyyy-MM-dd, left empty when null.
        /// The lock time is converted to local time before formatting. The method then wires the
        /// reload and selection events.
        /// </summary>
        private void initializeSubscriptions()
        {
            //get locked order tests
            var lockedM2MOrderTestInfo_GridColumns = lockService.GetLockedM2MOrderTests().ToList();

            //initialize grid
            grdUnpositionedTests = gridEntity.CreateGridBuilder<LockedOrderTestDTO>(gridView => gridView
                  .SetShowGroupPanel(true)
                  .SetAutoFilter(false)
                  .SetDataSourceWithType(GridDataSourceType.List, lockedM2MOrderTestInfo_GridColumns)
                  .ConfigureGrid(columns => columns
                      .AddTextColumn(x => x.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, lockedM2MOrderTestInfo_GridCustomColumnFormatting, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.UserId, column => column.WithCaption(ResourceStrings.GetString2(206428)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.Username, column => column.WithCaption(ResourceStrings.GetString2(205119)).WithVisible(true), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.OrderId, column => column.WithCaption(ResourceStrings.GetString2(392964)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.OrderTestId, column => column.WithCaption(ResourceStrings.GetString2(393139)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.OrderCode, column => column.WithCaption(ResourceStrings.GetString2(6824)), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.ClientCode, column => column.WithCaption(ResourceStrings.GetString2(6612)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.ClientName, column => column.WithCaption(ResourceStrings.GetString2(6589)), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.PatientLastName, column => column.WithCaption(ResourceStrings.GetString2(392981)), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.PatientFirstName, column => column.WithCaption(ResourceStrings.GetString2(393014)), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.PatientBirthdate, column => column.WithCaption(ResourceStrings.GetString2(269344)), null, x => x?.ToString("yyyy-MM-dd"), null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.LockTime, column => column.WithCaption(ResourceStrings.GetString2(393049)).WithVisible(false).HideFromCustomization(), null, x => x.ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss"), null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.TestName, column => column.WithCaption("Test"), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.TestType, column => column.WithCaption(ResourceStrings.GetString2(172760)), null, null, null, null, false, Priority2.None, null, false)
                      .AddTextColumn(x => x.Status, column => column.WithCaption("Test Status"), null, null, null, null, false, Priority2.None, null, false)));
            // Groups the view by the column whose name matches this resource string; if no column
            // matches, FirstOrDefault returns null and no grouping is applied.
            grdUnpositionedTests.GetGridView().Columns.FirstOrDefault(column => column.Name == ResourceStrings.GetString2(393085))?.Group();
            // The splash is shown before the background reload and closed after the awaited task,
            // so it stays up for the whole reload.
            gridEntity.Reload += async (o, e) =>
            {
                SplashHelper.ShowSplashForm(this, true, true, "Reloading manual tests from locks", null, false, false, ParentFormState.Unlocked);
                try
                {
                    // The service query runs on a worker thread; reloadLockedOrderTests hands the
                    // grid update back to the UI thread itself.
                    await Task.Run(() => reloadLockedOrderTests());
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            };
            gridEntity.RowSelected += (s, ee) =>
            {
                // At least one selected row enables the button, and a count of zero disables it
                // again.
                btnRefreshManualTests.Enabled = ee.RowCount > 0;
            };
            // Overrides the designer's true setting once the grid has been built.
            gridEntity.ShowRadioButtonFilters = false;
        }

        /// <summary>
        /// Called inside Task.Run, so the service query runs off the UI thread, and ToList
        /// materializes the result there before any grid work.
        /// </summary>
        private void reloadLockedOrderTests()
        {
            var lockedOrderTests = lockService.GetLockedM2MOrderTests().ToList();
            // Rebinding, the read-only reset and the refresh touch the grid, so they are passed to
            // InvokeOnUiThread3 instead of running on the worker thread.
            InvokeOnUiThread3(() =>
            {
                grdUnpositionedTests.BindRows(lockedOrderTests);
                grdUnpositionedTests.SetReadOnly(false);
                grdUnpositionedTests.RefreshView();
            });
        }

        /// <summary>
        /// async void is used because this is an event handler. Exceptions from the awaited tasks
        /// surface on the UI thread after the splash is closed.
        /// </summary>
        private async void btnUnlockSelectedManualTests_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Reloading manual tests from locks", "(Unlocking selected manual tests)", false, false, ParentFormState.Unlocked);
            // Select is lazy, so the OrderTestId values are read only when the sequence is
            // enumerated, not at this line.
            IEnumerable<int> testIds = grdUnpositionedTests.GetRows().Select(x => x.OrderTestId);
            try
            {
                // The unlock call returns before the reload starts, so the reload reads the lock
                // state after the unlock.
                await Task.Run(() => lockService.UnlockOrderTests(testIds));
                await Task.Run(() => reloadLockedOrderTests());
            }
            finally
            {
                // Closing in finally keeps the splash from staying open when the unlock or the
                // reload throws.
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion Private Methods
    }
}
