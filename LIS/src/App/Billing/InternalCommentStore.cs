/*
 * Keeps an in-memory list of internal comments of entity type T, each created through a unit of
 * work and stamped with text, local time, origin and the current user, plus a separate pending
 * list that SaveComments replaces. Creating a comment first runs the handlers added with
 * RegisterAddingHandler, and any of them can cancel it; only accepted comments join the kept list.
 * The Load methods and GetCommentKeys stream comments newest first by default; some also stream
 * pending ones first or insert kept ones into the unit of work while being enumerated. Dispose
 * releases the repository and unit of work unless IgnoreDisposingContext is set.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
    using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
    using MIVITIX.Core.Shared.Enums;

    internal class InternalCommentStore<T> : IInternalCommentStore, IDisposable where T : LISInternalComments
    {
        private IUnitOfWork _context;
        private IRepository<Employee> _repoEmployees;
        /// <summary>
        /// Multicast delegate: each registered handler receives the same event args, so a later
        /// handler sees and can overwrite an earlier handler's Cancel value.
        /// </summary>
        private Action<EntityCancelEventArgs<T>> addingHandler;
        private readonly LocationType _origin;
        private bool _ignoreDisposingContext;

        private List<T> _comments = new List<T>();
        private List<T> _commentsToAdd = new List<T>();


        public InternalCommentStore(IUnitOfWork context, LocationType origin)
        {
            _context = context;
            // The employee repository comes from the same unit of work, so Dispose treats both the
            // same way.
            _repoEmployees = _context.GetRepository<Employee>();
            _origin = origin;
        }

        public IUnitOfWork UnitOfWork => _context;
        public bool IgnoreDisposingContext
        {
            get => _ignoreDisposingContext;
            set => _ignoreDisposingContext = value;
        }

        /// <summary>
        /// Builds the entity, runs the adding handlers, and keeps it only if no handler left Cancel
        /// set; a cancelled comment is dropped and null is returned.
        /// </summary>
        public LISInternalComments FindComment(string text)
        {
            var entity = _context.New<T>();
            entity.Text = text;
            entity.Date = DateTime.Now;
            entity.Origin = _origin;
            var employeeId = UserAuthenticator.CurrentUserId;
            entity.EmployeeId = employeeId;
            // Without a current user id the employee stays null and no lookup is made.
            entity.Employee = employeeId != null ? _repoEmployees.GetById(employeeId.Value) : null;

            if (!AddComment(entity))
            {
                return null;
            }

            _comments.Add(entity);
            return entity;
        }

        /// <summary>
        /// Same steps as the non-generic overload, but the result is cast with as, so it is null if
        /// T is not a TCommentType even when the comment was kept.
        /// </summary>
        public TCommentType FindComment<TCommentType>(string text)
            where TCommentType : LISInternalComments
        {
            var entity = _context.New<T>();
            entity.Text = text;
            entity.Date = DateTime.Now;
            entity.Origin = _origin;
            var employeeId = UserAuthenticator.CurrentUserId;
            entity.EmployeeId = employeeId;
            entity.Employee = UserAuthenticator.Instance.CurrentUser != null ? _repoEmployees.GetById(UserAuthenticator.Instance.CurrentUser.Id) : null;

            if (!AddComment(entity))
            {
                return null;
            }

            _comments.Add(entity);
            return entity as TCommentType;
        }

        public void ClearComments()
        {
            // New lists are assigned rather than cleared, so a sequence LoadComments returned
            // earlier keeps reading the old list.
            this._comments = new List<T>();
            this._commentsToAdd = new List<T>();
        }

        /// <summary>
        /// Cast is lazy: an element that is not a TCommentType throws only when enumeration reaches
        /// it.
        /// </summary>
        public IEnumerable<TCommentType> LoadComments<TCommentType>(bool reverse = true) where TCommentType : LISInternalComments
        {
            if (!reverse)
            {
                return this._comments.Cast<TCommentType>();
            }

            return this._comments.Cast<TCommentType>().Reverse();
        }

        /// <summary>
        /// Yields the pending list first in stored order, then the kept list; the reverse flag only
        /// affects the kept part. The as cast yields null instead of throwing for a mismatched
        /// element.
        /// </summary>
        public IEnumerable<TCommentType> LoadDeletedComments<TCommentType>(bool reverse = true) where TCommentType : LISInternalComments
        {
            foreach (var comment in _commentsToAdd)
            {
                yield return comment as TCommentType;
            }

            if (!reverse)
            {
                foreach (var comment in _comments)
                {
                    yield return comment as TCommentType;
                }

                yield break;
            }

            foreach (var comment in _comments.AsEnumerable().Reverse())
            {
                yield return comment as TCommentType;
            }
        }

        /// <summary>
        /// Each kept comment is inserted into the unit of work only when enumeration reaches it, so
        /// nothing is inserted if the sequence is never iterated, and a second iteration inserts
        /// again.
        /// </summary>
        public IEnumerable<TCommentType> LoadArchivedComments<TCommentType>(bool reverse = true) where TCommentType : LISInternalComments
        {
            if (!reverse)
            {
                foreach (var comment in _comments)
                {
                    this._context.Insert(comment);
                    yield return comment as TCommentType;
                }

                yield break;
            }

            foreach (var comment in _comments.AsEnumerable().Reverse())
            {
                this._context.Insert(comment);
                yield return comment as TCommentType;
            }
        }

        /// <summary>
        /// Pending comments are yielded without insertion; only kept comments are inserted as they
        /// are reached.
        /// </summary>
        public IEnumerable<TCommentType> LoadPendingComments<TCommentType>(bool reverse = true) where TCommentType : LISInternalComments
        {
            foreach (var comment in _commentsToAdd)
            {
                yield return comment as TCommentType;
            }

            if (!reverse)
            {
                foreach (var comment in _comments)
                {
                    this._context.Insert(comment);
                    yield return comment as TCommentType;
                }
                
                yield break;
            }

            foreach (var comment in _comments.AsEnumerable().Reverse())
            {
                this._context.Insert(comment);
                yield return comment as TCommentType;
            }
        }

        /// <summary>
        /// Returns comment texts in the same order as LoadPendingComments, with the same insertion
        /// of kept comments during enumeration.
        /// </summary>
        public IEnumerable<string> GetCommentKeys(bool reverse = true)
        {
            foreach (var comment in _commentsToAdd)
            {
                yield return comment.Text;
            }

            if (!reverse)
            {
                foreach (var comment in _comments)
                {
                    this._context.Insert(comment);
                    yield return comment.Text;
                }

                yield break;
            }

            foreach (var comment in _comments.AsEnumerable().Reverse())
            {
                this._context.Insert(comment);
                yield return comment.Text;
            }
        }

        public void SaveComments<TCommentType>(IEnumerable<TCommentType> comments, bool applyModificationsOnAdditionActions = false)
            where TCommentType : LISInternalComments
        {
            // ToList copies the input, so later changes to the caller's collection do not reach
            // the store; an element that is not a T throws here.
            var items = comments.Cast<T>().ToList();
            // Replaces the pending list rather than appending; when the flag is set, the same
            // items are also appended to the kept list.
            this._commentsToAdd = items;

            if (applyModificationsOnAdditionActions)
            {
                this._comments.AddRange(items);
            }
        }

        /// <summary>
        /// Null is rejected; the store itself is returned so calls can be chained.
        /// </summary>
        public InternalCommentStore<T> RegisterAddingHandler(Action<EntityCancelEventArgs<T>> onCommentAdd)
        {
            if (onCommentAdd == null)
            {
                throw new ArgumentNullException(nameof(onCommentAdd));
            }

            addingHandler += onCommentAdd;
            return this;
        }

        private bool AddComment(T comment)
        {
            var args = new EntityCancelEventArgs<T>(comment, false);
            addingHandler?.Invoke(args);
            // With no handlers registered, Cancel stays false and the comment is accepted.
            return !args.Cancel;
        }

        public void Dispose()
        {
            // Dispose can run more than once: the fields are set to null after the first call, so
            // the repository and unit of work are not disposed a second time.
            _comments.Clear();
            _commentsToAdd.Clear();

            if (_repoEmployees != null)
            {
                // When IgnoreDisposingContext is set, the unit of work and repository are left to
                // their owner, but this store still drops its references to them.
                if (!this.IgnoreDisposingContext)
                {
                    _repoEmployees.Dispose();
                }

                _repoEmployees = null;
            }

            if (_context != null)
            {
                if (!this.IgnoreDisposingContext)
                {
                    _context.Dispose();
                }

                _context = null;
            }

            addingHandler = null;
        }
    }
}
