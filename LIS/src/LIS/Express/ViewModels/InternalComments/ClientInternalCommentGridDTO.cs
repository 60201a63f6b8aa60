/*
 * Adds a client id to the internal comment grid row and registers a two-way AutoMapper map with
 * ClientInternalCommentDTO, so inherited members and ClientId are copied by matching names.
 */
using AutoMapper;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace LIS.Express.ViewModels.InternalComments
{
    public class ClientInternalCommentGridDTO : InternalCommentGridDTO
    {
        public int ClientId { get; set; }
    }


    public class ClientInternalCommentGridDTOProfile : Profile
    {
        public ClientInternalCommentGridDTOProfile()
        {
           

            CreateMap<ClientInternalCommentDTO, ClientInternalCommentGridDTO>().ReverseMap();
        }
    }
}
