/*
 * Registers a one-way AutoMapper map from a test audit entry DTO to its details view model.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.Tests;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class TestAuditEntryDetailsProfile : Profile
    {
        public TestAuditEntryDetailsProfile() =>
            CreateMap<TestAuditEntryDTO, TestAuditEntryDetails>();

    }
}
