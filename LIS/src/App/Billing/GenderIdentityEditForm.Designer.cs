using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace App.Billing
{
	partial class GenderIdentityEditForm
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param  name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Componnet Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenderIdentityEditForm));
			this.editLabel2 = new LabeledStatusBox();
			this.editLabel3 = new LabeledStatusBox();
			this.txtName = new MaskedTextEditor();
			this.txtCode = new MaskedTextEditor();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
			this.topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
			this.gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
			this.rightPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
			this.toolbarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
			this.statusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.txtCode);
			this.topPanel.Controls.Add(this.txtName);
			this.topPanel.Controls.Add(this.editLabel3);
			this.topPanel.Controls.Add(this.editLabel2);
			this.topPanel.Size = new System.Drawing.Size(667, 275);
			this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
			this.topPanel.Controls.SetChildIndex(this.editLabel2, 0);
			this.topPanel.Controls.SetChildIndex(this.editLabel3, 0);
			this.topPanel.Controls.SetChildIndex(this.txtName, 0);
			this.topPanel.Controls.SetChildIndex(this.txtCode, 0);
			// 
			// gridPanel
			// 
			this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.gridPanel.Appearance.Options.UseBackColor = true;
			this.gridPanel.Appearance.Options.UseBorderColor = true;
			this.gridPanel.Location = new System.Drawing.Point(0, 279);
			this.gridPanel.Size = new System.Drawing.Size(667, 239);
			// 
			// rightPanel
			// 
			this.rightPanel.Location = new System.Drawing.Point(578, 0);
			this.rightPanel.Size = new System.Drawing.Size(89, 275);
			// 
			// toolbarPanel
			// 
			this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
			// 
			// statusPanel
			// 
			this.statusPanel.Location = new System.Drawing.Point(0, 171);
			this.statusPanel.Size = new System.Drawing.Size(89, 104);
			// 
			// toolbar
			// 
			this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.toolbar.Appearance.Options.UseBackColor = true;
			// 
			// grid
			// 
			this.grid.AutoSizeColumns = true;
			this.grid.Size = new System.Drawing.Size(667, 235);
			this.grid.ShowFooter = true;
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(667, 4);
			// 
			// editLabel2
			// 
			this.editLabel2.LabelText = ResourceStrings.GetString2(187014);
			this.editLabel2.Location = new System.Drawing.Point(12, 60);
			this.editLabel2.Name = ResourceStrings.GetString2(183044);
			this.editLabel2.BadgeVisible = true;
			this.editLabel2.ShowLabelToolTips = true;
			this.editLabel2.Size = new System.Drawing.Size(52, 20);
			this.editLabel2.TabIndex = 25;
			this.editLabel2.TabStop = false;
			this.editLabel2.LabelToolTip = "";
			this.editLabel2.LabelUseMnemonic = false;
			// 
			// editLabel3
			// 
			this.editLabel3.LabelText = ResourceStrings.GetString2(186982);
			this.editLabel3.Location = new System.Drawing.Point(12, 20);
			this.editLabel3.Name = ResourceStrings.GetString2(186995);
			this.editLabel3.BadgeVisible = true;
			this.editLabel3.ShowLabelToolTips = true;
			this.editLabel3.Size = new System.Drawing.Size(52, 20);
			this.editLabel3.TabIndex = 26;
			this.editLabel3.TabStop = false;
			this.editLabel3.LabelToolTip = "";
			this.editLabel3.LabelUseMnemonic = false;
			// 
			// txtName
			// 
			this.txtName.DisabledForeColor = System.Drawing.Color.Empty;
			this.txtName.EditMask = "";
			this.txtName.MaskKind = MaskType.None;
			this.txtName.Location = new System.Drawing.Point(92, 60);
			this.txtName.Name = ResourceStrings.GetString2(163924);
			this.txtName.ShowPlaceHolderChars = true;
			this.txtName.Size = new System.Drawing.Size(420, 20);
			this.txtName.TabIndex = 1;
			// 
			// txtCode
			// 
			this.txtCode.DisabledForeColor = System.Drawing.Color.Empty;
			this.txtCode.EditMask = "";
			this.txtCode.MaskKind = MaskType.None;
			this.txtCode.Location = new System.Drawing.Point(92, 20);
			this.txtCode.Name = ResourceStrings.GetString2(183360);
			this.txtCode.ShowPlaceHolderChars = true;
			this.txtCode.Size = new System.Drawing.Size(420, 20);
			this.txtCode.TabIndex = 0;
			// 
			// GenderIdentityEditForm
			//
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(667, 518);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
			this.IconOptions.ShowIcon = false;
			this.MaximumSize = new System.Drawing.Size(701, 3000);
			this.MinimumSize = new System.Drawing.Size(701, 580);
			this.Name = "GenderIdentityEntryBase";
			this.Text = "Identidad de género";
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
			this.topPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
			this.gridPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
			this.rightPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
			this.toolbarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
			this.statusPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion Componnet Designer generated code

		private LabeledStatusBox editLabel3;
		private LabeledStatusBox editLabel2;
		private MaskedTextEditor txtName;
		private MaskedTextEditor txtCode;
	}
}
