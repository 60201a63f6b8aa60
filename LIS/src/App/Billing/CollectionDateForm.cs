/*
 * Shows a dialog that sets one collection date and time, with a confirmed flag, on a group of
 * requisitions. The constructor sets the date to today and leaves the flag unchecked. Editing the
 * time ticks the flag. Save sends the ids, date and flag to RequisitionService on a worker thread
 * behind a locking splash, then closes the form. Cancel just closes it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;

namespace App.Billing {

internal class CollectionDateForm : ScannerForm
{
	private IEnumerable<global::System.Int32> requisitionIds;

	private global::System.ComponentModel.IContainer components;

	private LabeledStatusBox dateLabel;

	private DateTimeSelector collectionDateSelector;

	private DevExpress.XtraEditors.CheckEdit confirmedCheckEdit;

	private DevExpress.XtraEditors.SimpleButton saveButton;

	private DevExpress.XtraEditors.SimpleButton cancelButton;

	public CollectionDateForm(IEnumerable<global::System.Int32> requisitionIds)
	{
		InitializeComponent();
		// In the designer, setup stops here, so no ids, default date or handlers are set.
		if (DesignMode)
		{
			return;
		}
		this.requisitionIds = requisitionIds;
		collectionDateSelector.Value = new global::System.Nullable<global::System.DateTime>(global::System.DateTime.Today);
		confirmedCheckEdit.Checked = false;
		saveButton.Select();
		collectionDateSelector.TimeChanged += new DateTimeSelector.TimeChangedHandler(OnCollectionTimeChanged);
		saveButton.Click += new global::System.EventHandler(OnSaveClick);
		cancelButton.Click += new global::System.EventHandler(OnCancelClick);
	}

	/// <summary>
	/// Any time edit counts as confirmation, but the user can still untick the box before saving.
	/// </summary>
	private void OnCollectionTimeChanged(global::System.Object sender, global::System.EventArgs e)
	{
		confirmedCheckEdit.Checked = true;
	}

	private async void OnSaveClick(global::System.Object sender, global::System.EventArgs e)
	{
		// With no date selected, Save does nothing and the form stays open.
		if (!collectionDateSelector.Value.HasValue)
		{
			return;
		}
		// The values are read into locals so the worker thread never touches the controls.
		global::System.DateTime collectionDate = collectionDateSelector.Value.Value;
		bool isConfirmed = confirmedCheckEdit.Checked;
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
		try
		{
			using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RequisitionService>())
			{
				await Task.Run(delegate
				{
					requisitionService.UpdateCollectionDate(requisitionIds, collectionDate, isConfirmed);
				});
			}
		}
		finally
		{
			// The splash closes even if the update throws. In that case Close below is skipped.
			SplashHelper.CloseSplash(true);
		}
		Close();
	}

	private void OnCancelClick(object sender, EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			components?.Dispose();
		}
		requisitionIds = null;
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		dateLabel = new LabeledStatusBox();
		collectionDateSelector = new DateTimeSelector();
		confirmedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
		saveButton = new DevExpress.XtraEditors.SimpleButton();
		cancelButton = new DevExpress.XtraEditors.SimpleButton();
		((global::System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)confirmedCheckEdit.Properties).BeginInit();
		SuspendLayout();
		HeaderPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(204, 204, 204);
		HeaderPanel.Appearance.Options.UseBackColor = true;
		HeaderPanel.Size = new global::System.Drawing.Size(395, 4);
		dateLabel.LabelText = ResourceStrings.GetString2(107246);
		dateLabel.Location = new global::System.Drawing.Point(4, 8);
		dateLabel.Name = ResourceStrings.GetString2(257283);
		dateLabel.BadgeVisible = false;
		dateLabel.Size = new global::System.Drawing.Size(125, 26);
		dateLabel.TabIndex = 1;
		dateLabel.TabStop = false;
		collectionDateSelector.AllowEmptyDate = false;
		collectionDateSelector.Location = new global::System.Drawing.Point(4, 34);
		collectionDateSelector.MaxDate = new global::System.DateTime(9999, 12, 31, 23, 59, 59, 999);
		collectionDateSelector.MinDate = new global::System.DateTime(0L);
		collectionDateSelector.Name = ResourceStrings.GetString2(257318);
		collectionDateSelector.TimeVisible = true;
		collectionDateSelector.Size = new global::System.Drawing.Size(240, 22);
		collectionDateSelector.TabIndex = 0;
		collectionDateSelector.Tag = ResourceStrings.GetString2(152820);
		confirmedCheckEdit.Location = new global::System.Drawing.Point(261, 36);
		confirmedCheckEdit.Name = ResourceStrings.GetString2(257335);
		confirmedCheckEdit.Properties.Caption = ResourceStrings.GetString2(197753);
		confirmedCheckEdit.Size = new global::System.Drawing.Size(130, 19);
		confirmedCheckEdit.TabIndex = 1;
		saveButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
		saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
		saveButton.Location = new global::System.Drawing.Point(227, 86);
		saveButton.Name = ResourceStrings.GetString2(149803);
		saveButton.Size = new global::System.Drawing.Size(75, 23);
		saveButton.TabIndex = 2;
		saveButton.Text = ResourceStrings.GetString2(109761);
		cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		cancelButton.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
		cancelButton.Location = new global::System.Drawing.Point(312, 86);
		cancelButton.Name = ResourceStrings.GetString2(106276);
		cancelButton.Size = new global::System.Drawing.Size(75, 23);
		cancelButton.TabIndex = 3;
		cancelButton.Text = ResourceStrings.GetString2(106295);
		base.Appearance.BackColor = global::System.Drawing.Color.White;
		base.Appearance.ForeColor = global::System.Drawing.Color.Black;
		base.Appearance.Options.UseBackColor = true;
		base.Appearance.Options.UseFont = true;
		base.Appearance.Options.UseForeColor = true;
		base.Appearance.Options.UseTextOptions = true;
		base.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new global::System.Drawing.Size(395, 125);
		base.Controls.Add(cancelButton);
		base.Controls.Add(saveButton);
		base.Controls.Add(confirmedCheckEdit);
		base.Controls.Add(collectionDateSelector);
		base.Controls.Add(dateLabel);
		base.MaximumSize = new global::System.Drawing.Size(429, 187);
		base.MinimumSize = new global::System.Drawing.Size(429, 187);
		base.Name = ResourceStrings.GetString2(257370);
		base.Resizable = false;
		base.SizeCustomGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
		base.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
		base.Text = ResourceStrings.GetString2(16754);
		base.Controls.SetChildIndex(HeaderPanel, 0);
		base.Controls.SetChildIndex(dateLabel, 0);
		base.Controls.SetChildIndex(collectionDateSelector, 0);
		base.Controls.SetChildIndex(confirmedCheckEdit, 0);
		base.Controls.SetChildIndex(saveButton, 0);
		base.Controls.SetChildIndex(cancelButton, 0);
		((global::System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
		((global::System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
		((global::System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
		((global::System.ComponentModel.ISupportInitialize)confirmedCheckEdit.Properties).EndInit();
		ResumeLayout(false);
	}
}}
