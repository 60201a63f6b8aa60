/*
 * Holds a code and a name as a billing DTO, and registers an AutoMapper profile that copies
 * AdjustmentGroupCodeDTO to and from it. Members are matched by name, so Code and Name carry
 * across in both directions.
 */
using AutoMapper;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class AdjustmentGroupCodeDetails : LISDTO
    {
        private string _code;
        private string _name;

        public AdjustmentGroupCodeDetails()
        {
        }

        public string Code
        {
            get => _code;
            set => _code = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }
    }

    internal class AdjustmentGroupCodeProfile : Profile
    {
        public AdjustmentGroupCodeProfile()
        {
            CreateMap<AdjustmentGroupCodeDTO, AdjustmentGroupCodeDetails>().ReverseMap();
        }
    }
}
