using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;

namespace App.Billing
{
    // State classes that AddCommentsAsync and OnFilterOrdersClick use and no piece declared, written from their
    // callers beside FinalCommentContext and AntibioticContext.
    internal partial class MicrobiologyResultsForm2 : ScannerForm
    {
        /// <summary>
        /// The order rows whose ids are in the list.
        /// </summary>
        private sealed class ResultIdFilterClosure
        {
            public List<int> ResultIds;

            internal bool ContainsResultId(OrderMicrobiologyResultDTO orderResult)
            {
                return ResultIds.Contains(orderResult.Id);
            }
        }

        /// <summary>
        /// The selected organism of the final result: its master-file comment and the comment saved for it on this
        /// test. Parent gives the shared result services and test.
        /// </summary>
        private sealed class OrganismCommentsClosure
        {
            public AntibioticContext Parent;
            public OrganismMicrobiologyFinalResultDTO OrganismResult;
            public OrganismServices OrganismServices;

            internal string GetComments()
            {
                return OrganismServices.GetComments(OrganismResult.Organism.Id);
            }

            internal string GetFinalResultOrganismComments()
            {
                return Parent.FinalContext.Services.GetFinalResultOrganismComments(Parent.FinalContext.Test.OrderTestId, OrganismResult.Organism.Id);
            }
        }

        /// <summary>
        /// The selected antibiotic under the organism of Parent: its master-file comment and the comment saved for it
        /// on that organism's final result.
        /// </summary>
        private sealed class AntibioticCommentsClosure
        {
            public OrganismCommentsClosure Parent;
            public AntibioticOrganismMicrobiologyFinalResultDTO AntibioticResult;
            public AntibioticServices AntibioticServices;

            internal string GetComments()
            {
                return AntibioticServices.GetComments(AntibioticResult.Antibiotic.Id);
            }

            internal string GetFinalResultAntibioticComments()
            {
                return Parent.Parent.FinalContext.Services.GetFinalResultOrganismAntibioticComments(Parent.OrganismResult.Id, AntibioticResult.Antibiotic.Id);
            }
        }
    }
}
