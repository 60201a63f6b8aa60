/*
 * AutoMapper profile that maps Test entities to TestBasicDTO. It builds a display name from the
 * name and code, and copies the worksheet id and worksheet name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.OrderEntry.Tests {
    public class TestBasicDTOProfile : Profile {
        public TestBasicDTOProfile() {
            CreateMap<Test, TestBasicDTO>()
                .ForMember(x => x.NameFormatted, o => {
                    // A null Name or Code becomes empty, so a test named "Glucose" with a null
                    // code yields "Glucose ()".
                    o.MapFrom(t => $"{t.Name ?? string.Empty} ({t.Code ?? string.Empty})");
                })
                .ForMember(x => x.WorksheetId, o => {
                    o.MapFrom(s => s.WorksheetId);
                })
                .ForMember(x => x.WorksheetName, o => {
                    o.MapFrom(s => s.Worksheet.Name);
                });
        }
    }
}
