/*
 * Links an owner test to a child test with an ordinal number. OwnerId and ChildId are
 * non-nullable, while ParentId may be null.
 */
using System;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{
    public class M2MTestTest : LISEntity
    {
        public Int32 OwnerId { get; set; }
        public virtual Test Owner { get; set; }
        public Int32 ChildId { get; set; }
        public virtual Test Child { get; set; }
        public Int32? ParentId { get; set; }
        public virtual Test Parent { get; set; }

        public Int32 OrdinalNumber { get; set; }
    }
}
