/*
 * A composite WinForms control that shows hours, minutes and seconds in three DevExpress spin
 * boxes with labels, and exposes each part as an int property. Each setter checks its range and
 * throws ArgumentException before touching the spin box. Each getter casts the spin box's decimal
 * back to int. InitializeComponent sets each spin box's MaxValue from the same constants the
 * setters check, so the typed property and the UI share one upper bound.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace App.Billing
{
    /// <summary>
    /// Three spin boxes for hours, minutes and seconds, each value kept as a whole number within
    /// its own range.
    /// </summary>
    internal class TimeSpanEditor: LIS.Express.Controls.ExpressControlBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl _minutesLabel;
        private DevExpress.XtraEditors.LabelControl _hoursLabel;
        private DevExpress.XtraEditors.LabelControl _secondsLabel;
        private DevExpress.XtraEditors.SpinEdit _minutesEdit;
        private DevExpress.XtraEditors.SpinEdit _hoursEdit;
        private DevExpress.XtraEditors.SpinEdit _secondsEdit;

        /// <summary>
        /// The setter checks and the spin boxes' MaxValue both read these constants, so changing
        /// one moves both the property limit and the UI limit.
        /// </summary>
        private const int MaxMinutes = 60;
        private const int MaxHours = 23;

        private const int MaxSeconds = 59;


        public TimeSpanEditor()
        {
            // The child controls exist only after this call, so no property accessor may run
            // before it.
            InitializeComponent();
        }



        public void Reset()
        {
            int b;

            // The chained assignment sets Seconds, then b, then Hours to zero, and b then zeroes
            // Minutes, so all three parts end at zero.
            Hours = b = Seconds = 0;
            Minutes = b;
        }

        [System.ComponentModel.Browsable(true)]
        public int Minutes
        {
            get
            {
                // The spin box stores a decimal; IsFloatValue is false, so the cast drops no
                // fraction.
                return (int)_minutesEdit.Value;
            }
            set
            {
                // Minutes accepts 0 through MaxMinutes inclusive; for example, setting 61 throws
                // and leaves the previous value shown.
                if (value < 0 || value > MaxMinutes)
                {
                    throw new ArgumentException(ResourceStrings.GetString2(383736));
                }

                _minutesEdit.Value = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int Hours
        {
            get
            {
                return (int)_hoursEdit.Value;
            }
            set
            {
                // Hours accepts 0 to 23; anything outside throws before the spin box changes, so a
                // failed set leaves the old value in place.
                if (value < 0 || value > MaxHours)
                {
                    throw new ArgumentException(ResourceStrings.GetString2(383801));
                }

                _hoursEdit.Value = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int Seconds
        {
            get
            {
                return (int)_secondsEdit.Value;
            }
            set
            {
                // Seconds accepts 0 through 59; setting 60 throws before the spin box changes.
                if (value < 0 || value > MaxSeconds)
                {
                    throw new ArgumentException(ResourceStrings.GetString2(383868));
                }

                _secondsEdit.Value = value;
            }
        }


        protected override void OnEnabledChanged(EventArgs args)
        {
            bool b;

            b = Enabled;

            // The labels are switched along with the control so they grey out together with the
            // spin boxes.
            _minutesLabel.Enabled = b;
            _hoursLabel.Enabled = b;
            _secondsLabel.Enabled = b;

            // The labels are updated before the base call raises EnabledChanged, so handlers
            // already see them switched.
            base.OnEnabledChanged(args);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is only created by designer code, so it may be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit on each spin box's Properties batches the settings until the matching EndInit
        /// at the end, and SuspendLayout holds layout until ResumeLayout and PerformLayout.
        /// IsFloatValue set to false keeps each spin box to whole numbers.
        /// </summary>
        private void InitializeComponent()
        {
            _minutesLabel = new DevExpress.XtraEditors.LabelControl();
            _hoursLabel = new DevExpress.XtraEditors.LabelControl();
            _secondsLabel = new DevExpress.XtraEditors.LabelControl();
            _minutesEdit = new DevExpress.XtraEditors.SpinEdit();
            _hoursEdit = new DevExpress.XtraEditors.SpinEdit();
            _secondsEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)_minutesEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_hoursEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_secondsEdit.Properties).BeginInit();
            this.SuspendLayout();
            _minutesLabel.Location = new System.Drawing.Point(3, 3);
            _minutesLabel.Name = ResourceStrings.GetString2(383939);
            _minutesLabel.Size = new System.Drawing.Size(24, 13);
            _minutesLabel.TabIndex = 3;
            _minutesLabel.Text = ResourceStrings.GetString2(293429);
            _hoursLabel.Location = new System.Drawing.Point(89, 3);
            _hoursLabel.Margin = new System.Windows.Forms.Padding(0);
            _hoursLabel.Name = ResourceStrings.GetString2(383954);
            _hoursLabel.Size = new System.Drawing.Size(28, 13);
            _hoursLabel.TabIndex = 4;
            _hoursLabel.Text = ResourceStrings.GetString2(384579);
            _secondsLabel.Location = new System.Drawing.Point(177, 3);
            _secondsLabel.Name = ResourceStrings.GetString2(383971);
            _secondsLabel.Size = new System.Drawing.Size(16, 13);
            _secondsLabel.TabIndex = 5;
            _secondsLabel.Text = ResourceStrings.GetString2(384590);
            _minutesEdit.EditValue = new decimal(new int[] {
            MaxMinutes,
            0,
            0,
            0});
            _minutesEdit.Location = new System.Drawing.Point(33, 0);
            _minutesEdit.Name = ResourceStrings.GetString2(350293);
            _minutesEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            _minutesEdit.Properties.IsFloatValue = false;
            _minutesEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
            _minutesEdit.Properties.MaxValue = new decimal(new int[] {
            MaxMinutes,
            0,
            0,
            0});
            _minutesEdit.Size = new System.Drawing.Size(45, 20);
            _minutesEdit.TabIndex = 6;
            _hoursEdit.EditValue = new decimal(new int[] {
            MaxHours,
            0,
            0,
            0});
            _hoursEdit.Location = new System.Drawing.Point(123, 0);
            _hoursEdit.Name = ResourceStrings.GetString2(383992);
            _hoursEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            _hoursEdit.Properties.IsFloatValue = false;
            _hoursEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
            _hoursEdit.Properties.MaxValue = new decimal(new int[] {
            MaxHours,
            0,
            0,
            0});
            _hoursEdit.Size = new System.Drawing.Size(45, 20);
            _hoursEdit.TabIndex = 7;
            _secondsEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            _secondsEdit.Location = new System.Drawing.Point(199, 0);
            _secondsEdit.Name = ResourceStrings.GetString2(384011);
            _secondsEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            _secondsEdit.Properties.IsFloatValue = false;
            _secondsEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
            _secondsEdit.Properties.MaxValue = new decimal(new int[] {
            MaxSeconds,
            0,
            0,
            0});
            _secondsEdit.Size = new System.Drawing.Size(45, 20);
            _secondsEdit.TabIndex = 8;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(_secondsEdit);
            this.Controls.Add(_hoursEdit);
            this.Controls.Add(_minutesEdit);
            this.Controls.Add(_secondsLabel);
            this.Controls.Add(_minutesLabel);
            this.Controls.Add(_hoursLabel);
            this.Name = ResourceStrings.GetString2(384597);
            this.Size = new System.Drawing.Size(248, 23);
            this.Tag = ResourceStrings.GetString2(152820);
            ((System.ComponentModel.ISupportInitialize)_minutesEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_hoursEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_secondsEdit.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
