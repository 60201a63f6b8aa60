/*
 * Combines a DevExpress date editor and a time editor into one control whose Value joins the date
 * part of one with the hour and minute of the other. When one editor gets a value while the other
 * is empty, it fills in the other. The time editor's reset button and the popup calendar's clear
 * button both go through SetValue, which gives empty when AllowEmptyDate is set and the current
 * time otherwise. The calendar's MouseDown handler is attached on Popup and detached on CloseUp.
 * Editor changes are passed on through the ValueChanging, DateChanged and TimeChanged events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace App.Billing
{
    internal class DateTimeSelector : UserControl
    {
        public DateTimeSelector()
        {
            InitializeComponent();

            // Only the date editor's changing event is passed on as ValueChanging; time edits
            // raise TimeChanged but never ValueChanging.
            dateEdit1.EditValueChanging += DateEdit1OnEditValueChanging;
        }

        #region Private variables

        /// <summary>
        /// Read by dateEdit1_DateTimeChanged to choose how an empty time is filled: with the date
        /// editor's own time, or with one minute before the next day.
        /// </summary>
        private bool lastHourOfDay;

        private IContainer components;
        private DateEdit dateEdit1;
        private TimeEdit timeEdit;
        private PanelControl xtraScrollableControl2;
        private PanelControl xtraScrollableControl1;

        #endregion

        #region Public Properties

        [Browsable(true)]
        public bool AllowEmptyDate // is nullable
        {
            set
            {
                dateEdit1.Properties.ShowClear = value;
                // Both editors share the setting, but the getter reads only the date editor's
                // flag.
                dateEdit1.Properties.AllowNullInput = value ? DefaultBoolean.True : DefaultBoolean.False;
                timeEdit.Properties.AllowNullInput = value ? DefaultBoolean.True : DefaultBoolean.False;
            }
            get => dateEdit1.Properties.AllowNullInput == DefaultBoolean.True;
        }

        [Browsable(true)]
        public bool TimeVisible // display timeEdit
        {
            set
            {
                timeEdit.Visible = value;
                // The time editor's panel is hidden along with it, so the date panel, docked to
                // fill, takes the freed width.
                xtraScrollableControl2.Visible = value;
                if (value)
                    dateEdit1.Dock = DockStyle.Fill;
            }
            get => timeEdit.Visible;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? Value
        {
            set
            {
                // DateTime.MinValue is treated like null. It clears both editors when empty dates
                // are allowed, and otherwise falls back to today's date with the current time.
                if (value.HasValue && !value.Equals(DateTime.MinValue))
                {
                    dateEdit1.DateTime = value.Value;
                    timeEdit.Time = value.Value;
                }
                else if (AllowEmptyDate)
                {
                    dateEdit1.EditValue = null;
                    timeEdit.EditValue = null;
                }
                else
                {
                    dateEdit1.DateTime = DateTime.Today;
                    timeEdit.Time = DateTime.Now;
                }
            }
            get {
                if (dateEdit1.EditValue != null)
                {
                    // Seconds are always dropped, and an empty time gives noon. A time of 14:37:52
                    // gives 14:37:00 on the chosen date, and no time gives 12:00:00.
                    var minutes = timeEdit.EditValue != null ? timeEdit.Time.Minute : 0;
                    var hour = timeEdit.EditValue != null ? timeEdit.Time.Hour : 12;
                    return new DateTime(dateEdit1.DateTime.Year, dateEdit1.DateTime.Month, dateEdit1.DateTime.Day, hour, minutes, 0);
                }

                // An empty date gives null even when a time is set.
                return null;
            }
        }

        public DateTime MinDate {
            set => dateEdit1.Properties.MinValue = value;
            get => dateEdit1.Properties.MinValue;
        }

        public DateTime MaxDate {
            set => dateEdit1.Properties.MaxValue = value;
            get => dateEdit1.Properties.MaxValue;
        }
        
        [Browsable(false)]
        public bool EditEnabled  // Enabled
        {
            // Reports enabled only when both editors are enabled.
            get => dateEdit1.Enabled && timeEdit.Enabled;
            set => dateEdit1.Enabled = timeEdit.Enabled = value;
        }

        [Browsable(true)]
        public bool LastHourOfDay
        {
            get => lastHourOfDay;
            set => lastHourOfDay = value;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the date and time selected.
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(DateTime? value = null)
        {
            // Called with no argument, this passes null, which clears the editors or falls back to
            // now, depending on AllowEmptyDate.
            Value = value;
        }

        #endregion

        #region Events

        public event ValueChangingHandler ValueChanging;

        public event DateChangedHandler DateChanged;

        public event TimeChangedHandler TimeChanged;

        private void DateEdit1OnEditValueChanging(object sender, ChangingEventArgs e)
        {
            ValueChanging?.Invoke(sender, e);
        }
        
        /// <summary>
        /// Handles a change of the date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateEdit1_DateTimeChanged(object sender, EventArgs e)
        {
            if (timeEdit.EditValue == null)
            {
                if (dateEdit1.EditValue != null)
                {
                    // With LastHourOfDay, a midnight date plus one day minus one minute becomes
                    // 23:59 of that same day. The time is only filled while the time editor is
                    // empty, so a time already chosen is kept.
                    var temp = LastHourOfDay ? dateEdit1.DateTime.AddDays(1).AddMinutes(-1) : dateEdit1.DateTime;
                    timeEdit.Time = temp;
                }
            }

            DateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Handles a change of the time.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void eventhandler_TimeEdit1(object sender, EventArgs e)
        {
            if (dateEdit1.EditValue == null)
            {
                // Setting the date to today lets the Value getter return a result after only a
                // time was entered, since it returns null when there is no date.
                if (timeEdit.EditValue != null)
                    dateEdit1.DateTime = DateTime.Today;
            }

            TimeChanged?.Invoke(sender, e);
        }
        #endregion

        private void timeEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag != null)
            {
                // 16 is the Tag given to the glyph reset button in InitializeComponent. The combo
                // button gets no Tag and is skipped by the null check.
                if ((int)e.Button.Tag == 16)
                {
                    if (AllowEmptyDate)
                        SetValue();
                    else
                        SetValue(DateTime.Now);
                }
            }
        }

        private void dateEdit1_Popup(object sender, EventArgs e)
        {
            // Hook onto the popup calendar MouseDown event.
            IPopupControl popupControl = sender as IPopupControl;
            var popupForm = popupControl?.PopupWindow as PopupDateEditForm;
            if (popupForm == null)
                return;

            // Attached on each open and removed in dateEdit1_CloseUp, so the handler does not pile
            // up over repeated opens of the same calendar.
            popupForm.Calendar.MouseDown += dateEdit1_MouseDown;
        }

        private void dateEdit1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PopupCalendarControl popupControl = sender as PopupCalendarControl;
            if (popupControl == null)
                return;

            var item = popupControl.GetHitInfo(e);
            switch (item.HitTest)
            {
                // The clear button in the popup calendar resets the value: empty when allowed,
                // otherwise now.
                case CalendarHitInfoType.Clear:
                    {
                        if (AllowEmptyDate)
                            SetValue();
                        else
                            SetValue(DateTime.Now);
                        break;
                    }
            }
        }

        private void dateEdit1_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Un-hooks from popup calendar MouseDown event.
            IPopupControl popupControl = sender as IPopupControl;
            var popupForm = popupControl?.PopupWindow as PopupDateEditForm;
            if (popupForm == null)
                return;

            popupForm.Calendar.MouseDown -= dateEdit1_MouseDown;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The date editor fills a left panel with 3 px of right padding, and the time editor sits
        /// in a 95 px right-docked panel inside the 240 by 22 control. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout wrap the settings so they take effect as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            dateEdit1 = new DateEdit();
            timeEdit = new TimeEdit();
            xtraScrollableControl2 = new PanelControl();
            xtraScrollableControl1 = new PanelControl();
            ((ISupportInitialize)dateEdit1.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dateEdit1.Properties).BeginInit();
            ((ISupportInitialize)timeEdit.Properties).BeginInit();
            ((ISupportInitialize)xtraScrollableControl2).BeginInit();
            xtraScrollableControl2.SuspendLayout();
            ((ISupportInitialize)xtraScrollableControl1).BeginInit();
            xtraScrollableControl1.SuspendLayout();
            SuspendLayout();
            // 
            // dateEdit1
            // 
            dateEdit1.Dock = DockStyle.Fill;
            dateEdit1.EditValue = null;
            dateEdit1.Location = new Point(0, 0);
            dateEdit1.Name = ResourceStrings.GetString2(377917);
            dateEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEdit1.Properties.CalendarTimeProperties.AllowNullInput = DefaultBoolean.False;
            dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEdit1.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(13978);
            dateEdit1.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            dateEdit1.Properties.EditFormat.FormatString = ResourceStrings.GetString2(13978);
            dateEdit1.Properties.EditFormat.FormatType = FormatType.DateTime;
            dateEdit1.Properties.Mask.EditMask = ResourceStrings.GetString2(13978);
            dateEdit1.Properties.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            dateEdit1.Properties.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            dateEdit1.Properties.ShowOk = DefaultBoolean.True;
            dateEdit1.Size = new Size(142, 22);
            dateEdit1.TabIndex = 0;
            dateEdit1.DateTimeChanged += dateEdit1_DateTimeChanged;
            dateEdit1.Popup += dateEdit1_Popup;
            dateEdit1.CloseUp += dateEdit1_CloseUp;
            // 
            // timeEdit
            // 
            timeEdit.Dock = DockStyle.Fill;
            timeEdit.EditValue = new DateTime(2019, 10, 31, 0, 0, 0, 0);
            timeEdit.Location = new Point(0, 0);
            timeEdit.Name = ResourceStrings.GetString2(194820);
            editorButtonImageOptions1.Image = global::LIS.Properties.Resources.reset_oclimg16;
            timeEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Glyph, ResourceStrings.GetString2(165043), -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, ResourceStrings.GetString2(194837), 16, null, ToolTipAnchor.Default)});
            timeEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(5935);
            timeEdit.Properties.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            timeEdit.Properties.TimeEditStyle = TimeEditStyle.TouchUI;
            timeEdit.Size = new Size(95, 22);
            timeEdit.TabIndex = 0;
            timeEdit.ButtonClick += timeEdit_ButtonClick;
            timeEdit.EditValueChanged += eventhandler_TimeEdit1;
            // 
            // xtraScrollableControl2
            // 
            xtraScrollableControl2.Appearance.BackColor = Color.Transparent;
            xtraScrollableControl2.Appearance.Options.UseBackColor = true;
            xtraScrollableControl2.BorderStyle = BorderStyles.NoBorder;
            xtraScrollableControl2.Controls.Add(timeEdit);
            xtraScrollableControl2.Dock = DockStyle.Right;
            xtraScrollableControl2.Location = new Point(145, 0);
            xtraScrollableControl2.Name = ResourceStrings.GetString2(384499);
            xtraScrollableControl2.Size = new Size(95, 22);
            xtraScrollableControl2.TabIndex = 16;
            // 
            // xtraScrollableControl1
            // 
            xtraScrollableControl1.Appearance.BackColor = Color.Transparent;
            xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            xtraScrollableControl1.BorderStyle = BorderStyles.NoBorder;
            xtraScrollableControl1.Controls.Add(dateEdit1);
            xtraScrollableControl1.Dock = DockStyle.Fill;
            xtraScrollableControl1.Location = new Point(0, 0);
            xtraScrollableControl1.Name = ResourceStrings.GetString2(169448);
            xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            xtraScrollableControl1.Size = new Size(145, 22);
            xtraScrollableControl1.TabIndex = 15;
            // 
            // DateTimeSelector
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(xtraScrollableControl1);
            Controls.Add(xtraScrollableControl2);
            Name = ResourceStrings.GetString2(384532);
            Size = new Size(240, 22);
            Tag = ResourceStrings.GetString2(152820);
            ((ISupportInitialize)dateEdit1.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dateEdit1.Properties).EndInit();
            ((ISupportInitialize)timeEdit.Properties).EndInit();
            ((ISupportInitialize)xtraScrollableControl2).EndInit();
            xtraScrollableControl2.ResumeLayout(false);
            ((ISupportInitialize)xtraScrollableControl1).EndInit();
            xtraScrollableControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Signatures for the three events passed on by this control. ValueChanging receives the
        /// library's ChangingEventArgs as its EventArgs.
        /// </summary>
        internal delegate void DateChangedHandler(object sender, EventArgs args);

        internal delegate void TimeChangedHandler(object sender, EventArgs args);

        internal delegate void ValueChangingHandler(object sender, EventArgs args);
    }
}
