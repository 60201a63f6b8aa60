/*
 * Turns entity-framework audit events for entities of type T into ChangeDetailEntry records, one
 * per audited column. Callers first chain Include and IncludeForeignProperty to register a
 * per-column builder and a display label. GetChangeDetails then walks the event's columns, calls
 * the builder registered for each one, and stamps common fields on every entry it yields. Columns
 * with no registered builder produce nothing.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings
{
    public class AuditDetailsBuilder<T> where T : LISEntity
    {
        /// <summary>
        /// Keyed by the column name as it appears in the audit event. For foreign properties the
        /// key is the foreign-key column, not the navigation property. A key mapped to null counts
        /// as unregistered.
        /// </summary>
        protected Dictionary<string, Func<DbContext, T, Audit.EntityFramework.EventEntryChange, ChangeDetailEntry>> _changeBuilders = new Dictionary<string, Func<DbContext, T, Audit.EntityFramework.EventEntryChange, ChangeDetailEntry>>();
        /// <summary>
        /// Builders look up their label only when they run, not when they are registered, so a
        /// later Include for the same member also relabels entries from the earlier builder.
        /// </summary>
        private readonly Dictionary<string, string> _propertyNameValues = new Dictionary<string, string>();

        /// <summary>
        /// Runs lazily as an iterator: nothing is built, and DateTime.UtcNow is not read, until the
        /// result is enumerated.
        /// </summary>
        public IEnumerable<ChangeDetailEntry> GetChangeDetails(DbContext context, Audit.EntityFramework.EventEntry eventEntry)
        {
            switch (eventEntry.Action)
            {
                case "Insert":
                case "Delete":
                    // Inserts and deletes carry a full column snapshot rather than a change list,
                    // so each column value is turned into a one-sided change.
                    foreach (string field in eventEntry.ColumnValues.Keys)
                    {
                        if (eventEntry.ColumnValues[field] != null)
                        {
                            // An empty string is skipped just like null, so blank columns never
                            // produce an entry.
                            if (eventEntry.ColumnValues[field] is string test && string.IsNullOrEmpty(test))
                            {
                                continue;
                            }

                            // Insert puts the value in NewValue and string.Empty in OriginalValue;
                            // Delete does the reverse. For example, deleting a row with Price 10
                            // gives OriginalValue 10 and NewValue "".
                            ChangeDetailEntry changeDetail = _changeBuilders.Keys.Contains(field) && _changeBuilders[field] != null ? _changeBuilders[field](context, eventEntry.Entity as T, new Audit.EntityFramework.EventEntryChange
                            {
                                ColumnName = field,
                                NewValue = eventEntry.Action == "Insert" ? eventEntry.ColumnValues[field] : string.Empty,
                                OriginalValue = eventEntry.Action == "Delete" ? eventEntry.ColumnValues[field] : string.Empty
                            }) : null;

                            if (changeDetail != null)
                            {
                                // Foreign-property builders leave these fields unset, so stamping
                                // here gives every yielded entry Active, ChangeType.Updated and
                                // UTC dates, whatever the action was.
                                changeDetail.Active = true;
                                changeDetail.ChangeType = ChangeType.Updated;
                                changeDetail.LastModifiedDate = DateTime.UtcNow;
                                changeDetail.CreatedDate = DateTime.UtcNow;

                                yield return changeDetail;
                            }
                        }
                    }
                    break;
                default:
                    {
                        // An update with a null or empty change list yields an empty sequence.
                        if (eventEntry.Changes == null)
                        {
                            yield break;
                        }

                        if (!eventEntry.Changes.Any())
                        {
                            yield break;
                        }

                        foreach (Audit.EntityFramework.EventEntryChange change in eventEntry.Changes)
                        {
                            string columnName = change.ColumnName;

                            // A column without a builder is dropped, and so is any builder result
                            // of null.
                            ChangeDetailEntry changeDetail = _changeBuilders.Keys.Contains(columnName) && _changeBuilders[columnName] != null ? _changeBuilders[columnName](context, eventEntry.Entity as T, change) : null;

                            if (changeDetail != null)
                            {
                                changeDetail.Active = true;
                                changeDetail.ChangeType = ChangeType.Updated;
                                changeDetail.LastModifiedDate = DateTime.UtcNow;
                                changeDetail.CreatedDate = DateTime.UtcNow;

                                yield return changeDetail;
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Registers a builder for a scalar property and returns the same instance so calls can be
        /// chained.
        /// </summary>
        public AuditDetailsBuilder<T> Include<TProperty>(Expression<Func<T, TProperty>> fieldSelector, Func<TProperty, string> formatter = null, string propertyNameValue = null, Func<DbContext, T, Audit.EntityFramework.EventEntryChange, ChangeDetailEntry> changeBuilder = null)
        {
            var member = fieldSelector.Body as MemberExpression;
            // Only a direct member access is accepted. A selector whose body is a conversion, such
            // as an int property boxed to object, is ignored without error.
            if (member == null)
            {
                return this;
            }

            string propertyName = member.Member.Name;

            // set the default property name if none given
            _propertyNameValues[propertyName] = propertyNameValue ?? member.Member.Name.FormatCamelCase();

            // Default builder: it formats both sides of the change, falling back to ToString.
            if (changeBuilder == null)
            {
                changeBuilder = (dbContext, entity, eventEntryChange) =>
                {
                    // Returns null when both sides are null or empty, which drops the column.
                    if ((eventEntryChange.OriginalValue == null || (eventEntryChange.OriginalValue is string originalTest && string.IsNullOrEmpty(originalTest))) && (eventEntryChange.NewValue == null || (eventEntryChange.NewValue is string newTest && string.IsNullOrEmpty(newTest))))
                    {
                        return null;
                    }

                    // The formatter is used only when the value is actually a TProperty. For an
                    // insert of int 5, OldValue becomes "" because string.Empty is not an int, and
                    // Value becomes formatter(5).
                    ChangeDetailEntry changeDetail = new ChangeDetailEntry
                    {
                        Active = true,
                        ChangeType = ChangeType.Updated,
                        PropertyName = _propertyNameValues[propertyName],
                        OldValue = eventEntryChange.OriginalValue is TProperty value && formatter != null ? formatter(value) : (eventEntryChange.OriginalValue?.ToString()),
                        Value = eventEntryChange.NewValue is TProperty newValue && formatter != null ? formatter(newValue) : (eventEntryChange.NewValue?.ToString()),
                        LastModifiedDate = DateTime.UtcNow,
                        CreatedDate = DateTime.UtcNow
                    };

                    return changeDetail;
                };
            }

            // Registering the same property again replaces its earlier builder.
            _changeBuilders[propertyName] = changeBuilder;

            return this;
        }

        /// <summary>
        /// Registers a builder for a navigation property, keyed by its foreign-key column, so the
        /// audit entry shows the related entity instead of a raw Id.
        /// </summary>
        public AuditDetailsBuilder<T> IncludeForeignProperty<TProperty>(Expression<Func<T, TProperty>> fieldSelector, Func<TProperty, string> formatter = null, string propertyNameValue = null, Func<DbContext, T, Audit.EntityFramework.EventEntryChange, ChangeDetailEntry> changeBuilder = null, Expression<Func<T, object>> foreignKeySelector = null) where TProperty : LISEntity
        {
            MemberExpression member = fieldSelector.Body as MemberExpression;
            if (member == null)
            {
                return this;
            }

            string propertyName = member.Member.Name;

            // set the default property name if none given
            _propertyNameValues[propertyName] = propertyNameValue ?? member.Member.Name.FormatCamelCase();

            // Without an explicit selector the key name is derived by convention; for example,
            // Customer becomes CustomerId.
            string foriegnKeyPropertyName = foreignKeySelector != null ? foreignKeySelector.GetPropertyName() : propertyName + "Id";
            _propertyNameValues[foriegnKeyPropertyName] = propertyNameValue ?? propertyName.FormatCamelCase();

            // Labels are stored before this check, but no builder is registered when T has no
            // public property with the key's name.
            if (typeof(T).GetProperty(foriegnKeyPropertyName) == null)
            {
                return this;
            }

            if (changeBuilder == null)
            {
                changeBuilder = (dbContext, entity, eventEntryChange) =>
                {
                    TProperty oldValue = default(TProperty);
                    // On insert the original value is string.Empty, so oldValue stays null and
                    // OldValue becomes "".
                    if (eventEntryChange.OriginalValue is int || eventEntryChange.OriginalValue is int?)
                    {
                        int oldForeignKey = (int)eventEntryChange.OriginalValue;
                        // Queries the database for the previous related row; SingleOrDefault
                        // throws if more than one row has that Id.
                        oldValue = dbContext.Set<TProperty>().SingleOrDefault(x => x.Id == oldForeignKey);
                    }
                    // The current related entity is read from the entity's navigation property,
                    // and the selector is compiled on every call.
                    TProperty property = fieldSelector.Compile().Invoke(entity);

                    // Falls back to a database lookup by the new key when the navigation property
                    // is not loaded.
                    if (property == null && eventEntryChange.NewValue is int foreignKey)
                    {
                        property = dbContext.Set<TProperty>().SingleOrDefault(x => x.Id == foreignKey);
                    }

                    // Never returns null, so an entry is produced even when both sides are empty.
                    // A formatter that returns null falls back to ToString.
                    ChangeDetailEntry changeDetail = new ChangeDetailEntry
                    {
                        PropertyName = _propertyNameValues[propertyName],
                        OldValue = oldValue == null ? string.Empty : (formatter?.Invoke(oldValue) ?? oldValue.ToString()),
                        Value = property == null ? string.Empty : (formatter?.Invoke(property) ?? property.ToString())
                    };

                    return changeDetail;
                };
            }

            // Keyed by the foreign-key column because the change list names the scalar column, not
            // the navigation property.
            _changeBuilders[foriegnKeyPropertyName] = changeBuilder;

            return this;
        }
    }
}
