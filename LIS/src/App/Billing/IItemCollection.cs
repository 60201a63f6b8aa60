/*
 * Defines a disposable, untyped item collection with visible ids, adding, removing, resetting,
 * clearing, rollback and asynchronous saving.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal interface IItemCollection : IDisposable
    {
        void Rollback();
        void AddItem(object item);
        void AddItems(IEnumerable<object> items);
        IEnumerable<int> VisibleIds { get; }
        IEnumerable<object> Items { get; }
        void Reset();
        void Clear4();
        Task SaveAsync(IEnumerable<object> items);
        void RemoveItems(IEnumerable<object> items);
        /// <summary>
        /// Project maps items through a selector typed on TItem and returns the results as objects.
        /// </summary>
        IEnumerable<object> Project<TItem>(Func<TItem, object> selector);
    }
}
