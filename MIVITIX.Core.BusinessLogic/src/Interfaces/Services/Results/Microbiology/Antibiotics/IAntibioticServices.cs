/*
 * Declares a disposable contract that looks up antibiotic DTOs by a batch of codes and reads one
 * antibiotic's comments by id.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Antibiotics
{
    public interface IAntibioticServices : IDisposable
    {
        IEnumerable<AntibioticDTO> GetByCode(IEnumerable<string> codes);

        string GetComments(int antibioticId);
    }
}
