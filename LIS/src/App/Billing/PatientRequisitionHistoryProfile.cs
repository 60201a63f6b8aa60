/*
 * Registers a one-way AutoMapper map that turns patient requisition history DTOs into grid rows.
 */
using AutoMapper;
using LIS.Express.ViewModels.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;

namespace App.Billing
{
    internal class PatientRequisitionHistoryProfile : Profile
    {
        public PatientRequisitionHistoryProfile()
        {
            CreateMap<PatientRequisitionHistoryDTO, PatientRequisitionHistoryGridDTO>();
        }
    }
}
