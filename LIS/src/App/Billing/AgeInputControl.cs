/*
 * Lets a user enter an age as separate day, month and year counts through three whole-number spin
 * editors, each with a label. The Days, Months and Years properties read the editors by casting to
 * int and check the range before writing, throwing ArgumentException when a value falls outside
 * zero to its limit. Age is built from and written back through those three properties, and
 * enabling or disabling the control carries over to the labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using LIS.Express.Controls;

using MIVITIX.Core.Domain.Data.ComplexTypes;

namespace App.Billing
{
   internal class AgeInputControl : ExpressControlBase
   {
		/// <summary>
		/// Inclusive upper bounds checked by the property setters; the month and year limits also
		/// set their spin editors' MaxValue.
		/// </summary>
		private const int c_maxDayValue = 365;
		private const int c_maxMonthValue = 12;
		private const int c_maxYearValue = 120;

		/// <summary>
		/// Dispose releases this only when it is not null; InitializeComponent never assigns it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private LabelControl lblDayText;
		private LabelControl lblMonthText;
		private LabelControl lblYearText;
		private SpinEdit spinDays;
		private SpinEdit spinMonths;
		private SpinEdit spinYears;

		public AgeInputControl()
		{
			InitializeComponent();
		}

		#region Public Methods
		/// <summary>
		/// The chained assignment runs right to left, so Years is set first, then Months, then
		/// Days. Each one passes its setter's range check.
		/// </summary>
		public void ResetValues()
		{
			this.Days = this.Months = this.Years = 0;
		}
		#endregion

		#region Public Properties
      [System.ComponentModel.Browsable(true)]
		public int Years
		{
			get
			{
				// The editor's decimal value is cast to int, which drops any fraction.
				return (int)this.spinYears.Value;
			}
			set
			{
				// The range is checked before the editor is touched, so a rejected value leaves
				// the current years unchanged.
				if (value < 0 || value > c_maxYearValue)
				{
					throw new ArgumentException(String.Format("A value for the number of years must be between {0} and {1}, inclusive.", 0, c_maxYearValue));
				}
				else
				{
					this.spinYears.Value = value;
				}
			}
		}

      [System.ComponentModel.Browsable(true)]
		public int Months
		{
			get
			{
				return (int)this.spinMonths.Value;
			}
			set
			{
				// Same check as Years with a limit of 12 inclusive, so 13 throws and the editor
				// keeps its current months.
				if (value < 0 || value > c_maxMonthValue)
				{
					throw new ArgumentException(String.Format("A value for the number of months must be between {0} and {1}, inclusive.", 0, c_maxMonthValue));
				}
				else
				{
					this.spinMonths.Value = value;
				}
			}
		}

      [System.ComponentModel.Browsable(true)]
		public int Days
		{
			get
			{
				return (int)this.spinDays.Value;
			}
			set
			{
				if (value < 0 || value > c_maxDayValue)
				{
					throw new ArgumentException(String.Format("A value for the number of days must be between {0} and {1}, inclusive.", 0, c_maxDayValue));
				}
				else
				{
					this.spinDays.Value = value;
				}
			}
		}

      [System.ComponentModel.Browsable(true)]
		public Age Age
		{
			// Each read builds a new Age from the three editors. Changing the returned object does
			// not update the control.
			get
			{
				return new Age()
				{
					Years = this.Years,
					Months = this.Months,
					Days = this.Days
				};
			}
			set
			{
				// Values are applied one at a time in this order. If Months or Days is out of
				// range, the fields already set keep their new values.
				this.Years = value.Years.GetValueOrDefault();
				// GetValueOrDefault turns a missing component into 0, so a null Months clears the
				// editor rather than keeping its old value.
				this.Months = value.Months.GetValueOrDefault();
				this.Days = value.Days.GetValueOrDefault();
			}
		}
		#endregion

		#region Protected Methods
		protected override void OnEnabledChanged(EventArgs args)
		{
			// The labels are updated before the base call raises EnabledChanged. Handlers
			// therefore see the labels already matching the control.
			bool enabled = base.Enabled;
			
			this.lblDayText.Enabled = enabled;
			this.lblMonthText.Enabled = enabled;
			this.lblYearText.Enabled = enabled;

			base.OnEnabledChanged(args);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Editor properties are set between BeginInit and EndInit so each spin editor applies them
		/// together, and layout is suspended until every child is added. The editors accept whole
		/// numbers only, which matches the int casts in the getters.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDayText = new DevExpress.XtraEditors.LabelControl();
			this.lblMonthText = new DevExpress.XtraEditors.LabelControl();
			this.lblYearText = new DevExpress.XtraEditors.LabelControl();
			this.spinDays = new DevExpress.XtraEditors.SpinEdit();
			this.spinMonths = new DevExpress.XtraEditors.SpinEdit();
			this.spinYears = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(this.spinDays.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMonths.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinYears.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDayText
			// 
			this.lblDayText.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblDayText.Appearance.Options.UseFont = true;
			this.lblDayText.Location = new System.Drawing.Point(3, 3);
			this.lblDayText.Name = ResourceStrings.GetString2(383939);
			this.lblDayText.Size = new System.Drawing.Size(27, 16);
			this.lblDayText.TabIndex = 3;
			this.lblDayText.Text = ResourceStrings.GetString2(293429);
			// 
			// lblMonthText
			// 
			this.lblMonthText.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMonthText.Appearance.Options.UseFont = true;
			this.lblMonthText.Location = new System.Drawing.Point(90, 3);
			this.lblMonthText.Margin = new System.Windows.Forms.Padding(0);
			this.lblMonthText.Name = ResourceStrings.GetString2(383954);
			this.lblMonthText.Size = new System.Drawing.Size(41, 16);
			this.lblMonthText.TabIndex = 4;
			this.lblMonthText.Text = ResourceStrings.GetString2(366128);
			// 
			// lblYearText
			// 
			this.lblYearText.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblYearText.Appearance.Options.UseFont = true;
			this.lblYearText.Location = new System.Drawing.Point(190, 3);
			this.lblYearText.Name = ResourceStrings.GetString2(383971);
			this.lblYearText.Size = new System.Drawing.Size(32, 16);
			this.lblYearText.TabIndex = 5;
			this.lblYearText.Text = ResourceStrings.GetString2(366141);
			// 
			// spinDays
			// 
			this.spinDays.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.spinDays.Location = new System.Drawing.Point(40, 2);
			this.spinDays.Name = ResourceStrings.GetString2(350293);
			this.spinDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinDays.Properties.IsFloatValue = false;
			this.spinDays.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
			this.spinDays.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
			this.spinDays.Size = new System.Drawing.Size(45, 20);
			this.spinDays.TabIndex = 6;
			// 
			// spinMonths
			// 
			this.spinMonths.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.spinMonths.Location = new System.Drawing.Point(140, 2);
			this.spinMonths.Name = ResourceStrings.GetString2(383992);
			this.spinMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinMonths.Properties.IsFloatValue = false;
			this.spinMonths.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
			this.spinMonths.Properties.MaxValue = new decimal(new int[] { c_maxMonthValue, 0, 0, 0 });
			this.spinMonths.Size = new System.Drawing.Size(45, 20);
			this.spinMonths.TabIndex = 7;
			// 
			// spinYears
			// 
			this.spinYears.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.spinYears.Location = new System.Drawing.Point(230, 2);
			this.spinYears.Name = ResourceStrings.GetString2(384011);
			this.spinYears.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinYears.Properties.IsFloatValue = false;
			this.spinYears.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
			this.spinYears.Properties.MaxValue = new decimal(new int[] { c_maxYearValue, 0, 0, 0 });
			this.spinYears.Size = new System.Drawing.Size(45, 20);
			this.spinYears.TabIndex = 8;
			// 
			// AgeInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.spinYears);
			this.Controls.Add(this.spinMonths);
			this.Controls.Add(this.spinDays);
			this.Controls.Add(this.lblYearText);
			this.Controls.Add(this.lblDayText);
			this.Controls.Add(this.lblMonthText);
			this.Name = ResourceStrings.GetString2(384026);
			this.Size = new System.Drawing.Size(280, 27);
			this.Tag = ResourceStrings.GetString2(152820);
			((System.ComponentModel.ISupportInitialize)(this.spinDays.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMonths.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinYears.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
