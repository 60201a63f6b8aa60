/*
 * Defines a disposable selection state with a settable current index, nullable first, last, parent
 * and target ids, lifecycle operations and Opened, Closed and StateChanged events.
 */
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal interface ISelectionState : IDisposable
    {
        int CurrentIndex { get; set; }
        /// <summary>
        /// These ids are nullable, so each may be absent.
        /// </summary>
        int? FirstId { get; }
        int? LastId { get; }
        int? ParentId { get; }
        int? TargetId { get; }
        int Count { get; }
        void SetIndex(int index);
        void Open();
        void Close();
        void Submit();
        void Refresh();
        void Print();
        void Export();
        void Validate();
        void Commit();
        void Rollback();
        IEnumerable<TItem> GetItems<TItem>();
        IEnumerable<TItem> GetAllItems<TItem>();
        event EventHandler Opened;
        event EventHandler Closed;
        /// <summary>
        /// StateChanged uses RequestHandler rather than the standard EventHandler.
        /// </summary>
        event RequestHandler StateChanged;
    }
}
