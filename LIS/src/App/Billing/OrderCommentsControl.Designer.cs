#nullable enable
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraRichEdit;
    using LIS.Express.Controls;
    using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
    using LIS.Express.ViewModels.InternalComments;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Extensions;
    using MIVITIX.LIS.Environment;
    using DevEx = DevExpress.XtraEditors;

    internal class OrderCommentsControl : ExpressControlBase
    {
        private bool isOrder;
        private bool isRequisition;
        private int orderId;
        private int requisitionId;
        private bool isInternalCommentsLoadingComplete;
        private TabCommentsInfo? tabsComments;
        private System.ComponentModel.IContainer? components;
        private InternalCommentsControl multitabComments;
        private DevEx.PanelControl formLayoutControl;
        private LabeledStatusBox internalCommentsLabel;
        private LabeledStatusBox reportCommentsLabel;
        private ExpressCommentPanel commentPanelReport;
        private ExpressCommentPanel commentPanelRequisitionComments;
        private ExpressCommentPanel commentPanelAlerts;
        private LabeledStatusBox alertCommentsLabel;
        private DevEx.SimpleButton ViewInternalCommentsButton;
        private DevEx.SimpleButton AddInternalCommentsButton;
        private DevExpress.XtraTab.XtraTabControl requisitionCommentsTabControl;
        private DevExpress.XtraTab.XtraTabPage requisitionCommentsTabPage;
        private DevExpress.XtraTab.XtraTabPage refLabRequisitionCommentsTabPage;
        private ExpressPlainCommentPanel plainCommentPanelRefLabRequisitionComments;

        public OrderCommentsControl()
        {
            this.InitializeComponent();
            this.InitEvents();
        }
        private void InitEvents()
        {
            this.AddInternalCommentsButton.Click += this.OnSavedInternalCommentsClicked;
            this.ViewInternalCommentsButton.Click += this.OnEditInternalComments;
        }

        private void OnEditInternalCommentsClicked()
        {
            this.ViewInternalCommentsButton.Enabled = false;
            this.Controls.Remove(this.formLayoutControl);
            var form = new PanelHostForm() { Width = 1010, Height = 550 };

            using (form)
            {
                form.Text = LIS.Properties.Resources.InternalComments;
                form.AddContent(this.formLayoutControl);

                WinFormsHelpers.ShowDialogTracked(form, this.ParentForm);
            }

            this.formLayoutControl.Dock = System.Windows.Forms.DockStyle.None;
            this.Controls.Add(this.formLayoutControl);

            this.ViewInternalCommentsButton.Enabled = true;
        }

        private void OnSavedInternalCommentsClicked()
        {
            using (var savedCommentsListForm = new CommentEditForm())
            {
                _ = WinFormsHelpers.ShowDialogTracked(savedCommentsListForm, this.ParentForm);
                if (!savedCommentsListForm.SelectedId.HasValue)
                {
                    return;
                }

                var commentService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.Comments.CommentService>();
                var commentDescriptionNumber = savedCommentsListForm.SelectedId.Value;
                var comment = commentService.GetById(commentDescriptionNumber);
                var commentDesc = comment.DescriptionFormatted;

                if (string.IsNullOrEmpty(commentDesc))
                {
                    return;
                }

                this.multitabComments.SetEditorText(commentDesc);
            }
        }

        private void InitializeTabsCommentsFormatedText()
        {
            if (this.tabsComments is null)
            {
                return;
            }

            this.commentPanelReport.FormattedText = this.tabsComments.ReportComments;
            this.commentPanelRequisitionComments.FormattedText = this.tabsComments.RequisitionComments;
            this.plainCommentPanelRefLabRequisitionComments.PlainText = this.tabsComments.RefLabRequisitionComments;
            this.commentPanelAlerts.FormattedText = this.tabsComments.AlertComments;
        }

        private void OnEditInternalComments(object sender, EventArgs e)
        {
            this.OnEditInternalCommentsClicked();
        }

        private void OnSavedInternalCommentsClicked(object sender, EventArgs e)
        {
            this.OnSavedInternalCommentsClicked();
        }

        /// <summary>
        /// Get TabCommentsInfo with info from comments tab.
        /// </summary>
        /// <returns>Comments info to show in principal tabs.</returns>
        public TabCommentsInfo BuildComments()
        {
            TabCommentsInfo tabCommentsInfo = new ()
            {
                ReportComments = this.commentPanelReport.FormattedText,
                RequisitionComments = this.commentPanelRequisitionComments.FormattedText,
                RefLabRequisitionComments = this.plainCommentPanelRefLabRequisitionComments.PlainText,
                AlertComments = this.commentPanelAlerts.FormattedText
            };

            if (this.isOrder)
            {
                var orderInternalComments = new List<MIVITIX.Core.Domain.Data.Entities.Common.Comments.OrderInternalComment>();
                if (this.multitabComments.Comments != null)
                {
                    orderInternalComments = this.multitabComments.Comments
                    .Select(c => new MIVITIX.Core.Domain.Data.Entities.Common.Comments.OrderInternalComment
                    {
                         Active = c.Active,
                         CreatedDate = c.CreatedDate,
                         Date = c.Date,
                         EmployeeId = c.EmployeeId,
                         Id = c.Id,
                         LastModifiedDate = c.LastModifiedDate,
                         Origin = c.Origin,
                         OtherUser = c.OtherUser,
                         RowVersion = c.RowVersion,
                         Text = c.Text,
                         OrderId = this.orderId
                    }).ToList();
                }

                tabCommentsInfo.OrderInternalComments = orderInternalComments;
            }
            else if (this.isRequisition)
            {
                var requisitionInternalComments = new List<MIVITIX.Core.Domain.Data.Entities.Common.Comments.RequisitionInternalComment>();
                if (this.multitabComments.Comments != null)
                {
                    requisitionInternalComments = this.multitabComments?.Comments
                    .Select(c => new MIVITIX.Core.Domain.Data.Entities.Common.Comments.RequisitionInternalComment
                    {
                        Active = c.Active,
                        CreatedDate = c.CreatedDate,
                        Date = c.Date,
                        EmployeeId = c.EmployeeId,
                        Id = c.Id,
                        LastModifiedDate = c.LastModifiedDate,
                        Origin = c.Origin,
                        OtherUser = c.OtherUser,
                        RowVersion = c.RowVersion,
                        Text = c.Text,
                        RequisitionId = this.requisitionId
                    }).ToList();
                }

                tabCommentsInfo.RequisitionInternalComments = requisitionInternalComments;
            }

            return tabCommentsInfo;
        }

        public OrderCommentsControl LoadOrderComments(int orderId, TabCommentsInfo orderTabCommentsInfo)
        {
            this.isOrder = true;
            this.isRequisition = false;
            this.requisitionId = 0;
            this.orderId = orderId;
            this.tabsComments = orderTabCommentsInfo;
            this.ExecuteOnMainThread(() => this.multitabComments.SelectRows(orderId));
            return this;
        }

        public OrderCommentsControl LoadRequisitionComments(int requisitionId, TabCommentsInfo requisitionTabCommentsInfo)
        {
            this.isOrder = false;
            this.isRequisition = true;
            this.orderId = 0;
            this.requisitionId = requisitionId;
            this.tabsComments = requisitionTabCommentsInfo;
            this.ExecuteOnMainThread(() => this.multitabComments.SelectRows(requisitionId));
            return this;
        }

        public void ClearComments()
        {
            this.tabsComments = null;
            this.orderId = 0;
            this.requisitionId = 0;
            this.commentPanelReport.Clear();
            this.commentPanelRequisitionComments.Clear();
            this.plainCommentPanelRefLabRequisitionComments.Clear();
            this.commentPanelAlerts.Clear();
            this.multitabComments.ClearEditor();
            this.isInternalCommentsLoadingComplete = false;
        }

        public OrderCommentsControl LoadOrderCommentsFiltered(bool lockTabs)
        {
            this.isOrder = true;
            this.isRequisition = false;
            this.ExecuteOnMainThread(() => this.multitabComments.CreateDataSource<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(LocationType.OrderInternalComments, lockTabs ? InternalCommentsControl.CommentSourceMode.Virtual : InternalCommentsControl.CommentSourceMode.Simple, true));
            return this;
        }

        public OrderCommentsControl LoadRequisitionCommentsFiltered(bool lockTabs)
        {
            this.isOrder = false;
            this.isRequisition = true;
            this.ExecuteOnMainThread(() => this.multitabComments.CreateDataSource<RequisitionInternalCommentDTO, RequisitionInternalCommentGridDTO>(LocationType.RequisitionInternalComments, lockTabs ? InternalCommentsControl.CommentSourceMode.Virtual : InternalCommentsControl.CommentSourceMode.Simple, true));
            return this;
        }

        public void MarkRefreshed()
        {
            this.InitializeTabsCommentsFormatedText();
            this.isInternalCommentsLoadingComplete = true;
        }

        public bool IsRefreshed()
        {
            return this.isInternalCommentsLoadingComplete;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.multitabComments = new InternalCommentsControl();
            this.formLayoutControl = new DevEx.PanelControl();
            this.internalCommentsLabel = new LabeledStatusBox();
            this.reportCommentsLabel = new LabeledStatusBox();
            this.commentPanelReport = new ExpressCommentPanel();
            this.commentPanelRequisitionComments = new ExpressCommentPanel();
            this.commentPanelAlerts = new ExpressCommentPanel();
            this.alertCommentsLabel = new LabeledStatusBox();
            this.ViewInternalCommentsButton = new DevEx.SimpleButton();
            this.AddInternalCommentsButton = new DevEx.SimpleButton();
            this.requisitionCommentsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.requisitionCommentsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.refLabRequisitionCommentsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.plainCommentPanelRefLabRequisitionComments = new ExpressPlainCommentPanel();
            ((System.ComponentModel.ISupportInitialize)this.formLayoutControl).BeginInit();
            this.formLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.requisitionCommentsTabControl).BeginInit();
            this.requisitionCommentsTabControl.SuspendLayout();
            this.requisitionCommentsTabPage.SuspendLayout();
            this.refLabRequisitionCommentsTabPage.SuspendLayout();
            this.SuspendLayout();
            //
            // multitabComments
            //
            this.multitabComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multitabComments.Location = new System.Drawing.Point(2, 2);
            this.multitabComments.Name = ResourceStrings.GetString2(383131);
            this.multitabComments.Size = new System.Drawing.Size(500, 374);
            this.multitabComments.TabIndex = 0;
            //
            // formLayoutControl
            //
            this.formLayoutControl.Controls.Add(this.multitabComments);
            this.formLayoutControl.Location = new System.Drawing.Point(20, 21);
            this.formLayoutControl.Name = ResourceStrings.GetString2(383166);
            this.formLayoutControl.Size = new System.Drawing.Size(504, 378);
            this.formLayoutControl.TabIndex = 1;
            //
            // internalCommentsLabel
            //
            this.internalCommentsLabel.LabelText = ResourceStrings.GetString2(212348);
            this.internalCommentsLabel.Location = new System.Drawing.Point(20, 4);
            this.internalCommentsLabel.Name = ResourceStrings.GetString2(383209);
            this.internalCommentsLabel.BadgeVisible = false;
            this.internalCommentsLabel.ShowLabelToolTips = true;
            this.internalCommentsLabel.Size = new System.Drawing.Size(124, 17);
            this.internalCommentsLabel.TabIndex = 2;
            this.internalCommentsLabel.TabStop = false;
            this.internalCommentsLabel.LabelToolTip = "";
            this.internalCommentsLabel.LabelUseMnemonic = false;
            //
            // reportCommentsLabel
            //
            this.reportCommentsLabel.LabelText = ResourceStrings.GetString2(109907);
            this.reportCommentsLabel.Location = new System.Drawing.Point(570, 7);
            this.reportCommentsLabel.Name = ResourceStrings.GetString2(383252);
            this.reportCommentsLabel.BadgeVisible = false;
            this.reportCommentsLabel.ShowLabelToolTips = true;
            this.reportCommentsLabel.Size = new System.Drawing.Size(137, 17);
            this.reportCommentsLabel.TabIndex = 3;
            this.reportCommentsLabel.TabStop = false;
            this.reportCommentsLabel.LabelToolTip = "";
            this.reportCommentsLabel.LabelUseMnemonic = false;
            //
            // commentPanelReport
            //
            this.commentPanelReport.CommentsText = "";
            this.commentPanelReport.FormattedText = "";
            this.commentPanelReport.IgnoredOnSearch = false;
            this.commentPanelReport.Location = new System.Drawing.Point(570, 23);
            this.commentPanelReport.Name = ResourceStrings.GetString2(383287);
            this.commentPanelReport.PlaneText = "";
            this.commentPanelReport.ShowCommentButton = true;
            this.commentPanelReport.Size = new System.Drawing.Size(404, 114);
            this.commentPanelReport.TabIndex = 0;
            //
            // commentPanelRequisitionComments
            //
            this.commentPanelRequisitionComments.CommentsText = "";
            this.commentPanelRequisitionComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentPanelRequisitionComments.FormattedText = "";
            this.commentPanelRequisitionComments.IgnoredOnSearch = false;
            this.commentPanelRequisitionComments.Location = new System.Drawing.Point(0, 0);
            this.commentPanelRequisitionComments.Name = ResourceStrings.GetString2(383318);
            this.commentPanelRequisitionComments.PlaneText = "";
            this.commentPanelRequisitionComments.ShowCommentButton = true;
            this.commentPanelRequisitionComments.Size = new System.Drawing.Size(402, 97);
            this.commentPanelRequisitionComments.TabIndex = 1;
            //
            // commentPanelAlerts
            //
            this.commentPanelAlerts.CommentsText = "";
            this.commentPanelAlerts.FormattedText = "";
            this.commentPanelAlerts.IgnoredOnSearch = false;
            this.commentPanelAlerts.Location = new System.Drawing.Point(570, 285);
            this.commentPanelAlerts.Name = ResourceStrings.GetString2(383359);
            this.commentPanelAlerts.PlaneText = "";
            this.commentPanelAlerts.ShowCommentButton = true;
            this.commentPanelAlerts.Size = new System.Drawing.Size(404, 114);
            this.commentPanelAlerts.TabIndex = 2;
            //
            // alertCommentsLabel
            //
            this.alertCommentsLabel.LabelText = ResourceStrings.GetString2(110036);
            this.alertCommentsLabel.Location = new System.Drawing.Point(570, 271);
            this.alertCommentsLabel.Name = ResourceStrings.GetString2(383374);
            this.alertCommentsLabel.BadgeVisible = false;
            this.alertCommentsLabel.ShowLabelToolTips = true;
            this.alertCommentsLabel.Size = new System.Drawing.Size(137, 17);
            this.alertCommentsLabel.TabIndex = 7;
            this.alertCommentsLabel.TabStop = false;
            this.alertCommentsLabel.LabelToolTip = "";
            this.alertCommentsLabel.LabelUseMnemonic = false;
            //
            // ViewInternalCommentsButton
            //
            this.ViewInternalCommentsButton.ImageOptions.Image = LIS.Properties.Resources.PopOut2_img16;
            this.ViewInternalCommentsButton.Location = new System.Drawing.Point(528, 376);
            this.ViewInternalCommentsButton.Name = ResourceStrings.GetString2(383395);
            this.ViewInternalCommentsButton.Size = new System.Drawing.Size(27, 23);
            this.ViewInternalCommentsButton.TabIndex = 11;
            this.ViewInternalCommentsButton.ToolTip = ResourceStrings.GetString2(383414);
            //
            // AddInternalCommentsButton
            //
            this.AddInternalCommentsButton.ImageOptions.Image = LIS.Properties.Resources.Comments2_img16;
            this.AddInternalCommentsButton.Location = new System.Drawing.Point(528, 353);
            this.AddInternalCommentsButton.Name = ResourceStrings.GetString2(148343);
            this.AddInternalCommentsButton.Size = new System.Drawing.Size(27, 23);
            this.AddInternalCommentsButton.TabIndex = 10;
            this.AddInternalCommentsButton.ToolTip = ResourceStrings.GetString2(365468);
            //
            // requisitionCommentsTabControl
            //
            this.requisitionCommentsTabControl.BorderStyle = DevEx.Controls.BorderStyles.NoBorder;
            this.requisitionCommentsTabControl.Location = new System.Drawing.Point(570, 143);
            this.requisitionCommentsTabControl.Name = ResourceStrings.GetString2(383429);
            this.requisitionCommentsTabControl.SelectedTabPage = this.requisitionCommentsTabPage;
            this.requisitionCommentsTabControl.Size = new System.Drawing.Size(404, 122);
            this.requisitionCommentsTabControl.TabIndex = 12;
            this.requisitionCommentsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.requisitionCommentsTabPage, this.refLabRequisitionCommentsTabPage });
            //
            // requisitionCommentsTabPage
            //
            this.requisitionCommentsTabPage.Controls.Add(this.commentPanelRequisitionComments);
            this.requisitionCommentsTabPage.Name = ResourceStrings.GetString2(383494);
            this.requisitionCommentsTabPage.Size = new System.Drawing.Size(402, 97);
            this.requisitionCommentsTabPage.Text = ResourceStrings.GetString2(109938);
            //
            // refLabRequisitionCommentsTabPage
            //
            this.refLabRequisitionCommentsTabPage.Controls.Add(this.plainCommentPanelRefLabRequisitionComments);
            this.refLabRequisitionCommentsTabPage.Name = ResourceStrings.GetString2(383555);
            this.refLabRequisitionCommentsTabPage.Size = new System.Drawing.Size(402, 97);
            this.refLabRequisitionCommentsTabPage.Text = ResourceStrings.GetString2(109979);
            //
            // plainCommentPanelRefLabRequisitionComments
            //
            this.plainCommentPanelRefLabRequisitionComments.CommentsText = "";
            this.plainCommentPanelRefLabRequisitionComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plainCommentPanelRefLabRequisitionComments.IgnoredOnSearch = false;
            this.plainCommentPanelRefLabRequisitionComments.Location = new System.Drawing.Point(0, 0);
            this.plainCommentPanelRefLabRequisitionComments.Name = ResourceStrings.GetString2(383628);
            this.plainCommentPanelRefLabRequisitionComments.PlainText = "";
            this.plainCommentPanelRefLabRequisitionComments.Size = new System.Drawing.Size(402, 97);
            this.plainCommentPanelRefLabRequisitionComments.TabIndex = 2;
            //
            // OrderCommentsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.requisitionCommentsTabControl);
            this.Controls.Add(this.ViewInternalCommentsButton);
            this.Controls.Add(this.AddInternalCommentsButton);
            this.Controls.Add(this.commentPanelAlerts);
            this.Controls.Add(this.alertCommentsLabel);
            this.Controls.Add(this.commentPanelReport);
            this.Controls.Add(this.reportCommentsLabel);
            this.Controls.Add(this.internalCommentsLabel);
            this.Controls.Add(this.formLayoutControl);
            this.Name = ResourceStrings.GetString2(383681);
            this.Size = new System.Drawing.Size(990, 417);
            ((System.ComponentModel.ISupportInitialize)this.formLayoutControl).EndInit();
            this.formLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.requisitionCommentsTabControl).EndInit();
            this.requisitionCommentsTabControl.ResumeLayout(false);
            this.requisitionCommentsTabPage.ResumeLayout(false);
            this.refLabRequisitionCommentsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
#nullable disable
