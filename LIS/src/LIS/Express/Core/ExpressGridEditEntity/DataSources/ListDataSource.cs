/*
 * Shows a caller-supplied IList<T> as the rows of a DevExpress grid. Build binds the grid and must
 * run before any method that touches the grid or view, because those fields stay null until then.
 * The add, insert and remove methods change the list in place only when it is a List<T>. They then
 * point the grid at the list again and refresh it, because a plain List<T> sends the grid no
 * change notices. The list is held by reference, so the caller sees every change, and Dispose
 * empties the caller's list too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Core.GridEntity2.Enum;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects;
using System.Linq.Expressions;
using App.Billing;

namespace LIS.Express.Core.ExpressGridEditEntity.DataSources
{
    public class ListDataSource<T> : IDataSource2<T>, IDisposable
        where T : LISDTO
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy; only Clear swaps in a new empty
        /// List&lt;T&gt;.
        /// </summary>
        private IList<T> items;

        private GridControl gridControl;

        private GridView gridView;

        public ListDataSource(IList<T> list)
        {
            this.items = list;
        }

        public GridDataSourceType DataSourceType => GridDataSourceType.List;

        public IEnumerable<int> AllIds => items.Select(item => item.Id);

        private GridView View => this.gridView;

        public void Build(GridControl gridControl)
        {
            this.gridControl = gridControl;
            // The cast assumes the grid's main view is a GridView; any other view type throws
            // InvalidCastException here.
            this.gridView = (GridView)gridControl.MainView;
            this.gridControl.DataSource = this.items;
        }

        public IEnumerable<T> GetAllEntities()
        {
            // Skips null slots so callers can use each returned entity directly.
            return this.items.Where(item => item != null);
        }

        public void RemoveOfDataSource(Predicate<T> filter)
        {
            // Lists that are not List<T>, such as arrays, are left unchanged and the grid is not
            // refreshed.
            List<T> list = this.items as List<T>;
            if (list == null)
            {
                return;
            }
            int removed = list.RemoveAll(filter);
            this.items = list;
            this.gridControl.DataSource = this.items;
            this.View.RefreshData();
        }

        public void SetDataSource(IList<T> list)
        {
            this.View.BeginUpdate();
            this.items = list;
            this.gridControl.DataSource = this.items;
            this.View.EndUpdate();
        }

        public void InsertInDataSource(T item, int position)
        {
            this.View.BeginUpdate();
            List<T> list = this.items as List<T>;
            if (list != null)
            {
                // Position must be from 0 to Count; for a three-item list, 3 appends and 4 throws
                // ArgumentOutOfRangeException.
                list.Insert(position, item);
                this.gridControl.DataSource = list;
            }
            this.View.EndUpdate();
        }

        public void AddToDataSource(T item)
        {
            this.View.BeginUpdate();
            List<T> list = this.items as List<T>;
            if (list != null)
            {
                list.Add(item);
                this.gridControl.DataSource = list;
            }
            this.View.RefreshData();
            this.View.EndUpdate();
        }

        public void AddToDataSource(IList<T> list)
        {
            this.View.BeginUpdate();
            List<T> currentItems = this.items as List<T>;
            if (currentItems != null)
            {
                currentItems.AddRange(list);
                this.gridControl.DataSource = currentItems;
            }
            this.View.RefreshData();
            this.View.EndUpdate();
        }

        public IEnumerable<T> GetDataSource()
        {
            return this.items;
        }

        public void Clear()
        {
            this.View.BeginUpdate();
            // A fresh List<T> leaves the previously bound list intact and lets later adds and
            // inserts succeed even if the old list was an array.
            this.items = new List<T>();
            this.gridControl.DataSource = this.items;
            this.View.EndUpdate();
        }

        public void SetFilter(params Expression<Func<T, bool>>[] filters)
        {
        }

        public void SetBatch(int batch)
        {
        }

        public void Dispose()
        {
            this.items.Clear();
        }
    }
}
