/*
 * Supplies the column and ordering callbacks that billing grids use for payer, client and patient
 * lookups. Static delegate fields hold method groups bound to Instance; each is created on first
 * use and reused afterward, so repeated configuration passes hand the grid the same delegate
 * object. The payer and client column sets add Code, Name and a status-like column, and that third
 * column's builder applies one shared resource caption. The sort methods chain a descending
 * OrderBy and a ThenOrderBy, each given one of the cached column callbacks.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each field starts null and is assigned the first time its consuming method runs;
            /// later calls reuse the stored delegate instead of building a new one.
            /// </summary>
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerCodeSort;
            public static Action<GridColumnConfigurator<ClientGlassDTO>> ClientGlassResetterOne;
            public static Action<GridColumnConfigurator<ClientGlassDTO>> ClientGlassResetterTwo;
            public static Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientGlassSetterOne;
            public static Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientGlassSetterTwo;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientGlassResetter;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientGlassResetterTwo;
            /// <summary>
            /// Sets the caption from resource id 13842, the same id every single-column builder
            /// here applies.
            /// </summary>
            internal void SortPayers(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void AddPayerCodeNameSort(GridColumnConfigurator<PayerDTO> columns)
            {
                // Only the third column gets a builder callback, so only ActiveDisplay receives
                // the resource caption; Code and Name keep the caption AddEditableColumn assigns
                // without one.
                columns
                    .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay, PayerCodeSort ?? (PayerCodeSort = Instance.ThenPayerCode), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Target of PayerCodeSort; its body matches SortPayers.
            /// </summary>
            internal void ThenPayerCode(GridColumnBuilder2<PayerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds Code then Name with no builder callbacks, so neither column gets the shared
            /// caption.
            /// </summary>
            internal void FilterPayersByCode(GridConfigurator<PayerDTO> configurator)
            {
                configurator
                    .AddColumn(p => p.Code, null, null, null, null)
                    .AddColumn(p => p.Name, null, null, null, null);
            }

            /// <summary>
            /// The primary order uses the ClientCodeNameSort column set and the secondary uses
            /// ClientCodeStatusSort, both descending. The two sets list the same three columns and
            /// differ only in which cached builder labels StatusFormatted.
            /// </summary>
            internal void SortClientGrid(IDtoQuery<ClientDTO, ClientGlassDTO> query)
            {
                query
                    .OrderBy(ClientGlassResetterOne ?? (ClientGlassResetterOne = Instance.ClientCodeNameSort), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClientGlassResetterTwo ?? (ClientGlassResetterTwo = Instance.ClientCodeStatusSort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Feeds the primary client ordering; StatusFormatted is labeled through
            /// ClientGlassSetterOne.
            /// </summary>
            internal void ClientCodeNameSort(GridColumnConfigurator<ClientGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, ClientGlassSetterOne ?? (ClientGlassSetterOne = Instance.ClientStatusSortStep), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ClientStatusSortStep(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Feeds the secondary client ordering; StatusFormatted is labeled through
            /// ClientGlassSetterTwo.
            /// </summary>
            internal void ClientCodeStatusSort(GridColumnConfigurator<ClientGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, ClientGlassSetterTwo ?? (ClientGlassSetterTwo = Instance.ThenClientStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ThenClientStatus(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds Code and Name from the ClientDTO to ClientGlassDTO mapping, with no caption
            /// callbacks.
            /// </summary>
            internal void FilterClientsByCodeName(GridBinder<ClientDTO, ClientGlassDTO> binder)
            {
                binder
                    .AddColumn(c => c.Code, null, null, null, null)
                    .AddColumn(c => c.Name, null, null, null, null);
            }

            /// <summary>
            /// Mirrors SortClientGrid for patients: both orderings are descending and use
            /// ApplyPersonFilter and ApplyPersonDetailFilter, each cached in its own patient field.
            /// </summary>
            internal void SortPatientGrid(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                query
                    .OrderBy(PatientGlassResetter ?? (PatientGlassResetter = Instance.ApplyPersonFilter), ColumnSortOrder.Descending)
                    .ThenOrderBy(PatientGlassResetterTwo ?? (PatientGlassResetterTwo = Instance.ApplyPersonDetailFilter), ColumnSortOrder.Descending);
            }
        }
    }
}
