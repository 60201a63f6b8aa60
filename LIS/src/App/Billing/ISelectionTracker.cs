/*
 * Exposes unsaved ids as a HashSet, and MarkUnsaved takes a List of ids.
 */
using System.Collections.Generic;

namespace App.Billing
{
    internal interface ISelectionTracker
    {
        HashSet<int> UnsavedIds { get; }

        void MarkUnsaved(List<int> ids);
    }
}
