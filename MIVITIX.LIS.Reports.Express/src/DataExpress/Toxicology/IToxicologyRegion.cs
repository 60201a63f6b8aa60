/*
 * Reads toxicology results by order. OrderIds lists the orders held, and each Get method takes one
 * of those ids and returns that section's rows as view models.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public interface IToxicologyRegion
    {
        IEnumerable<int> OrderIds { get; }

        IEnumerable<ToxicologyNormalResultViewModel> GetNormal(int orderId);

        IEnumerable<StandardResultViewModel> GetAlpha(int orderId);

        /// <summary>
        /// Specimen validity and the immunoassay screen both return rows of RatioResultViewModel.
        /// </summary>
        IEnumerable<RatioResultViewModel> GetSpecimenValidity(int orderId);

        IEnumerable<RatioResultViewModel> GetImmunoassayScreen(int orderId);

        /// <summary>
        /// The expected-positive, unexpected-negative and unexpected-positive sections all use
        /// MedicationResultViewModel rows.
        /// </summary>
        IEnumerable<MedicationResultViewModel> GetExpectedPositive(int orderId);

        IEnumerable<MedicationResultViewModel> GetUnexpectedNegative(int orderId);

        IEnumerable<MedicationResultViewModel> GetUnexpectedPositive(int orderId);

        IEnumerable<PreviousPositiveResults> GetPreviousResult(int orderId);

        IEnumerable<OtherMedicationViewModel> GetOtherMedication(int orderId);
    }
}
