// Stand-in for the Audit.NET library (Audit.EntityFramework): before an EF6 DbContext saves, the change tracker's
// added, modified and deleted entities (and independent many-to-many links) are read into an EntityFrameworkEvent;
// after a successful save the event is handed to the configured data provider (the explicit audit-type mapper)
// and to the OnEventSaved custom actions. Only the members MIVITIX calls.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using Audit.Core;
using Audit.EntityFramework.ConfigurationApi;

namespace Audit.EntityFramework
{
    /// <summary>One changed column of an updated entity.</summary>
    public class EventEntryChange
    {
        public string ColumnName { get; set; }
        public object OriginalValue { get; set; }
        public object NewValue { get; set; }
    }

    /// <summary>One entity that was inserted, updated or deleted.</summary>
    public class EventEntry
    {
        internal DbEntityEntry Entry { get; set; }

        public string Table { get; set; }
        /// <summary>"Insert", "Update" or "Delete".</summary>
        public string Action { get; set; }
        public object Entity { get; set; }
        public Type EntityType { get; set; }
        /// <summary>The entity's column values (current ones; original ones for a delete).</summary>
        public IDictionary<string, object> ColumnValues { get; set; }
        /// <summary>For an update, the modified columns.</summary>
        public List<EventEntryChange> Changes { get; set; }

        public DbEntityEntry GetEntry()
        {
            return Entry;
        }
    }

    /// <summary>One end of an independent association.</summary>
    public class AssociationEntryRecord
    {
        public string Table { get; set; }
        public object Entity { get; set; }
    }

    /// <summary>A link of an independent (many-to-many) association that was added or removed.</summary>
    public class AssociationEntry
    {
        public string Table { get; set; }
        /// <summary>"Insert" or "Delete".</summary>
        public string Action { get; set; }
        public AssociationEntryRecord[] Records { get; set; }
    }

    /// <summary>What one SaveChanges did.</summary>
    public class EntityFrameworkEvent
    {
        internal DbContext DbContext { get; set; }

        public string Database { get; set; }
        public List<EventEntry> Entries { get; set; }
        public List<AssociationEntry> Associations { get; set; }
        public int Result { get; set; }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }

