/*
 * Tracks a list-valued property of a monitored object and reports add and delete changes between
 * snapshots. StartMonitoring copies the current list into a baseline and reports each item as an
 * add. Each CheckObjectForChanges call compares the live list against that baseline with the
 * supplied equality delegate, then replaces the baseline with a fresh copy. The selector, comparer
 * and serializer delegates are shared by both methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base
{
    [Obsolete("This wont be used anymore.", false)]
    public class ListChangeMonitor<T, K> : IPropertyChangeMonitor<T>
    {
        protected T _object;
        protected Func<T, IList<K>> _propertySelector;
        protected string _propertyName;
        protected Func<K, K, bool> _equalComparer;
        protected Func<K, string> _serializer;

        /// <summary>
        /// Baseline copy of the list, taken item by item so that later changes to the object's own
        /// list do not alter it.
        /// </summary>
        protected IList<K> _lastList;

        public ListChangeMonitor(Func<T, IList<K>> propertySelector,
            string propertyName, Func<K, K, bool> equalComparer, Func<K, string> serializer)
        {
            _propertySelector = propertySelector;
            _propertyName = propertyName;
            _equalComparer = equalComparer;
            _serializer = serializer;
        }

        public IEnumerable<Change> StartMonitoring(T objectToMonitor)
        {
            if (objectToMonitor == null)
            {
                throw new InvalidOperationException("Null object can not be monitored");
            }

            _object = objectToMonitor;
            _lastList = new List<K>();
            foreach (var item in _propertySelector(_object))
            {
                _lastList.Add(item);
            }
            // Reports every initial item as an add, but drops items that serialize to null or
            // empty; ToList runs the query now rather than when a caller enumerates it.
            return _lastList.Select(lastValue => new CollectionAddChange
            {
                PropertyName = _propertyName,
                Value = _serializer(lastValue)
            }).Cast<Change>().Where(a => !String.IsNullOrEmpty(a.Value)).ToList();
        }

        public IEnumerable<Change> CheckObjectForChanges()
        {
            if (_object == null)
            {
                return new List<Change>();
            }
            var currentList = _propertySelector(_object);
            var lst = new List<Change>();

            // Deletes are baseline items with no equal item in the current list. Only presence is
            // checked, not counts: with baseline [1,1] and current [1], nothing is reported.
            foreach (var item in _lastList)
            {
                bool exists = false;
                foreach (var currentItem in currentList)
                {
                    if (_equalComparer(item, currentItem))
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    lst.Add(new CollectionDeleteChange
                    {
                        PropertyName = _propertyName,
                        Value = _serializer(item)
                    });
                }
            }

            // Adds are current items with no equal baseline item. Example: baseline [3,5] and
            // current [5,7] give a delete for 3 and an add for 7. Both passes are nested loops, so
            // cost grows with the product of the two list lengths.
            foreach (var item in currentList)
            {
                bool exists = false;
                foreach (var lastItem in _lastList)
                {
                    if (_equalComparer(lastItem, item))
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    lst.Add(new CollectionAddChange
                    {
                        PropertyName = _propertyName,
                        Value = _serializer(item)
                    });
                }
            }

            // Resets the baseline so the next check reports only what changed after this one; the
            // selector is called again here rather than reusing currentList.
            _lastList = new List<K>();
            foreach (var item in _propertySelector(_object))
            {
                _lastList.Add(item);
            }

            return lst;
        }
    }
}
