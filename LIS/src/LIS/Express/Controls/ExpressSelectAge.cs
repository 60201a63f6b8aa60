using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.ComplexTypes;

namespace LIS.Express.Controls
{
    public partial class ExpressSelectAge : XtraUserControl
    {
        /// <summary>
        /// Upper bounds are inclusive; the setters and item builders both depend on these values.
        /// </summary>
        private const int MonthsCount = 12;
        private const int DaysCount = 30;
        private const int YearsCount = 120;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressSelectAge"/> class.
        /// </summary>
        public ExpressSelectAge()
        {
            InitializeComponent();
            InitializeDays();
            InitializeMonths();
            InitializeYears();
        }

        /// <summary>
        /// Initializes the days combo box with a range of days.
        /// </summary>
        private void InitializeDays()
        {
            cboDays.Properties.BeginUpdate();
            cboDays.Properties.Items.Clear();

            // Inclusive bound gives 31 items, "00" to "30"; index equals the number, which Clear
            // relies on.
            for (int count = 0; count <= DaysCount; count++)
            {
                cboDays.Properties.Items.Add((count < 10 ? "0" : string.Empty) + count.ToString());
            }
            cboDays.Properties.EndUpdate();

            // Selecting index 0 ("00") means a new control reads as zero rather than unset.
            cboDays.SelectedIndex = 0;
        }

        /// <summary>
        /// Initializes the months combo box with a range of months.
        /// </summary>
        private void InitializeMonths()
        {
            cboMonths.Properties.BeginUpdate();
            cboMonths.Properties.Items.Clear();

            for (int count = 0; count <= MonthsCount; count++)
            {
                cboMonths.Properties.Items.Add((count < 10 ? "0" : string.Empty) + count.ToString());
            }
            cboMonths.Properties.EndUpdate();

            cboMonths.SelectedIndex = 0;
        }

        /// <summary>
        /// Initializes the years combo box with a range of years.
        /// </summary>
        private void InitializeYears()
        {
            cboYears.Properties.BeginUpdate();
            cboYears.Properties.Items.Clear();

            for (int count = 0; count <= YearsCount; count++)
            {
                cboYears.Properties.Items.Add((count < 10 ? "0" : string.Empty) + count.ToString());
            }
            cboYears.Properties.EndUpdate();

            cboYears.SelectedIndex = 0;
        }

        /// <summary>
        /// Gets or sets the age represented by the control.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Age Age
        {
            // Each read parses the combo text, so an item that fails to parse or no selection
            // gives 0 rather than an error.
            get { return new Age { Years = Years, Months = Months, Days = Days }; }
            set
            {
                // Assigned one part at a time; an out-of-range part throws after earlier parts
                // have already changed.
                Years = value.Years ?? 0;
                Months = value.Months ?? 0;
                Days = value.Days ?? 0;
            }
        }

        /// <summary>
        /// Clears the selection in the combo boxes.
        /// </summary>
        public void Clear()
        {
            // Index 0 is "00" in every list, so this resets the age to 0 years, 0 months, 0 days.
            cboYears.SelectedIndex = 0;
            cboMonths.SelectedIndex = 0;
            cboDays.SelectedIndex = 0;
        }

        /// <summary>
        /// Gets or sets the selected number of days.
        /// </summary>
        public int Days
        {
            get
            {
                // TryParse leaves days at 0 when SelectedItem is null or not a number, so an empty
                // selection reads as 0 days.
                var result = int.TryParse((string)cboDays.SelectedItem, out int days);
                return days;
            }
            set
            {
                // Values above DaysCount have no item in the list, so they are rejected here
                // rather than leaving the selection unchanged.
                if (value < 0 || value > DaysCount)
                {
                    throw new ArgumentException("Days");
                }

                // The text must match the padded item form exactly, e.g. 7 becomes "07"; an
                // unpadded "7" would find no item.
                var val = value < 10 ? "0" + value.ToString() : value.ToString();

                cboDays.SelectedItem = val;
            }
        }

        /// <summary>
        /// Gets or sets the selected number of months.
        /// </summary>
        public int Months
        {
            get
            {
                var result = int.TryParse((string)cboMonths.SelectedItem, out int months);
                return months;
            }
            set
            {
                // Allowed range is 0 to 12 inclusive, matching the 13 items built by
                // InitializeMonths.
                if (value < 0 || value > MonthsCount)
                {
                    throw new ArgumentException("Months");
                }

                var val = value < 10 ? "0" + value.ToString() : value.ToString();

                cboMonths.SelectedItem = val;
            }
        }

        /// <summary>
        /// Gets or sets the selected number of years.
        /// </summary>
        public int Years
        {
            get
            {
                var result = int.TryParse((string)cboYears.SelectedItem, out int years);
                return years;
            }
            set
            {
                // Allowed range is 0 to 120 inclusive; only values below 10 get a leading zero, so
                // 100 stays "100".
                if (value < 0 || value > YearsCount)
                {
                    throw new ArgumentException("Years");
                }

                var val = value < 10 ? "0" + value.ToString() : value.ToString();

                cboYears.SelectedItem = val;
            }
        }
    }
}
