/*
 * Adds a price and an upper-case type name to TestBasicDTO, with a constructor that copies a Test
 * entity.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestDTO : TestBasicDTO
    {
        public TestDTO()
        {
        }

        /// <summary>
        /// Copies only Id, Name, Code, ShortName and Active from t; a null t throws when t.Id is
        /// read.
        /// </summary>
        public TestDTO(Test t)
        {
            Id = t.Id;
            Name = t.Name;
            Code = t.Code;
            ShortName = t.ShortName;
            Active = t.Active;
        }

        public decimal Price { get; set; }

        /// <summary>
        /// Null when Type matches no defined TestType constant; otherwise the constant's name,
        /// upper-cased.
        /// </summary>
        public string TypeFormatted => typeof(TestType).GetEnumName(Type)?.ToUpperInvariant();
    }
}
