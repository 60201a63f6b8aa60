/*
 * Carries an order's identifiers, physicians, specimen and collection details for display; every
 * date is held as a preformatted string, and only the status also has a typed enum value next to
 * its text category.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class OrderInfoViewModel
    {
	    public int Id { get; set; }
        public string Code { get; set; }
        public string StatusCategoryOrder { get; set; }
        public string PatientPrimaryPhysicianName { get; set; }
        public string SpecimenTypes { get; set; }
        public string OrderingPhysician { get; set; }
        public string CollectedBy { get; set; }
        public string CollectionSitesDisplayText { get; set; }
        public string CollectionDate { get; set; }
        public string ReceivedDate { get; set; }
        public string ReportedDate { get; set; }
        public string ReleasedDate { get; set; }
        public OrderStatus StatusValue { get; set; }
        public string OrderDate { get; set; }
        /// <summary>
        /// Nullable, so an unknown physician count stays distinct from zero.
        /// </summary>
        public int? AmountOfPhysicians { get; set; }

    }
}
