/*
 * Standard-test order for autovalidation that keeps its results in StandardTests.
 */
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Standard
{
    public class OrderAutovalidationStandardDTO : OrderAutovalidationDTO
    {
        public global::System.Collections.Generic.List<ResultAutovalidationStandardDTO> StandardTests { get; set; }
        
        /// <summary>
        /// Each read casts StandardTests into a new list, so changes to the returned list are not
        /// kept.
        /// </summary>
        public override global::System.Collections.Generic.List<ResultAutovalidationDTO> Tests
        { 
            get
            {
                return StandardTests.Cast<ResultAutovalidationDTO>().ToList();
            }
        }
        
    }
}