        public DbContext GetDbContext()
        {
            return DbContext;
        }
    }

    /// <summary>An audit event carrying an EntityFrameworkEvent.</summary>
    public class AuditEventEntityFramework : AuditEvent
    {
        public EntityFrameworkEvent EntityFrameworkEvent { get; set; }
    }

    public static class AuditEventExtensions
    {
        public static EntityFrameworkEvent GetEntityFrameworkEvent(this AuditEvent auditEvent)
        {
            return (auditEvent as AuditEventEntityFramework)?.EntityFrameworkEvent;
        }

        public static EntityFrameworkEvent GetEntityFrameworkEvent(this AuditScope scope)
        {
            return scope?.Event.GetEntityFrameworkEvent();
        }
    }

    /// <summary>The audited context as the helper sees it.</summary>
    public interface IAuditDbContext
    {
        DbContext DbContext { get; }
        bool AuditDisabled { get; set; }
    }

    /// <summary>Audit state of a DbContext that does not derive from the library's own AuditDbContext.</summary>
    public class DefaultAuditContext : IAuditDbContext
    {
        public DefaultAuditContext(DbContext dbContext)
        {
            DbContext = dbContext;
        }

        public DbContext DbContext { get; }
        public bool AuditDisabled { get; set; }
        internal ContextSettings Settings { get; set; }
    }

    /// <summary>Wraps a context's save in an audit event.</summary>
    public class DbContextHelper
    {
        /// <summary>Binds the context to the settings given for its type with Configuration.Setup().ForContext.</summary>
        public void SetConfig(IAuditDbContext context)
        {
            if (context is DefaultAuditContext defaultContext)
            {
                defaultContext.Settings = Configuration.GetSettings(context.DbContext.GetType());
            }
        }

        public int SaveChanges(IAuditDbContext context, Func<int> baseSaveChanges)
        {
            var efEvent = CreateEvent(context);

            if (efEvent == null)
            {
                return baseSaveChanges();
            }

            int result = baseSaveChanges();
            EndEvent(context, efEvent, result);

            return result;
        }

        public async Task<int> SaveChangesAsync(IAuditDbContext context, Func<Task<int>> baseSaveChanges)
        {
            var efEvent = CreateEvent(context);

            if (efEvent == null)
            {
                return await baseSaveChanges();
            }

            int result = await baseSaveChanges();
            EndEvent(context, efEvent, result);

            return result;
        }

        private static ContextSettings GetSettings(IAuditDbContext context)
        {
            return (context as DefaultAuditContext)?.Settings ?? Configuration.GetSettings(context.DbContext.GetType());
        }

        /// <summary>Reads the pending changes; null when auditing is off or nothing is pending.</summary>
        private static EntityFrameworkEvent CreateEvent(IAuditDbContext context)
        {
            if (Core.Configuration.AuditDisabled || context.AuditDisabled)
            {
                return null;
            }

            var settings = GetSettings(context);
            var dbContext = context.DbContext;
            var objectContext = ((IObjectContextAdapter)dbContext).ObjectContext;

            dbContext.ChangeTracker.DetectChanges();

            var entries = new List<EventEntry>();

            foreach (var entry in dbContext.ChangeTracker.Entries()
                         .Where(x => x.State == EntityState.Added || x.State == EntityState.Modified || x.State == EntityState.Deleted)
                         .ToList())
            {
                var entityType = ObjectContext.GetObjectType(entry.Entity.GetType());

                if (settings.IsIgnored(entityType))
                {
                    continue;
                }

                var ignoredColumns = settings.GetIgnoredProperties(entityType);
                var values = entry.State == EntityState.Deleted ? entry.OriginalValues : entry.CurrentValues;

                var eventEntry = new EventEntry
                {
                    Entry = entry,
                    Table = objectContext.ObjectStateManager.GetObjectStateEntry(entry.Entity).EntitySet.Name,
                    Action = entry.State == EntityState.Added ? "Insert" : entry.State == EntityState.Modified ? "Update" : "Delete",
                    Entity = settings.IncludeEntityObjects ? entry.Entity : null,
                    EntityType = entityType,
                    ColumnValues = ReadValues(values, ignoredColumns)
                };

                if (entry.State == EntityState.Modified)
                {
                    eventEntry.Changes = entry.OriginalValues.PropertyNames
                        .Where(name => !ignoredColumns.Contains(name) && entry.Property(name).IsModified)
                        .Select(name => new EventEntryChange
                        {
                            ColumnName = name,
                            OriginalValue = Plain(entry.OriginalValues[name]),
                            NewValue = Plain(entry.CurrentValues[name])
                        })
                        .ToList();
                }

                entries.Add(eventEntry);
            }

            var associations = new List<AssociationEntry>();

            if (settings.IncludeIndependantAssociations)
            {
                foreach (var relationship in objectContext.ObjectStateManager
                             .GetObjectStateEntries(EntityState.Added | EntityState.Deleted)
                             .Where(x => x.IsRelationship))
                {
                    var record = relationship.State == EntityState.Deleted ? (System.Data.Common.DbDataRecord)relationship.OriginalValues : relationship.CurrentValues;

                    associations.Add(new AssociationEntry
                    {
                        Table = relationship.EntitySet.Name,
                        Action = relationship.State == EntityState.Added ? "Insert" : "Delete",
                        Records = new[]
                        {
                            ReadRecord(objectContext, record[0] as EntityKey),
                            ReadRecord(objectContext, record[1] as EntityKey)
                        }
                    });
                }
            }

            if (entries.Count == 0 && associations.Count == 0)
            {
                return null;
            }

            return new EntityFrameworkEvent
            {
                DbContext = dbContext,
                Database = dbContext.Database.Connection?.Database,
                Entries = entries,
                Associations = associations
            };
        }

        /// <summary>After the save: inserted rows get their generated keys, then the event is saved.</summary>
        private static void EndEvent(IAuditDbContext context, EntityFrameworkEvent efEvent, int result)
        {
            var settings = GetSettings(context);

            foreach (var entry in efEvent.Entries.Where(x => x.Action == "Insert" && x.Entry.State != EntityState.Detached))
            {
                entry.ColumnValues = ReadValues(entry.Entry.CurrentValues, settings.GetIgnoredProperties(entry.EntityType));
            }

            efEvent.Result = result;
            efEvent.Success = true;

            using (new AuditScope(new AuditEventEntityFramework
                   {
                       EventType = context.DbContext.GetType().Name,
                       StartDate = DateTime.Now,
                       EntityFrameworkEvent = efEvent
                   }))
            {
            }
        }

        private static IDictionary<string, object> ReadValues(DbPropertyValues values, ICollection<string> ignoredColumns)
        {
            return values.PropertyNames
                .Where(name => !ignoredColumns.Contains(name))
                .ToDictionary(name => name, name => Plain(values[name]));
        }

        private static object Plain(object value)
        {
            return value is DbPropertyValues complex ? complex.ToObject() : value;
        }

        private static AssociationEntryRecord ReadRecord(ObjectContext objectContext, EntityKey key)
        {
            if (key == null || !objectContext.ObjectStateManager.TryGetObjectStateEntry(key, out var stateEntry))
            {
                return new AssociationEntryRecord();
            }

            return new AssociationEntryRecord { Table = key.EntitySetName, Entity = stateEntry.Entity };
        }
    }

    /// <summary>Per context type: which entities and columns are audited and what an event carries.</summary>
    internal class ContextSettings
    {
        public bool IncludeEntityObjects { get; set; }
        public bool IncludeIndependantAssociations { get; set; }
        public bool OptIn { get; set; }
        public HashSet<Type> IgnoredTypes { get; } = new HashSet<Type>();
        public List<Func<Type, bool>> IgnoredTypeFilters { get; } = new List<Func<Type, bool>>();
        public Dictionary<Type, HashSet<string>> IgnoredProperties { get; } = new Dictionary<Type, HashSet<string>>();

        public bool IsIgnored(Type entityType)
        {
            // In opt-in mode nothing was included by this code, so nothing is audited.
            return OptIn || IgnoredTypes.Contains(entityType) || IgnoredTypeFilters.Any(filter => filter(entityType));
        }

        public ICollection<string> GetIgnoredProperties(Type entityType)
        {
            return IgnoredProperties.TryGetValue(entityType, out var names) ? (ICollection<string>)names : Array.Empty<string>();
        }
    }

    /// <summary>Fluent settings of Audit.EntityFramework.</summary>
    public static class Configuration
    {
        private static readonly Dictionary<Type, ContextSettings> _settings = new Dictionary<Type, ContextSettings>();

        public static IContextConfigurator Setup()
        {
            return new ContextConfigurator();
        }

        internal static ContextSettings GetSettings(Type contextType)
        {
            lock (_settings)
            {
                if (!_settings.TryGetValue(contextType, out var settings))
                {
                    settings = new ContextSettings();
                    _settings[contextType] = settings;
                }

                return settings;
            }
        }
    }

    /// <summary>The explicit mapper's data provider: each entry is mapped to its audit type, filled by the mapping
    /// action and passed to the audit entity actions; an audit an action keeps (returns true for) is added to the
    /// context and saved.</summary>
    internal class EntityFrameworkDataProvider : AuditDataProvider
    {
        private readonly AuditEntityMapping _mapping;

        public EntityFrameworkDataProvider(AuditEntityMapping mapping)
        {
            _mapping = mapping;
        }

        public override object InsertEvent(AuditEvent auditEvent)
        {
            var efEvent = auditEvent.GetEntityFrameworkEvent();

            if (efEvent == null)
            {
                return null;
            }

            var dbContext = efEvent.GetDbContext();
            var added = false;

            foreach (var entry in efEvent.Entries)
            {
                var map = _mapping.Maps.FirstOrDefault(x => x.SourceType == entry.EntityType);

                var auditType = map?.TypeMapper(entry);

                if (auditType == null)
                {
                    continue;
                }

                var audit = Activator.CreateInstance(auditType);

                map.Action?.Invoke(auditEvent, entry, audit);

                var keep = true;

                foreach (var entityAction in _mapping.EntityActions.Where(x => x.Key.IsAssignableFrom(auditType)))
                {
                    keep = entityAction.Value(auditEvent, entry, audit);
                }

                if (keep)
                {
                    dbContext.Set(auditType).Add(audit);
                    added = true;
                }
            }

            if (added)
            {
                // Saved through the ObjectContext so the context's own audited SaveChanges is not entered again.
                ((IObjectContextAdapter)dbContext).ObjectContext.SaveChanges();
            }

            return null;
        }
    }
}

namespace Audit.Core
{
    using Audit.EntityFramework;
    using Audit.EntityFramework.ConfigurationApi;

    public static class EntityFrameworkConfiguratorExtensions
    {
        /// <summary>Stores audit events as entities of the same context, as the configuration says.</summary>
        public static IConfigurator UseEntityFramework(this IConfigurator configurator, Action<IEntityFrameworkProviderConfigurator> config)
        {
            var providerConfigurator = new EntityFrameworkProviderConfigurator();
            config(providerConfigurator);
            Configuration.DataProvider = new EntityFrameworkDataProvider(providerConfigurator.Mapping);
            return configurator;
        }
    }
}
