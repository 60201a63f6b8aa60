/*
 * Describes a generic data source over TEntity that builds itself onto a DevExpress GridControl,
 * exposes its ids and source type, and adds, inserts, removes, filters, batches or clears
 * entities.
 */
using DevExpress.XtraGrid;
using LIS.Express.Core.GridEntity2.Enum;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace App.Billing
{
    internal interface IDataSource2<TEntity>
    {
        IEnumerable<int> AllIds { get; }
        GridDataSourceType DataSourceType { get; }
        void Build(GridControl gridControl);
        IEnumerable<TEntity> GetAllEntities();
        void RemoveOfDataSource(Predicate<TEntity> filter);
        /// <summary>
        /// The lists parameter defaults to null, so it may be called with no argument; what null
        /// means is left to each implementation.
        /// </summary>
        void SetDataSource(IList<TEntity> lists = null);
        void InsertInDataSource(TEntity item, int position);
        void AddToDataSource(TEntity item);
        void AddToDataSource(IList<TEntity> list);
        IEnumerable<TEntity> GetDataSource();
        void Clear();
        /// <summary>
        /// Because of params, callers may pass any number of expression filters, including none.
        /// </summary>
        void SetFilter(params Expression<Func<TEntity, bool>>[] filters);
        void SetBatch(int batch);
    }
}
