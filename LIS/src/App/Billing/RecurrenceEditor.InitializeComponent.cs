/*
 * Builds the recurrence editor's nested panels, option groups and buttons, and wires their change
 * and click handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
namespace App.Billing
{
	internal partial class RecurrenceEditor : ScannerForm
	{
		/// <summary>
		/// The five option panels overlap at one position; panelControl7 and monthlyOptionsPanel
		/// start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager b = new System.ComponentModel.ComponentResourceManager(typeof(RecurrenceEditor));
			endOptions = new RecurrenceRangeControl();
			groupControl2 = new GroupControl();
			startDate = new DateTimeSelector();
			imageList = new ImageList();
			printDocument = new PrintDocument();
			groupControl1 = new GroupControl();
			radioGroup2 = new RadioGroup();
			itemsListBox = new ListBoxControl();
			comboBoxEdit1 = new ComboBoxEdit();
			endDateRange = new DateTimeSelector();
			rangeStart = new DateTimeSelector();
			dateLabel = new LabelControl();
			labelControl2 = new LabelControl();
			panelControl1 = new PanelControl();
			panelControl3 = new PanelControl();
			panelControl4 = new PanelControl();
			groupControl3 = new GroupControl();
			radioGroup1 = new RadioGroup();
			panelControl7 = new PanelControl();
			groupControl16 = new GroupControl();
			labelControl43 = new LabelControl();
			spinEdit10 = new SpinEdit();
			groupControl10 = new GroupControl();
			labelControl22 = new LabelControl();
			labelControl11 = new LabelControl();
			labelControl15 = new LabelControl();
			labelControl16 = new LabelControl();
			labelControl17 = new LabelControl();
			labelControl18 = new LabelControl();
			labelControl19 = new LabelControl();
			labelControl20 = new LabelControl();
			labelControl21 = new LabelControl();
			checkEdit33 = new CheckEdit();
			checkEdit34 = new CheckEdit();
			checkEdit35 = new CheckEdit();
			checkEdit36 = new CheckEdit();
			checkEdit37 = new CheckEdit();
			checkEdit38 = new CheckEdit();
			checkEdit39 = new CheckEdit();
			groupControl6 = new GroupControl();
			labelControl6 = new LabelControl();
			spinEdit3 = new SpinEdit();
			labelControl7 = new LabelControl();
			noneOptionsPanel = new PanelControl();
			groupControl4 = new GroupControl();
			comboBoxEdit2 = new ComboBoxEdit();
			spinEdit1 = new SpinEdit();
			labelControl3 = new LabelControl();
			groupControl12 = new GroupControl();
			labelControl39 = new LabelControl();
			spinEdit6 = new SpinEdit();
			dailyOptionsPanel = new PanelControl();
			groupControl14 = new GroupControl();
			labelControl41 = new LabelControl();
			spinEdit8 = new SpinEdit();
			groupControl5 = new GroupControl();
			labelControl4 = new LabelControl();
			spinEdit2 = new SpinEdit();
			labelControl5 = new LabelControl();
			monthlyOptionsPanel = new PanelControl();
			groupControl15 = new GroupControl();
			labelControl42 = new LabelControl();
			spinEdit9 = new SpinEdit();
			groupControl11 = new GroupControl();
			labelControl32 = new LabelControl();
			labelControl33 = new LabelControl();
			labelControl34 = new LabelControl();
			labelControl35 = new LabelControl();
			labelControl36 = new LabelControl();
			labelControl37 = new LabelControl();
			labelControl38 = new LabelControl();
			checkEdit47 = new CheckEdit();
			checkEdit48 = new CheckEdit();
			checkEdit49 = new CheckEdit();
			checkEdit50 = new CheckEdit();
			checkEdit51 = new CheckEdit();
			checkEdit52 = new CheckEdit();
			checkEdit53 = new CheckEdit();
			groupControl7 = new GroupControl();
			comboBoxEdit3 = new ComboBoxEdit();
			labelControl8 = new LabelControl();
			spinEdit4 = new SpinEdit();
			labelControl9 = new LabelControl();
			labelControl10 = new LabelControl();
			panelControl9 = new PanelControl();
			groupControl9 = new GroupControl();
			labelControl14 = new LabelControl();
			checkEdit2 = new CheckEdit();
			checkEdit3 = new CheckEdit();
			checkEdit4 = new CheckEdit();
			checkEdit5 = new CheckEdit();
			checkEdit6 = new CheckEdit();
			checkEdit7 = new CheckEdit();
			checkEdit8 = new CheckEdit();
			checkEdit9 = new CheckEdit();
			checkEdit10 = new CheckEdit();
			checkEdit11 = new CheckEdit();
			checkEdit12 = new CheckEdit();
			checkEdit13 = new CheckEdit();
			checkEdit14 = new CheckEdit();
			checkEdit15 = new CheckEdit();
			checkEdit16 = new CheckEdit();
			checkEdit17 = new CheckEdit();
			checkEdit18 = new CheckEdit();
			checkEdit19 = new CheckEdit();
			checkEdit20 = new CheckEdit();
			checkEdit21 = new CheckEdit();
			checkEdit22 = new CheckEdit();
			checkEdit23 = new CheckEdit();
			checkEdit24 = new CheckEdit();
			checkEdit25 = new CheckEdit();
			checkEdit26 = new CheckEdit();
			checkEdit27 = new CheckEdit();
			checkEdit28 = new CheckEdit();
			checkEdit29 = new CheckEdit();
			checkEdit30 = new CheckEdit();
			checkEdit31 = new CheckEdit();
			checkEdit32 = new CheckEdit();
			groupControl13 = new GroupControl();
			labelControl40 = new LabelControl();
			spinEdit7 = new SpinEdit();
			groupControl8 = new GroupControl();
			labelControl12 = new LabelControl();
			spinEdit5 = new SpinEdit();
			labelControl13 = new LabelControl();
			checkEdit1 = new CheckEdit();
			comboBox1 = new ComboBox();
			panelControl2 = new PanelControl();
			simpleButton3 = new SimpleButton();
			simpleButton2 = new SimpleButton();
			simpleButton1 = new SimpleButton();
			labelControl23 = new LabelControl();
			labelControl24 = new LabelControl();
			labelControl25 = new LabelControl();
			labelControl26 = new LabelControl();
			labelControl27 = new LabelControl();
			labelControl28 = new LabelControl();
			labelControl29 = new LabelControl();
			labelControl30 = new LabelControl();
			labelControl31 = new LabelControl();
			checkEdit40 = new CheckEdit();
			checkEdit41 = new CheckEdit();
			checkEdit42 = new CheckEdit();
			checkEdit43 = new CheckEdit();
			checkEdit44 = new CheckEdit();
			checkEdit45 = new CheckEdit();
			checkEdit46 = new CheckEdit();
			panelControl10 = new PanelControl();
			((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
			groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
			groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)radioGroup2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)itemsListBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
			panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
			panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)panelControl4).BeginInit();
			panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl3).BeginInit();
			groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl7).BeginInit();
			panelControl7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl16).BeginInit();
			groupControl16.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit10.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl10).BeginInit();
			groupControl10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)checkEdit33.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit34.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit35.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit36.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit37.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit38.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit39.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl6).BeginInit();
			groupControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit3.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)noneOptionsPanel).BeginInit();
			noneOptionsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl4).BeginInit();
			groupControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)comboBoxEdit2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl12).BeginInit();
			groupControl12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit6.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)dailyOptionsPanel).BeginInit();
			dailyOptionsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl14).BeginInit();
			groupControl14.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit8.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl5).BeginInit();
			groupControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)monthlyOptionsPanel).BeginInit();
			monthlyOptionsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl15).BeginInit();
			groupControl15.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit9.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl11).BeginInit();
			groupControl11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)checkEdit47.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit48.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit49.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit50.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit51.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit52.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit53.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl7).BeginInit();
			groupControl7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)comboBoxEdit3.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)spinEdit4.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl9).BeginInit();
			panelControl9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl9).BeginInit();
			groupControl9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit6.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit7.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit8.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit9.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit10.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit11.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit12.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit13.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit14.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit15.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit16.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit17.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit18.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit19.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit20.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit21.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit22.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit23.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit24.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit25.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit26.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit27.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit28.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit29.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit30.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit31.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit32.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl13).BeginInit();
			groupControl13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit7.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl8).BeginInit();
			groupControl8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit5.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
			panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)checkEdit40.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit41.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit42.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit43.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit44.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit45.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEdit46.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl10).BeginInit();
			panelControl10.SuspendLayout();
			SuspendLayout();
			(HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			(HeaderPanel).Appearance.Options.UseBackColor = true;
			(HeaderPanel).Size = new Size(680, 4);
			(endOptions).AccessibleName = ResourceStrings.GetString2(152794);
			endOptions.OccurrenceCount = default(int?);
			endOptions.OccurrenceCountEnabled = false;
			endOptions.NeverEnds = true;
			endOptions.EndsAfterOccurrences = false;
			endOptions.EndsOnDate = false;
			endOptions.EndDate = null;
			(endOptions).Location = new Point(0, 355);
			(endOptions).MaximumSize = new Size(400, 94);
			endOptions.MinimumEndDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			(endOptions).MinimumSize = new Size(332, 94);
			(endOptions).Name = ResourceStrings.GetString2(152801);
			(endOptions).Size = new Size(377, 94);
			(endOptions).TabIndex = 2;
			(endOptions).Tag = ResourceStrings.GetString2(152820);
			(groupControl2).Controls.Add(startDate);
			(groupControl2).Location = new Point(0, 296);
			(groupControl2).Name = ResourceStrings.GetString2(152865);
			(groupControl2).Size = new Size(377, 53);
			(groupControl2).TabIndex = 0;
			(groupControl2).Text = ResourceStrings.GetString2(152898);
			(startDate).AllowEmptyDate = false;
			(startDate).Location = new Point(9, 23);
			startDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			startDate.MinDate = new System.DateTime(0L);
			(startDate).Name = ResourceStrings.GetString2(152929);
			(startDate).TimeVisible = true;
			(startDate).Size = new Size(240, 22);
			(startDate).TabIndex = 8;
			(startDate).Tag = ResourceStrings.GetString2(152820);
			(startDate).DateChanged += SyncStartDate;
			(startDate).TimeChanged += SyncStartDate;
			(imageList).ImageStream = (System.Windows.Forms.ImageListStreamer)(b.GetObject(ResourceStrings.GetString2(152952)));
			(imageList).TransparentColor = System.Drawing.Color.Transparent;
			(imageList).Images.SetKeyName(0, ResourceStrings.GetString2(153007));
			(imageList).Images.SetKeyName(1, ResourceStrings.GetString2(153026));
			(groupControl1).Controls.Add(radioGroup2);
			(groupControl1).Controls.Add(itemsListBox);
			(groupControl1).Controls.Add(comboBoxEdit1);
			(groupControl1).Controls.Add(endDateRange);
			(groupControl1).Controls.Add(rangeStart);
			(groupControl1).Controls.Add(dateLabel);
			(groupControl1).Controls.Add(labelControl2);
			(groupControl1).Location = new Point(4, 4);
			(groupControl1).Name = ResourceStrings.GetString2(153045);
			(groupControl1).Size = new Size(290, 417);
			(groupControl1).TabIndex = 0;
			(groupControl1).Text = ResourceStrings.GetString2(153070);
			(radioGroup2).Location = new Point(6, 21);
			(radioGroup2).Name = ResourceStrings.GetString2(153105);
			(radioGroup2.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(radioGroup2.Properties).Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(153140)),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(153161))
			});
			(radioGroup2).Size = new Size(272, 27);
			(radioGroup2).TabIndex = 8;
			(radioGroup2).SelectedIndexChanged += OnRangeModeChanged;
			(itemsListBox).Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(153176), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			(itemsListBox).Appearance.Options.UseFont = true;
			(itemsListBox).ItemHeight = 14;
			(itemsListBox).Location = new Point(7, 113);
			(itemsListBox).Name = ResourceStrings.GetString2(153199);
			(itemsListBox).Size = new Size(277, 298);
			(itemsListBox).TabIndex = 7;
			(comboBoxEdit1).Location = new Point(6, 55);
			(comboBoxEdit1).Name = ResourceStrings.GetString2(153220);
			(comboBoxEdit1.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			(comboBoxEdit1).Size = new Size(278, 20);
			(comboBoxEdit1).TabIndex = 1;
			(endDateRange).AllowEmptyDate = false;
			(endDateRange).EditEnabled = false;
			(endDateRange).Location = new Point(181, 82);
			endDateRange.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			endDateRange.MinDate = new System.DateTime(0L);
			(endDateRange).Name = ResourceStrings.GetString2(153245);
			(endDateRange).TimeVisible = false;
			(endDateRange).Size = new Size(106, 25);
			(endDateRange).TabIndex = 6;
			(endDateRange).Tag = ResourceStrings.GetString2(152820);
			(rangeStart).AllowEmptyDate = false;
			(rangeStart).EditEnabled = false;
			(rangeStart).Location = new Point(50, 82);
			rangeStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			rangeStart.MinDate = new System.DateTime(0L);
			(rangeStart).Name = ResourceStrings.GetString2(153274);
			(rangeStart).TimeVisible = false;
			(rangeStart).Size = new Size(102, 25);
			(rangeStart).TabIndex = 4;
			(rangeStart).Tag = ResourceStrings.GetString2(152820);
			(dateLabel).Enabled = false;
			(dateLabel).Location = new Point(163, 86);
			(dateLabel).Name = ResourceStrings.GetString2(153307);
			(dateLabel).Size = new Size(12, 13);
			(dateLabel).TabIndex = 5;
			(dateLabel).Text = ResourceStrings.GetString2(153334);
			(labelControl2).Enabled = false;
			(labelControl2).Location = new Point(7, 86);
			(labelControl2).Name = ResourceStrings.GetString2(153339);
			(labelControl2).Size = new Size(24, 13);
			(labelControl2).TabIndex = 3;
			(labelControl2).Text = ResourceStrings.GetString2(153370);
			(panelControl1).Appearance.BackColor = System.Drawing.Color.White;
			(panelControl1).Appearance.Options.UseBackColor = true;
			panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(panelControl1).Controls.Add(panelControl3);
			(panelControl1).Controls.Add(groupControl2);
			(panelControl1).Controls.Add(endOptions);
			(panelControl1).Dock = DockStyle.Left;
			(panelControl1).Location = new Point(0, 0);
			(panelControl1).Name = ResourceStrings.GetString2(153379);
			(panelControl1).Padding = new Padding(0, 4, 0, 0);
			(panelControl1).Size = new Size(380, 458);
			(panelControl1).TabIndex = 0;
			panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(panelControl3).Controls.Add(panelControl4);
			(panelControl3).Controls.Add(noneOptionsPanel);
			(panelControl3).Controls.Add(dailyOptionsPanel);
			(panelControl3).Controls.Add(panelControl7);
			(panelControl3).Controls.Add(monthlyOptionsPanel);
			(panelControl3).Controls.Add(panelControl9);
			(panelControl3).Dock = DockStyle.Top;
			(panelControl3).Location = new Point(0, 4);
			(panelControl3).Name = ResourceStrings.GetString2(153394);
			(panelControl3).Size = new Size(380, 290);
			(panelControl3).TabIndex = 7;
			(panelControl4).Appearance.BackColor = System.Drawing.Color.White;
			(panelControl4).Appearance.Options.UseBackColor = true;
			panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(panelControl4).Controls.Add(groupControl3);
			(panelControl4).Dock = DockStyle.Left;
			(panelControl4).Location = new Point(0, 0);
			(panelControl4).Name = ResourceStrings.GetString2(153419);
			(panelControl4).Size = new Size(133, 290);
			(panelControl4).TabIndex = 11;
			(groupControl3).Appearance.BackColor = System.Drawing.Color.Transparent;
			(groupControl3).Appearance.Options.UseBackColor = true;
			(groupControl3).Controls.Add(radioGroup1);
			(groupControl3).Location = new Point(0, 0);
			(groupControl3).Name = ResourceStrings.GetString2(153462);
			(groupControl3).Size = new Size(129, 282);
			(groupControl3).TabIndex = 14;
			(groupControl3).Text = ResourceStrings.GetString2(153481);
			(radioGroup1).Dock = DockStyle.Top;
			(radioGroup1).Location = new Point(2, 22);
			(radioGroup1).Name = ResourceStrings.GetString2(153514);
			(radioGroup1.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
			(radioGroup1.Properties).Appearance.Options.UseBackColor = true;
			(radioGroup1.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(radioGroup1.Properties).Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(153553)),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(153576)),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(153583)),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(153592)),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(153621))
			});
			(radioGroup1).Size = new Size(125, 196);
			(radioGroup1).TabIndex = 2;
			(radioGroup1).SelectedIndexChanged += OnScheduleTypeChanged;
			(panelControl7).Appearance.BackColor = System.Drawing.Color.White;
			(panelControl7).Appearance.Options.UseBackColor = true;
			panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(panelControl7).Controls.Add(groupControl16);
			(panelControl7).Controls.Add(groupControl10);
			(panelControl7).Controls.Add(groupControl6);
			(panelControl7).Location = new Point(136, 0);
			(panelControl7).Name = ResourceStrings.GetString2(153652);
			(panelControl7).Size = new Size(241, 287);
			(panelControl7).TabIndex = 13;
			(panelControl7).Visible = false;
			(groupControl16).Controls.Add(labelControl43);
			(groupControl16).Controls.Add(spinEdit10);
			(groupControl16).Location = new Point(0, 60);
			(groupControl16).Name = ResourceStrings.GetString2(153667);
			(groupControl16).Size = new Size(240, 55);
			(groupControl16).TabIndex = 10;
			(groupControl16).Text = ResourceStrings.GetString2(153708);
			(labelControl43).Location = new Point(56, 29);
			(labelControl43).Name = ResourceStrings.GetString2(153747);
			(labelControl43).Size = new Size(40, 13);
			(labelControl43).TabIndex = 3;
			(labelControl43).Text = ResourceStrings.GetString2(153762);
			(spinEdit10).EditValue = new decimal(new int[4]);
			(spinEdit10).Location = new Point(5, 25);
			(spinEdit10).Name = ResourceStrings.GetString2(153777);
			(spinEdit10.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit10.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit10.Properties.IsFloatValue = false;
			(spinEdit10.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit10.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			(spinEdit10).Size = new Size(44, 20);
			(spinEdit10).TabIndex = 2;
			(groupControl10).Controls.Add(labelControl22);
			(groupControl10).Controls.Add(labelControl11);
			(groupControl10).Controls.Add(labelControl15);
			(groupControl10).Controls.Add(labelControl16);
			(groupControl10).Controls.Add(labelControl17);
			(groupControl10).Controls.Add(labelControl18);
			(groupControl10).Controls.Add(labelControl19);
			(groupControl10).Controls.Add(labelControl20);
			(groupControl10).Controls.Add(labelControl21);
			(groupControl10).Controls.Add(checkEdit33);
			(groupControl10).Controls.Add(checkEdit34);
			(groupControl10).Controls.Add(checkEdit35);
			(groupControl10).Controls.Add(checkEdit36);
			(groupControl10).Controls.Add(checkEdit37);
			(groupControl10).Controls.Add(checkEdit38);
			(groupControl10).Controls.Add(checkEdit39);
			(groupControl10).Location = new Point(0, 128);
			(groupControl10).Name = ResourceStrings.GetString2(153798);
			(groupControl10).Size = new Size(238, 82);
			(groupControl10).TabIndex = 1;
			(groupControl10).Text = ResourceStrings.GetString2(153833);
			(labelControl22).Location = new Point(20, 67);
			(labelControl22).Name = ResourceStrings.GetString2(153864);
			(labelControl22).Size = new Size(0, 13);
			(labelControl22).TabIndex = DefaultMinimumValue;
			(labelControl11).Location = new Point(20, 67);
			(labelControl11).Name = ResourceStrings.GetString2(153881);
			(labelControl11).Size = new Size(0, 13);
			(labelControl11).TabIndex = 7;
			(labelControl15).Location = new Point(215, 27);
			(labelControl15).Name = ResourceStrings.GetString2(153910);
			(labelControl15).Size = new Size(6, 13);
			(labelControl15).TabIndex = 14;
			(labelControl15).Text = ResourceStrings.GetString2(153933);
			(labelControl16).Location = new Point(182, 27);
			(labelControl16).Name = ResourceStrings.GetString2(153936);
			(labelControl16).Size = new Size(6, 13);
			(labelControl16).TabIndex = 13;
			(labelControl16).Text = ResourceStrings.GetString2(6448);
			(labelControl17).Location = new Point(149, 27);
			(labelControl17).Name = ResourceStrings.GetString2(153955);
			(labelControl17).Size = new Size(6, 13);
			(labelControl17).TabIndex = 12;
			(labelControl17).Text = ResourceStrings.GetString2(153978);
			(labelControl18).Location = new Point(114, 27);
			(labelControl18).Name = ResourceStrings.GetString2(153981);
			(labelControl18).Size = new Size(10, 13);
			(labelControl18).TabIndex = 11;
			(labelControl18).Text = ResourceStrings.GetString2(154006);
			(labelControl19).Location = new Point(83, 27);
			(labelControl19).Name = ResourceStrings.GetString2(154009);
			(labelControl19).Size = new Size(6, 13);
			(labelControl19).TabIndex = 10;
			(labelControl19).Text = ResourceStrings.GetString2(153978);
			(labelControl20).Location = new Point(49, 27);
			(labelControl20).Name = ResourceStrings.GetString2(154030);
			(labelControl20).Size = new Size(8, 13);
			(labelControl20).TabIndex = 9;
			(labelControl20).Text = ResourceStrings.GetString2(154049);
			(labelControl21.Appearance).ForeColor = System.Drawing.Color.Red;
			(labelControl21.Appearance.Options).UseForeColor = true;
			(labelControl21).Location = new Point(17, 27);
			(labelControl21).Name = ResourceStrings.GetString2(154052);
			(labelControl21).Size = new Size(6, 13);
			(labelControl21).TabIndex = 8;
			(labelControl21).Text = ResourceStrings.GetString2(153933);
			(checkEdit33).Location = new Point(177, 45);
			(checkEdit33).Name = ResourceStrings.GetString2(154071);
			(checkEdit33.Properties).Caption = "";
			(checkEdit33).Size = new Size(26, 19);
			(checkEdit33).TabIndex = 5;
			(checkEdit34).Location = new Point(12, 45);
			(checkEdit34).Name = ResourceStrings.GetString2(154098);
			(checkEdit34.Properties).Caption = "";
			(checkEdit34).Size = new Size(26, 19);
			(checkEdit34).TabIndex = 0;
			(checkEdit35).Location = new Point(45, 45);
			(checkEdit35).Name = ResourceStrings.GetString2(154125);
			(checkEdit35.Properties).Caption = "";
			(checkEdit35).Size = new Size(26, 19);
			(checkEdit35).TabIndex = 1;
			(checkEdit36).Location = new Point(210, 45);
			(checkEdit36).Name = ResourceStrings.GetString2(154152);
			(checkEdit36.Properties).Caption = "";
			(checkEdit36).Size = new Size(26, 19);
			(checkEdit36).TabIndex = 6;
			(checkEdit37).Location = new Point(78, 45);
			(checkEdit37).Name = ResourceStrings.GetString2(154183);
			(checkEdit37.Properties).Caption = "";
			(checkEdit37).Size = new Size(26, 19);
			(checkEdit37).TabIndex = 2;
			(checkEdit38).Location = new Point(111, 45);
			(checkEdit38).Name = ResourceStrings.GetString2(154212);
			(checkEdit38.Properties).Caption = "";
			(checkEdit38).Size = new Size(26, 19);
			(checkEdit38).TabIndex = 3;
			(checkEdit39).Location = new Point(144, 45);
			(checkEdit39).Name = ResourceStrings.GetString2(154245);
			(checkEdit39.Properties).Caption = "";
			(checkEdit39).Size = new Size(26, 19);
			(checkEdit39).TabIndex = 4;
			(groupControl6).Controls.Add(labelControl6);
			(groupControl6).Controls.Add(spinEdit3);
			(groupControl6).Controls.Add(labelControl7);
			(groupControl6).Location = new Point(0, 0);
			(groupControl6).Name = ResourceStrings.GetString2(154276);
			(groupControl6).Size = new Size(240, 53);
			(groupControl6).TabIndex = 0;
			(groupControl6).Text = ResourceStrings.GetString2(154309);
			(labelControl6).Location = new Point(5, 26);
			(labelControl6).Name = ResourceStrings.GetString2(105557);
			(labelControl6).Size = new Size(28, 13);
			(labelControl6).TabIndex = 4;
			(labelControl6).Text = ResourceStrings.GetString2(154322);
			(spinEdit3).EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit3).Location = new Point(39, 23);
			(spinEdit3).Name = ResourceStrings.GetString2(154333);
			(spinEdit3.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit3.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit3.Properties.IsFloatValue = false;
			(spinEdit3.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit3.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			spinEdit3.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit3).Size = new Size(44, 20);
			(spinEdit3).TabIndex = 2;
			(labelControl7).Location = new Point(95, 26);
			(labelControl7).Name = ResourceStrings.GetString2(154358);
			(labelControl7).Size = new Size(40, 13);
			(labelControl7).TabIndex = 3;
			(labelControl7).Text = ResourceStrings.GetString2(153762);
			(noneOptionsPanel).Appearance.BackColor = System.Drawing.Color.White;
			(noneOptionsPanel).Appearance.Options.UseBackColor = true;
			noneOptionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(noneOptionsPanel).Controls.Add(groupControl4);
			(noneOptionsPanel).Controls.Add(groupControl12);
			(noneOptionsPanel).Location = new Point(136, 0);
			(noneOptionsPanel).Name = ResourceStrings.GetString2(154371);
			(noneOptionsPanel).Size = new Size(241, 287);
			(noneOptionsPanel).TabIndex = DefaultMinimumValue;
			(groupControl4).Controls.Add(comboBoxEdit2);
			(groupControl4).Controls.Add(spinEdit1);
			(groupControl4).Controls.Add(labelControl3);
			(groupControl4).Location = new Point(0, 0);
			(groupControl4).Name = ResourceStrings.GetString2(154386);
			(groupControl4).Size = new Size(240, 53);
			(groupControl4).TabIndex = 1;
			(groupControl4).Text = ResourceStrings.GetString2(154309);
			(comboBoxEdit2).Location = new Point(89, 23);
			(comboBoxEdit2).Name = ResourceStrings.GetString2(154413);
			(comboBoxEdit2.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			(comboBoxEdit2).Size = new Size(121, 20);
			(comboBoxEdit2).TabIndex = 2;
			(spinEdit1).EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit1).Location = new Point(39, 23);
			(spinEdit1).Name = ResourceStrings.GetString2(154440);
			(spinEdit1.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit1.Properties.IsFloatValue = false;
			(spinEdit1.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit1.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			spinEdit1.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit1).Size = new Size(44, 20);
			(spinEdit1).TabIndex = 1;
			(labelControl3).Location = new Point(5, 26);
			(labelControl3).Name = ResourceStrings.GetString2(154467);
			(labelControl3).Size = new Size(28, 13);
			(labelControl3).TabIndex = 0;
			(labelControl3).Text = ResourceStrings.GetString2(154322);
			(groupControl12).Controls.Add(labelControl39);
			(groupControl12).Controls.Add(spinEdit6);
			(groupControl12).Location = new Point(0, 60);
			(groupControl12).Name = ResourceStrings.GetString2(154506);
			(groupControl12).Size = new Size(240, 55);
			(groupControl12).TabIndex = 9;
			(groupControl12).Text = ResourceStrings.GetString2(153708);
			(labelControl39).Location = new Point(56, 29);
			(labelControl39).Name = ResourceStrings.GetString2(154547);
			(labelControl39).Size = new Size(36, 13);
			(labelControl39).TabIndex = 3;
			(labelControl39).Text = ResourceStrings.GetString2(154562);
			(spinEdit6).EditValue = new decimal(new int[4]);
			(spinEdit6).Location = new Point(5, 25);
			(spinEdit6).Name = ResourceStrings.GetString2(154577);
			(spinEdit6.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit6.Properties.IsFloatValue = false;
			(spinEdit6.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit6.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			(spinEdit6).Size = new Size(44, 20);
			(spinEdit6).TabIndex = 2;
			(dailyOptionsPanel).Appearance.BackColor = System.Drawing.Color.White;
			(dailyOptionsPanel).Appearance.Options.UseBackColor = true;
			dailyOptionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(dailyOptionsPanel).Controls.Add(groupControl14);
			(dailyOptionsPanel).Controls.Add(groupControl5);
			(dailyOptionsPanel).Location = new Point(136, 0);
			(dailyOptionsPanel).Name = ResourceStrings.GetString2(154598);
			(dailyOptionsPanel).Size = new Size(241, 287);
			(dailyOptionsPanel).TabIndex = 14;
			(groupControl14).Controls.Add(labelControl41);
			(groupControl14).Controls.Add(spinEdit8);
			(groupControl14).Location = new Point(0, 60);
			(groupControl14).Name = ResourceStrings.GetString2(154611);
			(groupControl14).Size = new Size(240, 55);
			(groupControl14).TabIndex = 10;
			(groupControl14).Text = ResourceStrings.GetString2(153708);
			(labelControl41).Location = new Point(56, 29);
			(labelControl41).Name = ResourceStrings.GetString2(154652);
			(labelControl41).Size = new Size(32, 13);
			(labelControl41).TabIndex = 3;
			(labelControl41).Text = ResourceStrings.GetString2(154667);
			(spinEdit8).EditValue = new decimal(new int[4]);
			(spinEdit8).Location = new Point(5, 25);
			(spinEdit8).Name = ResourceStrings.GetString2(154680);
			(spinEdit8.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit8.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit8.Properties.IsFloatValue = false;
			(spinEdit8.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit8.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			(spinEdit8).Size = new Size(44, 20);
			(spinEdit8).TabIndex = 2;
			(groupControl5).Controls.Add(labelControl4);
			(groupControl5).Controls.Add(spinEdit2);
			(groupControl5).Controls.Add(labelControl5);
			(groupControl5).Location = new Point(0, 0);
			(groupControl5).Name = ResourceStrings.GetString2(154709);
			(groupControl5).Size = new Size(240, 53);
			(groupControl5).TabIndex = 0;
			(groupControl5).Text = ResourceStrings.GetString2(154309);
			(labelControl4).Location = new Point(5, 26);
			(labelControl4).Name = ResourceStrings.GetString2(154740);
			(labelControl4).Size = new Size(28, 13);
			(labelControl4).TabIndex = 2;
			(labelControl4).Text = ResourceStrings.GetString2(154322);
			(spinEdit2).EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit2).Location = new Point(39, 23);
			(spinEdit2).Name = ResourceStrings.GetString2(154761);
			(spinEdit2.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit2.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit2.Properties.IsFloatValue = false;
			(spinEdit2.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit2.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			spinEdit2.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit2).Size = new Size(44, 20);
			(spinEdit2).TabIndex = 3;
			(labelControl5).Location = new Point(95, 26);
			(labelControl5).Name = ResourceStrings.GetString2(144164);
			(labelControl5).Size = new Size(32, 13);
			(labelControl5).TabIndex = 0;
			(labelControl5).Text = ResourceStrings.GetString2(154667);
			(monthlyOptionsPanel).Appearance.BackColor = System.Drawing.Color.White;
			(monthlyOptionsPanel).Appearance.Options.UseBackColor = true;
			monthlyOptionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(monthlyOptionsPanel).Controls.Add(groupControl15);
			(monthlyOptionsPanel).Controls.Add(groupControl11);
			(monthlyOptionsPanel).Controls.Add(groupControl7);
			(monthlyOptionsPanel).Location = new Point(136, 0);
			(monthlyOptionsPanel).Name = ResourceStrings.GetString2(154784);
			(monthlyOptionsPanel).Size = new Size(241, 287);
			(monthlyOptionsPanel).TabIndex = 12;
			(monthlyOptionsPanel).Visible = false;
			(groupControl15).Controls.Add(labelControl42);
			(groupControl15).Controls.Add(spinEdit9);
			(groupControl15).Location = new Point(0, 78);
			(groupControl15).Name = ResourceStrings.GetString2(154801);
			(groupControl15).Size = new Size(240, 55);
			(groupControl15).TabIndex = 10;
			(groupControl15).Text = ResourceStrings.GetString2(153708);
			(labelControl42).Location = new Point(55, 27);
			(labelControl42).Name = ResourceStrings.GetString2(154842);
			(labelControl42).Size = new Size(43, 13);
			(labelControl42).TabIndex = 3;
			(labelControl42).Text = ResourceStrings.GetString2(154857);
			(spinEdit9).EditValue = new decimal(new int[4]);
			(spinEdit9).Location = new Point(5, 25);
			(spinEdit9).Name = ResourceStrings.GetString2(154874);
			(spinEdit9.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit9.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit9.Properties.IsFloatValue = false;
			(spinEdit9.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit9.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			(spinEdit9).Size = new Size(44, 20);
			(spinEdit9).TabIndex = 2;
			(groupControl11).Controls.Add(labelControl32);
			(groupControl11).Controls.Add(labelControl33);
			(groupControl11).Controls.Add(labelControl34);
			(groupControl11).Controls.Add(labelControl35);
			(groupControl11).Controls.Add(labelControl36);
			(groupControl11).Controls.Add(labelControl37);
			(groupControl11).Controls.Add(labelControl38);
			(groupControl11).Controls.Add(checkEdit47);
			(groupControl11).Controls.Add(checkEdit48);
			(groupControl11).Controls.Add(checkEdit49);
			(groupControl11).Controls.Add(checkEdit50);
			(groupControl11).Controls.Add(checkEdit51);
			(groupControl11).Controls.Add(checkEdit52);
			(groupControl11).Controls.Add(checkEdit53);
			(groupControl11).Location = new Point(0, 140);
			(groupControl11).Name = ResourceStrings.GetString2(154907);
			(groupControl11).Size = new Size(240, 75);
			(groupControl11).TabIndex = 1;
			(groupControl11).Text = ResourceStrings.GetString2(153833);
			(labelControl32).Location = new Point(211, 19);
			(labelControl32).Name = ResourceStrings.GetString2(154944);
			(labelControl32).Size = new Size(6, 13);
			(labelControl32).TabIndex = 30;
			(labelControl32).Text = ResourceStrings.GetString2(153933);
			(labelControl33).Location = new Point(179, 19);
			(labelControl33).Name = ResourceStrings.GetString2(154977);
			(labelControl33).Size = new Size(6, 13);
			(labelControl33).TabIndex = 29;
			(labelControl33).Text = ResourceStrings.GetString2(6448);
			(labelControl34).Location = new Point(145, 19);
			(labelControl34).Name = ResourceStrings.GetString2(155006);
			(labelControl34).Size = new Size(6, 13);
			(labelControl34).TabIndex = 28;
			(labelControl34).Text = ResourceStrings.GetString2(153978);
			(labelControl35).Location = new Point(111, 19);
			(labelControl35).Name = ResourceStrings.GetString2(155039);
			(labelControl35).Size = new Size(10, 13);
			(labelControl35).TabIndex = 27;
			(labelControl35).Text = ResourceStrings.GetString2(154006);
			(labelControl36).Location = new Point(79, 19);
			(labelControl36).Name = ResourceStrings.GetString2(155074);
			(labelControl36).Size = new Size(6, 13);
			(labelControl36).TabIndex = 26;
			(labelControl36).Text = ResourceStrings.GetString2(153978);
			(labelControl37).Location = new Point(45, 19);
			(labelControl37).Name = ResourceStrings.GetString2(155105);
			(labelControl37).Size = new Size(8, 13);
			(labelControl37).TabIndex = 25;
			(labelControl37).Text = ResourceStrings.GetString2(154049);
			(labelControl38.Appearance).ForeColor = System.Drawing.Color.Red;
			(labelControl38.Appearance.Options).UseForeColor = true;
			(labelControl38).Location = new Point(13, 19);
			(labelControl38).Name = ResourceStrings.GetString2(155134);
			(labelControl38).Size = new Size(6, 13);
			(labelControl38).TabIndex = 24;
			(labelControl38).Text = ResourceStrings.GetString2(153933);
			(checkEdit47).Location = new Point(176, 37);
			(checkEdit47).Name = ResourceStrings.GetString2(155163);
			(checkEdit47.Properties).Caption = "";
			(checkEdit47).Size = new Size(26, 19);
			(checkEdit47).TabIndex = 21;
			(checkEdit48).Location = new Point(11, 37);
			(checkEdit48).Name = ResourceStrings.GetString2(155192);
			(checkEdit48.Properties).Caption = "";
			(checkEdit48).Size = new Size(26, 19);
			(checkEdit48).TabIndex = 16;
			(checkEdit49).Location = new Point(44, 37);
			(checkEdit49).Name = ResourceStrings.GetString2(155221);
			(checkEdit49.Properties).Caption = "";
			(checkEdit49).Size = new Size(26, 19);
			(checkEdit49).TabIndex = 17;
			(checkEdit50).Location = new Point(209, 37);
			(checkEdit50).Name = ResourceStrings.GetString2(155250);
			(checkEdit50.Properties).Caption = "";
			(checkEdit50).Size = new Size(26, 19);
			(checkEdit50).TabIndex = 22;
			(checkEdit51).Location = new Point(77, 37);
			(checkEdit51).Name = ResourceStrings.GetString2(155283);
			(checkEdit51.Properties).Caption = "";
			(checkEdit51).Size = new Size(26, 19);
			(checkEdit51).TabIndex = 18;
			(checkEdit52).Location = new Point(110, 37);
			(checkEdit52).Name = ResourceStrings.GetString2(155314);
			(checkEdit52.Properties).Caption = "";
			(checkEdit52).Size = new Size(26, 19);
			(checkEdit52).TabIndex = 19;
			(checkEdit53).Location = new Point(143, 37);
			(checkEdit53).Name = ResourceStrings.GetString2(155349);
			(checkEdit53.Properties).Caption = "";
			(checkEdit53).Size = new Size(26, 19);
			(checkEdit53).TabIndex = 20;
			(groupControl7).Controls.Add(comboBoxEdit3);
			(groupControl7).Controls.Add(labelControl8);
			(groupControl7).Controls.Add(spinEdit4);
			(groupControl7).Controls.Add(labelControl9);
			(groupControl7).Controls.Add(labelControl10);
			(groupControl7).Location = new Point(0, 0);
			(groupControl7).Name = ResourceStrings.GetString2(155382);
			(groupControl7).Size = new Size(240, 68);
			(groupControl7).TabIndex = 0;
			(groupControl7).Text = ResourceStrings.GetString2(154309);
			(comboBoxEdit3).Location = new Point(104, 40);
			(comboBoxEdit3).Name = ResourceStrings.GetString2(155409);
			(comboBoxEdit3.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			(comboBoxEdit3).Size = new Size(116, 20);
			(comboBoxEdit3).TabIndex = 5;
			(labelControl8).Location = new Point(5, 21);
			(labelControl8).Name = ResourceStrings.GetString2(155440);
			(labelControl8).Size = new Size(28, 13);
			(labelControl8).TabIndex = 1;
			(labelControl8).Text = ResourceStrings.GetString2(154322);
			(spinEdit4).EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit4).Location = new Point(5, 40);
			(spinEdit4).Name = ResourceStrings.GetString2(155455);
			(spinEdit4.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit4.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit4.Properties.IsFloatValue = false;
			(spinEdit4.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit4.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			spinEdit4.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit4).Size = new Size(44, 20);
			(spinEdit4).TabIndex = 2;
			(labelControl9).Location = new Point(55, 43);
			(labelControl9).Name = ResourceStrings.GetString2(155492);
			(labelControl9).Size = new Size(43, 13);
			(labelControl9).TabIndex = 3;
			(labelControl9).Text = ResourceStrings.GetString2(154857);
			(labelControl10.Appearance).Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 8.25f);
			(labelControl10.Appearance.Options).UseFont = true;
			(labelControl10).Location = new Point(104, 24);
			(labelControl10).Name = ResourceStrings.GetString2(155507);
			(labelControl10).Size = new Size(14, 13);
			(labelControl10).TabIndex = 4;
			(labelControl10).Text = ResourceStrings.GetString2(155522);
			(panelControl9).Appearance.BackColor = System.Drawing.Color.White;
			(panelControl9).Appearance.Options.UseBackColor = true;
			panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(panelControl9).Controls.Add(groupControl9);
			(panelControl9).Controls.Add(groupControl13);
			(panelControl9).Controls.Add(groupControl8);
			(panelControl9).Location = new Point(136, 0);
			(panelControl9).Name = ResourceStrings.GetString2(155527);
			(panelControl9).Size = new Size(244, 287);
			(panelControl9).TabIndex = 16;
			(groupControl9).Controls.Add(labelControl14);
			(groupControl9).Controls.Add(checkEdit2);
			(groupControl9).Controls.Add(checkEdit3);
			(groupControl9).Controls.Add(checkEdit4);
			(groupControl9).Controls.Add(checkEdit5);
			(groupControl9).Controls.Add(checkEdit6);
			(groupControl9).Controls.Add(checkEdit7);
			(groupControl9).Controls.Add(checkEdit8);
			(groupControl9).Controls.Add(checkEdit9);
			(groupControl9).Controls.Add(checkEdit10);
			(groupControl9).Controls.Add(checkEdit11);
			(groupControl9).Controls.Add(checkEdit12);
			(groupControl9).Controls.Add(checkEdit13);
			(groupControl9).Controls.Add(checkEdit14);
			(groupControl9).Controls.Add(checkEdit15);
			(groupControl9).Controls.Add(checkEdit16);
			(groupControl9).Controls.Add(checkEdit17);
			(groupControl9).Controls.Add(checkEdit18);
			(groupControl9).Controls.Add(checkEdit19);
			(groupControl9).Controls.Add(checkEdit20);
			(groupControl9).Controls.Add(checkEdit21);
			(groupControl9).Controls.Add(checkEdit22);
			(groupControl9).Controls.Add(checkEdit23);
			(groupControl9).Controls.Add(checkEdit24);
			(groupControl9).Controls.Add(checkEdit25);
			(groupControl9).Controls.Add(checkEdit26);
			(groupControl9).Controls.Add(checkEdit27);
			(groupControl9).Controls.Add(checkEdit28);
			(groupControl9).Controls.Add(checkEdit29);
			(groupControl9).Controls.Add(checkEdit30);
			(groupControl9).Controls.Add(checkEdit31);
			(groupControl9).Controls.Add(checkEdit32);
			(groupControl9).Location = new Point(0, 121);
			(groupControl9).Name = ResourceStrings.GetString2(155556);
			(groupControl9).Size = new Size(240, 164);
			(groupControl9).TabIndex = 1;
			(groupControl9).Text = ResourceStrings.GetString2(155607);
			(labelControl14).Location = new Point(96, 139);
			(labelControl14).Name = ResourceStrings.GetString2(155640);
			(labelControl14).Size = new Size(0, 13);
			(labelControl14).TabIndex = 31;
			(checkEdit2).Location = new Point(12, 18);
			(checkEdit2).Name = ResourceStrings.GetString2(155671);
			(checkEdit2.Properties).Caption = ResourceStrings.GetString2(82413);
			(checkEdit2).Size = new Size(29, 19);
			(checkEdit2).TabIndex = 0;
			(checkEdit2).Tag = ResourceStrings.GetString2(155692);
			(checkEdit3).Location = new Point(58, 18);
			(checkEdit3).Name = ResourceStrings.GetString2(155708);
			(checkEdit3.Properties).Caption = ResourceStrings.GetString2(93005);
			(checkEdit3).Size = new Size(29, 19);
			(checkEdit3).TabIndex = 1;
			(checkEdit4).Location = new Point(104, 18);
			(checkEdit4).Name = ResourceStrings.GetString2(155745);
			(checkEdit4.Properties).Caption = ResourceStrings.GetString2(155782);
			(checkEdit4).Size = new Size(29, 19);
			(checkEdit4).TabIndex = 2;
			(checkEdit5).Location = new Point(150, 18);
			(checkEdit5).Name = ResourceStrings.GetString2(155785);
			(checkEdit5.Properties).Caption = ResourceStrings.GetString2(155822);
			(checkEdit5).Size = new Size(29, 19);
			(checkEdit5).TabIndex = 3;
			(checkEdit6).Location = new Point(196, 18);
			(checkEdit6).Name = ResourceStrings.GetString2(155825);
			(checkEdit6.Properties).Caption = ResourceStrings.GetString2(155862);
			(checkEdit6).Size = new Size(29, 19);
			(checkEdit6).TabIndex = 4;
			(checkEdit7).Location = new Point(12, 38);
			(checkEdit7).Name = ResourceStrings.GetString2(155865);
			(checkEdit7.Properties).Caption = ResourceStrings.GetString2(155902);
			(checkEdit7).Size = new Size(29, 19);
			(checkEdit7).TabIndex = 5;
			(checkEdit8).Location = new Point(58, 38);
			(checkEdit8).Name = ResourceStrings.GetString2(155905);
			(checkEdit8.Properties).Caption = ResourceStrings.GetString2(155942);
			(checkEdit8).Size = new Size(29, 19);
			(checkEdit8).TabIndex = 6;
			(checkEdit9).Location = new Point(104, 38);
			(checkEdit9).Name = ResourceStrings.GetString2(155945);
			(checkEdit9.Properties).Caption = ResourceStrings.GetString2(155982);
			(checkEdit9).Size = new Size(29, 19);
			(checkEdit9).TabIndex = 7;
			(checkEdit10).Location = new Point(150, 38);
			(checkEdit10).Name = ResourceStrings.GetString2(155985);
			(checkEdit10.Properties).Caption = ResourceStrings.GetString2(156022);
			(checkEdit10).Size = new Size(29, 19);
			(checkEdit10).TabIndex = 8;
			(checkEdit11).Location = new Point(196, 38);
			(checkEdit11).Name = ResourceStrings.GetString2(156025);
			(checkEdit11.Properties).Caption = ResourceStrings.GetString2(156064);
			(checkEdit11).Size = new Size(35, 19);
			(checkEdit11).TabIndex = 9;
			(checkEdit12).Location = new Point(12, 58);
			(checkEdit12).Name = ResourceStrings.GetString2(156069);
			(checkEdit12.Properties).Caption = ResourceStrings.GetString2(156108);
			(checkEdit12).Size = new Size(35, 19);
			(checkEdit12).TabIndex = 10;
			(checkEdit13).Location = new Point(58, 58);
			(checkEdit13).Name = ResourceStrings.GetString2(156113);
			(checkEdit13.Properties).Caption = ResourceStrings.GetString2(156152);
			(checkEdit13).Size = new Size(35, 19);
			(checkEdit13).TabIndex = 11;
			(checkEdit14).Location = new Point(104, 58);
			(checkEdit14).Name = ResourceStrings.GetString2(156157);
			(checkEdit14.Properties).Caption = ResourceStrings.GetString2(156196);
			(checkEdit14).Size = new Size(35, 19);
			(checkEdit14).TabIndex = 12;
			(checkEdit15).Location = new Point(150, 58);
			(checkEdit15).Name = ResourceStrings.GetString2(156201);
			(checkEdit15.Properties).Caption = ResourceStrings.GetString2(156240);
			(checkEdit15).Size = new Size(35, 19);
			(checkEdit15).TabIndex = 13;
			(checkEdit16).Location = new Point(196, 58);
			(checkEdit16).Name = ResourceStrings.GetString2(156245);
			(checkEdit16.Properties).Caption = ResourceStrings.GetString2(156284);
			(checkEdit16).Size = new Size(35, 19);
			(checkEdit16).TabIndex = 14;
			(checkEdit17).Location = new Point(12, 78);
			(checkEdit17).Name = ResourceStrings.GetString2(156289);
			(checkEdit17.Properties).Caption = ResourceStrings.GetString2(156328);
			(checkEdit17).Size = new Size(35, 19);
			(checkEdit17).TabIndex = DefaultMinimumValue;
			(checkEdit18).Location = new Point(58, 78);
			(checkEdit18).Name = ResourceStrings.GetString2(156333);
			(checkEdit18.Properties).Caption = ResourceStrings.GetString2(156372);
			(checkEdit18).Size = new Size(35, 19);
			(checkEdit18).TabIndex = 16;
			(checkEdit19).Location = new Point(104, 78);
			(checkEdit19).Name = ResourceStrings.GetString2(156377);
			(checkEdit19.Properties).Caption = ResourceStrings.GetString2(156416);
			(checkEdit19).Size = new Size(35, 19);
			(checkEdit19).TabIndex = 17;
			(checkEdit20).Location = new Point(150, 78);
			(checkEdit20).Name = ResourceStrings.GetString2(156421);
			(checkEdit20.Properties).Caption = ResourceStrings.GetString2(156460);
			(checkEdit20).Size = new Size(35, 19);
			(checkEdit20).TabIndex = 18;
			(checkEdit21).Location = new Point(196, 78);
			(checkEdit21).Name = ResourceStrings.GetString2(156465);
			(checkEdit21.Properties).Caption = ResourceStrings.GetString2(156504);
			(checkEdit21).Size = new Size(35, 19);
			(checkEdit21).TabIndex = 19;
			(checkEdit22).Location = new Point(12, 98);
			(checkEdit22).Name = ResourceStrings.GetString2(156509);
			(checkEdit22.Properties).Caption = ResourceStrings.GetString2(156548);
			(checkEdit22).Size = new Size(35, 19);
			(checkEdit22).TabIndex = 20;
			(checkEdit23).Location = new Point(58, 98);
			(checkEdit23).Name = ResourceStrings.GetString2(156553);
			(checkEdit23.Properties).Caption = ResourceStrings.GetString2(156592);
			(checkEdit23).Size = new Size(35, 19);
			(checkEdit23).TabIndex = 21;
			(checkEdit24).Location = new Point(104, 98);
			(checkEdit24).Name = ResourceStrings.GetString2(156597);
			(checkEdit24.Properties).Caption = ResourceStrings.GetString2(156636);
			(checkEdit24).Size = new Size(35, 19);
			(checkEdit24).TabIndex = 22;
			(checkEdit25).Location = new Point(150, 98);
			(checkEdit25).Name = ResourceStrings.GetString2(156641);
			(checkEdit25.Properties).Caption = ResourceStrings.GetString2(156680);
			(checkEdit25).Size = new Size(35, 19);
			(checkEdit25).TabIndex = 23;
			(checkEdit26).Location = new Point(196, 98);
			(checkEdit26).Name = ResourceStrings.GetString2(156685);
			(checkEdit26.Properties).Caption = ResourceStrings.GetString2(156724);
			(checkEdit26).Size = new Size(35, 19);
			(checkEdit26).TabIndex = 24;
			(checkEdit27).Location = new Point(12, 118);
			(checkEdit27).Name = ResourceStrings.GetString2(156729);
			(checkEdit27.Properties).Caption = ResourceStrings.GetString2(156768);
			(checkEdit27).Size = new Size(35, 19);
			(checkEdit27).TabIndex = 25;
			(checkEdit28).Location = new Point(58, 118);
			(checkEdit28).Name = ResourceStrings.GetString2(156773);
			(checkEdit28.Properties).Caption = ResourceStrings.GetString2(156812);
			(checkEdit28).Size = new Size(35, 19);
			(checkEdit28).TabIndex = 26;
			(checkEdit29).Location = new Point(104, 118);
			(checkEdit29).Name = ResourceStrings.GetString2(156817);
			(checkEdit29.Properties).Caption = ResourceStrings.GetString2(156856);
			(checkEdit29).Size = new Size(35, 19);
			(checkEdit29).TabIndex = 27;
			(checkEdit30).Location = new Point(150, 118);
			(checkEdit30).Name = ResourceStrings.GetString2(156861);
			(checkEdit30.Properties).Caption = ResourceStrings.GetString2(156900);
			(checkEdit30).Size = new Size(35, 19);
			(checkEdit30).TabIndex = 28;
			(checkEdit31).Location = new Point(196, 118);
			(checkEdit31).Name = ResourceStrings.GetString2(156905);
			(checkEdit31.Properties).Caption = ResourceStrings.GetString2(156944);
			(checkEdit31).Size = new Size(35, 19);
			(checkEdit31).TabIndex = 29;
			(checkEdit32).Location = new Point(12, 138);
			(checkEdit32).Name = ResourceStrings.GetString2(156949);
			(checkEdit32.Properties).Caption = ResourceStrings.GetString2(156988);
			(checkEdit32).Size = new Size(35, 19);
			(checkEdit32).TabIndex = 30;
			(groupControl13).Controls.Add(labelControl40);
			(groupControl13).Controls.Add(spinEdit7);
			(groupControl13).Location = new Point(0, 60);
			(groupControl13).Name = ResourceStrings.GetString2(156993);
			(groupControl13).Size = new Size(240, 55);
			(groupControl13).TabIndex = 10;
			(groupControl13).Text = ResourceStrings.GetString2(153708);
			(labelControl40).Location = new Point(56, 29);
			(labelControl40).Name = ResourceStrings.GetString2(157034);
			(labelControl40).Size = new Size(43, 13);
			(labelControl40).TabIndex = 3;
			(labelControl40).Text = ResourceStrings.GetString2(154857);
			(spinEdit7).EditValue = new decimal(new int[4]);
			(spinEdit7).Location = new Point(5, 25);
			(spinEdit7).Name = ResourceStrings.GetString2(157049);
			(spinEdit7.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit7.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit7.Properties.IsFloatValue = false;
			(spinEdit7.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit7.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			(spinEdit7).Size = new Size(44, 20);
			(spinEdit7).TabIndex = 2;
			(groupControl8).Controls.Add(labelControl12);
			(groupControl8).Controls.Add(spinEdit5);
			(groupControl8).Controls.Add(labelControl13);
			(groupControl8).Location = new Point(0, 0);
			(groupControl8).Name = ResourceStrings.GetString2(157084);
			(groupControl8).Size = new Size(240, 53);
			(groupControl8).TabIndex = 0;
			(groupControl8).Text = ResourceStrings.GetString2(154309);
			(labelControl12).Location = new Point(5, 26);
			(labelControl12).Name = ResourceStrings.GetString2(157115);
			(labelControl12).Size = new Size(28, 13);
			(labelControl12).TabIndex = 4;
			(labelControl12).Text = ResourceStrings.GetString2(154322);
			(spinEdit5).EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit5).Location = new Point(39, 23);
			(spinEdit5).Name = ResourceStrings.GetString2(157128);
			(spinEdit5.Properties).AllowNullInput = DefaultBoolean.False;
			(spinEdit5.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			spinEdit5.Properties.IsFloatValue = false;
			(spinEdit5.Properties).Mask.EditMask = ResourceStrings.GetString2(149460);
			spinEdit5.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			spinEdit5.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			(spinEdit5).Size = new Size(44, 20);
			(spinEdit5).TabIndex = 2;
			(labelControl13).Location = new Point(95, 26);
			(labelControl13).Name = ResourceStrings.GetString2(157167);
			(labelControl13).Size = new Size(43, 13);
			(labelControl13).TabIndex = 3;
			(labelControl13).Text = ResourceStrings.GetString2(154857);
			(checkEdit1).Location = new Point(3, 343);
			(checkEdit1).Name = ResourceStrings.GetString2(157216);
			(checkEdit1.Properties).Caption = ResourceStrings.GetString2(157237);
			(checkEdit1).Size = new Size(162, 19);
			(checkEdit1).TabIndex = 1;
			(checkEdit1).Visible = false;
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.Enabled = false;
			comboBox1.FormattingEnabled = true;
			comboBox1.Items.AddRange(new object[]
			{
				ResourceStrings.GetString2(157300),
				ResourceStrings.GetString2(157357),
				ResourceStrings.GetString2(157410),
				ResourceStrings.GetString2(157465)
			});
			comboBox1.Location = new Point(196, 336);
			comboBox1.Name = ResourceStrings.GetString2(157520);
			comboBox1.Size = new Size(184, 21);
			comboBox1.TabIndex = 2;
			comboBox1.Visible = false;
			(panelControl2).Appearance.BackColor = System.Drawing.Color.White;
			(panelControl2).Appearance.Options.UseBackColor = true;
			panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(panelControl2).Controls.Add(simpleButton3);
			(panelControl2).Controls.Add(simpleButton2);
			(panelControl2).Controls.Add(simpleButton1);
			(panelControl2).Controls.Add(groupControl1);
			(panelControl2).Dock = DockStyle.Right;
			(panelControl2).Location = new Point(386, 0);
			(panelControl2).Name = ResourceStrings.GetString2(157541);
			(panelControl2).Padding = new Padding(0, 4, 0, 0);
			(panelControl2).Size = new Size(294, 458);
			(panelControl2).TabIndex = 1;
			(simpleButton3.ImageOptions).Image = LIS.Properties.Resources.save_oclimg16;
			(simpleButton3).Location = new Point(104, 426);
			(simpleButton3).Name = ResourceStrings.GetString2(157558);
			(simpleButton3).Size = new Size(90, 23);
			(simpleButton3).TabIndex = 6;
			(simpleButton3).Text = ResourceStrings.GetString2(83204);
			(simpleButton3).Click += SaveScheduler;
			(simpleButton2).Location = new Point(4, 426);
			(simpleButton2).Name = ResourceStrings.GetString2(157583);
			(simpleButton2).Size = new Size(90, 23);
			(simpleButton2).TabIndex = 5;
			(simpleButton2).Text = ResourceStrings.GetString2(157604);
			(simpleButton2).Click += OnRangeChanged;
			(simpleButton1).AccessibleName = ResourceStrings.GetString2(106295);
			simpleButton1.DialogResult = DialogResult.Cancel;
			(simpleButton1).Location = new Point(204, 426);
			(simpleButton1).Name = ResourceStrings.GetString2(157621);
			(simpleButton1).Size = new Size(90, 23);
			(simpleButton1).TabIndex = 2;
			(simpleButton1).Text = ResourceStrings.GetString2(105709);
			(simpleButton1).Click += OnCancelClicked;
			(labelControl23).Location = new Point(17, 67);
			(labelControl23).Name = ResourceStrings.GetString2(157640);
			(labelControl23).Size = new Size(0, 13);
			(labelControl23).TabIndex = DefaultMinimumValue;
			(labelControl24).Location = new Point(17, 67);
			(labelControl24).Name = ResourceStrings.GetString2(157653);
			(labelControl24).Size = new Size(0, 13);
			(labelControl24).TabIndex = 7;
			(labelControl25).Location = new Point(207, 27);
			(labelControl25).Name = ResourceStrings.GetString2(157666);
			(labelControl25).Size = new Size(14, 13);
			(labelControl25).TabIndex = 14;
			(labelControl25).Text = ResourceStrings.GetString2(153933);
			(labelControl26).Location = new Point(175, 27);
			(labelControl26).Name = ResourceStrings.GetString2(157679);
			(labelControl26).Size = new Size(13, 13);
			(labelControl26).TabIndex = 13;
			(labelControl26).Text = ResourceStrings.GetString2(6448);
			(labelControl27).Location = new Point(141, 27);
			(labelControl27).Name = ResourceStrings.GetString2(157692);
			(labelControl27).Size = new Size(14, 13);
			(labelControl27).TabIndex = 12;
			(labelControl27).Text = ResourceStrings.GetString2(153978);
			(labelControl28).Location = new Point(106, 27);
			(labelControl28).Name = ResourceStrings.GetString2(157705);
			(labelControl28).Size = new Size(18, 13);
			(labelControl28).TabIndex = 11;
			(labelControl28).Text = ResourceStrings.GetString2(154006);
			(labelControl29).Location = new Point(75, 27);
			(labelControl29).Name = ResourceStrings.GetString2(157720);
			(labelControl29).Size = new Size(14, 13);
			(labelControl29).TabIndex = 10;
			(labelControl29).Text = ResourceStrings.GetString2(153978);
			(labelControl30).Location = new Point(41, 27);
			(labelControl30).Name = ResourceStrings.GetString2(157735);
			(labelControl30).Size = new Size(16, 13);
			(labelControl30).TabIndex = 9;
			(labelControl30).Text = ResourceStrings.GetString2(154049);
			(labelControl31.Appearance).ForeColor = System.Drawing.Color.Red;
			(labelControl31.Appearance.Options).UseForeColor = true;
			(labelControl31).Location = new Point(9, 27);
			(labelControl31).Name = ResourceStrings.GetString2(157750);
			(labelControl31).Size = new Size(14, 13);
			(labelControl31).TabIndex = 8;
			(labelControl31).Text = ResourceStrings.GetString2(153933);
			(checkEdit40).Location = new Point(174, 45);
			(checkEdit40).Name = ResourceStrings.GetString2(157765);
			(checkEdit40.Properties).Caption = "";
			(checkEdit40).Size = new Size(DefaultMinimumValue, 19);
			(checkEdit40).TabIndex = 5;
			(checkEdit41).Location = new Point(9, 45);
			(checkEdit41).Name = ResourceStrings.GetString2(157784);
			(checkEdit41.Properties).Caption = "";
			(checkEdit41).Size = new Size(DefaultMinimumValue, 19);
			(checkEdit41).TabIndex = 0;
			(checkEdit42).Location = new Point(42, 45);
			(checkEdit42).Name = ResourceStrings.GetString2(157803);
			(checkEdit42.Properties).Caption = "";
			(checkEdit42).Size = new Size(DefaultMinimumValue, 19);
			(checkEdit42).TabIndex = 1;
			(checkEdit43).Location = new Point(207, 45);
			(checkEdit43).Name = ResourceStrings.GetString2(157822);
			(checkEdit43.Properties).Caption = "";
			(checkEdit43).Size = new Size(DefaultMinimumValue, 19);
			(checkEdit43).TabIndex = 6;
			(checkEdit44).Location = new Point(75, 45);
			(checkEdit44).Name = ResourceStrings.GetString2(157841);
			(checkEdit44.Properties).Caption = "";
			(checkEdit44).Size = new Size(DefaultMinimumValue, 19);
			(checkEdit44).TabIndex = 2;
			(checkEdit45).Location = new Point(108, 45);
			(checkEdit45).Name = ResourceStrings.GetString2(157860);
			(checkEdit45.Properties).Caption = "";
			(checkEdit45).Size = new Size(DefaultMinimumValue, 19);
			(checkEdit45).TabIndex = 3;
			(checkEdit46).Location = new Point(141, 45);
			(checkEdit46).Name = ResourceStrings.GetString2(157879);
			(checkEdit46.Properties).Caption = "";
			(checkEdit46).Size = new Size(DefaultMinimumValue, 19);
			(checkEdit46).TabIndex = 4;
			panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			(panelControl10).Controls.Add(panelControl1);
			(panelControl10).Controls.Add(panelControl2);
			(panelControl10).Dock = DockStyle.Fill;
			(panelControl10).Location = new Point(0, 4);
			(panelControl10).Name = ResourceStrings.GetString2(157898);
			(panelControl10).Size = new Size(680, 458);
			(panelControl10).TabIndex = 10;
			Appearance.BackColor = System.Drawing.Color.White;
			Appearance.ForeColor = System.Drawing.Color.Black;
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			Appearance.Options.UseTextOptions = true;
			Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new Size(680, 462);
			Controls.Add(panelControl10);
			Icon = (System.Drawing.Icon)(b.GetObject(ResourceStrings.GetString2(157931)));
			MaximumSize = new Size(761, 606);
			MinimizeBox = false;
			Name = ResourceStrings.GetString2(157952);
			Text = ResourceStrings.GetString2(158001);
			Controls.SetChildIndex(HeaderPanel, 0);
			Controls.SetChildIndex(panelControl10, 0);
			((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
			groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
			groupControl1.ResumeLayout(false);
			groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)radioGroup2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)itemsListBox).EndInit();
			((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
			panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
			panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)panelControl4).EndInit();
			panelControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl3).EndInit();
			groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)radioGroup1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl7).EndInit();
			panelControl7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl16).EndInit();
			groupControl16.ResumeLayout(false);
			groupControl16.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit10.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl10).EndInit();
			groupControl10.ResumeLayout(false);
			groupControl10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)checkEdit33.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit34.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit35.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit36.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit37.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit38.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit39.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl6).EndInit();
			groupControl6.ResumeLayout(false);
			groupControl6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)noneOptionsPanel).EndInit();
			noneOptionsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl4).EndInit();
			groupControl4.ResumeLayout(false);
			groupControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)comboBoxEdit2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl12).EndInit();
			groupControl12.ResumeLayout(false);
			groupControl12.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit6.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)dailyOptionsPanel).EndInit();
			dailyOptionsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl14).EndInit();
			groupControl14.ResumeLayout(false);
			groupControl14.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit8.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl5).EndInit();
			groupControl5.ResumeLayout(false);
			groupControl5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)monthlyOptionsPanel).EndInit();
			monthlyOptionsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl15).EndInit();
			groupControl15.ResumeLayout(false);
			groupControl15.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit9.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl11).EndInit();
			groupControl11.ResumeLayout(false);
			groupControl11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)checkEdit47.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit48.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit49.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit50.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit51.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit52.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit53.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl7).EndInit();
			groupControl7.ResumeLayout(false);
			groupControl7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)comboBoxEdit3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinEdit4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl9).EndInit();
			panelControl9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl9).EndInit();
			groupControl9.ResumeLayout(false);
			groupControl9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit6.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit7.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit8.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit9.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit10.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit11.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit12.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit13.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit14.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit15.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit16.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit17.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit18.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit19.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit20.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit21.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit22.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit23.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit24.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit25.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit26.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit27.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit28.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit29.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit30.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit31.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit32.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl13).EndInit();
			groupControl13.ResumeLayout(false);
			groupControl13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit7.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl8).EndInit();
			groupControl8.ResumeLayout(false);
			groupControl8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)spinEdit5.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
			panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)checkEdit40.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit41.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit42.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit43.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit44.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit45.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEdit46.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl10).EndInit();
			panelControl10.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
