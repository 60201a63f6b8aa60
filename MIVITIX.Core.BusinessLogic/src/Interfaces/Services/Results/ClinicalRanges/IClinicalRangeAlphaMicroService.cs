using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    /// <summary>
    /// Contract that ClinicalRangeAlphaMicroService implements.
    /// </summary>
    public interface IClinicalRangeAlphaMicroService : IDisposable
    {
    }
}
