/*
 * Registers a one-way AutoMapper map from ClientDTO to ClientGlassDTO, matching members by name.
 */
using App.Billing;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;


namespace LIS.Express.ViewModels;
internal class ClientGlassProfile : Profile
{
    public ClientGlassProfile()
    {
        CreateMap<ClientDTO, ClientGlassDTO>();
    }
}
