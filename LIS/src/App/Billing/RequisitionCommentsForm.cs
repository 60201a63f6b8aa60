/*
 * Edits the comment fields of one or more requisitions in a fixed-size form. CreateAsync builds
 * the form and, only when exactly one id is given, loads that requisition's stored comments into
 * the tabs and the internal-comment panel. With several ids the tabs start empty. Save reads the
 * four text tabs plus the internal comments that have no Id yet, sends them with every id in one
 * DTO to the requisition service on a worker thread, and then closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class RequisitionCommentsForm : ScannerForm
	{
		private CommentsPanel _unitOfWork;
		private int[] _requisitionIds;

		private RequisitionCommentsForm()
		{
			InitializeComponent();

			// The designer runs this constructor too, so it returns before any service lookup.
			if (DesignMode)
			{
				return;
			}

			_unitOfWork = new CommentsPanel { IgnoreDisposingContext = true };

			InternalCommentStore<RequisitionInternalComment> internalComments = this._unitOfWork.CreateCollectionAt<RequisitionInternalComment>(GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create(), LocationType.None);
			this._unitOfWork.AttachToForm(this);
			// The four property and comment tabs are keyed by resource strings, and GetComments
			// and btnSave_Click must use matching keys to read and write the same tab.
			this.commentTabControl
				.AddEditorTab(this._unitOfWork, null)
				.AddEntityPropertyTab<Requisition>(x => x.ReportComment, ResourceStrings.GetString2(109907), "")
				.AddEntityPropertyTab<Requisition>(x => x.RequisitionComments, ResourceStrings.GetString2(109938), "")
				.AddEntityCommentTab<Requisition>(x => x.RefLabRequisitionComments, ResourceStrings.GetString2(109979), "")
				.AddEntityPropertyTab<Requisition>(x => x.OrderEntryAlert, ResourceStrings.GetString2(110036), "");
		}

		/// <summary>
		/// The constructor is private, so callers go through this method. The ids are copied into
		/// an array so that saving uses the same set. For example, {5} loads requisition 5's
		/// comments, while {5, 7} skips loading and saves the typed values for both.
		/// </summary>
		public static async Task<RequisitionCommentsForm> CreateAsync(IEnumerable<int> requisitionIds)
		{
			var form = new RequisitionCommentsForm { _requisitionIds = requisitionIds.ToArray() };

			if (requisitionIds.Count() == 1)
			{
				await form.GetComments(requisitionIds.Single());
			}

			return form;
		}


		/// <summary>
		/// The service call runs on the thread pool and is disposed there. After the await,
		/// execution continues on the UI thread, which is why the tab controls can be set directly.
		/// </summary>
		private async Task GetComments(int requisitionId)
		{
			RequisitionCommentsDTO comments = await Task.Run(() =>
			{
				using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RequisitionService>())
				{
					return requisitionService.GetCommentsDTO(requisitionId);
				}
			});
			this.commentTabControl.SetRichText(ResourceStrings.GetString2(289630), comments.ReportComments);
			this.commentTabControl.SetRichText(ResourceStrings.GetString2(309644), comments.RequisitionComments);
			// The reference-lab tab is plain text, while the other three tabs hold rich text.
			this.commentTabControl.SetPlainText(ResourceStrings.GetString2(390936), comments.RefLabRequisitionComments);
			this.commentTabControl.SetRichText(ResourceStrings.GetString2(281691), comments.AlertComments);

			// The DTOs are copied into entity objects, including RowVersion, because the panel
			// holds entities.
			var internalCommentsTable = comments.RequisitionInternalComments
				.Select(x => new RequisitionInternalComment()
				{
					Active = x.Active,
					Date = x.Date,
					CreatedDate = x.CreatedDate,
					EmployeeId = x.EmployeeId,
					EmployeeName = x.EmployeeName,
					Id = x.Id,
					LastModifiedDate = x.LastModifiedDate,
					Origin = x.Origin,
					OtherUser = x.OtherUser,
					RequisitionId = x.RequisitionId,
					RowVersion = x.RowVersion,
					Text = x.Text
				})
				.ToList();

			this._unitOfWork.AddComments<RequisitionInternalComment>(internalCommentsTable, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.components?.Dispose();
			}
			this._unitOfWork?.Dispose();
			this._unitOfWork = null;
			this._requisitionIds = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// An async void handler, so any exception from the service surfaces on the UI thread's
		/// exception path.
		/// </summary>
		private async void btnSave_Click(object sender, EventArgs e)
		{
			var reportComment = this.commentTabControl.GetRichTextContent(ResourceStrings.GetString2(289630)).Trim();
			var requisitionComment = this.commentTabControl.GetRichTextContent(ResourceStrings.GetString2(309644)).Trim();
			var refLabRequisitionComment = this.commentTabControl.GetPlainText(ResourceStrings.GetString2(390936)).Trim();
			var orderEntryAlert = this.commentTabControl.GetRichTextContent(ResourceStrings.GetString2(281691)).Trim();
			// Only entries with Id 0 are sent, which are those added in this form and not loaded
			// from storage.
			var internalComments = this._unitOfWork.GetVisibleCommentsOf<RequisitionInternalComment>().Where(x => x.Id == 0).Select(x => new RequisitionInternalCommentDTO()
				{
					Id = x.Id,
					Date = x.Date,
					EmployeeId = x.EmployeeId,
					Origin = x.Origin,
					Text = x.Text,
				})
				.ToList();

			var dto = new RequisitionCommentsDTO
			{
				AlertComments = orderEntryAlert,
				ReportComments = reportComment,
				RequisitionComments = requisitionComment,
				RefLabRequisitionComments = refLabRequisitionComment,
				RequisitionInternalComments = internalComments
			};

			// Locks the parent form while the write runs.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			try
			{
				using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RequisitionService>())
				{
					// The using block disposes the service only after the awaited call completes.
					await Task.Run(() => requisitionService.SetRequisitionComments(this._requisitionIds, dto));
				}
			}
			finally
			{
				SplashHelper.CloseSplash(true);
			}

			// The form closes only after the write has finished; on an exception the splash
			// closes and the form stays open.
			this.Close();
		}

		/// <summary>
		/// Closes without sending anything.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Minimum and maximum size are equal and resizing is off, so the window keeps one size.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequisitionCommentsForm));
			this.commentTabControl = new CommentTabControl();
			this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.saveButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(768, 4);
			// 
			// commentTabControl
			// 
			this.commentTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.commentTabControl.Location = new System.Drawing.Point(0, 4);
			this.commentTabControl.Name = ResourceStrings.GetString2(109674);
			this.commentTabControl.SelectedTabIndex = -1;
			this.commentTabControl.Size = new System.Drawing.Size(768, 550);
			this.commentTabControl.TabIndex = 1;
			// 
			// buttonPanel
			// 
			this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonPanel.Controls.Add(this.btnCancel);
			this.buttonPanel.Controls.Add(this.saveButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point(0, 554);
			this.buttonPanel.Name = ResourceStrings.GetString2(148385);
			this.buttonPanel.Size = new System.Drawing.Size(768, 37);
			this.buttonPanel.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
			this.btnCancel.Location = new System.Drawing.Point(681, 8);
			this.btnCancel.Name = ResourceStrings.GetString2(106276);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = ResourceStrings.GetString2(106295);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// saveButton
			// 
			this.saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
			this.saveButton.Location = new System.Drawing.Point(600, 8);
			this.saveButton.Name = ResourceStrings.GetString2(149803);
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 0;
			this.saveButton.Text = ResourceStrings.GetString2(109761);
			this.saveButton.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// RequisitionCommentsForm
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
			this.ClientSize = new System.Drawing.Size(768, 591);
			this.Controls.Add(this.commentTabControl);
			this.Controls.Add(this.buttonPanel);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(274633))));
			this.IconOptions.ShowIcon = false;
			this.MaximumSize = new System.Drawing.Size(802, 653);
			this.MinimumSize = new System.Drawing.Size(802, 653);
			this.Name = ResourceStrings.GetString2(274728);
			this.Resizable = false;
			this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = ResourceStrings.GetString2(109938);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.buttonPanel, 0);
			this.Controls.SetChildIndex(this.commentTabControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private CommentTabControl commentTabControl;
		private DevExpress.XtraEditors.PanelControl buttonPanel;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton saveButton;
	}
}
