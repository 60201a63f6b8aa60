/*
 * Holds a test record's name, code, type, ordering and parent and child ids as plain settable data
 * with no logic of its own.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace LIS.Express.Forms.MasterFiles.Tests
{
    public class TestTestViewModel : LISDTO
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public TestType Type { get; set; }
        /// <summary>
        /// Stores ids only, not child objects, and stays null until assigned because it has no
        /// initializer.
        /// </summary>
        public List<int> Children { get; set; }
        public int? ParentId { get; set; }
        public int OrdinalNumber { get; set; }
        public bool ActiveRelation { get; set; }

    }
}
