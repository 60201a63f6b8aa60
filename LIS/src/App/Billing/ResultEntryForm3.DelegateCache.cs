using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class ResultEntryForm3
    {
        /// <summary>
        /// The cached lambdas the form's pieces pass to LINQ over its orders (PatientOrder) and result rows
        /// (EditableResult), written from how each caller uses them.
        /// </summary>
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<EditableResult, int> ItemTestIdSort;
            public static Func<EditableResult, int> IdSelector;
            public static Func<EditableResult, bool> ItemLockedPredicate;
            public static Func<PatientOrder, int> OrderIdKey;
            public static Func<PatientOrder, bool> OrderHasChangesPredicate;

            internal int ItemOrderIdValue(EditableResult result) => result.OrderId;

            internal int ItemIdOfPair(EditableResult result) => result.Id;

            internal int ItemIdOfGroup(EditableResult result) => result.Id;

            internal int ItemId(EditableResult result) => result.Id;

            internal int ItemTestIdFrom(EditableResult result) => result.TestId;

            internal bool ItemHasPendingChanges(EditableResult result) => result.HasChanges;

            internal int ResultIdOfRow(PatientOrder order) => order.Id;

            internal int ResultIdOf(PatientOrder order) => order.Id;

            internal int ResultIdFrom(PatientOrder order) => order.Id;

            internal bool ResultNotLoaded(PatientOrder order) => !order.IsLoaded;

            internal bool ResultsAnyLocked(PatientOrder order) => order.Results.Any(result => result.IsLocked);

            internal bool ResultHasChanges(PatientOrder order) => order.HasChanges;

            internal bool ResultHasChangesAny(PatientOrder order) => order.HasChanges;

            internal IEnumerable<EditableResult> ResultsOfList(PatientOrder order) => order.Results;

            internal int IdentityInt(int id) => id;
        }
    }
}
