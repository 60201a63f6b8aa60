using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;

namespace App.Billing {
    internal partial class ClientEditForm : GridForm {
        private sealed partial class DelegateCache {
            internal void AddNameOrder(GridColumnBuilder2<TestItem, string> column) {
                column.WithCaption(ResourceStrings.GetString2(173193));
            }

            internal void ApplyCodeAndNameSort(GridColumnConfigurator<TestItem> columns) {
                columns
                    .AddEditableColumn<string>(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.Name, CommentTextSetter3 ?? (CommentTextSetter3 = Instance.AddDefaultOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.DisplayName, CommentTextSetter4 ?? (CommentTextSetter4 = Instance.AddFallbackOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddDefaultOrder(GridColumnBuilder2<TestItem, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void AddFallbackOrder(GridColumnBuilder2<TestItem, string> column) {
                column.WithCaption(ResourceStrings.GetString2(173193));
            }

            internal int GetIntegrationPeer(M2MClientIntegrationPeerDTO peer) {
                return peer.IntegrationPeer;
            }

            internal void SortIntegrationPeers(IDtoQuery2<IntegrationPeerDTO> query) {
                query
                    .SortBy(IntegrationPeerResetAction ?? (IntegrationPeerResetAction = Instance.AddPeerCodeAndName), ColumnSortOrder.Descending)
                    .ThenSortBy(IntegrationPeerResetAction2 ?? (IntegrationPeerResetAction2 = Instance.AddPeerSecondaryKeys), ColumnSortOrder.Descending);
            }

            internal void AddPeerCodeAndName(GridColumnConfigurator<IntegrationPeerDTO> columns) {
                columns
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddPeerSecondaryKeys(GridColumnConfigurator<IntegrationPeerDTO> columns) {
                columns
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortContacts(IDtoQuery2<ContactDTO> query) {
                query
                    .SortBy(ContactResetAction ?? (ContactResetAction = Instance.AddContactCodeAndName), ColumnSortOrder.Descending)
                    .ThenSortBy(ContactResetAction2 ?? (ContactResetAction2 = Instance.AddContactCodeAndLastName), ColumnSortOrder.Descending);
            }

            internal void AddContactCodeAndName(GridColumnConfigurator<ContactDTO> columns) {
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.LastName, ContactTextSetter ?? (ContactTextSetter = Instance.AppendContactSortKey), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.FirstName, ContactTextSetter2 ?? (ContactTextSetter2 = Instance.AddContactFirstNameOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AppendContactSortKey(GridColumnBuilder2<ContactDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void AddContactFirstNameOrder(GridColumnBuilder2<ContactDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void AddContactCodeAndLastName(GridColumnConfigurator<ContactDTO> columns) {
                columns
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.LastName, ContactTextSetter3 ?? (ContactTextSetter3 = Instance.AppendContactSortFallback), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.FirstName, ContactTextSetter4 ?? (ContactTextSetter4 = Instance.SetContactCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AppendContactSortFallback(GridColumnBuilder2<ContactDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }
        }
    }
}
