/*
 * Toxicology test class model mapped both ways against ToxicologyTestClassDTO. Code, Name,
 * Description and the Tests integer sequence are copied by matching names in either direction.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using System.Collections.Generic;

namespace App.Billing
{
    internal class ToxicologyTestModel : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public virtual IEnumerable<int> Tests { get; set; }
    }

    internal class ToxicologyTestModelProfile : Profile
    {
        public ToxicologyTestModelProfile()
        {
            CreateMap<ToxicologyTestClassDTO, ToxicologyTestModel>().ReverseMap();
        }
    }
}
