/*
 * This DevExpress user control edits a weekly schedule. For each of the seven days, a check box
 * turns the day on, and a start and an end time selector give its hours. One TimeRange is kept in
 * _schedule: Populate copies it into the editors, and CollectData copies the editors back into it.
 * The Times getter collects before returning, so callers get the on-screen values. The setter
 * replaces the schedule and repopulates. Each day's check box handler enables or disables that
 * day's two selectors to match the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using LIS.Express.Controls.ExpressTimeSelector;
namespace LIS.Express.Controls
{
	public class ExpressTimeScheduler : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Holds the schedule being edited. Populate reads it and CollectData writes into it, so
		/// between those calls it can lag behind what the user has typed.
		/// </summary>
		private MIVITIX.Core.Domain.Data.ComplexTypes.TimeRange _schedule;
		
		
		
		/// <summary>
		/// Designer container released in Dispose. InitializeComponent here never assigns it, which
		/// is why Dispose checks it for null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expMondayStart;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expMondayEnd;
		
		DevExpress.XtraEditors.CheckEdit chkMonday;
		
		DevExpress.XtraEditors.CheckEdit chkTuesday;

		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expTuesdayEnd;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expTuesdayStart;
		
		DevExpress.XtraEditors.CheckEdit chkWednesday;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expWednesdayEnd;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expWednesdayStart;
		
		DevExpress.XtraEditors.CheckEdit chkThursday;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expThursdayEnd;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expThursdayStart;
		
		DevExpress.XtraEditors.CheckEdit chkFriday;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expFridayEnd;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expFridayStart;
		
		DevExpress.XtraEditors.CheckEdit chkSaturday;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expSaturdayEnd;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expSaturdayStart;
		
		DevExpress.XtraEditors.CheckEdit chkSunday;
		
		LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expSundayEnd;
		private LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector expSundayStart;
		
		public ExpressTimeScheduler()
		{
			InitializeComponent();
			
			// In design mode the constructor stops here, so no handlers are wired and _schedule is
			// not created.
			if (DesignMode)
				return;
			
            // Handlers are registered before Populate, so any check box whose value Populate
            // changes also updates its two selectors' Enabled state.
            RegisterEvents();
			_schedule = new TimeRange();
			
			Populate();
		}
		private void RegisterEvents()
		{
			// Each handler ties one day's check box to that day's start and end selectors.
			chkMonday.CheckedChanged += new EventHandler(chkMonday_CheckedChanged);
			chkTuesday.CheckedChanged += new EventHandler(chkTuesday_CheckedChanged);
			chkWednesday.CheckedChanged += new EventHandler(chkWednesday_CheckedChanged);
			chkThursday.CheckedChanged += new EventHandler(chkThursday_CheckedChanged);
			chkFriday.CheckedChanged += new EventHandler(chkFriday_CheckedChanged);
			chkSaturday.CheckedChanged += new EventHandler(chkSaturday_CheckedChanged);
			chkSunday.CheckedChanged += new EventHandler(chkSunday_CheckedChanged);
		}
		public MIVITIX.Core.Domain.Data.ComplexTypes.TimeRange Times
		{
			get 
			{
				// Every read rewrites _schedule from the editors, so a value passed to the setter
				// is overwritten by whatever the user has since changed.
				CollectData();
				return _schedule;
			}
			set 
			{
				// The editors are refreshed immediately. Later reads of Times copy the editor
				// values back over this schedule.
				_schedule = value;
				Populate();
			}
		}
		
		public void ClearAll(bool allTimes)
		{
			// Resets to an empty TimeRange and pushes it to the editors, discarding any edits not
			// yet read through Times.
			_schedule = new TimeRange();
			Populate();
		}

		private void Populate()
		{
			// Each TimeSpan is split into its Hours and Minutes components, so days and seconds
			// are not shown. For example, 1.02:30:15 appears as 02:30.
			expMondayStart.Hour = _schedule.MondayStart.Hours;
			expMondayStart.Minute = _schedule.MondayStart.Minutes;
			expMondayEnd.Hour = _schedule.MondayEnd.Hours;
			expMondayEnd.Minute = _schedule.MondayEnd.Minutes;
			// The check box is set after that day's times, so if its handler fires, the selectors
			// it enables or disables already hold their values.
			chkMonday.Checked = _schedule.Monday;
			expTuesdayStart.Hour = _schedule.TuesdayStart.Hours;
			expTuesdayStart.Minute = _schedule.TuesdayStart.Minutes;
			expTuesdayEnd.Hour = _schedule.TuesdayEnd.Hours;
			expTuesdayEnd.Minute = _schedule.TuesdayEnd.Minutes;
			chkTuesday.Checked = _schedule.Tuesday;
			expWednesdayStart.Hour = _schedule.WednesdayStart.Hours;
			expWednesdayStart.Minute = _schedule.WednesdayStart.Minutes;
			expWednesdayEnd.Hour = _schedule.WednesdayEnd.Hours;
			expWednesdayEnd.Minute = _schedule.WednesdayEnd.Minutes;
			chkWednesday.Checked = _schedule.Wednesday;
			expThursdayStart.Hour = _schedule.ThursdayStart.Hours;
			expThursdayStart.Minute = _schedule.ThursdayStart.Minutes;
			expThursdayEnd.Hour = _schedule.ThursdayEnd.Hours;
			expThursdayEnd.Minute = _schedule.ThursdayEnd.Minutes;
			chkThursday.Checked = _schedule.Thursday;
			expFridayStart.Hour = _schedule.FridayStart.Hours;
			expFridayStart.Minute = _schedule.FridayStart.Minutes;
			expFridayEnd.Hour = _schedule.FridayEnd.Hours;
			expFridayEnd.Minute = _schedule.FridayEnd.Minutes;
			chkFriday.Checked = _schedule.Friday;
			expSaturdayStart.Hour = _schedule.SaturdayStart.Hours;
			expSaturdayStart.Minute = _schedule.SaturdayStart.Minutes;
			expSaturdayEnd.Hour = _schedule.SaturdayEnd.Hours;
			expSaturdayEnd.Minute = _schedule.SaturdayEnd.Minutes;
			chkSaturday.Checked = _schedule.Saturday;
			expSundayStart.Hour = _schedule.SundayStart.Hours;
			expSundayStart.Minute = _schedule.SundayStart.Minutes;
			expSundayEnd.Hour = _schedule.SundayEnd.Hours;
			expSundayEnd.Minute = _schedule.SundayEnd.Minutes;
			chkSunday.Checked = _schedule.Sunday;
		}
		private void CollectData()
		{
			// Reads each selector's Value, not the Hour and Minute that Populate set, and keeps
			// only TimeOfDay. For example, a Value of 08:45 on any date gives 08:45:00.
			_schedule.MondayStart = expMondayStart.Value.TimeOfDay;
			_schedule.MondayEnd = expMondayEnd.Value.TimeOfDay;
			// Times are collected for unchecked days too, so a disabled day keeps its start and
			// end in the result.
			_schedule.Monday = chkMonday.Checked;
			_schedule.TuesdayStart = expTuesdayStart.Value.TimeOfDay;
			_schedule.TuesdayEnd = expTuesdayEnd.Value.TimeOfDay;
			_schedule.Tuesday = chkTuesday.Checked;
			_schedule.WednesdayStart = expWednesdayStart.Value.TimeOfDay;
			_schedule.WednesdayEnd = expWednesdayEnd.Value.TimeOfDay;
			_schedule.Wednesday = chkWednesday.Checked;
			_schedule.ThursdayStart = expThursdayStart.Value.TimeOfDay;
			_schedule.ThursdayEnd = expThursdayEnd.Value.TimeOfDay;
			_schedule.Thursday = chkThursday.Checked;
			_schedule.FridayStart = expFridayStart.Value.TimeOfDay;
			_schedule.FridayEnd = expFridayEnd.Value.TimeOfDay;
			_schedule.Friday = chkFriday.Checked;
			_schedule.SaturdayStart = expSaturdayStart.Value.TimeOfDay;
			_schedule.SaturdayEnd = expSaturdayEnd.Value.TimeOfDay;
			_schedule.Saturday = chkSaturday.Checked;
			_schedule.SundayStart = expSundayStart.Value.TimeOfDay;
			_schedule.SundayEnd = expSundayEnd.Value.TimeOfDay;
			_schedule.Sunday = chkSunday.Checked;
		}
		void chkMonday_CheckedChanged(object sender, EventArgs e)
		{
			// Only Enabled follows the check box. Unchecking a day does not clear or reset its
			// times.
			expMondayStart.Enabled = chkMonday.Checked;
			expMondayEnd.Enabled = chkMonday.Checked;
		}
		void chkTuesday_CheckedChanged(object sender, EventArgs e)
		{
			expTuesdayStart.Enabled = chkTuesday.Checked;
			expTuesdayEnd.Enabled = chkTuesday.Checked;
		}
		void chkWednesday_CheckedChanged(object sender, EventArgs e)
		{
			expWednesdayStart.Enabled = chkWednesday.Checked;
			expWednesdayEnd.Enabled = chkWednesday.Checked;
		}
		void chkThursday_CheckedChanged(object sender, EventArgs e)
		{
			expThursdayStart.Enabled = chkThursday.Checked;
			expThursdayEnd.Enabled = chkThursday.Checked;
		}
		void chkFriday_CheckedChanged(object sender, EventArgs e)
		{
			expFridayStart.Enabled = chkFriday.Checked;
			expFridayEnd.Enabled = chkFriday.Checked;
		}
		void chkSaturday_CheckedChanged(object sender, EventArgs e)
		{
			expSaturdayStart.Enabled = chkSaturday.Checked;
			expSaturdayEnd.Enabled = chkSaturday.Checked;
		}
		void chkSunday_CheckedChanged(object sender, EventArgs e)
		{
			expSundayStart.Enabled = chkSunday.Checked;
			expSundayEnd.Enabled = chkSunday.Checked;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose, not when disposing is
			// false.
			if (disposing)
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Designer Generated Code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.expMondayStart = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.expMondayEnd = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.chkMonday = new DevExpress.XtraEditors.CheckEdit();
            this.chkTuesday = new DevExpress.XtraEditors.CheckEdit();
            this.expTuesdayEnd = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.expTuesdayStart = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.chkWednesday = new DevExpress.XtraEditors.CheckEdit();
            this.expWednesdayEnd = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.expWednesdayStart = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.chkThursday = new DevExpress.XtraEditors.CheckEdit();
            this.expThursdayEnd = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.expThursdayStart = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.chkFriday = new DevExpress.XtraEditors.CheckEdit();
            this.expFridayEnd = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.expFridayStart = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.chkSaturday = new DevExpress.XtraEditors.CheckEdit();
            this.expSaturdayEnd = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.expSaturdayStart = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.chkSunday = new DevExpress.XtraEditors.CheckEdit();
            this.expSundayEnd = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            this.expSundayStart = new LIS.Express.Controls.ExpressTimeSelector.ExpressTimeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // expMondayStart
            // 
            this.expMondayStart.Hour = 12;
            this.expMondayStart.Label = "Monday:";
            this.expMondayStart.Location = new System.Drawing.Point(4, 28);
            this.expMondayStart.Minute = 0;
            this.expMondayStart.Name = "expMondayStart";
            this.expMondayStart.Size = new System.Drawing.Size(171, 26);
            this.expMondayStart.TabIndex = 1;
            this.expMondayStart.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // expMondayEnd
            // 
            this.expMondayEnd.Hour = 12;
            this.expMondayEnd.Label = "To";
            this.expMondayEnd.Location = new System.Drawing.Point(4, 53);
            this.expMondayEnd.Minute = 0;
            this.expMondayEnd.Name = "expMondayEnd";
            this.expMondayEnd.Size = new System.Drawing.Size(171, 26);
            this.expMondayEnd.TabIndex = 2;
            this.expMondayEnd.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // chkMonday
            // 
            this.chkMonday.Location = new System.Drawing.Point(4, 4);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Properties.Caption = "Mon";
            this.chkMonday.Size = new System.Drawing.Size(75, 19);
            this.chkMonday.TabIndex = 0;
            // 
            // chkTuesday
            // 
            this.chkTuesday.Location = new System.Drawing.Point(181, 4);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Properties.Caption = "Tue";
            this.chkTuesday.Size = new System.Drawing.Size(75, 19);
            this.chkTuesday.TabIndex = 3;
            // 
            // expTuesdayEnd
            // 
            this.expTuesdayEnd.Hour = 12;
            this.expTuesdayEnd.Label = "To";
            this.expTuesdayEnd.Location = new System.Drawing.Point(181, 53);
            this.expTuesdayEnd.Minute = 0;
            this.expTuesdayEnd.Name = "expTuesdayEnd";
            this.expTuesdayEnd.Size = new System.Drawing.Size(171, 26);
            this.expTuesdayEnd.TabIndex = 5;
            this.expTuesdayEnd.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // expTuesdayStart
            // 
            this.expTuesdayStart.Hour = 12;
            this.expTuesdayStart.Label = "Monday:";
            this.expTuesdayStart.Location = new System.Drawing.Point(181, 28);
            this.expTuesdayStart.Minute = 0;
            this.expTuesdayStart.Name = "expTuesdayStart";
            this.expTuesdayStart.Size = new System.Drawing.Size(171, 26);
            this.expTuesdayStart.TabIndex = 4;
            this.expTuesdayStart.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // chkWednesday
            // 
            this.chkWednesday.Location = new System.Drawing.Point(358, 4);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Properties.Caption = "Wed";
            this.chkWednesday.Size = new System.Drawing.Size(75, 19);
            this.chkWednesday.TabIndex = 6;
            // 
            // expWednesdayEnd
            // 
            this.expWednesdayEnd.Hour = 12;
            this.expWednesdayEnd.Label = "To";
            this.expWednesdayEnd.Location = new System.Drawing.Point(358, 53);
            this.expWednesdayEnd.Minute = 0;
            this.expWednesdayEnd.Name = "expWednesdayEnd";
            this.expWednesdayEnd.Size = new System.Drawing.Size(171, 26);
            this.expWednesdayEnd.TabIndex = 8;
            this.expWednesdayEnd.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // expWednesdayStart
            // 
            this.expWednesdayStart.Hour = 12;
            this.expWednesdayStart.Label = "Monday:";
            this.expWednesdayStart.Location = new System.Drawing.Point(358, 28);
            this.expWednesdayStart.Minute = 0;
            this.expWednesdayStart.Name = "expWednesdayStart";
            this.expWednesdayStart.Size = new System.Drawing.Size(171, 26);
            this.expWednesdayStart.TabIndex = 7;
            this.expWednesdayStart.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // chkThursday
            // 
            this.chkThursday.Location = new System.Drawing.Point(535, 4);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Properties.Caption = "Thu";
            this.chkThursday.Size = new System.Drawing.Size(75, 19);
            this.chkThursday.TabIndex = 9;
            // 
            // expThursdayEnd
            // 
            this.expThursdayEnd.Hour = 12;
            this.expThursdayEnd.Label = "To";
            this.expThursdayEnd.Location = new System.Drawing.Point(535, 53);
            this.expThursdayEnd.Minute = 0;
            this.expThursdayEnd.Name = "expThursdayEnd";
            this.expThursdayEnd.Size = new System.Drawing.Size(171, 26);
            this.expThursdayEnd.TabIndex = 11;
            this.expThursdayEnd.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // expThursdayStart
            // 
            this.expThursdayStart.Hour = 12;
            this.expThursdayStart.Label = "Monday:";
            this.expThursdayStart.Location = new System.Drawing.Point(535, 28);
            this.expThursdayStart.Minute = 0;
            this.expThursdayStart.Name = "expThursdayStart";
            this.expThursdayStart.Size = new System.Drawing.Size(171, 26);
            this.expThursdayStart.TabIndex = 10;
            this.expThursdayStart.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // chkFriday
            // 
            this.chkFriday.Location = new System.Drawing.Point(4, 86);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Properties.Caption = "Fri";
            this.chkFriday.Size = new System.Drawing.Size(75, 19);
            this.chkFriday.TabIndex = 12;
            // 
            // expFridayEnd
            // 
            this.expFridayEnd.Hour = 12;
            this.expFridayEnd.Label = "To";
            this.expFridayEnd.Location = new System.Drawing.Point(4, 135);
            this.expFridayEnd.Minute = 0;
            this.expFridayEnd.Name = "expFridayEnd";
            this.expFridayEnd.Size = new System.Drawing.Size(171, 26);
            this.expFridayEnd.TabIndex = 14;
            this.expFridayEnd.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // expFridayStart
            // 
            this.expFridayStart.Hour = 12;
            this.expFridayStart.Label = "Monday:";
            this.expFridayStart.Location = new System.Drawing.Point(4, 110);
            this.expFridayStart.Minute = 0;
            this.expFridayStart.Name = "expFridayStart";
            this.expFridayStart.Size = new System.Drawing.Size(171, 26);
            this.expFridayStart.TabIndex = 13;
            this.expFridayStart.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // chkSaturday
            // 
            this.chkSaturday.Location = new System.Drawing.Point(181, 86);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Properties.Caption = "Sat";
            this.chkSaturday.Size = new System.Drawing.Size(75, 19);
            this.chkSaturday.TabIndex = 15;
            // 
            // expSaturdayEnd
            // 
            this.expSaturdayEnd.Hour = 12;
            this.expSaturdayEnd.Label = "To";
            this.expSaturdayEnd.Location = new System.Drawing.Point(181, 135);
            this.expSaturdayEnd.Minute = 0;
            this.expSaturdayEnd.Name = "expSaturdayEnd";
            this.expSaturdayEnd.Size = new System.Drawing.Size(171, 26);
            this.expSaturdayEnd.TabIndex = 17;
            this.expSaturdayEnd.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // expSaturdayStart
            // 
            this.expSaturdayStart.Hour = 12;
            this.expSaturdayStart.Label = "Monday:";
            this.expSaturdayStart.Location = new System.Drawing.Point(181, 110);
            this.expSaturdayStart.Minute = 0;
            this.expSaturdayStart.Name = "expSaturdayStart";
            this.expSaturdayStart.Size = new System.Drawing.Size(171, 26);
            this.expSaturdayStart.TabIndex = 16;
            this.expSaturdayStart.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // chkSunday
            // 
            this.chkSunday.Location = new System.Drawing.Point(358, 86);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Properties.Caption = "Sun";
            this.chkSunday.Size = new System.Drawing.Size(75, 19);
            this.chkSunday.TabIndex = 18;
            // 
            // expSundayEnd
            // 
            this.expSundayEnd.Hour = 12;
            this.expSundayEnd.Label = "To";
            this.expSundayEnd.Location = new System.Drawing.Point(358, 135);
            this.expSundayEnd.Minute = 0;
            this.expSundayEnd.Name = "expSundayEnd";
            this.expSundayEnd.Size = new System.Drawing.Size(171, 26);
            this.expSundayEnd.TabIndex = 20;
            this.expSundayEnd.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // expSundayStart
            // 
            this.expSundayStart.Hour = 12;
            this.expSundayStart.Label = "Monday:";
            this.expSundayStart.Location = new System.Drawing.Point(358, 110);
            this.expSundayStart.Minute = 0;
            this.expSundayStart.Name = "expSundayStart";
            this.expSundayStart.Size = new System.Drawing.Size(171, 26);
            this.expSundayStart.TabIndex = 19;
            this.expSundayStart.Value = new System.DateTime(2020, 8, 31, 0, 0, 0, 0);
            // 
            // ExpressTimeScheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSunday);
            this.Controls.Add(this.expSundayEnd);
            this.Controls.Add(this.expSundayStart);
            this.Controls.Add(this.chkSaturday);
            this.Controls.Add(this.expSaturdayEnd);
            this.Controls.Add(this.expSaturdayStart);
            this.Controls.Add(this.chkFriday);
            this.Controls.Add(this.expFridayEnd);
            this.Controls.Add(this.expFridayStart);
            this.Controls.Add(this.chkThursday);
            this.Controls.Add(this.expThursdayEnd);
            this.Controls.Add(this.expThursdayStart);
            this.Controls.Add(this.chkWednesday);
            this.Controls.Add(this.expWednesdayEnd);
            this.Controls.Add(this.expWednesdayStart);
            this.Controls.Add(this.chkTuesday);
            this.Controls.Add(this.expTuesdayEnd);
            this.Controls.Add(this.expTuesdayStart);
            this.Controls.Add(this.chkMonday);
            this.Controls.Add(this.expMondayEnd);
            this.Controls.Add(this.expMondayStart);
            this.MaximumSize = new System.Drawing.Size(713, 177);
            this.MinimumSize = new System.Drawing.Size(713, 177);
            this.Name = "ExpressTimeScheduler";
            this.Size = new System.Drawing.Size(713, 177);
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		
		#endregion
	}
}
