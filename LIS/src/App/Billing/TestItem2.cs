/*
 * Holds a test's code, name, status and type for display. Its label is built from the code and
 * name and gains an "[Inactive] " prefix when the inherited Active flag is false.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using System.Windows.Forms;

namespace App.Billing
{
    internal class TestItem2 : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public MIVITIX.Core.Shared.Enums.TestStatus TestStatus { get; set; }

        public MIVITIX.Core.Shared.Enums.TestType TestType { get; set; }

        /// <summary>
        /// Uses the same format as CodeItem.StatusLabel.
        /// </summary>
        public string StatusLabel
        {
            get
            {
                if (!Active)
                {
                    return "[Inactive] " + this.Code + ": " + this.Name;
                }
                return this.Code + ": " + this.Name;
            }
        }
    }
}
