/*
 * Registers an AutoMapper map from OrderAnswer to OrdersAnswerDTO, filling destination members
 * from same-named source members by convention.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

namespace MIVITIX.Core.Projections.OrderEntry
{
	public class OrdersAnswerDTOProfile: Profile
	{
		public OrdersAnswerDTOProfile()
		{
			this.CreateMap<OrderAnswer, OrdersAnswerDTO>();
		}
	}
}
