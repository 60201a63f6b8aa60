namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LIS.Express.Controls.ButtonComments;
    using LIS.Express.ViewModels.InternalComments;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
    using MIVITIX.Core.Shared.Enums;

    internal partial class CommentButton : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommentButton"/> class.
        /// </summary>
        public CommentButton()
        {
            this.InitializeComponent();
            // One dialog instance is kept for the control's lifetime, so its settings and entered
            // comments persist between openings. It is disposed with the control.
            this.form = new CommentDialog();

            // The badge uses the Dot paint style with an image, so it carries no text. Clearing
            // the text keeps any count from showing in it.
            this.badgeNotification.Properties.Text = string.Empty;

            this.BadgeColor = Color.FromArgb(1, 129, 196);
            this.badgeNotification.Properties.Offset = new Point(1, 0);

            this.buttonComments.ImageOptions.SvgImageSize = new Size(16, 16);
            this.ButtonImageLocation = ImageLocation.TopCenter;


            // The badge starts hidden. It appears only through RefreshBadge, SetBadgeVisible or
            // CheckCommentsAsync.
            this.badgeNotification.Visible = false;
        }

        #region ATRIBUTES

        /// <summary>
        /// Instance of the object responsible for managing comments.
        /// </summary>
        private CommentDialog form;

        /// <summary>
        /// Stores commentary count.
        /// </summary>
        private int commentCount;

        /// <summary>
        /// Load asynchronous
        /// </summary>
        private bool useAsyncLoad = false;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets or sets a value indicating whether load asynchronous .
        /// </summary>
        /// <value> Value <see  langword="true" /> when the click is handled asynchronously.</value>
        [System.ComponentModel.Browsable(true)]
        public bool UseAsyncLoad
        {
            get { return this.useAsyncLoad; }
            set { this.useAsyncLoad = value; }
        }

        /// <summary>
        /// Sets the icon location.
        /// </summary>
        /// <value>The icon location.</value>
        public ImageLocation ButtonImageLocation
        {
            set
            {
                // Layout is suspended while the image position changes, so the button is laid out
                // once with the new setting.
                this.SuspendLayout();
                this.buttonComments.ImageOptions.Location = value;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Sets the button image.
        /// </summary>
        /// <value>The image.</value>
        [System.ComponentModel.Browsable(true)]
        public Image ButtonImage
        {
            set
            {
                // Layout is suspended while the image changes, so the button is laid out once with
                // the new image.
                this.SuspendLayout();
                this.buttonComments.ImageOptions.Image = value;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        /// <value>The text value.</value>
        public string ButtonText
        {
            get
            {
                return this.buttonComments.Text;
            }

            set
            {
                // An empty string is ignored, and the button keeps its current text, which is
                // "Comments" from the designer.
                if (value.Equals(string.Empty) == false)
                {
                    this.buttonComments.Text = value;
                }
            }
        }

        /// <summary>
        /// Sets the color of the badge notification.
        /// </summary>
        /// <value>The color background.</value>
        public Color BadgeColor
        {
            set
            {
                this.badgeNotification.Appearance.BackColor = value;
            }
        }
        #endregion PROPERTIES

        #region PUBLIC

        #region setup
        /// <summary>
        /// Shows or hides the adorner manager.
        /// </summary>
        /// <param name="visible"> Value <see  langword="true" /> to show it.</param>
        public void SetAdornerVisible(bool visible)
        {
            // Showing or hiding the adorner manager affects every element it hosts, which here is
            // the badge.
            if (visible == true)
            {
                this.adornerUiManager.Show();
                return;
            }

            this.adornerUiManager.Hide();
        }

        /// <summary>
        /// Setups the grey color button when inactive.
        /// </summary>
        public void ConfigureDisabledAppearance()
        {
            this.buttonComments.AppearanceDisabled.Options.UseBackColor = true;
            this.buttonComments.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            // Each call adds another subscription. The handler only sets the border from the
            // current Enabled state, so repeated calls give the same result.
            this.buttonComments.EnabledChanged += this.OnEnabledChanged;
        }

        /// <summary>
        /// Sets the transparent background.
        /// </summary>
        public void MakeBackgroundTransparent()
        {
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
        }

        /// <summary>
        /// Called when [enabled changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnEnabledChanged(object sender, EventArgs e)
        {
            // A disabled button is drawn without a border over the light background set in
            // ConfigureDisabledAppearance. Enabling it restores the default border.
            if (this.buttonComments.Enabled == false)
            {
                this.buttonComments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                return;
            }

            this.buttonComments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        }

        /// <summary>
        /// Setups the visible button.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithTypeComment(TypeComment type)
        {
            // This calls SetCommentType, while WithCommentType calls ChangeCommentType. The two
            // are separate dialog operations and should not be swapped.
            this.form.SetCommentType(type);
            return this;
        }

        /// <summary>
        /// Sets the type comment.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithCommentType(TypeComment type)
        {
            this.form.ChangeCommentType(type);
            return this;
        }

        /// <summary>
        /// Sets the dialog text.
        /// </summary>
        /// <param name="isFormSpecial">The text.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithText(string isFormSpecial)
        {
            this.form.SetTitle(isFormSpecial);
            return this;
        }

        /// <summary>
        /// Sets the type of the comment internal.
        /// </summary>
        /// <typeparam name="TInternalComment">The type of the internal comment.</typeparam>
        /// <param name="typeInternalComment">Type of the internal comment.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithInternalComment<TInternalComment>(string typeInternalComment = null)
            where TInternalComment : LISInternalComments
        {
            this.form.LoadComments<TInternalComment>(typeInternalComment);
            return this;
        }

        /// <summary>
        /// Sets the type of the comment internal.
        /// </summary>
        /// <typeparam name="TInternalComment">The type of the internal comment.</typeparam>
        /// <typeparam name="TViewModel">Type of the view model.</typeparam>
        /// <param name="location">The location.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithLocation<TInternalComment, TViewModel>(LocationType location = LocationType.Signed)
            where TInternalComment : LISDTO
            where TViewModel : InternalCommentGridDTO, new()
        {
            // The second argument is always null from this method.
            this.form.LoadForLocation<TInternalComment, TViewModel>(location, null);
            return this;
        }

        /// <summary>
        /// Sets the limit maximum characters.
        /// </summary>
        /// <param name="maximumCharacters">The maximum characters.</param>
        public void SetPageIndex(int maximumCharacters)
        {
            this.form.SetSelectedIds(maximumCharacters);
        }
        #endregion setup

        #region string
        /// <summary>
        /// Texts to entity.
        /// </summary>
        /// <typeparam name="TLisDtoEntity">The type of the lis dto entity.</typeparam>
        /// <param name="keySelector">The key  selector.</param>
        /// <param name="keyValue">The key value.</param>
        /// <param name="keyAlterValueToSave">The key alter value to save.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithOrdering<TLisDtoEntity>(
            System.Linq.Expressions.Expression<Func<TLisDtoEntity, string>> keySelector,
            string keyValue,
            string keyAlterValueToSave = "") where TLisDtoEntity : LISEntity
        {
            this.form.ApplySort<TLisDtoEntity>(keySelector, keyValue, keyAlterValueToSave);
            return this;
        }

        /// <summary>
        /// Texts to entity.
        /// </summary>
        /// <param name="keySelector">The key selector.</param>
        /// <param name="keyValueToSearch">The key value to search.</param>
        /// <param name="keyAlterValueToReplace">The key alter value to replace.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithFilter(
            string keySelector,
            string keyValueToSearch,
            string keyAlterValueToReplace = "")
        {
            this.form.ApplyFilter(keySelector, keyValueToSearch, keyAlterValueToReplace);
            return this;
        }

        /// <summary>
        /// Sets the grouping of the comments.
        /// </summary>
        /// <param name="keySelector">The key selector.</param>
        /// <param name="keyValueToSearch">The key value to search.</param>
        /// <param name="keyAlterValueToReplace">The key alter value to replace.</param>
        /// <returns>This instance.</returns>
        public CommentButton WithSort(
            string keySelector,
            string keyValueToSearch,
            string keyAlterValueToReplace = "")
        {
            this.form.ApplyGrouping(keySelector, keyValueToSearch, keyAlterValueToReplace);
            return this;
        }

        /// <summary>
        /// Sets the string comment.
        /// </summary>
        /// <param name="documentField">The document field.</param>
        /// <param name="documentValue">The document value.</param>
        /// <param name="keyAlterValueToReplace">The key alter value to replace.</param>
        /// <returns>This instance.</returns>
        public CommentButton SetStringComment(
            string documentField,
            string documentValue,
            string keyAlterValueToReplace = "")
        {
            this.form.ApplyPaging(documentField, documentValue, keyAlterValueToReplace);
            return this;
        }

        /// <summary>
        /// Sets the string comment.
        /// </summary>
        /// <typeparam name="TLisDtoEntity">The type of the lis dto entity.</typeparam>
        /// <param name="keySelector">The key selector.</param>
        /// <param name="valueToFind">The value to find.</param>
        /// <param name="valueAlterToReplace">The value alter to replace.</param>
        /// <param name="keyAlterNameToSave">The key alter name to save.</param>
        /// <returns>This instance.</returns>
        public CommentButton SetStringComment<TLisDtoEntity>(
            System.Linq.Expressions.Expression<Func<TLisDtoEntity, string>> keySelector,
            string valueToFind,
            string valueAlterToReplace,
            string keyAlterNameToSave = "") where TLisDtoEntity : LISDTO
        {
            this.form.ApplyPaging<TLisDtoEntity>(keySelector, valueToFind, valueAlterToReplace, keyAlterNameToSave);
            return this;
        }

        /// <summary>
        /// Gets the document identifier.
        /// </summary>
        /// <returns>The document identifier.</returns>
        public string GetSelectionKey()
        {
            return this.form.GetFormattedText();
        }

        /// <summary>
        /// Retrieves the document name from the current comments component.
        /// </summary>
        /// <returns>A string containing the name of the associated document.</returns>
        public string GetDisplayName()
        {
            return this.form.GetPlainText();
        }

        /// <summary>
        /// Gets all comments.
        /// </summary>
        /// <typeparam name="TInternalComment">The type of the internal comment.</typeparam>
        /// <returns>All comments.</returns>
        public IEnumerable<TInternalComment> GetComments<TInternalComment>()
            where TInternalComment : LISInternalComments
        {
            // The dialog is set to null in Dispose. After disposal this returns an empty sequence
            // instead of failing.
            return this.form?.GetInternalComments<TInternalComment>() ?? Enumerable.Empty<TInternalComment>();
        }

        /// <summary>
        /// Gets the revised document.
        /// </summary>
        public string GetFieldValue(string valueRe)
        {
            return this.form.GetTrimmedFormattedText(valueRe);
        }

        /// <summary>
        /// Gets the original document.
        /// </summary>
        public string GetFieldLabel(string valueRe)
        {
            return this.form.GetTrimmedPlainText(valueRe);
        }

        /// <summary>
        /// Gets the keys.
        /// </summary>
        public (string, string) GetFieldPair(string valueRe)
        {
            return this.form.GetTextPair(valueRe);
        }

        /// <summary>
        /// Sets the revised document phrases.
        /// </summary>
        /// <param name="document">The document.</param>
        public void AddComment(string document)
        {
            this.form.SetFormattedText(document);
            // The badge is recomputed right away, so newly set text can make it appear through the
            // dialog's change state.
            this.RefreshBadge();
        }

        /// <summary>
        /// Inserts the string for comment into tab.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="section">The section.</param>
        /// <param name="sectionInsertCommentary">The section insert commentary.</param>
        public void SaveComment(string document, string section, string sectionInsertCommentary) => this.form.SetCommentTextFor(document, section, sectionInsertCommentary);

        /// <summary>
        /// Inserts the string for comment into tab.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="section">The section.</param>
        /// <param name="alternateSection">The alternate section.</param>
        public void UpdateComment(string document, string section, string alternateSection) => this.form.SetMergedText(document, section, alternateSection);

        /// <summary>
        /// Sets the string shared between identifier tabs.
        /// </summary>
        /// <typeparam name="TInternalComment">The type of the internal comment.</typeparam>
        /// <param name="internalComment">The internal comment.</param>
        /// <param name="isTabTest">if set to <c>true</c> [identifier tests].</param>
        public void SetComments<TInternalComment>(IEnumerable<TInternalComment> internalComment, bool isTabTest = false)
            where TInternalComment : LISInternalComments
        {
            this.form.SetInternalComments<TInternalComment>(internalComment, isTabTest);
            // The badge is recomputed after the comments are handed to the dialog, so it reflects
            // them immediately.
            this.RefreshBadge();
        }

        /// <summary>
        /// Sets the string for message to user.
        /// </summary>
        /// <param name="documentInsertCommentary">The document insert commentary.</param>
        /// <param name="message">The message.</param>
        public void SetField(string documentInsertCommentary, string message) => this.form.SetFormattedTextByKey(documentInsertCommentary, message);
        #endregion string

        #region int
        /// <summary>
        /// Signs the documentation.
        /// </summary>
        /// <param name="medicTech">The user identifier.</param>
        public void SetRowLimit(int medicTech)
        {
            this.form.SetTabIndex(medicTech);
        }
        #endregion int

        #region count
        /// <summary>
        /// Sets the notification count.
        /// </summary>
        /// <param name="arg1">The comment count.</param>
        public void SetPendingCount(int arg1)
        {
            // This only stores the count. The badge does not change until RefreshBadge runs, which
            // happens after AddComment, SetComments or an OK result from the dialog.
            this.commentCount = arg1;
        }

        /// <summary>
        /// ShowMessage to user.
        /// </summary>
        public void PerformButtonClick()
        {
            this.buttonComments.PerformClick();
        }
        #endregion count
        #region action
        /// <summary>
        /// Shows the badge when the function returns <see langword="true" /> for the specified count.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="func">The function.</param>
        public async void CheckCommentsAsync(int count, Func<int, bool> func)
        {
            // The function runs on a thread-pool thread, so it must not touch controls itself. Its
            // result becomes the badge visibility once it completes.
            this.badgeNotification.Visible = await Task.Run(() => func(count));
        }

        /// <summary>
        /// Shows the comments dialog.
        /// </summary>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowCommentDialog()
        {
            // This runs the dialog without raising BeforeSave, BeforeSaveAsync or AfterSave. It
            // lets a screen open comments from code without its click-time hooks. The cancel rule
            // is the same as the click handlers.
            if (WinFormsHelpers.ShowDialogTracked(this.form, this.ParentForm) != DialogResult.OK)
            {
                if (this.form.GetCommentType() == TypeComment.Comment || this.form.GetCommentType() == TypeComment.TabComment)
                {
                    this.form.ClearComments();
                }

                return DialogResult.Cancel;
            }

            this.RefreshBadge();

            return DialogResult.OK;
        }
        #endregion action

        #region cleanup

        /// <summary>
        /// Clean Commentary.
        /// </summary>
        public void ClearComments()
        {
            this.form?.ClearComments();
            // This hides the badge even if the stored comment count is above zero. A later
            // RefreshBadge can show it again from that count.
            this.badgeNotification.Visible = false;
        }

        /// <summary>
        /// Sets the append comment visibility.
        /// </summary>
        public void RefreshBadge()
        {
            // The badge shows when the dialog reports changes or when the count set through
            // SetPendingCount is above zero. For example, a count of 3 with no changes still shows
            // it, and a count of 0 with changes also shows it.
            this.badgeNotification.Visible = this.form.HasChanges() || this.commentCount > 0;
        }

        /// <summary>
        /// Sets the append comment visibility.
        /// </summary>
        public void SetBadgeVisible(bool visibility)
        {
            this.badgeNotification.Visible = visibility;
        }

        /// <summary>
        /// Clicks the button comment.
        /// </summary>
        public void TriggerClick()
        {
            this.buttonComments.PerformClick();
        }
        #endregion cleanup
        #endregion PUBLIC

        #region EVENTS
        /// <summary>
        /// Begins.
        /// </summary>
        public event BeforeSaveEventHandler BeforeSave;

        /// <summary>
        /// Begins asynchronously.
        /// </summary>
        public event BeforeSaveAsyncHandler BeforeSaveAsync;

        /// <summary>
        /// End.
        /// </summary>
        public event AfterSaveEventHandler AfterSave;

        /// <summary>
        /// Begins.
        /// </summary>
        public delegate void BeforeSaveEventHandler(object sender, EventArgs args);

        /// <summary>
        /// Handles the Click event of the CommentButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
        public delegate Task BeforeSaveAsyncHandler(object sender, EventArgs args);

        /// <summary>
        /// Ends.
        /// </summary>
        public delegate void AfterSaveEventHandler(object sender, EventArgs args);
        #endregion EVENTS
        #region PRIVATE METHODS
        /// <summary>
        /// Btns the send comments click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnBtnCommentsClick(object sender, EventArgs e)
        {
            // The designer attaches both OnBtnCommentsClick and OnButtonClick to the button's
            // Click event, so every click reaches both handlers. UseAsyncLoad decides which one
            // does the work, and the other returns here. Changing UseAsyncLoad between clicks
            // switches the path without rewiring events.
            if (this.UseAsyncLoad)
            {
                return;
            }

            // Execute the action if set.
            this.BeforeSave?.Invoke(sender, new EventArgs());

            // BeforeSave has already run by this point, even if the user then cancels. AfterSave
            // below is raised only on OK, so the two events are not always paired.
            if (WinFormsHelpers.ShowDialogTracked(this.form, this.ParentForm) != DialogResult.OK)
            {
                // On cancel, unsaved comment text is discarded only for the Comment and Both
                // types. For any other type, the dialog keeps what was entered for the next time
                // it opens.
                if (this.form.GetCommentType() == TypeComment.Comment || this.form.GetCommentType() == TypeComment.TabComment)
                {
                    this.form.ClearComments();
                }

                return;
            }

            // The badge is refreshed before AfterSave, so handlers see it already matching the
            // dialog's state.
            this.RefreshBadge();

            // Execute the action if set.
            this.AfterSave?.Invoke(sender, new EventArgs());
        }
        #endregion PRIVATE METHODS

        /// <summary>
        /// Performs the button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void OnButtonClick(object sender, EventArgs e)
        {
            // This is the counterpart of the check in OnBtnCommentsClick. Only the handler whose
            // mode matches UseAsyncLoad goes on, so the dialog opens once per click.
            if (this.UseAsyncLoad == false)
            {
                return;
            }

            if (this.BeforeSaveAsync != null)
            {
                // Screens can await their own preparation here before the dialog appears. The
                // dialog is shown only after the returned task completes. Because this handler is
                // async void, the caller of the click does not wait for any of it.
                await this.BeforeSaveAsync.Invoke(sender, new EventArgs());
            }

            // This is the same cancel rule as in OnBtnCommentsClick and ShowCommentDialog. Any
            // result other than OK clears the dialog's comments when the type is Comment or Both,
            // and it skips both the badge refresh and AfterSave.
            if (WinFormsHelpers.ShowDialogTracked(this.form, this.ParentForm) != DialogResult.OK)
            {
                if (this.form.GetCommentType() == TypeComment.Comment || this.form.GetCommentType() == TypeComment.TabComment)
                {
                    this.form.ClearComments();
                }

                return;
            }

            this.RefreshBadge();

            // Execute the action if set.
            this.AfterSave?.Invoke(sender, new EventArgs());
        }
    }
}
