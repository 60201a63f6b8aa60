/*
 * Registers an AutoMapper map from a vwRequisitions view row to PatientRequisitionHistoryDTO that
 * has no member overrides, so members are filled only where AutoMapper's conventions match names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Domain.Data.Views;

namespace MIVITIX.Core.Projections.OrderEntry.History
{
    public class PatientRequisitionHistoryDTOProfile : Profile
    {
        public PatientRequisitionHistoryDTOProfile()
        {
            CreateMap<vwRequisitions, PatientRequisitionHistoryDTO>();
        }
    }
}
