/*
 * Small holder classes carry the state that document-editing callbacks need: the form, a document
 * service, and lists of requisition, M2M order or case ids. Their methods send those ids to
 * DocumentService, or read case ids from it, always keyed by the form's currently selected
 * document id. CaseUpdateClosure and ComputeProgress have no service or form of their own and
 * reach them through their Parent link. BindingClosure wires the form's buttons, lifecycle
 * handlers and field bindings into an EntityEditor in one fluent chain. Fields must be assigned
 * before any method runs, because none of the methods check them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace App.Billing
{
    internal partial class DocumentEditForm : GridForm
    {
        /// <summary>
        /// Pairs the requisition and M2M order id arrays with a parent ComputeContext that supplies
        /// both the service and the owning form.
        /// </summary>
        private sealed class ComputeProgress
        {
            public int[] RequisitionIds;
            public int[] M2MOrderIds;
            public ComputeContext Parent;

            /// <summary>
            /// Sends the RequisitionIds array as the document's requisition tests. Owner.SelectedId
            /// must hold a value at call time.
            /// </summary>
            internal void UpdateRequisitions()
            {
                Parent.DocumentService.UpdateDocumentRequisitionTests(Parent.Owner.SelectedId.Value, RequisitionIds);
            }

            /// <summary>
            /// Same pattern as UpdateRequisitions, but sends the M2MOrderIds array to the M2M order
            /// update call.
            /// </summary>
            internal void UpdateM2MOrder()
            {
                Parent.DocumentService.UpdateDocumentM2MOrderTests(Parent.Owner.SelectedId.Value, M2MOrderIds);
            }
        }

        private sealed class CaseLookupClosure
        {
            public DocumentEditForm Editor;
            public DocumentService Service;

            /// <summary>
            /// Returns the case ids the service holds for the form's selected document.
            /// CaseUpdateClosure uses this same Editor and Service through its Parent link.
            /// </summary>
            internal IList<int> LoadCaseIds()
            {
                return Service.GetCaseIds(Editor.SelectedId.Value);
            }
        }

        private sealed class CaseUpdateClosure
        {
            public List<int> CaseIds;
            public CaseLookupClosure Parent;

            /// <summary>
            /// Sends the CaseIds list for the selected document. It depends on Parent being set,
            /// because both the service and the form are reached through it.
            /// </summary>
            internal void UpdateCases()
            {
                Parent.Service.UpdateDocumentCases(Parent.Editor.SelectedId.Value, CaseIds);
            }
        }

        private sealed partial class BindingClosure
        {
            public DocumentEditForm Editor;
            public IQueryable<Document> Documents;
            public Action<EntityGrid<Document, DocumentDTO>> MapToDto;

            /// <summary>
            /// Registers the header and toolbar controls, then the form's handlers for load, save,
            /// reset, result, filter and join events. Each BindValue maps a Document property to an
            /// editor control through a selector. Every selector comes from DelegateCache: if the
            /// cached field is null, the Instance method is stored there and reused on later calls.
            /// MapToDto is filled the same way, taking BuildDocumentQuery the first time and
            /// keeping it for later bindings.
            /// </summary>
            internal void BindControls(EntityEditor<Document, DocumentDTO> editor)
            {
                editor
                    .AddHeaderControls(new Control[] { Editor.openButton })
                    .AddToolbarControls(new Control[]
                    {
                        Editor.firstQuantityButton,
                        Editor.clientButton,
                        Editor.ninthQuantityButton,
                        Editor.casesButton,
                        Editor.editOrderButton,
                        Editor.findEditOrderSecondaryButton,
                        Editor.findEditOrderButton,
                        Editor.fifthQuantityButton,
                        Editor.fourthQuantityButton,
                        Editor.commentService,
                        Editor.ordersButton,
                        Editor.labResultsButton
                    })
                    .OnDtoLoaded(Editor.LoadDocument)
                    .AddRowAction(Editor.SaveDocument)
                    .AddEventHandler(Editor.ResetFields, true)
                    .OnResultLoaded(Editor.ValidateInput)
                    .OnFilterApplied(Editor.UploadDocument)
                    .OnJoinAdded(Editor.CopyFormValuesToDocument)
                    .BindValue(document => document.Name, Editor.documentTitleEdit,
                        DelegateCache.AdvancedTextSelector ?? (DelegateCache.AdvancedTextSelector = DelegateCache.Instance.GetAdvancedText))
                    .BindValue(document => document.Description, Editor.descriptionMemo,
                        DelegateCache.MemoTextSelector ?? (DelegateCache.MemoTextSelector = DelegateCache.Instance.GetMemoText))
                    .BindValue(document => document.WebAccess, Editor.showInternalCheck,
                        DelegateCache.CheckedFlagSelector ?? (DelegateCache.CheckedFlagSelector = DelegateCache.Instance.ReadCheckedFlag))
                    .BindValue(document => document.LabResults, Editor.labResultsCheck,
                        DelegateCache.CheckedOptionSelector ?? (DelegateCache.CheckedOptionSelector = DelegateCache.Instance.ReadCheckedOption))
                    .BindValue(document => document.AllowExportOnHl7Orders, Editor.hl7OrdersCheck,
                        DelegateCache.CheckedStateSelector ?? (DelegateCache.CheckedStateSelector = DelegateCache.Instance.ReadCheckedState))
                    .BindValue(document => document.Description, Editor.descriptionMemo,
                        DelegateCache.MemoTextSelectorAlt ?? (DelegateCache.MemoTextSelectorAlt = DelegateCache.Instance.GetMemoTextAlt))
                    .BindValue(document => document.Tags, Editor.commentsHelper,
                        DelegateCache.NoteTextSelector ?? (DelegateCache.NoteTextSelector = DelegateCache.Instance.GetNoteText))
                    .OnQueryBuilt(MapToDto ?? (MapToDto = BuildDocumentQuery));
            }
        }
    }
}
