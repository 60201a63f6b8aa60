/*
 * Registers a one-way AutoMapper map from a test audit DTO to the TestAuditDetails view model.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.Tests;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class TestAuditDetailsProfile : Profile
    {
        public TestAuditDetailsProfile() =>
            CreateMap<TestAuditDTO, TestAuditDetails>();
    }
}
