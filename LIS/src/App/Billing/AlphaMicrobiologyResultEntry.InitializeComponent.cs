/*
 * Lays out extra controls in the inherited action panel and wires the button to saving results and
 * comment-panel validation to applying comments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace App.Billing
{
	internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
	{
		#region Components

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphaMicrobiologyResultEntry));
			this.codeGroup = new DevExpress.XtraEditors.GroupControl();
			this.filterLabel = new DevExpress.XtraEditors.LabelControl();
			this.pageSelector = new DevExpress.XtraEditors.ComboBoxEdit();
			this.actionButton = new DevExpress.XtraEditors.SimpleButton();
			this.commentViewModel = new FilterHelpIcon();
			this.statusLabel = new DevExpress.XtraEditors.LabelControl();
			this.CommentPanel = new LIS.Express.Controls.ExpressCommentPanel();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).BeginInit();
			this.HeaderPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridPanel)).BeginInit();
			this.GridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).BeginInit();
			this.ActionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.codeGroup)).BeginInit();
			this.codeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelector.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// ActionPanel
			// 
			this.ActionPanel.Controls.Add(this.statusLabel);
			this.ActionPanel.Controls.Add(this.CommentPanel);
			this.ActionPanel.Controls.Add(this.commentViewModel);
			this.ActionPanel.Controls.Add(this.codeGroup);
			this.ActionPanel.Controls.SetChildIndex(this.IncludeResultsCheck, 0);
			this.ActionPanel.Controls.SetChildIndex(this.IncludeOrdersCheck, 0);
			this.ActionPanel.Controls.SetChildIndex(this.codeGroup, 0);
			this.ActionPanel.Controls.SetChildIndex(this.commentViewModel, 0);
			this.ActionPanel.Controls.SetChildIndex(this.CommentPanel, 0);
			this.ActionPanel.Controls.SetChildIndex(this.statusLabel, 0);
			//
			// PrintButton
			//
			this.PrintButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.PrintButton.Appearance.Options.UseFont = true;
			this.PrintButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("c4df276d5f4dec33cde803c1decec4095.ImageOptions.Image")));
			this.OrderData.IsEmbedded = true;
			this.ResultData.IsEmbedded = true;
			//
			// MinusOrderButton
			//
			this.MinusOrderButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.MinusOrderButton.Appearance.Options.UseFont = true;
			this.MinusOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cdf37384f1133b10490bae2dc36ebd453.ImageOptions.Image")));
			//
			// EditOrderButton
			//
			this.EditOrderButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.EditOrderButton.Appearance.Options.UseFont = true;
			this.EditOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cacb1a89424a6bce32d07b6012e205fd8.ImageOptions.Image")));
			//
			// FooterPanel
			//
			this.FooterPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
			this.FooterPanel.Appearance.Options.UseBackColor = true;
			//
			// codeGroup
			//
			this.codeGroup.Controls.Add(this.filterLabel);
			this.codeGroup.Controls.Add(this.pageSelector);
			this.codeGroup.Controls.Add(this.actionButton);
			this.codeGroup.Location = new System.Drawing.Point(0, 32);
			this.codeGroup.Name = "cd836336da093c734d24dca759c21d864";
			this.codeGroup.Size = new System.Drawing.Size(591, 51);
			this.codeGroup.TabIndex = 74;
			this.codeGroup.Text = "cd86fac206cf091e56dbd1bf2d7fd688d";
			//
			// filterLabel
			//
			this.filterLabel.Location = new System.Drawing.Point(12, 25);
			this.filterLabel.Name = "c54fdab4314dee4f9b06bf42fab218a39";
			this.filterLabel.Size = new System.Drawing.Size(27, 13);
			this.filterLabel.TabIndex = 7;
			this.filterLabel.Text = "c6db005dc265702a4e5ba24d722b91019";
			//
			// pageSelector
			//
			this.pageSelector.Location = new System.Drawing.Point(61, 22);
			this.pageSelector.Name = "cae002b952bc303149ec8f32829d2b26f";
			this.pageSelector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pageSelector.Size = new System.Drawing.Size(329, 20);
			this.pageSelector.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.pageSelector.TabIndex = 6;
			//
			// actionButton
			//
			this.actionButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
			this.actionButton.Location = new System.Drawing.Point(490, 20);
			this.actionButton.Name = "c35a92a8df19eb09136ec9edc7f7b51d8";
			this.actionButton.Size = new System.Drawing.Size(96, 23);
			this.actionButton.TabIndex = 5;
			this.actionButton.Text = "c480c9dce1aba01568a7b2f9bf38bb73a";
			this.actionButton.Click += (sender, e) => this.SaveProcessUpdatedResults();
			//
			// commentViewModel
			//
			this.commentViewModel.Location = new System.Drawing.Point(597, 40);
			this.commentViewModel.Name = "c9a87f13314688c8ac0f65e9b912a5062";
			this.commentViewModel.Size = new System.Drawing.Size(20, 17);
			this.commentViewModel.TabIndex = 13;
			//
			// statusLabel
			//
			this.statusLabel.Appearance.FontSizeDelta = 1;
			this.statusLabel.Appearance.Options.UseFont = true;
			this.statusLabel.Location = new System.Drawing.Point(631, 12);
			this.statusLabel.Name = "c2976820f5dae5c805d4529fa8af60292";
			this.statusLabel.Size = new System.Drawing.Size(53, 14);
			this.statusLabel.TabIndex = 76;
			this.statusLabel.Text = "cc6eeb74b247ba387340c8d67b4b2028f";
			//
			// CommentPanel
			//
			this.CommentPanel.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.CommentPanel.Appearance.Options.UseFont = true;
			this.CommentPanel.CommentsText = "";
			this.CommentPanel.FormattedText = "";
			this.CommentPanel.IgnoredOnSearch = false;
			this.CommentPanel.Location = new System.Drawing.Point(631, 32);
			this.CommentPanel.Name = "c46e231b62f2d874d8b298b1d406bfa89";
			this.CommentPanel.PlaneText = "c1c2869fa3b1d9caa53b1baa80efc846b";
			this.CommentPanel.ShowCommentButton = true;
			this.CommentPanel.Size = new System.Drawing.Size(647, 122);
			this.CommentPanel.TabIndex = 75;
			this.CommentPanel.Enabled = false;
			this.CommentPanel.Validated += new System.EventHandler(this.ApplyCommentsToSelection);
			//
			// AlphaMicrobiologyResultEntry
			//
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(1278, 726);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("c27dfdf9c678447c068817a40727bebf9.IconOptions.Icon")));
			this.IconOptions.ShowIcon = false;
			this.Name = "c2da8a1a74ec43fc26e3445a89e743ac9";
			this.Text = "ce908bce6ecbf4effb45769f30a213a2b";
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).EndInit();
			this.HeaderPanel2.ResumeLayout(false);
			this.HeaderPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridPanel)).EndInit();
			this.GridPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).EndInit();
			this.ActionPanel.ResumeLayout(false);
			this.ActionPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.codeGroup)).EndInit();
			this.codeGroup.ResumeLayout(false);
			this.codeGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageSelector.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Components
		private bool HasCompletedPageLoad(Task<IEnumerable<int>> loadTask)
		{
			// Short-circuiting reads Result only once the task has finished, so a pending load
			// returns false without waiting.
			return loadTask.IsCompleted && this.TryBuildResults(loadTask.Result.ToList());
		}
	}
}
