/*
 * Turns Entity Framework audit events for a child or linking entity into audit records grouped by
 * a main foreign key. Subclasses register, per column, a builder that turns one column change into
 * a display detail through Include or IncludeForeignProperty. GetAudits groups events by the key
 * from GetMainForeignKeySelector, GetChanges makes one change entry per event, and
 * GetChangeDetails runs the registered builders column by column. The second GetAudits overload
 * loads entities by a filter, applies a dictionary of new values and makes Update events for them.
 * Columns with no registered builder give no detail, so registration must happen before auditing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using System.Reflection;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings
{
    /// <summary>
    /// Subclasses supply the audit record for a key, the key selector, the label of the whole
    /// change and a display value for one entity.
    /// </summary>
    public abstract class AuditM2MEntityMap<T, TAudit>
        where T : LISEntity, new()
        where TAudit : AuditEntry
    {
        /// <summary>
        /// Keyed by column name, which is a property name or a foreign key name; registering the
        /// same name again replaces the builder, and a builder returning null means no detail for
        /// that column.
        /// </summary>
        protected Dictionary<string, Func<DbContext, T, EventEntryChange, ChangeDetailEntry>> _changeBuilders;
        /// <summary>
        /// Display labels used as PropertyName on details, stored under the property name and, for
        /// foreign properties, also under the key column name.
        /// </summary>
        private readonly Dictionary<string, string> _propertyNameValues;
        protected abstract TAudit GetAuditEntry(int mainForeignKey);
        protected abstract Func<T, int> GetMainForeignKeySelector(DbContext context);
        protected abstract string GetPropertyName();
        protected abstract string GetValue(DbContext context, T entity);

        protected AuditM2MEntityMap()
        {
            _changeBuilders = new Dictionary<string, Func<DbContext, T, EventEntryChange, ChangeDetailEntry>>();
            _propertyNameValues = new Dictionary<string, string>();
        }

        public virtual IEnumerable<AuditEntry> GetAudits(DbContext context, IEnumerable<EventEntry> entries)
        {
            // Events are grouped by main key; the entity comes from the event itself or, when that
            // is not a T, from the underlying tracked entry, and the selector is fetched again for
            // each event.
            foreach (var auditByMainForeignKey in entries.ToList().GroupBy(x =>
            {
                var func = GetMainForeignKeySelector(context);
                var entity = x.Entity as T;
                return func(entity ?? x.GetEntry().Entity as T);
            }))
            {
                var changes = GetChanges(context, auditByMainForeignKey).Where(x => x != null).ToList();
                // A key whose events yield no change entry produces no audit record at all.
                if (!changes.Any())
                {
                    continue;
                }
                // The record is always marked Modify, even when its changes are inserts or deletes
                // of child rows.
                var audit = (AuditEntry)GetAuditEntry(auditByMainForeignKey.Key);
                audit.Type = ActionType.Modify;
                audit.Active = true;
                audit.Changes = changes;
                yield return audit;
            }
        }

        /// <summary>
        /// Dictionary keys that match a property of T are written into each loaded entity; keys
        /// with no matching property are not set but still become changes, which only produce
        /// details if a builder is registered under that name.
        /// </summary>
        public IEnumerable<AuditEntry> GetAudits(DbContext context, Expression<Func<T, bool>> filterBy, Dictionary<string, object> dictChanges)
        {
            List<EventEntry> eventEntries = new List<EventEntry>();
            var properties = typeof(T).GetProperties();
            foreach (var t in GetEntities(context, filterBy).ToList())
            {
                foreach (var property in properties
                             .Where(x => dictChanges.Keys.Contains(x.Name)))
                {
                    property
                        .SetValue(t, dictChanges[property.Name]);
                }
                eventEntries.Add(new EventEntry()
                {
                    Entity = t,
                    Action = "Update",
                    ColumnValues = dictChanges,
                    // The caller's update has already run, so no old value is known and each change has an
                    // empty one.
                    Changes = dictChanges.Select(x => new EventEntryChange { ColumnName = x.Key, OriginalValue = string.Empty, NewValue = x.Value }).ToList()
                });
                // Resetting the state keeps the values just assigned from being saved by a later
                // SaveChanges on this context; they only feed the audit.
                context.Entry(t).State = EntityState.Unchanged;
            }
            return GetAudits(context, eventEntries);
        }

        protected virtual IEnumerable<T> GetEntities(DbContext context,
            Expression<Func<T, bool>> filterBy)
        {
            return context.Set<T>().Where(filterBy);
        }

        protected IEnumerable<ChangeEntry> GetChanges(DbContext context, IEnumerable<EventEntry> eventEntries)
        {
            foreach (var eventEntry in eventEntries)
            {
                // "Insert" maps to Add, "Delete" to Delete, and any other action, such as
                // "Update", to Modify.
                var changeType = eventEntry.Action == "Insert"
                    ? ChangeType.Add
                    : eventEntry.Action == "Delete"
                        ? ChangeType.Delete
                        : ChangeType.Modify;

                var changeDetail = GetChangeDetails(context, eventEntry).ToList();
                // Only modifications without details are skipped, so an added or removed row is
                // still recorded when none of its columns yields a detail.
                if (changeType == ChangeType.Modify && !changeDetail.Any())
                {
                    continue;
                }

                var auditEntity = eventEntry.Entity as T;
                string entityValue = null;
                // A failing GetValue is ignored and the value falls back to the entity's ToString,
                // or null when the entity is not a T.
                try
                {
                    entityValue = GetValue(context, auditEntity);
                }
                catch (Exception)
                {
                }

                yield return new ChangeEntry()
                {
                    Active = true,
                    ChangeType = changeType,
                    PropertyName = GetPropertyName(),
                    Value = entityValue ?? auditEntity?.ToString(),
                    Changes = changeDetail
                };
            }
        }

        protected IEnumerable<ChangeDetailEntry> GetChangeDetails(DbContext context, EventEntry eventEntry)
        {
            var action = eventEntry.Action;
            // Inserts and deletes carry no change list, so each non-null, non-empty column value
            // becomes a change: for an insert it is the new value with an empty original, for a
            // delete the original with an empty new value; for example deleting a row with RoleId
            // 5 gives original 5 and new "".
            if (action is "Insert" or "Delete")
            {
                foreach (var i in eventEntry.ColumnValues.Keys)
                {
                    if (eventEntry.ColumnValues[i] == null)
                    {
                        continue;
                    }
                    if (eventEntry.ColumnValues[i] is string s && string.IsNullOrEmpty(s))
                    {
                        continue;
                    }
                    // Only columns with a registered, non-null builder can yield a detail.
                    var changeDetail =
                        _changeBuilders.Keys.Contains(i) && _changeBuilders[i] != null
                            ? _changeBuilders[i](context, eventEntry.Entity as T, new EventEntryChange()
                            {
                                ColumnName = i,
                                NewValue = eventEntry.Action == "Insert"
                                    ? eventEntry.ColumnValues[i]
                                    : string.Empty,
                                OriginalValue = eventEntry.Action == "Delete"
                                    ? eventEntry.ColumnValues[i]
                                    : string.Empty
                            })
                            : null;
                    if (changeDetail == null)
                    {
                        continue;
                    }
                    changeDetail.Active = true;
                    // Active and ChangeType are set here for every detail, which also covers
                    // foreign property builders that leave both unset.
                    changeDetail.ChangeType = ChangeType.Update;
                    yield return changeDetail;
                }
            }
            else if (eventEntry.Changes != null)
            {
                // Null and empty change lists both yield no details.
                if (!eventEntry.Changes.Any())
                {
                    yield break;
                }
                foreach (var change in eventEntry.Changes)
                {
                    var i = change.ColumnName;
                    var changeDetail =
                        _changeBuilders.Keys.Contains(i) && _changeBuilders[i] != null
                        ? _changeBuilders[i](context, eventEntry.Entity as T, change)
                        : null;
                    if (changeDetail == null)
                    {
                        continue;
                    }
                    changeDetail.Active = true;
                    changeDetail.ChangeType = ChangeType.Update;
                    yield return changeDetail;
                }
            }
        }

        /// <summary>
        /// A selector whose body is not a plain member access, such as one wrapped in a conversion,
        /// is ignored without error; the method returns this so registrations can be chained.
        /// </summary>
        protected AuditM2MEntityMap<T, TAudit> Include<TProperty>(
            Expression<Func<T, TProperty>> fieldSelector,
            Func<TProperty, string> formatter = null,
            string propertyNameValue = null,
            Func<DbContext, T, EventEntryChange, ChangeDetailEntry> changeBuilder = null)
        {
            if (fieldSelector.Body is not MemberExpression memberExpression)
            {
                return this;
            }
            var propertyName = memberExpression.Member.Name;
            // Without an explicit label, the member name formatted by StringUtils.FormatCamelCase
            // is used.
            _propertyNameValues[propertyName] = propertyNameValue ?? StringUtils.FormatCamelCase(memberExpression.Member.Name);
            if (changeBuilder == null)
            {
                changeBuilder = (dbContext, entity, eventEntryChange) =>
                {
                    // A change where both sides are null or empty text yields no detail.
                    if ((eventEntryChange.OriginalValue == null || eventEntryChange.OriginalValue is string originalText && string.IsNullOrEmpty(originalText))
                        && (eventEntryChange.NewValue == null || eventEntryChange.NewValue is string newText && string.IsNullOrEmpty(newText)))
                    {
                        return null;
                    }
                    // The formatter is applied only when the value is of type TProperty; any other
                    // value, such as the empty string put in for inserts and deletes, is shown
                    // with ToString.
                    var oldValue = formatter != null && eventEntryChange.OriginalValue is TProperty val1
                        ? formatter(val1)
                        : eventEntryChange.OriginalValue?.ToString();
                    var newValue = formatter != null && eventEntryChange.NewValue is TProperty val2
                        ? formatter(val2)
                        : eventEntryChange.NewValue?.ToString();

                    // The formatted texts are compared, so values that differ but format alike
                    // yield no detail.
                    if (oldValue == newValue)
                    {
                        return null;
                    }
                    return new ChangeDetailEntry()
                    {
                        Active = true,
                        ChangeType = ChangeType.Update,
                        PropertyName = _propertyNameValues[propertyName],
                        OldValue = oldValue,
                        Value = newValue
                    };
                };
            }
            _changeBuilders[propertyName] = changeBuilder;
            return this;
        }

        /// <summary>
        /// The builder is stored under the foreign key column name, because changes arrive on the
        /// key column rather than on the navigation property; by default the key name is the
        /// property name plus "Id", so Role maps to RoleId.
        /// </summary>
        protected AuditM2MEntityMap<T, TAudit> IncludeForeignProperty<TProperty>(
            Expression<Func<T, TProperty>> fieldSelector,
            Func<TProperty, string> formatter = null,
            string propertyNameValue = null,
            Func<DbContext, T, EventEntryChange, ChangeDetailEntry> changeBuilder = null,
            Expression<Func<T, object>> foreignKeySelector = null)
            where TProperty : LISEntity
        {
            if (fieldSelector.Body is not MemberExpression memberExpression)
            {
                return this;
            }
            var propertyName = memberExpression.Member.Name;
            _propertyNameValues[propertyName] = propertyNameValue ?? StringUtils.FormatCamelCase(memberExpression.Member.Name);
            string foreignKeyName = foreignKeySelector != null ? TypeUtils.GetPropertyName(foreignKeySelector) : propertyName + "Id";
            _propertyNameValues[foreignKeyName] = propertyNameValue ?? StringUtils.FormatCamelCase(propertyName);
            var propertyForeignKey = typeof(T).GetProperty(foreignKeyName);
            // When T has no such key property, no builder is registered, though both labels were
            // already stored.
            if (propertyForeignKey == null)
            {
                return this;
            }
            if (changeBuilder == null)
            {
                changeBuilder = (dbContext, entity, eventEntryChange) =>
                {
                    TProperty oldValue = null;
                    // The old related entity is loaded by Id only when the original key is an int;
                    // otherwise it stays null and shows as an empty string.
                    if (eventEntryChange.OriginalValue is int oldForeignKey)
                    {
                        oldValue = dbContext.Set<TProperty>().SingleOrDefault(x => x.Id == oldForeignKey);
                    }
                    // The new related entity is read from the navigation property first, and
                    // loaded by the new key only when that is null.
                    var value = fieldSelector.Compile().Invoke(entity);
                    if (value == null && eventEntryChange.NewValue is int foreignKey)
                    {
                        value = dbContext.Set<TProperty>().SingleOrDefault(x => x.Id == foreignKey);
                    }
                    // The display text is the formatter's result or, with no formatter or a null
                    // result, the entity's ToString.
                    string existingValue = oldValue == null ? string.Empty : formatter?.Invoke(oldValue) ?? oldValue.ToString();
                    string newValue = value == null ? string.Empty :formatter?.Invoke(value) ?? value.ToString();
                    if (existingValue == newValue)
                    {
                        return null;
                    }
                    return new ChangeDetailEntry()
                    {
                        PropertyName = _propertyNameValues[propertyName],
                        OldValue = oldValue == null ? string.Empty : formatter?.Invoke(oldValue) ?? oldValue.ToString(),
                        Value = value == null ? string.Empty : formatter?.Invoke(value) ?? value.ToString()
                    };
                };
            }
            _changeBuilders[foreignKeyName] = changeBuilder;
            return this;
        }
    }
}
