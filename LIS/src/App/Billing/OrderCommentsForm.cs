/*
 * Edits the comments of one or more orders: a comments panel holds internal comments, and further
 * tabs hold report, requisition, reference-lab requisition and alert text. CreateAsync builds the
 * form and stores the order ids. It loads the existing comments only when exactly one id is given.
 * Accept collects the tab contents and the newly added internal comments, then sends them to the
 * order service for every selected id on a worker thread, behind a splash that locks the form. The
 * form creates its own unit of work and comments panel and disposes both itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class OrderCommentsForm
        : ScannerForm
    {
        #region fields ************************************************************
        /// <summary>
        /// Panel for internal comments; its collection is created against _dataModule, so the two
        /// live and die together.
        /// </summary>
        private CommentsPanel _module = null!;

        private IUnitOfWork _dataModule = null!;

        /// <summary>
        /// Order ids set by CreateAsync; every save targets all of them at once.
        /// </summary>
        private int[] SelectedItems;

        private IContainer components = null;

        private PanelControl mainPanel;

        private PanelControl tabsPanel;

        private CommentTabControl commentTabs;

        private PanelControl buttonsPanel;

        private SimpleButton cancelButton;

        private SimpleButton acceptButton;
        #endregion

        #region constructors ******************************************************
        /// <summary>
        /// Private so that forms are only built through CreateAsync, which fills SelectedItems
        /// before the form is shown.
        /// </summary>
        private OrderCommentsForm()
        {
            InitializeComponent();

            _dataModule = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();

            _module = new CommentsPanel
            {
                IgnoreDisposingContext = true
            };

            // The collection must exist before the panel is placed in the editor tab below.
            _module.CreateCollectionAt<OrderInternalComment>(_dataModule, LocationType.Order);

            _module.AttachToForm(this);

            // The tab keys given here are the same strings later read in acceptButton_Click and
            // written in CloadOrderComments, so a rename must change all three places. The
            // reference-lab tab is a comment tab handled as plain text, while the others are rich
            // text.
            commentTabs.AddEditorTab(_module, null)
                       .AddEntityPropertyTab<Order>(x => x.ReportComment, "ReportComment", "")
                       .AddEntityPropertyTab<Order>(x => x.RequisitionComments, "RequisitionComment", "")
                       .AddEntityCommentTab<Order>(x => x.RefLabRequisitionComments, "RefLabRequisitionComment", "")
                       .AddEntityPropertyTab<Order>(x => x.OrderEntryAlert, "AlertComment", "");
        }
        #endregion

        #region public functions **************************************************
        public static async Task<OrderCommentsForm> CreateAsync(
            IEnumerable<int> orderIds)
        {
            OrderCommentsForm result = new OrderCommentsForm();

            result.SelectedItems = orderIds.ToArray();

            // With several ids the tabs start empty, and the same content is sent for all of those
            // orders.
            if (orderIds.Count() == 1)
            {
                await result.CloadOrderComments(orderIds.Single());
            }

            return result;
        }
        #endregion

        #region event handlers ****************************************************
        protected override void Dispose(
            bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            // Resources are released whatever the disposing flag is. Nulling the fields makes a
            // repeated Dispose call skip them.
            if (_dataModule != null!)
            {
                _dataModule.Dispose();
                _dataModule = null!;
            }
            if (_module != null!)
            {
                _module.Dispose();
                _module = null!;
            }

            SelectedItems = null!;

            base.Dispose(disposing);
        }

        private void cancelButton_Click(
            object sender,
            EventArgs e)
        {
            Close();
        }

        private async void acceptButton_Click(
            object sender,
            EventArgs e)
        {
            // With no ids the click does nothing and the form stays open.
            if (SelectedItems.Length != 0)
            {
                // The button stays disabled while the save runs, which stops a second click from
                // starting another save while this one runs.
                acceptButton.Enabled = false;

                string           reportComments   = commentTabs.GetRichTextContent("ReportComment");
                string           requisitionComma = commentTabs.GetRichTextContent("RequisitionComment");
                // Alert and reference-lab text are trimmed, but report and requisition content is
                // passed as returned.
                string           alertComment     = commentTabs.GetRichTextContent("AlertComment").Trim();
                string           refLabReqComma   = commentTabs.GetPlainText("RefLabRequisitionComment").Trim();
                // Only comments with Id 0 (added in this session) are sent. For example, if ids 5
                // and 9 were loaded and one comment was added, the list holds just that one.
                List<OrderInternalCommentDTO> comments    = _module.GetVisibleCommentsOf<OrderInternalComment>()
                                                                   .Where(x => x.Id == 0)
                                                                   .Select(x => new OrderInternalCommentDTO
                                                                            {
                                                                                Id         = x.Id,
                                                                                Date       = x.Date,
                                                                                EmployeeId = x.EmployeeId,
                                                                                Origin     = x.Origin,
                                                                                Text       = x.Text
                                                                            })
                                                                   .ToList();
                OrderCommentsDTO comms            = new OrderCommentsDTO
                {
                    AlertComments              = alertComment,
                    ReportComments             = reportComments,
                    RequisitionComments        = requisitionComma,
                    RefLabRequisitionComments  = refLabReqComma,
                    OrderInternalComments      = comments,
                };

                // Locks the parent form so nothing else can be edited during the save.
                SplashHelper.ShowSplashForm(this, true, true, "Saving, please wait...", null, false, false, ParentFormState.Locked);

                try
                {
                    // A service instance is created for each save and disposed after the awaited
                    // work finishes. SetOrderComments runs off the UI thread.
                    using (OrderServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                    {
                        await Task.Run(() =>
                         {
                             services.SetOrderComments(SelectedItems, comms);
                         });
                    }
                }
                catch
                {
                    // On failure the splash is closed and the button is enabled again so the user
                    // can retry. The exception is then rethrown.
                    SplashHelper.CloseSplash(true);
                    acceptButton.Enabled = true;
                    throw;
                }

                // Reached only on success, so the form closes only after a completed save.
                SplashHelper.CloseSplash(true);

                Close();
            }
        }

        /// <summary>
        /// Fetches one order's comments on a worker thread. After the await, the tabs and panel are
        /// filled on the calling (UI) thread.
        /// </summary>
        private async Task CloadOrderComments(
            int orderId)
        {
            var cc = await Task.Run(() =>
            {
                using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    return orderService.GetCommentsDTO(orderId);
                }
            });

            commentTabs.SetRichText("ReportComment", cc.ReportComments);
            commentTabs.SetRichText("RequisitionComment", cc.RequisitionComments);
            // The plain-text setter matches how the reference-lab tab is read on accept.
            commentTabs.SetPlainText("RefLabRequisitionComment", cc.RefLabRequisitionComments);
            commentTabs.SetRichText("AlertComment", cc.AlertComments);

            // Mapped entities keep their stored Id, which keeps them out of the Id 0 filter on
            // accept.
            var orderInternalComments = cc.OrderInternalComments.Select(x => new OrderInternalComment
                            {
                                Active       = x.Active,
                                Date         = x.Date,
                                CreatedDate  = x.CreatedDate,
                                EmployeeId   = x.EmployeeId,
                                EmployeeName = x.EmployeeName,
                                Id           = x.Id,
                                LastModifiedDate = x.LastModifiedDate,
                                Origin           = x.Origin,
                                OtherUser        = x.OtherUser,
                                OrderId          = x.OrderId,
                                RowVersion       = x.RowVersion,
                                Text             = x.Text
                            })
                            .ToList();

            _module.AddComments(orderInternalComments, false);
       }
        #endregion

        #region component designer ************************************************
        /// <summary>
        /// Lays out the tab area above a bottom strip that holds right-anchored Accept and Cancel
        /// buttons. HeaderPanel and the error providers come from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderCommentsForm));
            mainPanel    = new PanelControl();
            tabsPanel    = new PanelControl();
            commentTabs  = new CommentTabControl();
            buttonsPanel = new PanelControl();
            cancelButton = new SimpleButton();
            acceptButton = new SimpleButton();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)mainPanel).BeginInit();
            mainPanel.SuspendLayout();
            ((ISupportInitialize)tabsPanel).BeginInit();
            tabsPanel.SuspendLayout();
            ((ISupportInitialize)buttonsPanel).BeginInit();
            buttonsPanel.SuspendLayout();
            SuspendLayout();

            HeaderPanel.Appearance.BackColor            = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size                            = new Size(809, 4);

            mainPanel.BorderStyle = BorderStyles.NoBorder;
            mainPanel.Controls.Add(tabsPanel);
            mainPanel.Controls.Add(buttonsPanel);
            mainPanel.Dock        = DockStyle.Fill;
            mainPanel.Location    = new Point(0, 4);
            mainPanel.Name        = "mainPanel";
            mainPanel.Size        = new Size(809, 457);
            mainPanel.TabIndex    = 1;

            tabsPanel.BorderStyle = BorderStyles.NoBorder;
            tabsPanel.Controls.Add(commentTabs);
            tabsPanel.Dock        = DockStyle.Fill;
            tabsPanel.Location    = new Point(2, 2);
            tabsPanel.Name        = "tabsPanel";
            tabsPanel.Size        = new Size(805, 425);
            tabsPanel.TabIndex    = 3;

            commentTabs.Dock             = DockStyle.Fill;
            commentTabs.Location         = new Point(2, 2);
            commentTabs.Name             = "commentTabs";
            commentTabs.SelectedTabIndex = -1;
            commentTabs.Size             = new Size(801, 421);
            commentTabs.TabIndex         = 20;

            buttonsPanel.BorderStyle = BorderStyles.NoBorder;
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(acceptButton);
            buttonsPanel.Dock        = DockStyle.Bottom;
            buttonsPanel.Location    = new Point(2, 427);
            buttonsPanel.Name        = "buttonsPanel";
            buttonsPanel.Size        = new Size(805, 28);
            buttonsPanel.TabIndex    = 2;

            cancelButton.Anchor   = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.Location = new Point(685, 2);
            cancelButton.Name     = "cancelButton";
            cancelButton.Size     = new Size(120, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text     = "Cancel";
            cancelButton.Click   += new EventHandler(cancelButton_Click);

            acceptButton.Anchor   = AnchorStyles.Top | AnchorStyles.Right;
            acceptButton.Location = new Point(559, 2);
            acceptButton.Name     = "acceptButton";
            acceptButton.Size     = new Size(120, 23);
            acceptButton.TabIndex = 2;
            acceptButton.Text     = "Accept";
            acceptButton.Click   += new EventHandler(acceptButton_Click);

            Appearance.BackColor                = Color.White;
            Appearance.ForeColor                = Color.Black;
            Appearance.Options.UseBackColor     = true;
            Appearance.Options.UseFont          = true;
            Appearance.Options.UseForeColor     = true;
            Appearance.Options.UseTextOptions   = true;
            Appearance.TextOptions.HAlignment   = HorzAlignment.Far;
            AutoScaleDimensions                 = new SizeF(6f, 13f);
            AutoScaleMode                       = AutoScaleMode.Font;
            ClientSize                          = new Size(809, 461);
            Controls.Add(mainPanel);
            IconOptions.Icon                    = (Icon)resources.GetObject("$this.IconOptions.Icon");
            IconOptions.ShowIcon                = false;
            Name                                = "OrderCommentsForm";
            Text                                = "Order Comments";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(mainPanel, 0);

            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)mainPanel).EndInit();
            mainPanel.ResumeLayout(false);
            ((ISupportInitialize)tabsPanel).EndInit();
            tabsPanel.ResumeLayout(false);
            ((ISupportInitialize)buttonsPanel).EndInit();
            buttonsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
