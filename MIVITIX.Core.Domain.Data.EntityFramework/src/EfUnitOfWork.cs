/*
 * Implements the unit of work as an Entity Framework DbContext: callers get repositories and sets,
 * stage inserts, updates and deletes in the change tracker, and commit through save methods that
 * stamp database-server time on dateable entities and audit rows before saving through the shared
 * Audit.EntityFramework DbContextHelper. Bulk and expression-based operations go straight to the
 * database through the bulk extensions and then build audit entries themselves, logging rather
 * than throwing when auditing fails. The first string-constructor call registers the audit
 * configuration for the process: it scans this assembly for audit map types, configures Audit.NET
 * context settings and explicit mappers, and adds OnEventSaved actions. Audit entries from the
 * mappers wait in a static queue until a custom action writes them through AuditManager, using the
 * static connection string and user name that every instance shares.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.ModelConfiguration;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Audit.Core;
using Audit.EntityFramework;
using Audit.EntityFramework.ConfigurationApi;
using Humanizer;
using MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using Z.EntityFramework.Extensions;
using Z.EntityFramework.Plus;
using ActionType = MIVITIX.Core.Shared.Enums.ActionType;
using AuditEntry = MIVITIX.Core.Domain.Data.Entities.Audit.AuditEntry;
using AuditScope = Audit.Core.AuditScope;

namespace MIVITIX.Core.Domain.Data.EntityFramework {
  using System.Data.Entity.Core.Objects;

  /// <summary>
  /// Every instance shares the static connection string, user name, audit map type lists and
  /// pending audit queue. Only the audit context, the set cache and SyncRoot belong to one
  /// instance, so setting the user name on one instance changes the name stamped on audits written
  /// from all of them.
  /// </summary>
  [DbConfigurationType(typeof(EfConfiguration))]
  public class EfUnitOfWork : DbContext, IUnitOfWork {
    #region private fields
    /// <summary>
    /// Holds the connection string given to the most recent string-constructor call; InsertAudits
    /// passes it to AuditManager, so audits go to the database of the most recently constructed
    /// instance.
    /// </summary>
    private static string _connectionString;
    /// <summary>
    /// Set through SetUserName, stamped on association and many-to-many audits, and passed to
    /// AuditManager with every batch; it stays null until SetUserName is called.
    /// </summary>
    private static string _userName;
    /// <summary>
    /// Guards ConfigureAuditMapping, so the assembly scans and Audit.NET setup run on the first
    /// string-constructor call only.
    /// </summary>
    private static bool _auditConfigurationLoaded;
    /// <summary>
    /// One helper serves every instance; each constructor points it at its own audit context
    /// through SetConfig, and every save also passes the context explicitly.
    /// </summary>
    private static DbContextHelper _helper = new DbContextHelper();
    /// <summary>
    /// Wraps this context for the audit helper and is handed to every _helper.SaveChanges and
    /// SaveChangesAsync call.
    /// </summary>
    private readonly IAuditDbContext _auditContext;
    /// <summary>
    /// Filled by RegisterAuditTypes with types whose direct base is AuditEntityMap&lt;TEntity,
    /// TAudit&gt;; the first generic argument is matched against entity types and the second is
    /// instantiated as the audit entry.
    /// </summary>
    private static List<Type> _auditEntityMapTypes;
    /// <summary>
    /// Types whose direct base is AuditM2MEntityMap&lt;,&gt;; only the first generic argument, the
    /// entity type, is read, and instances are asked for audits through GetAudits.
    /// </summary>
    private static List<Type> _auditM2MEntityMapTypes;
    /// <summary>
    /// Holds one record per IAuditAssociation&lt;TMain, TSecondary&gt; interface a type implements,
    /// so a type implementing it for two type pairs yields two records.
    /// </summary>
    private static List<AuditAssociationType> _auditAssociationTypes;
    /// <summary>
    /// Entries accepted by the AuditEntry action during a save wait here until the OnEventSaved
    /// action drains and inserts them; being static, one drain writes entries queued by any
    /// instance.
    /// </summary>
    private static readonly ConcurrentQueue<AuditEntry> _auditToSave = new ConcurrentQueue<AuditEntry>();
    /// <summary>
    /// Taken by GetSet around creating a DbSet before caching it.
    /// </summary>
    public readonly object SyncRoot = new object();
    /// <summary>
    /// Per-instance cache of DbSet objects keyed by entity type, filled lazily by GetSet.
    /// </summary>
    private readonly ConcurrentDictionary<Type, object> _setCache = new ConcurrentDictionary<Type, object>();
    #endregion

    #region constructors

    /// <summary>
    /// Uses the default connection; unlike the string constructor it leaves the command timeout,
    /// the audit configuration, AuditManager and the static connection string untouched.
    /// </summary>
    public EfUnitOfWork() : base() {
      this._auditContext = new DefaultAuditContext(this);
      _helper.SetConfig(_auditContext);
    }

    /// <summary>
    /// Runs once before the first instance is created; a null initializer stops Entity Framework
    /// from creating, checking or migrating the schema for this context.
    /// </summary>
    static EfUnitOfWork() {
      Database.SetInitializer<EfUnitOfWork>(null);
    }

    public EfUnitOfWork(string connectionString) : base(connectionString) {
      // Raw SQL commands and queries on this context get 60 seconds before timing out.
      Database.CommandTimeout = 60;
      _auditContext = new DefaultAuditContext(this);
      _helper.SetConfig(_auditContext);

      // The flag is set before the configuration runs, so the setup is attempted once per process
      // even if a step throws.
      if (_auditConfigurationLoaded == false) {
        _auditConfigurationLoaded = true;
        ConfigureAuditMapping();
      }

      // InsertAudits reads AuditManager.Instance, so it is created here if nothing has created it
      // yet.
      if (AuditManager.Instance == null) {
        AuditManager.Create();
      }

      // The static connection string follows the newest instance; the check only skips rewriting
      // an equal value.
      if (string.IsNullOrEmpty(_connectionString) || _connectionString != connectionString) {
        _connectionString = connectionString;
      }
    }
    #endregion

    #region GetRepository, Release, GetRelatedEntities

    /// <summary>
    /// Each call returns a new EFRepository bound to this context; repositories are not cached.
    /// </summary>
    public IRepository<T> GetRepository<T>() where T : LISEntity {
      return new EFRepository<T>(this);
    }

    public IQueryable<TForeign> GetRelatedEntities<T, TForeign>(int entityId, Expression<Func<T, ICollection<TForeign>>> selector) 
      where T : LISEntity 
      where TForeign : class 
    {
      // Find looks in the tracked entities before querying the store; if no row has the id it
      // returns null and the following Entry call throws.
      var entity = GetSet<T>().Find(entityId);

      return GetRelatedEntities(entity, selector);
    }

    /// <summary>
    /// The returned query runs in the store when enumerated and selects the related rows of this
    /// entity; it neither loads the collection into the entity nor marks it loaded.
    /// </summary>
    public IQueryable<TForeign> GetRelatedEntities<T, TForeign>(T entity, Expression<Func<T, ICollection<TForeign>>> selector) 
      where T : LISEntity 
      where TForeign : class 
    {
      var entry = this.Entry(entity);

      var collection = entry.Collection(selector);

      return collection.Query();
    }

    public IQueryable<TForeign> GetRelatedEntities<T, TMiddle, TForeign>(int id, Expression<Func<T, ICollection<TMiddle>>> primarySelector, Expression<Func<TMiddle, TForeign>> foreignSelector) 
      where T 
      : LISEntity 
      where TMiddle : class 
      where TForeign : class 
    {
      // Single throws when no row or more than one row has the id; the collection query is then
      // projected through foreignSelector, so the join to the far side also runs in the store.
      var entity = GetRepository<T>()
        .GetAll(false)
        .Single(t => t.Id == id);

      var entry = this.Entry(entity);

      var collection = entry.Collection(primarySelector);

      return collection.Query().Select(foreignSelector);
    }

    #endregion

    #region Releated To Entities

    /// <summary>
    /// Detaches through the ObjectContext so the entity stops being tracked and its pending changes
    /// are dropped; an already detached entity is left alone.
    /// </summary>
    public void Release<T>(T entity) where T : LISEntity {
      if (this.Entry<T>(entity).State != EntityState.Detached) {
        ((IObjectContextAdapter)this).ObjectContext.Detach(entity);
      }
    }

    public void Clear<T>() where T : LISEntity {
      var set = this.GetSet<T>();
      set.Local.Clear();
    }

    #endregion

    #region Executes with Stored Procedures
    /// <summary>
    /// name is passed as the SQL text, so it must hold the whole command with placeholders matching
    /// parObjects; result columns map to T by name, and the query runs only when the result is
    /// enumerated.
    /// </summary>
    public IEnumerable<T> ExecuteSp<T>(string name, params object[] parObjects) {
      return Database.SqlQuery<T>(name, parObjects).AsEnumerable();
    }

    /// <summary>
    /// Reads the database clock so every timestamp in a save comes from one source whatever the
    /// client clock says.
    /// </summary>
    public DateTime GetServerTime() {
      return GetServerTime(this);
    }

    public DateTime GetUTCServerTime() {
      return GetUtcServerTime(this);
    }

    /// <summary>
    /// Static so the audit custom actions can read the time through the context that raised the
    /// event; First throws if the query returns no row.
    /// </summary>
    public static DateTime GetServerTime(DbContext context) {
      return context.Database.SqlQuery<DateTime>("SELECT GETDATE()").First();
    }

    public static DateTime GetUtcServerTime(DbContext context) {
      return context.Database.SqlQuery<DateTime>("SELECT GETUTCDATE()").First();
    }

    /// <summary>
    /// tableName and column are formatted into the SQL text; only the value and the id are
    /// parameters, and a null value is sent as DBNull.
    /// </summary>
    public void ExecuteUpdateQuery(string tableName, string column, string value, int id) {
      string sqlCommand = String.Format("UPDATE {0} SET {1} = @p0 WHERE Id = @p1", tableName, column);

      Database.ExecuteSqlCommand(sqlCommand, new SqlParameter("@p0", (object)value ?? DBNull.Value), new SqlParameter("@p1", id));
    }

    public int ExecuteUpdateQuery<T, TProperty>(T entity, Expression<Func<T, TProperty>> property, string value) where T : LISEntity {
      return ExecuteUpdateQuery<T, TProperty>(entity.Id, property, value);
    }

    /// <summary>
    /// The table is the pluralized type name, for example Sample gives Samples, and the column is
    /// the second dot segment of the lambda body text: x =&gt; x.Status prints as x.Status, giving
    /// Status. The result is the affected row count.
    /// </summary>
    public int ExecuteUpdateQuery<T, TProperty>(int referenceId, Expression<Func<T, TProperty>> property, string value) where T : LISEntity {
      string entityName = typeof(T).Name.Pluralize(true);
      string propertyName = property.Body.ToString().Split('.')[1];

      string sqlCommand = String.Format("UPDATE {0} SET {1} = @p0 WHERE Id = @p1", entityName, propertyName);

      return Database.ExecuteSqlCommand(sqlCommand, new SqlParameter("@p0", (object)value ?? DBNull.Value), new SqlParameter("@p1", referenceId));
    }

    /// <summary>
    /// Both the set column and the filter column come from lambda text as above; the filter
    /// compares its column with referenceId, so rows can be matched on a column other than Id.
    /// </summary>
    public int ExecuteUpdateQuery<T, TProperty, TPropertyFilter>(int referenceId, Expression<Func<T, TProperty>> property, Expression<Func<T, TPropertyFilter>> propertyFilter, object value) where T : LISEntity {
      string entityName = typeof(T).Name.Pluralize(true);
      string propertyName = property.Body.ToString().Split('.')[1];
      string propertyFilterName = propertyFilter.Body.ToString().Split('.')[1];

      // Date and numeric values are sent as typed values. Any other non-null value is sent as its
      // ToString() text, and a null value is sent as DBNull.
      object val = value is DateTime || value is DateTimeOffset || value is decimal || value is double || value is float ? value : (object)value?.ToString() ?? DBNull.Value;

      string sqlCommand = String.Format("UPDATE {0} SET {1} = @p0 WHERE {2} = @p1", entityName, propertyName, propertyFilterName);

      return Database.ExecuteSqlCommand(sqlCommand, new SqlParameter("@p0", val), new SqlParameter("@p1", referenceId));
    }

    /// <summary>
    /// Runs the text as given and returns the number of affected rows.
    /// </summary>
    public int ExecuteQuery(string query) {
      return Database.ExecuteSqlCommand(query);
    }

    public int ExecuteQuery(string query, params object[] parameters) {
      return Database.ExecuteSqlCommand(query, parameters);
    }

    #endregion

    #region Insert methods

    /// <summary>
    /// Create returns a new instance, a proxy when proxy creation is on, without adding it to the
    /// set; Insert must follow for it to be saved.
    /// </summary>
    public T New<T>() where T : LISEntity {
      return GetSet<T>().Create<T>();
    }

    /// <summary>
    /// AddRange marks each entity Added; nothing reaches the database until a commit.
    /// </summary>
    public void Insert<T>(IEnumerable<T> entities) where T : LISEntity {
      var set = this.GetSet<T>();
      set.AddRange(entities);
    }

    public void Insert<T>(T entity) where T : LISEntity {
      var set = this.GetSet<T>();
      set.Add(entity);
    }

    public void BulkInsertMultiple<T>(IEnumerable<T> entities) where T : LISEntity {
      // The list is built once so the insert and the audit see the same entities. The bulk insert
      // does not go through SaveChanges, so AuditBulk builds the audit entries itself, and an
      // audit failure is only logged while the rows stay stored.
      var entityList = entities.ToList();
      this.BulkInsert(entityList);
      try {
        AuditBulk(entityList, ActionType.Insert);
      } catch (Exception exp) {
        LISLogger.WriteErrorLog(exp);
      }
    }

    public Task BulkInsertMultipleAsync<T>(IEnumerable<T> entities) where T : LISEntity {
      var entityList = entities.ToList();
      // The continuation rethrows a fault or cancellation of the insert, so the returned task
      // reflects it and no audits are written for rows that were never stored.
      return this.BulkInsertAsync(entityList).ContinueWith(x => {
        x.GetAwaiter().GetResult();
        try {
          this.AuditBulk(entityList, ActionType.Insert);
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      });
    }

    /// <summary>
    /// Passing the token to ContinueWith means a cancellation before the continuation starts
    /// cancels it, so no audits are written for that call.
    /// </summary>
    public Task BulkInsertMultipleAsync<T>(IEnumerable<T> entities, CancellationToken token) where T : LISEntity {
      var entityList = entities.ToList();
      return this.BulkInsertAsync(entityList, token).ContinueWith(x => {
        x.GetAwaiter().GetResult();
        try {
          this.AuditBulk(entityList, ActionType.Insert);
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      }, token);
    }
    #endregion

    #region InsertOrUpdate methods

    /// <summary>
    /// AddOrUpdate queries the store for a row matching the properties selected by iden and marks
    /// the entity Added or Modified accordingly; the write happens at the next commit.
    /// </summary>
    public void InsertOrUpdate<T>(Expression<Func<T, object>> iden, T entity) where T : LISEntity {
      this.GetSet<T>().AddOrUpdate(iden, new[] {entity});
    }

    #endregion

    #region Update methods

    /// <summary>
    /// A tracked entity keeps its current state; a detached one is attached and marked Modified so
    /// every property is written on save. Attaching throws if another instance with the same key is
    /// already tracked.
    /// </summary>
    public void Update<T>(T entity) where T : LISEntity {
      if (this.Entry<T>(entity).State != EntityState.Detached) {
        return;
      }
      
      this.Set<T>().Attach(entity);
      this.Entry<T>(entity).State = EntityState.Modified;
    }

    /// <summary>
    /// The bulk update runs first. Audit is best-effort afterwards, and an audit failure is logged
    /// without undoing the update. The updated rows' ids are taken before the update, so a filter on
    /// a column the update changes still audits the rows it updated.
    /// </summary>
    public int Update<T>(Expression<Func<T, bool>> filterBy, Expression<Func<T, T>> setExpression) where T : LISEntity {
      var ids = this.Set<T>().Where(filterBy).Select(x => x.Id).ToList();
      int result = this.Set<T>().Where(filterBy).Update(setExpression);

      try {
        this.AuditBulkExpression<T>(x => ids.Contains(x.Id), setExpression);
      } catch (Exception exp) {
        LISLogger.WriteErrorLog(exp);
      }

      return result;
    }

    /// <summary>
    /// Makes the collection hold exactly collectionIds and commits. Example: members {1, 2, 3} and
    /// requested {2, 4} remove 1 and 3, load and add 4, and leave 2 alone. Except yields distinct
    /// ids, so duplicates in collectionIds are added once.
    /// </summary>
    public void UpdateCollection<T, TProperty>(int entityId, Expression<Func<T, ICollection<TProperty>>> fieldSelector, IEnumerable<int> collectionIds) 
      where T : LISEntity 
      where TProperty : LISEntity 
    {
      T entity = this.GetRepository<T>().GetById(entityId);
      // The compiled selector reads the collection from the loaded entity, so the members compared
      // are whatever the entity currently holds.
      ICollection<TProperty> collection = fieldSelector.Compile().Invoke(entity);

      var idList = collectionIds.ToList();
      var idColl = collection.Select(x => x.Id).ToList();

      var toAddIds = idList.Except(idColl).ToList();
      var toRemoveIds = idColl.Except(idList).ToList();

      foreach (int id in toRemoveIds) {
        var item = collection.SingleOrDefault(x => x.Id == id);

        if (item != null) {
          collection.Remove(item);
        }
      }

      foreach (TProperty property in this.GetRepository<TProperty>().GetById(toAddIds)) {
        collection.Add(property);
      }

      // Commit runs with the concurrency check and saves every pending change in the context, not
      // only this collection.
      this.Commit();
    }
    #endregion

    #region Delete Methods
    /// <summary>
    /// Attaches the entity as Unchanged without querying the store.
    /// </summary>
    public void Attach<T>(T entity) where T : LISEntity {
      var set = this.GetSet<T>();
      set.Attach(entity);
    }

    /// <summary>
    /// Remove only accepts tracked entities, so a detached one is attached first; Remove then marks
    /// it Deleted, or detaches it if it was still Added.
    /// </summary>
    public void Delete<T>(T entity) where T : LISEntity {
      if (this.Entry<T>(entity).State == EntityState.Detached) {
        var set = this.Set<T>();
        set.Attach(entity);
      }

      var local = this.Set<T>();
      local.Remove(entity);
    }

    /// <summary>
    /// Skips the attach step, so the entity must already be tracked by this context.
    /// </summary>
    public void DeleteAttached<T>(T entity) where T : LISEntity {
      var local = this.Set<T>();
      local.Remove(entity);
    }

    /// <summary>
    /// Runs a set-based DELETE immediately through the bulk extensions, outside the change tracker;
    /// this method writes no audit entries.
    /// </summary>
    public void Delete<T>(Expression<Func<T, bool>> filterBy) where T : LISEntity {
      this.Set<T>().Where(filterBy)
        .Delete();
    }

    public void BulkDeleteMultiple<T>(IEnumerable<T> entities) where T : LISEntity {
      // Deletes run before auditing, so AuditBulk only runs the many-to-many maps for the removed
      // entities, and its failures are logged without restoring rows.
      var entitylist = entities.ToList();
      this.BulkDelete(entitylist);
      try {
        this.AuditBulk(entitylist, ActionType.Delete);
      } catch (Exception exp) {
        LISLogger.WriteErrorLog(exp);
      }
    }
    public Task BulkDeleteMultipleAsync<T>(IEnumerable<T> entities) where T : LISEntity {
      var entityList = entities.ToList();
      return this.BulkDeleteAsync(entityList).ContinueWith(x => {
        x.GetAwaiter().GetResult();
        try {
          this.AuditBulk(entityList, ActionType.Delete);
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      });
    }
    public Task BulkDeleteMultipleAsync<T>(IEnumerable<T> entities, CancellationToken token) where T : LISEntity {
      var entityList = entities.ToList();
      return this.BulkDeleteAsync(entityList, token).ContinueWith(x => {
        x.GetAwaiter().GetResult();
        try {
          this.AuditBulk(entityList, ActionType.Delete);
        }  catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      }, token);
    }
    #endregion

    #region BeginTransaction methods

    /// <summary>
    /// The caller owns the returned transaction and must commit or roll back and dispose it; saves
    /// on this context in the meantime run inside it.
    /// </summary>
    public DbContextTransaction BeginTransaction() {
      return this.Database.BeginTransaction();
    }

    public DbContextTransaction BeginTransaction(IsolationLevel isolationLevel) {
      return this.Database.BeginTransaction(isolationLevel);
    }
    #endregion

    #region Management Methods
    /// <summary>
    /// Only a Modified entity is reloaded, which overwrites all its values from the store; Added,
    /// Deleted and Unchanged entries are left alone.
    /// </summary>
    public void DiscardChanges<T>(T entity) where T : LISEntity {
      var entry = this.Entry<T>(entity);

      if (entry.State == EntityState.Modified) {
        entry.Reload();
      }
    }

    /// <summary>
    /// For an Added entity the property goes to its type default, for example 0 for an int or null
    /// for a string; for a Modified one it returns to the value loaded from the store. The entry
    /// state itself is not changed.
    /// </summary>
    public void DiscardChanges<T, TProperty>(T entity, Expression<Func<T, TProperty>> selector) where T : LISEntity {
      var entry = this.Entry<T>(entity);
      var property = entry.Property(selector);

      if (entry.State == EntityState.Added) {
        property.CurrentValue = default(TProperty);
      } else if (entry.State == EntityState.Modified) {
        property.CurrentValue = property.OriginalValue;
      }
    }

    /// <summary>
    /// Queries the store for the referenced entity and sets the navigation property from the
    /// result.
    /// </summary>
    public void ReloadReference<T, TProperty>(T entity, Expression<Func<T, TProperty>> property) where T : LISEntity where TProperty : LISEntity {
      DbEntityEntry<T> entry = this.Entry<T>(entity);
      entry.Reference(property).Load();
    }

    /// <summary>
    /// Reconciles the in-memory collection with the store. Without usingMiddleEntity the collection
    /// is loaded from the store; with it, store members missing from memory are added by hand.
    /// Either way, members in memory but not in the store are detached and removed. Example: store
    /// {A, B}, memory {B, C} ends as {A, B}.
    /// </summary>
    public void ReloadCollection<T, TProperty>(T entity, Expression<Func<T, ICollection<TProperty>>> property, bool usingMiddleEntity = false) where T : LISEntity where TProperty : class {
      var collection = this.Entry<T>(entity).Collection(property);

      var before = collection.Query().ToList();
      var current = property.Compile().Invoke(entity);

      if (usingMiddleEntity) {
        // Except compares by reference, which works because the context returns the same tracked
        // instance for a given key.
        foreach (TProperty toIncl in before.Except(current).ToList()) {
          current.Add(toIncl);
        }
      } else {
        collection.Load();
      }

      foreach (TProperty toDel in current.ToList().Except(before)) {
        this.Entry(toDel).State = EntityState.Detached;
        current.Remove(toDel);
      }
    }

    /// <summary>
    /// A null entity counts as unchanged; Detached and Unchanged entries return false.
    /// </summary>
    public bool HasChanged<T>(T entity) where T : LISEntity {
      if (entity == null) {
        return false;
      }

      var state = this.Entry<T>(entity).State;
      return state == EntityState.Modified || state == EntityState.Added || state == EntityState.Deleted;
    }

    /// <summary>
    /// Commit returns true or throws; it never returns false. With the check, a concurrency
    /// conflict first refreshes the conflicting entities from the store.
    /// </summary>
    public bool Commit(bool checkConcurrency = true) {
      if (checkConcurrency) {
        return SaveChangesWithConcurrencyCheck();
      }

      SaveChanges();

      return true;
    }

    /// <summary>
    /// Both branches save through the bulk extensions rather than base.SaveChanges, after the same
    /// date stamping.
    /// </summary>
    public void BulkCommit(bool checkConcurrency = true) {
      if (checkConcurrency) {
        this.CustomBulkSaveChangesWithConcurrencyCheck();
      } else {
        this.CustomBulkSaveChanges();
      }
    }

    /// <summary>
    /// The server time is read synchronously before the task is returned. ForceSelectOutput is a
    /// static setting of the bulk extensions, so turning it on here affects every later bulk
    /// operation in the process.
    /// </summary>
    public Task BulkCommitAsync(CancellationToken token) {
      var serverTime = this.GetServerTime();

      foreach (var entry in ChangeTracker.Entries<IDateable>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = serverTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = serverTime;
        }
      }

      UpdateAuditDateTimeProperties(serverTime);

      EntityFrameworkManager.ForceSelectOutput = true;

      // The helper expects a count, so the lambda reports 1 whatever the bulk save wrote.
      return _helper.SaveChangesAsync(_auditContext, async () => {
        await this.BulkSaveChangesAsync(token);
        return 1;
      });
    }

    /// <summary>
    /// Overriding SaveChanges gives every save, including those from other methods here and from
    /// direct callers, server timestamps and the audit helper; base.SaveChanges runs inside the
    /// helper, which builds the audit event from the tracked changes.
    /// </summary>
    public override int SaveChanges() {
      var serverTime = this.GetServerTime();

      // CreatedDate is set only for Added entries and LastModifiedDate for Added and Modified
      // ones, both from one server time, so a new row has equal created and modified dates.
      foreach (var entry in ChangeTracker.Entries<IDateable>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = serverTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = serverTime;
        }
      }

      // Audit rows tracked in this context get the same instant, converted to UTC.
      UpdateAuditDateTimeProperties(serverTime);

      return _helper.SaveChanges(_auditContext, () => base.SaveChanges());
    }

    public void CustomBulkSaveChanges() {
      var serverTime = this.GetServerTime();

      foreach (var entry in ChangeTracker.Entries<IDateable>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = serverTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = serverTime;
        }
      }

      UpdateAuditDateTimeProperties(serverTime);

      EntityFrameworkManager.ForceSelectOutput = true;

      _helper.SaveChanges(_auditContext, () => {
        this.BulkSaveChanges();
        return 1;
      });
    }

    /// <summary>
    /// On a concurrency conflict the conflicting entities are overwritten with store values before
    /// the exception is rethrown, so a caller that catches it holds current data and can retry its
    /// edits.
    /// </summary>
    public bool SaveChangesWithConcurrencyCheck() {
      var serverTime = this.GetServerTime();

      foreach (var entry in ChangeTracker.Entries<IDateable>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = serverTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = serverTime;
        }
      }

      UpdateAuditDateTimeProperties(serverTime);

      try {
        _helper.SaveChanges(_auditContext, () => base.SaveChanges());
        return true;
      } catch (DbUpdateConcurrencyException ex) {
        var objectContext = ((IObjectContextAdapter)this).ObjectContext;
        objectContext.Refresh(RefreshMode.StoreWins, ex.Entries.Select(x => x.Entity));
        throw;
      }
    }

    /// <summary>
    /// Same conflict handling as SaveChangesWithConcurrencyCheck, but the save goes through the
    /// bulk extensions.
    /// </summary>
    public void CustomBulkSaveChangesWithConcurrencyCheck() {
      var serverTime = this.GetServerTime();

      foreach (var entry in ChangeTracker.Entries<IDateable>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = serverTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = serverTime;
        }
      }

      UpdateAuditDateTimeProperties(serverTime);

      EntityFrameworkManager.ForceSelectOutput = true;

      try {
        _helper.SaveChanges(_auditContext, () => {
          this.BulkSaveChanges();
          return 1;
        });
      } catch (DbUpdateConcurrencyException ex) {
        var objectContext = ((IObjectContextAdapter)this).ObjectContext;
        objectContext.Refresh(RefreshMode.StoreWins, ex.Entries.Select(x => x.Entity));
        throw;
      }
    }
      
    /// <summary>
    /// Turns concurrency and other update failures into false; the overridden SaveChanges still
    /// stamps dates and audits, and unlike the concurrency-checked path nothing is refreshed after
    /// a failure.
    /// </summary>
    public bool CheckConcurrencyAndCommit() {
      try {
        this.SaveChanges();
        return true;
      } catch (DbUpdateConcurrencyException) {
        return false;
      } catch (DbUpdateException ) {
        return false;
      }
    }

    /// <summary>
    /// By default only Unchanged entries are detached and pending changes stay; force detaches
    /// everything, dropping pending changes. The entries are copied to a list first because
    /// detaching alters the tracker during enumeration.
    /// </summary>
    public void Clear(bool force = false) {
      foreach (var entry in force ? this.ChangeTracker.Entries().ToList() : this.ChangeTracker.Entries().Where(t => t.State == EntityState.Unchanged).ToList()) {
        entry.State = EntityState.Detached;
      }
    }

    /// <summary>
    /// Overwrites every locally tracked T with store values, so unsaved edits to them are lost.
    /// </summary>
    public void RefreshServer<T>() where T : LISEntity {
      var objectContext = ((IObjectContextAdapter)this).ObjectContext;
      objectContext.Refresh(RefreshMode.StoreWins, this.GetSet<T>().Local);
    }

    public void RefreshServer<T>(T newEntity) where T : LISEntity {
      var objectContext = ((IObjectContextAdapter)this).ObjectContext;
      objectContext.Refresh(RefreshMode.StoreWins, newEntity);
    }

    /// <summary>
    /// ClientWins keeps the current values but takes the store values as originals, so the next
    /// save writes the local values over the store.
    /// </summary>
    public void RefreshClient<T>(T newEntity) where T : LISEntity {
      var objectContext = ((IObjectContextAdapter)this).ObjectContext;
      objectContext.Refresh(RefreshMode.ClientWins, newEntity);
    }

    public EntityState GetState<T>(T entity) where T : LISEntity {
      return this.Entry<T>(entity).State;
    }

    public void SetState<T>(T entity, EntityState state) where T : LISEntity {
      this.Entry<T>(entity).State = state;
    }

    /// <summary>
    /// Makes sure the entity is tracked before cloning: a detached entity with a positive Id first
    /// replaces any tracked copy with the same Id and is attached Unchanged, while one with Id 0 or
    /// less is added as new. The clone is a copy that later edits do not change.
    /// </summary>
    public DbPropertyValues GetCurrentValueClone<T>(T entity) where T : LISEntity {
      var dbEntityEntry = this.Entry<T>(entity);

      if (dbEntityEntry.State == EntityState.Detached) {
        if (entity.Id > 0) {
          var local = this.GetSet<T>().Local.FirstOrDefault(t => t.Id == entity.Id);

          if (local != null) {
            this.Release<T>(local);
          }

          this.GetSet<T>().Attach(entity);
        } else {
          this.GetSet<T>().Add(entity);
        }
      }

      return this.Entry<T>(entity).CurrentValues.Clone();
    }

    /// <summary>
    /// A detached entity is marked Added before its values are set, so the next save inserts it.
    /// </summary>
    public void SetValue<T>(T entity, DbPropertyValues value) where T : LISEntity {
      if (this.Entry<T>(entity).State == EntityState.Detached) {
        this.Entry<T>(entity).State = EntityState.Added;
      }

      this.Entry<T>(entity).CurrentValues.SetValues(value);
    }

    /// <summary>
    /// The lock time comes from the database clock, and the commit saves every pending change in
    /// the context along with the lock; ReleaseLock clears it the same way.
    /// </summary>
    public void GetLock(ILockable entity) {
      entity.LockTime = this.GetServerTime();
      this.Commit();
    }

    public void ReleaseLock(ILockable entity) {
      entity.LockTime = null;
      this.Commit();
    }

    /// <summary>
    /// Gets a Set for a specific entity type, it is cached because it is an expensive operation
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <returns>DbSet for the given entity type</returns>
    public DbSet<TEntity> GetSet<TEntity>() where TEntity : class {
      object set;

      // The loop exits once a set is cached. If two threads race, both build a set, TryAdd keeps
      // the first, and the next TryGetValue hands that one to both.
      while (!this._setCache.TryGetValue(typeof(TEntity), out set)) {
        lock (this.SyncRoot) {
          // must not do this call in a TryAdd because it is an expensive operation
          set = this.Set<TEntity>();
        }

        // will only be slow once
        this._setCache.TryAdd(typeof(TEntity), set);
      }

      return (DbSet<TEntity>) set;
    }

    /// <summary>
    /// Undoes pending changes by state: Added entries are dropped, Deleted ones are reloaded from
    /// the store and end Unchanged, and Modified ones are marked Unchanged, which keeps the edited
    /// values in memory but stops them being saved.
    /// </summary>
    public void ResetEntity<T>(T entity) where T : LISEntity {
      DbEntityEntry entry = this.Entry(entity);

      switch (entry.State) {
        case EntityState.Added:
          entry.State = EntityState.Detached;
          break;

        case EntityState.Deleted:
          entry.Reload();
          break;

        case EntityState.Modified:
          entry.State = EntityState.Unchanged;
          break;
      }
    }

    #endregion

    /// <summary>
    /// Builds the model from configuration classes found by reflection in this assembly: each
    /// non-abstract type whose direct base is EntityTypeConfiguration&lt;&gt;, LISEntityMap&lt;&gt;
    /// or ComplexTypeConfiguration&lt;&gt; is created with its parameterless constructor and added.
    /// </summary>
    protected override void OnModelCreating(DbModelBuilder modelBuilder) {
      base.OnModelCreating(modelBuilder);
      // Entities
      var entityTypes = Assembly.GetExecutingAssembly().GetTypes()
        .Where(type => type.BaseType != null && !type.IsAbstract && type.BaseType.IsGenericType
            && (type.BaseType.GetGenericTypeDefinition() == typeof(EntityTypeConfiguration<>) ||
              type.BaseType.GetGenericTypeDefinition() == typeof(LISEntityMap<>)))
        .ToList()
        .Select(Activator.CreateInstance);

      foreach (var config in entityTypes) {
        // dynamic lets the call bind to the generic Configurations.Add overload for each
        // instance's runtime type.
        dynamic configurationInstance = config;
        modelBuilder.Configurations.Add(configurationInstance);
      }

      // Complex Types
      var complexTypes = Assembly.GetExecutingAssembly().GetTypes()
        .Where(type => type.BaseType != null && !type.IsAbstract && type.BaseType.IsGenericType
            && (type.BaseType.GetGenericTypeDefinition() == typeof(ComplexTypeConfiguration<>)))
        .ToList()
        .Select(Activator.CreateInstance);

      foreach (var config in complexTypes) {
        dynamic configurationInstance = config;
        modelBuilder.Configurations.Add(configurationInstance);
      }

#region Ignores
      // These types stay out of the model even if configurations or navigation properties reach
      // them.
      modelBuilder.Ignore<Entities.Archive.BillableItem>();
      modelBuilder.Ignore<Entities.LabManagement.Laboratory>();
      modelBuilder.Ignore<Entities.Common.Comments.LISInternalComments>();
      modelBuilder.Ignore<MIVITIX.Core.Domain.Data.Entities.Archive.SnoozeEntity>();
#endregion
    }

    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }

    #region Audit methods

    /// <summary>
    /// RegisterAuditTypes must come first because it fills the static type lists that the other
    /// three steps read.
    /// </summary>
    private void ConfigureAuditMapping() {
      RegisterAuditTypes();
      ConfigureAuditEntitySettings();
      ConfigureMappings();
      ConfigureM2MCustomActions();
    }

    /// <summary>
    /// Scans the executing assembly once; the lists are static and read by every later audit step.
    /// </summary>
    private static void RegisterAuditTypes() {
      _auditEntityMapTypes = Assembly.GetExecutingAssembly().GetTypes()
        .Where(type => {
          return type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() ==
                 typeof(AuditEntityMap<,>);
        }).ToList();

      _auditM2MEntityMapTypes = Assembly.GetExecutingAssembly().GetTypes()
        .Where(type => {
          return type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() ==
                 typeof(AuditM2MEntityMap<,>);
        }).ToList();

      _auditAssociationTypes = Assembly.GetExecutingAssembly().GetTypes()
        .Where(type => type.GetInterfaces()
          .Any(i =>
            i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IAuditAssociation<,>)
          ))
        .SelectMany(type => {
          return type.GetInterfaces()
            .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IAuditAssociation<,>))
            .Select(auditAssociation => auditAssociation.GetGenericArguments())
            .Select(genericArguments => new AuditAssociationType {
              Type = type,
              AuditMainAssociationType = genericArguments[0],
              AuditSecondaryAssociationType = genericArguments[1]
            })
            .ToList();
        })
        .ToList();
    }

    /// <summary>
    /// ForEntity is generic, so it is closed over each map's entity type through reflection and
    /// invoked with the map's context entity setting. Opt-out mode audits every entity except the
    /// ignored ones: AuditEntry itself and any type whose name contains TransmissionItem.
    /// </summary>
    private static void ConfigureAuditEntitySettings() {
      var forEntityMethodInfo = typeof(IContextSettingsConfigurator<EfUnitOfWork>)
        .GetMethods()
        .SingleOrDefault(x => x.Name == nameof(IContextSettingsConfigurator<EfUnitOfWork>.ForEntity));

      Audit.EntityFramework.Configuration.Setup()
        .ForContext<EfUnitOfWork>(config => {
          foreach (var entityMapping in _auditEntityMapTypes) {
            dynamic instance = Activator.CreateInstance(entityMapping);

            var entityType = entityMapping.BaseType?.GetGenericArguments().FirstOrDefault();

            var forEntity = forEntityMethodInfo?.MakeGenericMethod(entityType);

            // A map whose base has no generic argument cannot close the method and is skipped.
            if (forEntity == null) {
              continue;
            }

            forEntity.Invoke(config, new object[] {instance.GetContextEntitySetting()});
          }

          config.IncludeEntityObjects();
          config.IncludeIndependantAssociations();
        })
        .UseOptOut()
        .Ignore<AuditEntry>()
        .Ignore<Entities.Transmissions.TransmissionItems.TransmissionItems>()
        .IgnoreAny(x => x.Name.Contains("TransmissionItem"));
    }

    /// <summary>
    /// Registers one explicit mapper per entity type: maps are grouped by entity type, each group
    /// picks and fills the audit type for an entry, and a final action catches every AuditEntry
    /// produced and queues it instead of letting Audit.NET save it.
    /// </summary>
    private static void ConfigureMappings() {
      // Picks the Map<T> overload taking two parameters whose second is a delegate with three type
      // arguments, matching the Action<AuditEvent, EventEntry, object> passed below.
      var mapMethodInfo = typeof(IAuditEntityMapping)
        .GetMethods()
        .Where(x => x.Name == nameof(IAuditEntityMapping.Map))
        .Select(m => new {
          Method = m,
          Params = m.GetParameters(),
          Args = m.GetGenericArguments()
        })
        .FirstOrDefault(x => x.Params.Length == 2 && (x.Params[1].ParameterType.GetGenericArguments().Length == 3) && x.Args.Length == 1)?
        .Method;

      var performMappingActionMethodInfo = typeof(EfUnitOfWork).GetMethod(nameof(PerformMappingAction), BindingFlags.Static | BindingFlags.NonPublic);

      Audit.Core.Configuration.Setup()
        .UseEntityFramework(ef => ef.AuditTypeExplicitMapper(config => {

          var entityMappingTypesGroup = _auditEntityMapTypes
            .Select(x => new { EntityType = x.BaseType?.GetGenericArguments().ElementAt(0), AuditType = x.BaseType?.GetGenericArguments().ElementAt(1), AuditEntityMapType = x })
            .ToList()
            .Where(x => x.EntityType != null && x.AuditType != null)
            .GroupBy(x => x.EntityType);

          foreach (var entityMappingTypeGroup in entityMappingTypesGroup) {
            // The audit type comes from the first map whose mapper returns true for the entry,
            // with a new map instance created for each check. If none match, the group's first map
            // decides. Example: maps A and B where only B matches give B's type; neither matching
            // gives A's.
            var getAuditType = new Func<EventEntry, Type>((eventEntry) => {
              var entityMappingType = entityMappingTypeGroup.FirstOrDefault(mappingType => {
                dynamic instance = Activator.CreateInstance(mappingType.AuditEntityMapType);
                return (bool)instance.GetMapper().Invoke(eventEntry);
              });

              var auditType = entityMappingType?.AuditType;

              if (auditType == null) {
                var firstMapping = entityMappingTypeGroup.FirstOrDefault();

                if (firstMapping == null) {
                  return null;
                }

                auditType = firstMapping.AuditType;
              }

              return auditType;
            });

            // Finds the map whose audit type equals the created audit object's type or its direct
            // base, then wraps that map's typed mapping through PerformMappingAction so it can be
            // called with an object audit.
            Action<AuditEvent, EventEntry, object> performMappingAction = (evt, entry, audit) => {
              var auditMapping = entityMappingTypeGroup.FirstOrDefault(x =>
                x.AuditType == audit.GetType() ||
                x.AuditType == audit.GetType().BaseType);

              if (auditMapping == null) {
                return;
              }

              dynamic entityMappingInstance = Activator.CreateInstance(auditMapping.AuditEntityMapType);

              object mapping = entityMappingInstance.GetMapping();

              var performMappingActionGenericMethodInfo = performMappingActionMethodInfo?.MakeGenericMethod(auditMapping.AuditType);

              dynamic performMapping = performMappingActionGenericMethodInfo?.Invoke(null, new[] { mapping });

              if (performMapping != null) {
                performMapping.Invoke(evt, entry, audit);
              }
            };

            var mapGenericMethod = mapMethodInfo?.MakeGenericMethod(entityMappingTypeGroup.Key);

            if (mapGenericMethod == null) {
              continue;
            }

            mapGenericMethod.Invoke(config, new object[] { getAuditType, performMappingAction });
          }

          // Runs for every audit entry after the mappers: inactive entries and ones without
          // changes are dropped, and the action text sets Type, any action other than Insert or
          // Update counting as Delete. Returning false in every case means Audit.NET saves none
          // itself; the OnEventSaved action writes the queue.
          config.AuditEntityAction<AuditEntry>((evt, entry, audit) => {
            if (audit.Active == false) {
              return false;
            }

            if (audit.Changes == null || audit.Changes.Any() == false) {
              return false;
            }

            audit.Type = entry.Action switch {
              "Insert" => ActionType.Insert,
              "Update" => ActionType.Update,
              _ => ActionType.Delete
            };

            _auditToSave.Enqueue(audit);

            return false;
          });
        }));
    }

    /// <summary>
    /// Adapts an action typed on TAudit to one taking object, casting the audit at call time;
    /// ConfigureMappings reaches it through reflection by name.
    /// </summary>
    private static Action<AuditEvent, EventEntry, object> PerformMappingAction<TAudit>(Action<AuditEvent, EventEntry, TAudit> action) {
      return (evt, entry, audit) => {
        action(evt, entry, (TAudit)audit);
      };
    }

    /// <summary>
    /// Compiles a lambda that converts data to its runtime type and then to type, so user-defined
    /// conversions apply; data must not be null because its runtime type is read.
    /// </summary>
    public static object Cast(object data, Type type) {
      var dataParameter = Expression.Parameter(typeof(object), "data");
      var body = Expression.Block(Expression.Convert(Expression.Convert(dataParameter, data.GetType()), type));

      return Expression.Lambda(body, dataParameter).Compile().DynamicInvoke(data);
    }

    /// <summary>
    /// The map is created once, and each call of the returned action asks it for its mapping
    /// through dynamic dispatch.
    /// </summary>
    private static Action<AuditEvent, EventEntry, object> BuildMapping(Type entityMappingType) {
      object mapping = Activator.CreateInstance(entityMappingType);

      return (evt, entry, audit) => {
        ((dynamic)mapping).GetMapping().Invoke(evt, entry, audit);
      };
    }

    /// <summary>
    /// An empty batch returns without touching AuditManager; otherwise the entries go out with the
    /// static connection string and user name.
    /// </summary>
    private static void InsertAudits(IEnumerable<AuditEntry> audits) {
      var auditEntryList = audits.ToList();

      if (auditEntryList.Any() == false) {
        return;
      }

      AuditManager.Instance.InsertAudits(_connectionString, _userName, auditEntryList);
    }

    /// <summary>
    /// Two actions run after each audit event is saved: the first drains the queue filled by the
    /// AuditEntry action and inserts it in one batch; the second builds many-to-many and
    /// association audits from the event.
    /// </summary>
    private static void ConfigureM2MCustomActions() {
      Audit.Core.Configuration.AddCustomAction(Audit.Core.ActionType.OnEventSaved, scope => {
        try {
          // While auditing is disabled the queue is not drained, so its entries wait for a later
          // event.
          if (Audit.Core.Configuration.AuditDisabled || _auditToSave.IsEmpty) {
            return;
          }
    
          var auditsToSave = new List<AuditEntry>();

          // Entries queued by other threads during the drain are either taken here or left for the
          // next event.
          while (_auditToSave.TryDequeue(out var result)) {
            auditsToSave.Add(result);
          }

          InsertAudits(auditsToSave);
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }

      });

      Audit.Core.Configuration.AddCustomAction(Audit.Core.ActionType.OnEventSaved, scope => {
        if (Audit.Core.Configuration.AuditDisabled) {
          return;
        }

        ProcessExplicitM2M(scope);

        var associations = scope.GetEntityFrameworkEvent().Associations;

        if (associations == null || associations.Any() == false) {
          return;
        }

        ProcessAssociations(scope.GetEntityFrameworkEvent().GetDbContext(), associations);
      });
    }

    /// <summary>
    /// For each many-to-many map, the event's entries whose declared type, runtime type or runtime
    /// base type equals the map's entity type go to the map's GetAudits. Results get the current
    /// user and the server time in UTC; a failing map is logged and skipped, and everything found
    /// is inserted in one call.
    /// </summary>
    private static void ProcessExplicitM2M(AuditScope scope) {
      try {
        var serverTime = GetServerTime(scope.GetEntityFrameworkEvent().GetDbContext());
        var insertAudits = new List<AuditEntry>();

        foreach (var entityMappingType in _auditM2MEntityMapTypes) {
          var entityType = entityMappingType.BaseType?.GetGenericArguments()[0];
          var entries = scope.GetEntityFrameworkEvent().Entries
            .Where(x => x.EntityType == entityType || x.Entity?.GetType() == entityType || x.Entity?.GetType().BaseType == entityType)
            .ToList();

          if (entries.Any() == false) {
            continue;
          }

          var audits = new List<AuditEntry>();

          try {
            dynamic instance = Activator.CreateInstance(entityMappingType);

            audits = ((IEnumerable<AuditEntry>)instance.GetAudits(scope.GetEntityFrameworkEvent().GetDbContext(), entries))
              .ToList();
          } catch (Exception exp) {
            LISLogger.WriteErrorLog(exp);
          }
          

          if (audits.Any() == false) {
            continue;
          }

          foreach (var item in audits) {
            item.UserName = _userName;
            item.DateTime = serverTime.ToUniversalTime();
          }

          insertAudits.AddRange(audits);
        }

        if (insertAudits.Any() == false) {
          return;
        }

        InsertAudits(insertAudits);
      } catch (Exception exp) {
        LISLogger.WriteErrorLog(exp);
      }
    }

    /// <summary>
    /// Associations are grouped by table, and the first entry of each group fixes the two entity
    /// types. Registered association types match in either order, and each match gets the whole
    /// group. Example: a group whose first record pair is A then B runs IAuditAssociation&lt;A,
    /// B&gt; types in the first loop and IAuditAssociation&lt;B, A&gt; types in the second.
    /// </summary>
    private static void ProcessAssociations(DbContext dbContext, IEnumerable<AssociationEntry> associations) {
      try {
        // This UTC time is used as read, while ProcessExplicitM2M converts the local server time
        // to UTC.
        var now = GetUtcServerTime(dbContext);
        var associationAudits = new List<AuditEntry>();

        foreach (var associationEntry in associations.GroupBy(x => x.Table)) {
          var auditTypeMapping = associationEntry.FirstOrDefault();

          if (auditTypeMapping == null) {
            continue;
          }

          // Each entry must hold at least two records with entities; GetObjectType maps proxy
          // types to their entity classes before matching.
          var type1 = ObjectContext.GetObjectType(auditTypeMapping.Records[0].Entity.GetType());
          var type2 = ObjectContext.GetObjectType(auditTypeMapping.Records[1].Entity.GetType());

          foreach (var type in _auditAssociationTypes.Where(type => type.AuditMainAssociationType == type1 && type.AuditSecondaryAssociationType == type2)) {
            IEnumerable<AuditEntry> audits = new List<AuditEntry>();

            try {
              dynamic auditEntityInstance = Activator.CreateInstance(type.Type);
              audits = auditEntityInstance.CreateAssociationChanges(associationEntry);
            } catch (Exception exp) {
              LISLogger.WriteErrorLog(exp);
            }

            if (audits == null || audits.Any() == false) {
              continue;
            }

            foreach (var evt in audits) {
              evt.UserName = _userName;
              evt.DateTime = now;
            }

            associationAudits.AddRange(audits);
          }

          foreach (var type in _auditAssociationTypes.Where(type => type.AuditMainAssociationType == type2 && type.AuditSecondaryAssociationType == type1)) {
            IEnumerable<AuditEntry> audits = new List<AuditEntry>();

            try {
              dynamic auditEntityInstance = Activator.CreateInstance(type.Type);
              audits = auditEntityInstance.CreateAssociationChanges(associationEntry);
            } catch (Exception exp) {
              LISLogger.WriteErrorLog(exp);
            }

            if (audits == null || audits.Any() == false) {
              continue;
            }

            foreach (var evt in audits) {
              evt.UserName = _userName;
              evt.DateTime = now;
            }

            associationAudits.AddRange(audits);
          }
        }

        if (associationAudits.Any() == false) {
          return;
        }

        InsertAudits(associationAudits);
      } catch (Exception exp) {
        LISLogger.WriteErrorLog(exp);
      }
    }

    /// <summary>
    /// For inserts, entity maps for T and association maps whose main type is T run, fed by
    /// properties declared as ICollection&lt;X&gt; where X is a registered secondary type;
    /// List&lt;X&gt; properties do not match. Many-to-many maps on T or T's direct base run for
    /// inserts and deletes alike.
    /// </summary>
    private void AuditBulk<T>(IEnumerable<T> entities, ActionType actionType) where T : LISEntity {
      var entityType = typeof(T);
      var entityList = entities.ToList();

      if (actionType == ActionType.Insert) {
        var auditEntityMapTypes = _auditEntityMapTypes
          .Where(mapType => mapType.BaseType?.GetGenericArguments().FirstOrDefault() == entityType).ToList();

        if (auditEntityMapTypes.Any()) {
          this.AuditBulkEntities(auditEntityMapTypes, entityList, actionType);
        }

        var auditAssociationTypeMaps = _auditAssociationTypes
          .Where(associationTypeMap => associationTypeMap.AuditMainAssociationType == entityType)
          .ToList();

        var auditSecondaryAssociationType = auditAssociationTypeMaps.Select(x => x.AuditSecondaryAssociationType).ToList();

        var associationPropertyInfos = entityType.GetProperties()
          .Where(x =>
            x.PropertyType.IsGenericType &&
            x.PropertyType.GetGenericTypeDefinition() == typeof(ICollection<>) &&
            auditSecondaryAssociationType.Contains(x.PropertyType.GetGenericArguments().FirstOrDefault())
          )
          .ToList();

        if (associationPropertyInfos.Any()) {
          this.AuditBulkAssociationEntries(entityList, associationPropertyInfos, actionType);
        }
      }

      var baseEntityType = entityType.BaseType;

      var auditM2MEntityMapTypes = _auditM2MEntityMapTypes
        .Where(mapType => (mapType.BaseType?.GetGenericArguments()[0] == entityType) || mapType.BaseType?.GetGenericArguments()[0] == baseEntityType)
        .ToList();

      if (auditM2MEntityMapTypes.Any()) {
        this.AuditBulkM2MEntities(entityList, auditM2MEntityMapTypes, actionType);
      }
    }

    /// <summary>
    /// Each map's bulk mapping fills a new audit object of the map's audit type for every entity;
    /// entries without changes are dropped. A failing map is logged while the others still run, and
    /// all results are inserted in one call.
    /// </summary>
    private void AuditBulkEntities<T>(IEnumerable<Type> auditEntityMapTypes, IEnumerable<T> entities, ActionType actionType) where T : class {
      var entityList = new List<AuditEntry>();
      var tList = entities.ToList();

      foreach (var auditEntityTypeMapping in auditEntityMapTypes) {
        try {
          dynamic instance = Activator.CreateInstance(auditEntityTypeMapping);
          
          var type = auditEntityTypeMapping.BaseType?.GetGenericArguments();

          if (type == null) {
            continue;
          }
          
          var mapping = instance.GetBulkMapping(actionType);

          foreach (var entity in tList) {
            var auditEntry = (AuditEntry)Activator.CreateInstance(type[1]);
            auditEntry.Type = ActionType.Insert;

            mapping.Invoke(this, entity, auditEntry);

            if (auditEntry.Changes != null && auditEntry.Changes.Any()) {
              entityList.Add(auditEntry);
            }
          }
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      }

      if (entityList.Any() == false) {
        return;
      }

      InsertAudits(entityList);
    }

    /// <summary>
    /// Each entity is wrapped in a synthetic EventEntry holding the action text, with any action
    /// other than Insert labelled Delete, and every public property value by name, so the GetAudits
    /// used for saved events also serves bulk operations.
    /// </summary>
    private void AuditBulkM2MEntities<T>(IEnumerable<T> entities, IEnumerable<Type> auditM2MEntityMapTypes, ActionType actionType) where T : LISEntity {
      var entityList = new List<AuditEntry>();
      var tList = entities.ToList();

      foreach (var auditEntityTypeMapping in auditM2MEntityMapTypes) {
        try {
          dynamic instance = Activator.CreateInstance(auditEntityTypeMapping);

          if (auditEntityTypeMapping.BaseType?.GetGenericArguments() == null) {
            continue;
          }

          var audits = ((IEnumerable<AuditEntry>)instance.GetAudits(this, tList.Select(x => new EventEntry {
            Entity = x,
            EntityType = typeof(T),
            Action = actionType == ActionType.Insert ? "Insert" : "Delete",
            ColumnValues = typeof(T).GetProperties()
              .Select(p => new { n = p.Name, v = p.GetValue(x) })
              .ToDictionary(p => p.n, p => p.v)
          }))).ToList();

          if (audits.Any()) {
            entityList.AddRange(audits);
          }
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      }

      if (entityList.Any() == false) {
        return;
      }

      InsertAudits(entityList);
    }

    /// <summary>
    /// Turns the entities' collection properties into association entries and passes them through
    /// the same processing as saved events.
    /// </summary>
    private void AuditBulkAssociationEntries<T>(IEnumerable<T> entityList, IEnumerable<PropertyInfo> propertyInfos, ActionType actionType) where T : LISEntity {
      var associationEntries = this.GetAssociationEntries(entityList, propertyInfos, actionType)
        .ToList();

      if (associationEntries.Any()) {
        ProcessAssociations(this, associationEntries);
      }
    }

    /// <summary>
    /// Handles expression updates: entity maps and many-to-many maps for T run, with no association
    /// step.
    /// </summary>
    private void AuditBulkExpression<T>(Expression<Func<T, bool>> filterBy, Expression<Func<T, T>> setExpression) where T : LISEntity {
      var entityType = typeof(T);

      var auditEntityMapTypes = _auditEntityMapTypes
        .Where(mapType => mapType.BaseType?.GetGenericArguments().FirstOrDefault() == entityType)
        .ToList();

      if (auditEntityMapTypes.Any()) {
        this.AuditBulkExpressionEntities(filterBy, setExpression, auditEntityMapTypes);
      }

      var baseEntityType = entityType.BaseType;

      var auditM2MEntityMapTypes = _auditM2MEntityMapTypes
        .Where(mapType => (mapType.BaseType?.GetGenericArguments()[0] == entityType) || mapType.BaseType?.GetGenericArguments()[0] == baseEntityType)
        .ToList();

      if (auditM2MEntityMapTypes.Any()) {
        this.AuditBulkExpressionM2MEntities(filterBy, setExpression, auditM2MEntityMapTypes);
      }
    }

    private void AuditBulkExpressionEntities<T>(Expression<Func<T, bool>> filterBy, Expression<Func<T, T>> setExpression, IEnumerable<Type> auditEntityMapTypes) where T : LISEntity {
      // The set expression becomes column-to-value pairs, passed with each updated id to every
      // map's mapping.
      var valueList = this.ResolveUpdateFromQueryDictValues(setExpression);
      var fromQuery = this.Set<T>().Where(filterBy);

      // ids is a deferred query that runs after Update has already executed; Update passes a filter
      // on the ids it took before, so it selects the rows that were updated.
      var ids = fromQuery.Select(x => x.Id);

      var entityList = new List<AuditEntry>();

      foreach (var auditEntityTypeMapping in auditEntityMapTypes) {
        try {
          dynamic instance = Activator.CreateInstance(auditEntityTypeMapping);

          var type = auditEntityTypeMapping.BaseType?.GetGenericArguments();

          if (type == null) {
            continue;
          }

          var mapping = instance.GetBulkUpdateExpressionMapping();

          // Each enumeration of ids queries the store again, once per map type.
          foreach (int id in ids) {
            var auditEntry = (AuditEntry)Activator.CreateInstance(type[1]);
            auditEntry.Type = ActionType.Update;

            mapping.Invoke(this, id, valueList, auditEntry);

            if (auditEntry.Changes != null && auditEntry.Changes.Any()) {
              entityList.Add(auditEntry);
            }
          }
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      }

      if (entityList.Any() == false) {
        return;
      }

      EfUnitOfWork.InsertAudits(entityList);
    }

    /// <summary>
    /// Many-to-many maps get the filter and the resolved values rather than ids and find the
    /// affected rows themselves.
    /// </summary>
    private void AuditBulkExpressionM2MEntities<T>(Expression<Func<T, bool>> filterBy, Expression<Func<T, T>> setExpression, List<Type> auditM2MEntityMapTypes) where T : LISEntity {
      var valueList = this.ResolveUpdateFromQueryDictValues(setExpression);
      var entityList = new List<AuditEntry>();

      foreach (var auditEntityTypeMapping in auditM2MEntityMapTypes) {
        try {
          dynamic instance = Activator.CreateInstance(auditEntityTypeMapping);

          if (auditEntityTypeMapping.BaseType?.GetGenericArguments() == null) {
            continue;
          }

          var audits = ((IEnumerable<AuditEntry>)instance.GetAudits(this, filterBy, valueList)).ToList();

          if (audits.Any()) {
            entityList.AddRange(audits);
          }
        } catch (Exception exp) {
          LISLogger.WriteErrorLog(exp);
        }
      }

      if (entityList.Any() == false) {
        return;
      }

      EfUnitOfWork.InsertAudits(entityList);
    }

    /// <summary>
    /// Builds entries for each entity and each non-empty collection property, closing
    /// GetAssociationEntry over T and the collection's element type through reflection.
    /// </summary>
    private List<AssociationEntry> GetAssociationEntries<T>(IEnumerable<T> entities, IEnumerable<PropertyInfo> propertyInfos, ActionType actionType) {
      var associationEntries = new List<AssociationEntry>();
      var associationList = propertyInfos.ToList();

      var method = typeof(EfUnitOfWork).GetMethod(nameof(GetAssociationEntry), BindingFlags.Static | BindingFlags.NonPublic);

      foreach (var entity in entities) {
        foreach (var associationProperty in associationList) {
          var values = associationProperty.GetValue(entity);

          if (values == null) {
            continue;
          }

          // A generic collection that does not implement non-generic ICollection passes this check
          // even when empty, but then yields no entries.
          if (values is ICollection collection && collection.Count == 0) {
            continue;
          }

          var genericMethod = method?.MakeGenericMethod(typeof(T), associationProperty.PropertyType.GetGenericArguments().FirstOrDefault());

          if (genericMethod == null) {
            continue;
          }

          var result = ((IEnumerable<AssociationEntry>)genericMethod.Invoke(null, new object[] {actionType, entity, values})).ToList();

          if (result.Any()) {
            associationEntries.AddRange(result);
          }
        }
      }

      return associationEntries;
    }

    /// <summary>
    /// Produces one entry per related item, named T_TProperty, for example A_B, with the records
    /// ordered entity then item, the order ProcessAssociations reads as main then secondary.
    /// </summary>
    private static IEnumerable<AssociationEntry> GetAssociationEntry<T, TProperty>(ActionType actionType, T entity, ICollection<TProperty> values) {
      var associationEntries = new List<AssociationEntry>();

      foreach (var property in values) {
        var associationEntry = new AssociationEntry {
          Table = typeof(T).Name + "_" + typeof(TProperty).Name,
          Action = actionType == ActionType.Insert ? "Insert" : "Delete",
          Records = new AssociationEntryRecord[] {
            new() {
              Entity = entity
            },
            new() {
              Entity = property
            }
          }
        };

        associationEntries.Add(associationEntry);
      }

      return associationEntries;
    }

    /// <summary>
    /// Turns x =&gt; new T { A = 5, B = x.C + 1 } into A mapped to 5 and B mapped to an expression:
    /// values not using the T parameter are evaluated now, while values using it stay expressions.
    /// A body that is not a member init, a binding that is not an assignment, or no bindings at all
    /// throws.
    /// </summary>
    private Dictionary<string, object> ResolveUpdateFromQueryDictValues<T>(Expression<Func<T, T>> updateFactory) {
      var dict = new Dictionary<string, object>();

      var body = updateFactory.Body;

      // Outer conversions such as (T)new T { ... } are stripped so the member init underneath is
      // found.
      while (body.NodeType is ExpressionType.Convert or ExpressionType.ConvertChecked) {
        body = ((UnaryExpression)body).Operand;
      }

      var entityType = typeof(T);
      
      if (body is not MemberInitExpression memberInit) {
        throw new Exception("Invalid Cast. The update expression must be of type MemberInitExpression.");
      }

      foreach (var memberBinding in memberInit.Bindings) {
        var columnName = memberBinding.Member.Name;

        if (memberBinding is not MemberAssignment memberAssignment) {
          throw new Exception("Invalid Cast. The update expression MemberBinding must be of type MemberAssignment.");
        }

        var expression = memberAssignment.Expression;
        var hasEntityProperty = false;

        // The visitor only records whether a parameter of type T appears and returns each node
        // unchanged.
        expression.Visit<ParameterExpression>(p => {
          if (p.Type == entityType) {
            hasEntityProperty = true;
          }
          return p;
        });

        if (!hasEntityProperty) {
          if (expression is ConstantExpression constant) {
            dict.Add(columnName, constant.Value);
          } else {
            dict.Add(columnName, Expression.Lambda(expression).Compile().DynamicInvoke());
          }
        } else {
          // Member accesses on constants, such as captured locals held in closure objects, are
          // evaluated and replaced by their values, so x.Count + n keeps x.Count but carries n's
          // current value.
          var path = expression.Visit<MemberExpression>(m => {
            if (m.Expression.NodeType == ExpressionType.Constant) {
              return Expression.Constant(Expression.Lambda(m).Compile().DynamicInvoke(), m.Type);
            }

            return m;
          });

          dict.Add(columnName, path);
        }
      }

      // A member init with no assignments, such as x => new T(), ends here.
      if (dict.Count == 0) {
        throw new Exception("Invalid update expression. At least one column must be updated");
      }

      return dict;
    }
    #endregion

    /// <summary>
    /// Sets the current user
    /// </summary>
    /// <param name="userName">The current user</param>
    public void SetUserName(string userName) {
      // The field is static, so the name applies to every instance and thread in the process until
      // changed.
      _userName = userName;
    }

    /// <summary>
    /// Gets the current user
    /// </summary>
    public string GetUserName() {
      return _userName;
    }

    /// <summary>
    /// Sets the datetime audit properties to use the server time stamp. We want to match up the last modified date and Audit date.
    /// </summary> 
    private void UpdateAuditDateTimeProperties(DateTime serverTime) {
      // Audit rows get UTC while IDateable entities get the server's local time from GETDATE, so
      // the same instant is stored in two time bases.
      var utcServerTime = serverTime.ToUniversalTime();
      
      foreach (var entry in ChangeTracker.Entries<AuditEntry>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = utcServerTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = utcServerTime;
        }
      }

      foreach (var entry in ChangeTracker.Entries<ChangeEntry>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = utcServerTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = utcServerTime;
        }
      }

      foreach (var entry in ChangeTracker.Entries<ChangeDetailEntry>()) {
        if (entry.State == EntityState.Added) {
          entry.Entity.CreatedDate = utcServerTime;
        }

        if (entry.State == EntityState.Added || entry.State == EntityState.Modified) {
          entry.Entity.LastModifiedDate = utcServerTime;
        }
      }
    }
  }
}
