using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    /// <summary>
    /// Contract that InquiryService implements.
    /// </summary>
    public interface IInquiryService : IDisposable
    {
    }
}
