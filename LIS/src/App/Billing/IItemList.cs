/*
 * Disposable list contract over untyped items. It supports single and bulk adding, bulk removal,
 * selected ids and asynchronous saving, plus a projection of the items through a converter
 * supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal interface IItemList : IDisposable
    {
        void Show();
        void Add(object item);
        void AddRange(IEnumerable<object> items);
        IEnumerable<int> SelectedIds { get; }
        IEnumerable<object> Items { get; }
        void Refresh();
        void Clear5();
        Task SaveItemsAsync(IEnumerable<object> items);
        void RemoveRange(IEnumerable<object> items);
        /// <summary>
        /// The converter's input type is chosen by the caller through TEntity.
        /// </summary>
        IEnumerable<object> SelectItems<TEntity>(Func<TEntity, object> converter);
    }
}
