/*
 * Extends a patient order with a run number and a second list of ratio results. Change detection,
 * result processing, cloning and equality all take both lists and the run number into account.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class RatioOrderResult : PatientOrder, ICloneable
    {
        public RatioOrderResult()
        {
            RatioResults = new List<ResultStandardItem>();
        }

        public int RunNumber { get; set; }

        public List<ResultStandardItem> RatioResults { get; set; }

        /// <summary>
        /// True as soon as any item in either list reports changes; two empty lists give false.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                return Results.Any(r => r.HasChanges) || RatioResults.Any(r => r.HasChanges);
            }
        }

        /// <summary>
        /// Calls RevertChanges on each item of Results first, then on each item of RatioResults.
        /// </summary>
        public override void ProcessResults()
        {
            foreach (var result in Results)
            {
                result.RevertChanges();
            }

            foreach (var ratioResult in RatioResults)
            {
                ratioResult.RevertChanges();
            }
        }

        /// <summary>
        /// ToList gives the clone its own lists, but they hold the same item objects, so edits to
        /// an item show in both copies; RunNumber is reset to 0 rather than copied.
        /// </summary>
        public object Clone()
        {
            return new RatioOrderResult
            {
                Id = Id,
                Active = Active,
                CreatedDate = CreatedDate,
                LastModifiedDate = LastModifiedDate,
                RowVersion = RowVersion,
                Client = Client,
                ClientId = ClientId,
                PatientId = PatientId,
                PatientCode = PatientCode,
                FirstName = FirstName,
                LastName = LastName,
                BirthDate = BirthDate,
                Gender = Gender,
                Code = Code,
                MainTests = MainTests,
                OrderDate = OrderDate,
                CollectionDate = CollectionDate,
                Status = Status,
                Unit = Unit,
                RunNumber = 0,
                Results = Results.ToList(),
                RatioResults = RatioResults.ToList(),
                InternalComments = InternalComments
            };
        }

        /// <summary>
        /// Equal only to another RatioOrderResult with the same RunNumber that the base comparison
        /// also accepts. A clone (RunNumber 0) matches its source only when the source's RunNumber
        /// is 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as RatioOrderResult;
            if (other != null && other.RunNumber == RunNumber)
            {
                return base.Equals(obj);
            }

            return false;
        }
    }
}
