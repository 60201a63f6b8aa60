/*
 * Builds a form id from the creation month and year followed by the low six digits of the Id.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class BlankRequisitionExtension
    {
        public static string FormId(this BlankRequisition blankRequisition)
        {
            // Keeps the last six digits and left-pads them with zeros, e.g. Id 1234567 gives
            // "234567" and Id 42 gives "000042".
            var id = (blankRequisition.Id%1000000).ToString();

            for (var i = id.Length; i < 6; i++)
            {
                id = "0" + id;
            }

            return blankRequisition.CreationDate.ToString("MMyy") + id;
        }
    }
}
