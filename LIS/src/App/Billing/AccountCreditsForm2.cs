/*
 * Lets the user pick an optional from/to date range, checks it, loads client credits on a worker
 * thread through a service, and binds them to a read-only grid. The constructor builds the grid
 * through a builder callback that defines the columns, a data-changed reload and a bar menu with
 * one child item. After that it resets the view. Row selection shows that item only when exactly
 * one row is selected. Search and reload both show a splash, await the load, bind rows, clear
 * selection and close the splash in a finally block; the item opens a modal account view for the
 * selected row.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountCredits;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountCredits;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry41))]
    internal partial class AccountCreditsForm2 : ScannerForm
    {
        #region Fields

        /// <summary>
        /// The bar item is found by this name, while MenuButtonName is what SetColumnsVisibility
        /// uses to show or hide the child item.
        /// </summary>
        private const string MoreOptionsBarName = "barMoreOptions";
        private const string MenuButtonName = "btnAccountManagement";

        /// <summary>
        /// Assigned in InitializeGridControl and used by every later step, so it stays null until
        /// that method has run.
        /// </summary>
        private IGridPresenter<ClientCreditsDTO> gridDataSource;

        #endregion

        #region Constructors

        public AccountCreditsForm2()
        {
            InitializeComponent();

            // When DesignMode is true, grid building and the view reset are skipped, leaving only
            // the designer layout.
            if (DesignMode)
            {
                return;
            }

            // Order matters: InitializeView calls gridDataSource.SetColumnsVisibility, which needs
            // the presenter created here.
            InitializeGridControl();
            InitializeView();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes grid control buttons.
        /// </summary>
        private void InitializeGridControl()
        {
            // The builder invokes ConfigureGridView with the grid view and returns the presenter
            // that later binds rows and toggles the menu item.
            gridDataSource = expressGridEditEntity.CreateGridBuilder<ClientCreditsDTO>(ConfigureGridView);

            // Hooks selection changes so the menu item's visibility follows how many rows are
            // selected.
            expressGridEditEntity.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(ApplyRowSelectionVaidation);
        }

        /// <summary>
        /// Configures grid columns, menu buttons and data reload.
        /// </summary>
        /// <param name="gridView"></param>
        private void ConfigureGridView(IGridView<ClientCreditsDTO> gridView)
        {
            // The grid starts bound to an empty list. Id is hidden and kept out of column
            // customization, and OnDataChanged reloads every credit with no date bounds through
            // ReloadGridData.
            gridView.SetDataSourceWithType(GridDataSourceType.List, new List<ClientCreditsDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(x => x.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Address, column => column.WithCaption(ResourceStrings.GetString2(160717)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.City, column => column.WithCaption(ResourceStrings.GetString2(285799)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.State, column => column.WithCaption(ResourceStrings.GetString2(285700)), null, null, null, null, false, Priority2.None, null, false)
                    .AddFormattedTextColumn(x => x.Amount, column => column.WithCaption(ResourceStrings.GetString2(170995)), null, null, null))
                .SetShowGroupPanel(true)
                .OnDataChanged(ReloadGridData)
                .AddBarItem(new LISBarItem
                {
                    Name = MoreOptionsBarName,
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Uses the same constant that InitializeView and
                            // ApplyRowSelectionVaidation pass to SetColumnsVisibility, so the name
                            // and the toggling stay in step.
                            Name = MenuButtonName,
                            Caption = ResourceStrings.GetString2(119186),
                            Image = Resources.Account,
                            ClickEvent = btnViewClientAccounts_Click
                        }
                    }
                })
                .SetAutoFilter(false);
        }

        /// <summary>
        /// Initializes view by clearing from and to date controls and disabling context menu buttons.
        /// </summary>
        private void InitializeView()
        {
            // Null dates mean no bound, so a search right after a reset passes null for both ends.
            dateRangeControl1.SetValue(null);
            dateRangeControl2.SetValue(null);

            SetFromAndToDatePickerErrorAndToolTips();

            // Clearing the grid leaves no row selected, so the menu item is hidden to match.
            expressGridEditEntity.Clear();

            gridDataSource.SetColumnsVisibility(false, new string[] { MenuButtonName });
        }

        /// <summary>
        /// Validates from and to date range.
        /// </summary>
        /// <returns></returns>
        private bool ApplyDateRangeValidation()
        {
            // Earlier errors are cleared first, so a range the user has corrected does not keep
            // its old error marks.
            SetFromAndToDatePickerErrorAndToolTips();

            bool isValid = true;

            // The check runs only when both ends are set, so open-ended ranges always pass. With
            // from on day 10 and to on day 5, both pickers get the error and the result is false.
            // Equal days pass, because the test is a strict greater-than.
            if (dateRangeControl1.Value.HasValue && dateRangeControl2.Value.HasValue)
            {
                if (dateRangeControl1.Value.Value > dateRangeControl2.Value.Value)
                {
                    SetFieldError(dateRangeControl1, ReviewStage.Submitted, Resources.DateRangeStartDateGreaterThanEndDate, ErrorIconAlignment.MiddleLeft);
                    SetFieldError(dateRangeControl2, ReviewStage.Submitted, Resources.DateRangeStartDateGreaterThanEndDate, ErrorIconAlignment.MiddleLeft);

                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Clears from and to date picker errors and tool tips.
        /// </summary>
        private void SetFromAndToDatePickerErrorAndToolTips()
        {
            ClearFieldError(dateRangeControl1);
            ClearFieldError(dateRangeControl2);
        }

        /// <summary>
        /// Reloads all client credits into the grid.
        /// </summary>
        private async void ReloadGridData()
        {
            // This is async void, so an exception from the load is not returned to the caller; the
            // splash is closed in finally.
            SplashHelper.ShowSplashForm(this, true, true, "Loading, please wait...", null, false, false, ParentFormState.Unlocked);

            try
            {
                // Passing null for both dates loads credits without any date bounds. Selection is
                // then cleared, which also hides the menu item through the selection handler.
                gridDataSource.BindRows(await LoadGridDataAsync(null, null));
                expressGridEditEntity.UnSelectAllRow();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Loads grid data asynchronously, by calling clients credits service.
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        private async Task<List<ClientCreditsDTO>> LoadGridDataAsync(DateTime? fromDate, DateTime? toDate)
        {
            // Task.Run moves the service call off the UI thread. The service is created and
            // disposed inside the task, so each load gets its own instance.
            return await Task.Run(() =>
            {
                AccountCreditsService creditsService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AccountCreditsService>();

                using (creditsService)
                {
                    return creditsService.GetClientCredits(fromDate, toDate);
                }
            });
        }

        /// <summary>
        /// Handles Search button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnSearch_ClickAsync(object sender, EventArgs e)
        {
            // A failed check returns before the splash is shown, so no splash is left open.
            if (ApplyDateRangeValidation() == false)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, "Loading, please wait...", null, false, false, ParentFormState.Unlocked);

            try
            {
                // Either picker value may be null and is passed on as an open bound.
                gridDataSource.BindRows(await LoadGridDataAsync(dateRangeControl1.Value, dateRangeControl2.Value));
                expressGridEditEntity.UnSelectAllRow();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Handles Reset button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            InitializeView();
        }


        /// <summary>
        /// Opens the account management view for the selected client.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewClientAccounts_Click(object sender, ItemClickEventArgs e)
        {
            // Only the first row id is used. FirstOrDefault gives 0 when there are no ids, and 0
            // is taken to mean no selection.
            int accountId = gridDataSource.GetRowIds().FirstOrDefault();
            if (accountId == 0) { return; }

            SplashHelper.ShowSplashForm(this, true, true, "Loading, please wait...", null, false, false, ParentFormState.Unlocked);

            using (var viewClientAccountBalanceManager = new AccountManagementClientTransactionsView(accountId))
            {
                // The splash is closed after the view is built but before ShowDialog, which blocks
                // until the user closes the view. The using block disposes the view afterwards.
                SplashHelper.CloseSplash(true);
                viewClientAccountBalanceManager.ShowDialog(this);
            }
        }

        /// <summary>
        /// Event handler function for grid row selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyRowSelectionVaidation(object sender, RowselectedEventArgs e)
        {
            // Zero rows or several rows hide the item, because it acts on only one account.
            bool isEnableMenu = e.RowCount == 1;

            gridDataSource.SetColumnsVisibility(isEnableMenu, new string[] { MenuButtonName });
        }


         #endregion
    }
}
