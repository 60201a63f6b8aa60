/*
 * Base class for auditing one object of type T through a list of per-property monitors. A subclass
 * registers monitors in its constructor with the Add* helpers and supplies the concrete ActionLog
 * type. StartMonitoringObject records the baseline in every monitor, and CheckObjectForChanges
 * collects each monitor's differences, which also moves each monitor's baseline forward. The
 * metadata overloads wrap these results in an ActionLog marked Add or Update, stamped with the
 * current local time and the caller's user, location and user name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base
{
    [Obsolete("This wont be used anymore.", false)]
    public abstract class ObjectChangesMonitor<T> : IDisposable
    {
        /// <summary>
        /// Monitors run in the order they were registered, so the order of changes in a result
        /// follows registration order.
        /// </summary>
        protected IList<IPropertyChangeMonitor<T>> ChangeMonitors = new List<IPropertyChangeMonitor<T>>();

        /// <summary>
        /// The object most recently passed to StartMonitoringObject; the check methods and the log
        /// builders read it.
        /// </summary>
        protected T Object;

        protected ObjectChangesMonitor()
        {
        }

        /// <summary>
        /// Each call must return a new log instance, because the caller fills in its fields and
        /// changes.
        /// </summary>
        protected abstract ActionLog GetNewActionLog();

        public IList<Change> StartMonitoringObject(T objectToMonitor)
        {
            var changes = new List<Change>();
            Object = objectToMonitor;
            foreach (var changeMonitor in ChangeMonitors)
            {
                changes.AddRange(changeMonitor.StartMonitoring(objectToMonitor));
            }
            return changes;
        }

        public IList<Change> CheckObjectForChanges()
        {
            // Returns an empty list before anything is monitored, so no monitor is asked to
            // compare.
            if (Object == null)
            {
                return new List<Change>();
            }

            var changes = new List<Change>();

            foreach (var changeMonitor in ChangeMonitors)
            {
                changes.AddRange(changeMonitor.CheckObjectForChanges());
            }

            return changes;
        }

        public ActionLog StartMonitoringObject(T obj, ActionLogMetadata metadata)
        {
            if (obj == null)
            {
                return null;
            }

            // Object is set before the log is built, so SetCustomInfo receives the new object
            // rather than a previous one; a null obj returns null and leaves Object unchanged.
            Object = obj;
            var actionLog = GetNewAddActionLog(metadata);
            actionLog.Changes = StartMonitoringObject(obj);
            return actionLog;
        }

        public ActionLog CheckObjectForChanges(ActionLogMetadata metadata, Action<T> action = null)
        {
            // The log is built before the action runs, so SetCustomInfo sees the object as it was
            // before the change; the action then changes Object and the diff picks up its effects.
            var actionLog = GetNewUpdateActionLog(metadata);
            action?.Invoke(Object);
            actionLog.Changes = CheckObjectForChanges();
            return actionLog;
        }

        public T Entity => Object;

        private ActionLog GetNewAddActionLog(ActionLogMetadata metadata)
        {
            var log = GetNewActionLog();
            log.Type = ActionType.Add;
            log.DateTime = DateTime.Now;
            log.EmployeeId = metadata.UserId;
            log.LocationType = metadata.Location;
            log.LisOnlineUserName = metadata.LisOnlineUserName;
            log.SetCustomInfo(Object);
            return log;
        }

        private ActionLog GetNewUpdateActionLog(ActionLogMetadata metadata)
        {
            var log = GetNewActionLog();
            log.Type = ActionType.Update;
            log.DateTime = DateTime.Now;
            log.EmployeeId = metadata.UserId;
            log.LocationType = metadata.Location;
            log.LisOnlineUserName = metadata.LisOnlineUserName;
            log.SetCustomInfo(Object);
            return log;
        }

        /// <summary>
        /// Wraps one scalar property in its own monitor; the comparer decides what counts as a
        /// change and the serializer produces the text stored in the change.
        /// </summary>
        protected void AddScalarPropertyChangeMonitor<K>(Func<T, K> propertySelector, string propertyName,
            Func<K, K, bool> equalComparer, Func<K, string> serializer)
        {
            var changeMonitor = new ScalarChangeMonitor<T, K>(propertySelector, propertyName, equalComparer, serializer);
            ChangeMonitors.Add(changeMonitor);
        }

        protected void AddListPropertyChangeMonitor<K>(
            Func<T, IList<K>> listPropertySelector, string propertyName,
            Func<K, K, bool> equalComparer, Func<K, string> serializer)
        {
            var changeMonitor =
                new ListChangeMonitor<T, K>(listPropertySelector, propertyName, equalComparer, serializer);
            ChangeMonitors.Add(changeMonitor);
        }

        /// <summary>
        /// Integers serialize with the invariant culture, so 1234 is written as "1234" whatever the
        /// thread culture is.
        /// </summary>
        protected void AddIntProperty(Func<T, int> intPropertySelector, string propertyName)
        {
            AddScalarPropertyChangeMonitor(intPropertySelector, propertyName, (x, y) => x == y,
                x => x.ToString(CultureInfo.InvariantCulture));
        }

        protected void AddStringProperty(Func<T, string> stringPropertySelector, string propertyName)
        {
            // Null and empty count as equal, so null to "" is no change, while "a" to "" is a
            // change; null serializes as empty.
            AddScalarPropertyChangeMonitor(stringPropertySelector, propertyName,
                (x, y) => (string.IsNullOrEmpty(x) && string.IsNullOrEmpty(y)) ||
                          (!string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y) && x == y),
                x => x?.ToString(CultureInfo.InvariantCulture) ?? string.Empty);
        }

        protected void AddDateTimeProperty(
            Func<T, DateTime?> dateTimePropertySelector, string propertyName)
        {
            // Both null counts as equal and exactly one null as different; the text is the
            // nullable's ToString, which is empty for no value and culture-formatted with the time
            // otherwise.
            AddScalarPropertyChangeMonitor(dateTimePropertySelector, propertyName,
                (x, y) =>
                {
                    var d1 = x;
                    var d2 = y;
                    if (d1.HasValue != d2.HasValue)
                    {
                        return false;
                    }

                    if (!d1.HasValue)
                    {
                        return true;
                    }

                    return d1.Value == d2.Value;
                },
                x => x.ToString());
        }

        protected void AddDateProperty(
            Func<T, DateTime?> dateTimePropertySelector, string propertyName)
        {
            // Compares the full DateTime, time of day included, but writes only the short date, in
            // the current culture.
            AddScalarPropertyChangeMonitor(dateTimePropertySelector, propertyName,
                (x, y) =>
                {
                    var d1 = x;
                    var d2 = y;
                    if (d1.HasValue != d2.HasValue)
                    {
                        return false;
                    }

                    if (!d1.HasValue)
                    {
                        return true;
                    }

                    return d1.Value == d2.Value;
                },
                x =>
                {
                    if (!x.HasValue)
                    {
                        return string.Empty;
                    }

                    return x.Value.ToShortDateString();
                });
        }

        protected void AddBoolProperty(Func<T, bool> boolPropertySelector, string propertyName)
        {
            // Writes "True" or "False".
            AddScalarPropertyChangeMonitor(boolPropertySelector, propertyName, (x, y) => x == y, x => x.ToString());
        }

        /// <summary>
        /// Drops the monitor list; the Start and Check methods iterate it, so the instance is not
        /// meant to be used afterwards.
        /// </summary>
        public void Dispose()
        {
            ChangeMonitors = null;
        }
    }
}
