// Stand-in for the Audit.NET library (Audit.EntityFramework.ConfigurationApi): the fluent configuration of which
// entities and columns an EF6 context audits, and of the explicit mapping of entities to audit entities.
// Only the members MIVITIX calls.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using Audit.Core;

namespace Audit.EntityFramework.ConfigurationApi
{
    public interface IContextConfigurator
    {
        IModeConfigurator<T> ForContext<T>(Action<IContextSettingsConfigurator<T>> config) where T : DbContext;
    }

    public interface IModeConfigurator<T> where T : DbContext
    {
        /// <summary>Every entity is audited unless ignored.</summary>
        IExcludeConfigurator<T> UseOptOut();
    }

    public interface IExcludeConfigurator<T> where T : DbContext
    {
        IExcludeConfigurator<T> Ignore<TEntity>();
        IExcludeConfigurator<T> IgnoreAny(Func<Type, bool> predicate);
    }

    public interface IContextSettingsConfigurator<T> where T : DbContext
    {
        IContextSettingsConfigurator<T> ForEntity<TEntity>(Action<IContextEntitySetting<TEntity>> config);
        /// <summary>Events carry the entity objects themselves.</summary>
        IContextSettingsConfigurator<T> IncludeEntityObjects(bool include = true);
        /// <summary>Events carry the added and removed links of independent associations.</summary>
        IContextSettingsConfigurator<T> IncludeIndependantAssociations(bool include = true);
    }

    public interface IContextEntitySetting<TEntity>
    {
        /// <summary>The column is left out of the entity's audit entries.</summary>
        IContextEntitySetting<TEntity> Ignore(string propertyName);
    }

    public interface IEntityFrameworkProviderConfigurator
    {
        void AuditTypeExplicitMapper(Action<IAuditEntityMapping> config);
    }

    public interface IAuditEntityMapping
    {
        /// <summary>Entries of TSourceEntity are audited as the type mapper returns (none for null) and filled by
        /// the action.</summary>
        IAuditEntityMapping Map<TSourceEntity>(Func<EventEntry, Type> mapper, Action<AuditEvent, EventEntry, object> entityAction);

        /// <summary>Runs on every audit entity of type T (or derived); returning false drops it.</summary>
        IAuditEntityMapping AuditEntityAction<T>(Func<AuditEvent, EventEntry, T, bool> action);
    }

    internal class ContextConfigurator : IContextConfigurator
    {
        public IModeConfigurator<T> ForContext<T>(Action<IContextSettingsConfigurator<T>> config) where T : DbContext
        {
            var settings = Configuration.GetSettings(typeof(T));
            config(new ContextSettingsConfigurator<T>(settings));
            return new ModeConfigurator<T>(settings);
        }
    }

    internal class ModeConfigurator<T> : IModeConfigurator<T>, IExcludeConfigurator<T> where T : DbContext
    {
        private readonly ContextSettings _settings;

        public ModeConfigurator(ContextSettings settings)
        {
            _settings = settings;
        }

        public IExcludeConfigurator<T> UseOptOut()
        {
            _settings.OptIn = false;
            return this;
        }

        public IExcludeConfigurator<T> Ignore<TEntity>()
        {
            _settings.IgnoredTypes.Add(typeof(TEntity));
            return this;
        }

        public IExcludeConfigurator<T> IgnoreAny(Func<Type, bool> predicate)
        {
            _settings.IgnoredTypeFilters.Add(predicate);
            return this;
        }
    }

    internal class ContextSettingsConfigurator<T> : IContextSettingsConfigurator<T> where T : DbContext
    {
        private readonly ContextSettings _settings;

        public ContextSettingsConfigurator(ContextSettings settings)
        {
            _settings = settings;
        }

        public IContextSettingsConfigurator<T> ForEntity<TEntity>(Action<IContextEntitySetting<TEntity>> config)
        {
            if (!_settings.IgnoredProperties.TryGetValue(typeof(TEntity), out var ignored))
            {
                ignored = new HashSet<string>();
                _settings.IgnoredProperties[typeof(TEntity)] = ignored;
            }

            config(new ContextEntitySetting<TEntity>(ignored));
            return this;
        }

        public IContextSettingsConfigurator<T> IncludeEntityObjects(bool include = true)
        {
            _settings.IncludeEntityObjects = include;
            return this;
        }

        public IContextSettingsConfigurator<T> IncludeIndependantAssociations(bool include = true)
        {
            _settings.IncludeIndependantAssociations = include;
            return this;
        }
    }

    internal class ContextEntitySetting<TEntity> : IContextEntitySetting<TEntity>
    {
        private readonly HashSet<string> _ignored;

        public ContextEntitySetting(HashSet<string> ignored)
        {
            _ignored = ignored;
        }

        public IContextEntitySetting<TEntity> Ignore(string propertyName)
        {
            _ignored.Add(propertyName);
            return this;
        }
    }

    internal class EntityFrameworkProviderConfigurator : IEntityFrameworkProviderConfigurator
    {
        public AuditEntityMapping Mapping { get; } = new AuditEntityMapping();

        public void AuditTypeExplicitMapper(Action<IAuditEntityMapping> config)
        {
            config(Mapping);
        }
    }

    internal class AuditEntityMapping : IAuditEntityMapping
    {
        internal class EntityMap
        {
            public Type SourceType { get; set; }
            public Func<EventEntry, Type> TypeMapper { get; set; }
            public Action<AuditEvent, EventEntry, object> Action { get; set; }
        }

        public List<EntityMap> Maps { get; } = new List<EntityMap>();
        public List<KeyValuePair<Type, Func<AuditEvent, EventEntry, object, bool>>> EntityActions { get; } = new List<KeyValuePair<Type, Func<AuditEvent, EventEntry, object, bool>>>();

        public IAuditEntityMapping Map<TSourceEntity>(Func<EventEntry, Type> mapper, Action<AuditEvent, EventEntry, object> entityAction)
        {
            Maps.Add(new EntityMap { SourceType = typeof(TSourceEntity), TypeMapper = mapper, Action = entityAction });
            return this;
        }

        public IAuditEntityMapping AuditEntityAction<T>(Func<AuditEvent, EventEntry, T, bool> action)
        {
            EntityActions.Add(new KeyValuePair<Type, Func<AuditEvent, EventEntry, object, bool>>(typeof(T), (evt, entry, audit) => action(evt, entry, (T)audit)));
            return this;
        }
    }
}
