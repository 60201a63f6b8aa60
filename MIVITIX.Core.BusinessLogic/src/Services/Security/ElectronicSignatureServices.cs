/*
 * Stores and reads one signature image per user in SignatureImages, matching rows by user name and
 * the IsUserLis flag. Saving overwrites the image of the first matching row or inserts a new
 * flagged row, then commits. Reading returns the image bytes of that same first match, or null
 * when there is none.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Security;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;
using MIVITIX.Core.Shared.Extensions;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Security
{
    public class ElectronicSignatureServices : IElectronicSignatureServices
    {
        private readonly IUnitOfWork _context;
        public ElectronicSignatureServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        public void Dispose()
        {
            _context?.Dispose();
        }

        public void SaveSignatureImageLis(byte[] imageBytes, string username)
        {
            // Only rows with IsUserLis set count, so a row for the same user without the flag is
            // ignored and a new flagged row is added beside it.
            var signatureImages = _context.GetRepository<SignatureImages>().GetAll(false)
                                    .Where(t => t.UserName == username)
                                    .FirstOrDefault(t => t.IsUserLis);

            if (signatureImages == null)
            {
                var newSignatureImages = new SignatureImages()
                {
                    ImageSignature = imageBytes,
                    UserName = username,
                    IsUserLis = true
                };
                _context.Insert(newSignatureImages);
            }
            else
            {
                // No update call is made: the loaded entity is changed in place and the Commit
                // below is what persists it.
                signatureImages.ImageSignature = imageBytes;
            }

            _context.Commit();

        }

        public byte[] GetImageSignature(string username)
        {
            var signatureImages = _context.GetRepository<SignatureImages>().GetAll(false)
                                .Where(t => t.UserName == username)
                                .FirstOrDefault(t => t.IsUserLis);
            // A user with no flagged row gets null rather than an empty array.
            if (signatureImages != null)
            {
                return signatureImages.ImageSignature;
            }
            return null;
        }
    }
}
