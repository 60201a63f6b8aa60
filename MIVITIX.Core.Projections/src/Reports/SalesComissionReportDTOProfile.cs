/*
 * Maps OrderTransactionDTO to SalesComissionReportDTO in both directions and to
 * BillingPerfomanceDTO in one direction, all by name conventions.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;

namespace MIVITIX.Core.Projections.Reports {
    class SalesComissionReportDTOProfile : Profile
    {
        public SalesComissionReportDTOProfile()
        {
            CreateMap<OrderTransactionDTO, SalesComissionReportDTO>()
                .ReverseMap()
            ;
            CreateMap<OrderTransactionDTO, BillingPerfomanceDTO>();
        }
    }
}
