/*
 * Registers a one-way AutoMapper map from a test audit DTO to the TestAuditGrid row.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.Tests;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class TestAuditGridProfile : Profile
    {
        public TestAuditGridProfile() =>
            CreateMap<TestAuditDTO, TestAuditGrid>();
    }
}
