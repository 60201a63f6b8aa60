/*
 * Holds one order as a flat row of display values, with computed text properties that join main
 * tests, instrument file names and result short names using separators from resource strings.
 * Equality and hashing use only Id, so rows sharing an Id collapse to one in sets and
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class OrderRow : LISEntity
    {
        public int Index { get; set; }
        public string Code { get; set; }
        public DateTime OrderCollectionDate { get; set; }
        public string Client { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? Birthdate { get; set; }
        public int PatientId { get; set; }
        public string PatientCode { get; set; }
        public OrderStatus Status { get; set; }
        public int RunNumber { get; set; }
        public HashSet<int> MedicationIds { get; set; }
        public string ReportComment { get; set; }
        public DateTime OrderDate { get; set; }
        public string Unit { get; set; }
        public IEnumerable<TestResult3> Results { get; set; }
        public IEnumerable<string> InstrumentFiles { get; set; }
        public Orientation2 ToxicologyTestRunType { get; set; }
        public IEnumerable<string> MainTests { get; set; }
        public ICollection<ActivityNote> InternalComments { get; set; }


        /// <summary>
        /// MainTests must be set before this is read, since string.Join throws on a null sequence.
        /// </summary>
        public string MainTestNames => string.Join(ResourceStrings.GetString2(6230), MainTests);
        /// <summary>
        /// An empty Results yields false; Results must not be null.
        /// </summary>
        public bool HasFlaggedResults => Results.Any(r => r.IsModified);

        public string LastInstrumentFileName
        {
            get
            {
                // A null InstrumentFiles and an empty one both end in an empty string; for paths
                // "runs/a.txt" then "runs/b.txt" the result is "b.txt".
                var cpath = InstrumentFiles?.LastOrDefault();
                if (cpath != null)
                {
                    return Path.GetFileName(cpath);
                }
                return string.Empty;
            }
        }

        public string InstrumentFileNames =>
            string.Join(ResourceStrings.GetString2(6230), InstrumentFiles.Select(x => Path.GetFileName(x)));

        public string ResultShortNames => string.Join(ResourceStrings.GetString2(6235), Results.Select(r => r.ShortName));


        /// <summary>
        /// Only Id is compared, so two rows with the same Id but different fields are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj as OrderRow)?.Id == Id;
        }
        
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
