/*
 * Describes one order for report output: identifiers, physicians, specimen and collection details,
 * and several dates, all as settable properties with no logic. Dates and times are strings, some
 * in Date and DateTime pairs, so any formatting is outside this type.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class OrderInfoViewModel
    {
        public OrderInfoViewModel()
        {
        }

        public int Id { get; set; }

        public string Code { get; set; }

        public string StatusCategoryOrder { get; set; }

        public string PatientPrimaryPhysicianName { get; set; }

        public string SpecimenTypes { get; set; }

        public string OrderingPhysician { get; set; }

        public string CollectedBy { get; set; }

        public string CollectionSitesDisplayText { get; set; }

        public string CollectionDate { get; set; }

        public string CollectionDateTime { get; set; }

        public string ReceivedDate { get; set; }

        public string ReceivedDateTime { get; set; }

        public string ReportedDate { get; set; }

        public string ReportedDateTime { get; set; }

        public string ReleasedDate { get; set; }

        public string StatusValue { get; set; }

        public string OrderDate { get; set; }

        /// <summary>
        /// Being nullable, AmountOfPhysicians keeps null distinct from zero.
        /// </summary>
        public int? AmountOfPhysicians { get; set; }

        public bool IsCanceled { get; set; }

        public string CaseId { get; set; }

        /// <summary>
        /// OrderStatus holds the enum while StatusValue and StatusCategoryOrder hold strings;
        /// nothing here keeps them in agreement.
        /// </summary>
        public OrderStatus OrderStatus { get; set; }

        public string Priority { get; set; }

        public string Fasting { get; set; }
    }
}
