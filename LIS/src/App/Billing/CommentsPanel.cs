/*
 * Shows internal comments in a read-only grid and lets the user type a new one in an HTML editor.
 * Comments are stored through an IInternalCommentStore, which must be set by CreateCollection,
 * CreateCollectionAt or AssignCollection before most members are used. Each displayed comment
 * becomes several rows of a BindingList bound to the grid, and every change to that list reaches
 * CollectionChanged subscribers as a Reset notification. The add button reads the editor's HTML,
 * asks the store for the matching comment through FindComment and prepends it to the grid.
 * AttachToForm makes that button the form's accept button while the control has focus.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <inheritdoc />
    internal partial class CommentsPanel : XtraUserControl
    {
        #region Declarations

        /// <summary>
        /// Stays null until a store is created or assigned; HasComments, the Get methods,
        /// AddComments and AddCommentFromKey dereference it unchecked, while CommentList and
        /// ClearComments tolerate null.
        /// </summary>
        private IInternalCommentStore         _commentProvider      = null;
        /// <summary>
        /// Grid rows, not comments: each comment occupies four or five rows, and newer comments are
        /// inserted above older ones.
        /// </summary>
        private BindingList<CommentHolder>    _commentModelDataBound;
        /// <summary>
        /// Backing delegate for CollectionChanged; the custom accessors below swap it atomically.
        /// </summary>
        private CollectionChangedHandler      _collectionChanged;

        #endregion

        #region Constructors

        public CommentsPanel()
        {
            InitializeComponent();
            _commentModelDataBound = new BindingList<CommentHolder>();
            // Binding, initialization and column creation run inside one BeginUpdate/EndUpdate
            // pair, so the grid redraws once, and ForceInitialize lets PopulateColumns build the
            // CommentHolder columns immediately.
            this._commentListView.BeginUpdate();
            this._commentListView.DataSource = this._commentModelDataBound;
            this._commentListView.ForceInitialize();
            this._internalCommentListView.PopulateColumns(typeof(CommentHolder), null);
            DevExpress.XtraGrid.Columns.GridColumn commentCol = this._internalCommentListView.Columns["Comments"];
            // The lookup can return null if CommentHolder has no Comments property, so filtering
            // is only switched off when the column exists.
            if (commentCol != null)
            {
                commentCol.OptionsFilter.AllowFilter = false;
            }

            this._commentListView.Tag = "DisableAll";
            this._commentListView.EndUpdate();
            
            // Every ListChanged kind, including single inserts, is reported as Reset with no
            // index, so one AppendComment call raises four or five notifications.
            this._commentModelDataBound.ListChanged +=
                delegate (object sender , ListChangedEventArgs args)
                {
                    this._collectionChanged?.Invoke(sender, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                };
            // The rich text item renders each Comments string as HTML, which matches the
            // NormalizeToHtml output AppendComment stores.
            this._staticRowValues.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this._internalCommentCtrl.QuickCustomizationAllowed = false;
        }

        /// <summary>
        /// Handler for changes of the bound comment collection.
        /// </summary>
        public delegate void CollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs args);

        /// <summary>
        /// This event is fired when the bound object collection has changed.
        /// </summary>
        public event CollectionChangedHandler CollectionChanged
        {
            // Lock-free add: combine the handler with a snapshot, and CompareExchange stores the
            // result only if the field still equals that snapshot; otherwise the loop retries with
            // the value another thread stored.
            add
            {
                CollectionChangedHandler PreviousHandler = this._collectionChanged;
                while (true)
                {
                    CollectionChangedHandler NewHandler = (CollectionChangedHandler)Delegate
                        .Combine(PreviousHandler , value);
                    CollectionChangedHandler Handler =
                        System.Threading.Interlocked.CompareExchange(ref this._collectionChanged , NewHandler , PreviousHandler);
                    if (Handler == PreviousHandler)
                    {
                        break;
                    }

                    PreviousHandler = Handler;
                }
            }
            // Mirrors add; removing a handler that was never subscribed leaves the list unchanged,
            // so CompareExchange succeeds and the loop ends after one pass.
            remove
            {
                CollectionChangedHandler PreviousHandler = this._collectionChanged;
                while (true)
                {
                    CollectionChangedHandler NewHandler = (CollectionChangedHandler)Delegate
                        .Remove(PreviousHandler , value);
                    CollectionChangedHandler Handler =
                        System.Threading.Interlocked.CompareExchange(ref this._collectionChanged , NewHandler , PreviousHandler);
                    if (Handler == PreviousHandler)
                    {
                        break;
                    }

                    PreviousHandler = Handler;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Copied into the store when it is created or assigned; setting it later does not reach a
        /// store that already exists.
        /// </summary>
        public bool IgnoreDisposingContext { get; set; }
        
        /// <summary>
        /// Gets the comment provider.
        /// </summary>
        /// <value>
        /// The comment provider.
        /// </value>
        public IInternalCommentStore Collection
        {
            get { return this._commentProvider; }
        }

        /// <summary>
        /// Gets a value indicating whether there are comments.
        /// </summary>
        public bool HasComments => this._commentProvider.LoadDeletedComments<LISInternalComments>(true).Count() > 0;

        /// <summary>
        /// Returns null when no store is set, unlike HasComments, which needs one; both use
        /// LoadDeletedComments with true.
        /// </summary>
        public List<LISInternalComments> CommentList =>
            this._commentProvider == null
                ? null
                : this._commentProvider.LoadDeletedComments<LISInternalComments>(true).ToList();

        /// <summary>
        /// Height scales at 17 per row: count 3 gives a panel of 3*17+7 = 58 and an editor of 51,
        /// while count 0 gives 7 and 0; widths are kept.
        /// </summary>
        public void ResizeForRows(int count)
        {
            this._internalCommentPanel.Size = new System.Drawing.Size(this._internalCommentPanel.Size.Width , ( ( count * 17 ) + 7 ));
            _internalCommentCtrl.Size = new System.Drawing.Size(this._internalCommentCtrl.Size.Width , 17 * count);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Instantiates the Comment provider.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <returns></returns>
        public InternalCommentStore<COMMENT> CreateCollection<COMMENT>(IUnitOfWork unitOfWork)
            where COMMENT : LISInternalComments
        {
            // Uses LocationType.None; CreateCollectionAt is the variant that takes a location.
            InternalCommentStore<COMMENT> nCommentProvider = new InternalCommentStore<COMMENT>(unitOfWork , LocationType.None)
            {
                IgnoreDisposingContext = this.IgnoreDisposingContext
            };
            // Replaces any earlier store without disposing it; only the store held at Dispose time
            // is disposed.
            this._commentProvider                = nCommentProvider;
            return nCommentProvider;
        }

        /// <summary>
        /// Instantiates the Comment provider.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="sender">The sender.</param>
        /// <returns></returns>
        public InternalCommentStore<COMMENT> CreateCollectionAt<COMMENT>(IUnitOfWork unitOfWork , LocationType sender)
            where COMMENT : LISInternalComments
        {
            InternalCommentStore<COMMENT> nCommentProvider = new InternalCommentStore<COMMENT>(unitOfWork , sender)
            {
                IgnoreDisposingContext = this.IgnoreDisposingContext
            };
            this._commentProvider                = nCommentProvider;
            return nCommentProvider;
        }

        /// <summary>
        /// The given store becomes owned by this control and is disposed with it.
        /// </summary>
        public void AssignCollection(IInternalCommentStore commentProviderCtrl)
        {
            this._commentProvider                = commentProviderCtrl;
            // A null argument throws here, after the field has already been overwritten.
            this._commentProvider.IgnoreDisposingContext = this.IgnoreDisposingContext;
        }

        /// <summary>
        /// Sets the ctrl from internal comments.
        /// </summary>
        /// <param name="comments">The comments.</param>
        public void AddComments<COMMENT>(IEnumerable<COMMENT> comments , bool showDate=false)
            where COMMENT : LISInternalComments
        {
            // A null or empty sequence does nothing; otherwise the store saves first and the grid
            // shows the comments afterwards.
            if (comments != null)
            {
                // Count(), SaveComments and AppendCommentRange each enumerate the sequence, so a
                // lazily built sequence is evaluated up to three times.
                if (comments.Count() > 0)
                {
                    this._commentProvider.SaveComments<COMMENT>(comments , showDate);
                    this.AppendCommentRange(comments);
                }
            }
        }

        /// <summary>
        /// Gets the internal comments.
        /// </summary>
        /// <typeparam name="COMMENT">The type of the OMMENT.</typeparam>
        /// <returns></returns>
        public IEnumerable<COMMENT> GetCommentsOf<COMMENT>()
            where COMMENT : LISInternalComments
        {
            return _commentProvider.LoadComments<COMMENT>(true);
        }

      
        /// <summary>
        /// Gets the internal comments with operation.
        /// </summary>
        /// <typeparam name="COMMENT">The type of the OMMENT.</typeparam>
        /// <returns></returns>
        public IEnumerable<COMMENT> GetActiveCommentsOf<COMMENT>()
            where COMMENT : LISInternalComments
        {
            // Forwards to the store's LoadArchivedComments with true; what that returns is defined
            // by the store.
            return _commentProvider.LoadArchivedComments<COMMENT>(true);
        }
        /// <summary>
        /// Gets the internal comments.
        /// </summary>
        public IEnumerable<LISInternalComments> GetComments(bool flush = true)
        {
            // The flush flag goes straight to LoadPendingComments and defaults to true.
            return this._commentProvider.LoadPendingComments<LISInternalComments>(flush);
        }

        /// <summary>
        /// Gets the internal comments.
        /// </summary>
        /// <typeparam name="COMMENT">The type of the OMMENT.</typeparam>
        /// <returns></returns>
        public IEnumerable<COMMENT> GetVisibleCommentsOf<COMMENT>()
            where COMMENT : LISInternalComments
        {
            return _commentProvider.LoadDeletedComments<COMMENT>(true);
        }

        public IEnumerable<string> GetCommentTexts()
        {
            // Forwards to the store's GetCommentKeys with true.
            return this._commentProvider.GetCommentKeys(true);
        }

        /// <summary>
        /// Clears the internal.
        /// </summary>
        public void ClearComments()
        {
            // Store, grid rows and editor are all emptied; clearing the list raises one Reset to
            // CollectionChanged subscribers.
            this._commentProvider?.ClearComments();
            this._commentModelDataBound.Clear();
            this._internalCommentCtrl.DocumentText = string.Empty;
        }

        /// <summary>
        /// Sets the height.
        /// </summary>
        /// <param name="forAddButton">if set to <c>true</c> [for add button].</param>
        public void SetExpanded(bool forAddButton)
        {
            // Returns quietly if either control is missing.
            if (this._internalCommentPanel == null || this._internalCommentCtrl == null)
            {
                return;
            }

            // Expanded gives a panel of 140 and an editor of 130; collapsed gives 30 and 20, so
            // the editor always stays 10 shorter than its panel.
            this._internalCommentPanel.Height = ( forAddButton ) ? 140 : 30;
            this._internalCommentCtrl.Height = ( forAddButton ) ? 130 : 20;
        }

        /// <summary>
        /// Sets the grid data source from internal comments.
        /// </summary>
        /// <param name="comment">The comment.</param>
        private void AppendComment(LISInternalComments comment)
        {
            // Starts at 0, so the rows go to the top of the grid yet stay in reading order among
            // themselves.
            int iCnt = 0;


            // Name choice: a non-empty EmployeeName wins; without an EmployeeId, OtherUser is
            // used, or the literal "NULL" if that is empty too; with an EmployeeId, the employee
            // is loaded from the store's unit of work and its friendly name is used.
            string userName = !string.IsNullOrEmpty(comment.EmployeeName)
                                  ? comment.EmployeeName
                                  : comment.EmployeeId == null
                                      ? String.IsNullOrEmpty(comment.OtherUser) ? "NULL" : comment.OtherUser
                                      : this._commentProvider.UnitOfWork.GetRepository<Employee>()
                                                             .GetById(comment.EmployeeId.Value)
                                                             .GetFriendlyName();

            string userNameLine = "User: " + userName;
            string textPfx      = "Date: ";
            // Date and 24-hour time are formatted separately and joined with " at ".
            string textStr      = textPfx + comment.Date.ToString("yyyy-MM-dd") + " at " +
                                  comment.Date.ToString("HH:mm");

            this._commentModelDataBound.Insert(iCnt++ , new CommentHolder() { Comments = WinFormsHelpers.NormalizeToHtml(userNameLine) });
            this._commentModelDataBound.Insert(iCnt++ , new CommentHolder() { Comments = WinFormsHelpers.NormalizeToHtml(textStr) });
            // Origin 0 adds no label row, so a comment takes four rows without a label and five
            // with one.
            if (comment.Origin != 0)
            {
                string strDetailsLine = "Label: " + EnumHelper.ValueToString(comment.Origin , true);
                this._commentModelDataBound.Insert(iCnt++ , new CommentHolder() { Comments = WinFormsHelpers.NormalizeToHtml(strDetailsLine) });
            }

            this._commentModelDataBound.Insert(iCnt++,
                new CommentHolder() { Comments = WinFormsHelpers.NormalizeToHtml(comment.Text) });
            // The empty row separates this comment from the one below it.
            this._commentModelDataBound.Insert(iCnt++ , new CommentHolder() { Comments = WinFormsHelpers.NormalizeToHtml("") });

            // Scrolls to the top, where the rows just inserted sit.
            this._internalCommentListView.TopRowIndex = 0;
        }

        /// <summary>
        /// Sets the grid data source from internal comments.
        /// </summary>
        /// <param name="comments">The comments.</param>
        public void AppendCommentRange(IEnumerable<LISInternalComments> comments)
        {
            // Each comment is inserted at the top, so the sequence ends up reversed: for A then B,
            // B's rows appear above A's.
            foreach (LISInternalComments startComment
                in comments)
            {
                AppendComment(startComment);
            }
        }

        /// <summary>
        /// Sets the editor's HTML content.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetEditorText(string value)
        {
            this._internalCommentCtrl.HtmlContent = value;
        }

        /// <summary>
        /// Adds the comment found for the given key and resets the editor.
        /// </summary>
        /// <param name="currentText">The current text.</param>
        public void AddCommentFromKey(string currentText)
        {
            // The editor's HTML is used as the lookup key; if FindComment returns null,
            // AppendComment throws at its first access to the comment.
            LISInternalComments newComment = this._commentProvider.FindComment(currentText);
            AppendComment(newComment);
            // Clearing the editor and reselecting it readies it for the next comment.
            this._internalCommentCtrl.DocumentText = "";
            this._internalCommentCtrl.Select();
        }

        /// <summary>
        /// Makes the add button the form's accept button while this control has focus.
        /// </summary>
        /// <param name="form">The parent form.</param>
        public void AttachToForm(Form form)
        {
            // Each call creates new state and adds another Enter/Leave pair, so calling it twice
            // attaches the handlers twice.
            AcceptButtonState buttonState = new AcceptButtonState();
            buttonState.parentForm = form;
            buttonState.owner = this;
            buttonState.savedAcceptButton = null;

            this.Enter += buttonState.OnEnter;
            this.Leave += buttonState.OnLeave;
        }

        /// <summary>
        /// Keeps the form's accept button while this control has focus.
        /// </summary>
        private sealed class AcceptButtonState
        {
            /// <summary>
            /// The accept button to restore.
            /// </summary>
            public IButtonControl savedAcceptButton;

            /// <summary>
            /// The parent form.
            /// </summary>
            public Form parentForm;

            /// <summary>
            /// The owning control.
            /// </summary>
            public CommentsPanel owner;

            internal void OnEnter(object sender , EventArgs e)
            {
                // Saved again on every Enter, so Leave restores the accept button the form had
                // when focus last arrived; while focused, the Enter key clicks the add button.
                this.savedAcceptButton = parentForm.AcceptButton;
                parentForm.AcceptButton = owner._addNewCommentButton;
            }

            internal void OnLeave(object sender , EventArgs e)
            {
                parentForm.AcceptButton = this.savedAcceptButton;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Subscriptions are passed straight through to the editor, so handlers are attached to it
        /// rather than to this control.
        /// </summary>
        public event CommentEditor.ContentChangedEventHandler ContentChanged
        {
            add { this._internalCommentCtrl.ContentChanged += value; }

            remove { this._internalCommentCtrl.ContentChanged -= value; }
        }

        #region User Interface Events

        private void _addNewCommentButton_Click(object sender , EventArgs e)
        {
            // Emptiness is judged on the plain DocumentText, so content that is only whitespace is
            // ignored even though the HtmlContent sent onward would contain markup.
            if (this._internalCommentCtrl.DocumentText.Trim() == "")
            {
                return;
            }

            string commentText = this._internalCommentCtrl.HtmlContent;

            this.AddCommentFromKey(commentText);
        }

        private void _commentListView_CustomRowCellEdit(object sender , CustomRowCellEditEventArgs e)
        {
            // Only the Comments column gets the HTML rich text editor; other columns keep the
            // grid's default editor.
            if (e.Column == this._internalCommentListView.Columns["Comments"])
            {
                e.RepositoryItem = this._staticRowValues;
            }
        }

        #endregion

        #endregion

        #region Destructor

        /// <inheritdoc />
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources;
        ///     <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes whichever store was set last, including one passed to AssignCollection, and
            // the final Clear sends one more Reset to subscribers.
            if (disposing)
            {
                components?.Dispose();
                _commentProvider?.Dispose();
                _internalCommentCtrl?.Dispose();
                _commentModelDataBound?.Clear();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
