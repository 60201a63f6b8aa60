/*
 * Holds a few billing helpers for a Windows Forms app. A hold processor keeps the batch processor
 * and transaction list it is built with. Two DTO classes carry code and name values, and the
 * clearing-house one adds more text fields and a set of bill-type ids. A date grid cell and its
 * picker-based editing control let a DataGridView column edit DateTime values: the cell loads the
 * control when editing starts, and the control marks the cell dirty on each change. CSV helpers
 * let the user pick a file and a 1-based column, then read that column from every row, and a month
 * helper sorts months into three groups and turns each group into a day count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#region --> Clases
namespace App.Billing
{
    internal partial class PaymentHoldProcessor
    {
        private readonly IBatchProcessor _batchProcessor;
        /// <summary>
        /// The constructor stores the caller's list reference itself, so later changes the caller
        /// makes to that list are seen here too.
        /// </summary>
        private readonly List<MIVITIX.Core.BusinessLogic.Archive.TransactionManagerViewModel> _transactions;
        private string _batchCheckNumber;
        /// <summary>
        /// Starts as a new empty list for each instance, unlike the two fields above, which come
        /// from the constructor.
        /// </summary>
        private readonly List<MIVITIX.Core.BusinessLogic.Archive.TransactionManagerViewModel> _duplicateTransactions = new List<MIVITIX.Core.BusinessLogic.Archive.TransactionManagerViewModel>();

        public PaymentHoldProcessor(IBatchProcessor batchProcessor, List<MIVITIX.Core.BusinessLogic.Archive.TransactionManagerViewModel> transactions)
        {
            _batchProcessor = batchProcessor;
            _transactions = transactions;
        }
    }
}
#endregion --> Clases
namespace App.Billing
{
    internal class CodeNameDto : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public CodeNameDto()
        {
        }

        /// <summary>
        /// A public field rather than a property, unlike Code and Name; it starts as false.
        /// </summary>
        public bool IsActive;

        private string _code;

        private string _name;
    }
}
namespace App.Billing
{
    internal class ClearingHouseDto : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string ShortName
        {
            get
            {
                return _shortName;
            }

            set
            {
                _shortName = value;
            }
        }

        public string ClearingHouseCode
        {
            get
            {
                return _clearingHouseCode;
            }

            set
            {
                _clearingHouseCode = value;
            }
        }

        public string BillType
        {
            get
            {
                return _billType;
            }
            set
            {
                _billType = value;
            }
        }

        /// <summary>
        /// Holds whatever sequence is assigned; if that is a lazy LINQ query, it is run again on
        /// each enumeration.
        /// </summary>
        public IEnumerable<int> BillTypeIds
        {
            get
            {
                return _billTypeIds;
            }
            set
            {
                _billTypeIds = value;
            }
        }

        public ClearingHouseDto()
        {
        }

        private string _code;

        private string _name;

        private string _shortName;

        private string _clearingHouseCode;

        private string _billType;

        private IEnumerable<int> _billTypeIds;
    }
}
namespace App.Billing
{
    internal class DateTimeGridCell : DataGridViewTextBoxCell
    {
        public DateTimeGridCell()
        {
            // Uses the same resource format as the editing control's CustomFormat, so the
            // displayed text matches the picker.
            Style.Format = ResourceStrings.GetString2(8911);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base call runs first so the grid's editing control is prepared with the incoming
            // style before its value is set below.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DateTimeEditingControl editingControl = DataGridView.EditingControl as DateTimeEditingControl;

            // A null cell value falls back to DefaultNewRowValue, which is the current time at the
            // moment editing starts; any other value is cast straight to DateTime, matching
            // ValueType.
            if (Value == null)
            {
                editingControl.Value = (DateTime)DefaultNewRowValue;
            }
            else
            {
                editingControl.Value = (DateTime)Value;
            }
        }

        /// <summary>
        /// The grid creates an instance of this type as the editing control when a cell in this
        /// column enters edit mode.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(DateTimeEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }

        /// <summary>
        /// Evaluated on every read, so each new row gets the time at which the value was asked for,
        /// not one fixed value.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return DateTime.Now;
            }
        }
    }

    internal class DateTimeEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private DataGridView _dataGridView;

        private bool _valueChanged;

        private int _rowIndex;

        public DateTimeEditingControl()
        {
            // CustomFormat only takes effect when Format is Custom, so this must be set for the
            // format below to apply.
            Format = DateTimePickerFormat.Custom;
            CustomFormat = ResourceStrings.GetString2(8911);
        }

        public object EditingControlFormattedValue
        {
            get
            {
                // Formats with DateTime's default culture-based ToString, not with the picker's
                // CustomFormat.
                return Value.ToString();
            }

            set
            {
                // Non-string values are ignored and leave Value unchanged; a string that
                // DateTime.Parse rejects sets Value to the current time instead of throwing, e.g.
                // "abc" becomes now.
                if (value is String)
                {
                    try
                    {
                        Value = DateTime.Parse((string)value);
                    }
                    catch
                    {
                        Value = DateTime.Now;
                    }
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get
            {
                return _rowIndex;
            }

            set
            {
                _rowIndex = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops modifiers such as Shift before comparing. Arrow, Home,
            // End and page keys always stay with the picker so it can move between date parts; any
            // other key goes to the picker only when the grid does not claim it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Empty, so the selectAll request has no effect.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // False means the grid does not move the control when its value changes.
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return _dataGridView;
            }

            set
            {
                _dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return _valueChanged;
            }

            set
            {
                _valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        /// <summary>
        /// Flags the change and tells the grid its current cell is dirty before raising
        /// ValueChanged, so the grid treats the new date as an edit to commit. This requires
        /// EditingControlDataGridView to be set already.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            _valueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}


namespace LIS.Utils
{
    using MIVITIX.LIS.Logging.NLog;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using CsvHelper;
    using System.Globalization;
    using App.Billing;
    public class CsvUtils
    {
        public CsvUtils()
        {
        }

        // Metodo para leer una columna específica de un CSV
        public static List<string> ReadColumnFromCsv(string filePath, int columnIndex)
        {
            // One entry is added for each row read; no header is read, so the first row is
            // returned like any other.
            var columnValues = new List<string>();

            try
            {
                using (var reader = new StreamReader(filePath))
                using (var csv = new CsvReader(reader, CultureInfo.InvariantCulture))
                {
                    while (csv.Read())
                    {
                        string column = csv.GetField(columnIndex);
                        columnValues.Add(column);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or an index past a row's last field, is
                // logged and gives null rather than a partial list, so callers must tell null
                // apart from an empty list.
                LISLogger.WriteErrorLog(ex, ResourceStrings.GetString2(8956) + ex.Message);
                return null;
            }

            return columnValues;
        }

        // Metodo para crear y utilizar OpenFileDialog para seleccionar un CSV y leer la columna
        public static List<string> GetCsvCodes()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = ResourceStrings.GetString2(9005);
            ofd.Title = ResourceStrings.GetString2(9092);

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string filePath = ofd.FileName;
                // The dialog is shown with the file name and asks for a column number; its 1-based
                // Quantity becomes a 0-based index, e.g. 3 selects index 2.
                var columnSelectionDialog = new QuantityDialog(Path.GetFileName(filePath));
                int selectedColumnIndex;
                if (WinFormsHelpers.ShowDialogTracked(columnSelectionDialog, null) == DialogResult.OK)
                    selectedColumnIndex = columnSelectionDialog.Quantity - 1;
                else
                    return null;
                // Returns null if the read fails, the same result as a cancelled dialog.
                var columnValues = ReadColumnFromCsv(filePath, selectedColumnIndex);
                return columnValues;
            }
            // Null here means the file dialog was cancelled; callers can't tell it apart from a
            // cancelled column dialog or a failed read.
            return null;
        }
    }
}
namespace App.Billing
{
    /// <summary>
    /// Month numbers run from 1 to 12; GetDaysInMonth builds on the other two methods.
    /// </summary>
    internal static class MonthLengths
    {
        #region Methods

        /// <summary>
        /// WorkMode values act only as group labels here: ReadWrite for February, Read for the
        /// 31-day months and Write for the rest.
        /// </summary>
        internal static WorkMode GetMonthLength(int month)
        {
            // Values outside 1 to 12 throw before the switch, so the default branch only sees 4,
            // 6, 9 and 11.
            if (month > 12 || month < 1)
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString2(9127));

            switch (month)
            {
                case 2:
                    return WorkMode.ReadWrite;

                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    return WorkMode.Read;

                default:
                    return WorkMode.Write;
            }
        }

        /// <summary>
        /// The year matters only for February. Example: month 2 with year 8 goes ReadWrite, then
        /// GetFebruaryDays gives 29; month 4 falls to default and gives 30.
        /// </summary>
        internal static int GetDaysInMonth(int month, int year = -1)
        {
            switch (GetMonthLength(month))
            {
                case WorkMode.ReadWrite:
                    return GetFebruaryDays(year);

                case WorkMode.Read:
                    return 31;

                default:
                    return 30;
            }
        }

        internal static int GetFebruaryDays(int year)
        {
            // A negative year, including the default -1, means no year was given and gives 28;
            // otherwise a year divisible by 4 gives 29, e.g. 12 gives 29 and 13 gives 28.
            return year < 0 ? 28 : (year % 4) == 0 ? 29 : 28;
        }

        #endregion Methods
    }
}
