/*
 * Lets the user pick a client and a start and end date inside one calendar month, then shows a
 * grid of per-day cells for that month in which whole rows or single day cells can be selected.
 * The constructor finds key grid columns, creates the shared BillingOrderDateDTO, calls
 * Populate_DDL_Clients and LoadPatients, and blanks both date pickers. RefreshBillingOrder
 * validates the inputs, sizes the visible day columns through ApplyMonthColumns, copies client and
 * date values into billingOrderDate, then repopulates charges. MonthLength set by
 * ApplyMonthColumns is later written into rows by ToggleRowSelection, so the month must be applied
 * before rows are toggled.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using LIS.Express.Controls.AdvancedLookUpEdit;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Controls.BilltoControl;

namespace App.Billing
{
    [Area(typeof(LocaleEntry65))]
    internal partial class BillingDatesForm : ScannerForm
    {
        #region Constants
        private const string FullNameKey = "FullName";
        private const string BirthDateKey = "BirthDate";
        /// <summary>
        /// Index of the per-row selection flag that ToggleRowSelection flips; it sits just after
        /// the day columns, which occupy indices 3 through 33.
        /// </summary>
        private const int SelectColumnIndex = 34;
        /// <summary>
        /// Index of the column that receives the month's day count when a row is selected;
        /// ResetRowValues writes 0 into it.
        /// </summary>
        private const int MonthLengthColumnIndex = 35;

        #endregion




        #region Private Fields
        /// <summary>
        /// Shared state for the current run: RefreshBillingOrder fills start date, client id and
        /// per-diem rate and zeroes SelectedTotal, while ApplyMonthColumns sets the MonthLength
        /// that row selection copies into the grid.
        /// </summary>
        private MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderDateDTO billingOrderDate;
        private GridColumn clientNameColumn;
        private GridColumn clientCodeColumn;
        private GridColumn fullNameColumn;
        private GridColumn birthDateColumn;
        private GridColumn monthLengthColumn;
        private GridColumn selectColumn;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraGrid.GridControl datesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView datesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn dayOneColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayThreeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayFourColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayFiveColumn;
        private DevExpress.XtraGrid.Columns.GridColumn daySixColumn;
        private DevExpress.XtraGrid.Columns.GridColumn daySevenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayEightColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayNineColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayElevenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwelveColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayThirteenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayFourteenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayFifteenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn daySixteenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn daySeventeenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayEighteenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayNineteenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyOneColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyTwoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyThreeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyFourColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyFiveColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentySixColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentySevenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyEightColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayTwentyNineColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayThirtyColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dayThirtyOneColumn;
        private DevExpress.XtraGrid.Columns.GridColumn totalColumn;
        private DevExpress.XtraGrid.Columns.GridColumn rateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn amountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
        private DevExpress.XtraEditors.LabelControl clientLabel;
        private DevExpress.XtraEditors.LabelControl startDateLabel;
        private DevExpress.XtraEditors.LabelControl monthLabel;
        private DevExpress.XtraEditors.SimpleButton selectAllButton;
        private DevExpress.XtraEditors.SimpleButton resetButton;
        private DevExpress.XtraEditors.CheckEdit autoFillCheck;
        private DevExpress.XtraEditors.LabelControl perDiemLabel;
        private DevExpress.XtraEditors.LabelControl totalLabel;
        private DevExpress.XtraEditors.LabelControl rateLabel;
        private DevExpress.XtraEditors.TextEdit totalEdit;
        private DevExpress.XtraEditors.TextEdit amountEdit;
        private DevExpress.XtraEditors.TextEdit perDiemRateEdit;
        private DevExpress.XtraEditors.GroupControl filterGroup;
        private DevExpress.XtraEditors.SimpleButton generateButton;
        private DevExpress.XtraEditors.SimpleButton printButton;
        private DevExpress.XtraEditors.SimpleButton exportButton;
        private DevExpress.XtraGrid.Columns.GridColumn checkColumn;
        private RepositoryItemCheckEdit checkRepository;
        private ExpressBillToControl billToControl;
        private ExpressAdvancedLookUpControl clientLookUp;
        private GridColumn noteColumn;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.SimpleButton helpButton;
        #endregion

        #region Private Fields
        private DateTimeSelector endDateField;
        private DateTimeSelector startDateField;
        private DateTimeSelector previousStartField;
        private DateTimeSelector previousEndField;
        protected RelationSelector presenter;
        /// <summary>
        /// Each of these row trackers starts at -1 before any row has been recorded.
        /// </summary>
        private int selectedRowIndex = -1;
        private int focusedRowHandle = -1;
        private int lastRowIndex = -1;
        private int editingRowIndex = -1;
        private int pendingRowIndex = -1;

        #endregion




        public BillingDatesForm()
        {
            // Must run first, because the column lookups below read columns that it creates.
            InitializeComponent();
            // Name and birth-date columns are found by field name, but the select and month-length
            // columns are found by fixed index, so reordering the designer's columns changes what
            // SelectColumnIndex and MonthLengthColumnIndex pick up.
            fullNameColumn = datesGridView.Columns[ResourceStrings.GetString2(325408)];
            birthDateColumn = datesGridView.Columns[ResourceStrings.GetString2(161012)];
            selectColumn = datesGridView.Columns[SelectColumnIndex];
            monthLengthColumn = datesGridView.Columns[MonthLengthColumnIndex];
            // Created before any loading, so ApplyMonthColumns and RefreshBillingOrder have an
            // object to write into.
            billingOrderDate = new BillingOrderDateDTO();
            Populate_DDL_Clients();
            LoadPatients();
            // Both pickers accept an empty date and start blank, so ValidateDates reports an error
            // until the user fills both.
            startDateField.AllowEmptyDate = true;
            startDateField.SetValue(null);
            endDateField.AllowEmptyDate = true;
            endDateField.SetValue(null);

            autoFillCheck.Enabled = false;
            // Changes in the bill-to control are routed to OnBillTypeChanged for the life of the
            // form.
            billToControl.BillToChanged += OnBillTypeChanged;
        }

        #region Events




        #region Changed

        /// <summary>
        /// Returns true at once when the grid has no rows; with rows present it shows a
        /// notification and returns true only when the answer is Yes, so callers discard rows only
        /// after confirmation.
        /// </summary>
        private bool ConfirmClearRows()
        {
            if (datesGridView.RowCount != 0)
            {
                if (datesGridView.RowCount > 0)
                {
                    return NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.Yes;
                }

                return false;
            }

            return true;
        }

        #endregion

        #endregion


        #region Private Methods


        /// <summary>
        /// Clears the grid selection and commits it through the presenter, empties the bill-to
        /// control, resets every row's month length and select flag, puts the same resource text
        /// into the three number boxes and unchecks auto-fill. Grid data and date pickers stay as
        /// they are; ClearGridData handles those.
        /// </summary>
        private void ResetForm()
        {
            datesGridView.ClearSelection();
            presenter.CommitSelection();
            billToControl.Clear();
            ResetRowValues();
            totalEdit.Text = ResourceStrings.GetString2(82410);
            amountEdit.Text = ResourceStrings.GetString2(82410);
            perDiemRateEdit.Text = ResourceStrings.GetString2(82410);
            autoFillCheck.Checked = false;
        }

        /// <summary>
        /// Unbinds the grid and blanks both pickers, so the next RefreshBillingOrder fails
        /// validation until new dates are chosen.
        /// </summary>
        private void ClearGridData()
        {
            datesGrid.DataSource = null;
            startDateField.SetValue(null);
            endDateField.SetValue(null);
        }

        private void LoadPatients()
        {
            // The loader gets ApplySort and the initial data gets ApplyPatientSorting, with an
            // empty id list passed to BindLoader.
            presenter.BindLoader<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.Instance.ApplySort).InitializeData<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2>(DelegateCache.Instance.ApplyPatientSorting);
            presenter.ToggleCustomization();
            presenter.CheckPanelVisible = false;
            presenter.WarningVisible = false;



        }

        private void RefreshBillingOrder()
        {
            // Stops with no changes when a date or the client is missing or the dates span two
            // months.
            if (!ValidateInputs()) return;
            // Validation has already required the same month and year, so pairing the start month
            // with the end year names a single month; for example, 5 to 20 February of one year
            // yields month 2 with that year.
            ApplyMonthColumns(startDateField.Value.Value.Month, endDateField.Value.Value.Year);

            // Safe to read only because ValidateInputs confirmed that clientLookUp holds a value.
            var selclient = clientLookUp.GEtSelectedEnTity<ClientDTO>();
            billingOrderDate.StartDate = startDateField.Value.Value;
            billingOrderDate.ClientId = selclient.Id;
            // Each refresh starts the selected total again from 0.
            billingOrderDate.SelectedTotal = 0;
            billingOrderDate.PerdiemRate = selclient.PerDiemRate;
            perDiemRateEdit.Text = selclient.PerDiemRate.ToString(ResourceStrings.GetString2(266481));

            // Runs last, after the DTO already holds the new client, date, rate and month length.
            Populate_ChargesByClientDate();
        }

        #region Helper Methods


        /// <summary>
        /// Columns 31, 32 and 33 hold the day-29, day-30 and day-31 cells, since day d sits at
        /// index d + 2. In the Read case all three are shown and MonthLength becomes 31; in the
        /// Write case only day 31 is hidden and MonthLength becomes 30. Any other value from
        /// GetMonthLength leaves the columns and MonthLength unchanged.
        /// </summary>
        private void ApplyMonthColumns(int month, int year)
        {
            var monthtype = MonthLengths.GetMonthLength(month);
            switch (monthtype)
            {
                case WorkMode.Read:
                    datesGridView.Columns[31].Visible = true;
                    datesGridView.Columns[32].Visible = true;
                    datesGridView.Columns[33].Visible = true;
                    billingOrderDate.MonthLength = 31;
                    break;
                case WorkMode.Write:
                    datesGridView.Columns[31].Visible = true;
                    datesGridView.Columns[32].Visible = true;
                    datesGridView.Columns[33].Visible = false;
                    billingOrderDate.MonthLength = 30;
                    break;
                // For this month type, days 30 and 31 are always hidden. Day 29 is hidden only
                // when GetDaysInMonth returns 28, and shown for a 29-day February.
                case WorkMode.ReadWrite:
                    datesGridView.Columns[33].Visible = false;
                    datesGridView.Columns[32].Visible = false;
                    // For example, if GetDaysInMonth returns 29, column 31 stays visible and
                    // MonthLength becomes 29; with 28 it is hidden and MonthLength becomes 28.
                    int days = MonthLengths.GetDaysInMonth(month, year);
                    if (days == 28)
                    {
                        datesGridView.Columns[31].Visible = false;
                    }
                    else
                    {
                        datesGridView.Columns[31].Visible = true;
                    }
                    billingOrderDate.MonthLength = days;
                    break;
            }
        }

        /// <summary>
        /// Clears errors once, then calls ValidateDates with clearErrors false so that this
        /// clearing is not repeated, then checks the client. Every check runs, so all missing
        /// fields are marked together.
        /// </summary>
        private bool ValidateInputs()
        {
            var valid = true;
            RequiredErrorProvider.Clear();
            if (!ValidateDates(false))
            {
                valid = false;
            }

            if (!clientLookUp.Value.HasValue)
            {
                RequiredErrorProvider.SetError(clientLookUp, LIS.Properties.Resources.RequiredFieldMessage);
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Requires both dates to be set and to share month and year, and attaches any error to the
        /// start field. For example, 30 January to 2 February fails the month check.
        /// </summary>
        private bool ValidateDates(bool clearErrors = true)
        {
            var valid = true;
            if (clearErrors)
            {
                RequiredErrorProvider.Clear();
            }
            // A missing end date is also reported on the start field, not on the end field.
            if (!startDateField.Value.HasValue || !endDateField.Value.HasValue)
            {
                RequiredErrorProvider.SetError(startDateField, LIS.Properties.Resources.RequiredFieldMessage);
                valid = false;
            }
            else if (startDateField.Value.Value.Month != endDateField.Value.Value.Month ||
                startDateField.Value.Value.Year != endDateField.Value.Value.Year)
            {
                RequiredErrorProvider.SetError(startDateField, ResourceStrings.GetString2(325256));
                valid = false;
            }

            return valid;
        }


        private void ResetRowValues()
        {
            // Writes 0 into the month-length column and false into the select column for each
            // index from 0 up to RowCount.
            int index = 0;
            while (index <= datesGridView.RowCount)
            {
                datesGridView.SetRowCellValue(index, monthLengthColumn, 0);
                datesGridView.SetRowCellValue(index, selectColumn, false);
                index++;
            }

        }

        /// <summary>
        /// Flips one cell's selection state, then refreshes the summary for that row only.
        /// </summary>
        private void ToggleCellSelection(int rowHandle, GridColumn column)
        {
            if (!datesGridView.IsCellSelected(rowHandle, column))
            {
                datesGridView.SelectCell(rowHandle, column);
            }
            else
            {
                datesGridView.UnselectCell(rowHandle, column);
            }
            RefreshSelectionSummary(rowHandle);
        }

        private void SetDayCellsSelected(int rowHandle, bool selected)
        {
            // Covers all 31 day columns, including any that ApplyMonthColumns hid for a shorter
            // month.
            for (int i = 3; i <= 33; i++)
            {
                GridColumn column = datesGridView.Columns[i];
                if (selected)
                {
                    datesGridView.SelectCell(rowHandle, column);
                }
                else
                {
                    datesGridView.UnselectCell(rowHandle, column);
                }
            }
        }

        /// <summary>
        /// The select cell is cast straight to bool, so it must hold a bool value, such as the
        /// false written by ResetRowValues. The method flips the flag, selects or unselects every
        /// day cell to match, writes MonthLength as text when the row is selected or the resource
        /// text when it is cleared, then recomputes the totals.
        /// </summary>
        private void ToggleRowSelection(int rowHandle)
        {
            bool value = !((bool)datesGridView.GetRowCellValue(rowHandle, selectColumn));
            datesGridView.SetRowCellValue(rowHandle, selectColumn, value);
            SetDayCellsSelected(rowHandle, value);
            if (value)
            {
                datesGridView.SetRowCellValue(rowHandle, monthLengthColumn, billingOrderDate.MonthLength.ToString());
            }
            else
            {
                datesGridView.SetRowCellValue(rowHandle, monthLengthColumn, ResourceStrings.GetString2(82410));
            }
            UpdateTotals();
        }



        #endregion
        #endregion

    }
}
