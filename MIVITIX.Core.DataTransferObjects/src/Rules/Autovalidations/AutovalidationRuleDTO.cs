/*
 * Base rule for automatic result validation: a code, name, test type, result type and the action
 * to take. Lists of test, client, physician and patient ids narrow where it applies, and the
 * constructor starts them empty.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations
{
    public class AutovalidationRuleDTO : LISDTO
    {
        
        public AutovalidationRuleDTO()
        {
            Tests = new List<int>();
            Clients = new List<int>();
            Patients = new List<int>();
            Physicians = new List<int>();
        }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The microbiology, standard and toxicology rules set Type in their constructors.
        /// </summary>
        public TestType Type { get; set; }
        public ResultType ResultType { get; set; }
        public AutovalidationAction AutovalidationAction { get; set; }
        public string Comments { get; set; }
        public List<int> Tests { get; set; }
        public List<int> Clients { get; set; }
        public List<int> Physicians { get; set; }
        public List<int> Patients { get; set; }
    }
}
