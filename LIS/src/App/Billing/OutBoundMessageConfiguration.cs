/*
 * Holds plain data shapes with no logic beyond one string conversion: a set of transmission
 * selection options, a test specimen, and requisition details grouping ids, dates, flags and lists
 * of sites, life stages, medications and specimens. Only RequisitionDetails references another
 * class here, holding TestSpecimen items; no state is shared and no call order is required.
 */
namespace App.Billing
{
    using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using MIVITIX.Core.Shared.Enums.ReferenceLab;
    using MIVITIX.LIS.Messaging.Enums;
    using System;
    using System.Collections.Generic;
    using MIVITIX.Core.Domain.Data.Entities.Archive;

    class TransmissionFilter
    {
        public IList<int> Results { get; set; }

        public IList<int> Orders { get; set; }

        public IList<Destination> Destinations { get; set; }

        public MessagePriority Priority { get; set; }

        public bool IncludeStandard { get; set; }

        public bool IncludeMicrobiology { get; set; }

        public bool IncludeToxicology { get; set; }

        public bool IncludePathology { get; set; }

        public string Attention { get; set; }

        public string AttentionComment { get; set; }

        /// <summary>
        /// Unlike the other Include flags this one is nullable, so an unset value stays distinct
        /// from an explicit false.
        /// </summary>
        public bool? IncludePathologyTest { get; set; }
        public bool IncludeLabResultsDocuments { get; set; }
    }

    class TestSpecimen
    {
        public int Id { get; set; }

        public int SpecimenTypeId { get; set; }

        public int Amount { get; set; }

        public bool Automatic { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Returns Name when it has text, otherwise an empty string, so a null Name yields "" and
        /// never null.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Name))
            {
                return Name;
            }
            return "";
        }
    }

    class RequisitionDetails
    {
        public int? EmployerId { get; set; }
        public int? AttorneyId { get; set; }
        public DateTime? InjuryDate { get; set; }
        public Boolean RelatedToEmployment { get; set; }
        public Boolean RelatedToAuto { get; set; }
        public int? LabEmployeeId { get; set; }
        public string NonLabEmployee { get; set; }
        public int? RequisitionTypeId { get; set; }
        /// <summary>
        /// None of these lists are initialized here, so they stay null until assigned and need
        /// checking before iteration.
        /// </summary>
        public List<CollectionSite> CollectionSites { get; set; }

        public List<LifeStage>  LifeStages { get; set; }

        public List<Medication> Medications { get; set; }
        public List<TestSpecimen> Specimens { get; set; }

        public ClinicalInfo? Fasting { get; set; }
    }
}
