/*
 * Loads requisition search rows into the form's grid data source, reopens one requisition in the
 * express order editor and refreshes its row afterwards, and defines small state-holder classes
 * whose fields carry values into delegates for filtering rows, loading search results, attaching
 * documents and mass cancellation. Rows flow from requisition Ids through LoadRequisitionsAsync
 * into dataSource; a refresh first filters the data source with a predicate over the affected Ids,
 * then adds the reloaded rows. The helpers that open a RequisitionService themselves create it
 * through the configured provider and dispose it in a finally block.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.Common.Documents;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using MIVITIX.LIS.Environment;

    internal partial class RequisitionForm : ScannerForm
    {
        /// <summary>
        /// Async factory, because a constructor cannot await: the form is built, its rows are
        /// loaded for the given Ids and added to the data source before the caller gets it.
        /// </summary>
        internal static async Task<RequisitionForm> CreateAsync(IList<int> requisitionIds)
        {
            RequisitionForm form = new RequisitionForm();

            IList<RequisitionSearchDTO> entities = await form.LoadRequisitionsAsync(requisitionIds);

            form.dataSource.AddRange(entities);

            return form;
        }

        private async Task EditSelectedRequisitionAsync()
        {
            SearchRowMatcher selected = new SearchRowMatcher();
            // The splash stays up only while the editor is being created; it is closed again
            // before the editor opens.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399527), false, false, ParentFormState.Unlocked);
            // Takes the first row the data source returns as the requisition to edit; with no rows
            // FirstOrDefault gives null.
            selected.SelectedRequisition = dataSource.GetRows().FirstOrDefault();

            using (ExpressOrderRequisitionForm updateOperation = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                await updateOperation.OpenRequisitionAsync(selected.SelectedRequisition.Id, true, this);
                // When the editor reports no update, the method returns without touching the grid;
                // the using block still disposes the editor.
                if (!updateOperation.Updated)
                {
                    return;
                }
            }

            // A second splash covers the reload of the edited row.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
            // The filter predicate compares rows by Id against the edited requisition, so only
            // that row is affected before its fresh copy is added.
            dataSource.FilterRows(new Predicate<RequisitionSearchDTO>(selected.MatchesSelected));

            IList<RequisitionSearchDTO> entities = await LoadRequisitionsAsync(new int[] { selected.SelectedRequisition.Id });

            dataSource.AddRange(entities);
            // Selection is cleared so no row stays selected after the refresh.
            requisitionGrid.UnSelectAllRow();
            SplashHelper.CloseSplash(true);
        }

        private sealed partial class AttachmentSession
        {
            /// <summary>
            /// The query is composed on IQueryable and runs only at ToList, returning the Ids of
            /// documents linked to any requisition whose Id is in the grid model's selection.
            /// </summary>
            internal List<int> GetDocumentIdsForRequisitions()
            {
                IQueryable<Requisition> requisitions = RequisitionService.GetAllEntities();

                IQueryable<Document> documents = requisitions.Where((requisition) => GridModel.SelectedIds.Contains(requisition.Id))
                                                             .SelectMany((requisition) => requisition.Documents);

                return documents.Select((document) => document.Id).ToList();
            }
        }

        /// <summary>
        /// Holds the document Ids, the target requisition Id and the session needed to load picker
        /// rows for those documents.
        /// </summary>
        private sealed class AttachDocumentsContext
        {
            public List<int> DocumentIds;
            public int RequisitionId;
            public AttachmentSession Context;

            internal List<DocumentPickerDTO> LoadDocumentPickers()
            {
                return Context.Documents.GetPickerByIds(DocumentIds).ToList();
            }
        }

        private sealed class RequisitionDocumentSaver
        {
            public IList<int> DocumentIds;
            public AttachDocumentsContext Loader;

            internal void ApplyRequisitionDocuments()
            {
                // Passes the full Id list for the loader's single requisition to
                // SetRequisitionDocuments.
                Loader.Context.RequisitionService.SetRequisitionDocuments(Loader.RequisitionId, DocumentIds);
            }
        }

        private sealed class RequisitionDocumentAdder
        {
            public List<int> DocumentIds;
            public AttachmentSession Context;

            internal void AddDocuments()
            {
                // Sends the same document Ids for every requisition selected in the grid model.
                Context.Documents.AddRequisitionDocuments(Context.GridModel.SelectedIds, DocumentIds);
            }
        }

        private sealed class IdBuffer
        {
            public int[] Ids;
        }

        private sealed class LoadRequisitionsContext
        {
            public RequisitionForm Form;
            public IList<int> SelectedIds;
            public IList<RequisitionSearchDTO> Results;
            public Predicate<RequisitionSearchDTO> SelectPredicate;

            internal void ApplyRowFilter()
            {
                // The predicate is created on first use and cached in the field, so later calls
                // pass the same delegate.
                Form.dataSource.FilterRows(SelectPredicate ?? (SelectPredicate = new Predicate<RequisitionSearchDTO>(MatchesSelectedId)));
            }

            internal bool MatchesSelectedId(RequisitionSearchDTO requisition)
            {
                return SelectedIds.Contains(requisition.Id);
            }

            /// <summary>
            /// Meant to follow ApplyRowFilter, so the freshly loaded rows are added after the
            /// filter on the selected Ids has been applied.
            /// </summary>
            internal void ReplaceResults()
            {
                Form.dataSource.AddRange(Results);
                Form.requisitionGrid.UnSelectAllRow();
            }
        }

        private sealed class SearchRowMatcher
        {
            public RequisitionSearchDTO SelectedRequisition;

            internal bool MatchesSelected(RequisitionSearchDTO requisition)
            {
                // Matches by Id only, so a reloaded DTO for the same requisition counts as the
                // selected one.
                return SelectedRequisition.Id == requisition.Id;
            }
        }

        private sealed class IdContainsMatcher
        {
            public IEnumerable<int> Ids;

            internal bool ContainsId(RequisitionSearchDTO requisition)
            {
                return Ids.Contains(requisition.Id);
            }
        }

        private sealed class SearchClosure
        {
            public IEnumerable<int> RequisitionIds;

            internal List<RequisitionSearchDTO> LoadSearchResults()
            {
                RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
                try
                {
                    // ToList runs the search while the service is still alive; a deferred sequence
                    // returned here would be enumerated only after the finally block disposed the
                    // service.
                    return requisitionService.GetRequisitionSearchById(RequisitionIds).ToList();
                }
                finally
                {
                    // Disposal happens even when the search throws.
                    if (requisitionService != null)
                    {
                        ((IDisposable)requisitionService).Dispose();
                    }
                }
            }
        }

        private sealed class IdArrayMatcher
        {
            public int[] Ids;

            internal bool IsIdInArray(RequisitionSearchDTO requisition)
            {
                return Ids.Contains(requisition.Id);
            }
        }

        private sealed class MassCancelState
        {
            public IEnumerable<int> SelectedIds;
            public int[] MassCancelIds;
            public IEnumerable<RequisitionInternalCommentDTO> Comments;

            internal void ApplyMassCancel()
            {
                RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
                try
                {
                    // Passes the selected requisition Ids, the cancel Ids and the comments
                    // together in one service call; the service is disposed afterwards whether or
                    // not it succeeds.
                    requisitionService.UpdateMassCancelations(SelectedIds, MassCancelIds, Comments);
                }
                finally
                {
                    if (requisitionService != null)
                    {
                        ((IDisposable)requisitionService).Dispose();
                    }
                }
            }

            /// <summary>
            /// Checks a row's Id against the same SelectedIds sequence that is sent to the service.
            /// </summary>
            internal bool IsSelected(RequisitionSearchDTO requisition)
            {
                return SelectedIds.Contains(requisition.Id);
            }
        }
    }
}
