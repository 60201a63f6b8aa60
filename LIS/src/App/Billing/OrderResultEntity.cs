/*
 * Extends PatientOrder with a run number and a list of ratio results, so the same order can be
 * held once per run. Change detection and reverting cover both the inherited results and the ratio
 * results. Cloning copies the order's fields with RunNumber reset to 0. Equality adds a run-number
 * match to the base comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class OrderResultEntity : PatientOrder, ICloneable
    {
        private int runNumber;
        private List<ResultToxicology> ratioResults;
        public OrderResultEntity()
        {
            RatioResults = new List<ResultToxicology>();
        }

        public int RunNumber
        {
            get { return runNumber; }
            set { runNumber = value; }
        }

        public List<ResultToxicology> RatioResults
        {
            get { return ratioResults; }
            set { ratioResults = value; }
        }

        public override bool HasChanges
        {
            get
            {
                // Any on a null RatioResults list throws, so the list must stay non-null.
                return Results.Any(result => result.HasChanges) || RatioResults.Any(ratioResult => ratioResult.HasChanges);
            }
        }

        /// <summary>
        /// Calls RevertChanges on each result and each ratio result.
        /// </summary>
        public override void ProcessResults()
        {
            // The foreach casts each item to EditableResult, so an item of another type throws
            // InvalidCastException.
            foreach (EditableResult entryResult in Results)
            {
                entryResult.RevertChanges();
            }

            foreach (ResultToxicology entryResult in RatioResults)
            {
                entryResult.RevertChanges();
            }
        }

        /// <summary>
        /// The lists are new List instances holding the same item objects, so an edit to an item
        /// shows in both the original and the clone.
        /// </summary>
        public object Clone()
        {
            return new OrderResultEntity {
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
        /// Two entries for the same order in runs 1 and 2 are not equal; only when run numbers
        /// match does the base comparison decide.
        /// </summary>
        public override bool Equals(object obj)
        {
            OrderResultEntity resultsByOrder = obj as OrderResultEntity;
            if (resultsByOrder != null)
            {
                if (resultsByOrder.RunNumber == RunNumber)
                {
                    return base.Equals(obj);
                }
                else
                {
                    return false;
                }
            }

            return false;
        }
    }
}
