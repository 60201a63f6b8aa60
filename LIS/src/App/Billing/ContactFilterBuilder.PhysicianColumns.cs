using System.Linq;
using System.Windows.Forms;
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using LIS.Automapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    internal partial class ContactFilterBuilder
    {
        private sealed partial class ContactFilterCache
        {
            /// <summary>
            /// Destinations are sorted by the destination columns, then by the short-name columns.
            /// </summary>
            internal void SortDestinations(IDtoQuery2<DestinationDTO> query)
            {
                query.SortBy(ApplyDestinationSorting, ColumnSortOrder.Descending)
                    .ThenSortBy(ApplyDestinationThenBySorting, ColumnSortOrder.None);
            }

            /// <summary>
            /// Maps the physician query to the grid's DTOs inside the query.
            /// </summary>
            internal IQueryable<PhysicianDTO> SelectPhysicianDtos(IQueryable<Physician> physicians)
            {
                return physicians.ProjectTo<PhysicianDTO>(LISMapper.Instance.ConfigurationProvider);
            }

            // Column set-up of the physician grid: code fits its contents, the name columns carry
            // their captions, the status column the status caption.
            internal void ApplyAutoSizeColumns(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SetPhysicianHeader(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetPhysicianCaption(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SetPhysicianToolTip(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(nameof(PhysicianDTO.MiddleName));
            }

            internal void SetPhysicianLabel(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
