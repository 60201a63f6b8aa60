using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class DocumentEditForm
    {
        /// <summary>
        /// Before the comment panel opens, the selected document's internal comments are loaded
        /// into it.
        /// </summary>
        private void OnCommentRemoved(object sender, EventArgs args)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            using (var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
            {
                var loader = new CommentLoadContext { Owner = this, DocumentService = documentService };
                var comments = loader.LoadInternalComments().ToList();
                commentService.ClearComments();
                commentService.SetComments(comments);
                commentService.RefreshBadge();
            }
        }

        /// <summary>
        /// After the comment panel saves, its internal comments are stored for the selected
        /// document.
        /// </summary>
        private async void OnCommentAdded(object sender, EventArgs args)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            using (var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
            {
                var saver = new DocumentSaveContext
                {
                    Owner = this,
                    Documents = documentService,
                    Comments = commentService.GetComments<DocumentInternalComment>().ToList()
                };
                await Task.Run(saver.UpdateComments);
            }
        }

        /// <summary>
        /// Stores the document's client links off the UI thread.
        /// </summary>
        private Task SaveClientsAsync(DocumentService service, int documentId, IList<int> clientIds)
        {
            return Task.Run(new ClientsSaver { Service = service, DocumentId = documentId, ClientIds = clientIds }.SaveClients);
        }

        /// <summary>
        /// Stores the document's patient links off the UI thread.
        /// </summary>
        private Task SavePatientsAsync(DocumentService service, int documentId, IList<int> patientIds)
        {
            return Task.Run(new PatientsSaver { Service = service, DocumentId = documentId, PatientIds = patientIds }.SavePatients);
        }
    }
}
