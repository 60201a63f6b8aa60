/*
 * Defines a disposable repository over LISEntity types that saves, attaches, detaches, merges,
 * queries and loads entities, looks records up by code, and raises Changed with collection-change
 * arguments.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace App.Billing
{
    internal interface IRepository3 : IDisposable
    {
        /// <summary>
        /// Both flags are optional: force defaults to false and notify to true.
        /// </summary>
        void Save(bool force = false, bool notify = true);
        void DeleteWhere<TEntity>(Expression<Func<TEntity, bool>> predicate);
        void UpdateWhere<TEntity>(Expression<Func<TEntity, bool>> predicate);
        void Attach<TEntity>(IEnumerable<TEntity> entities) where TEntity : LISEntity;
        /// <summary>
        /// Overloads of Attach and Detach accept either entity instances or their integer ids.
        /// </summary>
        void Attach<TEntity>(IEnumerable<int> ids) where TEntity : LISEntity;
        void Detach<TEntity>(IEnumerable<TEntity> entities) where TEntity : LISEntity;
        void Detach<TEntity>(IEnumerable<int> ids) where TEntity : LISEntity;
        /// <summary>
        /// Merge takes a sequence of items constrained to LISEntity.
        /// </summary>
        void Merge<TEntity>(IEnumerable<TEntity> items) where TEntity : LISEntity;
        /// <summary>
        /// Exists, FindByCode, Contains and Register all work with a string code.
        /// </summary>
        bool Exists(string code);
        LISEntity FindByCode(string code);
        bool Contains(string code);
        /// <summary>
        /// The description parameter defaults to null, so a code may be registered without one.
        /// </summary>
        void Register(string code, string description = null);
        void Flush();
        void Reset();
        /// <summary>
        /// SelectedId is nullable, so it can report that nothing is selected.
        /// </summary>
        int? SelectedId { get; }
        IEnumerable<int> Ids { get; }
        IEnumerable<TEntity> Query<TEntity>() where TEntity : LISEntity;
        IEnumerable<string> Names();
        string Signature();
        /// <summary>
        /// Subscribers receive CollectionChangedEventArgs through the standard generic
        /// EventHandler.
        /// </summary>
        event EventHandler<CollectionChangedEventArgs> Changed;
        /// <summary>
        /// Current is the only property here with a setter.
        /// </summary>
        CommentPermissions Current { get; set; }
        void Load<TEntity>() where TEntity : LISEntity;
        void Include<TEntity>(Func<TEntity, IEnumerable<TEntity>> selector);
    }
}
