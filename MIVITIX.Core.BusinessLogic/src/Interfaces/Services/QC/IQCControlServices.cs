/*
 * Declares a disposable service that looks up QC control interface data by a control number
 * string.
 */
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    public interface IQCControlServices : IDisposable
    {
        QcControlInterfaceDTO GetQcControlInterfaceDTO(string controlNumber);
    }
}
