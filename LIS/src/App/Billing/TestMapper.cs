/*
 * AutoMapper profiles that convert the test DTO without relations into the TestDetails and
 * TestGrid models and back, so one mapper translates tests both ways.
 */
using System.Linq;
using AutoMapper;
using LIS.Express.Forms.MasterFiles.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
  internal class TestDetailsMappingProfile : Profile
  {
    public TestDetailsMappingProfile()
    {
      var testDetails = CreateMap<TestWithoutRelationsDTO, TestDetails>();
      testDetails.ForMember(dest => dest.LoincCodeId, opts => opts.MapFrom(src => src.LOINCCodeId));
      // Projects each CptCodes entry to its BillingCptCodeId, keeping the source order.
      testDetails.ForMember(dest => dest.SourceCptCodeIds, opts => opts.MapFrom(src => src.CptCodes.Select(cc => cc.BillingCptCodeId)));
      testDetails.ReverseMap();
    }
  }

  internal class TestGridMappingProfile : Profile
  {
    public TestGridMappingProfile()
    {
      var testGrid = CreateMap<TestWithoutRelationsDTO, TestGrid>();
      testGrid.ReverseMap();
    }
  }
}
