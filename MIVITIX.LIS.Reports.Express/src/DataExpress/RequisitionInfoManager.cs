/*
 * Maps a requisition to the info view model shown on reports. It formats the collection date as a
 * long date and turns optional fields into strings.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public static class RequisitionInfoManager
    {
        public static RequisitionInfoViewModel Get(Requisition r)
        {
            var ri = new RequisitionInfoViewModel
            {
                Id = r.Id,
                Code = r.CodeValue,
                CollectionDate = r.CollectionDate.ToLongDate(),
                Status = r.Status,
                Priority = r.Priority,
                Fasting = r.Fasting?.ToString() ?? string.Empty,
                CollectedBy = (r.CollectedBy != null) ?
                                r.CollectedBy.GetFullName() : 
                                !string.IsNullOrEmpty(r.ExternalCollectedBy) ? r.ExternalCollectedBy : string.Empty,
            };

            return ri;
        }
    }
}
