using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    /// <summary>
    /// An order row of the additional fees form: the order, its case and the pathology prefixes
    /// given to it (codes joined by spaces).
    /// </summary>
    internal class AdditionalFeeItem : PatientOrder
    {
        public int CaseId { get; set; }

        public string PrefixesFormatted { get; set; }
    }

    internal class AdditionalFeeItemProfile : Profile
    {
        public AdditionalFeeItemProfile()
        {
            // The form fills the prefixes and the case itself; the order part maps as PatientOrder.
            CreateMap<OrderResultDTO, AdditionalFeeItem>().IncludeBase<OrderResultDTO, PatientOrder>()
                .ForMember(item => item.CaseId, opt => opt.Ignore())
                .ForMember(item => item.PrefixesFormatted, opt => opt.Ignore());
        }
    }
}
