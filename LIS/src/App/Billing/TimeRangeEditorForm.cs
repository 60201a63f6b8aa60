/*
 * Edits a weekly TimeRange in a fixed-size dialog. The constructor runs the designer setup, which
 * loads default times, and then replaces them with the caller's value. That value is also stored
 * as the result. Save copies the scheduler's times into the result and closes with OK, while Reset
 * only clears the scheduler.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal class TimeRangeEditorForm : ScannerForm
    {
        /// <summary>
        /// Holds the constructor's value until Save runs, so a dialog closed without saving returns
        /// the original range.
        /// </summary>
        private TimeRange cTimesReturn;
        private IContainer components;
        private ExpressTimeScheduler expressTimeScheduler1;
        private SimpleButton btnSave;
        private SimpleButton btnReset;

        public TimeRangeEditorForm(TimeRange times, string title)
        {
            InitializeComponent();
            HookInputControls(this);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnReset.Click += new EventHandler(btnReset_Click);
            // Replaces the default times built in InitializeComponent.
            expressTimeScheduler1.Times = times;
            cTimesReturn = times;
            this.Text = title;
        }

        public TimeRange SelectedTimeRange
        {
            get { return cTimesReturn; }
        }

        #region Eventos Add Old
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.cTimesReturn = expressTimeScheduler1.Times;
            // On a form shown modally, setting DialogResult also closes it.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // SelectedTimeRange is not touched here, so a reset counts only if Save follows.
            expressTimeScheduler1.ClearAll(allTimes: true);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TimeRange timeRange = new TimeRange();
            this.expressTimeScheduler1 = new ExpressTimeScheduler();
            this.btnSave = new SimpleButton();
            this.btnReset = new SimpleButton();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(835, 4);
            // 
            // expressTimeScheduler1
            // 
            this.expressTimeScheduler1.Location = new Point(0, 4);
            this.expressTimeScheduler1.MaximumSize = new Size(713, 177);
            this.expressTimeScheduler1.MinimumSize = new Size(713, 177);
            this.expressTimeScheduler1.Name = ResourceStrings.GetString2(158137);
            this.expressTimeScheduler1.Size = new Size(713, 177);
            this.expressTimeScheduler1.TabIndex = 0;
            timeRange.Friday = true;
            timeRange.FridayEnd = TimeSpan.Parse(ResourceStrings.GetString2(158164));
            timeRange.FridayStart = TimeSpan.Parse(ResourceStrings.GetString2(158181));
            timeRange.Monday = true;
            timeRange.MondayEnd = TimeSpan.Parse(ResourceStrings.GetString2(158164));
            timeRange.MondayStart = TimeSpan.Parse(ResourceStrings.GetString2(158181));
            timeRange.Saturday = true;
            timeRange.SaturdayEnd = TimeSpan.Parse(ResourceStrings.GetString2(158164));
            timeRange.SaturdayStart = TimeSpan.Parse(ResourceStrings.GetString2(158181));
            timeRange.Sunday = true;
            timeRange.SundayEnd = TimeSpan.Parse(ResourceStrings.GetString2(158164));
            timeRange.SundayStart = TimeSpan.Parse(ResourceStrings.GetString2(158181));
            timeRange.Thursday = true;
            timeRange.ThursdayEnd = TimeSpan.Parse(ResourceStrings.GetString2(158164));
            timeRange.ThursdayStart = TimeSpan.Parse(ResourceStrings.GetString2(158181));
            timeRange.Tuesday = true;
            timeRange.TuesdayEnd = TimeSpan.Parse(ResourceStrings.GetString2(158164));
            timeRange.TuesdayStart = TimeSpan.Parse(ResourceStrings.GetString2(158181));
            timeRange.Wednesday = true;
            timeRange.WednesdayEnd = TimeSpan.Parse(ResourceStrings.GetString2(158164));
            timeRange.WednesdayStart = TimeSpan.Parse(ResourceStrings.GetString2(158181));
            this.expressTimeScheduler1.Times = timeRange;
            // 
            // btnSave
            // 
            this.btnSave.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.btnSave.Location = new Point(748, 12);
            this.btnSave.Name = ResourceStrings.GetString2(106261);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = ResourceStrings.GetString2(69289);
            // 
            // btnReset
            // 
            this.btnReset.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.btnReset.Location = new Point(748, 41);
            this.btnReset.Name = ResourceStrings.GetString2(158198);
            this.btnReset.Size = new Size(75, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = ResourceStrings.GetString2(158215);
            // 
            // TimeRangeEditorForm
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
            this.ClientSize = new Size(835, 179);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.expressTimeScheduler1);
            this.MaximumSize = new Size(869, 241);
            this.MinimumSize = new Size(869, 241);
            this.Name = ResourceStrings.GetString2(158234);
            this.Resizable = false;
            this.SizeCustomGripStyle = SizeGripStyle.Hide;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.expressTimeScheduler1, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnReset, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            this.ResumeLayout(false);
        }
    }
}
