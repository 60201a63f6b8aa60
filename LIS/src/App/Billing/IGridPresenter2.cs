/*
 * Presents a grid through its host control, exposing selected ids, row selection, reloading,
 * layout, search text, and typed access to rows constrained to LISEntity.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal interface IGridPresenter2
    {
        IEnumerable<int> GetSelectedIds();
        Control GetHostControl();
        void SelectRow(int rowHandle);
        void ClearSelection();
        void ReloadData();
        void ApplyLayout();
        void SetSearchText(string text);
        /// <summary>
        /// Both entity accessors share the same LISEntity constraint and differ only in name.
        /// </summary>
        IEnumerable<TEntity> GetEntities<TEntity>() where TEntity : LISEntity;
        IEnumerable<TEntity> GetEntitiesOf<TEntity>() where TEntity : LISEntity;
    }
}
