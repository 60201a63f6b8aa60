/*
 * Pairs two date-time editors into a start/end range control that exposes their values, the
 * editors themselves, a shared empty-date setting, a caption and a label width. The constructor
 * routes both editors' DateChanged to the SelectionChanged event. It also hooks the end editor's
 * ValueChanging and DateChanged so that a first end date picked from empty is pushed to 23:59:59
 * of its day. Configure applies optional per-editor bounds, empty-date flags and values, then
 * returns the control for chaining.
 */
using DevExpress.Utils;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressDate;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Billing
{
    partial class DateRangeSelector : ExpressControlBase
    {
        /// <summary>
        /// Holds the end editor's value as captured on ValueChanging; the end-of-day adjustment
        /// runs only while this is null.
        /// </summary>
        private DateTime? _restoreValues;

        public event Action SelectionChanged;

        public DateRangeSelector()
        {
            InitializeComponent();
            this.controlDateRangeSelectorStart.DateChanged += HandleDateChanged;
            this.controlDateRangeSelectorEnd.DateChanged += HandleDateChanged;
            // Subscribed after HandleDateChanged, so the end editor's DateChanged has both
            // handlers attached.
            this.EndEditor.DateChanged += HandleEndDateChanged;
            this.EndEditor.ValueChanging += DateRangeSelector_RestoreValues;
            ResetDates();
        }
        public DateTime? StartDate
        {
            get { return controlDateRangeSelectorStart.Value; }
            set { controlDateRangeSelectorStart.Value = value; }
        }

        public DateTime? EndDate
        {
            get { return controlDateRangeSelectorEnd.Value; }
            set { controlDateRangeSelectorEnd.Value = value; }
        }

        public DateTimeSelector StartEditor
        {
            get { return controlDateRangeSelectorStart; }
        }

        public DateTimeSelector EndEditor
        {
            get { return controlDateRangeSelectorEnd; }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool AllowNullValues
        {
            // Reports true only when both editors allow empty dates; after Configure sets the two
            // flags differently it reads false.
            get { return controlDateRangeSelectorStart.AllowEmptyDate && controlDateRangeSelectorEnd.AllowEmptyDate; }
            set
            {
                controlDateRangeSelectorStart.AllowEmptyDate = value;
                controlDateRangeSelectorEnd.AllowEmptyDate = value;
            }
        }

        [Browsable(true)]
        public string Caption
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public int LabelWidth
        {
            get { return panelLabel.Width; }
            set { panelLabel.Width = value; }
        }
        /// <summary>
        /// A null configuration changes nothing, and each null option keeps the editor's current
        /// bound or value.
        /// </summary>
        public DateRangeSelector Configure(DateRangeSelectorConfiguration configuration)
        {
            if (configuration == null)
                return this;

            controlDateRangeSelectorStart.MinDate = configuration.MinStartDate ?? controlDateRangeSelectorStart.MinDate;
            controlDateRangeSelectorStart.MaxDate = configuration.MaxStartDate ?? controlDateRangeSelectorStart.MaxDate;
            // An unset flag resets to true instead of keeping the current setting, unlike the
            // bounds and value above.
            controlDateRangeSelectorStart.AllowEmptyDate = configuration.StartAllowNullValues ?? true;
            controlDateRangeSelectorStart.Value = configuration.StartDate ?? controlDateRangeSelectorStart.Value;

            controlDateRangeSelectorEnd.MinDate = configuration.MinEndDate ?? controlDateRangeSelectorEnd.MinDate;
            controlDateRangeSelectorEnd.MaxDate = configuration.MaxEndDate ?? controlDateRangeSelectorEnd.MaxDate;
            controlDateRangeSelectorEnd.AllowEmptyDate = configuration.EndAllowNullValues ?? true;
            controlDateRangeSelectorEnd.Value = configuration.EndDate ?? controlDateRangeSelectorEnd.Value;

            return this;
        }
        private void DateRangeSelector_RestoreValues(object sender, EventArgs e)
        {
            _restoreValues = EndEditor.Value;
        }

        private void HandleEndDateChanged(object sender, EventArgs e)
        {
            if (!EndEditor.Value.HasValue)
                return;

            var date = EndEditor.Value;
            // For example, choosing 5 March 10:00 while the prior value was empty stores 5 March
            // 23:59:59; once the prior value is non-null, the chosen time is kept.
            if (_restoreValues == null)
                EndEditor.Value = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, 23, 59, 59);
        }

        private void HandleDateChanged(object sender, EventArgs e)
        {
            // The null check avoids a NullReferenceException when nothing has subscribed.
            if (SelectionChanged != null)
                SelectionChanged();
        }

        public void ResetDates()
        {
            ResetStartDate();
            ResetEndDate();
        }

        public void ResetStartDate()
        {
            // With empty dates disallowed, the start falls back to today at midnight.
            controlDateRangeSelectorStart.SetValue(AllowNullValues ? null : DateTime.Today);
        }

        public void ResetEndDate()
        {
            // With empty dates disallowed, the end becomes today at 23:59:59, so the reset range
            // covers the whole of today.
            controlDateRangeSelectorEnd.SetValue(AllowNullValues ? null : DateTime.Today.Add(new TimeSpan(23, 59, 59)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
