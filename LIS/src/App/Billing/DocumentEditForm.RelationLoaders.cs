/*
 * Binds a document grid and defines small holder classes that read and replace the id lists
 * linking the edited document to standing orders, clients, patients, requisitions, orders, QC
 * controls and QC lots. Each loader asks DocumentService for the ids linked to the owner form's
 * SelectedId. Each saver hands a replacement list to the matching Update call. The client and
 * patient savers carry their own service and DocumentId. The others reach the service and owner
 * through a loader reference, which must be set before saving. The billing transaction classes
 * only hold state: a service, a filter expression and a filtered flag shared through GridState.
 */
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class DocumentEditForm : GridForm
    {
        #region Nested Types

        #region Document Grid

        private sealed partial class BindingClosure
        {
            /// <summary>
            /// Rows come from Documents, shaped by the document service's projection, with
            /// multi-select on. Five columns are configured through shared DelegateCache delegates,
            /// and only the creation date gets a formatter (FormatLocalDateTime). Two toolbar items
            /// are added: one raises OnExportClick and the other OnBarButtonItemClick.
            /// </summary>
            internal void BuildDocumentQuery(EntityGrid<Document, DocumentDTO> grid)
            {
                grid.BindRows(Documents, Editor.documentService.Projection(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(d => d.Name, DelegateCache.Instance.ConfigureDocumentCodeColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(d => d.CreatedLastName, DelegateCache.Instance.ConfigureDocumentNameColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(d => d.CreatedFirstName, DelegateCache.Instance.ConfigureDocumentDescriptionColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(d => d.CreationDate, DelegateCache.Instance.ConfigureDocumentDateColumn, null, DelegateCache.Instance.FormatLocalDateTime, null, false, Priority2.None, null, false)
                    .ConfigureColumn(d => d.StatusFormatted, DelegateCache.Instance.ConfigureDocumentStatusColumn, null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem { Name = ResourceStrings.GetString2(163547), Caption = EmailQueryBarItem, Image = Resources.Export, ClickEvent = Editor.OnExportClick })
                    .AddBarItemTree(new LISBarItem { Name = ResourceStrings.GetString2(163600), Caption = FrmInOutBarItem, Image = Resources.OpenDocument2, ClickEvent = Editor.OnBarButtonItemClick });
            }
        }

        #endregion

        #region Standing Orders

        /// <summary>
        /// Both Owner and Service must be set before loading. PromptProgress reuses this object to
        /// reach the same service and form when saving.
        /// </summary>
        private sealed class LoadContext
        {
            public DocumentEditForm Owner;
            public DocumentService Service;

            internal IList<int> LoadStandingOrderIds()
            {
                // SelectedId is read at call time, so the ids belong to whichever document is
                // selected when this runs.
                return Service.GetStandingOrderIds(Owner.SelectedId.Value);
            }
        }

        /// <summary>
        /// Pairs the chosen standing order ids with the LoadContext that fetched them.
        /// </summary>
        private sealed class PromptProgress
        {
            public IList<int> StandingOrderIds;
            public LoadContext Loader;

            internal void SaveStandingOrders()
            {
                // The document id is read again here rather than kept from load time. If the
                // selection changes in between, the ids are written to the newly selected
                // document.
                Loader.Service.UpdateDocumentStandingOrders(Loader.Owner.SelectedId.Value, StandingOrderIds);
            }
        }

        #endregion

        #region Clients

        private sealed class ClientIdsLoader
        {
            public DocumentEditForm Owner;
            public DocumentService Service;

            internal List<int> LoadClientIds()
            {
                // ToList copies the service result into a new list that the caller owns and may
                // change.
                return Service.GetClientIds(Owner.SelectedId.Value).ToList();
            }
        }

        /// <summary>
        /// DocumentId is fixed when this object is filled. A later change of selection does not
        /// redirect the save, unlike the savers that go through a loader.
        /// </summary>
        private sealed class ClientsSaver
        {
            public DocumentService Service;
            public int DocumentId;
            public IList<int> ClientIds;

            internal void SaveClients()
            {
                // The whole ClientIds list is passed as the new set for DocumentId.
                Service.UpdateDocumentClients(DocumentId, ClientIds);
            }
        }

        #endregion

        #region Patients

        private sealed class PatientIdsLoader
        {
            public DocumentEditForm Owner;
            public DocumentService Service;

            internal List<int> LoadPatientIds()
            {
                return Service.GetPatientIds(Owner.SelectedId.Value).ToList();
            }
        }

        /// <summary>
        /// Like ClientsSaver, this class keeps its own service and document id instead of a loader
        /// reference.
        /// </summary>
        private sealed class PatientsSaver
        {
            public DocumentService Service;
            public int DocumentId;
            public IList<int> PatientIds;

            internal void SavePatients()
            {
                Service.UpdateDocumentPatients(DocumentId, PatientIds);
            }
        }

        #endregion

        #region Requisitions

        private sealed class RequisitionIdsLoader
        {
            public DocumentEditForm Owner;
            public DocumentService Service;

            internal List<int> LoadRequisitionIds()
            {
                return Service.GetRequisitionIds(Owner.SelectedId.Value).ToList();
            }
        }

        /// <summary>
        /// Loader must be non-null. Both the service and the target document id are taken from it
        /// when saving.
        /// </summary>
        private sealed class RequisitionsSaver
        {
            public IList<int> RequisitionIds;
            public RequisitionIdsLoader Loader;

            internal void SaveRequisitions()
            {
                // For example, a saver holding RequisitionIds {4, 9}, with SelectedId at 12 when
                // this runs, sends 12 and {4, 9} to UpdateDocumentRequisitions.
                Loader.Service.UpdateDocumentRequisitions(Loader.Owner.SelectedId.Value, RequisitionIds);
            }
        }

        #endregion

        #region Orders

        private sealed class OrderIdsLoader
        {
            public DocumentEditForm Owner;
            public DocumentService Service;

            internal List<int> LoadOrderIds()
            {
                return Service.GetOrderIds(Owner.SelectedId.Value).ToList();
            }
        }

        private sealed class OrdersSaver
        {
            /// <summary>
            /// This field is a concrete List&lt;int&gt;, while the matching fields in the other
            /// savers are IList&lt;int&gt; or arrays.
            /// </summary>
            public List<int> OrderIds;
            public OrderIdsLoader Loader;

            internal void SaveOrders()
            {
                Loader.Service.UpdateDocumentOrders(Loader.Owner.SelectedId.Value, OrderIds);
            }
        }

        #endregion

        #region QC Controls

        private sealed class QcControlIdsLoader
        {
            public DocumentEditForm Owner;
            public DocumentService Service;

            internal List<int> LoadQcControlIds()
            {
                return Service.GetQCControlIds(Owner.SelectedId.Value).ToList();
            }
        }

        private sealed class QcControlsSaver
        {
            /// <summary>
            /// This field is an array rather than a list, as is QcLotIds below.
            /// </summary>
            public int[] QcControlIds;
            public QcControlIdsLoader Loader;

            internal void SaveQcControls()
            {
                // The document id comes from the loader's owner at save time, as in the
                // requisition and order savers.
                Loader.Service.UpdateDocumentQCControls(Loader.Owner.SelectedId.Value, QcControlIds);
            }
        }

        #endregion

        #region QC Lots

        private sealed class QcLotIdsLoader
        {
            public DocumentEditForm Owner;
            public DocumentService Service;

            internal List<int> LoadQcLotIds()
            {
                return Service.GetQCLotIds(Owner.SelectedId.Value).ToList();
            }
        }

        private sealed class QcLotsSaver
        {
            public int[] QcLotIds;
            public QcLotIdsLoader Loader;

            internal void SaveQcLots()
            {
                Loader.Service.UpdateDocumentQCLots(Loader.Owner.SelectedId.Value, QcLotIds);
            }
        }

        #endregion

        #region Billing Transactions

        /// <summary>
        /// Holds the filtered flag together with the form it belongs to. BillingTransactionFilter
        /// reaches both through ParentScope.
        /// </summary>
        private sealed class GridState
        {
            public bool IsFiltered;
            public DocumentEditForm Owner;
        }

        private sealed partial class BillingTransactionFilter
        {
            public TransactionService Service;
            /// <summary>
            /// The predicate over billing transactions is held as an expression tree, not a
            /// compiled delegate.
            /// </summary>
            public Expression<Func<BillingTransaction, bool>> Filter;
            public GridState ParentScope;
        }

        #endregion

        #endregion
    }
}
