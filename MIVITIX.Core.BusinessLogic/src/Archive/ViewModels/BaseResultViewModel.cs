/*
 * Holds the basic fields shown for one test result: its ID, test code, name, test type and a
 * released flag.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.")]
    public class BaseResultViewModel
    {
        public int Id { get; set; }

        public string TestCode { get; set; }

        public string TestName { get; set; }

        public TestType TestType { get; set; }

        public bool Released { get; set; }
    }
}
