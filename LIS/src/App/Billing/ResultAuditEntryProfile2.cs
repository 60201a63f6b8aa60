namespace App.Billing
{
    using AutoMapper;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
    using System;
    using System.Data.Entity.SqlServer;
    using LIS.Express.ViewModels.Audit.Results;

    /// <summary>
    /// Maps result and microbiology audit entries to the same grid row type, so both kinds appear
    /// in one list.
    /// </summary>
    internal class ResultAuditEntryProfile2 : Profile
    {
        public ResultAuditEntryProfile2()
        {
            // Entry joins the hour offset from DateTime.MinValue, the user name and the
            // order id with no separator, so the three values abut.
            this.CreateMap<ResultAuditEntryDTO, ResultAuditEntryGrid>()
                .ForMember(dest => dest.Entry, opt => opt.MapFrom(src => SqlFunctions.DateDiff("hh", DateTime.MinValue, src.DateTime) + src.UserName + src.OrderId));

            // Uses the same Entry rule as standard results, so the entry text has the same shape
            // for both.
            this.CreateMap<MicrobiologyResultAuditEntryDTO, ResultAuditEntryGrid>()
                .ForMember(dest => dest.Entry, opt => opt.MapFrom(src => SqlFunctions.DateDiff("hh", DateTime.MinValue, src.DateTime) + src.UserName + src.OrderId));
        }
    }
}
