/*
 * Tracks one scalar property of a monitored object and reports at most one change per call.
 * StartMonitoring stores the current value as the baseline and reports it as the initial value.
 * CheckObjectForChanges compares the live value with that baseline through the equality delegate,
 * emits a ScalarChange with the new and old text, and moves the baseline forward. Both methods are
 * iterators, so nothing runs, including the null check, until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base
{
    [Obsolete("This wont be used anymore.", false)]
    public class ScalarChangeMonitor<T, K> : IPropertyChangeMonitor<T>
    {
        protected T _object;
        protected Func<T, K> _propertySelector;
        protected string _propertyName;
        protected Func<K, K, bool> _equalComparer;
        protected Func<K, string> _serializer;

        /// <summary>
        /// The raw value, not its text, is kept, so OldValue is serialized again at each check.
        /// </summary>
        protected K _lastValue;

        private static readonly PropertyInfo valuePropertyInfo;
        private static readonly PropertyInfo oldPropertyInfo;

        /// <summary>
        /// Looks up the Value and OldValue properties once per closed generic type;
        /// SetPropertyValue reads their MaxLength attributes.
        /// </summary>
        static ScalarChangeMonitor()
        {
            var changeType = typeof(ScalarChange);
            valuePropertyInfo = changeType.GetProperty("Value");
            oldPropertyInfo = changeType.GetProperty("OldValue");
        }

        public ScalarChangeMonitor(Func<T, K> propertySelector,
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
            _lastValue = _propertySelector(_object);
            var v = _serializer(_lastValue);
            // An empty or null serialized initial value produces no change at all.
            if (String.IsNullOrEmpty(v))
            {
                yield break;
            }

            var change = new ScalarChange
            {
                PropertyName = _propertyName
            };
            SetPropertyValue(valuePropertyInfo, change, v);
            yield return change;
        }

        public IEnumerable<Change> CheckObjectForChanges()
        {
            if (_object == null)
            {
                yield break;
            }

            var change = CheckObjectForChange();
            if (change != null)
            {
                yield return change;
            }
        }

        /// <summary>
        /// Returns null when the comparer reports equal; otherwise builds the change and only then
        /// replaces the baseline.
        /// </summary>
        private Change CheckObjectForChange()
        {
            var currentValue = _propertySelector(_object);
            if (_equalComparer(_lastValue, currentValue))
            {
                return null;
            }

            var change = new ScalarChange
            {
                PropertyName = _propertyName
            };
            SetPropertyValue(valuePropertyInfo, change, _serializer(currentValue));
            SetPropertyValue(oldPropertyInfo, change, _serializer(_lastValue));

            _lastValue = currentValue;

            return change;
        }

        /// <summary>
        /// Truncates to the property's MaxLength when one is declared: with a limit of 10,
        /// "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ"; without the attribute the text is stored as
        /// is.
        /// </summary>
        private static void SetPropertyValue(PropertyInfo property, object target, string value)
        {
            var maxLengthAttribute = property.GetCustomAttribute<MaxLengthAttribute>();
            if (maxLengthAttribute != null)
            {
                property.SetValue(target,
                    value.Length > maxLengthAttribute.Length ? value.Substring(0, maxLengthAttribute.Length) : value);
            }
            else
            {
                property.SetValue(target, value);
            }
        }
    }
}
