/*
 * Builds Audit.NET mapping delegates that turn Entity Framework changes to one entity type into an
 * audit entry with a list of per-property ChangeEntry records. Subclasses register audited
 * properties through Include and IncludeForeignProperty, which fill three name-keyed dictionaries:
 * display names, builders that work from an audit event, and builders that work from a DbContext
 * for foreign keys. GetMapper and GetMapping serve the normal save-event path, and GetBulkMapping
 * and GetBulkUpdateExpressionMapping serve bulk operations where only a context, an entity or a
 * column dictionary is at hand. The returned delegates read the dictionaries when invoked, so
 * registrations must happen before events are processed. An optional bypass predicate marks
 * matching entries inactive instead of filling them.
 */
using Audit.Core;
using Audit.EntityFramework;
using Audit.EntityFramework.ConfigurationApi;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using ActionType = MIVITIX.Core.Shared.Enums.ActionType;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings
{
    /// <summary>
    /// Base for per-entity audit maps; a subclass supplies UpdateAuditEntry and registers
    /// properties, usually in its constructor.
    /// </summary>
    public abstract class AuditEntityMap<T, TAudit> where T : LISEntity, new() where TAudit : AuditEntry
    {
        /// <summary>
        /// Event-path change builders keyed by column name. IncludeForeignProperty stores its
        /// builder under the foreign-key column rather than the navigation property name.
        /// </summary>
        private readonly Dictionary<string, Func<AuditEvent, EventEntry, EventEntryChange, ChangeEntry>> _changeBuilders;
        /// <summary>
        /// Context-path builders, filled only by IncludeForeignProperty and keyed by foreign-key
        /// name; the bulk-mapping GetChanges overload reports only these columns.
        /// </summary>
        private readonly Dictionary<string, Func<DbContext, T, EventEntryChange, ChangeEntry>> _contextChangeBuilders;
        /// <summary>
        /// Display names per property or column. UpdateDefaultChangeEntry falls back to the raw
        /// column name, but GetForeignChangeEntry indexes directly and relies on
        /// IncludeForeignProperty having set the key.
        /// </summary>
        private readonly Dictionary<string, string> _propertyNameValues;

        /// <summary>
        /// Null means nothing is bypassed.
        /// </summary>
        private Func<T, bool> _bypassAuditFunc;

        protected AuditEntityMap()
        {
            _changeBuilders = new Dictionary<string, Func<AuditEvent, EventEntry, EventEntryChange, ChangeEntry>>();
            _contextChangeBuilders = new Dictionary<string, Func<DbContext, T, EventEntryChange, ChangeEntry>>();
            _propertyNameValues = new Dictionary<string, string>();
        }

        /// <summary>
        /// Bulk operations give the entity and the context but no change tracking, so old values
        /// are unknown and changes come from the current property values and the action type.
        /// </summary>
        public Action<DbContext, T, AuditEntry> GetBulkMapping(ActionType actionType)
        {
            return (context, entity, auditEntity) =>
            {
                if (entity == null ||  BypassAudit(entity))
                {
                    auditEntity.Active = false;
                    return;
                }

                var auditEntry = auditEntity as TAudit;

                // Passed by ref so the subclass can fill or replace the entry before the change
                // list is attached to it.
                UpdateAuditEntry(entity, ref auditEntry);

                auditEntry.Changes = new List<ChangeEntry>();

                // Only foreign-key columns registered through IncludeForeignProperty are reported
                // here.
                foreach (ChangeEntry change in GetChanges(context, entity, actionType))
                {
                    auditEntry.Changes.Add(change);
                }
            };
        }

        /// <summary>
        /// For update-by-expression bulk operations, which provide only the row id and a dictionary
        /// of assigned column values.
        /// </summary>
        public Action<DbContext, int, Dictionary<string, object>, AuditEntry> GetBulkUpdateExpressionMapping()
        {
            return (context, entityId, dictChanges, auditEntity) =>
            {
                // Id 0 is treated as "no entity"; the bypass check loads the stored row, so the
                // predicate sees the values from before the update.
                if (entityId == 0 || BypassAudit(context, entityId))
                {
                    auditEntity.Active = false;
                    return;
                }

                // A transient T carrying the id and the new values, so UpdateAuditEntry and the
                // change builders see the post-update state. Dictionary keys that match no
                // property are ignored.
                var auditEntity2 = new T { Id = entityId};

                foreach (PropertyInfo p in typeof(T).GetProperties().Where(x => dictChanges.Keys.Contains(x.Name)))
                {
                    p.SetValue(auditEntity2, dictChanges[p.Name]);
                }

                var auditEntry = auditEntity as TAudit;

                UpdateAuditEntry(auditEntity2, ref auditEntry);

                auditEntry.Changes = new List<ChangeEntry>();

                // Every assigned column that is non-null and non-empty is reported, registered or
                // not, with an empty old value because the prior values are not read.
                foreach (ChangeEntry change in GetChanges(context, auditEntity2, dictChanges))
                {
                    auditEntry.Changes.Add(change);
                }
            };
        }

        public Action<IContextEntitySetting<T>> GetContextEntitySetting()
        {
            // Only properties with an event-path builder are kept. For a foreign property Customer
            // with key CustomerId, the builder sits under CustomerId, so the navigation property
            // Customer itself is ignored.
            return setting =>
            {
                //Ignore properties not defined
                foreach (PropertyInfo p in typeof(T).GetProperties().Where(x => !_changeBuilders.Keys.Contains(x.Name)))
                {
                    setting.Ignore(p.Name);
                }
            };
        }

        public Func<EventEntry, bool> GetMapper()
        {
            // Filter predicate: entries for other entity types, or bypassed entities, are not
            // audited.
            return x =>
            {
                var entity = x.Entity as T;

                return entity != null && !BypassAudit(entity);
            };
        }

        public Action<AuditEvent, EventEntry, TAudit> GetMapping()
        {
            // Bypassed or foreign-typed entries are deactivated rather than dropped.
            return (evt, eventEntry, auditEntity) =>
            {
                var entity = eventEntry.Entity as T;

                if (entity == null || BypassAudit(entity))
                {
                    auditEntity.Active = false;
                    return;
                }

                UpdateAuditEntry(entity, ref auditEntity);

                auditEntity.Changes = new List<ChangeEntry>();

                // Inserts report every column value, because an insert event carries column values
                // but may have no per-column change list.
                if (eventEntry.Action == "Insert")
                {
                    foreach (ChangeEntry change in GetInsertChanges(evt, eventEntry))
                    {
                        auditEntity.Changes.Add(change);
                    }
                }

                // Without a change list (for example an insert), the entry keeps only the insert
                // changes collected above.
                if (eventEntry.Changes == null || !eventEntry.Changes.Any())
                {
                    return;
                }

                foreach (ChangeEntry change in GetChanges(evt, eventEntry))
                {
                    auditEntity.Changes.Add(change);
                }
            };
        }

        /// <summary>
        /// Reads the current database row so the bypass predicate can be applied when only an id is
        /// known; a missing row is not bypassed.
        /// </summary>
        private bool BypassAudit(DbContext context, int entityId)
        {
            if (entityId == 0 || _bypassAuditFunc == null)
            {
                return false;
            }

            var dbEntity = context.Set<T>().FirstOrDefault(x => x.Id == entityId);

            if (dbEntity == null)
            {
                return false;
            }

            return _bypassAuditFunc.Invoke(dbEntity);
        }

        /// <summary>
        /// Formats a foreign-key change as the related entities' display text. The old side is
        /// loaded by the original key. The new side comes from the navigation property, or is
        /// loaded by the new key when the navigation is not populated.
        /// </summary>
        private ChangeEntry GetForeignChangeEntry<TProperty>(Expression<Func<T, TProperty>> fieldSelector, Func<TProperty, string> formatter, EventEntryChange entryChange, DbContext context, T entity,
            string propertyName) where TProperty : LISEntity
        {
            TProperty oldValue = default(TProperty);

            // Non-integer originals, such as the empty string the bulk paths pass, leave the old
            // side null, which formats as empty.
            if (entryChange.OriginalValue is int originalForeignKey)
            {
                oldValue = context.Set<TProperty>().SingleOrDefault(e => e.Id == originalForeignKey);
            }

            // The selector expression is compiled on every call.
            TProperty property = fieldSelector.Compile().Invoke(entity);

            if (property == null)
            {
                if (entryChange.NewValue is int foreignKey)
                {
                    property = context.Set<TProperty>().SingleOrDefault(x => x.Id == foreignKey);
                }
            }

            // Without a formatter the entity's ToString is used; a missing entity gives an empty
            // string.
            string oldValueString = oldValue == null ? string.Empty : formatter?.Invoke(oldValue) ?? oldValue.ToString();
            string valueString = property == null ? string.Empty : formatter?.Invoke(property) ?? property.ToString();

            // Example: key changes from 3 to 5, and both rows format to the same name, so no
            // change is recorded.
            if (oldValueString == valueString)
            {
                return null;
            }

            var change = new ChangeEntry
            {
                PropertyName = _propertyNameValues[propertyName],
                OldValue = oldValueString,
                Value = valueString
            };

            return change;
        }

        /// <summary>
        /// ChangeType is set to Update on every change, including those from the insert and bulk
        /// paths.
        /// </summary>
        private void UpdateDefaultChangeEntry(ChangeEntry change, string columnName)
        {
            change.Active = true;
            change.PropertyName = _propertyNameValues.ContainsKey(columnName) && !string.IsNullOrEmpty(_propertyNameValues[columnName]) ? _propertyNameValues[columnName] : columnName;
            change.ChangeType = ChangeType.Update;
        }

        protected void SetByPassAudit(Func<T, bool> bypassAuditFunc)
        {
            _bypassAuditFunc = bypassAuditFunc;
        }

        private bool BypassAudit(T entity)
        {
            // False when no predicate has been set.
            return _bypassAuditFunc != null && _bypassAuditFunc.Invoke(entity);
        }

        /// <summary>
        /// Receives the entry by ref, so an implementation may replace the instance.
        /// </summary>
        protected abstract void UpdateAuditEntry(T entity, ref TAudit auditEntry);

        protected IEnumerable<ChangeEntry> GetChanges(AuditEvent evt, EventEntry eventEntry)
        {
            foreach (EventEntryChange entryChange in eventEntry.Changes)
            {
                // Skips columns that are empty on both sides, so null to "" is not reported as a
                // change.
                if ((entryChange.OriginalValue == null || entryChange.OriginalValue is string originalString && string.IsNullOrEmpty(originalString)) &&
                    (entryChange.NewValue == null || entryChange.NewValue is string newString && string.IsNullOrEmpty(newString)))
                {
                    continue;
                }

                // Unlike the insert path, columns without a registered builder produce no change
                // here.
                ChangeEntry change = _changeBuilders.Keys.Contains(entryChange.ColumnName) && _changeBuilders[entryChange.ColumnName] != null ?
                    _changeBuilders[entryChange.ColumnName].Invoke(evt, eventEntry, entryChange) : null;

                if (change != null)
                {
                    UpdateDefaultChangeEntry(change, entryChange.ColumnName);

                    yield return change;
                }
            }
        }

        protected IEnumerable<ChangeEntry> GetInsertChanges(AuditEvent evt, EventEntry eventEntry)
        {
            // Null and empty-string values are skipped, so an insert reports only populated
            // columns.
            foreach (string columnName in eventEntry.ColumnValues.Keys)
            {
                if (eventEntry.ColumnValues[columnName] == null)
                {
                    continue;
                }

                if (eventEntry.ColumnValues[columnName] is string originalString && string.IsNullOrEmpty(originalString))
                {
                    continue;
                }

                ChangeEntry change;

                // Unregistered columns are still recorded here, using their raw ToString value
                // with an empty old value.
                if (!_changeBuilders.Keys.Contains(columnName) || _changeBuilders[columnName] == null)
                {
                    change = new ChangeEntry
                    {
                        OldValue = string.Empty,
                        Value = eventEntry.ColumnValues[columnName]?.ToString()
                    };
                }
                else
                {
                    // The synthetic change has no original value, so builders see a null
                    // OriginalValue. A foreign-key builder then resolves no old entity and reports
                    // the old side as empty.
                    change = _changeBuilders[columnName].Invoke(evt, eventEntry, new EventEntryChange {ColumnName = columnName, NewValue = eventEntry.ColumnValues[columnName]});
                }

                if (change != null)
                {
                    UpdateDefaultChangeEntry(change, columnName);

                    yield return change;
                }
            }
        }

        /// <summary>
        /// Called with ActionType by GetBulkMapping. Create and Update place the current value on
        /// the new side; any other action places it on the old side.
        /// </summary>
        protected IEnumerable<ChangeEntry> GetChanges(DbContext context, T entity, ActionType actionType)
        {
            PropertyInfo[] properties = typeof(T).GetProperties();

            // Iterates only properties with context builders, that is, foreign keys registered
            // through IncludeForeignProperty.
            foreach (PropertyInfo property in properties.Where(x => _contextChangeBuilders.Keys.Contains(x.Name)))
            {
                string columnName = property.Name;

                object value = property.GetValue(entity);

                if (value == null)
                {
                    continue;
                }

                if (value is string originalString && string.IsNullOrEmpty(originalString))
                {
                    continue;
                }

                ChangeEntry change;

                if (!_contextChangeBuilders.Keys.Contains(columnName) || _contextChangeBuilders[columnName] == null)
                {
                    change = new ChangeEntry
                    {
                        OldValue = actionType == ActionType.Create || actionType == ActionType.Update ? string.Empty : value.ToString(),
                        Value = actionType == ActionType.Create || actionType == ActionType.Update ? value.ToString() : string.Empty
                    };
                }
                else
                {
                    change = _contextChangeBuilders[columnName].Invoke(
                        context,
                        entity,
                        new EventEntryChange
                        {
                            ColumnName = columnName,
                            NewValue = actionType == ActionType.Create || actionType == ActionType.Update ? value : string.Empty,
                            OriginalValue = actionType == ActionType.Create || actionType == ActionType.Update ? string.Empty : value
                        });
                }

                if (change != null)
                {
                    UpdateDefaultChangeEntry(change, columnName);

                    yield return change;
                }
            }
        }

        /// <summary>
        /// Reports only the columns named in the dictionary, reading each value from the transient
        /// entity.
        /// </summary>
        protected IEnumerable<ChangeEntry> GetChanges(DbContext context, T entity, Dictionary<string, object> dictChanges)
        {
            PropertyInfo[] properties = typeof(T).GetProperties();

            foreach (PropertyInfo property in properties.Where(x => dictChanges.Keys.Contains(x.Name)))
            {
                string columnName = property.Name;

                object value = property.GetValue(entity);

                if (value == null)
                {
                    continue;
                }

                if (value is string originalString && string.IsNullOrEmpty(originalString))
                {
                    continue;
                }

                ChangeEntry change;

                // Registered foreign keys go through their context builder, which loads the
                // related entity. Other columns fall back to the raw value with an empty old
                // value.
                if (!_contextChangeBuilders.Keys.Contains(columnName) || _contextChangeBuilders[columnName] == null)
                {
                    change = new ChangeEntry
                    {
                        OldValue = string.Empty,
                        Value = value.ToString()
                    };
                }
                else
                {
                    change = _contextChangeBuilders[columnName].Invoke(
                        context,
                        entity,
                        new EventEntryChange
                        {
                            ColumnName = columnName,
                            NewValue = value,
                            OriginalValue = string.Empty
                        });
                }

                if (change != null)
                {
                    UpdateDefaultChangeEntry(change, columnName);

                    yield return change;
                }
            }
        }

        protected AuditEntityMap<T, TAudit> Include<TProperty>(Expression<Func<T, TProperty>> fieldSelector, Func<TProperty, string> formatter = null, string propertyNameValue = null,
            Func<AuditEvent, EventEntry, EventEntryChange, ChangeEntry> changeBuilder = null)
        {
            // Selectors that are not a plain member access, such as x => x.A + 1, are silently
            // ignored.
            if (!(fieldSelector.Body is MemberExpression body))
            {
                return this;
            }

            // Display name defaults to the member name passed through FormatCamelCase unless one
            // is supplied.
            _propertyNameValues[body.Member.Name] = propertyNameValue ?? body.Member.Name.FormatCamelCase();

            if (changeBuilder == null)
            {
                // Default builder: formatter output when the value is a TProperty, otherwise
                // ToString. Example: 5 to 7 gives "5"/"7", while 5 to 5 returns null so the column
                // is dropped.
                changeBuilder = (evt, entryEntity, entryChange) =>
                {
                    string oldValue = entryChange.OriginalValue is TProperty originalProperty && formatter != null ? formatter.Invoke(originalProperty) : entryChange.OriginalValue?.ToString();

                    string value = entryChange.NewValue is TProperty newProperty && formatter != null ? formatter.Invoke(newProperty) : entryChange.NewValue?.ToString();

                    if (oldValue == value)
                    {
                        return null;
                    }

                    var change = new ChangeEntry
                    {
                        OldValue = oldValue,
                        Value = value
                    };

                    return change;
                };
            }

            _changeBuilders[body.Member.Name] = changeBuilder;

            return this;
        }

        protected AuditEntityMap<T, TAudit> IncludeForeignProperty<TProperty>(
            Expression<Func<T, TProperty>> fieldSelector, Func<TProperty, string> formatter = null,
            string propertyNameValue = null, Func<AuditEvent, EventEntry, EventEntryChange, ChangeEntry> changeBuilder = null,
            Expression<Func<T, object>> foreignKeySelector = null)
            where TProperty : LISEntity
        {
            // Non-member selectors are ignored, as in Include.
            if (!(fieldSelector.Body is MemberExpression body))
            {
                return this;
            }

            var propertyName = body.Member.Name;

            _propertyNameValues[propertyName] = propertyNameValue ?? propertyName.FormatCamelCase();

            if (changeBuilder == null)
            {
                changeBuilder = (evt, entryEntity, entryChange) =>
                {
                    // Needs the entity so GetForeignChangeEntry can read the navigation property.
                    if (!(entryEntity.Entity is T entity))
                    {
                        return null;
                    }

                    // The DbContext is taken from the Entity Framework event so the related rows
                    // can be queried.
                    DbContext context = evt.GetEntityFrameworkEvent().GetDbContext();

                    return GetForeignChangeEntry(fieldSelector, formatter, entryChange, context, entity, propertyName);
                };
            }

            // Foreign-key column name defaults to the navigation name plus "Id", e.g. Customer
            // gives CustomerId.
            var fkName = foreignKeySelector != null ? TypeUtils.GetPropertyName(foreignKeySelector) : $"{propertyName}Id";

            // The foreign-key column shares the navigation's display name, so the audit shows one
            // readable name for either.
            _propertyNameValues[fkName] = propertyNameValue ?? propertyName.FormatCamelCase();

            // Registered under the key column, which is the column the change events report for
            // the relationship.
            _changeBuilders[fkName] = changeBuilder;

            // Context-based twin of the builder above, used by the bulk paths that have a
            // DbContext but no audit event.
            Func<DbContext, T, EventEntryChange, ChangeEntry> contextChangeBuilder = (context, entity, entryChange) =>
            {
                if (entity == null)
                {
                    return null;
                }

                return GetForeignChangeEntry(fieldSelector, formatter, entryChange, context, entity, propertyName);
            };

            _contextChangeBuilders[fkName] = contextChangeBuilder;

            return this;
        }
    }
}
