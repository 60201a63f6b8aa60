/*
 * Maps test audit entry DTOs to grid rows and builds the Entry text from the entry time, user name
 * and test id.
 */
using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using LIS.Express.ViewModels.Audit.Tests;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class TestAuditEntryGridProfile : Profile
    {
        public TestAuditEntryGridProfile() =>
            CreateMap<TestAuditEntryDTO, TestAuditEntryGrid>()
                .ForMember(
                    d => d.Entry,
                    opt => opt.MapFrom(s =>
                        SqlFunctions.DateDiff(
                            "hh",
                            DateTime.MinValue,
                            s.DateTime
                        ) + s.UserName + s.TestId
                    )
                )
                ;
    }
}
