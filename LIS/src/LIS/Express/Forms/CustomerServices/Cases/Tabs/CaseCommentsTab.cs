/*
 * Hosts a case's internal comments in a comments panel, with a side column holding two buttons.
 * SetInfo copies a case DTO's comments into the panel and GetInfo writes the panel's current list
 * back onto a DTO. One button picks a stored comment and puts its formatted text into the panel's
 * editor. The other moves the comments panel into a modal host window and puts it back when that
 * window closes.
 */
using LISDTO = MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Forms.CustomerServices.Cases.Tabs
{
    public partial class CaseCommentsTab : XtraUserControl
    {
        public CaseCommentsTab()
        {
            InitializeComponent();
            // The handlers and the panel's comment store are set up only at run time, after the
            // designer has built the controls.
            if (DesignMode)
                return;

            RegisterHandlers();
            FillData();
        }

        private void RegisterHandlers()
        {
            btnShowInternalComment.Click += BtnShowInternalComment_Click;
            btnPopoutWindow.Click += BtnPopoutWindow_Click;
        }

        private void FillData()
        {
            // The store is built from a new SQL provider obtained from the global service
            // registry.
            InternalCommentStore<CaseInternalComment> store = csicCommentsIntern.CreateCollection<CaseInternalComment>(GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create());
        }

        public void SetInfo(MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO dto)
        {
            // With a null DTO the panel is left as it is.
            if (dto == null)
                return;

            var lstComments = new List<CaseInternalComment>();
            foreach (var comm in dto.InternalComments)
            {
                var c = new CaseInternalComment
                {
                    Id = comm.Id,
                    Text = comm.Text,
                    Date = comm.Date,
                    EmployeeId = comm.EmployeeId,
                    EmployeeName = comm.EmployeeName,
                    Origin = comm.Origin,
                    OtherUser = comm.OtherUser
                };
                lstComments.Add(c);
            }
            // An empty comment list is still passed on.
            csicCommentsIntern.AddComments<CaseInternalComment>(lstComments, false);
        }

        public MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO GetInfo(MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO dto)
        {
            // Select is deferred, so this list is rebuilt from CommentList each time it is
            // enumerated, not fixed at this call. EmployeeName is not copied back.
            dto.InternalComments = csicCommentsIntern.CommentList.Select(comm => new MIVITIX.Core.DataTransferObjects.Common.Comments.InternalCommentDTO
            {
                Id = comm.Id,
                Text = comm.Text,
                Date = comm.Date,
                EmployeeId = comm.EmployeeId,
                Origin = comm.Origin,
                OtherUser = comm.OtherUser
            });
            return dto;
        }

        private async void BtnShowInternalComment_Click(object sender, EventArgs e)
        {
            // The splash covers the edit form's construction and is closed before the dialog
            // opens.
            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
            using (var f = new CommentEditForm())
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(f, this);
                // Closing the form without a selection changes nothing.
                if (!f.SelectedId.HasValue)
                    return;

                var commentId = f.SelectedId.Value;
                using (var commentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CommentService>())
                {
                    // The comment is loaded on a worker thread, and the service is disposed only
                    // after the await. An empty text leaves the editor unchanged.
                    var text = await Task.Run(() => commentService.GetById(commentId).DescriptionFormatted);
                    if (string.IsNullOrEmpty(text))
                        return;

                    csicCommentsIntern.SetEditorText(text);
                }
            }
        }

        private void BtnPopoutWindow_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the panel is popped out.
            btnPopoutWindow.Enabled = false;
            // The panel is removed here so the host window can take it as its content.
            this.Controls.Remove(pnlComments);
            using (var f = new PanelHostForm())
            {
                f.Width = 1010;
                f.Height = 550;
                f.Text = LIS.Properties.Resources.InternalComments;
                f.AddContent(pnlComments);
                WinFormsHelpers.ShowDialogTracked(f, ParentForm);
            }
            pnlComments.Dock = DockStyle.Fill;
            this.Controls.Add(pnlComments);
            // Bringing the panel to the front makes it dock last, so it fills the space left
            // beside the right-docked button column.
            pnlComments.BringToFront();
            btnPopoutWindow.Enabled = true;
        }
    }
}
