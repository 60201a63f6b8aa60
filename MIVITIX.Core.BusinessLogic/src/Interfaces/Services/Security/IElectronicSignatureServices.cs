/*
 * Declares disposable reading and saving of a user's signature image as bytes, keyed by username.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Security
{
    public interface IElectronicSignatureServices : IDisposable
    {
        byte[] GetImageSignature(string username);

        void SaveSignatureImageLis(Byte[] imageBytes, string username);
    }
}
