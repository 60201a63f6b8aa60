/*
 * Carries a signature image with the signer's name and optional date, and exposes that date as
 * text.
 */
using MIVITIX.LIS.Reports.Express.Extensions;
using System;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Requisitions
{
    public class SignedViewModel
    {
        /// <summary>
        /// The only constructor, so every instance is built with all three values.
        /// </summary>
        public SignedViewModel(byte[] imageSignature, string userName, DateTime? date)
        {
            Signed = imageSignature;
            SigneBy = userName;
            SignedDate = date;
        }

        public byte[] Signed { get; set; }
        public string SigneBy { get; set; }
        public DateTime? SignedDate { get; set; }
        /// <summary>
        /// Computed on each read, so it follows later changes to SignedDate.
        /// </summary>
        public string SignedDateformatted {

            get
            {
                return SignedDate.ToLongLDate();
            }
        }
    }
}
