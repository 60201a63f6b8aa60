using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	/// <summary>
	/// The diagnosis list returned together with whether a rule applied.
	/// </summary>
	[System.Obsolete("This wont be used anymore.")]
	public class PermittedDiagnosesViewModelResult
    {
        /// <summary>
        /// Exist the rule
        /// </summary>
        public bool ExistRule { get; set; }

        /// <summary>
        /// Enumerable of diagnoses
        /// </summary>
        public IEnumerable<DiagnosisViewModel> Diagnoses { get; set; }
    }
}
