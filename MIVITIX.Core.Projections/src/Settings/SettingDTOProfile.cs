/*
 * Sets up a two-way map between the setting entity and its DTO, pairing members by matching names.
 */
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using AutoMapper;

namespace MIVITIX.Core.Projections.Settings
{
    public class SettingDTOProfile: Profile
    {
        public SettingDTOProfile()
        {
            CreateMap<Setting, SettingDTO>().ReverseMap();
        }
    }
}
