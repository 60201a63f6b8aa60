using DevExpress.XtraGrid;
using LIS.Express.ViewModels.InternalComments;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel;

namespace App.Billing
{
    /// <summary>
    /// Binder that keeps newly typed comments in memory and shows them in the grid until the caller
    /// saves them.
    /// </summary>
    internal class CommentListBinder<O, TModel> : IInternalCommentGrid, IDisposable where O:MIVITIX.Core.DataTransferObjects.LISDTO where TModel : InternalCommentGridDTO, new()
    {
        private int _recordCount;
        private int _IDElemento;
        private GridControl gridControl;
        private readonly LocationType _currentLocation;
        private BindingList<TModel> feedbackSource;

        public CommentListBinder(GridControl ChargeGrid, LocationType location)
        {
            gridControl = ChargeGrid;
            _currentLocation = location;
            feedbackSource = new BindingList<TModel>();
            gridControl.DataSource = feedbackSource;
        }

        public void Dispose()
        {
            // The list is dropped, and the grid's DataSource is left as it is; after Dispose, any
            // call to ApplySearch or GetGridRows fails.
            feedbackSource = null;
        }

        public int RecordCount
        {
            get { return _recordCount; }
            private set
            {
                _recordCount = value;
            }
        }

        /// <summary>
        /// Adds a comment for the current user to the in-memory list only; nothing is sent to the
        /// comment service here.
        /// </summary>
        public void ApplySearch(string ClientName)
        {
            TModel newInternalComment = new()
            {
                Text = ClientName,
                Date = DateTime.Now,
                Origin = _currentLocation,
                EmployeeId = UserAuthenticator.CurrentUserId,
                EmployeeName = UserAuthenticator.Instance.CurrentUser.DisplayName
            };

            feedbackSource.Add(newInternalComment);
            RecordCount = feedbackSource.Count;
        }

        /// <summary>
        /// Denota cual es el registro al cual los comentarios estan enlazados.
        /// </summary>
        /// <param name="ID">Id de la orden, u otro registro.</param>
        public void DeleteById(int ID)
        {
            // Only stores the id; the in-memory list is neither filtered nor cleared.
            _IDElemento = ID;
        }
        public void Reload()
        {
            gridControl.MainView.RefreshData();
        }
        public bool HasChanges()
        {
            // RecordCount follows the number of comments typed into the in-memory list.
            return RecordCount > 0;
        }

        public IEnumerable<InternalCommentGridDTO> GetGridRows()
        {
            // Returns a copy, so the caller can iterate it while the grid list changes.
            return feedbackSource.ToList();
        }

        /// <summary>
        /// Shows the given comments in the grid in place of the ones it holds.
        /// </summary>
        public void SaveRows<T>(IList<T> rows) where T : InternalCommentGridDTO
        {
            feedbackSource.Clear();
            foreach (TModel row in rows.OfType<TModel>())
            {
                feedbackSource.Add(row);
            }
            gridControl.MainView.RefreshData();
        }

        /// <summary>
        /// Nothing to send: the comment the control added stands in this in-memory list until the caller
        /// saves it.
        /// </summary>
        public void ExportByIds(IList<int> ids, string comment)
        {
        }
    }
}
