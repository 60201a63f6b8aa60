/*
 * Sets up grid columns and query orderings for client, client glass, test and patient rows on the
 * enclosing edit form. The members sit in a nested cache class. Column builders add Code, Name and
 * StatusFormatted columns in that order, and the status column gets its caption from a resource
 * string lookup. Sort methods pass configurator delegates to an IDtoQuery as a primary ordering
 * and a secondary ordering, both descending. Each delegate handed on is created from Instance on
 * first use and stored in a static field, so later calls reuse that delegate instead of allocating
 * a new one.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate caches start out null and are each filled once by a `??` assignment
            /// at their point of use; being static, they are shared by every DelegateCache object.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::App.Billing.TestSummary, string>> ClientDtoStatusSort;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.ClientGlassDTO>> ClientGlassNameSort;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.ClientGlassDTO, string>> ClientGlassNameStatusSort;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.ClientGlassDTO>> ClientGlassSort;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::LIS.Express.ViewModels.ClientGlassDTO, string>> ClientGlassStatusSort;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::App.Billing.TestSummary, string>> ClientRowStatusSort;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::App.Billing.PatientModel2>> PatientSortByCode;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::App.Billing.PatientModel2>> PatientSortByName;
            /// <summary>
            /// Adds the three TestSummary columns in a fixed order, Code, Name, StatusFormatted, so
            /// the grid shows them left to right in that order.
            /// </summary>
            internal void BuildClientRowSortChain(GridColumnConfigurator<TestSummary> configurator)
            {
                // Only the status column receives a customizing callback; on the first call
                // ClientDtoStatusSort is null, so it is set to Instance.ApplyClientRowStatus, and
                // every later call passes that stored delegate.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        ClientDtoStatusSort ?? (ClientDtoStatusSort = Instance.ApplyClientRowStatus),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void ApplyClientRowStatus(GridColumnBuilder2<TestSummary, string> column)
            {
                // The caption comes from the resource table by numeric id; the same id is used for
                // every status column in this class, so the grids share one caption text, and
                // FitToBestWidth then sizes the column to its content.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the same column layout as BuildClientRowSortChain but caches its status
            /// callback in ClientRowStatusSort rather than ClientDtoStatusSort.
            /// </summary>
            internal void BuildClientRowSort(GridColumnConfigurator<TestSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        ClientRowStatusSort ?? (ClientRowStatusSort = Instance.ApplyClientRowName),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Gives the status column the shared caption and fits its width, just as
            /// ApplyClientRowStatus does.
            /// </summary>
            internal void ApplyClientRowName(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds TestWithoutRelationsDTO to TestSummary with just two columns, Code then Name;
            /// this binder adds no status column.
            /// </summary>
            internal void BuildTestOrderSort(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Orders client glass rows by two configurations: rows that tie on the first ordering
            /// are then compared by the second.
            /// </summary>
            internal void ApplyClientGlassSort(IDtoQuery<ClientDTO, ClientGlassDTO> query)
            {
                // Both orderings are descending, so for example a code of "B" comes before "A" in
                // the primary sort.
                query
                    .OrderBy(ClientGlassSort ?? (ClientGlassSort = Instance.BuildClientGlassSort), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClientGlassNameSort ?? (ClientGlassNameSort = Instance.BuildClientGlassNameSort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Defines the three columns used as the primary client glass ordering; its status
            /// column callback is cached in ClientGlassStatusSort.
            /// </summary>
            internal void BuildClientGlassSort(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        ClientGlassStatusSort ?? (ClientGlassStatusSort = Instance.ApplyClientGlassStatus),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void ApplyClientGlassStatus(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                // Unlike the TestSummary status columns, this one only sets the caption and does
                // not call FitToBestWidth.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Lays out the same three columns as BuildClientGlassNameSort's partner,
            /// BuildClientGlassSort, and serves as the secondary ordering; its status callback has
            /// its own cache field, ClientGlassNameStatusSort.
            /// </summary>
            internal void BuildClientGlassNameSort(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        ClientGlassNameStatusSort ?? (ClientGlassNameStatusSort = Instance.ApplyClientGlassNameStatus),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Sets the shared status caption without changing the column width.
            /// </summary>
            internal void ApplyClientGlassNameStatus(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds ClientDTO to ClientGlassDTO with Code and Name columns only.
            /// </summary>
            internal void BuildClientCodeSort(GridBinder<ClientDTO, ClientGlassDTO> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Sorts patient rows descending, first by the AddPersonColumns configuration and then
            /// by AddPersonSortOrders; each delegate is cached in its static field on first use.
            /// </summary>
            internal void ApplyPatientSort(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                query
                    .OrderBy(PatientSortByCode ?? (PatientSortByCode = Instance.AddPersonColumns), ColumnSortOrder.Descending)
                    .ThenOrderBy(PatientSortByName ?? (PatientSortByName = Instance.AddPersonSortOrders), ColumnSortOrder.Descending);
            }
        }
    }
}
