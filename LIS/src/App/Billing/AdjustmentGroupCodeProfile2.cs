/*
 * Registers a one-way AutoMapper map from AdjustmentGroupCodeDTO to CodeNameItem, matching members
 * by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace App.Billing {
    internal class AdjustmentGroupCodeProfile2 : Profile {
        public AdjustmentGroupCodeProfile2() {
            CreateMap<AdjustmentGroupCodeDTO, CodeNameItem>();
        }
    }
}
