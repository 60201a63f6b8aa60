/*
 * Runs the case-selection dialog for the selected document and defines small holder classes used
 * elsewhere in the form. Each holder keeps the values one operation needs, such as a target id,
 * the owning form, a service or an id list, and exposes a method that makes one call. The nine
 * count-query classes each open their own DocumentService, read one count for TargetId and dispose
 * the service before returning. DocumentLinkScope and DocumentSaveContext instead use a service
 * held by another object. All of these are read from Owner.SelectedId.Value, so a document must be
 * selected first.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class DocumentEditForm : GridForm
    {
        private async void ShowCases()
        {
            CaseLookupClosure lookup = new CaseLookupClosure();
            lookup.Editor = this;
            // The closure is built before this check, but with no selected document the method
            // returns before any service is created or any dialog is shown.
            if (!SelectedId.HasValue)
            {
                return;
            }
            lookup.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
            // The case-id load and any update both run inside this block, so lookup's service
            // stays open until the update has finished.
            using (lookup.Service)
            {
                IList<int> caseIds = await Task.Run(() => lookup.LoadCaseIds());
                using (CaseGridForm caseGrid = await CaseGridForm.CreateAsync(caseIds))
                {
                    CaseUpdateClosure update = new CaseUpdateClosure();
                    update.Parent = lookup;
                    // The UI managers are hidden while the modal dialog is open and shown again
                    // once it closes and any update has finished.
                    ShowUIManagers(false);
                    WinFormsHelpers.ShowDialogTracked(caseGrid, this);
                    update.CaseIds = caseGrid.GetCaseIds().ToList();
                    // The update is skipped when the dialog returns no cases. For example, three
                    // chosen ids run the update and set the button to 3, while none skips it and
                    // sets the button to 0.
                    if (update.CaseIds.Any())
                    {
                        await Task.Run(() => update.UpdateCases());
                    }
                    casesButton.SelectedAmount = update.CaseIds.Count;
                    ShowUIManagers(true);
                }
            }
        }

        private sealed partial class BillingTransactionFilter
        {
            /// <summary>
            /// The ids returned are those of the transactions, not of documents. They are the
            /// transactions that pass Filter and whose Documents include the form's selected
            /// document. Reading SelectedId.Value throws if nothing is selected.
            /// </summary>
            internal List<int> GetLinkedDocumentIds()
            {
                return Service.GetAllDomain()
                    .Where(Filter)
                    .Where(t => t.Documents.Select(d => d.Id).Contains(ParentScope.Owner.SelectedId.Value))
                    .Select(t => t.Id)
                    .ToList();
            }
        }

        private sealed class DocumentLinkScope
        {
            public List<int> DocumentIdsToAdd;
            public List<int> DocumentIdsToRemove;
            public BillingTransactionFilter Scope;

            /// <summary>
            /// Passes a one-element array with the selected document id together with
            /// DocumentIdsToAdd. The list must be set beforehand.
            /// </summary>
            internal void AddDocumentsToTransaction()
            {
                Scope.Service.AddDocumentToTransaction(new int[] { Scope.ParentScope.Owner.SelectedId.Value }, DocumentIdsToAdd);
            }

            internal void RemoveDocumentsFromTransaction()
            {
                Scope.Service.RemoveDocumentFromTransaction(new int[] { Scope.ParentScope.Owner.SelectedId.Value }, DocumentIdsToRemove);
            }
        }

        private sealed class Hl7ExportClosure
        {
            public Document TargetDocument;

            /// <summary>
            /// Appends a resource string to the order's CodeValue and compares the result with the
            /// document name using ordinal, case-sensitive string equality. A null CodeValue is
            /// treated as an empty string by the concatenation.
            /// </summary>
            internal bool MatchesOrderName(Order order)
            {
                return order.CodeValue + ResourceStrings.GetString2(163649) == TargetDocument.Name;
            }
        }

        private sealed class OrderCountQuery
        {
            public int TargetId;

            /// <summary>
            /// Opens a new service for each call, so instances don't share a connection. TargetId
            /// must be assigned before calling.
            /// </summary>
            internal int OrderCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetOrderCount(TargetId);
                }
            }
        }

        private sealed class QcLotCountQuery
        {
            public int TargetId;

            internal int QcLotCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetQCLotCount(TargetId);
                }
            }
        }

        private sealed class QcControlCountQuery
        {
            public int TargetId;

            internal int QcControlCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetQCControlCount(TargetId);
                }
            }
        }

        private sealed class StandingOrderCountQuery
        {
            public int TargetId;

            internal int StandingOrderCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetStandingOrderCount(TargetId);
                }
            }
        }

        private sealed class RequisitionCountQuery
        {
            public int TargetId;

            internal int RequisitionCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetRequisitionCount(TargetId);
                }
            }
        }

        private sealed class TestCountQuery
        {
            public int TargetId;

            internal int TestCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    // Gives the sum of two separate counts for the same TargetId. For example, 4
                    // order tests plus 2 requisition tests returns 6.
                    return service.GetM2MOrderTestCount(TargetId) + service.GetRequisitionTestCount(TargetId);
                }
            }
        }

        private sealed class CaseCountQuery
        {
            public int TargetId;

            internal int CaseCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetCaseCount(TargetId);
                }
            }
        }

        private sealed class ClientCountQuery
        {
            public int TargetId;

            internal int ClientCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetClientCount(TargetId);
                }
            }
        }

        private sealed class PatientCountQuery
        {
            public int TargetId;

            internal int PatientCount()
            {
                using (DocumentService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
                {
                    return service.GetPatientCount(TargetId);
                }
            }
        }

        private sealed class DocumentSaveContext
        {
            public DocumentEditForm Owner;
            public DocumentService Documents;
            public List<DocumentInternalComment> Comments;

            internal void UpdateComments()
            {
                // Sends the whole Comments list for the selected document in a single call, using
                // the Documents service supplied by the caller rather than a new one.
                Documents.UpdateInternalComments(Owner.SelectedId.Value, Comments);
            }
        }
    }
}
